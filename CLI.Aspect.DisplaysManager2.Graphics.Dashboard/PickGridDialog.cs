/*
 * Lets the user choose one grid layout, columns by rows, from a list supplied by the caller, and
 * previews the chosen layout as a grid drawn below the combo box. The constructor fills the combo
 * box with one entry per grid and selects the first, which runs the selection handler. That
 * handler parses the columns and rows back out of the entry text into X, Y and SelectedGrid, then
 * invalidates the form so that OnPaint calls DrawGrid. DrawGrid sizes the cells from the drawing
 * area, measured once after layout, and from the angle passed in. OK closes with Yes, Cancel with
 * Cancel and Abort with Abort.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;

 namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
 {
     internal sealed class PickGridDialog : Form
     {
         /// <summary>
         /// Pixels subtracted from the drawing width in CalculateSpaceToDrawGrid.
         /// </summary>
         private const int SPACE = 1;

         /// <summary>
         /// Drawing area measured once in the constructor from control positions; DrawGrid fits the
         /// grid inside it and centres it there.
         /// </summary>
         private int           GridSpaceWidth;
         private int           GridSpaceHeight;
         private string        SelectedItem;


         private XY            SelectedGrid_;
         /// <summary>
         /// Column and row counts of the selected entry; they stay zero until the first selection
         /// is parsed.
         /// </summary>
         private int           X;
         private int           Y;

         List<XY>              ListOfPossibleGrids_;
         private Angle         Angle_;
         StringHolder1         StringHolder_;

         private IContainer    components;
         private ComboBox      comboBoxPickGrid;
         private Label         lblPickGrid;
         private Button        btnOK;
         private Button        btnCancel;

        #region Public

         internal PickGridDialog(List<XY> listOfPossibleGrids, Angle angle, StringHolder1 strHolder)
         {
            // Copied so that later changes to the caller's list do not alter the combo entries.
            this.ListOfPossibleGrids_ = new List<XY>(listOfPossibleGrids);
            this.Angle_ = angle;
            this.SelectedGrid_ = new XY();
            this.StringHolder_ = strHolder;

             // Init
             InitializeComponent();
             ResourceManager.ApplyResources( this);
             // Filling selects index 0, which runs the selection handler and sets X and Y; with an
             // empty list that assignment throws, the catch logs it, and X and Y stay zero.
             FillComboBoxPickGrid();
             // Reads control locations and the form size, so it must run after InitializeComponent
             // and after resources are applied.
             CalculateSpaceToDrawGrid();
         }

         /// <summary>
         /// Returns the object the selection handler updates with the last parsed columns and rows.
         /// </summary>
         internal XY SelectedGrid
         {
             get
             {
                 return SelectedGrid_;
             }
         }

         /// <summary>
         /// Lets code outside the dialog close it with an Abort result, distinct from the user's
         /// Cancel.
         /// </summary>
         public void Abort()
         {
            DialogResult = DialogResult.Abort;
             Close();
         }
        #endregion

        #region Events

        void comboBoxPickGrid_SelectedIndexChanged(object sender, EventArgs e) 
        {
            if (this.Disposing)
            {
                throw new ObjectDisposedException("PickGridDialog");
            }

            // Entry text has the form "N label (X x Y)"; for "6 L (3 x 2)", removing the first "("
            // and the first ")" gives "6 L 3 x 2", the token before "x" is 3 and the one after is
            // 2.
            SelectedItem = (string)comboBoxPickGrid.SelectedItem;

            int num = SelectedItem.IndexOf("(");
            if (-1 != num)
            {
                SelectedItem = SelectedItem.Remove(num, 1);
            }

            num = SelectedItem.IndexOf(")");
            if (-1 != num)
            {
                SelectedItem = SelectedItem.Remove(num, 1);
            }

            string[] temp = SelectedItem.Split(new char[] { ' ' });
            int idx = 0;
            foreach (string s in temp)
            {
                if (s.Equals("x"))
                {
                    break;
                }
                idx++;
            }
            X = Int32.Parse(temp[idx - 1]);
            Y = Int32.Parse(temp[idx + 1]);
            SelectedGrid_.X = X;
            SelectedGrid_.Y = Y;
            Invalidate(); // re-draw the selected grid format
        }

        void btnOK_Click(object sender, System.EventArgs e)
        {
            // Accepting returns Yes rather than OK, so callers must test for Yes.
            DialogResult = DialogResult.Yes;
            Close();
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void FillComboBoxPickGrid() 
        {
            if (comboBoxPickGrid == null) 
            {
                throw new ArgumentNullException("Null Parameters: ");
            }
            try 
            {
                comboBoxPickGrid.BeginUpdate();
                comboBoxPickGrid.Items.Clear();
                for (int idx = 0; idx < ListOfPossibleGrids_.Count; idx++)
                {
                    // A 3 x 2 grid becomes "6", the label text, then "(3 x 2)": the display count
                    // comes first, in the format the selection handler parses.
                    int totalDisplays = ListOfPossibleGrids_[idx].X * ListOfPossibleGrids_[idx].Y;
                    comboBoxPickGrid.Items.Add(string.Format("{0} " + StringHolder_.lblDisplays.Text.ToString() + " ({1} x {2})", totalDisplays.ToString(), ListOfPossibleGrids_[idx].X.ToString(), ListOfPossibleGrids_[idx].Y.ToString()));
                }
                comboBoxPickGrid.EndUpdate();
                comboBoxPickGrid.SelectedIndex = 0;
            } 
            catch (Exception ex) 
            {
                LogMessages.Exception(ex);
            }
        }
        #endregion

        void CalculateSpaceToDrawGrid() 
        {
            // Width is the form width minus the combo box's left offset on both sides and SPACE;
            // height is the gap between the combo box bottom and the OK button top, less 10.
            GridSpaceWidth  = Size.Width - comboBoxPickGrid.Location.X * 2 - SPACE;
            GridSpaceHeight = btnOK.Location.Y - (comboBoxPickGrid.Location.Y + comboBoxPickGrid.Size.Height) - 10;
        }

        void DrawGrid(PaintEventArgs e) 
        {
            try 
            {
                int gridLinesSpacingW = 0; // white dashed grid lines, spacing between
                int gridLinesSpacingH = 0;
                int gridSpaceWidth = 0; // actual space for drawing
                int gridSpaceHeight = 0;

                // Any exception from here on is caught below and logged, so a failing paint draws
                // nothing further.
                if (this.X == 0 || this.Y == 0) 
                {
                    LogMessages.ReportErrorAndThrowException("Invalid grid coordinates!");
                }

                if (this.X == 1 && this.Y == 1) 
                {
                    LogMessages.ReportErrorAndThrowException("Invalid grid coordinates!");
                }
                
                // for horizontal grids
                if (Angle_.Equals(Angle.DEGREES_0) || Angle_.Equals(Angle.DEGREES_180)) 
                {
                    if (X > Y) 
                    {
                        gridLinesSpacingW = GridSpaceWidth / (X + 1);
                        gridLinesSpacingH = gridLinesSpacingW - 25;
                    } 
                    else if (X <= Y) 
                    {
                        gridLinesSpacingH = GridSpaceHeight / Y;
                        gridLinesSpacingW = gridLinesSpacingH + 25;
                    }
                } 
                //for vertical grids
                else if (Angle_.Equals(Angle.DEGREES_270) || Angle_.Equals(Angle.DEGREES_90)) 
                {
                    // Cell height divides the height by Y, and the width is 15, 30 or 25 px less;
                    // height 150 with X=2, Y=3 gives H=50, W=25. Any other angle leaves both
                    // spacings at zero, so the rectangle is empty and the fill is skipped.
                    gridLinesSpacingH = GridSpaceHeight / Y;
                    if (Y >= 5)
                    {
                        gridLinesSpacingW = gridLinesSpacingH - 15;
                    } 
                    else if (X >= Y)
                    {
                        gridLinesSpacingW = gridLinesSpacingH - 30;
                    }
                    else
                    {
                        gridLinesSpacingW = gridLinesSpacingH - 25;
                    }
                }                

                // Either spacing that would overflow the drawing area falls back to the plain
                // division.
                if (gridLinesSpacingW * X > GridSpaceWidth) 
                {
                    gridLinesSpacingW = GridSpaceWidth / (X + 1);
                }

                if (gridLinesSpacingH * Y > GridSpaceHeight) 
                {
                    gridLinesSpacingH = GridSpaceHeight / Y;
                }

                gridSpaceWidth = gridLinesSpacingW * X;
                gridSpaceHeight = gridLinesSpacingH * Y;

                // Centres the grid: 225 x 100 inside 300 x 150 starts 37 px right and 25 px down,
                // offset from the combo box's left edge and from 5 px below its bottom.
                int gridLeftStartingX = (GridSpaceWidth - gridSpaceWidth) / 2;
                int gridLeftStartingY = (GridSpaceHeight - gridSpaceHeight) / 2;

                int gridLeftStartingPointX = comboBoxPickGrid.Location.X + gridLeftStartingX;
                int gridLeftStartingPointY = comboBoxPickGrid.Location.Y + comboBoxPickGrid.Size.Height + 5 + gridLeftStartingY;

                // useful for drawing
                e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                // first just some lines (horizontal & vertical)
                Pen pen = new Pen(Color.White, 1);
                pen.DashCap = System.Drawing.Drawing2D.DashCap.Round;
                pen.DashPattern = new float[] { 2, 1 };

                // draw the blue rectangle
                Rectangle blueRect = new Rectangle(gridLeftStartingPointX, gridLeftStartingPointY, gridSpaceWidth, gridSpaceHeight);
                // One pixel larger on every side, for the dark outer outline.
                Rectangle smallBlueRect = new Rectangle((gridLeftStartingPointX - 1), (gridLeftStartingPointY - 1), gridSpaceWidth + 2, gridSpaceHeight + 2);

                Pen whitePen = new Pen(new SolidBrush(Color.White), 1);

                e.Graphics.DrawRectangle(whitePen, blueRect);

                // LinearGradientBrush rejects a rectangle with zero width or height, hence the
                // guard.
                if (blueRect.Width != 0 && blueRect.Height != 0)
                {
                    // Alpha comes from DesktopOpacity_; a value of 1.0 gives a fully opaque 255.
                    Brush br = new System.Drawing.Drawing2D.LinearGradientBrush(blueRect, Color.FromArgb((int)(255 * DesktopOpacity_), 129, 148, 197), Color.FromArgb((int)(255 * DesktopOpacity_), 57, 81, 142), 0f, false);
                    e.Graphics.FillRectangle(br, blueRect);
                }

                int inRectSpace = 4;
                int penWidth = 1;

                // Inset by inRectSpace - penWidth = 3 px on each side, just inside the 4 px light
                // border drawn next.
                Rectangle nextBlueInnerRect = new Rectangle(blueRect.X + inRectSpace - penWidth,
                        blueRect.Y + inRectSpace - penWidth,
                        blueRect.Width - ((inRectSpace - penWidth) * 2),
                        blueRect.Height - ((inRectSpace - penWidth) * 2));

                e.Graphics.DrawRectangle(new Pen(new SolidBrush(Color.FromArgb(188, 233, 247)), inRectSpace), blueRect);
                e.Graphics.DrawRectangle(new Pen(new SolidBrush(Color.FromArgb(21, 109, 168)), penWidth), smallBlueRect);
                e.Graphics.DrawRectangle(new Pen(new SolidBrush(Color.FromArgb(21, 109, 168)), penWidth), nextBlueInnerRect);

                // Divider lines stop 3 px short of each edge so they stay inside the border; X
                // columns need X-1 vertical lines and Y rows need Y-1 horizontal ones.
                int newSpacing = inRectSpace - penWidth;
                for (int i = 1; i < X; i++) 
                {
                    e.Graphics.DrawLine(pen, new Point(gridLeftStartingPointX + i * gridLinesSpacingW, gridLeftStartingPointY + newSpacing), new Point(gridLeftStartingPointX + i * gridLinesSpacingW, gridLeftStartingPointY + gridSpaceHeight - newSpacing));
                }
                for (int i = 1; i < Y; i++) 
                {
                    e.Graphics.DrawLine(pen, new Point(gridLeftStartingPointX + newSpacing, gridLeftStartingPointY + i * gridLinesSpacingH), new Point(gridLeftStartingPointX + gridSpaceWidth - newSpacing, gridLeftStartingPointY + i * gridLinesSpacingH));
                }
                pen.Dispose();

            }
            catch (Exception ex) 
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Base painting runs first so the grid preview is drawn over the form background.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) 
        {
            base.OnPaint(e); // General painting
            DrawGrid(e);  // Custom painting on form
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PickGridDialog));
            this.comboBoxPickGrid = new ComboBox();
            this.lblPickGrid = new Label();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // comboBoxPickGrid
            // 
            this.comboBoxPickGrid.BackColor = Color.WhiteSmoke;
            this.comboBoxPickGrid.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxPickGrid.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxPickGrid, "comboBoxPickGrid");
            this.comboBoxPickGrid.Name = "comboBoxPickGrid";
            this.comboBoxPickGrid.SelectedIndexChanged += new EventHandler(this.comboBoxPickGrid_SelectedIndexChanged);
            // 
            // lblPickGrid
            // 
            resources.ApplyResources(this.lblPickGrid, "lblPickGrid");
            this.lblPickGrid.Name = "lblPickGrid";
            // 
            // btnOK
            // 
            this.btnOK.BackColor = Color.WhiteSmoke;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = Color.WhiteSmoke;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // PickGridDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.ControlLight;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblPickGrid);
            this.Controls.Add(this.comboBoxPickGrid);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PickGridDialog";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Scales the gradient's alpha in DrawGrid; nothing in this class changes it.
        /// </summary>
        private float DesktopOpacity_ = 1.0f;

     }
 }
