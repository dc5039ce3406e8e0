/*
 * Loads localized strings into labels once, at construction. The constructor runs
 * InitializeComponent, which calls NewLabel for each resource key to create a label, set its text
 * from key plus ".Text", and attach it to this control or to groupBox1. Callers then read the
 * texts through the internal label fields or the tooltip getters. The country labels are kept in
 * no field, only in groupBox1's Controls.
 */
namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Dashboard
{
    /// <summary>
    /// Holds the texts of the TV pages as resources, so the current UI culture picks them; nothing of
    /// it is shown. groupBox1 holds one label per row of the TV's country table (SDeviceTV.CountryFormatInfo),
    /// in the order of the rows' country index.
    /// </summary>
    internal sealed class StringHolder : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// With 162, the loop creates label0 through label161, matching COUNTRY_COUNT in
        /// FormatSettingsController.
        /// </summary>
        private const int Countries = 162;

        internal System.Windows.Forms.Label lblASCheckBox;
        internal System.Windows.Forms.Label lblASText;
        internal System.Windows.Forms.Label lblBlackAndWhite;
        internal System.Windows.Forms.Label lblFrozen;
        internal System.Windows.Forms.Label lblLess;
        internal System.Windows.Forms.Label lblMaximum;
        internal System.Windows.Forms.Label lblMore;
        internal System.Windows.Forms.Label lblStandard;
        private System.Windows.Forms.Label lblAutomaticSettingsToolTip;
        private System.Windows.Forms.Label lblCompositeSharpToolTip;
        private System.Windows.Forms.Label lblContrastToolTip;
        private System.Windows.Forms.Label lblCountryRegionToolTip;
        private System.Windows.Forms.Label lblDotCrawlToolTip;
        private System.Windows.Forms.Label lblFlickerRemovalToolTip;
        private System.Windows.Forms.Label lblOverscanToolTip;
        private System.Windows.Forms.Label lblRegionalOptionToolTip;
        private System.Windows.Forms.Label lblSaturationToolTip;
        private System.Windows.Forms.Label lblSignalFormatToolTip;
        private System.Windows.Forms.Label lblSVideoSharpToolTip;
        private System.Windows.Forms.Label lblUnderscanScalingToolTip;
        private System.Windows.Forms.Label lblVideoModeToolTip;
        private System.Windows.Forms.GroupBox groupBox1;

        internal StringHolder()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each getter returns the text resolved when the control was built, and nothing shown here
        /// refreshes it afterwards.
        /// </summary>
        internal string GetAutomaticSettingsToolTip() { return lblAutomaticSettingsToolTip.Text; }
        internal string GetCompositeSharpToolTip() { return lblCompositeSharpToolTip.Text; }
        internal string GetContrastToolTip() { return lblContrastToolTip.Text; }
        internal string GetCountryRegionToolTip() { return lblCountryRegionToolTip.Text; }
        internal string GetDotCrawlToolTip() { return lblDotCrawlToolTip.Text; }
        internal string GetFlickerRemovalToolTip() { return lblFlickerRemovalToolTip.Text; }
        internal string GetOverscanToolTip() { return lblOverscanToolTip.Text; }
        internal string GetRegionalOptionToolTip() { return lblRegionalOptionToolTip.Text; }
        internal string GetSaturationToolTip() { return lblSaturationToolTip.Text; }
        internal string GetSignalFormatToolTip() { return lblSignalFormatToolTip.Text; }
        internal string GetSVideoSharpToolTip() { return lblSVideoSharpToolTip.Text; }
        internal string GetUnderscanScalingToolTip() { return lblUnderscanScalingToolTip.Text; }
        internal string GetVideoModeToolTip() { return lblVideoModeToolTip.Text; }

        private System.Windows.Forms.Label NewLabel(System.ComponentModel.ComponentResourceManager resources, System.Windows.Forms.Control parent, string name)
        {
            System.Windows.Forms.Label label = new System.Windows.Forms.Label();
            label.Name = name;
            // GetString returns null for a missing key, and a Label turns a null Text into an
            // empty string, so a missing resource gives empty text rather than an exception.
            label.Text = resources.GetString(name + ".Text");
            // Once added to the parent's Controls, the label is disposed along with that parent.
            parent.Controls.Add(label);
            return label;
        }

        /// <summary>
        /// Layout is suspended while the labels are added and resumed with false, so no layout pass
        /// runs for them.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringHolder));
            this.SuspendLayout();
            this.lblASCheckBox = NewLabel(resources, this, "lblASCheckBox");
            this.lblASText = NewLabel(resources, this, "lblASText");
            this.lblBlackAndWhite = NewLabel(resources, this, "lblBlackAndWhite");
            this.lblFrozen = NewLabel(resources, this, "lblFrozen");
            this.lblLess = NewLabel(resources, this, "lblLess");
            this.lblMaximum = NewLabel(resources, this, "lblMaximum");
            this.lblMore = NewLabel(resources, this, "lblMore");
            this.lblStandard = NewLabel(resources, this, "lblStandard");
            this.lblAutomaticSettingsToolTip = NewLabel(resources, this, "lblAutomaticSettingsToolTip");
            this.lblCompositeSharpToolTip = NewLabel(resources, this, "lblCompositeSharpToolTip");
            this.lblContrastToolTip = NewLabel(resources, this, "lblContrastToolTip");
            this.lblCountryRegionToolTip = NewLabel(resources, this, "lblCountryRegionToolTip");
            this.lblDotCrawlToolTip = NewLabel(resources, this, "lblDotCrawlToolTip");
            this.lblFlickerRemovalToolTip = NewLabel(resources, this, "lblFlickerRemovalToolTip");
            this.lblOverscanToolTip = NewLabel(resources, this, "lblOverscanToolTip");
            this.lblRegionalOptionToolTip = NewLabel(resources, this, "lblRegionalOptionToolTip");
            this.lblSaturationToolTip = NewLabel(resources, this, "lblSaturationToolTip");
            this.lblSignalFormatToolTip = NewLabel(resources, this, "lblSignalFormatToolTip");
            this.lblSVideoSharpToolTip = NewLabel(resources, this, "lblSVideoSharpToolTip");
            this.lblUnderscanScalingToolTip = NewLabel(resources, this, "lblUnderscanScalingToolTip");
            this.lblVideoModeToolTip = NewLabel(resources, this, "lblVideoModeToolTip");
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
