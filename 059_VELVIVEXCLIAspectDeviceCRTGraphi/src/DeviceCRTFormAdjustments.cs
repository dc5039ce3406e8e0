namespace VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Dashboard
{
    using System;
    using System.Windows.Forms;

    using VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Shared;
    using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
    using VELVIVEX.CLI.Component.Dashboard.Shared;
    using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
    using VELVIVEX.CLI.Foundation;
    using VELVIVEX.LOG.Foundation;
    using VELVIVEX.ResourceManagement.Foundation.Private;

    /// <summary>
    /// The monitor's adjustments page (absent from the tree; DB_DeviceCRTAdjustmentsControl shows it): the
    /// screen's position, dragged in the screen adjustments control, its horizontal and vertical size and the
    /// horizontal, vertical and composite sync. Each change goes to the runtime aspect at once (it previews
    /// it); Apply or Cancel of the dashboard keeps or drops it.
    /// </summary>
    internal sealed class DeviceCRTFormAdjustments : UserControl, IDBPageForm, IScreenAdjustmentControl
    {
        private const string FORM_NAME = "DeviceCRTFormAdjustments";
        private const int DrawAreaWidth = 200;
        private const int DrawAreaHeight = 150;

        private readonly NotifyCCAA crtNotifyAspectValueChanges;
        private readonly DB_DeviceCRTControlArgs args;
        private readonly DBPageWinformHostViewModel myViewModel_;
        private SDeviceCRT sDeviceCRT;
        private bool showing;

        private GroupBox groupBoxPosition;
        private ScreenAdjustmentsControl screenAdjustments;
        private GroupBox groupBoxSize;
        private Label labelHorizontalSize;
        private TrackBar trackBarHorizontalSize;
        private Label labelVerticalSize;
        private TrackBar trackBarVerticalSize;
        private GroupBox groupBoxSync;
        private CheckBox checkBoxHorizontalSync;
        private CheckBox checkBoxVerticalSync;
        private CheckBox checkBoxCompositeSync;

        internal DeviceCRTFormAdjustments(DB_DeviceCRTControlArgs _args, DBPageWinformHostViewModel _viewModel)
        {
            if (_args == null || _args.AreFieldsNull())
            {
                LogMessages.LogError("Null Parameters: ");
                throw new ArgumentNullException("Null Parameters: ");
            }
            InitializeComponent();
            ResourceManager.ApplyResources(this);
            args = _args;
            myViewModel_ = _viewModel;
            crtNotifyAspectValueChanges = AspectValueChanges;
            Hide();
        }

        #region IDBPageForm

        public void Show(IDBTreePage nodeToShow)
        {
            if (nodeToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
            }
            args.iDBAspect = nodeToShow.IDBAspect;
            sDeviceCRT = args.iDBAspect.SAspect as SDeviceCRT;
            base.Show();
            if (sDeviceCRT != null)
            {
                PopulateUI(sDeviceCRT);
            }
            if (!showing)
            {
                showing = true;
                args.iDBAspect.ValueChanges += crtNotifyAspectValueChanges;
            }
        }

        public void Show(IDBTreePage nodeToShow, IDBTreePage nodeToHide)
        {
            Show(nodeToShow);
        }

        public void Hide(IDBTreePage nodeToHide)
        {
            Hide();
            if (showing)
            {
                showing = false;
                args.iDBAspect.ValueChanges -= crtNotifyAspectValueChanges;
            }
            sDeviceCRT = null;
        }

        public void Hide(IDBTreePage nodeToHide, IDBTreePage nodeToShow)
        {
            Hide(nodeToHide);
        }

        /// <summary>Position, size and sync back to the monitor's defaults, where the user may change them.</summary>
        public void SetDefaults()
        {
            if (sDeviceCRT == null)
            {
                return;
            }
            if (sDeviceCRT.ScreenPositionControls.Usability.Accessible != Privilege.Nobody)
            {
                sDeviceCRT.ScreenPositionControls.Control.Requested = sDeviceCRT.ScreenPositionControls.Control.Default;
            }
            if (sDeviceCRT.ScreenSizeControls.Usability.Accessible != Privilege.Nobody)
            {
                sDeviceCRT.ScreenSizeControls.Control.Requested = sDeviceCRT.ScreenSizeControls.Control.Default;
            }
            if (sDeviceCRT.SyncControls.Usability.Accessible != Privilege.Nobody)
            {
                sDeviceCRT.SyncControls.Control.Requested = sDeviceCRT.SyncControls.Control.Default;
            }
            Put();
            PopulateUI(sDeviceCRT);
        }

        public bool ShowDefault()
        {
            return true;
        }

        #endregion

        public void AspectValueChanges(INamed sender, SCCAA newSCCAA)
        {
            SDeviceCRT crt = newSCCAA as SDeviceCRT;
            if (showing && crt != null && crt.IsNewerThan(sDeviceCRT))
            {
                sDeviceCRT = crt;
                args.iDBAspect.SAspect = crt;
                PopulateUI(crt);
            }
        }

        #region IScreenAdjustmentControl

        public void NotifyScreenAdjustmentToUI(int nX, int nY)
        {
        }

        /// <summary>The screen was dragged to another position: the runtime previews it.</summary>
        public void NotifyScreenAdjustmentToDem()
        {
            ScreenPosition position = sDeviceCRT.ScreenPositionControls.Control.Requested;
            position.HorizontalCurrent = screenAdjustments.disAdjustObj.GetIndexX();
            position.VerticalCurrent = screenAdjustments.disAdjustObj.GetIndexY();
            sDeviceCRT.ScreenPositionControls.Control.Requested = position;
            Put();
        }

        public void NotifyPositionChangeStart()
        {
        }

        public void NotifyPositionChangeDone()
        {
        }

        #endregion

        private void Put()
        {
            sDeviceCRT.IAspect.Put(sDeviceCRT);
            if (myViewModel_ != null)
            {
                myViewModel_.Default_Button_IsEnabled = !(sDeviceCRT.ScreenPositionControls.Control.AtDefault()
                    && sDeviceCRT.ScreenSizeControls.Control.AtDefault() && sDeviceCRT.SyncControls.Control.AtDefault());
            }
        }

        private void PopulateUI(SDeviceCRT s)
        {
            ScreenPosition position = s.ScreenPositionControls.Control.Requested;
            ScreenSize size = s.ScreenSizeControls.Control.Requested;
            Sync sync = s.SyncControls.Control.Requested;
            bool connected = s.NullDriver || s.DeviceInfo.DisplayState == DevicePropertyState.Enabled;

            groupBoxPosition.Enabled = connected && s.ScreenPositionControls.VisibleToPRIRETIA;
            groupBoxSize.Enabled = connected && s.ScreenSizeControls.VisibleToPRIRETIA;
            groupBoxSync.Enabled = connected && s.SyncControls.VisibleToPRIRETIA;

            SetRange(trackBarHorizontalSize, size.HorizontalMin, size.HorizontalMax, size.HorizontalCurrent);
            SetRange(trackBarVerticalSize, size.VerticalMin, size.VerticalMax, size.VerticalCurrent);
            checkBoxHorizontalSync.Checked = sync.HorizontalCurrent == (int)Horizontal_Sync.Enabled;
            checkBoxVerticalSync.Checked = sync.VerticalCurrent == (int)Vertical_Sync.Enabled;
            checkBoxCompositeSync.Checked = sync.CompositeSync;

            if (screenAdjustments == null)
            {
                screenAdjustments = new ScreenAdjustmentsControl(this, DrawAreaWidth, DrawAreaHeight,
                    DrawAreaWidth / 3, DrawAreaWidth * 2 / 3, DrawAreaHeight / 3, DrawAreaHeight * 2 / 3,
                    position.HorizontalCurrent, position.VerticalCurrent, size.HorizontalCurrent, size.VerticalCurrent,
                    position.HorizontalMin, position.HorizontalMax, position.VerticalMin, position.VerticalMax,
                    size.HorizontalMin, size.HorizontalMax, size.VerticalMin, size.VerticalMax);
                screenAdjustments.Location = new System.Drawing.Point(12, 20);
                groupBoxPosition.Controls.Add(screenAdjustments);
            }
            else
            {
                screenAdjustments.UpdateScreenAdjustmentsControl(DrawAreaWidth / 3, DrawAreaWidth * 2 / 3, DrawAreaHeight / 3, DrawAreaHeight * 2 / 3,
                    position.HorizontalCurrent, position.VerticalCurrent, size.HorizontalCurrent, size.VerticalCurrent,
                    position.HorizontalMin, position.HorizontalMax, position.VerticalMin, position.VerticalMax,
                    size.HorizontalMin, size.HorizontalMax, size.VerticalMin, size.VerticalMax);
            }
            screenAdjustments.UpdateObjectPosition();
            screenAdjustments.Invalidate();
        }

        private static void SetRange(TrackBar trackBar, int min, int max, int value)
        {
            trackBar.Minimum = Math.Min(min, max);
            trackBar.Maximum = Math.Max(min, max);
            trackBar.Value = Math.Max(trackBar.Minimum, Math.Min(trackBar.Maximum, value));
        }

        /// <summary>A size slider was let go: the runtime previews the new size.</summary>
        private void trackBarSize_ValueCommitted(object sender, EventArgs e)
        {
            if (sDeviceCRT == null)
            {
                return;
            }
            ScreenSize size = sDeviceCRT.ScreenSizeControls.Control.Requested;
            size.HorizontalCurrent = trackBarHorizontalSize.Value;
            size.VerticalCurrent = trackBarVerticalSize.Value;
            sDeviceCRT.ScreenSizeControls.Control.Requested = size;
            Put();
            PopulateUI(sDeviceCRT);
        }

        private void checkBoxSync_Click(object sender, EventArgs e)
        {
            if (sDeviceCRT == null)
            {
                return;
            }
            Sync sync = sDeviceCRT.SyncControls.Control.Requested;
            sync.HorizontalCurrent = (int)(checkBoxHorizontalSync.Checked ? Horizontal_Sync.Enabled : Horizontal_Sync.Disabled);
            sync.VerticalCurrent = (int)(checkBoxVerticalSync.Checked ? Vertical_Sync.Enabled : Vertical_Sync.Disabled);
            sync.CompositeSync = checkBoxCompositeSync.Checked;
            sDeviceCRT.SyncControls.Control.Requested = sync;
            Put();
        }

        private void InitializeComponent()
        {
            groupBoxPosition = new GroupBox { Name = "groupBoxPosition", Text = "groupBoxPosition", Location = new System.Drawing.Point(12, 8), Size = new System.Drawing.Size(336, 180) };
            groupBoxSize = new GroupBox { Name = "groupBoxSize", Text = "groupBoxSize", Location = new System.Drawing.Point(12, 192), Size = new System.Drawing.Size(336, 150) };
            labelHorizontalSize = new Label { Name = "labelHorizontalSize", Text = "labelHorizontalSize", Location = new System.Drawing.Point(12, 20), Size = new System.Drawing.Size(300, 20) };
            trackBarHorizontalSize = new TrackBar { Name = "trackBarHorizontalSize", Location = new System.Drawing.Point(12, 40), Size = new System.Drawing.Size(300, 45) };
            labelVerticalSize = new Label { Name = "labelVerticalSize", Text = "labelVerticalSize", Location = new System.Drawing.Point(12, 85), Size = new System.Drawing.Size(300, 20) };
            trackBarVerticalSize = new TrackBar { Name = "trackBarVerticalSize", Location = new System.Drawing.Point(12, 105), Size = new System.Drawing.Size(300, 45) };
            groupBoxSync = new GroupBox { Name = "groupBoxSync", Text = "groupBoxSync", Location = new System.Drawing.Point(12, 346), Size = new System.Drawing.Size(336, 100) };
            checkBoxHorizontalSync = new CheckBox { Name = "checkBoxHorizontalSync", Text = "checkBoxHorizontalSync", Location = new System.Drawing.Point(12, 20), Size = new System.Drawing.Size(300, 22) };
            checkBoxVerticalSync = new CheckBox { Name = "checkBoxVerticalSync", Text = "checkBoxVerticalSync", Location = new System.Drawing.Point(12, 44), Size = new System.Drawing.Size(300, 22) };
            checkBoxCompositeSync = new CheckBox { Name = "checkBoxCompositeSync", Text = "checkBoxCompositeSync", Location = new System.Drawing.Point(12, 68), Size = new System.Drawing.Size(300, 22) };

            trackBarHorizontalSize.MouseUp += trackBarSize_ValueCommitted;
            trackBarHorizontalSize.KeyUp += trackBarSize_ValueCommitted;
            trackBarVerticalSize.MouseUp += trackBarSize_ValueCommitted;
            trackBarVerticalSize.KeyUp += trackBarSize_ValueCommitted;
            checkBoxHorizontalSync.Click += checkBoxSync_Click;
            checkBoxVerticalSync.Click += checkBoxSync_Click;
            checkBoxCompositeSync.Click += checkBoxSync_Click;

            groupBoxSize.Controls.AddRange(new Control[] { labelHorizontalSize, trackBarHorizontalSize, labelVerticalSize, trackBarVerticalSize });
            groupBoxSync.Controls.AddRange(new Control[] { checkBoxHorizontalSync, checkBoxVerticalSync, checkBoxCompositeSync });
            Controls.AddRange(new Control[] { groupBoxPosition, groupBoxSize, groupBoxSync });
            Name = FORM_NAME;
            Size = new System.Drawing.Size(360, 456);
        }
    }
}
