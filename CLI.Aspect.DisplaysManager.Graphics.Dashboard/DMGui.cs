/*
 * Hosts a dashboard page for arranging displays: a display map, a desktop arrangement control with
 * its own scroll bars, a display settings panel and a Detect button, all fed from one graphics
 * caste's adapter state. Show(leaf) records the leaf's aspect and caste, subscribes to the caste's
 * GraphicsCasteValueChanges event, then pushes the caste's present state through the same handler.
 * That handler caches the caste views and adapters, builds one DMInfo per adapter and, while
 * subscribed, repopulates the three child controls. Hide and Dispose go through Reset, which
 * clears the cache and unsubscribes. The child controls receive this control in their
 * constructors, and the public getters index the cache by _currentSelectiveIndex.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
    internal sealed class DMGui : System.Windows.Forms.UserControl, IDisplaysManagerGenericForm
    {
        /// <summary>
        /// Used both as the control's Name and as the object name in every ObjectDisposedException
        /// thrown here.
        /// </summary>
        private const string FORM_NAME = "DMGui";
        private const string Dashboard_Name = "Dashboard";
        /// <summary>
        /// This value and the next are compared with the Detect setting case-insensitively, and
        /// either one hides the Detect button.
        /// </summary>
        private const string Hide_1_Name = "1";
        private const string Hide_true_Name = "true";
        private readonly Graphics.StringHolder stringHolder;
        private IDBAspect iDBAspect;
        private NotifyGraphicsCaste dmNotifyGraphicsCasteValueChanges;
        private IDBForm iDBForm;
        /// <summary>
        /// True only between DBAspectConnect and DBAspectDisconnect, that is, while subscribed to
        /// the caste's change event; it blocks a second subscription and gates Populate in the
        /// change handler.
        /// </summary>
        private bool showing;
        private SCaste _sCaste;
        private SGraphicsCaste _sGraphicsCaste;
        private ICaste _iCaste;
        private IGraphicsCaste _iGraphicsCaste;
        private SAdapter[] _sAdapters;
        /// <summary>
        /// Parallel to _sAdapters: same length and same order, rebuilt from scratch on every caste
        /// change.
        /// </summary>
        private DMInfo[] _dminfos;
        /// <summary>
        /// Index into both _sAdapters and _dminfos; the getters use it without a range check.
        /// </summary>
        private int _currentSelectiveIndex;
        private IDBGraphicsCaste iDBGraphicsCaste;
        private DispMapCtrl dispMapCtrl;
        private DeskArrCtrl deskArrCtrl;
        private SelDisplaySettings selDisplaySettings;
        /// <summary>
        /// Set at the start of Dispose; public and tree-node entry points throw
        /// ObjectDisposedException once it is true.
        /// </summary>
        private bool disposed;
        private System.Windows.Forms.Label lbDragHelpTip;
        private System.Windows.Forms.Button btnDetect;
        private System.Windows.Forms.HScrollBar hScrollBarDeskArr;
        private System.Windows.Forms.VScrollBar vScrollBarDeskArr;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.ComponentModel.Container components = null;

        #region Public Interface
        public VELVIVEX.CLI.Foundation.SCaste sCaste
        {
            get { return _sCaste; }
        }

        public VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste sGraphicsCaste
        {
            get { return _sGraphicsCaste; }
        }

        public VELVIVEX.CLI.Foundation.ICaste iCaste
        {
            get { return _iCaste; }
        }

        public VELVIVEX.CLI.Caste.Graphics.Shared.IGraphicsCaste iGraphicsCaste
        {
            get { return _iGraphicsCaste; }
        }

        public VELVIVEX.CLI.Foundation.SAdapter[] sAdapters
        {
            get { return _sAdapters; }
        }

        public DMInfo[] dminfos
        {
            get { return _dminfos; }
        }

        public int currentSelectiveIndex
        {
            get { return _currentSelectiveIndex; }
        }

        public System.Windows.Forms.HScrollBar hScrollbar
        {
            get { return hScrollBarDeskArr; }
        }

        public System.Windows.Forms.VScrollBar vScrollbar
        {
            get { return vScrollBarDeskArr; }
        }
        #endregion

        /// <summary>
        /// The layout below reads sizes that InitializeComponent and ApplyResources have already
        /// set, so those two calls must come first.
        /// </summary>
        internal DMGui(Graphics.StringHolder inStringHolder)
        {
            if (inStringHolder == null)
            {
                LOG.Foundation.LogMessages.LogError("Null Parameters: ");
                throw new ArgumentNullException("Null Parameters: ");
            }

            stringHolder = inStringHolder;

            _currentSelectiveIndex = 0;  // Dashboard, at least will select the first available adapter.

            iDBForm = Component.Dashboard.Shared.DBUI.IDBForm;
            showing = false;
            // One delegate instance is kept so that the same object can be added to the caste
            // event and later removed from it.
            dmNotifyGraphicsCasteValueChanges = new NotifyGraphicsCaste(GraphicsCasteValueChanges);
            InitializeComponent();
            VELVIVEX.ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this); 

            // The map sits at the group box's left margin, just below its caption, whose height
            // comes from groupBox1.Font.Height.
            dispMapCtrl = new DispMapCtrl(this, stringHolder);
            groupBox1.Controls.Add(dispMapCtrl);
            float scaleWidth = groupBox1.Width / 392;
            float scaleHeight = groupBox1.Height / 192;
            dispMapCtrl.Left = (int)(6 * scaleWidth);
            dispMapCtrl.Top = (int)(3 * scaleHeight) + groupBox1.Font.Height;
            
            // The arrangement control fills the space from the map's right edge to the right
            // margin, and down to just above btnDetect.
            deskArrCtrl = new DeskArrCtrl(this, stringHolder);
            groupBox1.Controls.Add(deskArrCtrl);
            deskArrCtrl.Left = (int)(6 * scaleWidth) + dispMapCtrl.Right;
            deskArrCtrl.Top = dispMapCtrl.Top;
            deskArrCtrl.Width = groupBox1.Width - deskArrCtrl.Left - (int)(6 * scaleWidth);
            deskArrCtrl.Height = btnDetect.Top - (int)(3 * scaleHeight) - deskArrCtrl.Top;
            // Told its starting size only after Width and Height above are final.
            deskArrCtrl.SetInitialSize(deskArrCtrl.Width, deskArrCtrl.Height);
            
            // The settings panel goes directly below the group box, outside it, in this control's
            // own Controls.
            selDisplaySettings = new SelDisplaySettings(new DMGuiModes(this, stringHolder));
            Controls.Add(selDisplaySettings);
            selDisplaySettings.Left = Left;
            selDisplaySettings.Top = groupBox1.Bottom + (int)(6 * scaleWidth);

            InitializeDetectDisplaysButton();
            iDBForm.AddToolTip(btnDetect, stringHolder.lblstrDetectDisplaysButtonToolTip.Text);

            this.Dock = Component.Dashboard.Shared.DBUI.IDBForm.AspectUIDockStyle;
            // Starts hidden; it becomes visible only through Show(nodeToShow).
            Hide();
        }

        /// <summary>
        /// The current caste is saved before the fields are cleared so that DBAspectDisconnect can
        /// unsubscribe from that same caste; disconnect runs only while showing. _dminfos and
        /// _currentSelectiveIndex are left as they are.
        /// </summary>
        private void Reset()
        {
            Hide();
            IDBGraphicsCaste tmpIDBGraphicsCaste = iDBGraphicsCaste;
            iDBAspect = null;
            iDBGraphicsCaste = null;
            _sCaste = null;
            _sGraphicsCaste = null;
            _iCaste = null;
            _iGraphicsCaste = null;
            _sAdapters = null;

            if (showing)
            {
                DBAspectDisconnect(tmpIDBGraphicsCaste);
            }
        }

        /// <summary>
        /// disposed is set before any cleanup, so a second call does nothing; in the managed path
        /// Reset unsubscribes, so later caste changes no longer reach a handler that would throw
        /// ObjectDisposedException.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                disposed = true;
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

        #region Public Methods
        /// <summary>
        /// No null or range check: this throws while _sAdapters is null (before the first caste
        /// change or after Reset), and the `as` cast yields null for an adapter that is not an
        /// SGraphicsAdapter.
        /// </summary>
        public SGraphicsAdapter GetCurrentSelectiveSGraphicsAdapter()
        {
            return _sAdapters[_currentSelectiveIndex] as SGraphicsAdapter;
        }

        public SGraphicsAdapter GetSGraphicsAdapter(int adapterIndex)
        {
            return _sAdapters[adapterIndex] as SGraphicsAdapter;
        }

        public DMInfo GetCurrentSelectiveDM_INFO()
        {
            return _dminfos[_currentSelectiveIndex];
        }

        public DMInfo GetDM_INFO(int adapterIndex)
        {
            return _dminfos[adapterIndex];
        }

        /// <summary>
        /// The children are filled in a fixed order: settings, map, then arrangement. Any exception
        /// is logged and swallowed, so a failure in one child leaves the later ones unpopulated.
        /// </summary>
        public void Populate()
        {
            if (disposed)
            {
                throw new System.ObjectDisposedException(FORM_NAME);
            }
            try
            {
                selDisplaySettings.Populate();
                dispMapCtrl.Populate();
                deskArrCtrl.Populate();
            }
            catch (Exception e)
            {
                LOG.Foundation.LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// The index is not stored here. The dashboard is asked to select the view whose adapter
        /// part is adapterIndex as a string, keeping the current caste, aspect and leaf names;
        /// _currentSelectiveIndex changes only through Show.
        /// </summary>
        public void ChangeAdapter(int adapterIndex)
        {
            try
            {
                iDBForm.SelectCurrentView(UserType.Administrator, iDBForm.CasteName, adapterIndex.ToString(), iDBForm.AspectName, iDBForm.LeafName);
            }
            catch (Exception e)
            {
                LOG.Foundation.LogMessages.Exception(e);
            }
        }
        
        /// <summary>
        /// Needs cached caste state; it dereferences _sGraphicsCaste, which is null until the first
        /// caste change and again after Reset.
        /// </summary>
        public void AutoApply()
        {
            _sGraphicsCaste.IComponent.Apply(ApplyType.Real);
        }

        /// <summary>
        /// Computed from the cached adapters and DMInfo entries. An empty list is returned only
        /// when the settings panel does not exist.
        /// </summary>
        public List<Angle> GetAllowableRotations(int adapterIndex)
        {
            List<Angle> angles = null;
            if (selDisplaySettings != null)
                angles = ModesGeneration.GetAllowableRotations(sAdapters, dminfos, adapterIndex);
            else
                angles = new List<Angle>();
                
            return angles;
        }

         #endregion

        #region Tree Node Interface

        /// <summary>
        /// Order matters: the aspect and caste are stored, the control is shown, the adapter index
        /// is taken, the event is subscribed, and then the current state is pushed through the
        /// handler. Because showing is already true by then, that first push populates the
        /// children.
        /// </summary>
        internal void Show(IDBTreeNodeLeaf nodeToShow)
        {
            if (disposed)
            {
                throw new System.ObjectDisposedException(FORM_NAME);
            }
            if (nodeToShow == null)
            {
                LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
            }
            iDBAspect = nodeToShow.Root.IDBAspect;
            // The `as` cast gives null when the leaf's caste is not a graphics caste.
            IDBGraphicsCaste tmpIDBGraphicsCaste = nodeToShow.Root.IDBAspect.Adapter.Caste as IDBGraphicsCaste;
            iDBGraphicsCaste = tmpIDBGraphicsCaste;
            Show();

            // A negative adapter index keeps the previous selection; for example, with index 2
            // selected and -1 on the leaf, 2 stays selected.
            if (nodeToShow.Root.IDBAspect.Adapter.SAdapter.Index >= 0)
            {
                _currentSelectiveIndex = nodeToShow.Root.IDBAspect.Adapter.SAdapter.Index;
            }

            DBAspectConnect(tmpIDBGraphicsCaste);
            // The caste tells only of later changes: the page starts from the caste's present state.
            SCaste casteNow = nodeToShow.Root.IDBAspect.Adapter.Caste.SCaste;
            GraphicsCasteValueChanges(casteNow, casteNow.ICaste.GetSAdapters());
        }

        /// <summary>
        /// Fast path: when the next leaf uses the same control type and everything is already
        /// cached and subscribed, only the adapter index is updated and the children are
        /// repopulated, with no resubscription.
        /// </summary>
        internal void Show(IDBTreeNodeLeaf nodeToShow, IDBTreeNodeLeaf nodeToHide)
        {
            if (disposed)
            {
                throw new System.ObjectDisposedException(FORM_NAME);
            }
            if (nodeToShow == null)
            {
                LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
            }

            // Any missing piece of cached state, or a change of control type, falls back to a full
            // Show, which rebuilds the cache and subscribes again.
            if (nodeToHide.IDBControl.GetType() != nodeToShow.IDBControl.GetType() || !showing || iDBAspect == null || iDBGraphicsCaste == null || sCaste == null || sGraphicsCaste == null || iCaste == null || iGraphicsCaste == null || sAdapters == null)
            {
                Show(nodeToShow);
            }
            else
            {
                if (nodeToShow.Root.IDBAspect.Adapter.SAdapter.Index >= 0)
                {
                    _currentSelectiveIndex = nodeToShow.Root.IDBAspect.Adapter.SAdapter.Index;
                }
                Populate();
            }
        }

        /// <summary>
        /// Clears the cached state and unsubscribes through Reset.
        /// </summary>
        internal void Hide(IDBTreeNodeLeaf nodeToHide)
        {
            if (disposed)
            {
                throw new System.ObjectDisposedException(FORM_NAME);
            }
            if (nodeToHide == null)
            {
                LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
            }
            Reset();
        }

        /// <summary>
        /// Hides only when the next leaf uses a different control type. With the same type this
        /// control stays up, and the matching Show overload takes its fast path.
        /// </summary>
        internal void Hide(IDBTreeNodeLeaf nodeToHide, IDBTreeNodeLeaf nodeToShow)
        {
            if (disposed)
            {
                throw new System.ObjectDisposedException(FORM_NAME);
            }
            if (nodeToHide == null)
            {
                LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
            }

            if (nodeToHide.IDBControl.GetType() != nodeToShow.IDBControl.GetType())
            {
                Hide(nodeToHide);
            }
        }

        /// <summary>
        /// Only checks for disposal; it changes no state.
        /// </summary>
        internal void SetDefaults()
        {
            if (disposed)
            {
                throw new System.ObjectDisposedException(FORM_NAME);
            }
        }

        #endregion

        #region IDBAspect Connections, Callbacks & Event Handlers

        /// <summary>
        /// The error raised on a second connect is caught and logged right here, so it never
        /// reaches the caller, and the subscription is not doubled.
        /// </summary>
        private void DBAspectConnect(IDBGraphicsCaste myIDBGraphicsCaste)
        {
            try
            {
                if (!showing)
                {
                    showing = true;
                    myIDBGraphicsCaste.GraphicsCasteValueChanges += dmNotifyGraphicsCasteValueChanges;
                }
                else
                {
                    LOG.Foundation.LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
                }
            }
            catch (Exception exception)
            {
                LOG.Foundation.LogMessages.Exception(exception);
            }
        }

        /// <summary>
        /// Mirrors DBAspectConnect: showing is cleared before the handler is removed, and a
        /// disconnect while not showing is only logged.
        /// </summary>
        private void DBAspectDisconnect(IDBGraphicsCaste myIDBGraphicsCaste)
        {
            try
            {
                if (showing)
                {
                    showing = false;
                    myIDBGraphicsCaste.GraphicsCasteValueChanges -= dmNotifyGraphicsCasteValueChanges;
                }
                else
                {
                    LOG.Foundation.LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
                }
            }
            catch (Exception exception)
            {
                LOG.Foundation.LogMessages.Exception(exception);
            }

        }

        /// <summary>
        /// Runs both for caste events and for the first push from Show. It replaces the whole
        /// cache, so any earlier adapter array and DMInfo set are dropped.
        /// </summary>
        private void GraphicsCasteValueChanges(SCaste newSCaste, SAdapter[] newSAdapters)
        {
            if (disposed)
            {
                throw new System.ObjectDisposedException(FORM_NAME);
            }
            if ((newSCaste == null) || (newSAdapters == null))
            {
                LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("newSAspect");
            }


            _sCaste = newSCaste;
            // The graphics views come from `as` casts of the values just stored, so they are null
            // when the caste or its interface is not a graphics one.
            _sGraphicsCaste = sCaste as SGraphicsCaste;
            _iCaste = sCaste.ICaste;
            _iGraphicsCaste = iCaste as IGraphicsCaste;
            _sAdapters = newSAdapters;
            _dminfos = new DMInfo[_sAdapters.Length];
            for (int index = 0; index < _sAdapters.Length; ++index)
            {
                SGraphicsAdapter sGraphicsAdapter = _sAdapters[index] as SGraphicsAdapter; 
                // Each DMInfo takes the adapter's index, OS adapter index and presence, along with
                // the Requested values of its DisplaysManagerInfo controls.
                _dminfos[index] = new DMInfo(sGraphicsAdapter.Index, sGraphicsAdapter.OSAdapterIndex, sGraphicsAdapter.Present, sGraphicsAdapter.DisplaysManagerInfo.Active.Control.Requested, sGraphicsAdapter.DisplaysManagerInfo.Primary.Control.Requested, sGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Requested, sGraphicsAdapter.DisplaysManagerInfo.Mapping.Control.Requested, sGraphicsAdapter.DisplaysManagerInfo.Primary.Control.Requested);
            }
            // Without a subscription the cache is refreshed but the children are not touched.
            if (showing)
                Populate();
        }

        #endregion

        #region Detect Displays Button
        /// <summary>
        /// The button stays visible by default. It is hidden only when the Dashboard setting reads
        /// "true" or "1" in any case; a missing setting or a failed read leaves it shown.
        /// </summary>
        private void InitializeDetectDisplaysButton()
        {
            bool show = true;

            try
            {
                string[] casteNamespace = new string[1] { Dashboard_Name };
                string hide = LOG.Foundation.Private.Settings.ReadSetting(casteNamespace, SGraphicsCaste.HideDisplaysManagerDetectDisplays_Name); 
                if (hide != null)
                {
                    if ((0 == String.Compare(Hide_true_Name, hide, StringComparison.InvariantCultureIgnoreCase)) || (0 == String.Compare(Hide_1_Name, hide, StringComparison.InvariantCultureIgnoreCase)))
                    {
                        show = false;
                    }
                }
            }
            catch (Exception exception)
            {
                LOG.Foundation.LogMessages.Exception(exception);
            }

            btnDetect.Visible = show;
        }

        /// <summary>
        /// Asks the caste's component to detect displays; it needs cached state, because
        /// _sGraphicsCaste is null before the first caste change.
        /// </summary>
        private void btnDetect_Click(object sender, System.EventArgs e)
        {
            if (disposed)
            {
                throw new System.ObjectDisposedException(FORM_NAME);
            }
            _sGraphicsCaste.IComponent.Detect();
        }
        #endregion Detect Displays Button

        #region HScrollBar & VScrollBar
        /// <summary>
        /// The Scroll event fires before the bar's Value is updated, so NewValue minus Value is the
        /// movement: Value 10 and NewValue 25 scroll the arrangement by 15.
        /// </summary>
        private void hScrollBarDeskArr_Scroll(object sender, ScrollEventArgs e)
        {
            deskArrCtrl.ScrollX(((e.NewValue) - hScrollBarDeskArr.Value));
        }

        /// <summary>
        /// Same delta scheme as the horizontal bar, applied to the vertical axis.
        /// </summary>
        private void vScrollBarDeskArr_Scroll(object sender, ScrollEventArgs e)
        {
            deskArrCtrl.ScrollY((e.NewValue - vScrollBarDeskArr.Value));
        }
        #endregion HScrollBar & VScrollBar

        #region Windows Form Designer generated code
        /// <summary>
        /// Sizes, positions and texts come from the resource file; the constructor's layout code
        /// relies on the values set here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DMGui));
            this.lbDragHelpTip = new System.Windows.Forms.Label();
            this.btnDetect = new System.Windows.Forms.Button();
            this.hScrollBarDeskArr = new System.Windows.Forms.HScrollBar();
            this.vScrollBarDeskArr = new System.Windows.Forms.VScrollBar();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbDragHelpTip
            // 
            this.lbDragHelpTip.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbDragHelpTip, "lbDragHelpTip");
            this.lbDragHelpTip.Name = "lbDragHelpTip";
            // 
            // btnDetect
            // 
            resources.ApplyResources(this.btnDetect, "btnDetect");
            this.btnDetect.Name = "btnDetect";
            this.btnDetect.Click += new System.EventHandler(this.btnDetect_Click);
            // 
            // hScrollBarDeskArr
            // 
            resources.ApplyResources(this.hScrollBarDeskArr, "hScrollBarDeskArr");
            this.hScrollBarDeskArr.Name = "hScrollBarDeskArr";
            this.hScrollBarDeskArr.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBarDeskArr_Scroll);
            // 
            // vScrollBarDeskArr
            // 
            resources.ApplyResources(this.vScrollBarDeskArr, "vScrollBarDeskArr");
            this.vScrollBarDeskArr.Name = "vScrollBarDeskArr";
            this.vScrollBarDeskArr.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBarDeskArr_Scroll);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lbDragHelpTip);
            this.groupBox1.Controls.Add(this.vScrollBarDeskArr);
            this.groupBox1.Controls.Add(this.hScrollBarDeskArr);
            this.groupBox1.Controls.Add(this.btnDetect);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;

            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // DMGui
            // 

            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.groupBox1);
            this.Name = FORM_NAME;
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion _Windows Form Designer generated code
    }
}
