using System;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Dashboard.Shared
{
    /// <summary>
    /// The split display page of a display: whether the display is split into the halves of its
    /// split mode. The change is put to the device aspect at once and takes effect on Apply.
    /// </summary>
    public sealed class DevicePropertySplitDisplayForm : UserControl, IDBPageForm
    {
        private const string FORM_NAME = "DevicePropertySplitDisplayForm";

        private readonly NotifyCCAA DeviceNotifyAspectValueChanges;
        private DBPageWinformHostViewModel myViewModel_;
        private IDBAspect iDBAspect;
        private SCCAA sCCAA;
        private SplitDisplayFeature splitDisplay;
        private DeviceInfo deviceInfo;
        private bool NullDriver;
        private bool showing;
        private bool populating;
        private bool disposed;

        private GroupBox groupBoxSplitDisplay;
        private CheckBox cbEnableSplitDisplay;
        private Label lblSplitDisplay;
        private GroupBox gpBoxDisconnected;
        private Label labelDisconnected;

        public DevicePropertySplitDisplayForm(DBPageWinformHostViewModel viewModel_)
        {
            InitializeComponent();
            ResourceManager.ApplyResources(this);
            myViewModel_ = viewModel_;
            DeviceNotifyAspectValueChanges = AspectValueChanges;
            cbEnableSplitDisplay.Click += cbEnableSplitDisplay_Click;
            Hide();
        }

        public void Show(IDBTreePage pageToShow)
        {
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
            if (pageToShow == null) { LogMessages.ReportNullArgumentAndThrowException("pageToShow"); }

            iDBAspect = pageToShow.IDBAspect;
            UpdateCachedValues(iDBAspect.SAspect);
            NullDriver = sCCAA.NullDriver;
            Show();
            PopulateUI();
            DBAspectConnect(iDBAspect);
        }

        public void Show(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            Show(pageToShow);
        }

        public void Hide(IDBTreePage pageToHide)
        {
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
            if (pageToHide == null) { LogMessages.ReportNullArgumentAndThrowException("pageToHide"); }
            Reset();
        }

        public void Hide(IDBTreePage pageToHide, IDBTreePage pageToShow)
        {
            Hide(pageToHide);
        }

        public void SetDefaults()
        {
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
            if (showing && splitDisplay != null && splitDisplay.Usability.Accessible != Privilege.Nobody)
            {
                splitDisplay.SplitDisplayState.Requested = splitDisplay.SplitDisplayState.Default;
                splitDisplay.SplitDisplayMode.Requested = splitDisplay.SplitDisplayMode.Default;
                sCCAA.ICCAA.Put(sCCAA);
            }
        }

        public bool ShowDefault()
        {
            return true;
        }

        private void UpdateCachedValues(SCCAA sCCAA_)
        {
            sCCAA = sCCAA_;
            splitDisplay = (sCCAA_ as ISSplitDisplay).GetSplitDisplay;
            deviceInfo = (sCCAA_ as ISSplitDisplay).GetDeviceInfo;
        }

        private void PopulateUI()
        {
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
            populating = true;
            try
            {
                bool connected = NullDriver || DevicePropertyState.Enabled == deviceInfo.DisplayState;
                ShowDisconnectedGroupBox(!connected);
                if (connected)
                {
                    // Split display can be turned on only where the display offers a split mode.
                    groupBoxSplitDisplay.Enabled = splitDisplay.Active
                        && (splitDisplay.SplitDisplayState.Requested || SplitMode() != SplitDisplayMode.None);
                    cbEnableSplitDisplay.Checked = splitDisplay.SplitDisplayState.Requested;
                }
                if (myViewModel_ != null)
                {
                    myViewModel_.Default_Button_IsEnabled = !splitDisplay.AtDefault();
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
            populating = false;
        }

        private void ShowDisconnectedGroupBox(bool show)
        {
            groupBoxSplitDisplay.Visible = !show;
            gpBoxDisconnected.Location = new Point(0, 0);
            gpBoxDisconnected.Visible = show;
            if (show)
            {
                gpBoxDisconnected.BringToFront();
            }
        }

        private void Reset()
        {
            Hide();
            splitDisplay = null;
            deviceInfo = null;
            sCCAA = null;
            IDBAspect holdAspect = iDBAspect;
            iDBAspect = null;
            if (showing) { DBAspectDisconnect(holdAspect); }
        }

        private void DBAspectConnect(IDBAspect myIDBAspect)
        {
            if (myIDBAspect == null) { LogMessages.ReportNullArgumentAndThrowException("myIDBAspect"); }
            if (showing)
            {
                LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
            }
            showing = true;
            myIDBAspect.ValueChanges += DeviceNotifyAspectValueChanges;
        }

        private void DBAspectDisconnect(IDBAspect myIDBAspect)
        {
            if (myIDBAspect == null) { LogMessages.ReportNullArgumentAndThrowException("myIDBAspect"); }
            showing = false;
            myIDBAspect.ValueChanges -= DeviceNotifyAspectValueChanges;
        }

        private void AspectValueChanges(INamed sender, SCCAA newSCCAA)
        {
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
            if (!(newSCCAA is SAspect)) { LogMessages.ReportNullArgumentAndThrowException("newSAspect"); }

            // Older or repeated states are dropped, so a late notification cannot undo a newer one.
            if (showing && newSCCAA.IsNewerThan(sCCAA))
            {
                UpdateCachedValues(newSCCAA);
                if (iDBAspect != null)
                {
                    iDBAspect.SAspect = newSCCAA as SAspect;
                }
                PopulateUI();
            }
        }

        /// <summary>
        /// The first split mode the display offers, None when it offers none.
        /// </summary>
        private SplitDisplayMode SplitMode()
        {
            foreach (SplitDisplayMode mode in splitDisplay.SplitDisplayModeList.Current.SplitDisplayModeList)
            {
                if (mode != SplitDisplayMode.None)
                {
                    return mode;
                }
            }
            return SplitDisplayMode.None;
        }

        /// <summary>
        /// State and mode are requested together: on with the display's split mode, off with none.
        /// </summary>
        private void cbEnableSplitDisplay_Click(object sender, EventArgs e)
        {
            if (!populating && splitDisplay != null)
            {
                splitDisplay.SplitDisplayMode.Requested = cbEnableSplitDisplay.Checked ? SplitMode() : SplitDisplayMode.None;
                splitDisplay.SplitDisplayState.Requested = cbEnableSplitDisplay.Checked;
                sCCAA.ICCAA.Put(sCCAA);
            }
        }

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
                    }
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DevicePropertySplitDisplayForm));
            this.groupBoxSplitDisplay = new System.Windows.Forms.GroupBox();
            this.cbEnableSplitDisplay = new System.Windows.Forms.CheckBox();
            this.lblSplitDisplay = new System.Windows.Forms.Label();
            this.gpBoxDisconnected = new System.Windows.Forms.GroupBox();
            this.labelDisconnected = new System.Windows.Forms.Label();
            this.groupBoxSplitDisplay.SuspendLayout();
            this.gpBoxDisconnected.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxSplitDisplay
            // 
            this.groupBoxSplitDisplay.Controls.Add(this.cbEnableSplitDisplay);
            this.groupBoxSplitDisplay.Controls.Add(this.lblSplitDisplay);
            resources.ApplyResources(this.groupBoxSplitDisplay, "groupBoxSplitDisplay");
            this.groupBoxSplitDisplay.Name = "groupBoxSplitDisplay";
            this.groupBoxSplitDisplay.TabStop = false;
            // 
            // cbEnableSplitDisplay
            // 
            resources.ApplyResources(this.cbEnableSplitDisplay, "cbEnableSplitDisplay");
            this.cbEnableSplitDisplay.Name = "cbEnableSplitDisplay";
            this.cbEnableSplitDisplay.UseVisualStyleBackColor = true;
            // 
            // lblSplitDisplay
            // 
            resources.ApplyResources(this.lblSplitDisplay, "lblSplitDisplay");
            this.lblSplitDisplay.Name = "lblSplitDisplay";
            // 
            // gpBoxDisconnected
            // 
            this.gpBoxDisconnected.Controls.Add(this.labelDisconnected);
            resources.ApplyResources(this.gpBoxDisconnected, "gpBoxDisconnected");
            this.gpBoxDisconnected.Name = "gpBoxDisconnected";
            this.gpBoxDisconnected.TabStop = false;
            // 
            // labelDisconnected
            // 
            resources.ApplyResources(this.labelDisconnected, "labelDisconnected");
            this.labelDisconnected.Name = "labelDisconnected";
            // 
            // DevicePropertySplitDisplayForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBoxSplitDisplay);
            this.Controls.Add(this.gpBoxDisconnected);
            this.Name = "DevicePropertySplitDisplayForm";
            this.groupBoxSplitDisplay.ResumeLayout(false);
            this.gpBoxDisconnected.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
