using VELVIVEX.LOG.Foundation;
using Microsoft.WindowsAPICodePack.Taskbar;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace VELVIVEX.CLI.Component.StartNow
{
    /// <summary>
    /// Interaction logic for StartNow.xaml
    /// </summary>
    public partial class StartNowMainView : Window
    {
        /// <summary>This application's Application User Model id.</summary>
        private const string ApplicationID = "LANLETRA.StartNow";

        /// <summary>Start point for relative mouse dragging (in absolute pixels).</summary>
        private Point mouseDragStartPoint;

        /// <summary>Starting point for relative scrolling with the mouse (in absolute pixels).</summary>
        private Point scrollStartOffset;

        /// <summary>Name of the window property that flags the StartNow window.</summary>
        private static readonly string STARTNOW_PROP = "{f0c0edc8-2858-45ab-a998-c78a1fc4c90a}";

        /// <summary>The windows taskbar manager instance.</summary>
        private TaskbarManager WindowsTaskbar = TaskbarManager.Instance;

        /// <summary>
        /// Initializes a new instance of the <see cref="StartNowMainView"/> class.
        /// </summary>
        public StartNowMainView()
        {
            this.InitializeComponent();
            // The taskbar application id is set before the window is shown, so the window is
            // grouped under this id.
            this.WindowsTaskbar.ApplicationId = ApplicationID;
            // The window property needs a native handle, which exists once Loaded fires. Before
            // that the property cannot be set.
            this.Loaded += StartNowMainView_Loaded;
            this.Closed += StartNowMainView_Closed;
        }

        /// <summary>
        /// Event handler for view is closed
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">Event Args</param>
        private void StartNowMainView_Closed(object sender, EventArgs e)
        {
            // The property is removed on close so the flag does not outlive the window.
            UnsetWindowProp();
        }

        /// <summary>
        /// Event handler for view is initialized and ready to be displayed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StartNowMainView_Loaded(object sender, RoutedEventArgs e)
        {
            this.SetWindowProp();
        }

        /// <param name="e">Event Args</param>
        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            // Dragging starts only when the press lands on the scroll viewer itself or on a direct
            // child of it. Deeper elements such as buttons inside the page keep their normal click
            // handling.
            if (this.svPageContent == e.MouseDevice.DirectlyOver || (e.MouseDevice.DirectlyOver is FrameworkElement && (e.MouseDevice.DirectlyOver as FrameworkElement).Parent == this.svPageContent))
            {
                this.mouseDragStartPoint = e.GetPosition(this);
                this.scrollStartOffset.X = this.svPageContent.HorizontalOffset;
                this.scrollStartOffset.Y = this.svPageContent.VerticalOffset;
                // The scroll cursor is shown only when the content is larger than the viewport on
                // some axis. Otherwise there is nothing to scroll, so the arrow stays.
                this.Cursor = (this.svPageContent.ExtentWidth > this.svPageContent.ViewportWidth || this.svPageContent.ExtentHeight > this.svPageContent.ViewportHeight) ? Cursors.ScrollAll : Cursors.Arrow;
                // Capturing on the window keeps move events arriving while the button is held,
                // even when the pointer leaves the scroll viewer. The captured state is what
                // OnPreviewMouseMove and OnPreviewMouseUp check.
                this.CaptureMouse();
                // The base call is made only for presses that start a drag. Presses elsewhere skip
                // it.
                base.OnPreviewMouseLeftButtonDown(e);
            }
        }

        /// <param name="e">Event Args</param>
        protected override void OnPreviewMouseMove(MouseEventArgs e)
        {
            // Mouse capture marks an active drag. Without it, moves pass straight to the base
            // handler.
            if (this.IsMouseCaptured)
            {
                Point currentPosition = e.GetPosition(this);

                // Delta is start minus current on each axis, so the content follows the pointer:
                // dragging 30 px right and 20 px down from (100,100) to (130,120) gives (-30,-20),
                // moving the offsets left and up.
                Point delta = new Point(currentPosition.X > this.mouseDragStartPoint.X ? -(currentPosition.X - this.mouseDragStartPoint.X) : this.mouseDragStartPoint.X - currentPosition.X, currentPosition.Y > this.mouseDragStartPoint.Y ? -(currentPosition.Y - this.mouseDragStartPoint.Y) : this.mouseDragStartPoint.Y - currentPosition.Y);

                // Both offsets are measured from the values saved at press time, not added step by
                // step, so repeated move events never accumulate error.
                this.svPageContent.ScrollToHorizontalOffset(this.scrollStartOffset.X + delta.X);
                this.svPageContent.ScrollToVerticalOffset(this.scrollStartOffset.Y + delta.Y);
            }

            base.OnPreviewMouseMove(e);
        }

        /// <param name="e">Event Args</param>
        protected override void OnPreviewMouseUp(MouseButtonEventArgs e)
        {
            // The cursor is reset and capture released only when a drag is active. Any mouse
            // button ends the drag.
            if (this.IsMouseCaptured)
            {
                this.Cursor = Cursors.Arrow;
                this.ReleaseMouseCapture();
            }

            base.OnPreviewMouseUp(e);
        }

        /// <summary>
        /// Register the property StartNow on StartNow window's Windows process
        /// This property will act as a flag for 3rdparties
        /// that will check whether the window is shown in-game or not
        /// </summary>
        private void SetWindowProp()
        {
            // The handle is zero until the window's native window exists. In that case nothing is
            // registered.
            IntPtr handle = new System.Windows.Interop.WindowInteropHelper(this).Handle;
            if (IntPtr.Zero != handle)
            {
                // The window's own handle value is stored as the property data. Its presence under
                // this name is the flag other software checks.
                SetProp(handle, STARTNOW_PROP, handle.ToInt32());
            }
        }

        /// <summary>
        /// Unregister the property StartNow on StartNow window's Windows process
        /// </summary>
        private void UnsetWindowProp()
        {
            IntPtr handle = new System.Windows.Interop.WindowInteropHelper(this).Handle;
            if (IntPtr.Zero != handle)
            {
                // This removes the same property name that SetWindowProp registered.
                RemoveProp(handle, STARTNOW_PROP);
            }
        }

        /// <param name="lpString">Name of Property</param>
        /// <param name="hData">Data</param>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        static extern int SetProp(IntPtr hwnd, string lpString, int hData);

        /// <param name="lpString">Name of Property</param>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        static extern int RemoveProp(IntPtr hwnd, string lpString);
    }
}
