/*
 * Implements a WinForms page that lets the user switch the selected graphics adapter between
 * cross-display and multiple-adapter mode, with a preview image for mobile or desktop platforms.
 * The IDBPageForm Show methods capture the aspect and caste from the tree page, choose the adapter
 * index, and subscribe GraphicsCasteValueChanges to the caste's value-change event. Each
 * notification caches the caste and adapter array and, while Showing_ is set, calls Populate to
 * set the radio buttons and image. A radio change writes the requested mode into the cached
 * adapter and sends it back through its IAdapter.Put. Hide and Dispose both go through Reset,
 * which clears the cached state and unsubscribes.
 */
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;
using System;
using System.Drawing;
using System.Windows.Forms;


namespace VELVIVEX.CLI.Aspect.CrossDisplay.Graphics.Dashboard
{
    internal sealed partial class CrossDisplayForm : UserControl, IDBPageForm
    {
        #region Private Fields


        /// <summary>
        /// Shared resource holder that supplies the preview images and tooltip texts;
        /// CreateStringHolder reloads it on each full Show.
        /// </summary>
        private StringHolder StringHolder_;

        private IDBAspect IDBAspect_;

        /// <summary>
        /// Bound once in the constructor to GraphicsCasteValueChanges, so connect and disconnect
        /// add and remove the same handler.
        /// </summary>
        private NotifyGraphicsCaste NotifyGraphicsCasteValueChanges_;

        private IDBForm IDBForm_;

        /// <summary>
        /// True between DBAspectConnect and DBAspectDisconnect. Value notifications repopulate the
        /// controls only while it is set, and Reset disconnects only when it is set.
        /// </summary>
        private Boolean Showing_;


        private SCaste SCaste_;

        private SGraphicsCaste SGraphicsCaste_;

        private ICaste ICaste_;

        private IGraphicsCaste IGraphicsCaste_;

        /// <summary>
        /// Adapter array from the latest caste notification, indexed by CurSelectiveAdapterIndex_;
        /// it is null until the first notification and again after Reset.
        /// </summary>
        private SAdapter[] SAdapters_;

        private IDBGraphicsCaste IDBGraphicsCaste_;

        /// <summary>
        /// Set on the first Dispose call; after that the public entry points and the value handler
        /// throw ObjectDisposedException.
        /// </summary>
        private Boolean Disposed_;


        // Since CrossDisplayForm is created during the form instantiation its events are registered once. We've to protect them twice
        private Boolean RegisterEvents_;

        // We may need to use the event handler multiple times
        private EventHandler CheckChangedEventHanlder_;

        private static readonly String FORM_NAME = "CrossDisplayForm";

        /// <summary>
        /// Index into SAdapters_ of the adapter this page edits. It starts at 0 and changes only
        /// when a shown page carries a non-negative index, so a page with index -1 keeps the
        /// previous adapter.
        /// </summary>
        private Int32 CurSelectiveAdapterIndex_;

        /// <summary>
        /// Preview images chosen by platform and mode. They are copied from the string holder in
        /// CreateStringHolder and are null until then.
        /// </summary>
        private Image ImageXDModeOnMobile_;

        private Image ImageMDModeOnMobile_;

        private Image ImageXDModeOnDesktop_;

        private Image ImageMDModeOnDesktop_;

        #endregion Private Fields



        /// <summary>
        /// Subscribes the value handler to the caste and marks the form as showing. A second call
        /// while already showing reports an error; its exception is caught and logged here, so the
        /// handler is never added twice and the caller sees no exception.
        /// </summary>
        private void DBAspectConnect(IDBGraphicsCaste idbGraphicsCaste)
        {
            try
            {
                if (!Showing_)
                {
                    Showing_ = true;
                    idbGraphicsCaste.GraphicsCasteValueChanges += NotifyGraphicsCasteValueChanges_;
                }
                else
                {
                    LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }



        /// <summary>
        /// Removes the value handler and clears Showing_. Called while Showing_ is not set, it
        /// reports an error that is caught and logged here.
        /// </summary>
        private void DBAspectDisconnect(IDBGraphicsCaste idbGraphicsCaste)
        {
            try
            {
                if (Showing_)
                {
                    Showing_ = false;
                    idbGraphicsCaste.GraphicsCasteValueChanges -= NotifyGraphicsCasteValueChanges_;
                }
                else
                {
                    LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }



        /// <summary>
        /// Receives each caste value notification. The caste and adapters are cached even while the
        /// form is hidden, so Show(nodeToShow, nodeToHide) can later repopulate from them without
        /// reconnecting. The casts give null when the caste is not a graphics caste.
        /// </summary>
        private void GraphicsCasteValueChanges(SCaste newSCaste, SAdapter[] newSAdapters)
        {
            if (Disposed_)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if ((null == newSCaste) || (null == newSAdapters))
            {
                LogMessages.ReportNullArgumentAndThrowException("newSAspect");
            }

            SCaste_ = newSCaste;
            SGraphicsCaste_ = SCaste_ as SGraphicsCaste;
            ICaste_ = SCaste_.ICaste;
            IGraphicsCaste_ = ICaste_ as IGraphicsCaste;
            SAdapters_ = newSAdapters;

            // A form that is not connected only caches the values.
            if (Showing_)
            {
                Populate();
            }
        }



        /// <summary>
        /// The delegate is created once before registration, so UnRegisterEvents can later remove
        /// exactly this instance.
        /// </summary>
        private void InitEvents()
        {
            CheckChangedEventHanlder_ = new EventHandler(this.rbMDXD_CheckedChanged);
            RegisterEvents();
        }



        /// <summary>
        /// Idempotent: the flag stops a repeated call from attaching the handler twice, which would
        /// run the write-back twice for each change.
        /// </summary>
        private void RegisterEvents()
        {
            if (!RegisterEvents_)
            {
                this.rbMD.CheckedChanged += CheckChangedEventHanlder_;
                this.rbXD.CheckedChanged += CheckChangedEventHanlder_;

                RegisterEvents_ = true;
            }
        }



        /// <summary>
        /// Detaches the shared handler so Populate can set Checked without the change being written
        /// back to the adapter.
        /// </summary>
        private void UnRegisterEvents()
        {
            if (RegisterEvents_)
            {
                this.rbMD.CheckedChanged -= CheckChangedEventHanlder_;
                this.rbXD.CheckedChanged -= CheckChangedEventHanlder_;

                RegisterEvents_ = false;
            }
        }



        /// <summary>
        /// Handles a switch of either radio button. The mode comes only from rbXD.Checked, so it is
        /// the same whichever button raised the event: rbXD checked gives CrossDisplay, and
        /// anything else gives MultipleAdapter.
        /// </summary>
        private void rbMDXD_CheckedChanged(object sender, EventArgs e)
        {

            // Assumes the index is in range; a radio change before the first value notification
            // is ignored.
            if (null == SAdapters_)
            {
                return;
            }

            SGraphicsAdapter sGraphicsAdapter = SAdapters_[CurSelectiveAdapterIndex_] as SGraphicsAdapter;

            // Entries that are not graphics adapters are left untouched, and the image is not
            // changed.
            if (null != sGraphicsAdapter)
            {
                XDMode xdMode = rbXD.Checked ? XDMode.CrossDisplay : XDMode.MultipleAdapter;
                sGraphicsAdapter.DisplaysManagerInfo.CrossDisplay.XDMode.Requested = xdMode;

                Boolean isCrossDisplay = (XDMode.CrossDisplay == xdMode);

                // Example: on a mobile platform with rbXD checked the preview shows
                // ImageXDModeOnMobile_; on any other platform with rbMD checked it shows
                // ImageMDModeOnDesktop_.
                if (Platform.Mobile == SGraphicsCaste_.Platform.Platform.Current)
                {
                    pbCrossDisplayMode.Image = isCrossDisplay ? ImageXDModeOnMobile_ : ImageMDModeOnMobile_;
                }
                else
                {
                    pbCrossDisplayMode.Image = isCrossDisplay ? ImageXDModeOnDesktop_ : ImageMDModeOnDesktop_;
                }

                // Put receives the whole adapter object after its requested mode has been changed.
                sGraphicsAdapter.IAdapter.Put(sGraphicsAdapter);
            }
        }



        /// <summary>
        /// Returns null when the entry is not a graphics adapter; an index outside the array throws
        /// IndexOutOfRangeException.
        /// </summary>
        private SGraphicsAdapter GetSGraphicsAdapter(Int32 adapterIndex)
        {
            return SAdapters_[adapterIndex] as SGraphicsAdapter;
        }



        /// <summary>
        /// InitializeComponent must run first so the radio buttons exist before resources are
        /// applied and handlers attached. The form starts hidden until a page is shown.
        /// </summary>
        internal CrossDisplayForm()
        {
            Showing_ = false;
            NotifyGraphicsCasteValueChanges_ = GraphicsCasteValueChanges;

            InitializeComponent();

            // Apply resource to the components
            ResourceManager.ApplyResources(this);

            InitEvents();

            Hide();
        }


        /// <summary>
        /// Hides the form, clears every cached reference and, if connected, unsubscribes. The caste
        /// reference is copied before IDBGraphicsCaste_ is nulled, so the disconnect still reaches
        /// the caste the handler was added to.
        /// </summary>
        private void Reset()
        {
            Hide();

            IDBGraphicsCaste fpIDBGraphicsCaste = IDBGraphicsCaste_;

            IDBAspect_ = null;
            IDBGraphicsCaste_ = null;
            SCaste_ = null;
            SGraphicsCaste_ = null;
            ICaste_ = null;
            IGraphicsCaste_ = null;
            SAdapters_ = null;

            if (Showing_)
            {
                DBAspectDisconnect(fpIDBGraphicsCaste);
            }
        }



        #region IDisposable


        /// <summary>
        /// Disposed_ is set before any cleanup, so a repeated call does nothing. base.Dispose runs
        /// in finally even when Reset or the component disposal throws.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (!Disposed_)
            {
                Disposed_ = true;

                try
                {
                    if (disposing)
                    {
                        Reset();

                        if (null != components)
                        {
                            components.Dispose();
                            components = null;
                        }
                    }
                }
                finally
                {
                    base.Dispose(disposing);
                }

            }
        }


        #endregion IDisposable


        /// <summary>
        /// Copies the requested mode of the current adapter into the radio buttons and the preview
        /// image. Handlers are detached around the Checked assignments because those raise
        /// CheckedChanged, which would otherwise write the same mode back and call Put. Exceptions
        /// are logged, not rethrown.
        /// </summary>
        private void Populate()
        {
            if (Disposed_)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            try
            {
                SGraphicsAdapter sGraphicsAdapter = SAdapters_[CurSelectiveAdapterIndex_] as SGraphicsAdapter;

                if (null != sGraphicsAdapter)
                {
                    UnRegisterEvents();

                    this.rbXD.Checked = (XDMode.CrossDisplay == sGraphicsAdapter.DisplaysManagerInfo.CrossDisplay.XDMode.Requested);

                    // rbMD is always the opposite of rbXD, so any requested mode other than
                    // CrossDisplay shows as multiple-adapter.
                    this.rbMD.Checked = !this.rbXD.Checked;

                    if (Platform.Mobile == SGraphicsCaste_.Platform.Platform.Current)
                    {
                        pbCrossDisplayMode.Image = this.rbXD.Checked ? ImageXDModeOnMobile_ : ImageMDModeOnMobile_;
                    }
                    else
                    {
                        pbCrossDisplayMode.Image = this.rbXD.Checked ? ImageXDModeOnDesktop_ : ImageMDModeOnDesktop_;
                    }

                    RegisterEvents();
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }



        #region IDBPageForm



        /// <summary>
        /// Full show path: loads images and tooltips, captures the aspect and its caste, makes the
        /// form visible, takes the adapter index and connects. The controls are filled by Populate
        /// once a value notification arrives while connected.
        /// </summary>
        public void Show(IDBTreePage nodeToShow)
        {
            if (Disposed_)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (null == nodeToShow)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
            }

            // Populate the stringHolder_ object before the form is created
            CreateStringHolder();

            IDBAspect_ = nodeToShow.IDBAspect;
            IDBGraphicsCaste_ = nodeToShow.IDBAspect.Adapter.Caste as IDBGraphicsCaste;

            Show();

            // A negative index keeps the previously selected adapter.
            if (0 <= nodeToShow.IDBAspect.Adapter.SAdapter.Index)
            {
                CurSelectiveAdapterIndex_ = nodeToShow.IDBAspect.Adapter.SAdapter.Index;
            }

            DBAspectConnect(IDBGraphicsCaste_);
        }



        /// <summary>
        /// Fast path for moving between pages of the same controller type. When the form is already
        /// connected and all cached state is present, only the adapter index changes and the
        /// controls are repopulated from the cached adapters without reconnecting. Otherwise it
        /// falls back to the full Show.
        /// </summary>
        public void Show(IDBTreePage nodeToShow, IDBTreePage nodeToHide)
        {
            if (Disposed_)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (null == nodeToShow)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
            }

            if ((nodeToHide.IDBAspectViewModelController.GetType() != nodeToShow.IDBAspectViewModelController.GetType()) ||
                !Showing_ || (null == IDBAspect_) || (null == IDBGraphicsCaste_) || (null == SCaste_) || (null == SGraphicsCaste_) ||
                (null == ICaste_) || (null == IGraphicsCaste_) || (null == SAdapters_))
            {
                Show(nodeToShow);
                return;
            }

            // Always populate the device index during the selector change
            if (0 <= nodeToShow.IDBAspect.Adapter.SAdapter.Index)
            {
                CurSelectiveAdapterIndex_ = nodeToShow.IDBAspect.Adapter.SAdapter.Index;
            }

            Populate();
        }



        /// <summary>
        /// Hiding always resets: cached state is dropped and the value handler removed, so the next
        /// Show starts from scratch.
        /// </summary>
        public void Hide(IDBTreePage nodeToHide)
        {
            if (Disposed_)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (null == nodeToHide)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
            }

            Reset();
        }



        /// <summary>
        /// When the next page uses the same controller type, the form stays connected and visible,
        /// ready for the fast path in Show(nodeToShow, nodeToHide). Only a change of type hides it.
        /// </summary>
        public void Hide(IDBTreePage nodeToHide, IDBTreePage nodeToShow)
        {
            if (Disposed_)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (null == nodeToHide)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
            }

            if (nodeToHide.IDBAspectViewModelController.GetType() != nodeToShow.IDBAspectViewModelController.GetType())
            {
                Hide(nodeToHide);
            }
        }



        /// <summary>
        /// Checks only for disposal; nothing else is reset.
        /// </summary>
        public void SetDefaults()
        {
            if (Disposed_)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            // There are no defaults values to set
        }



        /// <summary>
        /// Always reports that no defaults are shown.
        /// </summary>
        public bool ShowDefault()
        {
            return false;
        }


        /// <summary>
        /// Reads the shared holder and the dashboard form on each full Show. The four preview
        /// images come from the background images of the holder's picture boxes. When the holder is
        /// null they keep their earlier values, and tooltips are attached only when both the holder
        /// and the form are present.
        /// </summary>
        private void CreateStringHolder()
        {
            StringHolder_ = DB_CrossDisplay.stringHolder;

            IDBForm_ = DBUI.IDBForm;

            if (null != StringHolder_)
            {
                ImageXDModeOnMobile_ = StringHolder_.pbXDModeOnMobile.BackgroundImage;
                ImageMDModeOnMobile_ = StringHolder_.pbMDModeOnMobile.BackgroundImage;
                ImageXDModeOnDesktop_ = StringHolder_.pbXDModeOnDesktop.BackgroundImage;
                ImageMDModeOnDesktop_ = StringHolder_.pbMDModeOnDesktop.BackgroundImage;

                // Set the tool tip
                if (null != IDBForm_)
                {
                    IDBForm_.AddToolTip(rbMD, StringHolder_.lblstrMultipleDisplayBtnToolTip.Text);
                    IDBForm_.AddToolTip(rbXD, StringHolder_.lblstrCrossDisplayBtnToolTip.Text);
                }
            }
        }
        #endregion IDBPageForm
    }
}
