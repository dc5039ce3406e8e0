/*
 * Lets the user pick one grid layout from a list of column-by-row pairs and shows a preview of it.
 * The constructor copies the list, fills the combo box with one text entry per layout and selects
 * the first entry, which runs the selection handler. That handler reads the columns and rows back
 * out of the entry text into X, Y and SelectedGrid_, then calls Invalidate. OnPaint then draws the
 * grid scaled into the space that CalculateSpaceToDrawGrid measured between the combo box and the
 * OK button. OK closes the dialog with DialogResult.Yes, Cancel with Cancel and Abort with Abort.
 */
#region Using Statements

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;
using System.Drawing.Drawing2D;

#endregion

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    internal sealed class PickGridDialog : Form
    {
        /// <summary>
        /// Extra pixel taken off the preview width in CalculateSpaceToDrawGrid.
        /// </summary>
        private const int SPACE = 1;

        /// <summary>
        /// Pixel size of the preview area, set once in the constructor and read by DrawGrid on
        /// every paint.
        /// </summary>
        private int GridSpaceWidth;
        private int GridSpaceHeight;
        /// <summary>
        /// Text of the current combo box entry with its parentheses removed, ready to split into
        /// words.
        /// </summary>
        private string SelectedItem;
        /// <summary>
        /// Columns and rows of the selected entry; both stay 0 until an entry has been parsed.
        /// </summary>
        private int X, Y;
        
        private List<XY> ListOfPossibleGrids_;
        /// <summary>
        /// Scales the alpha of both gradient colours, so 1.0 gives an alpha of 255.
        /// </summary>
        private float DesktopOpacity_ = 1.0f;
        private Angle Angle_;
        private StringHolder1 StringHolder_;
        
        /// <summary>
        /// The same object is returned by SelectedGrid and overwritten on each selection change, so
        /// a caller holding it sees later picks.
        /// </summary>
        private XY SelectedGrid_;

        private IContainer components;
        private ComboBox comboBoxPickGrid;
        private Label lblPickGrid;
        private Button btnOK;
        private Button btnCancel;

        internal PickGridDialog(List<XY> listOfPossibleGrids, Angle angle, StringHolder1 strHolder)
        {
            // Copying the list means that adding or removing items in the caller's list afterwards
            // does not change the dialog's entries.
            ListOfPossibleGrids_ = new List<XY>(listOfPossibleGrids);
            Angle_ = angle;
            SelectedGrid_ = new XY();
            StringHolder_ = strHolder;
            // InitializeComponent must come first because filling the combo box and measuring the
            // space both use its controls.
            InitializeComponent();
            ResourceManager.ApplyResources(this);            
            FillComboBoxPickGrid();
            CalculateSpaceToDrawGrid();
        }

        internal XY SelectedGrid
        {
            get
            {
                return SelectedGrid_;
            }
        }

        public void Abort()
        {
            DialogResult = DialogResult.Abort;
            Close();
        }

        private void comboBoxPickGrid_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.Disposing) { throw new ObjectDisposedException("PickGridDialog"); }
            
            // Example: "6 Displays (3 x 2)" loses its parentheses to become "6 Displays 3 x 2".
            // Splitting on spaces and finding the "x" word gives X = 3 from the word before it and
            // Y = 2 from the word after. This works however many words the label text has.
            SelectedItem = (string)comboBoxPickGrid.SelectedItem;
            
            // Only the first "(" and the first ")" are removed.
            int indexOfParenthesis = SelectedItem.IndexOf("(");
            
            if (-1 != indexOfParenthesis)
            {
                SelectedItem = SelectedItem.Remove(indexOfParenthesis, 1);
            }
            
            indexOfParenthesis = SelectedItem.IndexOf(")");
            
            if (-1 != indexOfParenthesis)
            {
                SelectedItem = SelectedItem.Remove(indexOfParenthesis, 1);
            }

            string[] splittedString = SelectedItem.Split(' ');

            int i = 0;

            foreach (string element in splittedString)
            {
                if (element.Equals("x"))
                {
                    break;
                }

                i++;
            }

            X = int.Parse(splittedString[i - 1]);
            Y = int.Parse(splittedString[i + 1]);

            SelectedGrid_.X = X;
            SelectedGrid_.Y = Y;
            
            // Redraws the preview for the new grid.
            Invalidate();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // OK reports Yes rather than OK, so callers must test for Yes.
            DialogResult = DialogResult.Yes;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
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
                for (int i = 0; i < ListOfPossibleGrids_.Count; i++)
                {
                    // Each entry is "<cells> <label> (<X> x <Y>)", for example X = 3, Y = 2 gives
                    // "6 <label> (3 x 2)". The selection handler parses this format, so the two
                    // must change together.
                    comboBoxPickGrid.Items.Add(string.Format("{0} " + StringHolder_.lblDisplays.Text.ToString() + " ({1} x {2})", (ListOfPossibleGrids_[i].X * ListOfPossibleGrids_[i].Y).ToString(), ListOfPossibleGrids_[i].X.ToString(), ListOfPossibleGrids_[i].Y.ToString()));
                }
                comboBoxPickGrid.EndUpdate();
                // Moving the selection from none to index 0 raises SelectedIndexChanged, which
                // sets X, Y and SelectedGrid_ before the dialog is shown. An empty list makes this
                // assignment throw; the catch logs it and X and Y stay 0.
                comboBoxPickGrid.SelectedIndex = 0;
                
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        private void CalculateSpaceToDrawGrid()
        {
            // Width is the form width less the combo box's left offset on both sides and SPACE.
            // Height is the gap between the combo box bottom and the OK button top, less 10.
            GridSpaceWidth = this.Size.Width - comboBoxPickGrid.Location.X * 2 - SPACE;
            GridSpaceHeight = (btnOK.Location.Y - (comboBoxPickGrid.Location.Y + comboBoxPickGrid.Size.Height)) - 10;
        }

        private void DrawGrid(PaintEventArgs e)
        {
            try
            {
                // A grid with a zero dimension, or a single 1 x 1 cell, is reported as an error
                // through the logger.
                if (X == 0 || Y == 0)
                {
                    LogMessages.ReportErrorAndThrowException("Invalid grid coordinates!");
                }

                if (X == 1 && Y == 1)
                {
                    LogMessages.ReportErrorAndThrowException("Invalid grid coordinates!");
                }

                int _GridWidth = 0, _GridHeight = 0, _width = 0, _height = 0;

                // At 0 or 180 degrees a wide grid divides the width among X + 1 cells and makes
                // each cell 25 px shorter than it is wide. Otherwise each cell takes a 1/Y share
                // of the height and is 25 px wider than it is tall. Example: width 300, X = 3, Y =
                // 2 gives cells 75 wide and 50 high.
                if (Angle_.Equals(Angle._0) || Angle_.Equals(Angle._180))
                {
                    if (X > Y)
                    {
                        _GridWidth = GridSpaceWidth / (X + 1);
                        _GridHeight = _GridWidth - 25;
                    }
                    else if (X <= Y)
                    {
                        _GridHeight = GridSpaceHeight / Y;
                        _GridWidth = _GridHeight + 25;
                    }
                }
                else if (Angle_.Equals(Angle._270) || Angle_.Equals(Angle._90))
                {
                    _GridHeight = GridSpaceHeight / Y;
                    if (Y >= 5)
                    {
                        _GridWidth = _GridHeight - 15;
                    }
                    else if (X >= Y)
                    {
                        _GridWidth = _GridHeight - 30;
                    }
                    else
                    {
                        _GridWidth = _GridHeight - 25;
                    }
                }

                // If the grid would still overflow the preview area, the cell size is clamped to
                // fit.
                if (_GridWidth * X > GridSpaceWidth)
                {
                    _GridWidth = GridSpaceWidth / (X + 1);
                }

                if (_GridHeight * Y > GridSpaceHeight)
                {
                    _GridHeight = GridSpaceHeight / Y;
                }

                _width = _GridWidth * X;
                _height = _GridHeight * Y;

                // Half of the unused space on each side centres the grid; the 5 px keeps it clear
                // of the combo box.
                int _xMargin = (GridSpaceWidth - _width) / 2;
                int _yMargin = (GridSpaceHeight - _height) / 2;

                int x = comboBoxPickGrid.Location.X + _xMargin;
                int y = (comboBoxPickGrid.Location.Y + comboBoxPickGrid.Size.Height + 5) + _yMargin;

                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

                Pen pen1 = new Pen(Color.White, 1.0f);
                pen1.DashCap = DashCap.Round;
                pen1.DashPattern = new float[] { 2.0F, 1.0F };
                Rectangle rectSpace = new Rectangle(x, y, _width, _height);
                Rectangle rectBorder = new Rectangle(x - 1, y - 1, _width + 2, _height + 2);
                e.Graphics.DrawRectangle(new Pen(new SolidBrush(Color.White), 1.0f), rectSpace);

                Brush brushSpace;

                // A LinearGradientBrush cannot be built on a zero-sized rectangle, so the fill is
                // skipped in that case.
                if (rectSpace.Width != 0 && rectSpace.Height != 0)
                {
                    brushSpace = new LinearGradientBrush(rectSpace, Color.FromArgb((int)(255.0F * DesktopOpacity_), 129, 148, 197), Color.FromArgb((int)(255.0F * DesktopOpacity_), 57, 81, 142), 0, false);
                    e.Graphics.FillRectangle(brushSpace, rectSpace);
                }

                int borderWidth = 4;
                int borderPenWidth = 1;
                // Inset by borderWidth - borderPenWidth (3 px) on each side, so the thin line sits
                // on the inner edge of the 4 px border.
                Rectangle innerRectBorder = new Rectangle(rectSpace.X + borderWidth - borderPenWidth, rectSpace.Y + borderWidth - borderPenWidth, rectSpace.Width - (borderWidth - borderPenWidth) * 2, rectSpace.Height - (borderWidth - borderPenWidth) * 2);
                e.Graphics.DrawRectangle(new Pen(new SolidBrush(Color.FromArgb(188, 233, 247)), borderWidth), rectSpace);
                e.Graphics.DrawRectangle(new Pen(new SolidBrush(Color.FromArgb(21, 109, 168)), borderPenWidth), rectBorder);
                e.Graphics.DrawRectangle(new Pen(new SolidBrush(Color.FromArgb(21, 109, 168)), borderPenWidth), innerRectBorder);

                int borderWidthSpace = borderWidth - borderPenWidth;

                // One dashed line at each internal cell boundary (X - 1 vertical, then Y - 1
                // horizontal), stopping 3 px short of the edges so it ends at the inner border.
                for (int row = 1; row < X; row++)
                {
                    e.Graphics.DrawLine(pen1, new Point(x + row * _GridWidth, y + borderWidthSpace), new Point(x + row * _GridWidth, y + _height - borderWidthSpace));
                }

                for (int column = 1; column < Y; column++)
                {
                    e.Graphics.DrawLine(pen1, new Point(x + borderWidthSpace, y + column * _GridHeight), new Point(x + _width - borderWidthSpace, y + column * _GridHeight));
                }

                pen1.Dispose();
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The base call runs any Paint handlers first, so the preview is drawn on top.
            base.OnPaint(e);
            DrawGrid(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
    }
}
