/*
 * A WinForms control that shows a single horizontal row of display tiles built from DisplayInfo
 * lists, lets the user select one and opens a per-display menu. Each Show* method asks
 * RefreshRequired whether the incoming list differs from the cached DisplayINFOList_. Only then
 * does it clear the tiles, rebuild them in sorted order, rewire their mouse and key handlers and
 * resize the inner panel. When the row is wider than the control, Left and Right buttons move the
 * inner panel by one tile width. Selection, hover and menu requests go out through events and
 * IDisplayManagerUIContext; handler exceptions are logged rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
	internal sealed class DisplaysPalette : UserControl
	{
		/// <summary>
		/// Pixels added to a tile's width and height to get the step used for layout and scrolling,
		/// e.g. a 100-pixel tile gives a step of 106.
		/// </summary>
		private static readonly int ControlPadding = 6;

		/// <summary>
		/// Source of display lists and the context handed to every Display or DisplaySplit tile
		/// built here; set by the second constructor or by Initialize.
		/// </summary>
		private DMContext.IDisplayManagerCCAAContext IDisplayManagerCCAAContext_ = null;

		private IDisplayManagerUIContext IDisplayManagerUIContext_ = null;

		/// <summary>
		/// Set on each ShowMenu call from the UI context; it is not read anywhere else here.
		/// </summary>
		private IMenuProvider IMenuProvider_ = null;

		private Point DisplayMenuLocation_;

		private Display SelectedDisplay_ = null;

		/// <summary>
		/// Last display list accepted by RefreshRequired; the Show* methods build tiles from it
		/// right after that check replaces it.
		/// </summary>
		private ReadOnlyCollection<DisplayInfo> DisplayINFOList_;

		/// <summary>
		/// Static, so every palette shares it; the constructor resets it and UpdateFlowLayoutPanel
		/// fills it from the first tile.
		/// </summary>
		private static int ChildControlHeight;

		/// <summary>
		/// Tile width plus ControlPadding; one scroll-button click moves the inner panel this many
		/// pixels, and 0 means not measured yet.
		/// </summary>
		private static int ChildControlWidth;

		/// <summary>
		/// True when the row of tiles is wider than the control; set only by UpdateFlowLayoutPanel
		/// and read by RefreshScrollButtons and display_Enter.
		/// </summary>
		private bool NeedScroll;

		private IContainer components;

		private FlowLayoutPanel flowLayoutDisplaysPalette;

		private ImageList imageList;

		private Button LeftButton;

		private Button RightButton;

		///<summary>
		/// Notification used to signal that a new display is now selected.
		/// </summary>
		private event EventHandler<DisplaySelectionChangedEventArgs> OnDisplaySelectionChanged_;

		private event EventHandler<DisplayWithMouseActionEventArgs> OnDisplayMouseEntered_;

		private event EventHandler<DisplayWithMouseActionEventArgs> OnDisplayMouseLeft_;

		internal Point DisplayMenuLocation
		{
			get { return DisplayMenuLocation_; }
			set { DisplayMenuLocation_ = value; }
		}

		/// <summary>
		/// Define the SELECTED display.
		/// </summary>
		public Display SelectedItem
		{
			get { return SelectedDisplay_; }
			// The setter takes the same path as a click, so it is ignored while Locked and raises
			// the selection event for a non-null value.
			set { MoveSelectionToDisplay(value); }
		}

		///<summary>
		/// Determines if the palette displays can be selected by user
		/// </summary>
		public bool Locked
		{
			// True unless at least one tile is unlocked, so an empty palette counts as locked and
			// MoveSelectionToDisplay then does nothing.
			get
			{
				bool locked = true;
				foreach (Display display in flowLayoutDisplaysPalette.Controls)
				{
					if (!display.Locked)
					{
						locked = false;
						break;
					}
				}
				return locked;
			}
			// Applies only to the tiles present now; tiles built by a later Show* call do not get
			// this value.
			set
			{
				foreach (Display display in flowLayoutDisplaysPalette.Controls)
				{
					display.Locked = value;
				}
			}
		}


		/// <summary>
		/// Notification when selection is to change.
		/// </summary>
		public event EventHandler<DisplaySelectionChangedEventArgs> OnDisplaySelectionChanged
		{
			add { OnDisplaySelectionChanged_ += value; }
			remove { OnDisplaySelectionChanged_ -= value; }
		}

		public event EventHandler<DisplayWithMouseActionEventArgs> OnDisplayMouseEntered
		{
			add { OnDisplayMouseEntered_ += value; }
			remove { OnDisplayMouseEntered_ -= value; }
		}

		public event EventHandler<DisplayWithMouseActionEventArgs> OnDisplayMouseLeft
		{
			add { OnDisplayMouseLeft_ += value; }
			remove { OnDisplayMouseLeft_ -= value; }
		}

		/// <summary>
		/// default constructor
		/// </summary>
		public DisplaysPalette()
		{

			// InitializeResources must run after InitializeComponent, which creates the buttons
			// and the image list it reads.
			InitializeComponent();
			InitializeResources();

			this.BackColor = Display.ColourDefault;
			this.flowLayoutDisplaysPalette.BackColor = Display.ColourDefault;

			// Clearing the shared statics makes UpdateFlowLayoutPanel measure tile and button
			// sizes again for this instance.
			ChildControlHeight = 0;
			ChildControlWidth = 0;
			this.flowLayoutDisplaysPalette.Location = new Point (0,0);
		}

		public DisplaysPalette(DMContext.IDisplayManagerCCAAContext iDisplayManagerContext, IDisplayManagerUIContext iDisplayManagerUIContext)
			: this()
		{
			IDisplayManagerCCAAContext_ = iDisplayManagerContext;
			IDisplayManagerUIContext_ = iDisplayManagerUIContext;
			// Hooks the scroll buttons; Initialize does the same for instances made with the
			// default constructor.
			InitializeEvents();
		}

		/// <summary>
		/// Display all the displays
		/// </summary>
		public void ShowAllDisplays()
		{
			try
			{
				// Unlike the other Show* methods, when nothing structural changed the existing
				// tiles are refreshed in place instead of being left as they are.
				if (RefreshRequired(IDisplayManagerCCAAContext_.GetAllDisplays()))
				{
					// Drops the selection before the tiles are disposed of; a null target clears
					// the highlight without raising OnDisplaySelectionChanged.
					MoveSelectionToDisplay(null);

					flowLayoutDisplaysPalette.SuspendLayout();

					if (flowLayoutDisplaysPalette.Controls.Count > 0)
					{
						// Handlers come off before Clear so the removed tiles no longer call into
						// this palette.
						UnSubscribeFromDisplaysEvents();
						flowLayoutDisplaysPalette.Controls.Clear();
					}

					// RefreshRequired has already stored the new list in DisplayINFOList_, so this
					// builds from the incoming data.
					AddDisplayControls(DisplayINFOList_);

					SubscribeToDisplaysEvents();
					UpdateFlowLayoutPanel();

					flowLayoutDisplaysPalette.ResumeLayout();

				}
				else
				{
					foreach (Display display in flowLayoutDisplaysPalette.Controls)
					{
						display.UpdateProperties();
					}
				}
			}
			catch (Exception ex)
			{
				LogMessages.Exception(ex);
			}
		}


		public void ShowEnabledDisplays()
		{
			try
			{
				if (RefreshRequired(
					IDisplayManagerCCAAContext_.GetEnabledDisplays()))
				{
					MoveSelectionToDisplay(null);

					flowLayoutDisplaysPalette.SuspendLayout();

					if (flowLayoutDisplaysPalette.Controls.Count > 0)
					{
						UnSubscribeFromDisplaysEvents();
						flowLayoutDisplaysPalette.Controls.Clear();
					}

					AddDisplayControls(DisplayINFOList_);

					SubscribeToDisplaysEvents();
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
		/// To SHOW ENABLED DISPLAYS for a particular surface.
		/// </summary>
		public void ShowEnabledDisplays(int adapterIndex)
		{
			try
			{
				if (RefreshRequired(
					IDisplayManagerCCAAContext_.GetEnabledDisplays(adapterIndex)))
				{
					MoveSelectionToDisplay(null);

					flowLayoutDisplaysPalette.SuspendLayout();

					if (flowLayoutDisplaysPalette.Controls.Count > 0)
					{
						UnSubscribeFromDisplaysEvents();
						flowLayoutDisplaysPalette.Controls.Clear();
					}

					AddDisplayControls(DisplayINFOList_);

					SubscribeToDisplaysEvents();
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
					// This path skips the count check, so unsubscribing and clearing also run on
					// an empty panel.
					UnSubscribeFromDisplaysEvents();
					flowLayoutDisplaysPalette.Controls.Clear();
					AddDisplayControls(DisplayINFOList_);
					SubscribeToDisplaysEvents();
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
		/// To show the enabled displays on the Surface.
		/// </summary>
		public void ShowSurfaceEnabledDisplays(SGraphicsAdapter sAdapter)
		{
			try
			{
				// An inactive adapter goes to LogMessages.ReportErrorAndThrowException, and the
				// catch below logs whatever comes out.
				if (sAdapter.Active)
				{
					if (RefreshRequired(sAdapter.DisplaysManagerInfo.GetAvailableDisplays()))
					{
						MoveSelectionToDisplay(null);

						flowLayoutDisplaysPalette.SuspendLayout();
						UnSubscribeFromDisplaysEvents();
						flowLayoutDisplaysPalette.Controls.Clear();
						List<DisplayInfo> diList = new List<DisplayInfo>();

						// Keeps only entries that are on this adapter, have a real adapter index
						// (not -1) and have DisplayStatus set; DisplayINFOList_ itself keeps the
						// full list.
						foreach (DisplayInfo dinfo in DisplayINFOList_)
						{
							if ((sAdapter.Index == dinfo.AdapterIndex) && (dinfo.AdapterIndex != -1) && (dinfo.DisplayStatus))
							{
								diList.Add(dinfo);
							}
						}

						AddDisplayControls(diList.AsReadOnly());
						SubscribeToDisplaysEvents();
						UpdateFlowLayoutPanel();
						flowLayoutDisplaysPalette.ResumeLayout();
					}
				}
				else
				{
					LogMessages.ReportErrorAndThrowException("The given surface's adapter is not active, so no enabled displays to show!");
				}
			}
			catch (Exception ex)
			{
				LogMessages.Exception(ex);
			}
		}

		public void Initialize(DMContext.IDisplayManagerCCAAContext iDisplayManagerContext, IDisplayManagerUIContext iDisplayManagerUIContext)
		{
			IDisplayManagerCCAAContext_ = iDisplayManagerContext;
			IDisplayManagerUIContext_ = iDisplayManagerUIContext;
			InitializeEvents();
			// Reapplies the current selection so its Selected flag and the change event match the
			// palette state.
			MoveSelectionToDisplay(SelectedDisplay_);
		}

		/// <summary>
		/// This method returns all the display controls in the palette.
		/// </summary>
		public List<Display> GetAllDisplaysInPalette()
		{
			List<Display> displayList = new List<Display>();
			foreach (Display display in flowLayoutDisplaysPalette.Controls)
			{
				displayList.Add(display);
			}

			return displayList;
		}

		/// <summary>
		/// Returns true on the first call, when the count differs, when an incoming entry is not in
		/// the cache, or when a cached entry is in split mode; split tiles are always rebuilt. In
		/// the split case the cache is not replaced. For example, a cache of 3 and an input of 4
		/// replaces the cache and returns true.
		/// </summary>
		private bool RefreshRequired(ReadOnlyCollection<DisplayInfo> displayInfoCollection)
		{
			bool resfreshRequired = false;

			if (DisplayINFOList_ == null)
			{
				// On the first call the list is wrapped in a new ReadOnlyCollection; later
				// replacements store the caller's collection itself.
				DisplayINFOList_ = new ReadOnlyCollection<DisplayInfo>(displayInfoCollection);
				resfreshRequired = true;
			}
			else if (displayInfoCollection.Count != DisplayINFOList_.Count)
			{
				DisplayINFOList_ = displayInfoCollection;
				resfreshRequired = true;
			}
			else
			{
				DisplayInfo displayInfo;
				foreach (DisplayInfo di in displayInfoCollection)
				{
					displayInfo = di;
					// Matching uses Contains, so it depends on how DisplayInfo defines equality.
					if (DisplayINFOList_.Contains(displayInfo))
					{
						if (displayInfo.DisplaySplitDisplay.State)
						{
							resfreshRequired = true;
							break;
						}
					}
					else
					{
						resfreshRequired = true;
						DisplayINFOList_ = displayInfoCollection;
						break;
					}
				}
			}

			return resfreshRequired;
		}

		private void InitializeResources()
		{
			// Image index 1 goes on the left button and index 0 on the right.
			this.LeftButton.BackgroundImage = imageList.Images[1];
			this.RightButton.BackgroundImage = imageList.Images[0];
		}

		private void InitializeEvents()
		{
			RightButton.MouseClick += RightButton_MouseClick;
			LeftButton.MouseClick += LeftButton_MouseClick;
		}

		/// <summary>
		/// Must run after the tiles are added, because it only wires controls already in the panel.
		/// </summary>
		private void SubscribeToDisplaysEvents()
		{
			foreach (Display display in flowLayoutDisplaysPalette.Controls)
			{
				display.MouseDown += OnDisplayMouseDown;
				display.MouseUp += OnDisplayMouseUp;
				display.MouseEnter += OnDisplayMouseEnter;
				display.MouseLeave += OnDisplayMouseLeave;
				display.KeyUp += OnDisplayKeyUp;
			}
		}

		private void UnSubscribeFromDisplaysEvents()
		{
			foreach (Display display in flowLayoutDisplaysPalette.Controls)
			{
				display.MouseDown -= OnDisplayMouseDown;
				display.MouseUp -= OnDisplayMouseUp;
				display.MouseEnter -= OnDisplayMouseEnter;
				display.MouseLeave -= OnDisplayMouseLeave;
				display.KeyUp -= OnDisplayKeyUp;
			}
		}

		/// <summary>
		/// Calls each subscriber on its own so one throwing handler is logged and the rest still
		/// run; each call gets a new event-args object.
		/// </summary>
		private void SendDisplaySelectionChanged(Display oldSelection, Display newSelection)
		{
			if (OnDisplaySelectionChanged_ != null)
			{
				Delegate[] delegateSet = OnDisplaySelectionChanged_.GetInvocationList();
				foreach (Delegate singleDelegate in delegateSet)
				{
					EventHandler<DisplaySelectionChangedEventArgs> singleEventHandler = (EventHandler<DisplaySelectionChangedEventArgs>)singleDelegate;
					try
					{
						singleEventHandler(this, new DisplaySelectionChangedEventArgs(oldSelection, newSelection));
					}
					catch (Exception ex)
					{
						LogMessages.Exception(ex);
					}
				}
			}
		}

		/// <summary>
		/// This method is used to broadcast the mouse event
		/// of entering the display
		/// </summary>
		/// <param name="display"></param>
		private void SendMouseEnteredDisplay(Display display)
		{
			if (OnDisplayMouseEntered_ != null)
			{
				Delegate[] delegateSet = OnDisplayMouseEntered_.GetInvocationList();
				foreach (Delegate singleDelegate in delegateSet)
				{
					EventHandler<DisplayWithMouseActionEventArgs> singleEventHandler = (EventHandler<DisplayWithMouseActionEventArgs>)singleDelegate;
					try
					{
						singleEventHandler(this, new DisplayWithMouseActionEventArgs(display));
					}
					catch (Exception ex)
					{
						LogMessages.Exception(ex);
					}
				}
			}
		}

		private void SendMouseLeftDisplay(Display display)
		{
			if (OnDisplayMouseLeft_ != null)
			{
				Delegate[] delegateSet = OnDisplayMouseLeft_.GetInvocationList();
				foreach (Delegate singleDelegate in delegateSet)
				{
					EventHandler<DisplayWithMouseActionEventArgs> singleEventHandler = (EventHandler<DisplayWithMouseActionEventArgs>)singleDelegate;
					try
					{
						singleEventHandler(this, new DisplayWithMouseActionEventArgs(display));
					}
					catch (Exception ex)
					{
						LogMessages.Exception(ex);
					}
				}
			}
		}

		/// <summary>
		/// Selection happens on mouse down, so it is already set when the mouse-up handler decides
		/// whether to open the menu.
		/// </summary>
		private void OnDisplayMouseDown(object sender, MouseEventArgs e)
		{
			try
			{
				Display context = sender as Display;
				MoveSelectionToDisplay(context);
			}
			catch (Exception ex)
			{
				LogMessages.Exception(ex);
			}
		}

		private void OnDisplayMouseUp(object sender, MouseEventArgs e)
		{
			try
			{
				Display display = sender as Display;
				if (e.Button == MouseButtons.Right)
				{
					ShowMenu(display);
				}
				else if (e.Button == MouseButtons.Left)
				{
					Point clickLocation = new Point(e.Location.X, e.Location.Y);

					// The hot spot is a square in tile coordinates, edges included: with a hot
					// spot at (80, 5) and size 12, a left click at X 80–92 and Y 5–17 opens the
					// menu.
					if ((clickLocation.X >= Display.MenuHotSpotLocation.X) && 
						(clickLocation.X <= (Display.MenuHotSpotLocation.X + Display.MenuHotSpotSize)) && 
						(clickLocation.Y >= Display.MenuHotSpotLocation.Y) && 
						(clickLocation.Y <= (Display.MenuHotSpotLocation.Y + Display.MenuHotSpotSize)))
					{
						ShowMenu(display);
					}
				}
			}
			catch (Exception ex)
			{
				LogMessages.Exception(ex);
			}
		}

		private void OnDisplayMouseEnter(object sender, EventArgs e)
		{
			try
			{
				Display display = sender as Display;
				SendMouseEnteredDisplay(display);
			}
			catch (Exception ex)
			{
				LogMessages.Exception(ex);
			}
		}

		private void OnDisplayMouseLeave(object sender, EventArgs e)
		{
			try
			{
				Display display = sender as Display;
				SendMouseLeftDisplay(display);
			}
			catch (Exception ex)
			{
				LogMessages.Exception(ex);
			}
		}

		private void OnDisplayKeyUp(object sender, KeyEventArgs e)
		{
			try
			{
				// The keyboard context-menu key opens the same menu as a right click.
				if (e.KeyCode == Keys.Apps)
				{
					Display display = sender as Display;
					ShowMenu(display);
				}
			}
			catch (Exception ex)
			{
				LogMessages.Exception(ex);
			}
		}

		/// <summary>
		/// Moves the inner panel right by ChildControlWidth, one pixel at a time, showing tiles
		/// further left; the button states are then recomputed.
		/// </summary>
		private void RightButton_MouseClick(object sender, MouseEventArgs e)
		{
			try
			{
				Point next;
				next = new Point();
				next = flowLayoutDisplaysPalette.Location;
				flowLayoutDisplaysPalette.SuspendLayout();
				for (Int32 i = 0; i < ChildControlWidth; i++)
				{
					next.X = next.X + 1;
					flowLayoutDisplaysPalette.Location = next;
				}

				flowLayoutDisplaysPalette.ResumeLayout();
				RefreshScrollButtons();
			}
			catch (Exception ex)
			{
				LogMessages.Exception(ex);
			}
		}

		/// <summary>
		/// Moves the inner panel left by ChildControlWidth, showing tiles further right;
		/// display_Enter also calls this with null arguments.
		/// </summary>
		private void LeftButton_MouseClick(object sender, MouseEventArgs e)
		{
			try
			{
				Point next;
				next = new Point();
				next = flowLayoutDisplaysPalette.Location;
				flowLayoutDisplaysPalette.SuspendLayout();
				for (Int32 i = 0; i < ChildControlWidth; i++)
				{
					next.X = next.X - 1;
					flowLayoutDisplaysPalette.Location = next;
				}

				flowLayoutDisplaysPalette.ResumeLayout();
				RefreshScrollButtons();
			}
			catch (Exception ex)
			{
				LogMessages.Exception(ex);
			}
		}

		/// <summary>
		/// Does nothing while Locked. Otherwise it clears the old tile's highlight, marks the new
		/// one and raises the event only for a non-null target, then stores the target, which may
		/// be null.
		/// </summary>
		private void MoveSelectionToDisplay(Display display)
		{
			if (!Locked)
			{
				Display oldSelection = SelectedDisplay_;

				if (SelectedDisplay_ != null)
				{
					SelectedDisplay_.Selected = false;
				}

				if (display != null)
				{
					display.Selected = true;
					SendDisplaySelectionChanged(oldSelection, display);
				}

				SelectedDisplay_ = display;
			}
		}

		/// <summary>
		/// Tile size is measured only while ChildControlWidth is 0, so all tiles are assumed to be
		/// the width of the first. Example: a 100-pixel tile gives a step of 106 and buttons 53
		/// wide; four tiles make 424 pixels, which is more than a 390-pixel control, so the panel
		/// starts at x = 53 and scrolling is turned on.
		/// </summary>
		private void UpdateFlowLayoutPanel()
		{
			int noOfChildControl_ = flowLayoutDisplaysPalette.Controls.Count;

			NeedScroll = false;
			//width = width (of display) + padding
			if (ChildControlWidth == 0 && flowLayoutDisplaysPalette.Controls.Count > 0)
			{
				Size test = flowLayoutDisplaysPalette.Controls[0].Size;
				ChildControlWidth = test.Width + DisplaysPalette.ControlPadding;
				ChildControlHeight = flowLayoutDisplaysPalette.Controls[0].Size.Height + DisplaysPalette.ControlPadding;
				LeftButton.Width = ChildControlWidth / 2;
				RightButton.Width = LeftButton.Width;
				LeftButton.Location = new Point(0, 0);
				// Puts the right button against the right edge, one pixel in from the control's
				// width.
				RightButton.Location = new Point(this.Width - RightButton.Width - 1, 0);
			}
			Int32 total = noOfChildControl_ * ChildControlWidth;
			flowLayoutDisplaysPalette.Size = new Size(noOfChildControl_ * ChildControlWidth, this.Height);
			if (total > this.Width)
			{
				flowLayoutDisplaysPalette.Location = new Point(LeftButton.Width, flowLayoutDisplaysPalette.Location.Y);
				NeedScroll = true;
			}
			RefreshScrollButtons();
		}

		private void RefreshScrollButtons()
		{
			if (NeedScroll)
			{
				// Left is enabled while the panel's right edge still extends past the right
				// button, and Right while its left edge is still before the left button's right
				// edge; the one-pixel margins allow for edge rounding.
				LeftButton.Enabled = (flowLayoutDisplaysPalette.Right > (RightButton.Left + 1));
				RightButton.Enabled = (flowLayoutDisplaysPalette.Left < (LeftButton.Right - 1));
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
		/// The menu's x position is the right edge of the tile and its y position is a fixed 20;
		/// DisplayMenuLocation keeps the same point in screen coordinates.
		/// </summary>
		private void ShowMenu(Display display)
		{
			DisplayMenuLocation = this.PointToScreen(new Point(display.Location.X + display.Width, 20));

			IMenuProvider_ = IDisplayManagerUIContext_.GetMenuProvider();
			ToolStripDropDown menuToShow = IMenuProvider_.GetMenu(display);

			if (menuToShow != null)
			{
				menuToShow.Show(this, new Point(display.Location.X + display.Width, 20));
			}
		}

		/// <summary>
		/// Copies the list because the overload below sorts it in place, and a ReadOnlyCollection
		/// cannot be sorted.
		/// </summary>
		private void AddDisplayControls(ReadOnlyCollection<DisplayInfo> displaysToAdd)
		{
			List<DisplayInfo> displayList = new List<DisplayInfo>(displaysToAdd);
			AddDisplayControls(displayList);
		}

		private void AddDisplayControls(List<DisplayInfo> displaysToAdd)
		{
			displaysToAdd.Sort(CompareDisplays);

			foreach (DisplayInfo diToAdd in displaysToAdd)
			{
				AddOneDisplayControl(diToAdd);
			}
		}

		/// <summary>
		/// LCD tiles come first, then tiles by bus number, then by display index. For example, an
		/// LCD on bus 2 comes before a non-LCD on bus 0, and two non-LCD tiles on bus 1 are ordered
		/// by their display index.
		/// </summary>
		private int CompareDisplays(DisplayInfo display1, DisplayInfo display2)
		{
			if ((DisplayType.LCD == display1.DisplayType) && (DisplayType.LCD != display2.DisplayType))
			{
				return -1;
			}
			else if ((DisplayType.LCD != display1.DisplayType) && (DisplayType.LCD == display2.DisplayType))
			{
				return 1;
			}
			else
			{
				// Both are the same type of display, now look at busnumber
				int resultOfComparison = display1.DisplayID.BDFInfo.BusNo.CompareTo(display2.DisplayID.BDFInfo.BusNo);
				if (0 == resultOfComparison)
				{
					// Both are on the same bus, compare the display number
					return display1.DisplayID.DisplayIndex.CompareTo(display2.DisplayID.DisplayIndex);
				}
				else
				{
					return resultOfComparison;
				}
			}
		}

		/// <summary>
		/// Add the control corresponding to the DL to the palette.
		/// </summary>
		private void AddOneDisplayControl(DisplayInfo displayInfo)
		{
			// A split entry gets a tile only for VectorSplit; any other split type adds nothing.
			if (displayInfo.DisplaySplitDisplay.State)
			{
				if (SplitDisplayType.VectorSplit == displayInfo.DisplaySplitDisplay.Type)
				{
					DisplaySplit displaySplit = new DisplaySplit(IDisplayManagerCCAAContext_, displayInfo);
					flowLayoutDisplaysPalette.Controls.Add(displaySplit);
				}
			}
			else
			{
				Display display = new Display(IDisplayManagerCCAAContext_, displayInfo);
				flowLayoutDisplaysPalette.Controls.Add(display);
			}
		}

		/// <summary>
		/// Each added control is cast to Display, and its tab order follows its position in the
		/// panel.
		/// </summary>
		private void flowLayoutDisplaysPalette_ControlAdded(object sender, ControlEventArgs e)
		{
			Display display = e.Control as Display;
			display.Enter += new EventHandler(display_Enter);
			display.Leave += new EventHandler(display_Leave);
			display.TabIndex = flowLayoutDisplaysPalette.Controls.GetChildIndex(e.Control);
		}

		private void flowLayoutDisplaysPalette_ControlRemoved(object sender, ControlEventArgs e)
		{
			Display display = e.Control as Display;
			// Removal builds new delegates from the same method and target, which still match the
			// ones added above.
			display.Enter -= new EventHandler(display_Enter);
			display.Leave -= new EventHandler(display_Leave);
		}

		/// <summary>
		/// Uses the scroll-button handlers until the focused tile lies fully between the two
		/// buttons or the needed direction is disabled. Tile edges are relative to the panel, so
		/// the panel's Left is added to turn them into palette coordinates. After that the tile is
		/// highlighted directly, without raising the selection event.
		/// </summary>
		private void display_Enter(object sender, EventArgs e)
		{
			try
			{
				Display controlAuras = sender as Display;
				bool Scrolling = NeedScroll;
				while (Scrolling)
				{
					if (LeftButton.Enabled && ((controlAuras.Right + (flowLayoutDisplaysPalette.Left)) > RightButton.Left))
					{
						LeftButton_MouseClick(null, null);
					}
					else if (RightButton.Enabled && ((controlAuras.Left + (flowLayoutDisplaysPalette.Left)) < LeftButton.Right))
					{
						RightButton_MouseClick(null, null);
					}
					else
					{
						Scrolling = false;
					}
				}

				if (!Locked)
				{
					controlAuras.Selected = true;
				}
			}
			catch (Exception ex)
			{
				LogMessages.Exception(ex);
			}
		}

		/// <summary>
		/// Removes the focus highlight, but SelectedDisplay_ stays as it was.
		/// </summary>
		private void display_Leave(object sender, EventArgs e)
		{
			try
			{
				if (!Locked)
				{
					Display dl = sender as Display;
					dl.Selected = false;
				}
			}
			catch (Exception ex)
			{
				LogMessages.Exception(ex);
			}
		}

		/// <summary>
		/// The components container owns the image list, so disposing it frees the button images.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the child controls. WrapContents is off so tiles stay in one row, and the buttons
		/// are anchored to the left and right edges with the panel placed between them.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(DisplaysPalette));
			this.flowLayoutDisplaysPalette = new FlowLayoutPanel();
			this.imageList = new ImageList(this.components);
			this.LeftButton = new Button();
			this.RightButton = new Button();
			this.SuspendLayout();
			// 
			// flowLayoutDisplaysPalette
			// 
			this.flowLayoutDisplaysPalette.BackColor = SystemColors.Control;
			this.flowLayoutDisplaysPalette.Location = new Point(27, 3);
			this.flowLayoutDisplaysPalette.Margin = new Padding(0);
			this.flowLayoutDisplaysPalette.Name = "flowLayoutDisplaysPalette";
			this.flowLayoutDisplaysPalette.Size = new Size(334, 70);
			this.flowLayoutDisplaysPalette.TabIndex = 2;
			this.flowLayoutDisplaysPalette.WrapContents = false;
			this.flowLayoutDisplaysPalette.ControlAdded += new ControlEventHandler(this.flowLayoutDisplaysPalette_ControlAdded);
			this.flowLayoutDisplaysPalette.ControlRemoved += new ControlEventHandler(this.flowLayoutDisplaysPalette_ControlRemoved);
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = Color.Transparent;
			this.imageList.Images.SetKeyName(0, "");
			this.imageList.Images.SetKeyName(1, "");
			// 
			// LeftButton
			// 
			this.LeftButton.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)));
			this.LeftButton.BackgroundImageLayout = ImageLayout.Center;
			this.LeftButton.Location = new Point(0, 0);
			this.LeftButton.Name = "LeftButton";
			this.LeftButton.Size = new Size(26, 73);
			this.LeftButton.TabIndex = 3;
			this.LeftButton.UseVisualStyleBackColor = true;
			// 
			// RightButton
			// 
			this.RightButton.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Right)));
			this.RightButton.BackgroundImageLayout = ImageLayout.Center;
			this.RightButton.Location = new Point(364, 0);
			this.RightButton.Name = "RightButton";
			this.RightButton.Size = new Size(26, 73);
			this.RightButton.TabIndex = 4;
			this.RightButton.UseVisualStyleBackColor = true;
			// 
			// DisplaysPalette
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BorderStyle = BorderStyle.FixedSingle;
			this.Controls.Add(this.RightButton);
			this.Controls.Add(this.LeftButton);
			this.Controls.Add(this.flowLayoutDisplaysPalette);
			this.Name = "DisplaysPalette";
			this.Size = new Size(390, 74);
			this.ResumeLayout(false);
		}
	}
}
