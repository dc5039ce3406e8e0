/*
 * Shows a monitor aspect's screen position, size and sync, and sends every user change straight
 * back to the runtime through IAspect.Put. MonitorAdjustmentsForm holds the shared logic: Populate
 * takes an SAspect with its three features and refreshes the sliders, check boxes and drag
 * control. The handlers edit a feature's Requested value and call Put, which sends the whole
 * aspect and repopulates. DeviceCRTFormAdjustments plugs this into the dashboard page host: Show
 * picks the aspect from the tree node, populates and subscribes once to ValueChanges. Hide
 * unsubscribes and clears Monitor so later input does nothing, and newer copies arriving through
 * AspectValueChanges replace the page's copy.
 */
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
    /// The monitor's adjustments page (absent from the tree; the adjustments controls of both monitor aspects
    /// show it): the screen's position, dragged in the screen adjustments control, its horizontal and vertical
    /// size and the horizontal, vertical and composite sync. Each change goes to the runtime aspect at once (it
    /// previews it); Apply or Cancel of the dashboard keeps or drops it.
    /// </summary>
    public abstract class MonitorAdjustmentsForm : UserControl, IScreenAdjustmentControl
    {
        /// <summary>
        /// Pixel size of the drag area; Populate puts its inner bounds at the thirds, which with
        /// integer division are 66 and 133 across and 50 and 100 down.
        /// </summary>
        private const int DrawAreaWidth = 200;
        private const int DrawAreaHeight = 150;

        /// <summary>The monitor shown, and its features.</summary>
        protected SAspect Monitor;
        /// <summary>
        /// The features last passed to Populate; the handlers edit their Requested values and Put
        /// sends them.
        /// </summary>
        private ScreenPosition_Feature position;
        private ScreenSize_Feature size;
        private Sync_Feature sync;
        /// <summary>
        /// Kept so that Put can repopulate with the same enabling as the last Populate.
        /// </summary>
        private bool connected;

        private GroupBox groupBoxPosition;
        private ScreenAdjustmentsControl screenAdjustments;
        private GroupBox groupBoxSize;
        private TrackBar trackBarHorizontalSize;
        private TrackBar trackBarVerticalSize;
        private GroupBox groupBoxSync;
        private CheckBox checkBoxHorizontalSync;
        private CheckBox checkBoxVerticalSync;
        private CheckBox checkBoxCompositeSync;

        protected MonitorAdjustmentsForm()
        {
            // The controls are built first so the resources are applied to controls that already
            // exist.
            InitializeComponent();
            ResourceManager.ApplyResources(this);
        }

        /// <summary>Shows the monitor's position, size and sync as requested; connected enables what it offers.</summary>
        protected void Populate(SAspect monitor, ScreenPosition_Feature position, ScreenSize_Feature size, Sync_Feature sync, bool connected)
        {
            // Stored first so that the handlers, SetToDefaults and Put all work on this monitor.
            Monitor = monitor;
            this.position = position;
            this.size = size;
            this.sync = sync;
            this.connected = connected;
            ScreenPosition p = position.Control.Requested;
            ScreenSize s = size.Control.Requested;
            Sync y = sync.Control.Requested;

            // A group is usable only when the monitor is connected and its feature is
            // VisibleToPRIRETIA; its values are still filled in when the group is disabled.
            groupBoxPosition.Enabled = connected && position.VisibleToPRIRETIA;
            groupBoxSize.Enabled = connected && size.VisibleToPRIRETIA;
            groupBoxSync.Enabled = connected && sync.VisibleToPRIRETIA;
            SetRange(trackBarHorizontalSize, s.HorizontalMin, s.HorizontalMax, s.HorizontalCurrent);
            SetRange(trackBarVerticalSize, s.VerticalMin, s.VerticalMax, s.VerticalCurrent);
            // A box is ticked only when the stored int equals the Enabled member, which is 1; any
            // other value shows as unticked.
            checkBoxHorizontalSync.Checked = y.HorizontalCurrent == (int)Horizontal_Sync.Enabled;
            checkBoxVerticalSync.Checked = y.VerticalCurrent == (int)Vertical_Sync.Enabled;
            checkBoxCompositeSync.Checked = y.CompositeSync;

            // Created on the first Populate only; later calls update it in place, so
            // groupBoxPosition never receives a second copy.
            if (screenAdjustments == null)
            {
                // Inner bounds from the 200 by 150 area: 66 and 133 horizontally, 50 and 100
                // vertically; then the current position and size and the min and max of each.
                screenAdjustments = new ScreenAdjustmentsControl(this, DrawAreaWidth, DrawAreaHeight,
                    DrawAreaWidth / 3, DrawAreaWidth * 2 / 3, DrawAreaHeight / 3, DrawAreaHeight * 2 / 3,
                    p.HorizontalCurrent, p.VerticalCurrent, s.HorizontalCurrent, s.VerticalCurrent,
                    p.HorizontalMin, p.HorizontalMax, p.VerticalMin, p.VerticalMax, s.HorizontalMin, s.HorizontalMax, s.VerticalMin, s.VerticalMax);
                screenAdjustments.Location = new System.Drawing.Point(12, 20);
                groupBoxPosition.Controls.Add(screenAdjustments);
            }
            else
            {
                screenAdjustments.UpdateScreenAdjustmentsControl(DrawAreaWidth / 3, DrawAreaWidth * 2 / 3, DrawAreaHeight / 3, DrawAreaHeight * 2 / 3,
                    p.HorizontalCurrent, p.VerticalCurrent, s.HorizontalCurrent, s.VerticalCurrent,
                    p.HorizontalMin, p.HorizontalMax, p.VerticalMin, p.VerticalMax, s.HorizontalMin, s.HorizontalMax, s.VerticalMin, s.VerticalMax);
            }
            // Both paths end here, so the dragged object is redrawn at the new position and size.
            screenAdjustments.UpdateObjectPosition();
            screenAdjustments.Invalidate();
        }

        /// <summary>Position, size and sync back to the monitor's defaults, where the user may change them.</summary>
        protected void SetToDefaults()
        {
            // Monitor is null before the first Populate and after Hide, and then there is nothing
            // to reset or send.
            if (Monitor == null)
            {
                return;
            }
            // Features that nobody may reach (Accessible equal to Privilege.Nobody) keep their
            // requested value.
            if (position.Usability.Accessible != Privilege.Nobody)
            {
                position.Control.Requested = position.Control.Default;
            }
            if (size.Usability.Accessible != Privilege.Nobody)
            {
                size.Control.Requested = size.Control.Default;
            }
            if (sync.Usability.Accessible != Privilege.Nobody)
            {
                sync.Control.Requested = sync.Control.Default;
            }
            // A single Put sends all three resets together and repopulates the page.
            Put();
        }

        /// <summary>Whether the user left position, size and sync at their defaults.</summary>
        protected bool AtDefault()
        {
            return position.Control.AtDefault() && size.Control.AtDefault() && sync.Control.AtDefault();
        }

        /// <summary>Hands the monitor's requested values to its runtime aspect.</summary>
        protected virtual void Put()
        {
            // The whole aspect is sent, not just the feature that changed.
            Monitor.IAspect.Put(Monitor);
            // Redraws from the values just sent. The handlers listen to Click and to mouse or key
            // release, so setting Checked and Value here raises none of them and this cannot loop
            // back into Put.
            Populate(Monitor, position, size, sync, connected);
        }

        #region IScreenAdjustmentControl

        /// <summary>
        /// Left empty; the page acts only when NotifyScreenAdjustmentToDem is called.
        /// </summary>
        public void NotifyScreenAdjustmentToUI(int nX, int nY)
        {
        }

        /// <summary>The screen was dragged to another position: the runtime previews it.</summary>
        public void NotifyScreenAdjustmentToDem()
        {
            // Changes only the two current indexes of the requested value, so the ranges held in
            // the ScreenPosition stay as they were.
            ScreenPosition p = position.Control.Requested;
            p.HorizontalCurrent = screenAdjustments.disAdjustObj.GetIndexX();
            p.VerticalCurrent = screenAdjustments.disAdjustObj.GetIndexY();
            position.Control.Requested = p;
            // Calls IAspect.Put directly rather than Put, so the drag control is not rebuilt while
            // it is being used.
            Monitor.IAspect.Put(Monitor);
        }

        public void NotifyPositionChangeStart()
        {
        }

        public void NotifyPositionChangeDone()
        {
        }

        #endregion

        private static void SetRange(TrackBar trackBar, int min, int max, int value)
        {
            // Orders the bounds so a reversed pair still forms a valid range, then clamps the
            // value into it; for example, min 80, max 20 and value 100 give the range 20 to 80 and
            // the value 80.
            trackBar.Minimum = Math.Min(min, max);
            trackBar.Maximum = Math.Max(min, max);
            trackBar.Value = Math.Max(trackBar.Minimum, Math.Min(trackBar.Maximum, value));
        }

        /// <summary>A size slider was let go: the runtime previews the new size.</summary>
        private void trackBarSize_ValueCommitted(object sender, EventArgs e)
        {
            // Monitor is null after Hide, so input then reaches no aspect.
            if (Monitor != null)
            {
                // Both sliders are written together, so releasing one also resends the other's
                // current value.
                ScreenSize s = size.Control.Requested;
                s.HorizontalCurrent = trackBarHorizontalSize.Value;
                s.VerticalCurrent = trackBarVerticalSize.Value;
                size.Control.Requested = s;
                Put();
            }
        }

        /// <summary>
        /// Tied to Click rather than to a checked-state change, so it runs only on user clicks and
        /// not when Populate sets Checked.
        /// </summary>
        private void checkBoxSync_Click(object sender, EventArgs e)
        {
            if (Monitor != null)
            {
                Sync y = sync.Control.Requested;
                // A tick maps to the Enabled member (1) and no tick to Disabled (0).
                y.HorizontalCurrent = (int)(checkBoxHorizontalSync.Checked ? Horizontal_Sync.Enabled : Horizontal_Sync.Disabled);
                y.VerticalCurrent = (int)(checkBoxVerticalSync.Checked ? Vertical_Sync.Enabled : Vertical_Sync.Disabled);
                y.CompositeSync = checkBoxCompositeSync.Checked;
                sync.Control.Requested = y;
                Put();
            }
        }

        /// <summary>
        /// Names the control and places it. Every control except a TrackBar also gets its name as
        /// Text.
        /// </summary>
        private static T Add<T>(Control parent, T control, string name, int x, int y, int height) where T : Control
        {
            control.Name = name;
            if (!(control is TrackBar))
            {
                control.Text = name;
            }
            control.Location = new System.Drawing.Point(x, y);
            // Controls inside a group box are 300 wide; the group boxes placed on the page itself
            // are 336 wide.
            control.Size = new System.Drawing.Size(parent is GroupBox ? 300 : 336, height);
            parent.Controls.Add(control);
            return control;
        }

        /// <summary>
        /// Stacks the three groups at y 8, 192 and 346, so they end at 188, 342 and 446 within the
        /// 456-high page.
        /// </summary>
        private void InitializeComponent()
        {
            groupBoxPosition = Add(this, new GroupBox(), "groupBoxPosition", 12, 8, 180);
            groupBoxSize = Add(this, new GroupBox(), "groupBoxSize", 12, 192, 150);
            Add(groupBoxSize, new Label(), "labelHorizontalSize", 12, 20, 20);
            trackBarHorizontalSize = Add(groupBoxSize, new TrackBar(), "trackBarHorizontalSize", 12, 40, 45);
            Add(groupBoxSize, new Label(), "labelVerticalSize", 12, 85, 20);
            trackBarVerticalSize = Add(groupBoxSize, new TrackBar(), "trackBarVerticalSize", 12, 105, 45);
            groupBoxSync = Add(this, new GroupBox(), "groupBoxSync", 12, 346, 100);
            checkBoxHorizontalSync = Add(groupBoxSync, new CheckBox(), "checkBoxHorizontalSync", 12, 20, 22);
            checkBoxVerticalSync = Add(groupBoxSync, new CheckBox(), "checkBoxVerticalSync", 12, 44, 22);
            checkBoxCompositeSync = Add(groupBoxSync, new CheckBox(), "checkBoxCompositeSync", 12, 68, 22);

            trackBarHorizontalSize.MouseUp += trackBarSize_ValueCommitted;
            trackBarHorizontalSize.KeyUp += trackBarSize_ValueCommitted;
            trackBarVerticalSize.MouseUp += trackBarSize_ValueCommitted;
            trackBarVerticalSize.KeyUp += trackBarSize_ValueCommitted;
            checkBoxHorizontalSync.Click += checkBoxSync_Click;
            checkBoxVerticalSync.Click += checkBoxSync_Click;
            checkBoxCompositeSync.Click += checkBoxSync_Click;
            Size = new System.Drawing.Size(360, 456);
        }
    }

    /// <summary>
    /// The adjustments page of the monitor aspect (SDeviceCRT) in the dashboard's page host.
    /// </summary>
    internal sealed class DeviceCRTFormAdjustments : MonitorAdjustmentsForm, IDBPageForm
    {
        /// <summary>
        /// Kept in a field so that Hide removes the same delegate that Show added.
        /// </summary>
        private readonly NotifyCCAA crtNotifyAspectValueChanges;
        private readonly DB_DeviceCRTControlArgs args;
        private readonly DBPageWinformHostViewModel myViewModel_;
        private bool showing;

        internal DeviceCRTFormAdjustments(DB_DeviceCRTControlArgs _args, DBPageWinformHostViewModel _viewModel)
        {
            // Rejects a null argument object, or one whose fields are null, logging the error
            // before throwing.
            if (_args == null || _args.AreFieldsNull())
            {
                LogMessages.LogError("Null Parameters: ");
                throw new ArgumentNullException("Null Parameters: ");
            }
            Name = "DeviceCRTFormAdjustments";
            args = _args;
            myViewModel_ = _viewModel;
            crtNotifyAspectValueChanges = AspectValueChanges;
            // Starts hidden; the host makes it visible through Show.
            Hide();
        }

        public void Show(IDBTreePage nodeToShow)
        {
            if (nodeToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
            }
            // The aspect is taken from the node on each call, so one page serves whichever monitor
            // node is being shown.
            args.iDBAspect = nodeToShow.IDBAspect;
            base.Show();
            // If the node's aspect is not an SDeviceCRT, the private Populate does nothing and the
            // page keeps its previous values.
            Populate(args.iDBAspect.SAspect as SDeviceCRT);
            // The flag ensures the handler is added only once, however often Show is called.
            if (!showing)
            {
                showing = true;
                args.iDBAspect.ValueChanges += crtNotifyAspectValueChanges;
            }
        }

        public void Show(IDBTreePage nodeToShow, IDBTreePage nodeToHide)
        {
            // The node being hidden plays no part here.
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
            // Clearing Monitor makes the handlers and SetToDefaults do nothing until the next
            // Show.
            Monitor = null;
        }

        public void Hide(IDBTreePage nodeToHide, IDBTreePage nodeToShow)
        {
            Hide(nodeToHide);
        }

        public void SetDefaults()
        {
            SetToDefaults();
        }

        public bool ShowDefault()
        {
            return true;
        }

        public void AspectValueChanges(INamed sender, SCCAA newSCCAA)
        {
            SDeviceCRT crt = newSCCAA as SDeviceCRT;
            // Copies that are not newer than the one shown are ignored, so the page never steps
            // back to an older state.
            if (showing && crt != null && crt.IsNewerThan(Monitor))
            {
                // Stored in the args as well, so the args and Monitor hold the same copy.
                args.iDBAspect.SAspect = crt;
                Populate(crt);
            }
        }

        protected override void Put()
        {
            base.Put();
            if (myViewModel_ != null)
            {
                // The Default button is enabled only while at least one of position, size or sync
                // differs from its default.
                myViewModel_.Default_Button_IsEnabled = !AtDefault();
            }
        }

        private void Populate(SDeviceCRT s)
        {
            if (s != null)
            {
                // The monitor counts as connected when the aspect runs on the null driver or when
                // its display state is Enabled.
                Populate(s, s.ScreenPositionControls, s.ScreenSizeControls, s.SyncControls, s.NullDriver || s.DeviceInfo.DisplayState == DevicePropertyState.Enabled);
            }
        }
    }
}
