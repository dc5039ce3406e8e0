/*
 * A user control that shows and edits the cross-display mode of one graphics adapter through two
 * radio buttons and a picture of the chosen mode. Show(leaf) takes the aspect and caste from a
 * tree leaf, makes the control visible, picks the adapter index and subscribes
 * GraphicsCasteValueChanges to the caste's value-change event. Each notification stores the new
 * caste and adapter array and, while subscribed, Populate copies the adapter's requested mode into
 * the buttons. A click goes the other way: the handler writes the requested mode into the adapter
 * and passes it to its IAdapter. Hide(leaf) and Dispose both end in Reset, which clears the cached
 * state and unsubscribes.
 */
using System;
using System.Windows.Forms;

using VELVIVEX.LOG.Foundation;

using VELVIVEX.CLI.Foundation;

using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;

using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
    internal sealed partial class CrossDisplayForm : UserControl
    {

        #region Locals (8)

        /// <summary>
        /// Passed to ObjectDisposedException by each method that checks Disposed_.
        /// </summary>
        private static readonly String FORM_NAME = "CrossDisplayForm";

        /// <summary>
        /// Supplies the tool-tip texts and the four mode images (XD or MD, on mobile or on
        /// desktop).
        /// </summary>
        private readonly StringHolder StringHolder_;

        private IDBAspect IDBAspect_;

        private NotifyGraphicsCaste NotifyGraphicsCasteValueChanges_;

        private IDBForm IDBForm_;
        /// <summary>
        /// True between DBAspectConnect and DBAspectDisconnect, that is while subscribed to the
        /// caste's value changes; GraphicsCasteValueChanges repopulates only while it is set.
        /// </summary>
        private bool Showing_;
        private SCaste SCaste_;

        private SGraphicsCaste SGraphicsCaste_;

        private ICaste ICaste_;
        private IGraphicsCaste IGraphicsCaste_;
        /// <summary>
        /// Latest adapter array from a value notification; null before the first notification and
        /// after Reset, which the click handler checks.
        /// </summary>
        private SAdapter[] SAdapters_;

        private IDBGraphicsCaste IDBGraphicsCaste_;
        private bool Disposed_;
        /// <summary>
        /// Records whether the radio handlers are attached, so RegisterEvents and UnRegisterEvents
        /// never add or remove them twice.
        /// </summary>
        private bool RegisterEvents_;
        private EventHandler CheckChangedEventHanlder_;
        /// <summary>
        /// Index into SAdapters_ of the adapter being edited; starts at 0 and is replaced only by a
        /// non-negative index from the shown leaf.
        /// </summary>
        private Int32 CurSelectiveAdapterIndex_;
        #endregion Locals

        #region Delegated Functions (2)

        #region Connect / Disconnect (2)

        /// <summary>
        /// Subscribes the stored delegate and marks the form as showing; a second connect without a
        /// disconnect is reported, and that or any other exception here is caught and only logged,
        /// so the caller carries on.
        /// </summary>
        private void DBAspectConnect(IDBGraphicsCaste idbGraphicsCaste)
        {
            try
            {
                if (this.Showing_)
                {
                    LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
                }
                else
                {
                    this.Showing_ = true;

                    idbGraphicsCaste.GraphicsCasteValueChanges += NotifyGraphicsCasteValueChanges_;
                }
            }
            catch (System.Exception e)
            {
                LogMessages.Exception(e);
            }
        }
        /// <summary>
        /// Counterpart of DBAspectConnect: clears Showing_ and removes the same delegate; a call
        /// while not showing is reported and logged the same way.
        /// </summary>
        private void DBAspectDisconnect(IDBGraphicsCaste idbGraphicsCaste)
        {
            try
            {
                if (!this.Showing_)
                {
                    LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
                }
                else
                {
                    this.Showing_ = false;

                    idbGraphicsCaste.GraphicsCasteValueChanges -= NotifyGraphicsCasteValueChanges_;
                }
            }
            catch (System.Exception e)
            {
                LogMessages.Exception(e);
            }
        }
        #endregion Connect / Disconnect

        /// <summary>
        /// Value-change callback. The as casts leave SGraphicsCaste_ or IGraphicsCaste_ null when
        /// the caste is not a graphics caste; the adapters are cached even when the form is not
        /// showing.
        /// </summary>
        private void GraphicsCasteValueChanges(SCaste newSCaste, SAdapter[] newSAdapters)
        {
            if (Disposed_)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
            if (newSCaste == null || newSAdapters == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("newSAspect");
            }

            this.SCaste_ = newSCaste;
            this.SGraphicsCaste_ = this.SCaste_ as SGraphicsCaste;
            this.ICaste_ = this.SCaste_.ICaste;
            this.IGraphicsCaste_ = this.ICaste_ as IGraphicsCaste;

            this.SAdapters_ = newSAdapters;
            
            if (this.Showing_)
            {
                Populate();
            }
        }

        #endregion Delegated Functions

        #region Events Handler (1)

        private void InitEvents()
        {
            // One handler instance is kept so that UnRegisterEvents detaches exactly the delegate
            // that RegisterEvents attached.
            this.CheckChangedEventHanlder_ = new EventHandler(
                this.rbMDXD_CheckedChanged);

            RegisterEvents();
        }

        #region Events Registration (1)

        private void RegisterEvents()
        {
            if ( !this.RegisterEvents_ )
            {
                this.rbMD.CheckedChanged += this.CheckChangedEventHanlder_;
                this.rbXD.CheckedChanged += this.CheckChangedEventHanlder_;

                this.RegisterEvents_ = true;
            }
        }
        private void UnRegisterEvents()
        {
            if ( this.RegisterEvents_ )
            {
                this.rbMD.CheckedChanged -= this.CheckChangedEventHanlder_;
                this.rbXD.CheckedChanged -= this.CheckChangedEventHanlder_;

                this.RegisterEvents_ = false; 
            }
        }
        #endregion Events Registration

        private void rbMDXD_CheckedChanged(Object sender, EventArgs e)
        {
            // This handler can run for both radio buttons on one click, since one is unchecked and
            // the other checked. Both runs read rbXD, so they compute and write the same mode.
            // A radio change before the first value notification is ignored.
            if (this.SAdapters_ == null)
            {
                return;
            }
            // Example: clicking XD gives XDMode.Enable, so the requested mode becomes Enable and
            // the picture switches to the XD image for the current platform; an entry that is not
            // an SGraphicsAdapter is ignored.
            SGraphicsAdapter sGraphicsAdapter =
                this.SAdapters_[this.CurSelectiveAdapterIndex_] as SGraphicsAdapter;
            if (sGraphicsAdapter != null)
            {
                XDMode xdMode = this.rbXD.Checked ? 
                    XDMode.Enable : 
                    XDMode.Disable;

                sGraphicsAdapter.DisplaysManagerInfo.CrossDisplay.XDMode.Requested =
                    xdMode;

                Boolean xdRequested = XDMode.Enable == xdMode;

                if (Platform.Mobile == this.SGraphicsCaste_.Platform.Platform.Current)
                {
                    this.pbCrossDisplayMode.Image = xdRequested ?
                        StringHolder_.pbXDModeOnMobile.BackgroundImage :
                        StringHolder_.pbMDModeOnMobile.BackgroundImage;
                }
                else
                {
                    this.pbCrossDisplayMode.Image = xdRequested ?
                        StringHolder_.pbXDModeOnDesktop.BackgroundImage :
                        StringHolder_.pbMDModeOnDesktop.BackgroundImage;
                }

                // The requested mode is written into the adapter first and only then handed to its
                // IAdapter's Put.
                sGraphicsAdapter.IAdapter.Put(sGraphicsAdapter);
            }
        }

        /// <summary>
        /// Same lookup the handler and Populate do inline: null when the entry is not an
        /// SGraphicsAdapter, and an index outside the array throws.
        /// </summary>
        private SGraphicsAdapter GetSGraphicsAdapter(Int32 adapterIndex)
        {
            return this.SAdapters_[adapterIndex] as SGraphicsAdapter;
        }
        #endregion Events Handler

        #region Constructor (1)

        /// <summary>
        /// Rejects a null holder before anything else, then builds the controls, applies resources
        /// and tool tips, attaches the radio handlers and hides itself, so nothing is visible until
        /// Show(leaf).
        /// </summary>
        internal CrossDisplayForm(StringHolder stringHolder)
        {
            if (stringHolder == null)
            {
                LogMessages.LogError("Null Parameters: ");
                throw new ArgumentNullException("Null Parameters: ");
            }

            StringHolder_ = stringHolder;
            IDBForm_ = DBUI.IDBForm;
            Showing_ = false;
            // Kept in a field so connect and disconnect add and remove the same delegate.
            NotifyGraphicsCasteValueChanges_ = GraphicsCasteValueChanges;

            // Must run before ResourceManager.ApplyResources and AddToolTip, since both work on
            // the controls it creates.
            InitializeComponent();

            ResourceManager.ApplyResources(this);

            IDBForm_.AddToolTip(this.rbMD, stringHolder.lblstrMultipleDisplayBtnToolTip.Text);
            IDBForm_.AddToolTip(this.rbXD, stringHolder.lblstrCrossDisplayBtnToolTip.Text);

            this.Dock = DockStyle.Fill;

            #region Event Registration

            InitEvents();

            #endregion Event Registration
            
            Hide();
        }
        #endregion Constructor

        #region Functions (8)

        /// <summary>
        /// Hide() here is the parameterless Control.Hide. The caste is captured before the fields
        /// are cleared so the disconnect still has the object to unsubscribe from; it only runs
        /// while Showing_ is set.
        /// </summary>
        private void Reset()
        {
            Hide();

            IDBGraphicsCaste idbGraphicsCaste = IDBGraphicsCaste_;

            IDBAspect_ = null;
            IDBGraphicsCaste_ = null;
            SCaste_ = null;
            SGraphicsCaste_ = null;
            ICaste_ = null;
            IGraphicsCaste_ = null;
            SAdapters_ = null;

            if (Showing_)
            {
                DBAspectDisconnect(idbGraphicsCaste);
            }
        }

        #region Dispose (1)

        /// <summary>
        /// Disposed_ is set first, so a repeat call does nothing and later public calls throw
        /// ObjectDisposedException; Reset and component disposal run only when disposing is true,
        /// and base.Dispose runs in finally even if Reset throws.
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

                        if (components != null)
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

        #endregion Dispose

        /// <summary>
        /// Copies the adapter's requested mode into the buttons and picture. The handlers are
        /// detached while Checked is set, otherwise the programmatic change would raise
        /// CheckedChanged and write the mode back through Put. rbMD is set to the opposite of rbXD
        /// so exactly one is checked. An entry that is not an SGraphicsAdapter leaves the controls
        /// unchanged; exceptions such as an index past the array or a null SAdapters_ are logged.
        /// </summary>
        private void Populate()
        {
            if (Disposed_)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
            try
            {
                SGraphicsAdapter sGraphicsAdapter = 
                    this.SAdapters_[this.CurSelectiveAdapterIndex_] as SGraphicsAdapter;

                if ( sGraphicsAdapter != null )
                {
                    UnRegisterEvents();

                    rbXD.Checked = ( XDMode.Enable == 
                        sGraphicsAdapter.DisplaysManagerInfo.CrossDisplay.XDMode.Requested );
                    rbMD.Checked = !rbXD.Checked;

                    if ( Platform.Mobile == 
                        this.SGraphicsCaste_.Platform.Platform.Current )
                    {
                        pbCrossDisplayMode.Image = rbXD.Checked ? 
                            StringHolder_.pbXDModeOnMobile.BackgroundImage : 
                            StringHolder_.pbMDModeOnMobile.BackgroundImage;
                    }
                    else
                    {
                        pbCrossDisplayMode.Image = rbXD.Checked ? 
                            StringHolder_.pbXDModeOnDesktop.BackgroundImage : 
                            StringHolder_.pbMDModeOnDesktop.BackgroundImage;
                    }

                    RegisterEvents();
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Index example: a leaf index of -1 keeps the previous index, say 2, while 3 replaces it.
        /// This path does not call Populate, so the buttons are filled when the next value
        /// notification arrives after connecting.
        /// </summary>
        internal void Show(IDBTreeNodeLeaf nodeToShow)
        {
            if (Disposed_)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (nodeToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
            }

            this.IDBAspect_ = nodeToShow.Root.IDBAspect;

            this.IDBGraphicsCaste_ = nodeToShow.Root.IDBAspect.Adapter.Caste as IDBGraphicsCaste;

            Show();

            if (0 <= nodeToShow.Root.IDBAspect.Adapter.SAdapter.Index)
            {
                this.CurSelectiveAdapterIndex_ =
                    nodeToShow.Root.IDBAspect.Adapter.SAdapter.Index;
            }

            DBAspectConnect(this.IDBGraphicsCaste_);
        }
        /// <summary>
        /// Fast path: when both leaves use the same control type and the form is connected with all
        /// cached state present, only the adapter index changes and Populate redraws from the
        /// cached adapters without reconnecting; any other case falls back to the full Show(leaf).
        /// </summary>
        internal void Show(IDBTreeNodeLeaf nodeToShow, IDBTreeNodeLeaf nodeToHide)
        {
            if (Disposed_)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (nodeToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
            }

            if (nodeToHide.IDBControl.GetType() != nodeToShow.IDBControl.GetType() ||
                !Showing_ ||
                this.IDBAspect_ == null ||
                this.IDBGraphicsCaste_ == null ||
                this.SCaste_ == null ||
                this.SGraphicsCaste_ == null ||
                this.ICaste_ == null ||
                this.IGraphicsCaste_ == null ||
                this.SAdapters_ == null)
            {
                Show(nodeToShow);
            }
            else
            {
                if (0 <= nodeToShow.Root.IDBAspect.Adapter.SAdapter.Index)
                {
                    this.CurSelectiveAdapterIndex_ =
                        nodeToShow.Root.IDBAspect.Adapter.SAdapter.Index;
                }
                Populate();
            }
        }
        /// <summary>
        /// Validates the leaf and then clears all state through Reset; the leaf itself is not
        /// otherwise used.
        /// </summary>
        internal void Hide(IDBTreeNodeLeaf nodeToHide)
        {
            if (Disposed_)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (nodeToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
            }

            {
                Reset();
            }
        }
        /// <summary>
        /// Resets only when the two leaves use different control types; between leaves of the same
        /// type the form stays connected with its state, which the two-leaf Show then reuses.
        /// </summary>
        internal void Hide(IDBTreeNodeLeaf nodeToHide, IDBTreeNodeLeaf nodeToShow)
        {
            if (Disposed_)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (nodeToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
            }

            if (nodeToHide.IDBControl.GetType() != nodeToShow.IDBControl.GetType())
            {
                Hide(nodeToHide);
            }
        }
        /// <summary>
        /// Only checks disposal; no defaults are applied here.
        /// </summary>
        internal void SetDefaults()
        {
            if (Disposed_)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
        }
        #endregion Functions
    }
}
