using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Windows.Media;
using System.Windows.Threading;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using Binding = System.Windows.Data.Binding;
using Control = System.Windows.Forms.Control;
using UserControl = System.Windows.Controls.UserControl;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
    // We have to host winforms host in a WPF UserControl to get the CLIP property and clip the winforms controls that are scrolled out of view.
    // That property is available only on WPF UIElement.
    /// <summary>
    /// User control to wrap the WinForms host control so the control can be clipped
    /// </summary>
    public partial class WindowsFormsHostWrapper : UserControl
    {
        /// <summary>
        /// Create an instance of the WindowsFormsHostWwrapper
        /// </summary>
        public WindowsFormsHostWrapper()
        {
            InitializeComponent();

            // The timer delays the forced repaint of the WinForms child until after clipping, with
            // a 100 ms interval. A DispatcherTimer ticks on the thread that created it, which is
            // the UI thread here.
            InvalidateTimer_ = new DispatcherTimer();
            InvalidateTimer_.Tick += new EventHandler(InvalidateTimer__Tick);
            InvalidateTimer_.Interval = new TimeSpan(0, 0, 0, 0, 100); // 100 ms
        }

        #region Public DependencyProperty Members

        /// <summary>
        /// Tells the wrapper whether or not we want to resize the winForms child if the wrapper size changes.
        /// </summary>
        public bool ResizeWindowsFormsHostChild
        {
            get { return (bool)GetValue(ResizeWindowsFormsHostChildProperty); }
            set { SetValue(ResizeWindowsFormsHostChildProperty, value); }
        }

        /// <summary>
        /// The default is true, so the child is sized to the wrapper unless this is turned off.
        /// </summary>
        public static readonly DependencyProperty ResizeWindowsFormsHostChildProperty = DependencyProperty.RegisterAttached(
                                                                                                      "ResizeWindowsFormsHostChild",
                                                                                                      typeof(bool),
                                                                                                      typeof(WindowsFormsHostWrapper),
                                                                                                      new PropertyMetadata(true, new PropertyChangedCallback(OnResizeWindowsFormsHostChildChangedStatic)));

        private static void OnResizeWindowsFormsHostChildChangedStatic(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

        }

        /// <summary>
        /// Winforms host content property to host stuff in it.
        /// </summary>
        public object WindowsFormsHostContent
        {
            get { return GetValue(WindowsFormsHostContentProperty); }
            set { SetValue(WindowsFormsHostContentProperty, value); }
        }

        public static readonly DependencyProperty WindowsFormsHostContentProperty = DependencyProperty.RegisterAttached(
                                                                                                  "WindowsFormsHostContent",
                                                                                                  typeof(object),
                                                                                                  typeof(WindowsFormsHostWrapper),
                                                                                                  new PropertyMetadata(new PropertyChangedCallback(OnWindowsFormsHostContentChangedStatic)));

        private static void OnWindowsFormsHostContentChangedStatic(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            WindowsFormsHostWrapper wh = d as WindowsFormsHostWrapper;
            if (wh != null && e.NewValue != null)
            {

                // A non-null value must be a WindowsFormsHost, or this cast throws. A null value
                // leaves the previous host in the presenter.
                System.Windows.Forms.Integration.WindowsFormsHost c = (System.Windows.Forms.Integration.WindowsFormsHost)e.NewValue;
                wh.WinformsHostContentPresenter.Content = c;

                //if the host resizes due to WPF content before the child control appears it will not resize
                //Therefore, bind it directly to the visual host's size
                Binding w = new Binding("ActualHeight");
                // The host is bound to the size of the nearest ContentPresenter ancestor, which is
                // the presenter it has just been placed in. It then follows the wrapper's size
                // even if the wrapper was resized before the child existed. The Binding named w
                // feeds Height and the one named h feeds Width.
                w.RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(ContentPresenter), 1);
                c.SetBinding(WindowsFormsHost.HeightProperty, w);

                Binding h = new Binding("ActualWidth");
                h.RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(ContentPresenter), 1);
                c.SetBinding(WindowsFormsHost.WidthProperty, h);
            }
        }
        #endregion

        #region Protected Members

        protected override void OnVisualParentChanged(DependencyObject oldParent)
        {
            base.OnVisualParentChanged(oldParent);

            // The handler is detached from the old ScrollViewer before a new one is looked up, so
            // a moved wrapper stops reacting to scrolling of a viewer it has left.
            if (ParentScrollViewer_ != null)
            {
                ParentScrollViewer_.ScrollChanged -= new ScrollChangedEventHandler(ScrollViewer_ScrollChanged);
            }

            ParentScrollViewer_ = FindParentScrollViewer(this);
            if (ParentScrollViewer_ != null)
            {
                ParentScrollViewer_.ScrollChanged += new ScrollChangedEventHandler(ScrollViewer_ScrollChanged);
            }
        }


        #endregion Protected Methods

        #region Private Methods

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The parent is looked up again on Loaded, and the handler is added without first
            // being removed. If OnVisualParentChanged already attached it to the same viewer, it
            // is attached twice and runs twice per scroll.
            ParentScrollViewer_ = FindParentScrollViewer(this);
            if (ParentScrollViewer_ != null)
            {
                ParentScrollViewer_.ScrollChanged += new ScrollChangedEventHandler(ScrollViewer_ScrollChanged);
            }
            WinformsHostClip();
        }

        private void ScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // A change in extent means content was added or removed. A layout pass follows and
            // reclips through LayoutUpdated, so the clip is not worked out twice here.
            if (e.ExtentHeightChange != 0.0f || e.ExtentWidthChange != 0.0f)
            { // if the scrollview size is changing (e.g. element added/deleted), then clip changes will occur so just exit this method
                return;
            }

            if (IsLoaded)
            {
                WinformsHostClip();
            }
            // The timer restarts on each scroll, so a burst of scroll events leads to one repaint
            // about 100 ms after the last one.
            InvalidateTimer_.Start();
        }

        private void UserControl_LayoutUpdated(object sender, EventArgs e)
        {
            if (IsLoaded)
            {
                WinformsHostClip();
            }
        }

        /// <summary>
        /// "Refresh" the parent control to repaint it properly to get around collapsed/stretched/edge draw issues
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InvalidateTimer__Tick(object sender, EventArgs e)
        {
            // Stopping first makes each tick a single repaint. The timer only runs again when a
            // scroll or clip change starts it.
            InvalidateTimer_.Stop();

            // The child is read when the delegate runs, not when it is created. The null check
            // below covers the synchronous call. A BeginInvoke call runs later and reads the field
            // again.
            MethodInvoker method = delegate { WindowsFormsHostChild.Invalidate(true); WindowsFormsHostChild.Update(); };
            if (WindowsFormsHostChild != null)
            {
                // The child is a WinForms control, so it may only be touched on the thread that
                // created its handle. BeginInvoke queues the call and does not block.
                if (WindowsFormsHostChild.InvokeRequired)
                {
                    WindowsFormsHostChild.BeginInvoke(method);
                }
                else
                {
                    method();
                }
            }
        }

        /// <summary>
        /// Clips the WinformHost(hosting the WinForm) so that when the WinForm is scrolled off the visible area,
        /// it does not paint in the Visible area and Vice-versa
        /// </summary>
        private void WinformsHostClip()
        {
            Point wrapperUpperLeft = new Point(0, 0);
            Rect wrapperRect = new Rect(wrapperUpperLeft, new Size(ActualWidth, ActualHeight));

            // Get ScrollViewer (if any) viewable area. If there is no scrollviewable area, there won't be any clipping.
            // ScrollView ultimately a Group Control and contains All controls as its children...All controls not visible on form 
            // will be in its View Area(ScrollView Area)
            Point scrollViewTopLeft = new Point(0, 0);
            Rect scrollViewViewableRect = new Rect(0, 0, 0, 0);
            if (ParentScrollViewer_ != null)
            {
                // Both the viewport origin and the wrapper rectangle are expressed in this
                // wrapper's coordinates. For example, if the wrapper has scrolled 30 units above
                // the viewport top, scrollViewTopLeft.Y is 30 and the clip starts 30 units down.
                scrollViewTopLeft = ParentScrollViewer_.TranslatePoint(new Point(0, 0), this);
                scrollViewViewableRect = new Rect(scrollViewTopLeft, new Size(ParentScrollViewer_.ViewportWidth, ParentScrollViewer_.ViewportHeight));
            }
            else
            {
                // Without a ScrollViewer the viewable area is the wrapper itself, so the clip
                // covers the whole wrapper.
                scrollViewTopLeft = wrapperUpperLeft;
                scrollViewViewableRect = wrapperRect;
            }

            // Find intersection of scrollviewable area and wrapper area... This represents the clip region...
            //if there are no controls in the current scrolled view, this will return an empty rect. 
            //So check for that and set the clip to a null rect so that controls never show
            Rect clipRect = Rect.Intersect(wrapperRect, scrollViewViewableRect);
            // Rect.Intersect returns Rect.Empty when the wrapper lies wholly outside the viewport.
            // A zero-sized rectangle is used instead, so the region hides the whole host rather
            // than carrying Rect.Empty's infinite size into the pixel conversion.
            if (Rect.Empty == clipRect)
            {
                clipRect = new Rect(0, 0, 0, 0);
            }

            // This runs on every LayoutUpdated and scroll event. Native clipping and invalidation
            // happen only when the visible part actually changes.
            if (!Rect.Equals(clipRect, OldClipRect_))
            {
                OldClipRect_ = clipRect;
                // we used to do "Clip = clipRect" but that caused lots of Repainting problems.  Here we use the windows call to just set the clipping region.
                System.Windows.Forms.Integration.WindowsFormsHost hostChild = WinformsHostContentPresenter.Content as System.Windows.Forms.Integration.WindowsFormsHost;
                if (hostChild != null)
                {
                    // use the windows API directly to do clipping.  WPF's Clip=<geometry> seems to work, but will lead to other issues elsewhere.
                    using (System.Drawing.Graphics g 
                        = System.Drawing.Graphics.FromHwnd(hostChild.Handle))
                    {
                        System.Drawing.Region newRegion 
                            = new System.Drawing.Region(
                                new System.Drawing.Rectangle(DBUI.IDBForm.PointsToPixels(clipRect.X),
                                                             DBUI.IDBForm.PointsToPixels(clipRect.Y),
                                                             DBUI.IDBForm.PointsToPixels(clipRect.Width), 
                                                             DBUI.IDBForm.PointsToPixels(clipRect.Height)));
                        
                        // SetWindowRgn clips the host's native window directly instead of setting
                        // the WPF Clip property. On success the system owns the region handle
                        // returned by GetHrgn. Passing true repaints the window at once.
                        SetWindowRgn(hostChild.Handle, newRegion.GetHrgn(g), true);
                    }

                    // The child is cached for the timer tick, which repaints it after the clip has
                    // been applied.
                    WindowsFormsHostChild = hostChild.Child;
                    if (WindowsFormsHostChild != null)
                    {
                        // explicitly set it to the correct size to help it paint in the correct area
                        if(ResizeWindowsFormsHostChild)
                        {   // Set size of the childControl to the same size as the wrapper...if there are groups with greater controlsize
                            // then set sizes of parent group associated with the control that is of mininmum dimension controlsize
                            // so the scroll bars work correctly.
                            System.Drawing.Size controlSize = new System.Drawing.Size(DBUI.IDBForm.PointsToPixels(this.ActualWidth), DBUI.IDBForm.PointsToPixels(this.ActualHeight));

                            // Setting Minimum and Maximum before Size pins the child to exactly
                            // the wrapper's pixel size, so it cannot grow or shrink away from it.
                            // This is done only when ResizeWindowsFormsHostChild is true, which is
                            // the default.
                            MethodInvoker del = delegate { WindowsFormsHostChild.MaximumSize = controlSize;
                                                           WindowsFormsHostChild.MinimumSize = controlSize;
                                                           WindowsFormsHostChild.Size = controlSize; 
                                                         };
                            if (WindowsFormsHostChild.InvokeRequired)
                            {
                                WindowsFormsHostChild.BeginInvoke(del);
                            }
                            else
                            {
                                del();
                            }
                        }
                        // "refresh" the parent control to repaint it properly
                        InvalidateTimer_.Start();  // get around draw problem
                    }
                    
                    // This is half of the clipping problem....need to do clipping in the host and the control must repaint
                    // after clipping happens to hide the control.

                    // dirty-hack to get the wrapper to repaint.  Without this the edges of the clipped winforms host can repaint themselves.
                    for (UIElement uiEle = this; uiEle != null; uiEle = VisualTreeHelper.GetParent(uiEle) as UIElement)
                    {
                        uiEle.InvalidateVisual();
                    }
                }
            }
        }

        /// <summary>
        /// Find the parent scrollViewer of the current control.  The View Area of the scrollviewer represents the graphics visible on the form
        /// </summary>
        private ScrollViewer FindParentScrollViewer(DependencyObject obj)
        {
            ScrollViewer svParent = null;
            // Only the nearest ScrollViewer ancestor is used. Scrolling in outer viewers does not
            // trigger reclipping through this handler. The result is null when there is none.
            for (Visual cur = VisualTreeHelper.GetParent(obj) as Visual; cur != null; cur = VisualTreeHelper.GetParent(cur) as Visual)
            {
                if (cur is ScrollViewer)
                {
                    svParent = cur as ScrollViewer;
                    break;
                }
            }
            return svParent;
        }
        #endregion Private Methods

        #region Properties and Data

        // used to detect if the clip rect has changed since the last LayoutUpdated event. 
        // Operations here are slow...so minimize changes.
        private Rect OldClipRect_;

        // knowing when the Control has been scrolled within a scrollviewer
        private ScrollViewer ParentScrollViewer_;

        // used to force a control to be repainted when some clipping should occur near the control. 
        // Issue is that redraws don't happen currently when there are multiple clips with the same region but in different controls
        private DispatcherTimer InvalidateTimer_;

        // caching the winforms control as the child control that we're clipping
        Control WindowsFormsHostChild;
        #endregion Other

        #region Pinvoke

        [System.Runtime.InteropServices.DllImport("User32.dll")]
        private static extern int SetWindowRgn(IntPtr hWnd, IntPtr hRgn, bool bRedraw);
        #endregion PInvoke
    }
}
