/*
 * Borderless black window placed by the caller. Activating it calls MakeCCCOnTop(true) on the UI
 * context, and moving the mouse over it calls SetFocusOnCCC. OnPaint runs the base painting first,
 * which raises the Paint event and its text handler. It then hands the rest of the drawing to the
 * SurfaceGrow object. Resizing invalidates the form so the whole of it is repainted.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    public sealed class BackgroundForm : Form
    {
        #region FIELDS
        private IDisplayManagerUIContext IDisplayManagerUIContext_;

        private SurfaceGrow myDrawSurface_;
        #endregion FIELDS

        #region CONSTRUCTORS
        public BackgroundForm(IDisplayManagerUIContext iDisplayManagerUIContext, SurfaceGrow mySurface)
        {
            IDisplayManagerUIContext_ = iDisplayManagerUIContext;
            myDrawSurface_ = mySurface;
            InitializeComponent();
            this.BackColor = Color.Black;
        }
        #endregion CONSTRUCTORS

        #region METHODS
        /// <summary>
        /// Draws through CreateGraphics instead of a paint event, so the output is lost at the next
        /// repaint. Example: on an 800x600 form, the left 400 pixels are filled black and a 420x240
        /// green block starts at x=400.
        /// </summary>
        public void DrawRectangleOnForm()
        {
            SolidBrush b = new SolidBrush(Color.Black);
            System.Drawing.Graphics g = CreateGraphics();
            g.FillRectangle(b, new Rectangle(0,0,Size.Width/2,Size.Height));
            b.Color = Color.Green;
            g.FillRectangle(b, new Rectangle(Size.Width/2 ,0, 420, 240));
            b.Dispose();
            g.Dispose();
        }

        private void OnFormActivated(object sender, EventArgs e)
        {
            IDisplayManagerUIContext_.MakeCCCOnTop(true);
        }

        private void SetFormCaption_Paint(object sender, PaintEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            // Draws the literal "Text" in 20-point Times New Roman inside the display rectangle on
            // every Paint event.
            g.DrawString("Text", new Font("Times New Roman", 20), new SolidBrush(Color.Black), this.DisplayRectangle);
        }

        private void SetFormCaption_Resize(object sender, EventArgs e)
        {
            // Invalidating after a resize makes size-dependent drawing run again for the whole
            // client area.
            this.Invalidate();
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            IDisplayManagerUIContext_.SetFocusOnCCC();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The Paint event, and with it the "Text" handler, fires inside base.OnPaint, so the
            // surface object draws last.
            base.OnPaint(e);
            myDrawSurface_.DrawRectangleOnForm();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion METHODS

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Sets up a borderless, manually positioned form with no minimize or maximize box and
        /// attaches the paint, activation, resize and mouse-move handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // BackgroundForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CausesValidation = false;
            this.ClientSize = new System.Drawing.Size(183, 176);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BackgroundForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.SetFormCaption_Paint);
            this.Activated += new EventHandler(this.OnFormActivated);
            this.Resize += new System.EventHandler(this.SetFormCaption_Resize);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);

            this.ResumeLayout(false);
        }
        #endregion Windows Form Designer generated code
    }
}
