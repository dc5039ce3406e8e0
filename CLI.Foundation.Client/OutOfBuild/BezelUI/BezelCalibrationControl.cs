/*
 * Lets a user set the spacing between the displays of a grid by nudging each display's rectangle
 * inside a borderless, topmost form, with yellow triangles drawn across the shared edges. The
 * constructor builds one DisplayItem per cell, links the cells into a navigation path with
 * SetNextPrevDisplay and computes each display's offset range; StartCalibration then shows the
 * form and makes (0,0) current. Clicks on the BezelWidget drive the session: arrows call
 * MoveDisplay, which pushes overlapped neighbours and recomputes ranges through
 * SetDisplayOffsetRange, and Next and Prev go through ChangeCurrentDisplay, which marks displays
 * configured and may align a whole row or column. New offsets reach subscribers through
 * DisplayConfigChanged, and the Finish, Cancel and close prompts end the session by raising Done
 * or Exited.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;
using VELVIVEX.Localization.Foundation.Private;


//**************************************************************************************
namespace VELVIVEX.CLI.Foundation.Client.BezelUI
{
  using BezelUI = VELVIVEX.Localization.Foundation.Private.BezelUI;

  /// <summary>
  /// The form takes the given bounds and hosts two child controls, the widget and the help panel;
  /// every display position it handles is in the form's client coordinates, with (0,0) at the
  /// top-left of the grid.
  /// </summary>
  public sealed class BezelCalibrationControl : Form
  {
    #region fields
    //***********************
    private readonly int Cols_ = 0;
    /// <summary>
    /// Grid size is fixed by the constructor; every loop over DisplayItems_ uses these bounds, and
    /// the array is indexed [row, col], not [col, row].
    /// </summary>
    private readonly int Rows_ = 0;
    /// <summary>
    /// One item per grid cell; each holds requested and current offsets, a min-max offset range,
    /// its Prev/Next links in the navigation path, its path Index and its Configured flag.
    /// </summary>
    private readonly DisplayItem[,] DisplayItems_ = null;
    /// <summary>
    /// Pixels moved per arrow press: Width for left and right, Height for up and down.
    /// DisplayOverlaps uses the same amounts as its probe distance.
    /// </summary>
    private Size Step_ = new Size(0, 0);
    /// <summary>
    /// The setter has no effect on an equal value and throws on a non-positive width or height.
    /// </summary>
    public Size Step
    {
      get { return Step_; }
      set
      {
        if (value != Step_)
        {
          if (value.Width <= 0 || value.Height <= 0)
          {
            LogMessages.ReportErrorAndThrowException("Offset step width and height must be positive numbers");
          }
          // The new step applies from the next arrow press and the next overlap probe; no range is
          // recomputed and nothing is repainted here.
          Step_ = value;
        }
      }
    }
    //***********************
    // The cell index for the display where the control is currently.
    // Initial value is one not valid -- before starting calibration it must have a valid value.
    private Cell CurrentDisplayCell_ = Cell.Empty;
    /// <summary>
    /// Read-only from outside; only ChangeCurrentDisplay assigns it, and it stays at its initial
    /// invalid value until StartCalibration takes the first forward step.
    /// </summary>
    public Cell CurrentDisplayCell { get { return CurrentDisplayCell_; } }
    //***********************
    private readonly bool UseRequested_ = false;
    //===================
    // True when all patterns are shown and the widget is hidden
    private bool Preview_ = false;
    /// <summary>
    /// ChangeCurrentDisplay writes Preview_ directly, so the widget hiding, focus and cursor
    /// handling in this setter only happen when a caller sets the property.
    /// </summary>
    public bool Preview
    {
      get { return Preview_; }
      set
      {
        if (value != Preview_)
        {
          Preview_ = value;
          // With the widget hidden, OnPaint draws the patterns of every display instead of only
          // the current one.
          Widget_.Visible = !Preview_;
          Refresh();
          if (!Preview)
          {
            // On leaving preview, keyboard focus goes back to the widget and the mouse pointer is
            // moved to the point the widget reports as LocationNext.
            Widget_.SetFocus();
            Cursor.Position = Widget_.LocationNext;
          }
        }
      }
    }
    //===================
    // Direction of display gaps painting styles
    static readonly double TanOtherAngle_ = Math.Tan(Math.PI / 3.0);
    // Colors of the display gaps
    private static readonly Color PatternColor_ = Color.FromArgb(255, 201, 14);  // default yellow
    //===================
    // True when the bounds have extra locations to offset the displays.
    private bool Expandable_ = false;
    /// <summary>
    /// The flag decides whether SetDisplayOffsetRange clips each display's maximum offsets to the
    /// form's Bounds; changing it recomputes the ranges of every display.
    /// </summary>
    public bool Expandable
    {
      get { return Expandable_; }
      set
      {
        if (value != Expandable_)
        {
          if (!value)
          {
            for (int col = 0; col < Cols_; col++)
            {
              for (int row = 0; row < Rows_; row++)
              {
                DisplayItem display = DisplayItems_[row, col];
                // Only the horizontal extent is tested: a display at requested X 1500 with width
                // 500 in a form 1920 wide ends at 2000 and makes this throw.
                if (display.RequestedOffsetX + display.RequestedRectangle.Width > Bounds.Width)
                {
                  LogMessages.ReportErrorAndThrowException("The grid has off-bounds displays; it cannot be set as non-Expandable");
                }
              }
            }
          }
          Expandable_ = value;
          // Ranges are rebuilt with overlap probes off (false), the same way the constructor
          // builds them, so earlier overlap limits are dropped here.
          for (int col = 0; col < Cols_; col++)
          {
            for (int row = 0; row < Rows_; row++)
            {
              SetDisplayOffsetRange(new Cell(row, col), false);
            }
          }
        }
      }
    }
    /// <summary>
    /// Arrow and navigation control placed at the centre of the current display; its ButtonClicked
    /// event is what routes the user's input into this form.
    /// </summary>
    BezelWidget Widget_ = null;
    /// <summary>
    /// Help panel anchored at the Help button when shown; Next and Prev hide it again.
    /// </summary>
    HelpControl HelpControl_ = null;
    //===================
    // True when last display moving lead all grid display to look identical
    private bool IdenticalDisplays_ = true;
    //===================
    // cutout side for the triangles drawing on each display border
    private readonly int oneCathetus_ = 0;
    //===================
    // Ratio of the display side used to size the widget area and the triangles
    private static readonly int PatternOffsetRatio_ = 4;
    //===================
    bool DebugData_ = false;
    /// <summary>
    /// Turns on per-display text with path index, cell, configured flag, current and requested
    /// spans and offset ranges; the setter does not repaint, so the text appears on the next
    /// Refresh.
    /// </summary>
    public bool DebugData
    {
      get { return DebugData_; }
      set { DebugData_ = value; }
    }
    //===================
    // Diagnostic mode only
    bool DisplayGrid_ = false;
    /// <summary>
    /// Outlines current rectangles in white and differing requested rectangles in red, and sets the
    /// form's opacity to 0.9 while on; the setter does not force a repaint.
    /// </summary>
    public bool DisplayGrid
    {
      get { return DisplayGrid_; }
      set
      {
        DisplayGrid_ = value;
        Opacity = DisplayGrid_ ? 0.9 : 1.0;
      }
    }
    // Colors of the current display gaps for diagnostic
    private static readonly Color CurrentGridColor_ = Color.White;
    // Colors of the request display gaps for diagnostic
    private static readonly Color RequestedGridColor_ = Color.Red;
    /// <summary>
    /// Drawing resources are created by CreateDrawResources from the constructor and released by
    /// DestroyDrawResources from Dispose; the paint code uses them without null checks, inside try
    /// blocks that catch exceptions.
    /// </summary>
    Pen CurrentGridPen_ = null;
    Pen RequestedGridPen_ = null;
    Font GridFont_ = null;
    SolidBrush GridBrush_ = null;
    SolidBrush PatternBrush_ = null;
    //===================
    // End diagnostic mode
    //===================
    // Reverse Widget Buttons
    private readonly bool ReverseButtons_ = true;
    //===================
    private bool CanDispose_ = true;
    //===================
    private System.ComponentModel.IContainer components = null;
    //***********************
    #endregion


    #region construction
    //---------------------------------
    public BezelCalibrationControl(Rectangle bounds, int cols, int rows,
                                   Size displaySize, Size offsetStep)
    {
      // All arguments are checked before any control is created, so a bad grid throws before the
      // widget and help panel exist.
      if (cols <= 0 || rows <= 0)
      {
        LogMessages.ReportErrorAndThrowException("Rows and columns must be positive numbers");
      }
      // A single display is refused; a grid needs at least two, for example 1x2 or 2x1.
      if (1 == cols && 1 == rows)
      {
        LogMessages.ReportErrorAndThrowException("Must have at least two displays in the grid");
      }
      if (displaySize.Width <= 0 || displaySize.Height <= 0)
      {
        LogMessages.ReportErrorAndThrowException("Display width and height must be positive numbers");
      }
      if (offsetStep.Width <= 0 || offsetStep.Height <= 0)
      {
        LogMessages.ReportErrorAndThrowException("Offset step width and height must be positive numbers");
      }
      // The form must hold the grid with no gaps: three columns of 1920-wide displays need bounds
      // at least 5760 wide.
      if (bounds.Width < cols * displaySize.Width || bounds.Height < rows * displaySize.Height)
      {
        LogMessages.ReportErrorAndThrowException("Rectangle must be at least grid size times display size");
      }
      //-------------
      InitializeComponent();
      //-------------
      ResourceManager.ApplyResources(this);
      // DisplayGrid_ is still false here, so opacity starts at 1.0. The next step sizes the
      // triangle legs: with PatternOffsetRatio_ at 4 the leg is half the shorter display side, so
      // a 1920x1080 display gives 1080*2/4 = 540.
      Opacity = DisplayGrid_ ? 0.9 : 1.0;
      //-------------
      oneCathetus_ = Math.Min(displaySize.Height, displaySize.Width) * (PatternOffsetRatio_ - 2) / PatternOffsetRatio_;

      // The widget starts hidden; ConfigureWidget shows and places it once a grid cell is current.
      Widget_ = new BezelWidget(displaySize);
      Widget_.ButtonClicked += new EventHandler<WidgetButtonArgs>(Widget_ButtonClicked);
      Widget_.Visible = false;
      // Each of the nine widget buttons gets its localized tooltip text from the BezelUI
      // resources.
      Widget_.SetToolTip(BezelWidgetButtonType.Left, BezelUI.lblBezelWidgetLeft);
      Widget_.SetToolTip(BezelWidgetButtonType.Right, BezelUI.lblBezelWidgetRight);
      Widget_.SetToolTip(BezelWidgetButtonType.Up, BezelUI.lblBezelWidgetUp);
      Widget_.SetToolTip(BezelWidgetButtonType.Down, BezelUI.lblBezelWidgetDown);
      Widget_.SetToolTip(BezelWidgetButtonType.Cancel, BezelUI.lblBezelWidgetX);
      Widget_.SetToolTip(BezelWidgetButtonType.Help, BezelUI.lblBezelWidgetHelp);
      Widget_.SetToolTip(BezelWidgetButtonType.Prev, BezelUI.lblBezelWidgetPrev);
      Widget_.SetToolTip(BezelWidgetButtonType.Next, BezelUI.lblBezelWidgetNext);
      Widget_.SetToolTip(BezelWidgetButtonType.Finish, BezelUI.lblBezelWidgetDone);

      Controls.Add(Widget_);
      //-------------
      HelpControl_ = new HelpControl();
      // The help panel stays hidden until the Help button toggles it; its title and four text
      // lines are set once here.
      HelpControl_.Visible = false;
      HelpControl_.SetHelpContent(BezelUI.lblBezelWidgetHelpTitle,
                                  new string[] {BezelUI.lblBezelWidgetHelp1,
                                                BezelUI.lblBezelWidgetHelp2,
                                                BezelUI.lblBezelWidgetHelp3,
                                                BezelUI.lblBezelWidgetHelp4});
      Controls.Add(HelpControl_);
      //-------------
      Bounds = bounds;
      // Step_ is written directly, past the Step setter, because the same positive-size check
      // already ran above.
      Step_ = offsetStep;
      Cols_ = cols;
      Rows_ = rows;

      // Grids with fewer than three rows and fewer than three columns, such as 2x2 or 1x2, never
      // use the identical-displays shortcut.
      if (3 > Cols_ && 3 > Rows_)
      {
        IdenticalDisplays_ = false;
      }


      // The cutout size on the display borders grew not to be that big in comparison to the display size
      Size WidgetBounds = new Size((displaySize.Width / 2) - Widget_.Width / 2, (displaySize.Height / 2) - Widget_.Height / 2);

      // Each pattern edge is a quarter of the display side, capped at the room left between the
      // widget and the display edge. With a 1920x1080 display and, say, a 200x200 widget, that
      // room is 860x440 and the edge is 480x270, below the cap.
      Size PatternBounds = new Size(displaySize.Width / PatternOffsetRatio_, displaySize.Height / PatternOffsetRatio_);
      if (PatternBounds.Width > WidgetBounds.Width)
        PatternBounds.Width = WidgetBounds.Width;
      if (PatternBounds.Height > WidgetBounds.Height)
        PatternBounds.Height = WidgetBounds.Height;

      // The item array is allocated [Rows_, Cols_], matching the [row, col] indexing used
      // everywhere else.
      DisplayItems_ = new DisplayItem[Rows_, Cols_];
      BezelCalibrationPatternStyle PatternLeft = BezelCalibrationPatternStyle.Triangle;
      BezelCalibrationPatternStyle PatternRight = BezelCalibrationPatternStyle.Triangle;
      BezelCalibrationPatternStyle PatternAbove = BezelCalibrationPatternStyle.Triangle;
      BezelCalibrationPatternStyle PatternBelow = BezelCalibrationPatternStyle.Triangle;

      for (int row = 0; row < Rows_; row++)
      {
        for (int col = 0; col < Cols_; col++)
        {
          // Only sides that face a neighbour get a triangle. In a grid of 2 rows and 3 columns,
          // cell (0,1) gets Left, Right and Below triangles and none Above.
          PatternLeft = 0 == col ? BezelCalibrationPatternStyle.None : BezelCalibrationPatternStyle.Triangle;
          PatternRight = Cols_ - 1 == col ? BezelCalibrationPatternStyle.None : BezelCalibrationPatternStyle.Triangle;
          PatternAbove = 0 == row ? BezelCalibrationPatternStyle.None : BezelCalibrationPatternStyle.Triangle;
          PatternBelow = Rows_ - 1 == row ? BezelCalibrationPatternStyle.None : BezelCalibrationPatternStyle.Triangle;

          DisplayItems_[row, col] = new DisplayItem(new Cell(row, col), displaySize, PatternBounds, PatternLeft, PatternRight, PatternAbove, PatternBelow, Step_);
          // All displays start with equal min-max range, based on requested position.
            // Min - the top and left boders
            // Max - the bottom and right boders
          SetDisplayOffsetRange(DisplayItems_[row, col].Cell, false);
        }
      }
      // The path links and Index values must exist before the form is shown, because
      // StartCalibration's overlap check compares Index values and navigation follows NextCell and
      // PrevCell.
      SetNextPrevDisplay();
      // Pens, brushes and the font are made once here and kept until Dispose.
      CreateDrawResources();
    }



    //**********************
    #endregion

    #region operations

    //---------------------------------
    // Start calibration routine.
    // Prepare the form and shows it.
    public void StartCalibration()
    {
      // Visible doubles as the started flag, so a second call while the form is shown throws.
      if (Visible)
      {
        LogMessages.ReportErrorAndThrowException("Calibration is started already");
      }

      // Each display is compared only with displays earlier in the path, so every pair is tested
      // once, when its later member is checked.
      if (DisplaysOverlap())
      {
        LogMessages.ReportErrorAndThrowException("the grid has overlapping display items");
      }
      // The form is shown before the first step, so that step's repaint, widget placement and
      // screen-point conversions happen on a visible form.
      Show();
      ChangeCurrentDisplay(Order.Forward);
    }
    //---------------------------------
    public void EndCalibration()
    {
      // Visible is again the started flag; calling this before StartCalibration throws.
      if (!Visible)
      {
        LogMessages.ReportErrorAndThrowException("Calibration is not started yet");
      }
      // Only hides the form; it raises neither Done nor Exited and disposes nothing.
      Hide();
    }

    //---------------------------------
    // Set the current offset of the given display
    public bool SetDisplayOffset(Cell cell, Size offset)
    {
      bool bRetVal = false;
      /*Check for error conditions 
        (Display is outside the grid, 
         offset is negative, 
         offset is outside the Min Max range )
      */
      if (cell.Col < 0 || cell.Col >= Cols_ || cell.Row < 0 || cell.Row >= Rows_)
      {
        LogMessages.ReportErrorAndThrowException("Display item is outside the grid");
      }
      // Offsets are positions inside the form measured from its top-left corner, so negative
      // values throw.
      if (offset.Width < 0 || offset.Height < 0)
      {
        LogMessages.ReportErrorAndThrowException("Offset must be a positive number");
      }
      DisplayItem display = DisplayItems_[cell.Row, cell.Col];
      // The range is the one SetDisplayOffsetRange last computed: with MinOffsetX 0 and MaxOffsetX
      // 2400, a width of 2000 is accepted and 2500 throws.
      if (offset.Width < display.MinOffsetX || offset.Width > display.MaxOffsetX ||
          offset.Height < display.MinOffsetY || offset.Height > display.MaxOffsetY)
      {
        LogMessages.ReportErrorAndThrowException("Offset must be within the Min Max range");
      }
      // Set offset with the given value.
      display.CurrentOffsetX = offset.Width;
      // Only the current offsets change; requested offsets, ranges and the widget stay as they
      // are, nothing is repainted and no DisplayConfigChanged event is raised.
      display.CurrentOffsetY = offset.Height;

      return bRetVal;
    }//end SetDisplayOffset
    //---------------------------------
    // Get the current offset of the given display
    public Size GetDisplayOffset(Cell cell)
    {
      // Check for error conditions (Widget is outside the grid )
      if (cell.Col < 0 || cell.Col >= Cols_ || cell.Row < 0 || cell.Row >= Rows_)
      {
        LogMessages.ReportErrorAndThrowException("Display item is outside the grid");
      }
      // return current offset
      return DisplayItems_[cell.Row, cell.Col].CurrentOffset;
    }//end GetDisplayOffset
    #endregion
    //-----------------------------------------------------------------
    #region Event processing
    //-----------------------------------------------------------------
    private void Widget_ButtonClicked(object sender, WidgetButtonArgs btnArgs)
    {
      // Clicks from any sender other than the widget, or with null arguments, are ignored.
      if (Widget_ == sender && btnArgs != null)
      {
        // The current display is marked configured before the gap test, so any last-column or
        // bottom-row alignment done by SetDisplayConfigured is already in place when the gaps are
        // examined.
        if (btnArgs.Button == BezelWidgetButtonType.Finish)
        {
          // Check if all offset locations have no space intervals
          SetDisplayConfigured(CurrentDisplayCell_, true);
          // If gaps exist, Finish raises Done at once; if every display touches its neighbours,
          // the user is warned and must confirm with OK.
          if (BezelGapsExists())
          {
            OnDone();
          }
          else
          {
            DialogResult result = DialogResult.Cancel;
            // The prompt is centred on the current display, using screen coordinates from
            // GetDisplayCenter, and the using block disposes it once it closes.
            using (AskDialog ask = new AskDialog(BezelUI.lblWarnNoBezels, BezelUI.lblBezelCompensation
                                                            , MessageBoxButtons.OKCancel, MessageBoxIcon.Warning
                                                            , GetDisplayCenter(CurrentDisplayCell_)))
            {
              result = ask.ShowDialog(this);
            }
            if (DialogResult.OK == result)
            {
              OnDone();
            }
            else
            {
              // Unmark the current display as confiured to let the user finish the job
              SetDisplayConfigured(CurrentDisplayCell_, false);
            }
          }
        }
        else if (btnArgs.Button == BezelWidgetButtonType.Cancel)
        {
          DialogResult result = DialogResult.Cancel;
          // Yes saves, marking the current display configured and raising Done; No raises Exited;
          // Cancel keeps calibrating. When no gaps exist the prompt also carries the no-gaps
          // warning.
          using (AskDialog ask = new AskDialog(BezelGapsExists() ? BezelUI.lblAskSaveOnBezelExit
                                                            : BezelUI.lblAskSaveOnBezelExit + Environment.NewLine + BezelUI.lblWarnNoBezels
                                                            , BezelUI.lblBezelCompensation
                                                            , MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning
                                                            , GetDisplayCenter(CurrentDisplayCell_)))
          {
            result = ask.ShowDialog(this);
          }
          if (DialogResult.Yes == result)
          {
            SetDisplayConfigured(CurrentDisplayCell_, true);
            OnDone();
          }
          else if (DialogResult.No == result)
          {
            OnExited();
          }
          //otherwise do nothing
        }
        else if (btnArgs.Button == BezelWidgetButtonType.Up || btnArgs.Button == BezelWidgetButtonType.Down ||
                 btnArgs.Button == BezelWidgetButtonType.Left || btnArgs.Button == BezelWidgetButtonType.Right)
        {
          // ReverseButtons_ is true and never changed, so each arrow moves the display against its
          // label: Up moves it Below, Left moves it Right.
          Direction dir = btnArgs.Button == BezelWidgetButtonType.Up ? (ReverseButtons_ ? Direction.Below : Direction.Above) :
                          btnArgs.Button == BezelWidgetButtonType.Down ? (ReverseButtons_ ? Direction.Above : Direction.Below) :
                          btnArgs.Button == BezelWidgetButtonType.Left ? (ReverseButtons_ ? Direction.Right : Direction.Left) :
                          (ReverseButtons_ ? Direction.Left : Direction.Right);
          // A horizontal move uses Step_.Width and a vertical one Step_.Height; a step of 2x3
          // moves 2 px sideways or 3 px up or down.
          int amount = Direction.Left == dir || Direction.Right == dir ? Step_.Width : Step_.Height;
          MoveDisplay(CurrentDisplayCell_, dir, amount, true);
        }
        else if (btnArgs.Button == BezelWidgetButtonType.Next || btnArgs.Button == BezelWidgetButtonType.Prev)
        {
          // Changing display closes an open help panel, since the panel is anchored at the old
          // widget position.
          if (HelpControl_.Visible)
          {
            HelpControl_.Visible = false;
          }
          ChangeCurrentDisplay(btnArgs.Button == BezelWidgetButtonType.Next ? Order.Forward : Order.Back);
        }
        else if (btnArgs.Button == BezelWidgetButtonType.Help)
        {
          // show or hide
          if (HelpControl_.Visible)
          {
            HelpControl_.Visible = false;
          }
          else
          {
            // The button location is relative to the widget, so the widget's Left and Top are
            // added: a widget at (860,440) and a button at (10,20) anchor the help at (870,460) in
            // form coordinates.
            DisplayItem item = DisplayItems_[CurrentDisplayCell_.Row, CurrentDisplayCell_.Col];
            //Unlike GetDisplayCenter, for the button points, we don't convert to screen coordinates
            Point offset = new Point(Widget_.Left + btnArgs.ButtonLocation.X
                                   , Widget_.Top + btnArgs.ButtonLocation.Y);
            HelpControl_.ShowHelpContent(offset, item.CurrentRectangle);
            HelpControl_.Visible = true;
            HelpControl_.Show();
            // BringToFront puts the help panel above the widget, which is also a child of this
            // form.
            HelpControl_.BringToFront();
          }
        }
        //otherwise do nothing
      }
    }
    //---------------------------------
    // Catch Shown event makes the form active - otherwise might get inactive.
    private void BezelCalibrationControl_Shown(object sender, EventArgs e)
    {
      // The form activates itself when first shown so it holds keyboard focus for the widget.
      Activate();
    }
    //---------------------------------
    //ESC pressed or alt+F4 pressed. 
    private void BezelCalibrationControl_FormClosing(object sender, FormClosingEventArgs e)
    {
      DialogResult result = DialogResult.None;
      // Same prompt and outcomes as the Cancel button: Yes marks the current display configured
      // and raises Done, and No raises Exited.
      using (AskDialog ask = new AskDialog(BezelGapsExists() ? BezelUI.lblAskSaveOnBezelExit
                                                            : BezelUI.lblAskSaveOnBezelExit + Environment.NewLine + BezelUI.lblWarnNoBezels
                                                            , BezelUI.lblBezelCompensation
                                                            , MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning
                                                            , GetDisplayCenter(CurrentDisplayCell_)))
      {
        result = ask.ShowDialog(this);
      }
      if (DialogResult.Yes == result)
      {
        SetDisplayConfigured(CurrentDisplayCell_, true);
        OnDone();
      }
      else if (DialogResult.No == result)
      {
        OnExited();
      }
      else
      {
        // Cancel sets CanDispose_ to false, so the next Dispose call releases nothing and only
        // resets the flag.
        CanDispose_ = false;
      }
    }
    //-----------------------------------------------------------------
    #endregion
    //-----------------------------------------------------------------
    #region public events
    public event EventHandler<CurrentDisplayChangedArgs> CurrentDisplayChanged
    {
      // compiler will provide thread sonchorinazation for subcribe and unscubscribe events.
      add { CurrentDisplayChanged_ += value; }
      remove { CurrentDisplayChanged_ -= value; }

    }//end method CurrentDisplayChanged

    /// <summary>
    /// Backing delegate for the public event; OnCurrentDisplayChanged calls each subscriber on its
    /// own.
    /// </summary>
    event EventHandler<CurrentDisplayChangedArgs> CurrentDisplayChanged_;
    //---------------------------------
    public event EventHandler<DisplayConfigChangedArgs> DisplayConfigChanged
    {
      // compiler will provide thread sonchorinazation for subcribe and unscubscribe events.
      add { DisplayConfigChanged_ += value; }
      remove { DisplayConfigChanged_ -= value; }

    }//end method DisplayConfigChanged

    /// <summary>
    /// Backing delegate for DisplayConfigChanged; OnDisplayConfigChanged calls each subscriber on
    /// its own.
    /// </summary>
    event EventHandler<DisplayConfigChangedArgs> DisplayConfigChanged_;
    //---------------------------------
    public event EventHandler Done
    {
      // compiler will provide thread sonchorinazation for subcribe and unscubscribe events.
      add { Done_ += value; }
      remove { Done_ -= value; }

    }//end method Done

    /// <summary>
    /// Backing delegate for Done, raised by OnDone.
    /// </summary>
    event EventHandler Done_;
    //---------------------------------
    public event EventHandler Exited
    {
      // compiler will provide thread sonchorinazation for subcribe and unscubscribe events.
      add { Exited_ += value; }
      remove { Exited_ -= value; }

    }//end method Exited

    /// <summary>
    /// Backing delegate for Exited, raised by OnExited.
    /// </summary>
    event EventHandler Exited_;
    #endregion
    //-----------------------------------------------------------------
    #region privat methods
    //---------------------------------
    private void OnCurrentDisplayChanged(Cell oldDisplayCell, Cell newDisplayCell)
    {
      // With no subscribers nothing happens; otherwise each handler runs in its own try, so one
      // that throws is logged and the rest still run.
      if (CurrentDisplayChanged_ != null)
      {
        // GetInvocationList returns an array of the handlers, so the loop walks that array and not
        // the live delegate.
        foreach (Delegate d in CurrentDisplayChanged_.GetInvocationList())
        {
          EventHandler<CurrentDisplayChangedArgs> handler = (EventHandler<CurrentDisplayChangedArgs>)d;
          try
          {
            handler(this, new CurrentDisplayChangedArgs(oldDisplayCell, newDisplayCell));
          }
          catch (Exception e)
          {
            LogMessages.Exception(e);
          }

        }
      }
    }
    /// <summary>
    /// The offSurface argument is true when the display's current rectangle is not fully inside the
    /// form's client area; callers pass the negation of Contains.
    /// </summary>
    private void OnDisplayConfigChanged(Cell displayCell, Size offset, bool offSurface)
    {
      if (DisplayConfigChanged_ != null)
      {
        foreach (Delegate d in DisplayConfigChanged_.GetInvocationList())
        {
          EventHandler<DisplayConfigChangedArgs> handler = (EventHandler<DisplayConfigChangedArgs>)d;
          try
          {
            handler(this, new DisplayConfigChangedArgs(displayCell, offset, offSurface));
          }
          catch (Exception e)
          {
            LogMessages.Exception(e);
          }
        }
      }
    }
    /// <summary>
    /// Raises Done with each handler isolated as above; it does not hide, close or dispose the form
    /// itself.
    /// </summary>
    private void OnDone()
    {
      if (Done_ != null)
      {
        foreach (Delegate d in Done_.GetInvocationList())
        {
          EventHandler handler = (EventHandler)d;
          try
          {
            handler(this, new EventArgs());
          }
          catch (Exception e)
          {
            LogMessages.Exception(e);
          }
        }
      }
    }
    /// <summary>
    /// Raises Exited the same way; the form itself is left as it is.
    /// </summary>
    private void OnExited()
    {
      if (Exited_ != null)
      {
        foreach (Delegate d in Exited_.GetInvocationList())
        {
          EventHandler handler = (EventHandler)d;
          try
          {
            handler(this, new EventArgs());
          }
          catch (Exception e)
          {
            LogMessages.Exception(e);
          }
        }
      }
    }
    //---------------------------------
    // Test the whole grid to find if there are overlaps.
    private bool DisplaysOverlap()
    {
      Trace.Write("\n\nTest DisplaysOverlap...");

      bool result = false;

      for (int i = 0; i < Rows_; i++)
      {
        for (int j = 0; j < Cols_; j++)
        {
          // Direction.None makes DisplayOverlaps compare only with displays whose path Index is
          // lower.
          if (DisplayOverlaps(DisplayItems_[i, j], Direction.None))
          {
            result = true;
            // The first overlap found ends both loops, so the result only says whether some
            // overlap exists, not how many.
            break;
          }
        }
        if (result)
        {
          break;
        }
      }
      Trace.Write("\nDisplaysOverlap Done\n\n");

      return result;
    }//end DisplaysOverlap
    //---------------------------------
    // Test if the given display, moved one step in the given direction, overlaps another display.
    // With no direction only the displays earlier in the navigation path are tested.
    private bool DisplayOverlaps(DisplayItem display, Direction dir)
    {
      if (null == display)
      {
        LogMessages.ReportNullArgumentAndThrowException("display cannot be null");
      }
      bool result = false;
      // The probe is one step in dir: Left with a step of 4x4 shifts the requested rectangle by
      // (-4,0); None leaves it in place.
      int moveHorzAmount = Direction.Left == dir ? -1 * Step_.Width : (Direction.Right == dir ? Step_.Width : 0);
      int moveVertAmount = Direction.Above == dir ? -1 * Step_.Height : (Direction.Below == dir ? Step_.Height : 0);
      // Only requested rectangles are compared, on both sides of the test.
      Rectangle itemMoved = display.RequestedRectangle;
      itemMoved.Offset(moveHorzAmount, moveVertAmount);
      DisplayItem item = null;
      for (int row = 0; row < Rows_; row++)
      {
        for (int col = 0; col < Cols_; col++)
        {
          item = DisplayItems_[row, col];
          if (null != item && item != display)
          {
            bool testItem = false;
            if (Direction.None == dir)
            {
              // With no direction, only displays earlier in the path count, matching
              // DisplaysOverlap's once-per-pair use.
              testItem = item.Index < display.Index;
            }
            else
            {
              // With a direction, configured displays block the probe, and so does any
              // unconfigured display that cannot itself move that way; for a Left probe, one whose
              // ConfigurableToLeft is false.
              testItem = item.Configured;
              if (!testItem)
              {
                testItem = Direction.Left == dir ? !item.ConfigurableToLeft :
                           Direction.Right == dir ? !item.ConfigurableToRight :
                           Direction.Above == dir ? !item.ConfigurableUp :
                           !item.ConfigurableDown;
              }
            }
            if (testItem)
            {
              Trace.Write("\nIntersection for " + display.Cell + " and " + item.Cell);
              // Rectangle.IntersectsWith uses strict comparisons, so displays that only share an
              // edge do not count as overlapping.
              if (item.RequestedRectangle.IntersectsWith(itemMoved))
              {
                result = true;
                break;
              }
            }
          }
        }
        if (result)
        {
          break;
        }
      }
      Trace.Write("\n" + (result ? "" : "no ") + "overlap for " + display.Cell +
                  (Direction.None == dir ? "" : (result ? " : can't " : " : ") + "allow " + dir));
      return result;
    }//end DisplayOverlaps
    //--------------------------------------------
    // Desc:  Calculate min and max offset values for the given display.
    //        The display space cannot outside the grid bounds.
    //        The display cannot go closer than the previous display in the display
    //        navigation path. The navigation order is:
    //          1. From Left to right in the top row
    //          2. From Top to bottom in the Right column
    //          3. From Right to Left in the bottom row
    //          4. From Bottom to Top in the Left column
    //          5. From Left to Right in the second row
    //          ... and so on
    // When overlaps is found non overlapping zone is calculated as he given display offset value
    // minus the overlapping width or height. 
    // When maximum values are calculated, if there are not such overlaps, the ration of row/rows or column/cols
    // is used based on the offset value. For example, if the display is in the third column in five column grid 
    // the horizonal maximum is calculated as 3 * width/4
    // 
    private void SetDisplayOffsetRange(Cell cell, bool testIntersection)
    {
      // Assume that it can be moved in each direction.
      bool moveLeft = true;
      // Each movement flag starts true and is cleared by the pinning rules and overlap probes
      // below; a cleared flag fixes that side of the range at the requested offset.
      bool moveRight = true;
      bool moveAbove = true;
      bool moveBelow = true;

      DisplayItem display = DisplayItems_[cell.Row, cell.Col];

      // If on the first row disregard moveAbove
      if (0 == cell.Row)
      {
        // Row 0 loses both vertical directions, so its min and max Y both equal its requested Y.
        moveAbove = false;
        moveBelow = false;
      }
      // If on the first column disregard moveLeft
      if (0 == cell.Col)
      {
        // Column 0 loses both horizontal directions, so its min and max X both equal its requested
        // X.
        moveLeft = false;
        moveRight = false;
      }
      // Check if it is the first displayt to be moved.
      if (Rows_ > 2 && Rows_ - 1 == cell.Row && null != DisplayItems_[Rows_ - 1, Cols_ - 1] && DisplayItems_[Rows_ - 1, Cols_ - 1].Configured)
      {
        // In grids with more than two rows, once the bottom-right display is configured the bottom
        // row is pinned vertically; SetDisplayConfigured has already aligned that row to the
        // corner's Y by then.
        moveAbove = false;
        moveBelow = false;
      }
      if (Rows_ == 2 && 1 == cell.Row && null != DisplayItems_[1, 0] && DisplayItems_[1, 0].Configured)
      {
        // In two-row grids the trigger is (1,0), which comes right after (0,0) in the path.
        moveAbove = false;
        moveBelow = false;
      }
      if (Cols_ > 1 && Cols_ - 1 == cell.Col && null != DisplayItems_[0, Cols_ - 1] && DisplayItems_[0, Cols_ - 1].Configured)
      {
        // Once the top-right display is configured, the last column is pinned horizontally, the
        // top-right display included; SetDisplayConfigured aligns that column to the corner's X.
        moveLeft = false;
        moveRight = false;
      }

      // The constructor and the Expandable setter pass false and skip the probes; navigation,
      // moves and alignment pass true.
      if (testIntersection)
      {
        if (moveLeft && DisplayOverlaps(display, Direction.Left))
        {
          moveLeft = false;
        }
        if (moveRight && DisplayOverlaps(display, Direction.Right))
        {
          moveRight = false;
        }
        if (moveAbove && DisplayOverlaps(display, Direction.Above))
        {
          moveAbove = false;
        }
        if (moveBelow && DisplayOverlaps(display, Direction.Below))
        {
          moveBelow = false;
        }
      }
      // Updaat the Min-Max range based on the available movement.
      display.MinOffsetX = moveLeft ? 0 : display.RequestedOffsetX;
      // A free side opens the range: min X becomes 0 and max X becomes col*width*5/4, so column 2
      // with width 1920 gets a maximum of 4800. A blocked side closes that end at the requested X.
      display.MaxOffsetX = moveRight ? cell.Col * display.RequestedRectangle.Width * 5 / 4 : //col * width + 1/4 width
                                display.RequestedOffsetX;
      display.MinOffsetY = moveAbove ? 0 : display.RequestedOffsetY;
      // Same rule vertically: row 1 with height 1080 gets a maximum Y of 1350.
      display.MaxOffsetY = moveBelow ? cell.Row * display.RequestedRectangle.Height * 5 / 4 : //row * height + 1/4 height
                                display.RequestedOffsetY;
      // Adjust the range due to starting position
      if (!Expandable_)
      {
        // With identical displays the maximum is the evenly spread position
        // col*(Bounds.Width-width)/(Cols_-1); bounds 5760, width 1920 and 3 columns give 0, 1920
        // and 3840. This replaces the maximum computed above.
        if (IdenticalDisplays_ && Cols_ > 1)
        {
          display.MaxOffsetX = cell.Col * (Bounds.Width -
                               display.RequestedRectangle.Width) / (Cols_ - 1);
        }
        else
        {
          // Otherwise the maximum is only clipped so the display's right edge stays inside the
          // form.
          if (display.MaxOffsetX + display.RequestedRectangle.Width > Bounds.Width)
            display.MaxOffsetX = Bounds.Width - display.RequestedRectangle.Width;
        }
        // Clipping can push the maximum below the minimum; the range then shrinks to the single
        // minimum value.
        if (display.MaxOffsetX < display.MinOffsetX)
          display.MaxOffsetX = display.MinOffsetX;
        // The same spread-or-clip rule applies to Y with Rows_ and the form height.
        if (IdenticalDisplays_ && Rows_ > 1)
        {
          display.MaxOffsetY = cell.Row * (Bounds.Height -
                               display.RequestedRectangle.Height) / (Rows_ - 1);
        }
        else
        {
          if (display.MaxOffsetY + display.RequestedRectangle.Height > Bounds.Height)
            display.MaxOffsetY = Bounds.Height - display.RequestedRectangle.Height;
        }
        if (display.MaxOffsetY < display.MinOffsetY)
          display.MaxOffsetY = display.MinOffsetY;
      }
    }
    //---------------------------------
    // Setup the initial grid bezel walk path.
    // It is there at first and then can be altered, but not lost.
    private void SetNextPrevDisplay()
    {
      // prevCell carries the last cell of one ring into the first cell of the next; it starts
      // empty, so (0,0) has no predecessor.
      Cell prevCell = Cell.Empty;

      // Each pass handles one ring of the grid and then shrinks all four bounds by one, stopping
      // when they cross.
      int firstRow = 0;
      int lastRow = Rows_ - 1;
      int firstCol = 0;
      int lastCol = Cols_ - 1;
      // A ring is walked along the top row left to right, the right column downward, the bottom
      // row right to left, and the left column upward to the row just below the ring's top.
      for (int row, col; firstRow <= lastRow && firstCol <= lastCol;
           firstRow++, lastRow--, firstCol++, lastCol--)
      {
        // Set the previous display for the item in the first row between first and last columns.
        if (Cell.Empty != prevCell)
        {
          // Joins the end of the previous ring to the first cell of this one.
          DisplayItems_[prevCell.Row, prevCell.Col].NextCell = DisplayItems_[firstRow, firstCol].Cell;
        }
        DisplayItems_[firstRow, firstCol].PrevCell = prevCell;
        //
        // Left to Right
        //
        // Walk through the columns in the first row. 
        for (col = firstCol; col < lastCol; col++)
        {
          // next column in the same row
          prevCell = DisplayItems_[firstRow, col].Cell;
          DisplayItems_[firstRow, col].NextCell = DisplayItems_[firstRow, col + 1].Cell;
          DisplayItems_[firstRow, col + 1].PrevCell = prevCell;
        }
        //
        // Top to Bottom
        //
        // Walk through the rows in the last column.
        for (row = firstRow; row < lastRow; row++)
        {
          // next row in the same column
          prevCell = DisplayItems_[row, lastCol].Cell;
          DisplayItems_[row, lastCol].NextCell = DisplayItems_[row + 1, lastCol].Cell;
          DisplayItems_[row + 1, lastCol].PrevCell = prevCell;
        }
        // A ring of one row has no separate bottom row to walk back along.
        if (lastRow != firstRow)
        {
          //
          // Right to Left
          //
          // Walk through the columns in the last row.
          for (col = lastCol; col > firstCol; col--)
          {
            prevCell = DisplayItems_[lastRow, col].Cell;
            DisplayItems_[lastRow, col].NextCell = DisplayItems_[lastRow, col - 1].Cell;
            DisplayItems_[lastRow, col - 1].PrevCell = prevCell;
          }
        }
        // A ring of one column has no separate left column to climb.
        if (lastCol != firstCol)
        {
          //
          //  Bottom to Top
          //
          // Walk through the rows in the first column.
          for (row = lastRow; row > firstRow + 1; row--)
          {
            prevCell = DisplayItems_[row, firstCol].Cell;
            DisplayItems_[row, firstCol].NextCell = DisplayItems_[row - 1, firstCol].Cell;
            DisplayItems_[row - 1, firstCol].PrevCell = prevCell;
          }
          // The cell just below the ring's top-left corner ends this ring, so it becomes the
          // predecessor of the next ring's first cell.
          if (firstRow + 1 < lastRow)
          {
            // This has to be the prevCell for the item on this row and next column.
            prevCell = DisplayItems_[firstRow + 1, firstCol].Cell;
          }
        }
      }
      // Patch the upper left corner: the display below it comes right after it in the path
      if (Rows_ > 1 && Cols_ > 1)
      {
        // (1,0) is unlinked from its spiral place by joining its old neighbours, then inserted
        // between (0,0) and (0,1), so the path goes down once and then across the top row.
        Cell prevCellOfUpperLeftDisplay = DisplayItems_[1, 0].PrevCell;
        Cell nextCellOfUpperLeftDisplay = DisplayItems_[1, 0].NextCell;
        if (Cell.Empty != prevCellOfUpperLeftDisplay)
        {
          DisplayItems_[prevCellOfUpperLeftDisplay.Row, prevCellOfUpperLeftDisplay.Col].NextCell = nextCellOfUpperLeftDisplay;
        }
        if (Cell.Empty != nextCellOfUpperLeftDisplay)
        {
          DisplayItems_[nextCellOfUpperLeftDisplay.Row, nextCellOfUpperLeftDisplay.Col].PrevCell = prevCellOfUpperLeftDisplay;
        }

        // In a 3x3 grid the spiral ends (2,0), (1,0), (1,1); after this patch it runs (0,0),
        // (1,0), (0,1), (0,2), (1,2), (2,2), (2,1), (2,0), (1,1).
        DisplayItems_[0, 0].NextCell = DisplayItems_[1, 0].Cell;
        DisplayItems_[1, 0].PrevCell = DisplayItems_[0, 0].Cell;

        DisplayItems_[1, 0].NextCell = DisplayItems_[0, 1].Cell;
        DisplayItems_[0, 1].PrevCell = DisplayItems_[1, 0].Cell;
      }

      // Index numbers the path from 1 at (0,0), following NextCell until an empty link.
      // DisplayOverlaps and DrawPatterns compare Index values to tell earlier displays from later
      // ones.
      int i = 1;
      DisplayItem item = DisplayItems_[0, 0];
      item.Index = i++;
      while (Cell.Empty != item.NextCell)
      {
        item = DisplayItems_[item.NextCell.Row, item.NextCell.Col];
        item.Index = i++;
      }
    }
    //---------------------------------
    private void ChangeCurrentDisplay(Order direction)
    {
      // The shortcut only affects the first forward steps; any backward step turns it off.
      if (IdenticalDisplays_)
      {
        if (Order.Back == direction)
        {
          IdenticalDisplays_ = false;
        }
        else if (Order.Forward == direction)
        {
          DisplayItem item = null;
          // 1-2 
          if (0 == CurrentDisplayCell_.Row && 1 == CurrentDisplayCell_.Col)
          {
            // When leaving (0,1), its distance from (0,0) becomes the spacing of every column:
            // (0,0) at X 0 and (0,1) moved to X 1930 put column 2 at 3860. Only displays whose
            // requested X differs are changed.
            int adjustAmount = DisplayItems_[0, 1].RequestedOffsetX - DisplayItems_[0, 0].RequestedOffsetX;
            for (int col = 0; col < (int)Cols_; col++)
            {
              for (int row = 0; row < (int)Rows_; row++)
              {
                item = DisplayItems_[row, col];
                if (item.RequestedOffsetX != (col * adjustAmount))
                {
                  item.RequestedOffsetX = col * adjustAmount;
                  // With UseRequested_ false, the display also moves on screen at once and
                  // subscribers are told its new offset.
                  if (!UseRequested_)
                  {
                    item.CurrentOffsetX = col * adjustAmount;
                    // The form bounds converted to client coordinates give the visible area; the
                    // flag passed on is true when the moved display no longer fits inside it.
                    Rectangle offSurface = RectangleToClient(Bounds);
                    bool offScreen = offSurface.Contains(item.CurrentRectangle);
                    OnDisplayConfigChanged(item.Cell, item.CurrentOffset, !offScreen);
                  }
                }
                // Makes sure there are no uninitilized lower left row.
                if (0 == row && Cell.Empty != item.NextCell && UseRequested_
                   && item.CurrentRectangle != item.RequestedRectangle)
                {
                  item.CurrentOffsetX = item.RequestedOffsetX;
                  item.CurrentOffsetY = item.RequestedOffsetY;
                  Rectangle offSurface = RectangleToClient(Bounds);
                  bool offScreen = offSurface.Contains(item.CurrentRectangle);
                  OnDisplayConfigChanged(item.Cell, item.CurrentOffset, !offScreen);
                }
              }
            }
          }
          // 1-0
          else if (1 == CurrentDisplayCell_.Row && 0 == CurrentDisplayCell_.Col)
          {
            // When leaving (1,0), its vertical distance from (0,0) becomes the row spacing: 1090
            // puts row 2 at Y 2180.
            int adjustAmount = DisplayItems_[1, 0].RequestedOffsetY - DisplayItems_[0, 0].RequestedOffsetY;
            for (int row = 0; row < (int)Rows_; row++)
            {
              for (int col = 0; col < (int)Cols_; col++)
              {
                item = DisplayItems_[row, col];
                if (item.RequestedOffsetY != (row * adjustAmount))
                {
                  item.RequestedOffsetY = row * adjustAmount;
                  if (!UseRequested_)
                  {
                    item.CurrentOffsetY = row * adjustAmount;
                    Rectangle offSurface = RectangleToClient(Bounds);
                    bool offScreen = offSurface.Contains(item.CurrentRectangle);
                    OnDisplayConfigChanged(item.Cell, item.CurrentOffset, !offScreen);
                  }
                }
                if (Cell.Empty != item.NextCell &&
                    !(2 == (int)Rows_ && 1 == (int)row && 1 == (int)col) &&  //Skip lower right display in the 2x2 case
                    UseRequested_ && item.CurrentRectangle != item.RequestedRectangle)
                {
                  item.CurrentOffsetX = item.RequestedOffsetX;
                  item.CurrentOffsetY = item.RequestedOffsetY;
                  Rectangle offSurface = RectangleToClient(Bounds);
                  bool offScreen = offSurface.Contains(item.CurrentRectangle);
                  OnDisplayConfigChanged(item.Cell, item.CurrentOffset, !offScreen);
                }
              }
            }
          }
        }
      }
      //-------------
      // After the first display has been adjusted, preview the patterns on all displays
      // and ask whether they are already aligned.
      if (IdenticalDisplays_)
      {
        // The preview comes once both spacings are copied. In a 3x3 grid, leaving (1,0) sets the
        // rows, leaving (0,1) sets the columns and then asks; in a single-column grid the question
        // comes after leaving (1,0).
        if ((Cols_ > 1 && 0 == CurrentDisplayCell_.Row && 1 == CurrentDisplayCell_.Col) ||
            (1 == Cols_ && 1 == CurrentDisplayCell_.Row && 0 == CurrentDisplayCell_.Col))
        {
          // Makes sure that the patterns are visible
          Preview_ = true;
          // Preview_ is written directly, not through Preview, so this repaint draws the patterns
          // on every display, and the widget is hidden separately just below.
          Refresh();
          // Ask to continue
          DialogResult userResult = DialogResult.No;
          Widget_.Visible = false;
          using (AskDialog ask = new AskDialog(BezelGapsExists() ? BezelUI.lblAskCorrectBezelPatterns
                                                                 : BezelUI.lblAskCorrectBezelPatterns + Environment.NewLine + BezelUI.lblWarnNoBezels
                                                                 , BezelUI.lblBezelCompensation
                                                                 , MessageBoxButtons.YesNo, MessageBoxIcon.Question
                                                                 , GetDisplayCenter(CurrentDisplayCell_)))
          {
            userResult = ask.ShowDialog(this);
          }
          // Yes accepts the copied spacing for the whole grid: Done is raised and the method
          // returns without changing the current display.
          if (DialogResult.Yes == userResult)
          {
            OnDone();
            return;
          }
          // Clean up
          Widget_.Visible = true;
          // Preview_ is cleared directly as well; the later Refresh draws only the current
          // display's patterns again.
          Preview_ = false;
          // After a No the shortcut is off for good, so the remaining displays are adjusted one at
          // a time.
          IdenticalDisplays_ = false;
        }
      }
      //-------------
      Cell currentDisplayCell = CurrentDisplayCell_;

      // Moving forward marks the display being left as configured, which can align the last column
      // or the bottom row. On the very first step the cell is not in the grid, and
      // SetDisplayConfigured's range check ignores it.
      if (Order.Forward == direction)
      {
        // Mark the display being left as configured
        SetDisplayConfigured(currentDisplayCell, true);
      }

      // With skipConfigured true, forward skips displays already configured and back stops at the
      // first Configurable display.
      CurrentDisplayCell_ = GetNextDisplay(CurrentDisplayCell_, direction, true);  

      if (CurrentDisplayCell_ != currentDisplayCell)
      {
        // No display in that direction: stay on the current one and refresh the widget's place and
        // buttons, which now show Finish instead of Next. Nothing is repainted and no
        // CurrentDisplayChanged is raised.
        if (Cell.Empty == CurrentDisplayCell_)
        {
          CurrentDisplayCell_ = currentDisplayCell;
          ConfigureWidget(true);
          return;
        }
        else
        {

          if (Order.Back == direction)
          {
            // Going back reopens the target display, so it can be moved again and is not skipped
            // on the next forward pass.
            SetDisplayConfigured(CurrentDisplayCell_, false);
          }
          // Ranges are refreshed with overlap probes before the widget is placed and its buttons
          // are chosen.
          SetDisplayOffsetRange(CurrentDisplayCell_, true);
          ConfigureWidget(true);
          Refresh();

          // Subscribers hear of the change after the repaint, with the old and new cells.
          OnCurrentDisplayChanged(currentDisplayCell, CurrentDisplayCell_);

          // Move the mouse along when it is over the display that was being configured
          if (currentDisplayCell != Cell.Empty && CurrentDisplayCell_ != Cell.Empty)
          {
            // Previous display (we need its offset)
            DisplayItem prevDisplayConfig = DisplayItems_[currentDisplayCell.Row, currentDisplayCell.Col];
            // Current display (we need its offset)
            DisplayItem currDisplayConfig = DisplayItems_[CurrentDisplayCell_.Row, CurrentDisplayCell_.Col];

            // Rectangles are in client coordinates and Cursor.Position in screen coordinates,
            // hence PointToClient. The pointer moves by the offset difference: going from a
            // display at (0,0) to one at (1930,0) moves it 1930 px right.
            if (prevDisplayConfig.CurrentRectangle.Contains(PointToClient(Cursor.Position)))
            {
              Cursor.Position = Cursor.Position + (currDisplayConfig.CurrentOffset - prevDisplayConfig.CurrentOffset);
            }
          }
        }
      }
      //otherwise no change, no redraw, don't update anything
    }

    /// <summary>
    /// Follows NextCell or PrevCell links from fromCell, walking on while skipConfigured asks to
    /// skip the cell reached, and returns Cell.Empty when the path runs out.
    /// </summary>
    private Cell GetNextDisplay(Cell fromCell, Order direction, bool skipConfigured)
    {
      bool immediateExit = false;
      do
      {
        // A cell outside the grid, such as the initial current cell, restarts at (0,0) going
        // forward and gives Cell.Empty going back.
        if (fromCell.Row < 0 || fromCell.Col < 0 ||
            (int)fromCell.Row >= Rows_ || (int)fromCell.Col >= Cols_)
        {
          fromCell = Order.Forward == direction ? DisplayItems_[0, 0].Cell : Cell.Empty;
        }
        else
        {
          fromCell = (Order.Forward == direction) ?
                  DisplayItems_[fromCell.Row, fromCell.Col].NextCell :
                  DisplayItems_[fromCell.Row, fromCell.Col].PrevCell;
          // Returning from the last displey (i.e, 1, 1 for the 2x2 grid) should go to the empy state.
          if (Order.Forward == direction)
          {
            // In a 2x2 grid forward navigation never reaches (1,1); from (0,1) the result is
            // Cell.Empty, so the widget offers Finish there.
            if (2 == Rows_ && 2 == Cols_ && 1 == fromCell.Row && 1 == fromCell.Col)
            {
              fromCell = Cell.Empty;
            }
            //1d Case: 2x3 grid where C2 is configurable
            else if (3 == Rows_ && 2 == Cols_ && 2 == fromCell.Row && 0 == fromCell.Col)
            {
              // In the same way, in a grid of 3 rows and 2 columns, reaching (2,0) going forward
              // counts as the end of the path.
              fromCell = Cell.Empty;
            }

          }
        }
        // The walk stops when not skipping, at the path end, going forward at an unconfigured
        // display, or going back at a Configurable one. In a 3x3 grid, forward from (0,0) with
        // (1,0) already configured goes on to (0,1).
        immediateExit = !skipConfigured || Cell.Empty == fromCell ||
                        (Order.Forward == direction && !DisplayItems_[fromCell.Row, fromCell.Col].Configured) ||
                        (Order.Back == direction && DisplayItems_[fromCell.Row, fromCell.Col].Configurable);
      } while (!immediateExit);
      return fromCell;
    }
    //---------------------------------
    //---------------------------------
    private void SetDisplayConfigured(Cell cell, bool configured)
    {
      // Check for error conditions
      if (cell.Row >= 0 && cell.Row < Rows_ && cell.Col >= 0 && cell.Col < Cols_)
      {
        // Reached only for cells inside the grid; any other cell, such as the initial current
        // cell, is ignored without an error.
        DisplayItem curDisplay = DisplayItems_[cell.Row, cell.Col];
        curDisplay.Configured = configured;
        bool offsetChanged = false;
        // If it is the last display to be moved, animate all displays so that they look the same
        if (configured && UseRequested_ && curDisplay.CurrentRectangle != curDisplay.RequestedRectangle)
        {
          curDisplay.CurrentOffsetX = curDisplay.RequestedOffsetX;
          curDisplay.CurrentOffsetY = curDisplay.RequestedOffsetY;
          Rectangle offSurface = RectangleToClient(Bounds);
          bool offScreen = offSurface.Contains(curDisplay.CurrentRectangle);
          OnDisplayConfigChanged(curDisplay.Cell, curDisplay.CurrentOffset, !offScreen);
          offsetChanged = true;
        }
        DisplayItem display = curDisplay;
        // For gird 1:5 -- the starter sequence for all displays already correct
        //-Need to update the column requested offsets to align with the current column's requested offset
        if (0 == cell.Row && (int)cell.Col == Cols_ - 1)
        {
          // For the top-right display, every lower display in the last column is shifted sideways
          // to the corner's requested X: a corner at 3860 and (1,2) at 3840 give moveAmount 20 and
          // direction Right.
          for (int row = 1; row < (int)Rows_; row++)
          {
            display = DisplayItems_[row, Cols_ - 1];
            // Unconfiguring moves nothing; it only recomputes the range below.
            if (configured)
            {
              if (display.RequestedOffsetX != curDisplay.RequestedOffsetX)
              {
                int moveAmount = display.RequestedOffsetX - curDisplay.RequestedOffsetX;
                if (moveAmount < 0)
                {
                  moveAmount *= -1;
                }
                // MoveDisplay goes ahead only if the target lies inside that display's range, so
                // an out-of-range alignment is dropped without error; a move that goes ahead can
                // push overlapped neighbours.
                MoveDisplay(display.Cell, (curDisplay.RequestedOffsetX > display.RequestedOffsetX ? Direction.Right : Direction.Left)
                           , moveAmount, false);
                if (offsetChanged && display.CurrentRectangle != display.RequestedRectangle)
                {
                  display.CurrentOffsetX = display.RequestedOffsetX;
                  display.CurrentOffsetY = display.RequestedOffsetY;
                  Rectangle offSurface = RectangleToClient(Bounds);
                  bool offScreen = offSurface.Contains(display.CurrentRectangle);
                  OnDisplayConfigChanged(display.Cell, display.CurrentOffset, !offScreen);
                }
              }
            }
            // Ranges are recomputed with probes; once the corner is configured,
            // SetDisplayOffsetRange pins the last column horizontally.
            SetDisplayOffsetRange(display.Cell, true);
          }
        }
        // For grid 5:1 -- the starter sequence for all displays almost correct, just off by one display
        //-Need to update the row requested offsets to align with the current row's requested offset
        if (cell.Row == Rows_ - 1 && //We're on the bottom grid row
            ((Rows_ > 2 && (int)cell.Col == Cols_ - 1) || //We're on the bottom right grid corner in a grid more than 2 high
             (Rows_ == 2 && 0 == (int)cell.Col)))        //We're on the lower left grid corner in a grid 2 high
        {
          // Bottom-row alignment: grids of more than two rows use the bottom-right corner and
          // columns 0 to Cols_-2, and two-row grids use (1,0) and columns 1 to Cols_-1. With 4
          // columns that is columns 0,1,2 or columns 1,2,3.
          int startCol = Rows_ > 2 ? 0 : 1;
          int stopCol = Rows_ > 2 ? Cols_ - 1 : Cols_;
          for (int col = startCol; col < stopCol; col++)
          {
            display = DisplayItems_[Rows_ - 1, col];
            if (configured)
            {
              if (display.RequestedOffsetY != curDisplay.RequestedOffsetY)
              {
                int moveAmount = display.RequestedOffsetY - curDisplay.RequestedOffsetY;
                if (moveAmount < 0)
                {
                  moveAmount *= -1;
                }
                // A display above the corner's requested Y is moved Below, one under it is moved
                // Above, by the absolute difference.
                MoveDisplay(display.Cell, (curDisplay.RequestedOffsetY > display.RequestedOffsetY ? Direction.Below : Direction.Above)
                           , moveAmount, false);
                if (offsetChanged && display.CurrentRectangle != display.RequestedRectangle)
                {
                  display.CurrentOffsetX = display.RequestedOffsetX;
                  display.CurrentOffsetY = display.RequestedOffsetY;
                  Rectangle offSurface = RectangleToClient(Bounds);
                  bool offScreen = offSurface.Contains(display.CurrentRectangle);
                  OnDisplayConfigChanged(display.Cell, display.CurrentOffset, !offScreen);
                }
              }
            }
            SetDisplayOffsetRange(display.Cell, true);
          }
        }
      }
    }

    /// <summary>
    /// Shifts a display's requested position by amount in dir after first pushing every display the
    /// moved rectangle would overlap, recursively, then updates its range and current position. A
    /// move whose new position is outside the display's min-max box is ignored.
    /// </summary>
    private void MoveDisplay(Cell cell, Direction dir, int amount, bool redraw)
    {
      if (Direction.None != dir)
      {
        DisplayItem display = DisplayItems_[cell.Row, cell.Col];
        int moveHorzAmount = Direction.Left == dir ? -1 * amount : (Direction.Right == dir ? amount : 0);
        int moveVertAmount = Direction.Above == dir ? -1 * amount : (Direction.Below == dir ? amount : 0);
        // The range test uses the requested location, the same point MinOffset and MaxOffset
        // describe.
        Point newLocation = display.RequestedRectangle.Location;
        newLocation.Offset(moveHorzAmount, moveVertAmount);
        // If the new location is still in the display min-max box
        if (newLocation.X >= display.MinOffsetX && newLocation.Y >= display.MinOffsetY &&
            newLocation.X <= display.MaxOffsetX && newLocation.Y <= display.MaxOffsetY)
        {
          Rectangle itemMoved = display.RequestedRectangle;
          itemMoved.Offset(moveHorzAmount, moveVertAmount);
          DisplayItem item = null;
          for (int row = 0; row < (int)Rows_; row++)
          {
            for (int col = 0; col < (int)Cols_; col++)
            {
              item = DisplayItems_[row, col];
              if (item != display)
              {
                // Make sure when we are directly over the item.
                if (item.RequestedRectangle.IntersectsWith(itemMoved))
                {
                  // The push is the overlap along the move axis: a display moved right that would
                  // cover 6 px of a neighbour pushes that neighbour Right by 6, leaving them edge
                  // to edge; the push obeys the neighbour's own range and may push further
                  // displays.
                  Rectangle overlapping = Rectangle.Intersect(itemMoved, item.RequestedRectangle);
                  MoveDisplay(item.Cell, dir, (Direction.Left == dir || Direction.Right == dir) ? overlapping.Width : overlapping.Height, false);
                }
              }
            }
          }
          // The new requested position is written after the pushes, so the range recomputed next
          // sees the neighbours' new places.
          display.RequestedOffsetX = newLocation.X;
          display.RequestedOffsetY = newLocation.Y;
          SetDisplayOffsetRange(display.Cell, true); // After intersections are taken into account
                                                     // If we were using the requested or the display is before configuration, change it's position on screen.
                                                     // If the display is after configuration, then changing should wait to the end of storm
          if (!UseRequested_ || (UseRequested_ && !display.Configurable))
          {
            // The current offset follows the requested one, and subscribers get the new offset and
            // whether the display now sticks out of the client area.
            display.CurrentOffsetX = newLocation.X;
            display.CurrentOffsetY = newLocation.Y;
            Rectangle offSurface = RectangleToClient(Bounds);
            bool offScreen = offSurface.Contains(display.CurrentRectangle);
            OnDisplayConfigChanged(display.Cell, display.CurrentOffset, !offScreen);
          }
          // Reposition cursor.
          // Warning: Wait until here to reconfigure widget bounds since it has changed.
          bool moveTheCursor = false;
          // moveTheCursor is false, so ConfigureWidget leaves the widget where it is but resets
          // its buttons for the new range, and the pointer is not moved below.
          if (cell == CurrentDisplayCell_)
          {
            ConfigureWidget(moveTheCursor);
          }
          // Arrow presses pass true; pushes and alignment moves pass false and leave the repaint
          // to their caller.
          if (redraw)
          {
            Refresh();
          }
          if (moveTheCursor && !UseRequested_)
          {
            // Testing if we have to worry about the display we are moving out from under the mouse pointer
            if (display.CurrentRectangle.Contains(PointToClient(Cursor.Position)))
            {
              Cursor.Position = Cursor.Position + new Size(moveHorzAmount, moveVertAmount);
            }
          }
        }
      }
    }//end MoveDisplay
    //---------------------------------
    private Point GetDisplayCenter(Cell cell)
    {
      // Check for error conditions
      if (cell.Row < 0 || cell.Row >= Rows_ ||
          cell.Col < 0 || cell.Col >= Cols_)
      {
        LogMessages.ReportErrorAndThrowException("Asked cell is outside the grid definition.");
      }
      DisplayItem item = DisplayItems_[cell.Row, cell.Col];
      // The centre of the current rectangle, converted to screen coordinates for placing dialogs:
      // a 1920x1080 display at (1930,0) gives client point (2890,540).
      Point displayCenter = item.CurrentRectangle.Location;
      displayCenter.X = (displayCenter.X + (item.CurrentRectangle.Width / 2));
      displayCenter.Y = (displayCenter.Y + (item.CurrentRectangle.Height / 2));
      displayCenter = PointToScreen(displayCenter);
      return displayCenter;
    }//end GetDisplayCenter

    /// <summary>
    /// Returns true as soon as a display's current rectangle fails to touch the form's top or left
    /// edge (first row or column) or its neighbour above or to the left. When every display is
    /// flush it returns false, and the callers then show the no-gaps warning.
    /// </summary>
    private bool BezelGapsExists()
    {
      bool bezelExists = false;
      for (int row = 0; row < (int)Rows_; row++)
      {
        for (int col = 0; col < (int)Cols_; col++)
        {
          DisplayItem displayItem = DisplayItems_[row, col];
          DisplayItem otherItem;
          if (0 == row)
          {
            // A first-row display must start at Y 0.
            if (displayItem.CurrentRectangle.Top != 0)
            {
              bezelExists = true;
              break;
            }
          }
          else if (row > 0 && null != DisplayItems_[row - 1, col])
          {
            otherItem = DisplayItems_[row - 1, col];
            // A display above spanning Y 0 to 1079 has Bottom 1080, so a display below it at Top
            // 1090 leaves a 10 px gap.
            if (displayItem.CurrentRectangle.Top != otherItem.CurrentRectangle.Bottom)
            {
              bezelExists = true;
              break;
            }
          }
          if (0 == col)
          {
            if (displayItem.CurrentRectangle.Left != 0)
            {
              bezelExists = true;
              break;
            }
          }
          else if (col > 0 && null != DisplayItems_[row, col - 1])
          {
            otherItem = DisplayItems_[row, col - 1];
            if (displayItem.CurrentRectangle.Left != otherItem.CurrentRectangle.Right)
            {
              bezelExists = true;
              break;
            }
          }
        }
        // The breaks above leave only the column loop; this check ends the row loop too.
        if (bezelExists)
        {
          break;
        }
      }
      return bezelExists;
    }//end BezelGapsExists
    //---------------------------------
    private void ConfigureWidget(bool moveWidget)
    {
      // CurrentDisplayCell_ is used as an array index, so this must only run while a grid cell is
      // current.
      DisplayItem item = DisplayItems_[CurrentDisplayCell_.Row, CurrentDisplayCell_.Col];
      if (moveWidget)
      {
        // The widget is centred on the display: a 1920-wide display at X 1930 with a 200-wide
        // widget puts its left at 1930 + 960 - 100 = 2790.
        int widgetLeft = (item.CurrentRectangle.Width / 2) - (Widget_.Width / 2) + item.CurrentOffsetX;
        int widgetTop = (item.CurrentRectangle.Height / 2) - (Widget_.Height / 2) + item.CurrentOffsetY;
        Widget_.Left = widgetLeft;
        Widget_.Top = widgetTop;
      }
      // In preview the widget stays hidden and keeps no focus.
      if (!Preview_)
      {
        Widget_.Visible = true;
        Widget_.SetFocus();
      }

      // Widget always has cancle and help buttons
      BezelWidgetButtonType widgetButtons = BezelWidgetButtonType.Cancel | BezelWidgetButtonType.Help;
      // Buttons are reversed, so the ability to move left enables the Right button, matching
      // Widget_ButtonClicked, which turns Right into a left move.
      if (item.ConfigurableToLeft)
      {
        widgetButtons |= ReverseButtons_ ? BezelWidgetButtonType.Right : BezelWidgetButtonType.Left;
      }
      if (item.ConfigurableToRight)
      {
        widgetButtons |= ReverseButtons_ ? BezelWidgetButtonType.Left : BezelWidgetButtonType.Right;

      }
      if (item.ConfigurableUp)
      {
        widgetButtons |= ReverseButtons_ ? BezelWidgetButtonType.Down : BezelWidgetButtonType.Up;

      }
      if (item.ConfigurableDown)
      {
        widgetButtons |= ReverseButtons_ ? BezelWidgetButtonType.Up : BezelWidgetButtonType.Down;
      }
      // Prev appears only if going back reaches a display; forward decides between Next and
      // Finish.
      if (Cell.Empty != GetNextDisplay(CurrentDisplayCell_, Order.Back, true))
      {
        widgetButtons |= BezelWidgetButtonType.Prev;
      }
      widgetButtons |= Cell.Empty != GetNextDisplay(CurrentDisplayCell_, Order.Forward, true) ? BezelWidgetButtonType.Next : BezelWidgetButtonType.Finish;
      Widget_.Buttons = widgetButtons;
    }
    //---------------------------------
    // Create diagnostic and painting resources
    private void CreateDrawResources()
    {
      // Draw Resources
      if (null == CurrentGridPen_)
        CurrentGridPen_ = new Pen(CurrentGridColor_);
      // Each resource is created only when its field is null, so a second call keeps the existing
      // objects.
      if (null == RequestedGridPen_)
        RequestedGridPen_ = new Pen(RequestedGridColor_);
      if (null == GridFont_)
        GridFont_ = new Font("Microsoft Sans Serif", 9.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      if (null == GridBrush_)
        GridBrush_ = new SolidBrush(CurrentGridColor_);
      if (null == PatternBrush_)
        PatternBrush_ = new SolidBrush(PatternColor_);
    }//end CreateDrawResources
    //---------------------------------
    private void DestroyDrawResources()
    {
      // Each field is nulled after disposal so a second call skips it; an exception stops the
      // sequence and is logged, not rethrown.
      try
      {
        if (CurrentGridPen_ != null)
        {
          CurrentGridPen_.Dispose();
          CurrentGridPen_ = null;
        }
        if (RequestedGridPen_ != null)
        {
          RequestedGridPen_.Dispose();
          RequestedGridPen_ = null;
        }
        if (GridFont_ != null)
        {
          GridFont_.Dispose();
          GridFont_ = null;
        }
        if (GridBrush_ != null)
        {
          GridBrush_.Dispose();
          GridBrush_ = null;
        }
        if (PatternBrush_ != null)
        {
          PatternBrush_.Dispose();
          PatternBrush_ = null;
        }
      }
      catch (Exception eIgnore)
      {
        LogMessages.Exception(eIgnore);
      }
    }//end DestroyDrawResources
    //---------------------------------
    private void DrawDisplay(DisplayItem display, Graphics graphics)
    {
      try
      {
        // The requested outline is drawn only when it differs from the current rectangle.
        if (DisplayGrid_)
        {
          graphics.DrawRectangle(CurrentGridPen_, display.CurrentRectangle);
          if (display.CurrentRectangle != display.RequestedRectangle)
          {
            graphics.DrawRectangle(RequestedGridPen_, display.RequestedRectangle);
          }
        }
        if (DebugData_)
        {
          Rectangle current = display.CurrentRectangle;
          Rectangle requested = display.RequestedRectangle;
          string indexStr = display.Index + "";
          // Right and Bottom minus 1 give the last covered pixel, so a 1920-wide display at 0
          // reads X: 0 ... 1919; bracketed requested spans appear only when they differ.
          indexStr += "    " + display.Cell + " - " + (display.Configured ? "C" : "N") +
                      "\nX: " + current.Left + " ... " + (current.Right - 1) + " " + (current != requested ? " [" +
                      requested.Left + " ... " + (requested.Right - 1) + "] " : " ") + "(X Min Range: " +
                      display.MinOffsetX + " ... " + display.MaxOffsetX + ")" +
                      "\nY: " + current.Top + " ... " + (current.Bottom - 1) + (current != requested ? " [" +
                      requested.Top + " ... " + (requested.Bottom - 1) + "] " : " ") + "(Y Min Range: " +
                      display.MinOffsetY + " ... " + display.MaxOffsetY + ")";
          // The text starts 4 px inside the display's top-left corner.
          graphics.DrawString(indexStr, GridFont_, GridBrush_,
                              display.CurrentOffsetX + 4, display.CurrentOffsetY + 4);
        }
      }
      catch (Exception e)
      {
        LogMessages.Exception(e);
      }
    }
    //---------------------------------
    private void DrawPatterns(DisplayItem display, Graphics graphics)
    {
      try
      {
        Trace.Write("\n\nDraw patterns for Cell: " + display.Cell);
        int row = display.Cell.Row;
        int col = display.Cell.Col;
        // One three-point array is reused for every triangle. A side is drawn only when it has a
        // pattern and its neighbour on that side comes earlier in the path or is configured.
        System.Drawing.Point[] pattern = new System.Drawing.Point[3];

        if (BezelCalibrationPatternStyle.None != display.PatternLeft)
        {
          // The || binds loosest, so in preview every display with a left pattern gets its left
          // triangle whatever the neighbour's state.
          if (Preview_ || 0 < col && (DisplayItems_[row, col - 1].Index < display.Index || DisplayItems_[row, col - 1].Configured))
          {
            Trace.Write("\nLeft pattern: " + display.PatternLeft);

            // On the current display the triangle hangs off the widget's left side; on others it
            // starts half a pattern edge in from the display's left edge.
            pattern[2].X = !display.Cell.Equals(CurrentDisplayCell_) ?
                           display.CurrentOffsetX + display.PatternEdge.Width / 2 :
                           Widget_.Left - display.PatternEdge.Width / 2;
            pattern[2].Y = !display.Cell.Equals(CurrentDisplayCell_) ? (display.CurrentRectangle.Top + display.CurrentRectangle.Bottom + oneCathetus_) / 2 :
                           (Widget_.Top + Widget_.Bottom + oneCathetus_) / 2;
            pattern[1].Y = pattern[2].Y;
            // The vertical leg runs from half a leg above to half a leg below the middle, and the
            // horizontal leg reaches left by oneCathetus_*tan(60 degrees): with a leg of 540 that
            // is 935 px.
            pattern[1].X = pattern[2].X - (int)(oneCathetus_ * TanOtherAngle_);
            pattern[0].X = pattern[1].X;
            pattern[0].Y = pattern[1].Y - oneCathetus_;

            graphics.FillPolygon(PatternBrush_, pattern);
          }
        }
        if (BezelCalibrationPatternStyle.None != display.PatternRight)
        {
          // Right triangles are never drawn in preview, because of the leading !Preview_.
          if (!Preview_ && (Cols_ - 1) > col && (DisplayItems_[row, col + 1].Index < display.Index || DisplayItems_[row, col + 1].Configured))
          {
            Trace.Write("\nRight pattern: " + display.PatternRight);

            pattern[0].X = Preview_ || !display.Cell.Equals(CurrentDisplayCell_) ? display.CurrentOffsetX + display.CurrentRectangle.Width - display.PatternEdge.Width / 2 :
                           Widget_.Right + display.PatternEdge.Width / 2;
            pattern[0].Y = Preview_ || !display.Cell.Equals(CurrentDisplayCell_) ? (display.CurrentRectangle.Top + display.CurrentRectangle.Bottom - oneCathetus_) / 2 :
                           (Widget_.Top + Widget_.Bottom - oneCathetus_) / 2;
            pattern[1].X = pattern[0].X;
            pattern[1].Y = pattern[0].Y + oneCathetus_;
            pattern[2].Y = pattern[1].Y;
            // Mirror of the left triangle: a vertical leg centred on the middle, with the
            // horizontal leg at its lower end reaching right by about 1.73 times the leg.
            pattern[2].X = pattern[1].X + (int)(oneCathetus_ * TanOtherAngle_);

            graphics.FillPolygon(PatternBrush_, pattern);
          }
        }
        if (BezelCalibrationPatternStyle.None != display.PatternAbove)
        {
          // As on the left side, preview alone is enough to draw the above triangle.
          if (Preview_ || 0 < row && (DisplayItems_[row - 1, col].Index < display.Index || DisplayItems_[row - 1, col].Configured))
          {
            Trace.Write("\nAbove pattern: " + display.PatternAbove);

            pattern[1].Y = !display.Cell.Equals(CurrentDisplayCell_) ? display.CurrentOffsetY + display.PatternEdge.Height / 2 :
                           Widget_.Top - display.PatternEdge.Height / 2;
            pattern[1].X = !display.Cell.Equals(CurrentDisplayCell_) ? (display.CurrentRectangle.Left + display.CurrentRectangle.Right - oneCathetus_) / 2 :
                            (Widget_.Left + Widget_.Right - oneCathetus_) / 2;
            pattern[0].X = pattern[1].X + oneCathetus_;
            pattern[0].Y = pattern[1].Y;
            pattern[2].X = pattern[1].X;
            // A horizontal leg centred on the middle column, with the vertical leg rising by
            // oneCathetus_*tan(60 degrees) from its left end.
            pattern[2].Y = pattern[1].Y - (int)(oneCathetus_ * TanOtherAngle_);

            graphics.FillPolygon(PatternBrush_, pattern);
          }
        }
        if (BezelCalibrationPatternStyle.None != display.PatternBelow)
        {
          // Below triangles, like right ones, are never drawn in preview.
          if (!Preview_ && (Rows_ - 1) > row && (DisplayItems_[row + 1, col].Index < display.Index || DisplayItems_[row + 1, col].Configured))
          {
            Trace.Write("\nBelow pattern: " + display.PatternBelow);

            pattern[2].Y = Preview_ || !display.Cell.Equals(CurrentDisplayCell_) ? display.CurrentOffsetY + display.CurrentRectangle.Height - display.PatternEdge.Height / 2 :
                           Widget_.Bottom + display.PatternEdge.Height / 2;
            pattern[2].X = Preview_ || !display.Cell.Equals(CurrentDisplayCell_) ? (display.CurrentRectangle.Left + display.CurrentRectangle.Right - oneCathetus_) / 2 :
                           (Widget_.Left + Widget_.Right - oneCathetus_) / 2;
            pattern[1].X = pattern[2].X;
            // The vertical leg goes down from the inner point by about 1.73 times the leg, and the
            // horizontal leg at its far end reaches right.
            pattern[1].Y = pattern[2].Y + (int)(oneCathetus_ * TanOtherAngle_);
            pattern[0].X = pattern[1].X + oneCathetus_;
            pattern[0].Y = pattern[1].Y;

            graphics.FillPolygon(PatternBrush_, pattern);
          }
        }
      }
      catch (Exception) { }
    }//end DrawPatterns
    //---------------------------------
    private void DestroyControls()
    {
      // Called from Dispose; the fields are nulled so a repeated Dispose skips them.
      if (Widget_ != null)
      {
        Widget_.Dispose();
        Widget_ = null;
      }
      if (HelpControl_ != null)
      {
        HelpControl_.Dispose();
        HelpControl_ = null;
      }
    }
    #endregion
    //-----------------------------------------------------------------
    #region protected methods
    //---------------------------------
    // Paint the grid showing non-covered area for each display
    protected override void OnPaint(PaintEventArgs pe)
    {
      // Every display gets its diagnostic drawing, and triangles are drawn for the current display
      // only, or for all displays in preview.
      base.OnPaint(pe);
      try
      {
        pe.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
        for (int row = 0; row < Rows_; row++)
        {
          for (int col = 0; col < Cols_; col++)
          {
            DrawDisplay(DisplayItems_[row, col], pe.Graphics);
            // Patterns go on top of the grid outlines of the same display, drawn just before.
            if (Preview_ || DisplayItems_[row, col].Cell == CurrentDisplayCell_)
            {
              DrawPatterns(DisplayItems_[row, col], pe.Graphics);
            }
          }
        }
      }
      catch (Exception e)
      {
        LogMessages.Exception(e);
      }
    }
    //---------------------------------
    protected override void Dispose(bool disposing)
    {
      // When CanDispose_ is false, set by cancelling the close prompt, this call releases nothing,
      // not even the base form, and re-arms the flag so the following call disposes.
      if (CanDispose_)
      {
        if (disposing && (components != null))
        {
          components.Dispose();
        }
        DestroyDrawResources();
        DestroyControls();
        base.Dispose(disposing);
      }
      else
      {
        // If the form should not be disposed (ESC key during first calibration, while none of the displays is configured)
        // this statement will allow to dispose next time the form is closed on the server side.
        CanDispose_ = true;
      }
    }
    //---------------------------------
    #endregion
    //-----------------------------------------------------------------
    #region private state
    //---------------------------------
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BezelCalibrationControl));
      this.SuspendLayout();
      // 
      // BezelCalibrationControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.BackColor = System.Drawing.Color.Black;
      this.DoubleBuffered = true;
      this.ForeColor = System.Drawing.SystemColors.ControlText;
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.Name = "BezelCalibrationControl";
      this.ShowInTaskbar = false;
      this.TopMost = true;
      this.Shown += new System.EventHandler(this.BezelCalibrationControl_Shown);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BezelCalibrationControl_FormClosing);
      this.ResumeLayout(false);
    }
    #endregion
    //-----------------------------------------------------------------
  }//end class BezelCalibrationControl
}//end namespace
