using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;

using VELVIVEX.ResourceManagement.Foundation.Private; // For ResourceManager.ApplyResources((Control)this);

using VELVIVEX.LOG.Foundation; // For LogMessages.
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared; // For StringHolder1

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    public sealed class BezelCalibrationControl : Form
    {
        #region Constructor
        // bounds - whole rectangle for all displays -or- for the whole surface.
        // cols, rows - grid definition.
        // displaySize - single display size - width and height.
        // offsetStep - increment for location changes for a display (this arg is optional).
        public BezelCalibrationControl(Rectangle bounds, int cols, int rows, Size displaySize, Size offsetStep, StringHolder1 stringHolder)
        {
            // testing for the validity of the incoming values.
            if (cols <= 0 || rows <= 0)
                LogMessages.ReportErrorAndThrowException("Rows and columns must be positive numbers");

            // A 1x1 grid is rejected, so every accepted grid has at least one shared edge.
            if (cols == 1 && rows == 1) //  This must be a case for a parent to handle - not us.
                LogMessages.ReportErrorAndThrowException("Must have at least two displays in the grid");

            if (displaySize.Width <= 0 || displaySize.Height <= 0)
                LogMessages.ReportErrorAndThrowException("Display width and height must be positive numbers");


            if (offsetStep.Width <= 0 || offsetStep.Height <= 0)
                LogMessages.ReportErrorAndThrowException("Offset step width and height must be positive numbers");


            if (stringHolder == null)
                LogMessages.ReportNullArgumentAndThrowException("stringHolder");

            // Three columns of 1920 need bounds at least 5760 wide.
            if (bounds.Width < cols * displaySize.Width || bounds.Height < rows * displaySize.Height)
                LogMessages.ReportErrorAndThrowException("Rectangle must be at least grid size times display size");
            // end-testing.    


            InitializeComponent(); // To create a basic form layout.
            ResourceManager.ApplyResources(this);

            // DisplayGrid_ is still false here, so Opacity starts at 1.0; the DisplayGrid setter
            // applies 0.9 later.
            Opacity = DisplayGrid_ ? (float)0.9 : 1.0; // Should be here, after component init.


            StringHolder_ = stringHolder;

            // Leg shared by all triangles: min(width, height) * (4 - 2) / 4, half the smaller
            // side. A 1920x1080 display gives 540.
            oneCathetus_ = Math.Min(displaySize.Height, displaySize.Width) * (PatternOffsetRatio_ - 2) / PatternOffsetRatio_;

            // init widget.
            Widget_ = new BezelWidget(displaySize); // Internally centered onto the display.
            Widget_.ButtonClicked += new EventHandler<WidgetButtonArgs>(Widget_ButtonClicked);


            // Stays hidden until ConfigureWidget shows it for the first display.
            Widget_.Visible = false;


            Widget_.SetToolTip(BezelWidgetButtonType.Left, StringHolder_.lblBezelWidgetLeft.Text);
            Widget_.SetToolTip(BezelWidgetButtonType.Right, StringHolder_.lblBezelWidgetRight.Text);
            Widget_.SetToolTip(BezelWidgetButtonType.Up, StringHolder_.lblBezelWidgetUp.Text);
            Widget_.SetToolTip(BezelWidgetButtonType.Down, StringHolder_.lblBezelWidgetDown.Text);
            Widget_.SetToolTip(BezelWidgetButtonType.Cancel, StringHolder_.lblBezelWidgetX.Text);
            Widget_.SetToolTip(BezelWidgetButtonType.Help, StringHolder_.lblBezelWidgetHelp.Text);
            Widget_.SetToolTip(BezelWidgetButtonType.Prev, StringHolder_.lblBezelWidgetPrev.Text);
            Widget_.SetToolTip(BezelWidgetButtonType.Next, StringHolder_.lblBezelWidgetNext.Text);
            Widget_.SetToolTip(BezelWidgetButtonType.Finish, StringHolder_.lblBezelWidgetDone.Text);


            Controls.Add(Widget_);

            // init help.
            HelpControl_ = new HelpControl();
            HelpControl_.Visible = false;

            HelpControl_.SetHelpContent
                (
                    StringHolder_.lblBezelWidgetHelpTitle.Text,
                    StringHolder_.lblBezelWidgetHelp1.Text,
                    StringHolder_.lblBezelWidgetHelp2.Text,
                    StringHolder_.lblBezelWidgetHelp3.Text,
                    StringHolder_.lblBezelWidgetHelp4.Text
                );

            Controls.Add(HelpControl_);

            // Initializing the rest of the object members.
            Bounds = bounds; // Sizes the form to cover the screen.
            // Step_, Cols_, Rows_ and Bounds must be set before the item loop, because
            // SetDisplayOffsetRange reads all of them.
            Step_ = offsetStep;
            Cols_ = cols;
            Rows_ = rows;

            // Evaluating whether displays are identical and asking for enough input for adjustments.
            if (Cols_ < 3 && Rows_ < 3)
                IdenticalDisplays_ = false; // Go immediately to adjustment mode.

            // Adjusting pattern size depending how much space is available for its drawing.
            Size maxPattern = new Size(displaySize.Width / 2 - Widget_.Width / 2, displaySize.Height / 2 - Widget_.Height / 2); // The maximum available size for a pattern to not overlap with the widget.
            // A quarter of the display, clamped to fit beside the centred widget. A 1920x1080
            // display with a 200x200 widget gives 480x270, under the limit of 860x440.
            Size diagPattern = new Size(displaySize.Width / PatternOffsetRatio_, displaySize.Height / PatternOffsetRatio_); // The default size for a pattern.

            if (diagPattern.Width > maxPattern.Width)
                diagPattern.Width = maxPattern.Width;
            if (diagPattern.Height > maxPattern.Height)
                diagPattern.Height = maxPattern.Height;


            // setup displays items.
            DisplayItems_ = new DisplayItem[Rows_, Cols_];


            BezelCalibrationPatternStyle ptleft = BezelCalibrationPatternStyle.Triangle; // If we got there then there will be at least one default pattern (the first) per each display.
            BezelCalibrationPatternStyle ptright = BezelCalibrationPatternStyle.Triangle;
            BezelCalibrationPatternStyle ptup = BezelCalibrationPatternStyle.Triangle;
            BezelCalibrationPatternStyle ptdown = BezelCalibrationPatternStyle.Triangle;


            for (int row = 0; row < Rows_; row++)
            {
                for (int col = 0; col < Cols_; col++)
                {
                    // Prepare edge styles for the two patterns related to this display item.

                    ptleft = ((col == 0) ? BezelCalibrationPatternStyle.None : BezelCalibrationPatternStyle.Triangle);
                    // Only shared edges get a triangle and outer edges get None; in a 3x2 grid the
                    // top-left item has only its right and lower patterns.
                    ptright = ((Cols_ - 1 == col) ? BezelCalibrationPatternStyle.None : BezelCalibrationPatternStyle.Triangle);

                    ptup = ((row == 0) ? BezelCalibrationPatternStyle.None : BezelCalibrationPatternStyle.Triangle);
                    ptdown = ((Rows_ - 1 == row) ? BezelCalibrationPatternStyle.None : BezelCalibrationPatternStyle.Triangle);

                    // Each displayItem will be responsible for itself - creation of the pixels data as well as calculating of the neighbor info.
                    DisplayItems_[row, col] = new DisplayItem(new Cell(row, col), displaySize, diagPattern, ptleft, ptright, ptup, ptdown, Step_);
                    // Later items are still null here, hence no overlap test and the null checks
                    // in SetDisplayOffsetRange.
                    SetDisplayOffsetRange(DisplayItems_[row, col].Cell, false);

                } // col
            } // row


            // Needs every item to exist, and assigns the Index values that overlap tests and
            // drawing compare.
            SetNextPrevDisplay(); // next/prev info.

            CreateDrawResources();
        }
        #endregion

        #region Interface
        // Step - sets the distance for widget to move at the time.
        public Size Step
        {
            get
            {
                return Step_;
            }
            set
            {
                // The positivity check runs only on change, since the constructor already enforced
                // it. Existing ranges are not recomputed for the new step.
                if (value != Step_)
                {
                    if (value.Width <= 0 || value.Height <= 0)
                        LogMessages.ReportErrorAndThrowException("Offset step width and height must be positive numbers");

                    Step_ = value;
                }
            }
        }

        // CurrentDisplayCell - returns the display that may be configured at the moment.
        // Normally, only one display may be configured at a time before it gets configured,
        // after that display is considered finished and the widget moves to another display.
        public Cell CurrentDisplayCell { get { return CurrentDisplayCell_; } }

        // Preview - shows/hide the widget (assuming hide and show is used to start/end the adjustment process).
        public bool Preview
        {
            get
            {
                return Preview_;
            }
            set
            {
                if (value != Preview_)
                {
                    // Preview hides the widget; turning it off gives the widget focus and puts the
                    // cursor on it.
                    Preview_ = value;

                    Widget_.Visible = !Preview_;

                    Refresh(); // To redraw the form.

                    // To let the user know where the current display is.
                    if (!Preview)
                    {
                        Widget_.SetFocus();
                        Cursor.Position = Widget_.LocationNext;
                    }
                }
            }
        }

        // Expandable - is set to true if some display may "grow" beyond the rectangle size at some point
        // No need to set this property if the grid is made of the same size displays.
        public bool Expandable
        {
            get
            {
                return Expandable_;
            }
            set
            {
                if (value != Expandable_)
                {
                    // Turning Expandable off throws if any item's requested X plus its size passes
                    // the form width; only the horizontal extent is tested.
                    if (value == false)
                    {
                        for (int col = 0; col < Cols_; col++)
                        {
                            for (int row = 0; row < Rows_; row++)
                            {
                                DisplayItem di = DisplayItems_[row, col];

                                // the check below: 'this.Bounds.Width' - is the form's outer one.
                                // 'di.RequestedRectangle.Width' - the display's width, as X is tested.
                                if (di.RequestedOffsetX + di.RequestedRectangle.Width > this.Bounds.Width)
                                    LogMessages.ReportErrorAndThrowException("The grid has off-bounds displays; it cannot be set as non-Expandable");
                            } // row
                        } // col
                    }

                    Expandable_ = value;

                    // Refreshing the value for each display item.
                    for (int col = 0; col < Cols_; col++)
                    {
                        for (int row = 0; row < Rows_; row++)
                        {
                            // Ranges are rebuilt without overlap tests; with Expandable off they
                            // are clamped to the surface.
                            SetDisplayOffsetRange(new Cell(row, col), false);
                        } // row
                    } // col
                }
            }
        }

        public bool DebugData { get { return DebugData_; } set { DebugData_ = value; } }

        public bool DisplayGrid { get { return DisplayGrid_; } set { DisplayGrid_ = value; Opacity = DisplayGrid_ ? (float)0.9 : 1.0; } } // draw differently if 'true'.

        // StartCalibration - shows the window and moves to the first display.
        public void StartCalibration()
        {
            if (Visible)
                LogMessages.ReportErrorAndThrowException("Calibration is started already");

            // Uses requested rectangles; each pair is compared once.
            if (DisplaysOverlap())
                LogMessages.ReportErrorAndThrowException("the grid has overlapping display items");

            // The form is shown before the first move, so the widget and patterns of the first
            // display are painted on a visible window.
            base.Show();
            ChangeCurrentDisplay(Order.Forward);
        }

        // EndCalibration - hides the window.
        public void EndCalibration()
        {
            if (!Visible)
                LogMessages.ReportErrorAndThrowException("Calibration is not started yet");

            // Hide does not raise FormClosing, so ending this way shows no save prompt and raises
            // no event.
            Hide();
        }

        public bool SetDisplayOffset(Cell cell, Size offset)
        {
            bool status = false;

            if (cell.Col < 0 || cell.Col >= Cols_ || cell.Row < 0 || cell.Row >= Rows_)
                LogMessages.ReportErrorAndThrowException("Display item is outside the grid");

            if (offset.Width < 0 || offset.Height < 0)
                LogMessages.ReportErrorAndThrowException("Offset must be a positive number");

            // Only the current offset changes; the requested offset, the range, listeners and the
            // screen are left alone, so a Refresh is needed to see it. Zero is accepted, negatives
            // are not.
            DisplayItem di = DisplayItems_[cell.Row, cell.Col];

            if (offset.Width < di.MinOffsetX || offset.Width > di.MaxOffsetX || offset.Height < di.MinOffsetY || offset.Height > di.MaxOffsetY)
                LogMessages.ReportErrorAndThrowException("Offset must be within the Min Max range");

            di.CurrentOffsetX = offset.Width;
            di.CurrentOffsetY = offset.Height;

            return status;
        }

        public Size GetDisplayOffset(Cell cell)
        {
            if (cell.Col < 0 || cell.Col >= Cols_ || cell.Row < 0 || cell.Row >= Rows_)
                LogMessages.ReportErrorAndThrowException("Display item is outside the grid");

            return DisplayItems_[cell.Row, cell.Col].CurrentOffset;
        }
        #endregion

        #region Events
        // utilize this event to handle adjustments; Cell indicates what needs to be handled.
        private event EventHandler<CurrentDisplayChangedArgs> CurrentDisplayChanged_;
        /// <summary>
        /// Explicit accessors over private events. The On... raisers call each handler separately
        /// and log one that throws, so the rest still run.
        /// </summary>
        public event EventHandler<CurrentDisplayChangedArgs> CurrentDisplayChanged { add { CurrentDisplayChanged_ += value; } remove { CurrentDisplayChanged_ -= value; } }

        private event EventHandler<DisplayConfigChangedArgs> DisplayConfigChanged_;
        public event EventHandler<DisplayConfigChangedArgs> DisplayConfigChanged { add { DisplayConfigChanged_ += value; } remove { DisplayConfigChanged_ -= value; } }

        // utilize this event to handle adjustment for the last display.
        private event EventHandler Done_;
        public event EventHandler Done { add { Done_ += value; } remove { Done_ -= value; } }

        // utilize this event to handle escape key.
        private event EventHandler Exited_;
        public event EventHandler Exited { add { Exited_ += value; } remove { Exited_ -= value; } }
        #endregion

        #region Private data
        private readonly int Cols_;
        private readonly int Rows_;
        private readonly int oneCathetus_;
        private readonly DisplayItem[,] DisplayItems_;
        private readonly bool UseRequested_;
        private bool Preview_;
        private bool Expandable_;
        private BezelWidget Widget_;
        private HelpControl HelpControl_;
        private StringHolder1 StringHolder_;
        private bool DebugData_;
        private bool DisplayGrid_;

        private Pen CurrentGridPen_;
        private Pen RequestedGridPen_;
        private Font GridFont_;
        private SolidBrush GridBrush_;
        private SolidBrush PatternBrush_;

        private IContainer components;

        private Size Step_ = new Size(0, 0);
        private Cell CurrentDisplayCell_ = Cell.Empty;


        // Below 'reverseButtons_' is set to true to support legacy instructions.
        private readonly bool ReverseButtons_ = true;

        // Set to true - if the number of rows and columns is child to calculate identical displays; false - otherwise.
        private bool IdenticalDisplays_ = true;

        private bool CanDispose_ = true;

        /// <summary>
        /// tan 60° ≈ 1.732, so a 540-pixel leg gives a second leg of 935.
        /// </summary>
        private static readonly double TanOtherAngle_ = Math.Tan(Math.PI / 3); // Tanget of  other angle of an equilateral triangle.

        private static readonly Color PatternColor_ = Color.FromArgb(0xff, 0xc9, 0x0e); // Bright orange.

        private static readonly Color CurrentGridColor_ = Color.White;
        private static readonly Color RequestedGridColor_ = Color.Red;

        private static readonly int PatternOffsetRatio_ = 4; // Initial edge length = display width/this ratio. It may be overwritten if there is no room.
        #endregion
   
        #region Private interface.
        private void Widget_ButtonClicked(object sender, WidgetButtonArgs btnArgs)
        {
            #region Apply change and move to another display.
            if (Widget_ == sender && btnArgs != null)
            {
                // Structure of this long if statement - each branch is re-checking buttons types; that's probably redundant but it at least supports legacy code - with buttons used in the reverse mode.
                if (btnArgs.Button == BezelWidgetButtonType.Finish) // Done with this display.
                {
                    SetDisplayConfigured(CurrentDisplayCell_, true);

                    // The current display is flagged first, so its column or row realignment
                    // happens before the gap check. On Cancel the flag is cleared again and the
                    // display stays editable.
                    if (BezelGapsExists()) // good to go.
                        OnDone();
                    else // Ask user about getting out without bezels.
                    {
                        DialogResult result = DialogResult.Cancel;
                        AskDialog ask = null;

                        using (ask = new AskDialog(StringHolder_.lblWarnNoBezels.Text, StringHolder_.lblBezelCompensation.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, GetDisplayCenter(CurrentDisplayCell_)))
                        {
                            result = ask.ShowDialog(this);
                        }
                        ask = null;

                        if (DialogResult.OK == result)
                            OnDone();
                        else
                            SetDisplayConfigured(CurrentDisplayCell_, false);
                    } // Ask

                } // Finish
                else if (btnArgs.Button == BezelWidgetButtonType.Cancel) // Exit the window without saving data but checking with user first.
                {
                    DialogResult result = DialogResult.Cancel;
                    AskDialog ask = null;

                    // When the layout has no gaps, the no-bezels warning is appended to the
                    // question.
                    using (ask = new AskDialog(BezelGapsExists() ? StringHolder_.lblAskSaveOnBezelExit.Text : StringHolder_.lblAskSaveOnBezelExit.Text + Environment.NewLine + StringHolder_.lblWarnNoBezels.Text, StringHolder_.lblBezelCompensation.Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation, GetDisplayCenter(CurrentDisplayCell_)))
                    {
                        result = ask.ShowDialog(this);
                    }
                    ask = null;

                    // Yes flags the current display and raises Done, No raises Exited, and Cancel
                    // keeps calibrating.
                    if (DialogResult.Yes == result)
                    {
                        SetDisplayConfigured(CurrentDisplayCell_, true);
                        OnDone();
                    }
                    else if (DialogResult.No == result)
                        OnExited();
                } // Cancel
                else if
                    (
                        btnArgs.Button == BezelWidgetButtonType.Up ||
                        btnArgs.Button == BezelWidgetButtonType.Down ||
                        btnArgs.Button == BezelWidgetButtonType.Left ||
                        btnArgs.Button == BezelWidgetButtonType.Right
                    ) // Move the display.
                {
                    // With ReverseButtons_ set, every arrow moves the display the opposite way: Up
                    // shifts it toward Below by Step_.Height, and Left toward Right by
                    // Step_.Width. ConfigureWidget enables buttons with the same swap, so an
                    // enabled button always maps to an allowed direction.
                    Direction step = 
                        (
                            (btnArgs.Button == BezelWidgetButtonType.Up) ?
                            (ReverseButtons_ ? Direction.Below : Direction.Above) :
                            (
                            (btnArgs.Button == BezelWidgetButtonType.Down) ?
                                (ReverseButtons_ ? Direction.Above : Direction.Below) :
                                (
                                    (btnArgs.Button == BezelWidgetButtonType.Left) ?
                                    (ReverseButtons_ ? Direction.Right : Direction.Left) :
                                    (ReverseButtons_ ? Direction.Left : Direction.Right)
                                )
                            )

                        );


                    int amount = ((Direction.Left == step || Direction.Right == step) ? Step_.Width : Step_.Height);

                    MoveDisplay(CurrentDisplayCell_, step, amount, true);

                } // Up, Down.
                else if (btnArgs.Button == BezelWidgetButtonType.Next || btnArgs.Button == BezelWidgetButtonType.Prev) // changing displays.
                {
                    // Help is placed against the current display, so it is closed before moving
                    // away.
                    if (HelpControl_.Visible)
                        HelpControl_.Visible = false; // It will be brought back (if that's was the case) during next visit.

                    ChangeCurrentDisplay(((btnArgs.Button == BezelWidgetButtonType.Next) ? Order.Forward : Order.Back));
                } // Next, Prev.
                else if (btnArgs.Button == BezelWidgetButtonType.Help) // Displaying help.
                {
                    if (HelpControl_.Visible)
                    {
                        HelpControl_.Visible = false;
                        return;
                    }

                    // Display help window.
                    DisplayItem di = DisplayItems_[CurrentDisplayCell_.Row, CurrentDisplayCell_.Col];
                    // ButtonLocation is relative to the widget; adding its Left/Top gives form
                    // coordinates. A widget at (860, 440) and a button at (10, 20) give (870,
                    // 460).
                    Point pt = new Point(Widget_.Left + btnArgs.ButtonLocation.X, Widget_.Top + btnArgs.ButtonLocation.Y);
                    HelpControl_.ShowHelpContent(pt, di.CurrentRectangle); // Setting help box position and bounds.
                    HelpControl_.Visible = true;
                    HelpControl_.Show();
                    HelpControl_.BringToFront();

                } // Help.
            }
            #endregion
        } // Widget_ButtonClicked

        /// <summary>
        /// Activate brings this top-most form, which has no taskbar entry, to the foreground with
        /// keyboard focus as soon as it is shown.
        /// </summary>
        private void BezelCalibrationControl_Shown(object sender, EventArgs e)
        {
            Activate();
        } // BezelCalibrationControl_Shown


        /// <summary>
        /// Asks the same save question when the form is closed. Cancel clears CanDispose_, so the
        /// next Dispose call returns without releasing anything.
        /// </summary>
        private void BezelCalibrationControl_FormClosing(object sender, FormClosingEventArgs e)
        {
            DialogResult result = DialogResult.None;
            AskDialog ask = null;

            using (ask = new AskDialog(BezelGapsExists() ? StringHolder_.lblAskSaveOnBezelExit.Text : StringHolder_.lblAskSaveOnBezelExit.Text + Environment.NewLine + StringHolder_.lblWarnNoBezels.Text, StringHolder_.lblBezelCompensation.Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation, GetDisplayCenter(CurrentDisplayCell_)))
            {
                result = ask.ShowDialog(this);
            }
            ask = null;

            if (DialogResult.Yes == result)
            {
                SetDisplayConfigured(CurrentDisplayCell_, true);
                OnDone();
            }
            else if (DialogResult.No == result)
                OnExited();
            else
                CanDispose_ = false;
        } // BezelCalibrationControl_FormClosing




        private void OnCurrentDisplayChanged(Cell oldDisplayCell, Cell newDisplayCell)
        {
            if (CurrentDisplayChanged_ != null)
            {
                foreach (Delegate del in CurrentDisplayChanged_.GetInvocationList())
                {
                    EventHandler<CurrentDisplayChangedArgs> eventHandler = (EventHandler<CurrentDisplayChangedArgs>)del;
                    try { eventHandler(this, new CurrentDisplayChangedArgs(oldDisplayCell, newDisplayCell)); }
                    catch (Exception e)
                    {
                        LogMessages.Exception(e);
                    }
                } // foreach
            }
        } // OnCurrentDisplayChanged

        private void OnDisplayConfigChanged(Cell displayCell, Size offset, bool offSurface)
        {
            if (DisplayConfigChanged_ != null)
            {
                foreach (Delegate del in DisplayConfigChanged_.GetInvocationList())
                {
                    EventHandler<DisplayConfigChangedArgs> eventHandler = (EventHandler<DisplayConfigChangedArgs>)del;

                    try { eventHandler(this, new DisplayConfigChangedArgs(displayCell, offset, offSurface)); }
                    catch (Exception e)
                    {
                        LogMessages.Exception(e);
                    }
                } // foreach
            }
        } // OnDisplayConfigChanged


        private void OnDone()
        {
            if (Done_ != null)
            {
                foreach (Delegate del in Done_.GetInvocationList())
                {
                    EventHandler eventHandler = (EventHandler)del;
                    try { eventHandler(this, new EventArgs()); }
                    catch (Exception e)
                    {
                        LogMessages.Exception(e);
                    }
                } // foreach
            }
        } // OnDone

        private void OnExited()
        {
            if (Exited_ != null)
            {
                foreach (Delegate del in Exited_.GetInvocationList())
                {
                    EventHandler eventHandler = (EventHandler)del;
                    try { eventHandler(this, new EventArgs()); }
                    catch (Exception e)
                    {
                        LogMessages.Exception(e);
                    }
                } // foreach
            }
        } // OnExited


        private bool DisplaysOverlap()
        {
            Trace.Write("\n\nTest DisplaysOverlap...");

            bool status = false;

            // Stops at the first overlapping pair.
            for (int row = 0; row < Rows_; row++)
            {
                for (int col = 0; col < Cols_; col++)
                {
                    if (DisplayOverlaps(DisplayItems_[row, col], Direction.None))
                    {
                        status = true;
                        break;
                    }
                } // col

                if (status)
                    break;
            } // row

            Trace.Write("\nDisplaysOverlap Done\n\n");

            return status;
        } // DisplaysOverlap


        // Note that DisplayOverlaps() method uses RequestedRectangle of the other DisplayItems so the skeleton adjustment is ignored;
        // That's because 'on the fly' adjustments is not sbuject to overlapping.

        // dir - indicates a direction of the offset changes.
        // if 'dir' is None - the method tests for the binding overlays; otherwise it checks whether a display will go off-limits if
        // it is shifted towards the requested 'dir' direction by Step_.
        private bool DisplayOverlaps(DisplayItem display, Direction dir)
        {
            if (display == null)
                LogMessages.ReportNullArgumentAndThrowException("display cannot be null");

            bool status = false;

            // The probe is the requested rectangle shifted by one Step_; Step_ 2x2 toward Left
            // gives X - 2. Other items are compared unshifted at their requested positions.
            int deltaX = ((Direction.Left == dir) ? -1 * Step_.Width : ((Direction.Right == dir) ? Step_.Width : 0));
            int deltaY = ((Direction.Above == dir) ? -1 * Step_.Height : ((Direction.Below == dir) ? Step_.Height : 0));

            Rectangle rect1 = display.RequestedRectangle;
            rect1.Offset(deltaX, deltaY);

            DisplayItem di = null;

            for (int row = 0; row < Rows_; row++)
            {
                for (int col = 0; col < Cols_; col++)
                {
                    di = DisplayItems_[row, col];

                    if (di != null && di != display)
                    {
                        bool testCell = false; // just in case, false is what should be outcome in an incorrect situation.

                        // With None, each pair is tested once, against items earlier in the walk,
                        // which relies on Index from SetNextPrevDisplay.
                        if (Direction.None == dir)
                            testCell = (di.Index < display.Index); // no need to test given ones - can rely on order.
                        else
                        {
                            // There are two valid cases:
                            // 1. It is a given display and it's trying to get past of another given display item - then test - it's not changeable - can't get there.
                            // 2. The other display is not configured and it's in the direction of the requested shift - we need to know about possible overlapping to be able to avoid.

                            testCell = di.Configured; // 1.

                            if (!testCell)
                                testCell = (Direction.Left == dir) ? !di.ConfigurableToLeft : ((Direction.Right == dir) ? !di.ConfigurableToRight : ((Direction.Above == dir) ? !di.ConfigurableUp : !di.ConfigurableDown)); // 2.
                        }

                        if (testCell)
                        {
                            Trace.Write("\nIntersection for " + display.Cell + " and " + di.Cell);

                            Rectangle rect2 = di.RequestedRectangle;

                            if (rect2.IntersectsWith(rect1))
                            {
                                status = true;
                                break;
                            }
                        }
                    }

                } // col

                if (status)
                    break;
            } // row

            Trace.Write("\n" + (status ? "" : "no ") + "overlap for " + display.Cell + ((Direction.None == dir) ? "" : ((status ? " : can't " : " : ") + "allow " + dir)));

            return status;
        } // DisplayOverlaps


        private void SetDisplayOffsetRange(Cell cell, bool testIntersection)
        {
            // Recomputes the allowed requested-offset range of one item. A side without a usable
            // neighbour fixes that bound at the current requested offset. An open Left/Above side
            // starts from 0, and an open Right/Below side may reach col (or row) * size * 5 / 4.
            // For col 2 of 1920-wide displays that is 2 * 1920 * 5 / 4 = 4800.
            bool foundNeighborLeft = true; // Assume that a display at left is present.
            bool foundNeighborRight = true; // Assume that a display at right is present.
            bool foundNeighborAbove = true; // Assume that a display above is present.
            bool foundNeighborBelow = true; // Assume that a display below is present.

            DisplayItem di = DisplayItems_[cell.Row, cell.Col];

            // Switching mins to zero.

            if (cell.Row == 0)
            {
                // Items in the first row get a fixed Y and items in the first column a fixed X, so
                // [0,0] has both axes fixed by this step.
                foundNeighborAbove = false;
                foundNeighborBelow = false; // For the displays in the first row.
            }

            if (cell.Col == 0)
            {
                foundNeighborLeft = false;
                foundNeighborRight = false; // For the displays in the first column.
            }


            // Checking last diplay in each row and col - if values of mins are 0. If there are two rows the last row also could be first -
            // if two there are two columns only. 

            if (Rows_ > 2 && cell.Row == (Rows_ - 1) && DisplayItems_[Rows_ - 1, Cols_ - 1] != null && DisplayItems_[Rows_ - 1, Cols_ - 1].Configured)
                foundNeighborAbove = foundNeighborBelow = false; // For the displays in the last row.

            // Once the item closing the last row is configured (bottom-right with more than two
            // rows, (1,0) with two), the whole last row gets a fixed Y. Once the top-right corner
            // is configured, the last column gets a fixed X. The null checks matter during
            // construction, when later items do not exist yet.
            if (Rows_ == 2 && cell.Row == 1 && DisplayItems_[1, 0] != null && DisplayItems_[1, 0].Configured)
                foundNeighborAbove = foundNeighborBelow = false;

            if (Cols_ > 1 && cell.Col == (Cols_ - 1) && DisplayItems_[0, Cols_ - 1] != null && DisplayItems_[0, Cols_ - 1].Configured)
                foundNeighborLeft = foundNeighborRight = false; // For the displays in the last column.



            // Avoid overlapping.
            if (testIntersection)
            {
                // An open side is closed if one Step_ that way would overlap a configured item, or
                // an unconfigured one that cannot move in that direction.
                if (foundNeighborLeft && DisplayOverlaps(di, Direction.Left))
                    foundNeighborLeft = false;

                if (foundNeighborRight && DisplayOverlaps(di, Direction.Right))
                    foundNeighborRight = false;

                if (foundNeighborAbove && DisplayOverlaps(di, Direction.Above))
                    foundNeighborAbove = false;

                if (foundNeighborBelow && DisplayOverlaps(di, Direction.Below))
                    foundNeighborBelow = false;
            } // test intersection.


            // Setting min/max values accordingly.
            di.MinOffsetX = foundNeighborLeft ? 0 : di.RequestedOffsetX;
            di.MaxOffsetX = foundNeighborRight ? cell.Col * di.RequestedRectangle.Width * 5 / 4 : di.RequestedOffsetX;

            di.MinOffsetY = foundNeighborAbove ? 0 : di.RequestedOffsetY;
            di.MaxOffsetY = foundNeighborBelow ? cell.Row * di.RequestedRectangle.Height * 5 / 4 : di.RequestedOffsetY;


            if (!Expandable_)
            {
                // Without Expandable, identical displays are spread evenly so the last column ends
                // at the surface edge, and this replaces the neighbour-based maximum. On a
                // 6000-wide surface with three 1920-wide columns, col 1 gets max 2040 and col 2
                // max 4080 (4080 + 1920 = 6000).
                if (IdenticalDisplays_ && Cols_ > 1)
                    di.MaxOffsetX = cell.Col * (this.Bounds.Width - di.RequestedRectangle.Width) / (Cols_ - 1);
                else
                {
                    // Checking for off-bounds only - underlying item may or may not be configured yet.
                    if (di.MaxOffsetX + di.RequestedRectangle.Width > this.Bounds.Width)
                        di.MaxOffsetX = this.Bounds.Width - di.RequestedRectangle.Width;
                }


                // Min wins when the clamps cross, so the range is never inverted; the item then
                // cannot move on that axis.
                if (di.MaxOffsetX < di.MinOffsetX)
                    di.MaxOffsetX = di.MinOffsetX;


                if (IdenticalDisplays_ && Rows_ > 1)
                    di.MaxOffsetY = cell.Row * (this.Bounds.Height - di.RequestedRectangle.Height) / (Rows_ - 1);
                else
                {
                    // Checking for off-bounds only - underlying item may or may not be configured yet.
                    if (di.MaxOffsetY + di.RequestedRectangle.Height > this.Bounds.Height)
                        di.MaxOffsetY = this.Bounds.Height - di.RequestedRectangle.Height;
                }


                if (di.MaxOffsetY < di.MinOffsetY)
                    di.MaxOffsetY = di.MinOffsetY;
            }
        } // SetDisplayOffsetRange


        // Done in the same rotational back-forth unlimited sense as how column and row enumerator would do.
        private void SetNextPrevDisplay()
        {
            // Links every item into a single walk. It is a clockwise spiral from the top-left,
            // ring by ring: top row rightward, right column down, bottom row leftward, left column
            // up. prevDisplayCell carries the last cell of one ring to the first cell of the next.
            Cell prevDisplayCell = Cell.Empty;

            int startRow = 0;
            int endRow = Rows_ - 1;
            int startCol = 0;
            int endCol = Cols_ - 1;

            int row1 = 0, col1 = 0;
            int row2 = 0, col2 = 0;


            while (startRow <= endRow && startCol <= endCol)
            {
                if (Cell.Empty != prevDisplayCell)
                {
                    DisplayItems_[prevDisplayCell.Row, prevDisplayCell.Col].NextCell = DisplayItems_[startRow, startCol].Cell;
                }

                DisplayItems_[startRow, startCol].PrevCell = prevDisplayCell;

                // 1. Increment col.
                for (col1 = startCol; col1 < endCol; col1++)
                {
                    prevDisplayCell = DisplayItems_[startRow, col1].Cell; // update with the new start.

                    DisplayItems_[startRow, col1].NextCell = DisplayItems_[startRow, col1+1].Cell;
                    DisplayItems_[startRow, col1 + 1].PrevCell = prevDisplayCell;
                }

                // 2. Increment row.
                for (row1 = startRow; row1 < endRow; row1++)
                {
                    prevDisplayCell = DisplayItems_[row1, endCol].Cell; // update with the new start.

                    DisplayItems_[row1, endCol].NextCell = DisplayItems_[row1 + 1, endCol].Cell;
                    DisplayItems_[row1 + 1, endCol].PrevCell = prevDisplayCell;
                }

                if (endRow != startRow)
                {
                    // 3. Decrement col.
                    for (col2 = endCol; col2 > startCol; col2--)
                    {
                        prevDisplayCell = DisplayItems_[endRow, col2].Cell; // update with the new start.

                        DisplayItems_[endRow, col2].NextCell = DisplayItems_[endRow, col2 - 1].Cell;
                        DisplayItems_[endRow, col2 - 1].PrevCell = prevDisplayCell;
                    }
                }

                if (endCol != startCol)
                {
                    // 4. Decrement row.
                    for (row2 = endRow; row2 > startRow + 1; row2--)
                    {
                        prevDisplayCell = DisplayItems_[row2, startCol].Cell; // update with the new start.

                        DisplayItems_[row2, startCol].NextCell = DisplayItems_[row2 - 1, startCol].Cell;
                        DisplayItems_[row2 - 1, startCol].PrevCell = prevDisplayCell;
                    }

                    // Update with the new start.
                    if (startRow + 1 < endRow)
                        prevDisplayCell = DisplayItems_[startRow + 1, startCol].Cell; // update with the new start.
                }

                startRow++;
                endRow--;
                startCol++;
                endCol--;
            } // while


            // With at least two rows and two columns, [1,0] is spliced out of its spiral position
            // and reinserted second. This makes (1,0) and (0,1) the second and third stops. In a
            // 3x3 grid the spiral (0,0),(0,1),(0,2),(1,2),(2,2),(2,1),(2,0),(1,0),(1,1) becomes
            // (0,0),(1,0),(0,1),(0,2),(1,2),(2,2),(2,1),(2,0),(1,1).
            if (Rows_ > 1 && Cols_ > 1) // if either is 1 then there is no need in adjusting - logical end should be the same as the physical one
            {
                Cell fromCell = DisplayItems_[1, 0].PrevCell; // the cell that, if there is one, should move to the top.
                Cell toCell = DisplayItems_[1, 0].NextCell; // the cell where movement goes to, if there is one to go.

                if (fromCell != Cell.Empty)
                    DisplayItems_[fromCell.Row, fromCell.Col].NextCell = toCell;

                if (toCell != Cell.Empty)
                    DisplayItems_[toCell.Row, toCell.Col].PrevCell = fromCell;

                // Closing the gap at upper lhs.
                DisplayItems_[0, 0].NextCell = DisplayItems_[1, 0].Cell;
                DisplayItems_[1, 0].PrevCell = DisplayItems_[0, 0].Cell;

                // Setting the desired 'next' for the left bottom corner to go to and the 'prev' for the didplay at the second column.
                DisplayItems_[1, 0].NextCell = DisplayItems_[0, 1].Cell;
                DisplayItems_[0, 1].PrevCell = DisplayItems_[1, 0].Cell;
            }


            // Setting the display indices (once).
            int ind = 1;
            DisplayItem di = DisplayItems_[0, 0];
            di.Index = ind++;

            while (di.NextCell != Cell.Empty)
            {
                di = DisplayItems_[di.NextCell.Row, di.NextCell.Col];
                di.Index = ind++;
            }
        } // SetNextPrevDisplay



        // 1. Looks for the next/prev display to turn to;
        // 2. Configures currently active display if [and only if] 'direction' == Order.Forward (Next); 
        // 3. Resets the configured flag if [and only if] 'direction' == Order.Back;
        // Note that (2) and (3) are different actions - because configuring a display is done when it becomes suitable and residual configuration info is accumulated.
        private void ChangeCurrentDisplay(Order direction)
        {
            // Runs on every Next/Prev and once from StartCalibration. While IdenticalDisplays_
            // holds (only grids with three or more rows or columns), leaving the first stops
            // spreads their spacing over the whole grid and may end calibration early. After that
            // it only flags, walks and re-targets the widget.
            DisplayItem di = null;

            // Validating values every time if needed or the check order tells to order correction - can't call two methods at once - limits called to per cycle.
            if (IdenticalDisplays_) // Still above first two displays on the first run.
            {
                // One step back leaves the identical-displays mode for good, so the spreading and
                // the early-finish question are never offered again.
                if (Order.Back == direction)
                    IdenticalDisplays_ = false;

                if (Order.Forward == direction)
                {
                    di = null; // To make the code independ from times when a DisplayItem member gets initialized.

                    // First limit - if there are two cols and two rows and we are at first display - we are handling upcoming offsets for first col and first row.
                    if (CurrentDisplayCell_.Row == 0 && CurrentDisplayCell_.Col == 1)
                    {
                        // Leaving (0,1) copies the first horizontal spacing to every column: each
                        // requested X becomes col * diff. With (0,1) at 1940 and (0,0) at 0,
                        // column 2 goes to 3880 and column 3 to 5820, in every row. These writes
                        // bypass MoveDisplay, so Min/Max ranges and overlap pushes are not
                        // applied.
                        int diff = DisplayItems_[0, 1].RequestedOffsetX - DisplayItems_[0, 0].RequestedOffsetX;

                        for (int col = 0; col < Cols_; col++)
                        {
                            for (int row = 0; row < Rows_; row++)
                            {
                                di = DisplayItems_[row, col];

                                if (di.RequestedOffsetX != col * diff)
                                {
                                    di.RequestedOffsetX = col * diff;

                                    // When UseRequested_ is false, the current offset follows at
                                    // once and listeners receive the new position.
                                    if (!UseRequested_)
                                    {
                                        di.CurrentOffsetX = col * diff;

                                        // True when the display leaves the form's client area. On
                                        // a 5760x1080 surface, a 1920-wide display at X 3900 ends
                                        // at 5820 and is reported off-surface. For this borderless
                                        // form the client origin is the form's top-left corner.
                                        bool offSurface1 = !(RectangleToClient(Bounds).Contains(di.CurrentRectangle));
                                        OnDisplayConfigChanged(di.Cell, di.CurrentOffset, offSurface1);
                                    }
                                } // if (di.RequestedOffsetX != col * diff)

                                if (row == 0 && di.NextCell != Cell.Empty && UseRequested_ && di.CurrentRectangle != di.RequestedRectangle)
                                {
                                    di.CurrentOffsetX = di.RequestedOffsetX;
                                    di.CurrentOffsetY = di.RequestedOffsetY;

                                    bool offSurface2 = !(RectangleToClient(Bounds).Contains(di.CurrentRectangle));
                                    OnDisplayConfigChanged(di.Cell, di.CurrentOffset, offSurface2);
                                }
                            } // for row
                        } // for col
                    } // if



                    // Second limit - if there are two cols and two rows and we are at second display - we are handling upcoming offsets for first and second rows.
                    if (CurrentDisplayCell_.Row == 1 && CurrentDisplayCell_.Col == 0)
                    {
                        // Leaving (1,0) does the same for rows: requested Y becomes row * diff, so
                        // with (1,0) at Y 1110, row 2 goes to 2220. With more than one column,
                        // (1,0) is left before (0,1), so the row spacing is applied first.
                        int diff = DisplayItems_[1, 0].RequestedOffsetY - DisplayItems_[0, 0].RequestedOffsetY;

                        for (int row = 0; row < Rows_; row++)
                        {
                            for (int col = 0; col < Cols_; col++)
                            {
                                di = DisplayItems_[row, col];

                                if (di.RequestedOffsetY != row * diff)
                                {
                                    di.RequestedOffsetY = row * diff;

                                    if (!UseRequested_)
                                    {
                                        di.CurrentOffsetY = row * diff;

                                        bool offSurface1 = !(RectangleToClient(Bounds).Contains(di.CurrentRectangle));
                                        OnDisplayConfigChanged(di.Cell, di.CurrentOffset, offSurface1);
                                    }
                                } // if (di.RequestedOffsetY != row * diff)

                                if (di.NextCell != Cell.Empty)
                                {
                                    if (2 != Rows_ || 1 != row || 1 != col) // if cols == 2 && rows == 2 - see the first limit.
                                    {
                                        if (UseRequested_ && di.CurrentRectangle != di.RequestedRectangle)
                                        {
                                            di.CurrentOffsetX = di.RequestedOffsetX;
                                            di.CurrentOffsetY = di.RequestedOffsetY;

                                            bool offSurface2 = !(RectangleToClient(Bounds).Contains(di.CurrentRectangle));
                                            OnDisplayConfigChanged(di.Cell, di.CurrentOffset, offSurface2);
                                        }
                                    }
                                }
                            } // for col
                        } // for row
                    } // if
                } // if (forward...
            } // if (IdenticalDisplays_ - first limit: 

            // Second limit: As soon as we get past of the second diplay and there is enough display items - ask the user about tuning widget patterns.
            if 
                (
                    IdenticalDisplays_ &&
                    (
                        (Cols_ > 1 && CurrentDisplayCell_.Row == 0 && CurrentDisplayCell_.Col == 1) ||
                        (Cols_ == 1 && CurrentDisplayCell_.Row == 1 && CurrentDisplayCell_.Col == 0)
                    )
                )
            {
                // The early-finish question comes right after both spacings are applied: when
                // leaving (0,1), or (1,0) in a single-column grid. Preview_ is written directly,
                // here and when restoring below; going through Preview on the way back would also
                // move the cursor to the widget. While Preview_ is on, OnPaint draws the patterns
                // of every display.
                Preview_ = true;
                Refresh();


                DialogResult result = DialogResult.No;
                AskDialog ask = null;
                Widget_.Visible = false;

                // Preview is now on - the widget is on and displays are in the preferred state.
                using (ask = new AskDialog(BezelGapsExists() ? StringHolder_.lblAskCorrectBezelPatterns.Text : StringHolder_.lblAskCorrectBezelPatterns.Text + Environment.NewLine + StringHolder_.lblWarnNoBezels.Text, StringHolder_.lblBezelCompensation.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, GetDisplayCenter(CurrentDisplayCell_)))
                {
                    result = ask.ShowDialog(this);
                }
                ask = null;

                // Yes raises Done without moving on and without flagging the current display.
                if (DialogResult.Yes == result) // Quit
                {
                    OnDone();
                    return;
                }
                else // Keep on going - need to bring back the widget to control size, ect.
                {
                    Widget_.Visible = true;
                    Preview_ = false;
                    IdenticalDisplays_ = false; // Go on to the next mode.
                }
            }


            Cell oldDisplayCell = CurrentDisplayCell_;

            // The old display is flagged before the search so GetNextDisplay skips it. When that
            // display is the top-right corner or closes the last row, this also realigns the rest
            // of that column or row.
            if (Order.Forward == direction)
                SetDisplayConfigured(oldDisplayCell, true);

            // Move to the next display based on "order".
            // 'true' argument is about skipping the display which is configured already.
            CurrentDisplayCell_ = GetNextDisplay(CurrentDisplayCell_, direction, true);

            // If the walk yields the same cell, nothing is redrawn and no event is raised.
            if (CurrentDisplayCell_ != oldDisplayCell)
            {
                // Can't go there - remain on the old place.
                if (Cell.Empty == CurrentDisplayCell_)
                {
                    // At the end of a forward walk the user stays on the last display, which keeps
                    // its configured flag. ConfigureWidget then offers Finish, because no forward
                    // target remains.
                    CurrentDisplayCell_ = oldDisplayCell;
                    ConfigureWidget(true); // Showing widget in the center for restoring purposes.
                    return;
                }

                // When we are moving back - reset the configured flag of the current display to allow re-configuring.
                if (Order.Back == direction)
                    SetDisplayConfigured(CurrentDisplayCell_, false);

                SetDisplayOffsetRange(CurrentDisplayCell_, true); // Newly set position may be farther than before so OffsetRange should be recalculated.

                ConfigureWidget(true);

                Refresh();

                OnCurrentDisplayChanged(oldDisplayCell, CurrentDisplayCell_);

                if (oldDisplayCell != Cell.Empty && CurrentDisplayCell_ != Cell.Empty)
                {
                    // Keeps the cursor at the same spot relative to its display. Moving from a
                    // display at X 0 to one at X 1940 shifts the cursor 1940 pixels right.
                    DisplayItem oldDisp = DisplayItems_[oldDisplayCell.Row, oldDisplayCell.Col];
                    DisplayItem newDisp = DisplayItems_[CurrentDisplayCell_.Row, CurrentDisplayCell_.Col];

                    // Do it only when old position was "close" to the current; otherwise, the user may have pointed to a far away display intentionally and the last thing we need to do is to mess up with the cursor position.
                    if (oldDisp.CurrentRectangle.Contains(PointToClient(Cursor.Position)))
                        Cursor.Position += (newDisp.CurrentOffset - oldDisp.CurrentOffset);
                }
            }
        } // ChangeCurrentDisplay



        // Looks for a neighbor; actually, it's an interface method which reverts to the method using DisplayItem neighbor info - it returns a Cell object of the requested neighbor.
        // direction defines if to look for a next neighbor or for a previous one.
        // If 'skipConfigured' is 'true' then skips over configured displays and return Empty if all are configured.
        private Cell GetNextDisplay(Cell fromCell, Order direction, bool skipConfigured)
        {
            bool gotDisplay = false; // assume that no display is available.

            do
            {
                // An out-of-range start restarts a forward walk at [0,0] and ends a backward one.
                if (fromCell.Row < 0 || fromCell.Col < 0 || fromCell.Row >= Rows_ || fromCell.Col >= Cols_)
                    fromCell = (Order.Forward == direction) ? DisplayItems_[0, 0].Cell : Cell.Empty; // Handling incorrect input.
                else
                {
                    #region Adjustment for 1) ADM-279 - if a 2xN or 3xN grid then always remain in the second column; 2) BZ#35308 Screen gets locked

                    fromCell = (Order.Forward == direction) ? DisplayItems_[fromCell.Row, fromCell.Col].NextCell : DisplayItems_[fromCell.Row, fromCell.Col].PrevCell;

                    // These two cuts end the forward walk early. In a 2x2 grid the walk
                    // (0,0),(1,0),(0,1),(1,1) stops after (0,1). In a 3-row, 2-column grid the
                    // walk (0,0),(1,0),(0,1),(1,1),(2,1),(2,0) stops after (2,1). Only forward
                    // steps are cut.
                    if (Order.Forward == direction)
                    {
                        // testing whether '1,1' case needs to be taken out.
                        if (2 == Rows_ && 2 == Cols_ && 1 == fromCell.Row && 1 == fromCell.Col)
                            fromCell = Cell.Empty; // Enough of having trouble with endless loop.
 
                        // if two cols and three rows then - there will be alway a jump down to '2,0' - which doesn't have any bordering displays left at which it can be put.
                        if (3 == Rows_ && 2 == Cols_ && 2 == fromCell.Row && 0 == fromCell.Col)
                            fromCell = Cell.Empty; // Just to stop trouble with the 'configured' check - which can be at some point 'true' - and next pair of displays - which are displays 6 and 7 - are going to be non-cognizant - the display 7 will be out of limits.
                    }

                    #endregion
                }

                // nested if is less painful to understand the next statement (compare to ~5 '||' operators).
                if (skipConfigured && Cell.Empty != fromCell)
                {
                    // With skipConfigured, a forward walk passes over configured items and stops
                    // at the first unconfigured one. A backward walk passes over items that are
                    // not Configurable and stops at the first Configurable one. Reaching
                    // Cell.Empty always ends the loop.
                    if (Order.Forward != direction || DisplayItems_[fromCell.Row, fromCell.Col].Configured) // Continue scanning on condition.
                        gotDisplay = (
                                        (Order.Back == direction) ?
                                        DisplayItems_[fromCell.Row, fromCell.Col].Configurable :
                                        false
                                    ); // Reversing condition.
                    else
                        gotDisplay = true;
                }
                else
                    gotDisplay = true;
            }

            while (!gotDisplay);

            return fromCell;
        } // GetNextDisplay


        /// <summary>
        /// Sets the configured flag and, when the cell closes a column or row, realigns the rest of
        /// it. Cells outside the grid are ignored. Ranges of the affected items are recomputed even
        /// when the flag is cleared.
        /// </summary>
        private void SetDisplayConfigured(Cell cell, bool configured)
        {
            if (cell.Row >= 0 && cell.Row < Rows_ && cell.Col >= 0 && cell.Col < Cols_)
            {
                DisplayItem di = DisplayItems_[cell.Row, cell.Col];

                di.Configured = configured;

                // Set only when UseRequested_ applied the requested offset to this item; the
                // realigned items then get the same treatment.
                bool adjusted = false;
                

                // Adjusting display location if allowed.
                if (configured && UseRequested_ && di.CurrentRectangle != di.RequestedRectangle)
                {
                    di.CurrentOffsetX = di.RequestedOffsetX;
                    di.CurrentOffsetY = di.RequestedOffsetY;

                    bool offSurface = !(RectangleToClient(Bounds).Contains(di.CurrentRectangle));
                    OnDisplayConfigChanged(di.Cell, di.CurrentOffset, offSurface);
                    adjusted = true;
                }


                // NOTE that ROWS IS NOT A TYPO IN THIS COLUMN - CHECK IF IT'S '(rows,col)' LINE!!!!!!
                DisplayItem next = di; // Just an allocation; will be used lated depending on cell case.
                
                // Configuring the top-right corner brings every item below it in the last column
                // to the corner's requested X. With the corner at 5820 and an item below at 5800,
                // that item is moved Right by 20. The move still obeys that item's Min/Max range
                // and pushes anything it would overlap.
                if (cell.Row == 0 && cell.Col == Cols_ - 1)
                {
                    for (int rows = 1; rows < Rows_; rows++)
                    {
                        next = DisplayItems_[rows, Cols_ - 1];

                        if (configured && next.RequestedOffsetX != di.RequestedOffsetX)
                        {
                            int amount = next.RequestedOffsetX - di.RequestedOffsetX;
                            if (amount < 0) // othewise - the OffsetX for the displays at right will be off.
                                amount *= -1;

                            MoveDisplay(next.Cell, ((di.RequestedOffsetX > next.RequestedOffsetX) ? Direction.Right : Direction.Left), amount, false);

                            if (adjusted && next.CurrentRectangle != next.RequestedRectangle)
                            {
                                next.CurrentOffsetX = next.RequestedOffsetX;
                                next.CurrentOffsetY = next.RequestedOffsetY;

                                bool offSurface1 = !(RectangleToClient(Bounds).Contains(next.CurrentRectangle));
                                OnDisplayConfigChanged(next.Cell, next.CurrentOffset, offSurface1);
                            }
                        }

                        SetDisplayOffsetRange(next.Cell, true); // Adjusting offset range for the next display and for all displays in the last column.
                    } // for rows
                } //

                if (cell.Row == Rows_ - 1)
                {
                    if (Rows_ > 2 && cell.Col == Cols_ - 1 || Rows_ == 2 && cell.Col == 0) // This weird statement is making sure that we enter the internal if when we are within the grid.
                    {
                        // With more than two rows, the bottom-right item closes the last row and
                        // columns 0..Cols_-2 follow its Y. With two rows, (1,0) closes it and
                        // columns 1..Cols_-1 follow. The closing item itself is left out of the
                        // loop.
                        int start = ((Rows_ > 2) ? 0 : 1);
                        int end = ((Rows_ > 2) ? Cols_ - 1 : Cols_);

                        for (int cols = start; cols < end; cols++)
                        {
                            next = DisplayItems_[Rows_ - 1, cols];

                            if (configured && next.RequestedOffsetY != di.RequestedOffsetY)
                            {
                                int amount = next.RequestedOffsetY - di.RequestedOffsetY;
                                if (amount < 0) // othewise - the OffsetY for the displays above will be off.
                                    amount *= -1;

                                // Say during configuration for "cols == 0" offset of the current one (i) was increased (move "left"), it will need the above row to be shifted by the same amount.
                                MoveDisplay(next.Cell, ((di.RequestedOffsetY > next.RequestedOffsetY) ? Direction.Below : Direction.Above), amount, false);

                                if (adjusted && next.CurrentRectangle != next.RequestedRectangle)
                                {
                                    next.CurrentOffsetX = next.RequestedOffsetX;
                                    next.CurrentOffsetY = next.RequestedOffsetY;

                                    bool offSurface1 = !(RectangleToClient(Bounds).Contains(next.CurrentRectangle));
                                    OnDisplayConfigChanged(next.Cell, next.CurrentOffset, offSurface1);
                                }
                            }

                            SetDisplayOffsetRange(next.Cell, true); // Adjusting offset range for the next display and for all displays in the last row.
                        } // for cols
                    } // Internal if
                } // last row
            }
        } // SetDisplayConfigured.

        /// <summary>
        /// Shifts a display's requested location by amount toward dir, and drops the move silently
        /// if it leaves the item's Min/Max range. Any other item the new rectangle would overlap is
        /// pushed the same way by the overlap size, recursively and without repaint. Moving right
        /// by 10 into a neighbour that starts at the old right edge pushes it 10 right, if that
        /// neighbour's range allows.
        /// </summary>
        private void MoveDisplay(Cell cell, Direction dir, int amount, bool redraw)
        {

            if (dir != Direction.None)
            {
                DisplayItem di = DisplayItems_[cell.Row, cell.Col];

                int deltaX = ((Direction.Left == dir) ? -1 * amount : ((Direction.Right == dir) ? amount : 0));
                int deltaY = ((Direction.Above == dir) ? -1 * amount : ((Direction.Below == dir) ? amount : 0));

                // Starts from the requested location, so repeated presses accumulate on the
                // requested offset even while the current one lags behind.
                Point newOffset = di.RequestedRectangle.Location;
                newOffset.Offset(deltaX, deltaY);

                if (newOffset.X >= di.MinOffsetX && newOffset.Y >= di.MinOffsetY && newOffset.X <= di.MaxOffsetX && newOffset.Y <= di.MaxOffsetY)
            {
                    Rectangle newRect = di.RequestedRectangle;
                    newRect.Offset(deltaX, deltaY);

                    DisplayItem item = null;

                    // Next.
                    for (int row = 0; row < Rows_; row++)
                    {
                        for (int col = 0; col < Cols_; col++)
                        {
                            item = DisplayItems_[row, col];

                            if (item != di)
                            {
                                if (item.RequestedRectangle.IntersectsWith(newRect))
                                {
                                    Rectangle intersect = Rectangle.Intersect(newRect, item.RequestedRectangle);
                                    MoveDisplay(item.Cell, dir, ((Direction.Left == dir || Direction.Right == dir) ? intersect.Width : intersect.Height), false);
                                }
                            }
                        } // col
                    } // row


                    // di - current one.


                    di.RequestedOffsetX = newOffset.X;
                    di.RequestedOffsetY = newOffset.Y;
                    // The range is recomputed at the new position with overlap tests, so the
                    // widget's enabled arrows can change after every step.
                    SetDisplayOffsetRange(di.Cell, true);


                    // When UseRequested_ is false, or the item is no longer Configurable, the
                    // current offset follows immediately and listeners get the change.
                    if (!UseRequested_ || !di.Configurable) // Setting request only if not allowed to
                    {
                        di.CurrentOffsetX = newOffset.X;
                        di.CurrentOffsetY = newOffset.Y;

                        bool offSurface = !(RectangleToClient(Bounds).Contains(di.CurrentRectangle));
                        OnDisplayConfigChanged(di.Cell, di.CurrentOffset, offSurface);
                    }


                    // Passed to ConfigureWidget as moveWidget; false leaves the widget where it is
                    // and only refreshes its visibility and buttons.
                    bool moveCursor = false;

                    // Updating widnow's location if needed.
                    if (cell == CurrentDisplayCell_)
                        ConfigureWidget(moveCursor);

                    if (redraw)
                        Refresh();

                    if (moveCursor && !UseRequested_)
                    {
                        if (di.CurrentRectangle.Contains(PointToClient(Cursor.Position)))
                            Cursor.Position += new Size(deltaX, deltaY);
                    }
                }

            }
        } // MoveDisplay


        // This method returns the center of a display in the coordinate system that is based on the whole bounds of all displays/view - not on the 'normalized' one.
        private Point GetDisplayCenter(Cell cell) // This is for placing an AskDialog window above it.
        {
            if (cell.Row < 0 || cell.Row >= Rows_ || cell.Col < 0 || cell.Col >= Cols_)
                LogMessages.ReportErrorAndThrowException("Asked cell is outside the grid definition."); // Internal issue, never should happen.


            Point pt;
            DisplayItem di = DisplayItems_[cell.Row, cell.Col];
            pt = di.CurrentRectangle.Location;
            pt.X += di.CurrentRectangle.Width / 2; // .. to make it the center of a display.
            pt.Y += di.CurrentRectangle.Height / 2; // .. to make it the center of a display.

            // The centre is taken in client coordinates and converted for the dialog. A display at
            // (1920, 0) sized 1920x1080 gives client (2880, 540) before conversion.
            pt = PointToScreen(pt);

            return pt;
        } // GetDisplayCenter


        /// <summary>
        /// Returns false only when the current layout is packed edge to edge from the origin: first
        /// row at top 0, first column at left 0, each top equal to the Bottom above and each left
        /// equal to the Right to the left. Right and Bottom are exclusive, so a 1920-wide display
        /// at 0 is flush with a neighbour at 1920, while one at 1950 counts as a 30-pixel gap.
        /// </summary>
        private bool BezelGapsExists()
        {
            // Horizontal edges.
            bool status = false;

            for (int row = 0; row < Rows_; row++)
            {
                for (int col = 0; col < Cols_; col++)
                {
                    DisplayItem di = DisplayItems_[row, col];

                    if (0 == row)
                    {
                        if (0 != di.CurrentRectangle.Top)
                        {
                            status = true;
                            break;
                        }

                    } // First row.

                    if (row > 0 && DisplayItems_[row - 1, col] != null)
                    {
                        DisplayItem di1 = DisplayItems_[row - 1, col];

                        if (di.CurrentRectangle.Top != di1.CurrentRectangle.Bottom)
                        {
                            status = true;
                            break;
                        }
                
                    } // two below above grid.

                    if (0 == col)
                    {
                        if (0 == di.CurrentRectangle.Left)
                            continue; // Next column.

                        status = true;
                        break;
                    }

                    if (col > 0 && DisplayItems_[row, col - 1] != null)
                    {
                        DisplayItem di2 = DisplayItems_[row, col - 1];

                        if (di.CurrentRectangle.Left != di2.CurrentRectangle.Right)
                        {
                            status = true;
                            break;
                        }

                    }

                } // col

                if (status)
                    break;
            } // row

            return status;
        } // BezelGapsExists



        /// <summary>
        /// Centres the widget on the current rectangle. An offset of (1940, 0), a 1920x1080 display
        /// and a 200x200 widget put it at (2800, 440).
        /// </summary>
        private void ConfigureWidget(bool moveWidget)
        {
            DisplayItem di = DisplayItems_[CurrentDisplayCell_.Row, CurrentDisplayCell_.Col];

            // Adjust widget's position - even including the off-surface case.
            if (moveWidget)
            {
                int xloc = di.CurrentRectangle.Width / 2 - Widget_.Width / 2 + di.CurrentOffsetX;
                int yloc = di.CurrentRectangle.Height / 2 - Widget_.Height / 2 + di.CurrentOffsetY;

                Widget_.Left = xloc;
                Widget_.Top = yloc;
            }


            // While Preview_ is on, the widget stays hidden.
            if (!Preview_)
            {
                Widget_.Visible = true; // Might be hidden during the off-surface case.
                Widget_.SetFocus();
            }


            // Setting buttons boundaries based on the available and permitted directions for movement which are determined by the case when another display is already fixed and so cannot be overwritten.
            BezelWidgetButtonType newButtons = BezelWidgetButtonType.Cancel | BezelWidgetButtonType.Help; // these are always available.

            if (di.ConfigurableToLeft)
                newButtons |= (ReverseButtons_ ? BezelWidgetButtonType.Right : BezelWidgetButtonType.Left);

            if (di.ConfigurableToRight)
                newButtons |= (ReverseButtons_ ? BezelWidgetButtonType.Left : BezelWidgetButtonType.Right);

            if (di.ConfigurableUp)
                newButtons |= (ReverseButtons_ ? BezelWidgetButtonType.Down : BezelWidgetButtonType.Up);

            if (di.ConfigurableDown)
                newButtons |= (ReverseButtons_ ? BezelWidgetButtonType.Up : BezelWidgetButtonType.Down);

            // Prev appears only if some earlier item is Configurable. Next appears if a later
            // unconfigured item is reachable; otherwise Finish takes its place.
            if
                (
                    Cell.Empty != GetNextDisplay(CurrentDisplayCell_, Order.Back, true) // some previous item is available.
                )
                newButtons |= BezelWidgetButtonType.Prev;

            newButtons |= (Cell.Empty != GetNextDisplay(CurrentDisplayCell_, Order.Forward, true) ? BezelWidgetButtonType.Next : BezelWidgetButtonType.Finish); // if there is no next - then finish.

            // Set the new buttons.
            Widget_.Buttons = newButtons;


        } // ConfigureWidget



        /// <summary>
        /// Each resource is created only if missing, so a repeated call allocates nothing new.
        /// </summary>
        private void CreateDrawResources()
        {
            if (CurrentGridPen_ == null)
                CurrentGridPen_ = new Pen(CurrentGridColor_);


            if (RequestedGridPen_ == null)
                RequestedGridPen_ = new Pen(RequestedGridColor_);


            if (GridFont_ == null)
                GridFont_ = new Font("Microsoft Sans Serif", (float)9.25, System.Drawing.FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));

            if (GridBrush_ == null)
                GridBrush_ = new SolidBrush(CurrentGridColor_);


            if (PatternBrush_ == null)
                PatternBrush_ = new SolidBrush(PatternColor_);
        }


        /// <summary>
        /// Fields are nulled after disposing, so a second call does nothing.
        /// </summary>
        private void DestroyDrawResources()
    {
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
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
    }


        private void DrawDisplay(DisplayItem display, System.Drawing.Graphics graphics)
        {
            try
            {
                // Current drawing.
                if (DisplayGrid_)
                {
                    graphics.DrawRectangle(CurrentGridPen_, display.CurrentRectangle);

                    // The red requested frame appears only where it differs from the current one.
                    if (display.CurrentRectangle != display.RequestedRectangle)
                        graphics.DrawRectangle(RequestedGridPen_, display.RequestedRectangle);
                }

                // Debug data.
                if (DebugData_)
                {
                    Rectangle rect = display.CurrentRectangle;
                    Rectangle req = display.RequestedRectangle;

                    // Right and Bottom are exclusive, hence the - 1 for inclusive ranges.
                    string s = display.Index + "    " + display.Cell +
                                " - " + (display.Configured ? "C" : "N") + "\n" +
                                "X: " + rect.Left + " ... " + (rect.Right - 1) + " " +
                                (rect != req ? " [" + req.Left + " ... " + (req.Right - 1) + "] " : " ") +
                                "(X Min Range: " + display.MinOffsetX + " ... " + display.MaxOffsetX + ")\n" +
                                "Y: " + rect.Top + " ... " + (rect.Bottom - 1) +
                                (rect != req ? " [" + req.Top + " ... " + (req.Bottom - 1) + "] " : " ") +
                                "(Y Min Range: " + display.MinOffsetY + " ... " + display.MaxOffsetY + ")";


                    graphics.DrawString(s, GridFont_, GridBrush_, display.CurrentOffsetX + 4, display.CurrentOffsetY + 4);
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        } // DrawDisplay


        private void DrawPatterns(DisplayItem display, System.Drawing.Graphics graphics)
        {
            try
            {

            Trace.Write("\n\nDraw patterns for Cell: " + display.Cell);

            int row = display.Cell.Row;
            int col = display.Cell.Col;

            Point[] points = new Point[] { Point.Empty, Point.Empty, Point.Empty };



            // TRIANGLE for with the right angle for the left display edge or for the edge of a display on the adjusting widget you see in the flash
            // one of the short cathetuses is 'oneCathetus_' and another's been calculated a few lines below -
            // for a specific hypotenuse, based on one cathetus, we need an angle between a hypotenuse and this cathetus: 60 deg -
            // divide opposite cathetus by adjacent cathetus to get tan and then simply multiply by the cathetus you have to get another cathetus.

            if (BezelCalibrationPatternStyle.None != display.PatternLeft)
            {
                // A left or upper triangle needs its neighbour on that side to be earlier in the
                // walk or configured; in preview every such triangle is drawn. Right and lower
                // triangles need the same of their neighbour and are never drawn in preview.
                if (Preview_ || (col > 0 && (DisplayItems_[row, col - 1].Index < display.Index || DisplayItems_[row, col - 1].Configured))) // also if skipped in the middle - which should not happen - ignore.
                {
                    Trace.Write("\nLeft pattern: " + display.PatternLeft);

                    if (display.Cell.Equals(CurrentDisplayCell_)) // need to attach this one to the widget.
                    {
                        points[2].X = Widget_.Left - display.PatternEdge.Width / 2; // Make it a bit off from the display edge - to make distinction noticeable.
                        points[2].Y = (Widget_.Top + Widget_.Bottom + oneCathetus_) / 2;
                    }
                    else
                    {
                        points[2].X = display.CurrentOffsetX + display.PatternEdge.Width / 2; // Make it a bit off from the display edge - to make distinction noticeable.
                        points[2].Y = (display.CurrentRectangle.Top + display.CurrentRectangle.Bottom + oneCathetus_) / 2;
                    }

                    // The right angle is at points[1]. The vertical leg is oneCathetus_, and the
                    // horizontal leg is oneCathetus_ * tan 60° running left, so the vertical
                    // extent is the display or widget centre plus or minus half a leg.
                    points[1].Y = points[2].Y;
                    points[1].X = points[2].X - (int)(oneCathetus_ * TanOtherAngle_);

                    points[0].X = points[1].X;
                    points[0].Y = points[1].Y - oneCathetus_;

                    graphics.FillPolygon(PatternBrush_, points);
                }
            }

            if (BezelCalibrationPatternStyle.None != display.PatternRight)
            {
                if (!Preview_ && col < Cols_ - 1) // if only one row of displays then last col items will remain intochaned - have only the default pattern.
                {
                    if (DisplayItems_[row, col + 1].Index < display.Index || DisplayItems_[row, col + 1].Configured) // skipped ones should get the default patterns.
                    {
                        Trace.Write("\nRight pattern: " + display.PatternRight);

                        if (display.Cell.Equals(CurrentDisplayCell_)) // need to attach this one to the widget.
                        {
                            points[0].X = Widget_.Right + display.PatternEdge.Width / 2; // Make it a bit off from the display edge - to make distinction noticeable.
                            points[0].Y = (Widget_.Top + Widget_.Bottom - oneCathetus_) / 2;
                        }
                        else
                        {
                            points[0].X = display.CurrentOffsetX + display.CurrentRectangle.Width - display.PatternEdge.Width / 2;
                            points[0].Y = (display.CurrentRectangle.Top + display.CurrentRectangle.Bottom - oneCathetus_) / 2;
                        }

                        points[1].X = points[0].X;
                        points[1].Y = points[0].Y + oneCathetus_;

                        points[2].Y = points[1].Y;
                        points[2].X = points[1].X + (int)(oneCathetus_ * TanOtherAngle_);

                        graphics.FillPolygon(PatternBrush_, points);
                    }
                }
            }

            if (BezelCalibrationPatternStyle.None != display.PatternAbove)
            {
                if (Preview_ || (row > 0 && (DisplayItems_[row - 1, col].Index < display.Index || DisplayItems_[row - 1, col].Configured))) // see the logic above about this check.
                {
                    Trace.Write("\nAbove pattern: " + display.PatternAbove);

                    if (display.Cell.Equals(CurrentDisplayCell_)) // need to attach this one to the widget.
                    {
                        points[1].Y = Widget_.Top - display.PatternEdge.Height / 2; // Make it a bit off from the display edge - to make distinction noticeable.
                        points[1].X = (Widget_.Left + Widget_.Right - oneCathetus_) / 2;
                    }
                    else
                    {
                        points[1].Y = display.CurrentOffsetY + display.PatternEdge.Height / 2;
                        points[1].X = (display.CurrentRectangle.Left + display.CurrentRectangle.Right - oneCathetus_) / 2;
                    }

                    points[0].X = points[1].X + oneCathetus_;
                    points[0].Y = points[1].Y;


                    points[2].X = points[1].X;
                    points[2].Y = points[1].Y - (int)(oneCathetus_ * TanOtherAngle_);

                    graphics.FillPolygon(PatternBrush_, points);
                }
            }

            if (BezelCalibrationPatternStyle.None != display.PatternBelow)
            {
                if (!Preview_ && row < Rows_ - 1) // if only one row of displays then last row items will remain intochaned - have only the default pattern.
                {
                    if (DisplayItems_[row + 1, col].Index < display.Index || DisplayItems_[row + 1, col].Configured) // see the logic above.
                    {
                        Trace.Write("\nBelow pattern: " + display.PatternBelow);

                        if (display.Cell.Equals(CurrentDisplayCell_)) // need to attach this one to the widget.
                        {
                            points[2].Y = Widget_.Bottom + display.PatternEdge.Height / 2;
                            points[2].X = (Widget_.Left + Widget_.Right - oneCathetus_) / 2; // Make it a bit off from the display edge - to make distinction noticeable.
                        }
                        else
                        {
                            points[2].Y = display.CurrentOffsetY + display.CurrentRectangle.Height - display.PatternEdge.Height / 2;
                            points[2].X = (display.CurrentRectangle.Left + display.CurrentRectangle.Right - oneCathetus_) / 2;
                        }

                        points[1].X = points[2].X;
                        points[1].Y = points[2].Y + (int)(oneCathetus_ * TanOtherAngle_);

                        points[0].X = points[1].X + oneCathetus_;
                        points[0].Y = points[1].Y;

                        graphics.FillPolygon(PatternBrush_, points);
                    }
                }
            }
            }
            catch (Exception)
            {
            }
        } // DrawPatterns


        // garbage collection.
        private void DestroyControls()
        {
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
        } // DestroyControls

        #endregion


        #region Overrides.

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);

            try
            {
                pe.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                for (int row = 0; row < Rows_; row++)
                {
                    for (int col = 0; col < Cols_; col++)
                    {
                        DrawDisplay(DisplayItems_[row, col], pe.Graphics);

                        // Frames and debug text are drawn for every display, but patterns only for
                        // the current one, or for all of them in preview.
                        if (Preview_ || DisplayItems_[row, col].Cell == CurrentDisplayCell_)
                            DrawPatterns(DisplayItems_[row, col], pe.Graphics);
                    }
                } // row
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

        } // OnPaint


        protected override void Dispose(bool disposing)
        {
            // One skip per cancelled close prompt; the flag is re-armed so a later Dispose
            // releases everything.
            if (!CanDispose_)
            {
                CanDispose_ = true; // Because, contrary to case ADM-876, the status has changed.
                return;
            }

            if (disposing && (components != null))
                components.Dispose();

            DestroyDrawResources();

            DestroyControls();

            base.Dispose(disposing);
        } // Dispose

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Borderless, top-most, without a taskbar entry and double-buffered to cover the surface;
        /// FormClosing turns a close into the save question.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BezelCalibrationControl));
            SuspendLayout();
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.Black;
            DoubleBuffered = true;
            ForeColor = SystemColors.ControlText;
            FormBorderStyle = FormBorderStyle.None;
            Name = "BezelCalibrationControl";
            ShowInTaskbar = false;
            TopMost = true;
            Shown += new EventHandler(this.BezelCalibrationControl_Shown);
            FormClosing += new FormClosingEventHandler(this.BezelCalibrationControl_FormClosing);
            ResumeLayout(false);
        }

        #endregion
    } // BezelCalibrationControl



}
