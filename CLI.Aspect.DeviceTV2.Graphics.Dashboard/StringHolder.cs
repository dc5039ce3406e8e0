/*
 * Builds a never-shown control that serves as a resource lookup. The constructor runs
 * InitializeComponent once. That method creates each label and picture through NewLabel and
 * NewPicture, which read the entry named after the control from StringHolder's resources. The
 * properties and Get methods then hand those texts and images to callers. The country labels are
 * added to groupBox1 without fields of their own.
 */
namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Dashboard
{
    /// <summary>
    /// Holds the texts and pictures of the TV pages as resources, so the current UI culture picks them; nothing of
    /// it is shown. groupBox1 holds one label per country index of the TV's country table
    /// (SDeviceTV2.CountryFormatInfo), in that order.
    /// </summary>
    public sealed class StringHolder : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// The loop reads the keys "label0.Text" through "label159.Text", so changing this value
        /// changes which country entries are loaded.
        /// </summary>
        private const int Countries = 160;

        /// <summary>
        /// These ten labels are internal and read through their fields. The private ones below are
        /// reached only through the accessors.
        /// </summary>
        internal System.Windows.Forms.Label lblBlackAndWhite;
        internal System.Windows.Forms.Label lblColorClarity;
        internal System.Windows.Forms.Label lblFormat;
        internal System.Windows.Forms.Label lblFrozen;
        internal System.Windows.Forms.Label lblImageQuality;
        internal System.Windows.Forms.Label lblLess;
        internal System.Windows.Forms.Label lblMaximum;
        internal System.Windows.Forms.Label lblMore;
        internal System.Windows.Forms.Label lblScreenAdjustment;
        internal System.Windows.Forms.Label lblStandard;
        private System.Windows.Forms.Label lblAspectTitle;
        private System.Windows.Forms.Label lblCompositeSharpToolTip;
        private System.Windows.Forms.Label lblCountryRegionToolTip;
        private System.Windows.Forms.Label lblFlickerRemovalToolTip;
        private System.Windows.Forms.Label lblOverscanToolTip;
        private System.Windows.Forms.Label lblRegionalOptionToolTip;
        private System.Windows.Forms.Label lblSignalFormatToolTip;
        private System.Windows.Forms.Label lblSVideoSharpToolTip;
        private System.Windows.Forms.Label lblVideoModeToolTip;
        private System.Windows.Forms.PictureBox pbBanner;
        private System.Windows.Forms.PictureBox pbMenuNode;
        private System.Windows.Forms.GroupBox groupBox1;

        internal StringHolder()
        {
            // Every field stays null until this call, so any getter used before it would fail.
            InitializeComponent();
        }

        internal string AspectTitle { get { return lblAspectTitle.Text; } }
        internal System.Drawing.Image BannerImage { get { return pbBanner.Image; } }
        internal System.Drawing.Image MenuNodeImage { get { return pbMenuNode.Image; } }

        internal string GetCompositeSharpToolTip() { return lblCompositeSharpToolTip.Text; }
        internal string GetCountryRegionToolTip() { return lblCountryRegionToolTip.Text; }
        internal string GetFlickerRemovalToolTip() { return lblFlickerRemovalToolTip.Text; }
        internal string GetOverscanToolTip() { return lblOverscanToolTip.Text; }
        internal string GetRegionalOptionToolTip() { return lblRegionalOptionToolTip.Text; }
        internal string GetSignalFormatToolTip() { return lblSignalFormatToolTip.Text; }
        internal string GetSVideoSharpToolTip() { return lblSVideoSharpToolTip.Text; }
        internal string GetVideoModeToolTip() { return lblVideoModeToolTip.Text; }

        /// <summary>
        /// Reads the key name + ".Text", so "lblLess" loads "lblLess.Text". The parent parameter
        /// lets the country labels go into groupBox1 instead of this control.
        /// </summary>
        private System.Windows.Forms.Label NewLabel(System.ComponentModel.ComponentResourceManager resources, System.Windows.Forms.Control parent, string name)
        {
            System.Windows.Forms.Label label = new System.Windows.Forms.Label();
            label.Name = name;
            label.Text = resources.GetString(name + ".Text");
            parent.Controls.Add(label);
            return label;
        }

        /// <summary>
        /// Unlike NewLabel, this always adds the picture to this control. The cast throws if the
        /// ".Image" entry is not an Image.
        /// </summary>
        private System.Windows.Forms.PictureBox NewPicture(System.ComponentModel.ComponentResourceManager resources, string name)
        {
            System.Windows.Forms.PictureBox picture = new System.Windows.Forms.PictureBox();
            picture.Name = name;
            picture.Image = (System.Drawing.Image)resources.GetObject(name + ".Image");
            this.Controls.Add(picture);
            return picture;
        }

        /// <summary>
        /// Layout is suspended on this control and on groupBox1 while 21 controls, the group box
        /// and its 160 labels are added. ResumeLayout(false) then resumes it without forcing a
        /// layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringHolder));
            this.SuspendLayout();
            this.lblBlackAndWhite = NewLabel(resources, this, "lblBlackAndWhite");
            this.lblColorClarity = NewLabel(resources, this, "lblColorClarity");
            this.lblFormat = NewLabel(resources, this, "lblFormat");
            this.lblFrozen = NewLabel(resources, this, "lblFrozen");
            this.lblImageQuality = NewLabel(resources, this, "lblImageQuality");
            this.lblLess = NewLabel(resources, this, "lblLess");
            this.lblMaximum = NewLabel(resources, this, "lblMaximum");
            this.lblMore = NewLabel(resources, this, "lblMore");
            this.lblScreenAdjustment = NewLabel(resources, this, "lblScreenAdjustment");
            this.lblStandard = NewLabel(resources, this, "lblStandard");
            this.lblAspectTitle = NewLabel(resources, this, "lblAspectTitle");
            this.lblCompositeSharpToolTip = NewLabel(resources, this, "lblCompositeSharpToolTip");
            this.lblCountryRegionToolTip = NewLabel(resources, this, "lblCountryRegionToolTip");
            this.lblFlickerRemovalToolTip = NewLabel(resources, this, "lblFlickerRemovalToolTip");
            this.lblOverscanToolTip = NewLabel(resources, this, "lblOverscanToolTip");
            this.lblRegionalOptionToolTip = NewLabel(resources, this, "lblRegionalOptionToolTip");
            this.lblSignalFormatToolTip = NewLabel(resources, this, "lblSignalFormatToolTip");
            this.lblSVideoSharpToolTip = NewLabel(resources, this, "lblSVideoSharpToolTip");
            this.lblVideoModeToolTip = NewLabel(resources, this, "lblVideoModeToolTip");
            this.pbBanner = NewPicture(resources, "pbBanner");
            this.pbMenuNode = NewPicture(resources, "pbMenuNode");
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.SuspendLayout();
            for (int i = 0; i < Countries; i++)
            {
                NewLabel(resources, this.groupBox1, "label" + i);
            }
            this.Controls.Add(this.groupBox1);
            this.groupBox1.ResumeLayout(false);
            this.Name = "StringHolder";
            this.ResumeLayout(false);
        }
    }
}
