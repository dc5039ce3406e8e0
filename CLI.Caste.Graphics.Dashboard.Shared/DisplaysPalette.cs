using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared
{
    /// <summary>
    /// Displays the enabled displays horizontally based on BDF values
    /// </summary>
    public class DisplaysPalette : UserControl
    {
        // Get a handle to DisplayManager interface to get the Display details to be filled up
        private IDisplayManagerCCAAContext IDisplayManagerCCAAContext_;

        private static readonly int ControlPadding = 6;

        private IUIContext IUIContext_;
        private IMenuProvider IMenuProvider_;

        private Point DisplayMenuLocation_;
        /// <summary>
        /// Property for Menu Location to find out if the Menu stips are clicked by teh user
        /// </summary>
        internal Point DisplayMenuLocation
        {
            get
            {
                return DisplayMenuLocation_;
            }
            set
            {
                DisplayMenuLocation_ = value;
            }
        }

        /// <summary>
        /// Store the current selected display
        /// </summary>
        private Display SelectedDisplay_ = null;
        public Display SelectedItem
        {
            get { return SelectedDisplay_; }
            set { MoveSelectionToDisplay(value); }
        }

        private event EventHandler<DisplaySelectionChangedEventArgs> OnDisplaySelectionChanged_;
        /// <summary>
        /// Raised when the selected display changes
        /// </summary>
        public event EventHandler<DisplaySelectionChangedEventArgs> OnDisplaySelectionChanged
        {
            add { OnDisplaySelectionChanged_ += value; }
            remove { OnDisplaySelectionChanged_ -= value; }
        }

        private event EventHandler<DisplayWithMouseActionEventArgs> OnDisplayMouseEntered_;
        /// <summary>
        /// Raised when the mouse enters a display
        /// </summary>
        public event EventHandler<DisplayWithMouseActionEventArgs> OnDisplayMouseEntered
        {
            add { OnDisplayMouseEntered_ += value; }
            remove { OnDisplayMouseEntered_ -= value; }
        }

        private event EventHandler<DisplayWithMouseActionEventArgs> OnDisplayMouseLeft_;
        /// <summary>
        /// Raised when the mouse leaves a display
        /// </summary>
        public event EventHandler<DisplayWithMouseActionEventArgs> OnDisplayMouseLeft
        {
            add { OnDisplayMouseLeft_ += value; }
            remove { OnDisplayMouseLeft_ -= value; }
        }

        ReadOnlyCollection<DisplayInfo> DisplayINFOList_ = null;
        private List<DisplayInfo> SLSDisplayInfoList_ = new List<DisplayInfo>();
        /// <summary>
        /// Creates an instance for the Display palette. 
        /// </summary>
        public DisplaysPalette()
        {
            InitializeComponent();

            // Initialize Resources
            InitializeResources();

            // The palette and its flow panel use the display background colour, so the gaps
            // between displays match it.
            BackColor = Display.ColourDefault;
            flowLayoutDisplaysPalette.BackColor = Display.ColourDefault;

            ChildControlHeight = 0;
            ChildControlWidth = 0;
            flowLayoutDisplaysPalette.Location = new Point(0, 0);
        }

        public DisplaysPalette(IDisplayManagerCCAAContext iDisplayManagerContext, IUIContext iUIContext)
            : this()
        {
            // The contexts are stored before the events are wired. Every Show call and ShowMenu
            // depend on them.
            IDisplayManagerCCAAContext_ = iDisplayManagerContext;
            IUIContext_ = iUIContext;

            // Initialize Events
            InitializeEvents();
        }
        
        /// <summary>
        /// Obtains the enum collection list of DisplayInfo from 
        /// DM and updates the UI with the display palette
        /// </summary>
        public void ShowAllDisplays()
        {
            try
            {
                // Get the enabled/disabled displays list from display manager
                ReadOnlyCollection<DisplayInfo> lDisplaysInfoList = IDisplayManagerCCAAContext_.GetAllDisplays();

                // Update the Displays palette UI only if there are any new monitors added or removed
                if (RefreshRequired(lDisplaysInfoList))
                {
                    // The selection is dropped before the controls are cleared, so
                    // SelectedDisplay_ does not keep pointing at a removed control. This has no
                    // effect while Locked is true.
                    MoveSelectionToDisplay(null);
                    flowLayoutDisplaysPalette.SuspendLayout();

                    // Retrieve the Collections if present Else Add the Controls
                    if (0 != flowLayoutDisplaysPalette.Controls.Count)
                    {
                        // We clear all controls so remove the connected events before clearing
                        UnSubscribeFromDisplaysEvents();

                        flowLayoutDisplaysPalette.Controls.Clear();
                    }

                    AddDisplayControls(DisplayINFOList_);

                    // Handlers are attached only after every control is added, because
                    // SubscribeToDisplaysEvents walks the current Controls collection.
                    SubscribeToDisplaysEvents();

                    // Update the scroll buttons
                    UpdateFlowLayoutPanel();

                    flowLayoutDisplaysPalette.ResumeLayout();
                }
                else
                {
                    // When nothing has changed, the existing controls are kept and only their
                    // properties are refreshed.
                    foreach (Display lDisplayControl in flowLayoutDisplaysPalette.Controls)
                    {
                        lDisplayControl.UpdateProperties();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Obtains the collection list of DisplayInfo from DM and updates the UI with the display palette
        /// </summary>
        public void ShowEnabledDisplays()
        {
            try
            {
                // Get the enabled/disabled displays list from display manager
                ReadOnlyCollection<DisplayInfo> lDisplaysInfoList = IDisplayManagerCCAAContext_.GetEnabledDisplays();

                // Update the Displays palette UI only if there are any new monitors added or removed
                if (RefreshRequired(lDisplaysInfoList))
                {
                    MoveSelectionToDisplay(null);
                    flowLayoutDisplaysPalette.SuspendLayout();

                    // Retrieve the Collections if present Else Add the Controls
                    if (0 != flowLayoutDisplaysPalette.Controls.Count)
                    {
                        // We clear all controls so remove the connected events before clearing
                        UnSubscribeFromDisplaysEvents();
                        flowLayoutDisplaysPalette.Controls.Clear();
                    }

                    AddDisplayControls(DisplayINFOList_);

                    SubscribeToDisplaysEvents();

                    // Update the scroll buttons
                    UpdateFlowLayoutPanel();

                    flowLayoutDisplaysPalette.ResumeLayout();
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Obtains the collection list of DisplayInfo from DM and updates the UI with the display palette
        /// </summary>
        /// <param name="adapterIndex"></param>
        public void ShowEnabledDisplays(int adapterIndex)
        {
            try
            {
                // Get the enabled/disabled displays list from display manager
                ReadOnlyCollection<DisplayInfo> lDisplaysInfoList = IDisplayManagerCCAAContext_.GetEnabledDisplays(adapterIndex);

                // Update the Displays palette UI only if there are any new monitors added or removed
                if (RefreshRequired(lDisplaysInfoList))
                {
                    MoveSelectionToDisplay(null);
                    flowLayoutDisplaysPalette.SuspendLayout();

                    // Retrieve the Collections if present Else Add the Controls
                    if (0 != flowLayoutDisplaysPalette.Controls.Count)
                    {
                        // We clear all controls so remove the connected events before clearing
                        UnSubscribeFromDisplaysEvents();
                        flowLayoutDisplaysPalette.Controls.Clear();
                    }

                    AddDisplayControls(DisplayINFOList_);

                    SubscribeToDisplaysEvents();

                    // Update the scroll buttons
                    UpdateFlowLayoutPanel();

                    flowLayoutDisplaysPalette.ResumeLayout();
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        public void ShowDisplays(ReadOnlyCollection<DisplayInfo> displayInfoCollection)
        {
            try
            {
                if (RefreshRequired(displayInfoCollection))
                {
                    MoveSelectionToDisplay(null);
                    flowLayoutDisplaysPalette.SuspendLayout();
                    // Unsubscribing an empty collection does nothing, so no count check is needed
                    // here.
                    UnSubscribeFromDisplaysEvents();
                    flowLayoutDisplaysPalette.Controls.Clear();

                    AddDisplayControls(DisplayINFOList_);

                    SubscribeToDisplaysEvents();
                    // Update the scroll buttons
                    UpdateFlowLayoutPanel();

                    flowLayoutDisplaysPalette.ResumeLayout();

                }
                else
                {
                    // The same displays: each reads again whether it shows a desktop (the list comes from the
                    // runtime, a tile reads the desktops the page was last told of, which a notice may bring later)
                    foreach (Display lDisplayControl in flowLayoutDisplaysPalette.Controls)
                    {
                        lDisplayControl.UpdateProperties();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        public void ShowSurfaceEnabledDisplays(SGraphicsAdapter sAdapter)
        {
            try
            {
                if (sAdapter.Active)
                {
                    SGraphicsAdapter lAdapter = (SGraphicsAdapter)sAdapter;
                    if (RefreshRequired(lAdapter.DisplaysManagerInfo.GetAvailableDisplays()))
                    {
                        MoveSelectionToDisplay(null);
                        flowLayoutDisplaysPalette.SuspendLayout();

                        // We clear all controls so remove the connected events before clearing
                        UnSubscribeFromDisplaysEvents();
                        flowLayoutDisplaysPalette.Controls.Clear();

                        List<DisplayInfo> lDisplayInfoList = new List<DisplayInfo>();

                        foreach (DisplayInfo displayInfo in DisplayINFOList_)
                        {
                            // Only displays on this adapter that have a valid adapter index of -1
                            // excluded and an enabled status are shown. DisplayINFOList_ still
                            // holds the full list used for change detection.
                            if ((sAdapter.Index == displayInfo.AdapterIndex)
                                && (displayInfo.AdapterIndex != -1) && (displayInfo.DisplayStatus))
                                lDisplayInfoList.Add(displayInfo);
                        }

                        AddDisplayControls(lDisplayInfoList.AsReadOnly());

                        SubscribeToDisplaysEvents();
                        // Update the scroll buttons
                        UpdateFlowLayoutPanel();

                        flowLayoutDisplaysPalette.ResumeLayout();
                    }
                }
                else
                {
                    // The exception thrown here is caught below and only logged, so callers see no
                    // error.
                    LogMessages.ReportErrorAndThrowException("The given surface's adapter is not active, so no enabled displays to show!");
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        public void Initialize(IDisplayManagerCCAAContext iDisplayManagerContext, IUIContext iUIContext)
        {
            IDisplayManagerCCAAContext_ = iDisplayManagerContext;
            IUIContext_ = iUIContext;

            // Dropping the cached lists makes the next Show call rebuild the palette against the
            // new context.
            DisplayINFOList_ = null;
            SLSDisplayInfoList_.Clear();

            InitializeEvents();

            // The current selection is applied again, which raises a selection-changed event if it
            // is not null and the palette is not locked.
            MoveSelectionToDisplay(SelectedDisplay_);
        }

        /// <summary>
        /// Returns all the display controls currently shown in the palette
        /// </summary>
        public List<Display> GetAllDisplaysInPalette()
        {
            List<Display> lControls = new List<Display>();
            foreach (Display lDisplay in flowLayoutDisplaysPalette.Controls)
            {
                lControls.Add(lDisplay);
            }
            return lControls;
        }

        /// <summary>
        /// Refresh the Display UI Panel only if new monitors or added or removed
        /// Also constructs the MenuTabs list for the DisplayPanel
        /// </summary>
        /// <param name="displayInfoCollection"></param>
        /// <returns></returns>
        private bool RefreshRequired(ReadOnlyCollection<DisplayInfo> displayInfoCollection)
        {
            bool lRetVal = false;

            if (DisplayINFOList_ == null)
            {
                // The first call copies the incoming list and always reports a refresh, so the
                // palette is built at least once after construction or Initialize.
                DisplayINFOList_ = new ReadOnlyCollection<DisplayInfo>(displayInfoCollection);
                lRetVal = true;
            }
            // Update UI only if there are any new monitors added or removed
            else if (displayInfoCollection.Count != DisplayINFOList_.Count)
            {
                // Update the local Collection
                DisplayINFOList_ = displayInfoCollection;
                lRetVal = true;
            }
            else
            {
                foreach (DisplayInfo displayInfo in displayInfoCollection)
                {
                    DisplayInfo displayInfoClone = displayInfo;

                    if (DisplayINFOList_.Contains(displayInfoClone))
                    {
                        // A display whose split-display state is on forces a rebuild on every
                        // call, even when the set of displays has not changed.
                        if (displayInfoClone.DisplaySplitDisplay.State)
                        {
                            lRetVal = true;
                            break;
                        }
                        else
                        {
                            // A display needs no rebuild only when its SLS membership in
                            // SLSDisplayInfoList_ matches IsSLSDisplay. A display that has joined
                            // or left an SLS desktop forces a rebuild.
                            if ((SLSDisplayInfoList_.Contains(displayInfoClone) == false && IsSLSDisplay(displayInfoClone) == false)
                                || (SLSDisplayInfoList_.Contains(displayInfoClone) == true && IsSLSDisplay(displayInfoClone) == true))
                                continue;
                            else
                            {
                                DisplayINFOList_ = displayInfoCollection;
                                lRetVal = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // The counts match, but this display is not in the stored list, so the set
                        // has changed.
                        lRetVal = true;
                        DisplayINFOList_ = displayInfoCollection;
                        break;
                    }
                }
            }

            //Refreshes the SLSDisplayInfoList_
            if (lRetVal)
            {
                foreach (DisplayInfo displayInfo in displayInfoCollection)
                {
                    if (IsSLSDisplay(displayInfo))
                    {
                        if (SLSDisplayInfoList_.Contains(displayInfo) == false)
                            SLSDisplayInfoList_.Add(displayInfo);
                    }
                    else
                    {
                        if (SLSDisplayInfoList_.Contains(displayInfo) == true)
                            SLSDisplayInfoList_.Remove(displayInfo);
                    }
                }
            }
            return lRetVal;
        }

        private bool IsSLSDisplay(DisplayInfo dispInfo)
        {
            bool isSLS = false;
            // A display with no adapter is treated as not SLS.
            SGraphicsAdapter sAdapter = IDisplayManagerCCAAContext_.GetAdapter(dispInfo);

            if (sAdapter != null)
                isSLS = IDisplayManagerCCAAContext_.IsSLSDesktop(sAdapter);
            return isSLS;
        }

        #region PRIVATE METHODS
        /// <summary>
        /// Helper method to initialize resources
        /// </summary>
        private void InitializeResources()
        {
            // Initialize the images for the scroll buttons
            LeftButton.BackgroundImage = imageList.Images[1];
            // Image 1 is used for the left button and image 0 for the right button. Reordering the
            // image list swaps the arrows.
            RightButton.BackgroundImage = imageList.Images[0];
        }

        /// <summary>
        /// Helper method to initialize events
        /// </summary>
        private void InitializeEvents()
        {
            RightButton.MouseClick += new System.Windows.Forms.MouseEventHandler(RightButton_MouseClick);
            LeftButton.MouseClick += new System.Windows.Forms.MouseEventHandler(LeftButton_MouseClick);
        }

        /// <summary>
        /// Helper method to subscribe to events for each Display UI component
        /// </summary>
        private void SubscribeToDisplaysEvents()
        {
            foreach (Display lDisplayControl in flowLayoutDisplaysPalette.Controls)
            {
                lDisplayControl.MouseDown += new MouseEventHandler(OnDisplayMouseDown);
                lDisplayControl.MouseUp += new MouseEventHandler(OnDisplayMouseUp);
                lDisplayControl.MouseEnter += new EventHandler(OnDisplayMouseEnter);
                lDisplayControl.MouseLeave += new EventHandler(OnDisplayMouseLeave);
                lDisplayControl.KeyUp += new KeyEventHandler(OnDisplayKeyUp);
            }
        }

        /// <summary>
        /// Helper method to unsubscribe from events for each Display UI component
        /// </summary>
        private void UnSubscribeFromDisplaysEvents()
        {
            foreach (Display lDisplayControl in flowLayoutDisplaysPalette.Controls)
            {
                lDisplayControl.MouseDown -= new MouseEventHandler(OnDisplayMouseDown);
                lDisplayControl.MouseUp -= new MouseEventHandler(OnDisplayMouseUp);
                lDisplayControl.MouseEnter -= new EventHandler(OnDisplayMouseEnter);
                lDisplayControl.MouseLeave -= new EventHandler(OnDisplayMouseLeave);
                lDisplayControl.KeyUp -= new KeyEventHandler(OnDisplayKeyUp);
            }
        }

        /// <summary>
        /// Send an event to teh subscribers of the OnDisplaySelectionChanged Event
        /// </summary>
        /// <param name="oldSelection"></param>
        /// <param name="newSelection"></param>
        private void SendDisplaySelectionChanged(Display oldSelection, Display newSelection)
        {
            if (OnDisplaySelectionChanged_ != null)
            {
                // Each subscriber is called inside its own try block. A handler that throws is
                // logged and does not stop the handlers after it.
                foreach (EventHandler<DisplaySelectionChangedEventArgs> invokee in OnDisplaySelectionChanged_.GetInvocationList())
                {
                    try
                    {
                        invokee(this, new DisplaySelectionChangedEventArgs(oldSelection, newSelection));
                    }
                    catch (Exception exp)
                    {
                        LogMessages.Exception(exp);
                    }
                }
            }
        }

        /// <summary>
        /// Send an event to teh subscribers of the OnDisplayMouseEntered Event
        /// </summary>
        /// <param name="display"></param>
        private void SendMouseEnteredDisplay(Display display)
        {
            if (OnDisplayMouseEntered_ != null)
            {
                foreach (EventHandler<DisplayWithMouseActionEventArgs> invokee in OnDisplayMouseEntered_.GetInvocationList())
                {
                    try
                    {
                        invokee(this, new DisplayWithMouseActionEventArgs(display));
                    }
                    catch (Exception exp)
                    {
                        LogMessages.Exception(exp);
                    }
                }
            }
        }

        /// <summary>
        /// Send an event to teh subscribers of the OnDispllayMouseLeft Event
        /// </summary>
        /// <param name="display"></param>
        private void SendMouseLeftDisplay(Display display)
        {
            if (OnDisplayMouseLeft_ != null)
            {
                foreach (EventHandler<DisplayWithMouseActionEventArgs> invokee in OnDisplayMouseLeft_.GetInvocationList())
                {
                    try
                    {
                        invokee(this, new DisplayWithMouseActionEventArgs(display));
                    }
                    catch (Exception exp)
                    {
                        LogMessages.Exception(exp);
                    }
                }
            }
        }

        private void OnDisplayMouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                Display lDisplay = sender as Display;

                MoveSelectionToDisplay(lDisplay);
            }
            catch (Exception exp)
            {
                LogMessages.Exception(exp);
            }
        }

        private void OnDisplayMouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                Display lDisplay = sender as Display;
                // Show the context menu on right click
                if (e.Button == MouseButtons.Right)
                {
                    ShowMenu(lDisplay);
                }
                else if (e.Button == MouseButtons.Left)
                {
                    // Show the context menu on left click on the menu hotspot
                    Point lMouseHotSpot = new Point(e.Location.X, e.Location.Y);
                    // The hotspot test includes both edges. It uses the display's own client
                    // coordinates from the MouseUp event.
                    if (lMouseHotSpot.X >= Display.MenuHotSpotLocation.X &&
                            lMouseHotSpot.X <= (Display.MenuHotSpotLocation.X + Display.MenuHotSpotSize))
                    {
                        if (lMouseHotSpot.Y >= Display.MenuHotSpotLocation.Y &&
                            lMouseHotSpot.Y <= (Display.MenuHotSpotLocation.Y + Display.MenuHotSpotSize))
                        {
                            ShowMenu(lDisplay);
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                LogMessages.Exception(exp);
            }
        }

        private void OnDisplayMouseEnter(object sender, EventArgs e)
        {
            try
            {
                Display lDisplay = sender as Display;

                SendMouseEnteredDisplay(lDisplay);
            }
            catch (Exception exp)
            {
                LogMessages.Exception(exp);
            }
        }

        private void OnDisplayMouseLeave(object sender, EventArgs e)
        {
            try
            {
                Display lDisplay = sender as Display;

                SendMouseLeftDisplay(lDisplay);
            }
            catch (Exception exp)
            {
                LogMessages.Exception(exp);
            }
        }

        private void OnDisplayKeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // Keys.Apps is the keyboard menu key, which gives the same menu as a right-click.
                if (Keys.Apps == e.KeyCode)
                {
                    Display lDisplay = sender as Display;
                    ShowMenu(lDisplay);
                }
            }
            catch (Exception exp)
            {
                LogMessages.Exception(exp);
            }
        }

        private void RightButton_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                System.Drawing.Point X;
                X = new System.Drawing.Point();
                X = flowLayoutDisplaysPalette.Location;
                flowLayoutDisplaysPalette.SuspendLayout();

                // The panel is moved one pixel at a time, ChildControlWidth steps in all, so one
                // click shifts it by exactly one display slot. Moving the panel right brings
                // displays on the left into view.
                for (int i = 0; i < ChildControlWidth; i++)
                {
                    X.X += 1;
                    flowLayoutDisplaysPalette.Location = X;
                }
                flowLayoutDisplaysPalette.ResumeLayout();
                RefreshScrollButtons();
            }
            catch (Exception exp)
            {
                LogMessages.Exception(exp);
            }
        }

        private void LeftButton_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                System.Drawing.Point X;
                X = new System.Drawing.Point();
                X = flowLayoutDisplaysPalette.Location;
                flowLayoutDisplaysPalette.SuspendLayout();

                // Moving the panel left by one slot brings displays on the right into view.
                for (int i = 0; i < ChildControlWidth; i++)
                {
                    X.X -= 1;
                    flowLayoutDisplaysPalette.Location = X;
                }
                flowLayoutDisplaysPalette.ResumeLayout();
                RefreshScrollButtons();
            }
            catch (Exception exp)
            {
                LogMessages.Exception(exp);
            }
        }

        /// <summary>
        /// Set <paramref name="display"/> as the selected display
        /// </summary>
        /// <param name="display">Display that was selected</param>
        private void MoveSelectionToDisplay(Display display)
        {
            // Only move selection if not locked
            if (!Locked)
            {
                // Cache the old selection before making changes
                Display lOldSelection = SelectedDisplay_;

                if (SelectedDisplay_ != null)
                {
                    SelectedDisplay_.Selected = false;
                }

                // Clearing the selection with null raises no selection-changed event. The event is
                // raised only when a display becomes selected.
                if (display != null)
                {
                    display.Selected = true;
                    SendDisplaySelectionChanged(lOldSelection, display);
                }

                SelectedDisplay_ = display;
            }
        }

        /// <summary>
        /// Update the FlowLayoutPanel size and position
        /// </summary>
        private void UpdateFlowLayoutPanel()
        {
            // Lets Calculate the width and height of the panel in runtime.
            int lTotalControls = flowLayoutDisplaysPalette.Controls.Count;
            NeedScroll = false;

            // ChildControlWidth and ChildControlHeight are static, so every palette shares them.
            // They are measured once from the first child, and only while they are still zero.
            // Each constructor resets them to zero.
            if (ChildControlWidth == 0 && flowLayoutDisplaysPalette.Controls.Count > 0)
            {
                float lScale = 1.0F;
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromHwnd(System.IntPtr.Zero))
                {
                    // The padding is scaled from a 96 DPI baseline. At 144 DPI the scale is 1.5,
                    // so ControlPadding 6 becomes 9 pixels.
                    lScale = g.DpiX / 96.0F;
                }
                // With a child 80 pixels wide at 96 DPI, ChildControlWidth is 80 + 6 = 86.
                ChildControlWidth = flowLayoutDisplaysPalette.Controls[0].Size.Width + (int)Math.Round(ControlPadding * lScale);
                ChildControlHeight = flowLayoutDisplaysPalette.Controls[0].Size.Height + (int)Math.Round(ControlPadding * lScale);

                //Scroll Buttons Initialization
                LeftButton.Width = ChildControlWidth / 2;
                RightButton.Width = LeftButton.Width;

                LeftButton.Location = new Point(0, 0);
                // The right button sits 1 pixel inside the right edge. RefreshScrollButtons relies
                // on this offset.
                RightButton.Location = new Point(this.Width - RightButton.Width - 1, 0);
            }

            int lFullLength = lTotalControls * ChildControlWidth;
            // The panel is sized to hold every child side by side. With 5 children and a slot of
            // 86 it is 430 wide.
            flowLayoutDisplaysPalette.Size = new System.Drawing.Size(lTotalControls * ChildControlWidth, this.Height);

            if (lFullLength > this.Width)
            {
                // When scrolling is needed, the panel starts just right of the left button so the
                // first display is not covered.
                flowLayoutDisplaysPalette.Location = new Point(LeftButton.Width, flowLayoutDisplaysPalette.Location.Y);
                NeedScroll = true;
            }

            RefreshScrollButtons();
        }

        /// <summary>
        /// Refresh the scroll buttons, disable those that can't scroll
        /// </summary>
        private void RefreshScrollButtons()
        {
            if (NeedScroll)
            {
                // Left stays enabled while the panel's right edge is still hidden behind the right
                // button. The 1-pixel margin matches the button placement at this.Right - width -
                // 1.
                LeftButton.Enabled = flowLayoutDisplaysPalette.Right > RightButton.Left + 1;
                // Right stays enabled while the panel's left edge is still left of the left
                // button's right edge, meaning displays are hidden on the left.
                RightButton.Enabled = flowLayoutDisplaysPalette.Left < (LeftButton.Right - 1);
                LeftButton.Visible = true;
                RightButton.Visible = true;
            }
            else
            {
                LeftButton.Enabled = false;
                LeftButton.Visible = false;
                RightButton.Enabled = false;
                RightButton.Visible = false;
            }
        }


        /// <summary>
        /// Show the menu for the given display
        /// </summary>
        /// <param name="display">Display for which to show the menu</param>
        private void ShowMenu(Display display)
        {
            // The stored menu location is in screen coordinates, while the menu itself is shown
            // relative to this control. Both use the display's right edge and a fixed Y of 20.
            DisplayMenuLocation = PointToScreen(new Point(display.Location.X + display.Width, 20));

            IMenuProvider_ = IUIContext_.GetMenuProvider();

            // The provider may return null for a display, and then no menu is shown.
            ToolStripDropDown lMenu = IMenuProvider_.GetMenu(display);
            if (lMenu != null)
            {
                lMenu.Show(this, new Point(display.Location.X + display.Width, 20));
            }
        }

        /// <summary>
        /// Adds the corresponding controls by looping through the collections list
        /// </summary>
        /// <param name="displaysToAdd"></param>
        private void AddDisplayControls(ReadOnlyCollection<DisplayInfo> displaysToAdd)
        {
            List<DisplayInfo> lSortedDisplayInfo = new List<DisplayInfo>(displaysToAdd);

            // The list is copied first because Sort reorders it in place, and a read-only
            // collection cannot be sorted.
            AddDisplayControls(lSortedDisplayInfo);
        }

        private void AddDisplayControls(List<DisplayInfo> displaysToAdd)
        {
            displaysToAdd.Sort(CompareDisplays);

            foreach (DisplayInfo displayInfo in displaysToAdd)
            {
                AddOneDisplayControl(displayInfo);
            }
        }

        /// <summary>
        /// Built-in LCD panels sort before all other types. Ties are broken by bus number, then by
        /// display index. For example, a non-LCD display on bus 1 with index 0 sorts before one on
        /// bus 2 with index 0.
        /// </summary>
        private Int32 CompareDisplays(DisplayInfo display1, DisplayInfo display2)
        {
            //We want LCD to always display in first spot
            if (DisplayType.LCD == display1.DisplayType && DisplayType.LCD != display2.DisplayType)
                return -1;

            if (DisplayType.LCD != display1.DisplayType && DisplayType.LCD == display2.DisplayType)
                return 1;

            //Sorting logic only applicable if there is a tie in above condition
            Int32 compareResult;
            compareResult = display1.DisplayID.BDFInfo.BusNo.CompareTo(display2.DisplayID.BDFInfo.BusNo);
            if (0 == compareResult) //If the BusNo matches, sort based on DisplayIndex
                return display1.DisplayID.DisplayIndex.CompareTo(display2.DisplayID.DisplayIndex);

            return compareResult;
        }

        private void AddOneDisplayControl(DisplayInfo displayInfo)
        {
            // For splitdisplay we will need to create one display for each output, addd the new display to the collection & increment the display index
            if (displayInfo.DisplaySplitDisplay.State)
            {
                // For VFTB, the size of display control is different then the normal Display control. So we need to use DisplaySplit
                if (SplitDisplayType.VFTB == displayInfo.DisplaySplitDisplay.Type)
                {
                    DisplaySplit lDisplaySplit = new DisplaySplit(IDisplayManagerCCAAContext_, displayInfo);
                    flowLayoutDisplaysPalette.Controls.Add(lDisplaySplit);
                }
            }
            else
            {
                Display lDisplay = new Display(IDisplayManagerCCAAContext_, displayInfo);
                flowLayoutDisplaysPalette.Controls.Add(lDisplay);
            }
        }

        private void flowLayoutDisplaysPalette_ControlAdded(object sender, ControlEventArgs e)
        {
            // Enter and Leave are wired here, as controls are added, rather than in
            // SubscribeToDisplaysEvents. They are removed again in ControlRemoved when Clear runs.
            Display lDisplay = e.Control as Display;

            if (null != lDisplay)
            {
                // Add event handlers for When the selection change is such that this control has selected
                lDisplay.Enter += new EventHandler(display_Enter);
                // Add event handlers for when the selection change is such that we need to move to new
                // selected Display
                lDisplay.Leave += new EventHandler(display_Leave);

                // The tab order follows the sorted insertion order, so keyboard focus moves across
                // the row in the same order as it is drawn.
                lDisplay.TabIndex = flowLayoutDisplaysPalette.Controls.GetChildIndex(e.Control, false);
            }
        }

        private void flowLayoutDisplaysPalette_ControlRemoved(object sender, ControlEventArgs e)
        {
            Display lDisplay = e.Control as Display;

            if (null != lDisplay)
            {
                // Remove event handlers for When the selection change is such that this control has selected
                lDisplay.Enter -= new EventHandler(display_Enter);
                // Remove event handlers for when the selection change is such that we need to move to new
                // selected Display
                lDisplay.Leave -= new EventHandler(display_Leave);
            }
        }

        private void display_Enter(object sender, EventArgs e)
        {
            try
            {
                Display lDisplay = sender as Display;

                if (null != lDisplay)
                {
                    // Make sure the Display is visible in the palette otherwise we need to scroll
                    bool lScrollRequired = NeedScroll;
                    while (lScrollRequired)
                    {
                        // A display past the right button is brought into view by shifting the
                        // panel left, and one past the left button by shifting it right. The loop
                        // ends once the display lies between the buttons or the needed button is
                        // disabled.
                        if (LeftButton.Enabled && lDisplay.Right + flowLayoutDisplaysPalette.Left > (RightButton.Left))
                        {
                            // Call the scroll handler to move the control in the displayed area in panel
                            LeftButton_MouseClick(null, null);
                        }
                        else if (RightButton.Enabled && lDisplay.Left + flowLayoutDisplaysPalette.Left < (LeftButton.Right))
                        {
                            // Call the scroll handler to move the control in the displayed area in panel
                            RightButton_MouseClick(null, null);
                        }
                        else
                        {
                            lScrollRequired = false;
                        }
                    }

                    // Set the control as selected
                    if (!Locked)
                    {
                        // Focus sets the Selected flag without updating SelectedDisplay_ and
                        // without raising the selection-changed event.
                        lDisplay.Selected = true;
                    }
                }
            }
            catch (Exception exp)
            {
                LogMessages.Exception(exp);
            }
        }

        private void display_Leave(object sender, EventArgs e)
        {
            try
            {
                // Only move selection if not locked
                if (!Locked)
                {
                    Display lDisplay = sender as Display;

                    if (null != lDisplay)
                    {
                        lDisplay.Selected = false;
                    }
                }
            }
            catch (Exception exp)
            {
                LogMessages.Exception(exp);
            }
        }

        #endregion

        /// <summary>
        /// Flag that indicates if the UI components need scrolling. True
        /// if we have more displays than area can hold to display in Display
        /// Palette (or)
        /// false if we have less displays than area can hold to display in Display
        /// Palette.
        /// </summary>
        private bool NeedScroll = false;

        public Boolean Locked
        {
            get
            {
                // The palette counts as locked unless at least one display is unlocked. An empty
                // palette therefore reports locked, and MoveSelectionToDisplay then does nothing.
                Boolean result = true;

                foreach (Display lDisplayControl in flowLayoutDisplaysPalette.Controls)
                {
                    if (!lDisplayControl.Locked)
                    {
                        result = false;
                        break;
                    }
                }
                return result;
            }
            set
            {
                foreach (Display lDisplayControl in flowLayoutDisplaysPalette.Controls)
                {
                    lDisplayControl.Locked = value;
                }
            }
        }

        private static int ChildControlHeight;
        private static int ChildControlWidth;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutDisplaysPalette;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.Button LeftButton;
        private System.Windows.Forms.Button RightButton;

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisplaysPalette));
            this.flowLayoutDisplaysPalette = new System.Windows.Forms.FlowLayoutPanel();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.LeftButton = new System.Windows.Forms.Button();
            this.RightButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // flowLayoutDisplaysPalette
            // 
            this.flowLayoutDisplaysPalette.BackColor = System.Drawing.SystemColors.Control;
            this.flowLayoutDisplaysPalette.Location = new System.Drawing.Point(27, 3);
            this.flowLayoutDisplaysPalette.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutDisplaysPalette.Name = "flowLayoutDisplaysPalette";
            this.flowLayoutDisplaysPalette.Size = new System.Drawing.Size(334, 70);
            this.flowLayoutDisplaysPalette.TabIndex = 2;
            this.flowLayoutDisplaysPalette.WrapContents = false;
            this.flowLayoutDisplaysPalette.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.flowLayoutDisplaysPalette_ControlAdded);
            this.flowLayoutDisplaysPalette.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.flowLayoutDisplaysPalette_ControlRemoved);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "");
            this.imageList.Images.SetKeyName(1, "");
            // 
            // LeftButton
            // 
            this.LeftButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.LeftButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.LeftButton.Location = new System.Drawing.Point(0, 0);
            this.LeftButton.Name = "LeftButton";
            this.LeftButton.Size = new System.Drawing.Size(26, 73);
            this.LeftButton.TabIndex = 3;
            this.LeftButton.UseVisualStyleBackColor = true;
            // 
            // RightButton
            // 
            this.RightButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.RightButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.RightButton.Location = new System.Drawing.Point(364, 0);
            this.RightButton.Name = "RightButton";
            this.RightButton.Size = new System.Drawing.Size(26, 73);
            this.RightButton.TabIndex = 4;
            this.RightButton.UseVisualStyleBackColor = true;
            // 
            // DisplaysPalette
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.RightButton);
            this.Controls.Add(this.LeftButton);
            this.Controls.Add(this.flowLayoutDisplaysPalette);
            this.Name = "DisplaysPalette";
            this.Size = new System.Drawing.Size(390, 74);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
