/*
 * Hosts a WinForms surface arranger inside a WPF user control so the user can arrange SLS
 * surfaces. The constructor builds the WinForms controls once. On Loaded the arranger is bound to
 * DmContext and refreshed. If exactly one surface is SLS-mapped and active, arranging starts at
 * once; otherwise DoStartArrange is published through StartArrangeMethod for the host to call
 * later. Results go back to the host only through delegate-valued dependency properties: selection
 * changes, UI loaded, and first and last grid picking finished. The class also acts as the
 * IDisplayManagerUIContext handed to ArrangeActions, forwarding most calls to DBUI.
 */
namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
    using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
    using VELVIVEX.CLI.Caste.Graphics.Shared;
    using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
    using VELVIVEX.CLI.Component.Client.Shared;
    using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
    using VELVIVEX.CLI.Foundation;
    using VELVIVEX.CLI.Foundation.Client.Controls;
    using VELVIVEX.LOG.Foundation;
    using System;
    using System.Drawing;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Forms;
    using System.Windows.Forms.Integration;

    /// <summary>
    /// Interaction logic for DB_ViewSLSArrangementActivity.xaml
    /// </summary>
    public partial class DB_ViewSLSArrangementActivity : System.Windows.Controls.UserControl, IDisplayManagerUIContext
    {
        /// <summary>
        /// Context whose OnGraphicsCasteValueChanges event Subscribe and Unsubscribe attach to; it
        /// is replaced when the DmContext property changes.
        /// </summary>
        private IDisplayManagerCCAAContext IDisplayManagerCCAAContext_ = null;
        private SurfacesArranger Arranger_ = null;
        /// <summary>
        /// Guards SubscribeEvents and UnsubscribeEvents so repeated calls from Loaded, Unloaded and
        /// DmContext changes add or remove the handler at most once.
        /// </summary>
        private bool EventsSubscribed_ = false;
        private IDisplayManagerCCAAContext DmContext_ = null; // defines if DB was started as part of Catalyst or was called directly.
        private ContentPanel ContentPanel_ = null;
        private ArrangeActions ArrangeActions_ = null;
        /// <summary>
        /// Surface that StartArrangeAction works on and dereferences, so it must be set first,
        /// either by a selection change or by GetOneSLSSurface.
        /// </summary>
        private Surface SelectedSurface_ = null;
        /// <summary>
        /// Signature matching MakeCCCOnTop, so the method can be re-invoked through
        /// Dispatcher.Invoke.
        /// </summary>
        private delegate void myDelegate(bool objects);
        /// <summary>
        /// Filled on load with DoStartArrange only when the count of SLS surfaces is not exactly
        /// one; the host calls it to begin arranging after a surface has been selected.
        /// </summary>
        public static readonly DependencyProperty StartArrangeMethodProperty = DependencyProperty.Register("StartArrangeMethod", typeof(Action), typeof(DB_ViewSLSArrangementActivity));

        public Action StartArrangeMethod
        {
            get { return (Action)GetValue(StartArrangeMethodProperty); }
            set { SetValue(StartArrangeMethodProperty, value); }
        }

        /// <summary>
        /// Host-supplied callback that receives the adapters of the previously and newly selected
        /// surfaces; either adapter can be null.
        /// </summary>
        public static readonly DependencyProperty OnSurfaceSelectionChangedProperty =
            DependencyProperty.RegisterAttached("OnSurfaceSelectionChanged",
                typeof(SurfaceSelectionChangedHandler), typeof(DB_ViewSLSArrangementActivity));

        public SurfaceSelectionChangedHandler OnSurfaceSelectionChanged
        {
            get { return (SurfaceSelectionChangedHandler)GetValue(OnSurfaceSelectionChangedProperty); }
            set { SetValue(OnSurfaceSelectionChangedProperty, value); }
        }

        /// <summary>
        /// Host callbacks relayed from ArrangeActions when grid picking is still pending after
        /// ExecuteArrange.
        /// </summary>
        public static readonly DependencyProperty OnFirstGridPickingFinishedProperty =
            DependencyProperty.RegisterAttached("OnFirstGridPickingFinished",
                typeof(GridPickingFinishedHandler), typeof(DB_ViewSLSArrangementActivity));

        public GridPickingFinishedHandler OnFirstGridPickingFinished
        {
            get { return (GridPickingFinishedHandler)GetValue(OnFirstGridPickingFinishedProperty); }
            set { SetValue(OnFirstGridPickingFinishedProperty, value); }
        }

        public static readonly DependencyProperty OnLastGridPickingFinishedProperty =
            DependencyProperty.RegisterAttached("OnLastGridPickingFinished",
                typeof(GridPickingFinishedHandler), typeof(DB_ViewSLSArrangementActivity));

        public GridPickingFinishedHandler OnLastGridPickingFinished
        {
            get { return (GridPickingFinishedHandler)GetValue(OnLastGridPickingFinishedProperty); }
            set { SetValue(OnLastGridPickingFinishedProperty, value); }
        }

        /// <summary>
        /// Invoked on each Loaded with ArrangeActions_, which is still null when arranging was
        /// deferred to StartArrangeMethod.
        /// </summary>
        public static readonly DependencyProperty OnUILoadedProperty =
    DependencyProperty.RegisterAttached("OnUILoaded",
        typeof(UILoadedHandler), typeof(DB_ViewSLSArrangementActivity));

        public UILoadedHandler OnUILoaded
        {
            get { return (UILoadedHandler)GetValue(OnUILoadedProperty); }
            set { SetValue(OnUILoadedProperty, value); }
        }
        /// <summary>
        /// Changing DmContext runs OnDmContextChangedStatic, which moves the event subscription to
        /// the new context.
        /// </summary>
        public static readonly DependencyProperty DmContextProperty = DependencyProperty.Register(
          "DmContext",
          typeof(IDisplayManagerCCAAContext),
            typeof(DB_ViewSLSArrangementActivity),
            new PropertyMetadata(null, OnDmContextChangedStatic));

        public IDisplayManagerCCAAContext DmContext
        {
            get { return (IDisplayManagerCCAAContext)GetValue(DmContextProperty); }
            set { SetValue(DmContextProperty, value); }
        }

        private static void OnDmContextChangedStatic(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var view = d as DB_ViewSLSArrangementActivity;
            if (view != null)
            {
                // Unsubscribing before the field is replaced removes the handler from the old
                // context; it also clears the flag, without which SubscribeEvents would skip the
                // new context.
                view.UnsubscribeEvents();

                view.IDisplayManagerCCAAContext_ = e.NewValue as IDisplayManagerCCAAContext;

                // The constructor has already created Arranger_, so this call normally builds
                // nothing again.
                view.CreateWinformsControls();

                view.SubscribeEvents();
            }
        }

        private void CreateWinformsControls()
        {
            IRuntimeConnector runtimeConnector;
            // Only on the first build is a fresh DisplayManagerCCAANContext created; the runtime
            // connector it returns is not used.
            if (Arranger_ == null)
            {
                IDisplayManagerCCAAContext_ = new DisplayManagerCCAANContext(out runtimeConnector);
            }

            if (Arranger_ == null)
            {
                // The arranger disallows dragging surfaces, uses zero margins, shows a selection
                // as a border brought to the front, and draws on a transparent background.
                Arranger_ = new SurfacesArranger(IDisplayManagerCCAAContext_, null, null);
                Arranger_.SurfaceRepositioningAllowed = false;
                Arranger_.UseCurrentValue = true;
                Arranger_.HorizontalMargins = 0.0f;
                Arranger_.VerticalMargins = 0.0f;
                Arranger_.SurfaceSelectedStyle = SurfaceBase.SelectedVisualStyles.Border | SurfaceBase.SelectedVisualStyles.Bring_To_Front;
                Arranger_.MoveSelectionWithFocus = false;
                Arranger_.DisplayHoveredStyle = true;
                Arranger_.DisplayFocusStyle = true;
                Arranger_.BackColor = System.Drawing.Color.Transparent;

                // ContentPanel holds the arranger as its canvas, with scrolling and auto-sizing
                // off so it keeps the size the host gives it.
                ContentPanel_ = new ContentPanel();
                ContentPanel_.AutoScroll = false;
                ContentPanel_.AutoSize = false;
                ContentPanel_.Canvas = Arranger_;

                WindowsFormsHost host;
                // The WindowsFormsHost carries the WinForms panel into the WPF tree through the
                // XAML element WinformsHostWrapper.
                host = new NoFlickerWindowsFormsHost();
                host.Child = ContentPanel_;

                WinformsHostWrapper.WindowsFormsHostContent = host;
            }
        }

        private void SubscribeEvents()
        {
            if (EventsSubscribed_ == false)
            {
                if (IDisplayManagerCCAAContext_ != null)
                {
                    IDisplayManagerCCAAContext_.OnGraphicsCasteValueChanges += IDisplayManagerCCAAContext__OnGraphicsCasteValueChanges;
                }
                EventsSubscribed_ = true;
            }
        }

        private void UnsubscribeEvents()
        {
            if (EventsSubscribed_ == true)
            {
                if (IDisplayManagerCCAAContext_ != null)
                {
                    IDisplayManagerCCAAContext_.OnGraphicsCasteValueChanges -= IDisplayManagerCCAAContext__OnGraphicsCasteValueChanges;
                }
                EventsSubscribed_ = false;
            }
        }

        private void RefreshArranger()
        {
            // RefreshContent must run on the thread that owns the arranger, so off-thread callers
            // queue it with BeginInvoke and get no wait; on the owning thread it runs inline.
            MethodInvoker a = null;
            if (Arranger_ != null)
            {
                try
                {
                    if (a == null)
                    {
                        a = new MethodInvoker(() =>
                        {
                            Arranger_.RefreshContent();
                        });
                    }
                    MethodInvoker arrangerInvoker = a;
                    if (Arranger_.InvokeRequired)
                    {
                        Arranger_.BeginInvoke(arrangerInvoker);
                    }
                    else
                    {
                        arrangerInvoker();
                    }
                }
                catch (Exception ex)
                {
                    // Only exceptions thrown while queuing, or during an inline refresh, reach
                    // this catch; a queued refresh that fails does so later on the UI thread.
                    LogMessages.Exception(ex);
                }
            }
        }

        private void IDisplayManagerCCAAContext__OnGraphicsCasteValueChanges(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Enentets for arranger to be used when event from CasteGraphicsAdapter being updated 
        /// Otherwise no auto update is available if DisplayManager already open and refreshing UI
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DmContext__OnGraphicsCasteValueChanges(object sender, EventArgs e)
        {
            try
            {
                Arranger_.RefreshContent();
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Order matters here: the context is set before the refresh so the arranger's Controls
        /// reflect DmContext. Loaded is raised on the UI thread that created the arranger, so
        /// RefreshArranger runs inline and the surfaces exist before they are counted.
        /// </summary>
        private void SLSArrangementView_Loaded(object sender, RoutedEventArgs e)
        {
            SubscribeEvents();
            try
            {
                Arranger_.SetContext(DmContext, new DMUIContext(), new StringHolder1());
                Arranger_.OnSurfaceSelectionChanged += SurfaceArranger__OnSurfaceSelectionChanged;
                DmContext_ = DmContext;
                RefreshArranger();
                Arranger_.SurfaceRepositioningAllowed = false;
                
                // For example, with three surfaces of which two have SLSMapIndex >= 0 and
                // SLSMapActive true, the count is 2 and arranging is deferred to
                // StartArrangeMethod.
                if (IsOnlyOneSLSSurface())
                {
                    GetOneSLSSurface();
                    StartArrangeAction();
                }
                else
                {
                    StartArrangeMethod = DoStartArrange;
                }

                // OnUILoaded must be set by the host; if it is null, the call throws, the catch
                // logs it, and RefreshSurface is skipped.
                OnUILoaded(ArrangeActions_);

                // Runs after any arrange, so surfaces outside an active SLS map end up shown as
                // unavailable.
                RefreshSurface();

            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Updates Displays Block - Surface removed/dragged/replaced or other action causes the SGraphicsAdaapter list to be updated.
        /// Event comes from DmContext_.DisplayManagerCCAAContext.DisplaysBlockedherent
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SurfaceArranger__OnSurfaceSelectionChanged(object sender, SurfaceSelectionChangedEventArgs e)
        {
            // Nothing is forwarded unless the host has set OnSurfaceSelectionChanged.
            // SelectedSurface_ changes only when there is a new selection, so clearing the
            // selection keeps the last selected surface.
            if (OnSurfaceSelectionChanged != null && e != null)
            {
                SGraphicsAdapter surfaceAdapterOld = null;
                SGraphicsAdapter surfaceAdapterNew = null;

                if (e.OldSelection != null)
                {
                    surfaceAdapterOld = e.OldSelection.Adapter;
                }
                if (e.NewSelection != null)
                {
                    surfaceAdapterNew = e.NewSelection.Adapter;
                    SelectedSurface_ = e.NewSelection;
                }

                OnSurfaceSelectionChanged(surfaceAdapterOld, surfaceAdapterNew);
            }
        }

        private void RefreshSurface()
        {
            foreach (Surface surface in Arranger_.Controls)
            {
                var adapter = surface.Adapter;
                // A surface is disabled if its map index is negative or its map is inactive; for
                // example, index 0 with SLSMapActive false is disabled. It is made modal, its
                // hover and focus styles are turned off, and it is deselected.
                if (((Immutable<int, Value_int>)adapter.DisplaysManagerInfo.SLSMapInfo.SLSMapIndex).Current < 0 ||
                    ((Immutable<bool, Value_bool>)adapter.DisplaysManagerInfo.SLSMapInfo.SLSMapActive).Current == false)
                {
                    surface.SurfaceUnavailable = true;
                    surface.DisplayFocusStyle = false;
                    surface.SurfaceModal = surface.SurfaceUnavailable;
                    surface.DisplayHoveredStyle = !surface.SurfaceUnavailable;
                    surface.Selected = false;
                }
            }
        }

        /// <summary>
        /// Counts the surfaces whose SLSMapIndex is &gt;= 0 and whose SLSMapActive is true; only a
        /// count of exactly 1 returns true, so both 0 and 2 or more return false.
        /// </summary>
        private bool IsOnlyOneSLSSurface()
        {
            bool result = false;
            uint sLSSurfacesCount = 0;

            foreach (Surface surface in Arranger_.Controls)
            {
                SGraphicsAdapter adapter = surface.Adapter;
                if (((Immutable<int, Value_int>)adapter.DisplaysManagerInfo.SLSMapInfo.SLSMapIndex).Current >= 0 &&
                ((Immutable<bool, Value_bool>)adapter.DisplaysManagerInfo.SLSMapInfo.SLSMapActive).Current == true)
                {
                    sLSSurfacesCount++;
                }
            }

            if (sLSSurfacesCount == 1)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// The host is told first that SelectedSurface_ is the new selection, with no old one.
        /// ExecuteArrange returning false means grid picking is still pending, so the picking
        /// events are relayed. Otherwise the finally block reports the last picking as finished at
        /// once. arrangeExecuted starts true, so an exception thrown before ExecuteArrange also
        /// reaches that report.
        /// </summary>
        private void StartArrangeAction()
        {
            bool arrangeExecuted = true;
            try
            {
                IDisplayManagerUIContext DmUIContext_ = this;
                OnSurfaceSelectionChanged(null, SelectedSurface_.Adapter);

                ArrangeActions_ =
                    new ArrangeActions(DmContext, DmUIContext_, ContentPanel_, Arranger_, SelectedSurface_, false);
                arrangeExecuted = ArrangeActions_.ExecuteArrange();

                if (arrangeExecuted == false)
                {
                    ArrangeActions_.OnFirstGridPickingFinished += OnFirstGridPickingFinishedHandler; // to enable the UI
                    ArrangeActions_.OnLastGridPickingFinished += OnLastGridPickingFinishedHandler; // to enable the UI
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
            finally
            {
                if (arrangeExecuted == true)
                {
                    OnLastGridPickingFinished(this, new PickingGridsFinishedEventArgs()); // to enable the UI
                }
            }
        }

        /// <summary>
        /// Passes the end of the last grid picking from ArrangeActions on to the host callback, if
        /// one is set.
        /// </summary>
        private void OnLastGridPickingFinishedHandler(object sender, PickingGridsFinishedEventArgs e)
        {
            ArrangeActions_.OnLastGridPickingFinished -= OnLastGridPickingFinished.Invoke;
            if (OnLastGridPickingFinished != null && e != null)
            {
                OnLastGridPickingFinished(sender, e);
            }
        }

        /// <summary>
        /// Passes the end of the first grid picking from ArrangeActions on to the host callback, if
        /// one is set.
        /// </summary>
        private void OnFirstGridPickingFinishedHandler(object sender, PickingGridsFinishedEventArgs e)
        {
            ArrangeActions_.OnFirstGridPickingFinished -= OnFirstGridPickingFinished.Invoke;
            if (OnFirstGridPickingFinished != null && e != null)
            {
                OnFirstGridPickingFinished(sender, e);
            }
        }

        /// <summary>
        /// Steps back one arrange action; before any arrange has started there is no
        /// ArrangeActions_, and nothing happens.
        /// </summary>
        private void Undo()
        {
            if (ArrangeActions_ != null)
            {
                ArrangeActions_.DoOneStepBack();
            }
        }

        public void DoStartArrange()
        {
            StartArrangeAction();
        }

        /// <summary>
        /// Uses the same test as IsOnlyOneSLSSurface and takes the first match in Controls order,
        /// so when exactly one surface qualifies, that surface is chosen.
        /// </summary>
        private void GetOneSLSSurface()
        {
            try
            {
                foreach (Surface surface in Arranger_.Controls)
                {
                    SGraphicsAdapter adapter = surface.Adapter;
                    if (((Immutable<int, Value_int>)adapter.DisplaysManagerInfo.SLSMapInfo.SLSMapIndex).Current >= 0 &&
                    ((Immutable<bool, Value_bool>)adapter.DisplaysManagerInfo.SLSMapInfo.SLSMapActive).Current == true)
                    {
                        SelectedSurface_ = surface;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Unloaded removes the context handler; a later Loaded adds it again through
        /// SubscribeEvents.
        /// </summary>
        private void SLSArrangementView_Unloaded(object sender, RoutedEventArgs e)
        {
            UnsubscribeEvents();
        }

        #region Constructor
        /// <summary>
        /// Builds the WinForms controls right away so Arranger_ exists before DmContext is set or
        /// Loaded fires.
        /// </summary>
        public DB_ViewSLSArrangementActivity()
        {
            InitializeComponent();
            CreateWinformsControls();
        }
        #endregion

        #region IDisplayManagerUIContext

        /// <summary>
        /// Reads and writes the modal state of DBUI.IDBForm directly.
        /// </summary>
        public bool ApplicationModalState { get { return DBUI.IDBForm.ModalState; } set { DBUI.IDBForm.ModalState = value; } }
        public void InvokeActivity(string activityName)
        {
            return;
        }
        public IMenuProvider GetMenuProvider()
        {
            return null;
        }
        public void AddToolTip(System.Windows.Forms.Control control, string text)
        {
            DBUI.IDBForm.AddToolTip(control, text);
        }
        public Screen GetScreenCCCIsOn()
        {
            Screen result = null;
            return result;
        }
        public void SetFocusOnCCC()
        {
            ((IWPFWindow)DBUI.IDBForm).Form.Focus();
        }

        public void MakeCCCOnTop(bool onTop)
        {
            // Topmost must be set on the thread that owns the window, so calls from other threads
            // re-enter this method on the window's dispatcher with the same value and wait for it
            // to finish.
            if (DBUI.WPFWindow != null && DBUI.WPFWindow.Dispatcher != null && !DBUI.WPFWindow.Dispatcher.CheckAccess()) // CheckAccess returns true if you're on the dispatcher thread
            {
                DBUI.WPFWindow.Dispatcher.Invoke(new myDelegate(MakeCCCOnTop), new object[] { onTop });
                return;
            }
           DBUI.WPFWindow.Topmost = onTop;
        }

        public void GetCCCLocationAndDimensions(ref System.Drawing.Point DBFormLocation, ref System.Drawing.Size DBFormSize)
        {
            // not needed in this case.
        }

        /// <summary>
        /// The UI culture is the language code of the DBUI runtime.
        /// </summary>
        public string GetUICulture()
        {
            return DBUI.Runtime.Language.Code;
        }

        #endregion

    }

    /// <summary>
    /// Picking finished handler
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void GridPickingFinishedHandler(object sender, PickingGridsFinishedEventArgs e);

    /// <summary>
    /// The sender is the ArrangeActions_ instance passed from the Loaded handler, and it may be
    /// null.
    /// </summary>
    public delegate void UILoadedHandler(object sender);
}
