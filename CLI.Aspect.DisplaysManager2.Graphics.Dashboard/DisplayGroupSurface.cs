using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    /// <summary>
    /// summary for DisplayGroupSurface
    /// </summary>
    internal class DisplayGroupSurface : UserControl 
    {
        #region Data
        private IDBForm IDBForm_;
        private IDisplayManagerCCAAContext DmCCAAContext_;
        private IDisplayManagerUIContext DmUIContext_;
        private StringHolder1 StringHolder_;
        private IContainer components;
        #endregion

        /// <summary>
        /// Constructor of DisplayGroupSurface.
        /// </summary>
        public DisplayGroupSurface()
        {
            /// Required for Windows Form Designer support
            InitializeComponent();                        

            /// Initialize IDBForm
            IDBForm_ = DBUI.IDBForm;            
        }

        /// <summary>
        /// Constructor of DisplayGroupSurface
        /// </summary>        
        /// <param name="dmCCAAContext_"></param>
        /// <param name="dmUIContext"></param>
        /// <param name="stringHolder_"></param>
        public DisplayGroupSurface(IDisplayManagerCCAAContext dmCCAAContext_, 
                                   IDisplayManagerUIContext dmUIContext,
                                   StringHolder1 stringHolder_) : this()
        {
            this.DmCCAAContext_ = dmCCAAContext_;
            this.DmUIContext_ = dmUIContext;
            this.StringHolder_ = stringHolder_;
        }

        /// <summary>
        /// Add a surface to the Control.
        /// </summary>
        /// <param name="surface"></param>
        internal void AddSurface(SurfaceGrow surface)
        {
            // Sized two pixels smaller than the parent in each direction. This reads Parent, so it
            // throws if the control has not been added to a parent yet.
            this.Size = new Size(this.Parent.Size.Width - 2, this.Parent.Size.Height - 2);
            this.Controls.Add(surface);
        }

        /// <summary>
        /// Shows the Surface selected by the user.
        /// </summary>
        /// <param name="surface"></param>
        internal void ShowSelectedSurface(Surface surface)
        {            
            // Layout is suspended so that moving, resizing and swapping the child produce a single
            // layout pass when ResumeLayout runs.
            this.SuspendLayout();

            surface.Location = new Point(0, 0);
            // The group is made two pixels smaller than the parent and the surface three, so the
            // surface sits one pixel inside the group's edge. Example: a 200x150 parent gives a
            // 198x148 group and a 197x147 surface.
            this.Size = new Size(this.Parent.Size.Width - 2, this.Parent.Size.Height - 2);
            surface.Size = new Size(this.Parent.Size.Width - 3, this.Parent.Size.Height - 3);

            // Only one surface is shown at a time. Clear takes the earlier surface out of the
            // control without disposing it, so whoever holds it still owns it.
            this.Controls.Clear();
            this.Controls.Add(surface);
            surface.Focus();

            this.ResumeLayout();
        }

        /// <summary>
        /// Shows the Surface selected by the user.
        /// </summary>
        /// <param name="surface"></param>
        internal void ShowSelectedSurfaceTest(Surface surface)
        {
            // This does the same as ShowSelectedSurface, step for step.
            this.SuspendLayout();

            surface.Location = new Point(0, 0);
            this.Size = new Size(this.Parent.Size.Width - 2, this.Parent.Size.Height - 2);
            surface.Size = new Size(this.Parent.Size.Width - 3, this.Parent.Size.Height - 3);

            this.Controls.Clear();
            this.Controls.Add(surface);
            surface.Focus();

            this.ResumeLayout();
        }

        /// <summary>
        /// Zoom the surface.
        /// </summary>
        /// <param name="obj"></param>
        private void ZoomSurface(object obj)
        {
            Image img2;
            Size sizeSurface;
            Surface surface;
            System.Drawing.Graphics grPrincipal;

            surface = obj as Surface;
            // The width and height are each halved with integer division, so a 101x75 surface
            // becomes 50x37.
            sizeSurface = new Size(surface.Size.Width / 2, surface.Size.Height / 2);
            surface.Size = sizeSurface;
     
            img2 = new Bitmap(surface.Width, surface.Height);
            grPrincipal = System.Drawing.Graphics.FromImage(img2);

            // Each pass draws the bitmap onto itself, offset by (i, 2i). Neither the bitmap nor
            // the Graphics is disposed or returned here.
            for (int i = 0; i < 10; i++)
            {
                grPrincipal.DrawImage(img2, i, 2 * i);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on an explicit Dispose. During finalization,
            // disposing is false.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(140, 140, 140);
            this.Margin = new Padding(0);
            this.Name = "DisplayGroupSurface";
            this.Size = new Size(142, 108);

            this.ResumeLayout(false);
        }
        #endregion
    };
}
