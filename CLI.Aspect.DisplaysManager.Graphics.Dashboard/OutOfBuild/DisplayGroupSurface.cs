/*
 * Hosts dashboard surfaces in a gray WinForms user control that fills its parent minus a small
 * border. Construction runs the designer setup and then reads the shared dashboard form. The
 * three-argument constructor also stores the display manager contexts and the string holder.
 * AddSurface appends a surface and leaves existing children in place. ShowSelectedSurface clears
 * every child first, so only the given surface remains, placed at the origin and focused. Both
 * methods read Parent, so the control must already be parented when they are called.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation.Client.Surface;
using VELVIVEX.CLI.Foundation.Core;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
    internal class DisplayGroupSurface : UserControl
    {
        IDBForm IDBForm_;
        IDisplayManagerCCAAContext DmCCAAContext_;
        IDisplayManagerUIContext DmUIContext_;
        StringHolder1 StringHolder_;
        IContainer components;

        public DisplayGroupSurface()
            : base()
        {
            InitializeComponent();
            IDBForm_ = DBUI.IDBForm;
        }

        /// <summary>
        /// Chains to the parameterless constructor, so designer setup and the form lookup finish
        /// before the contexts are stored.
        /// </summary>
        public DisplayGroupSurface(IDisplayManagerCCAAContext dmCCAAContext_, IDisplayManagerUIContext dmUIContext, StringHolder1 stringHolder_) : this()
        {
            this.DmCCAAContext_ = dmCCAAContext_;
            this.DmUIContext_ = dmUIContext;
            this.StringHolder_ = stringHolder_;
        }

        internal void AddSurface(SurfaceGrow surface)
        {
            // Leaves a 2-pixel margin on each dimension: an 800x600 parent gives a 798x598
            // control.
            Size = new Size(Parent.Size.Width - 2, Parent.Size.Height - 2);
            Controls.Add(surface);
        }
        internal void ShowSelectedSurface(Surface surface)
        {
            // Layout is suspended so the move, resize, clear and add are applied in a single
            // layout pass.
            SuspendLayout();

            surface.Location = new Point(0, 0);
            Size = new Size(Parent.Size.Width - 2, Parent.Size.Height - 2);
            // The surface is one pixel smaller than this control in each dimension, e.g. 797x597
            // inside a 798x598 control.
            surface.Size = new Size(Parent.Size.Width - 3, Parent.Size.Height - 3);
            Controls.Clear();
            Controls.Add(surface);
            surface.Focus();
            
            ResumeLayout();
        }

        /// <summary>
        /// Performs the same steps as ShowSelectedSurface.
        /// </summary>
        internal void ShowSelectedSurfaceTest(Surface surface)
        {
            SuspendLayout();

            surface.Location = new Point(0, 0);
            Size = new Size(Parent.Size.Width - 2, Parent.Size.Height - 2);
            surface.Size = new Size(Parent.Size.Width - 3, Parent.Size.Height - 3);
            Controls.Clear();
            Controls.Add(surface);
            surface.Focus();
            ResumeLayout();
        }



        /// <summary>
        /// Expects obj to be a Surface, because the as-cast yields null otherwise. Halves the
        /// surface size with integer division, e.g. 401x300 becomes 200x150. It then draws a bitmap
        /// of that new size onto its own graphics ten times, at offsets (i, 2i).
        /// </summary>
        private void ZoomSurface(Object obj)
        {
            var surface = obj as Surface;
            surface.Size = new Size(surface.Size.Width/2, surface.Size.Height/2);
            var image = new Bitmap(surface.Width, surface.Height);
            var graphics = System.Drawing.Graphics.FromImage(image);


            for (var i = 0; i < 10; i++)
            {
                graphics.DrawImage(image, i,2*i);
            }
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the designer defaults; the 142x108 size holds only until AddSurface or
        /// ShowSelectedSurface resizes the control to its parent.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(140, 140, 140);
            Margin = new Padding(0);
            Name = "DisplayGroupSurface";
            Size = new Size(142, 108);

            ResumeLayout(false);
        }

    }
}
