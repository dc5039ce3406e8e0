/*
 * A gray WinForms panel that hosts display surfaces inside a parent container and sizes itself two
 * pixels smaller than that parent each time a surface is added or shown. AddSurface adds a surface
 * next to any already present. ShowSelectedSurface instead replaces every child with one surface
 * at the origin and gives it focus. Both read Parent.Size, so the control must already have a
 * parent before either is called. The context objects and string holder passed to the second
 * constructor are only stored.
 */
namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
    using VELVIVEX.CLI.Caste.Graphics.Shared;
    using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
    using VELVIVEX.CLI.Component.Dashboard.Shared;
    using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    internal class DisplayGroupSurface : UserControl
    {
        private IContainer components;
        private IDBForm IDBForm_;
        private IDisplayManagerCCAAContext DmCCAAContext_;
        private IDisplayManagerUIContext DmUIContext_;
        private VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.StringHolder1 StringHolder_;

        public DisplayGroupSurface()
        {
            this.InitializeComponent();
            // Read once from the static DBUI.IDBForm during construction, so the field keeps
            // whatever object that property returned at that moment.
            this.IDBForm_ = DBUI.IDBForm;
        }

        /// <summary>
        /// Chains to the parameterless constructor, so InitializeComponent runs and IDBForm_ is set
        /// before the three context fields are assigned.
        /// </summary>
        public DisplayGroupSurface(IDisplayManagerCCAAContext dmCCAAContext_, IDisplayManagerUIContext dmUIContext, VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.StringHolder1 stringHolder_)
            : this()
        {
            this.DmCCAAContext_ = dmCCAAContext_;
            this.DmUIContext_ = dmUIContext;
            this.StringHolder_ = stringHolder_;
        }

        internal void AddSurface(SurfaceGrow surface)
        {
            // Example: a 144x110 parent gives 142x108, the designer default size. Existing
            // children stay, and the new surface is added after them without its size or location
            // being set.
            base.Size = new Size(base.Parent.Size.Width - 2, base.Parent.Size.Height - 2);
            base.Controls.Add(surface);
        }

        internal void ShowSelectedSurface(Surface surface)
        {
            // Layout is suspended so the resizes, the clear and the add are applied in one pass at
            // ResumeLayout.
            base.SuspendLayout();
            surface.Location = new Point(0, 0);
            base.Size = new Size(base.Parent.Size.Width - 2, base.Parent.Size.Height - 2);
            // The surface is one pixel smaller than this control in each dimension: a 144x110
            // parent gives a 142x108 control and a 141x107 surface.
            surface.Size = new Size(base.Parent.Size.Width - 3, base.Parent.Size.Height - 3);
            // Clear detaches every earlier surface without disposing it, which leaves the selected
            // one as the only child.
            base.Controls.Clear();
            base.Controls.Add(surface);
            surface.Focus();
            base.ResumeLayout();
        }

        internal void ShowSelectedSurfaceTest(Surface surface)
        {
            base.SuspendLayout();
            surface.Location = new Point(0, 0);
            base.Size = new Size(base.Parent.Size.Width - 2, base.Parent.Size.Height - 2);
            surface.Size = new Size(base.Parent.Size.Width - 3, base.Parent.Size.Height - 3);
            base.Controls.Clear();
            base.Controls.Add(surface);
            surface.Focus();
            base.ResumeLayout();
        }

        private void ZoomSurface(object obj)
        {
            Surface sf = obj as Surface;
            Size newSize = new Size(sf.Size.Width / 2, sf.Size.Height / 2);
            int increment = 10;
            sf.Size = newSize;
            Image offScreenBmp = new Bitmap(sf.Width, sf.Height);
            Graphics offScreenDC = Graphics.FromImage(offScreenBmp);
            for (int i = 0; i < increment; i++)
            {
                offScreenDC.DrawImage(offScreenBmp, i, 2 * i);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(140, 140, 140);
            this.Margin = new Padding(0);
            this.Name = "DisplayGroupSurface";
            this.Size = new Size(142, 108);
            this.ResumeLayout(false);
        }
    }
}
