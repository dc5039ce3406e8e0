/*
 * Builds a hidden control whose labels and pictures get their text and images from this type's
 * localized resources. Each control's Name is also its resource key prefix. Other code reads the
 * controls back by name and by their order.
 */
namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Wizard
{
    /// <summary>
    /// Holds the texts and pictures of the TV wizard's tasks and steps as resources, so the current UI culture picks
    /// them; nothing of it is shown. groupBox1 holds one label per row of the TV's country table
    /// (SDeviceTV.CountryFormatInfo), in the order of the rows' country index.
    /// </summary>
    internal sealed class StringHolder : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Sets how many country labels are made, "label0" to "label161". Each needs a
        /// "labelN.Text" resource, and the format page looks names up by country index within this
        /// range.
        /// </summary>
        private const int Countries = 162;

        internal System.Windows.Forms.Label lblStrMenuText;
        internal System.Windows.Forms.PictureBox iMenuIcon;
        internal System.Windows.Forms.PictureBox pbLogo;
        internal System.Windows.Forms.Label lblStrContentViewingTaskTitle;
        internal System.Windows.Forms.Label lblStrContentViewingTaskDescription;
        internal System.Windows.Forms.Label lblStrContentViewingStepTitle;
        internal System.Windows.Forms.Label lblStrContentViewingStepDescription;
        internal System.Windows.Forms.Label lblStrTVFormatTaskTitle;
        internal System.Windows.Forms.Label lblStrTVFormatTaskDescription;
        internal System.Windows.Forms.Label lblStrTVFormatStepTitle;
        internal System.Windows.Forms.Label lblStrTVFormatStepDescription;
        private System.Windows.Forms.GroupBox groupBox1;

        internal StringHolder()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The name doubles as the resource key, so "lblStrMenuText" reads "lblStrMenuText.Text".
        /// The label is added to the given parent, which lets country labels go into groupBox1.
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
        /// Pictures are always added to this control itself, not to a group.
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
        /// Country labels are added to groupBox1 in loop order, so the control order that
        /// FillCountries reads puts label0 first.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringHolder));
            this.SuspendLayout();
            this.lblStrMenuText = NewLabel(resources, this, "lblStrMenuText");
            this.iMenuIcon = NewPicture(resources, "iMenuIcon");
            this.pbLogo = NewPicture(resources, "pbLogo");
            this.lblStrContentViewingTaskTitle = NewLabel(resources, this, "lblStrContentViewingTaskTitle");
            this.lblStrContentViewingTaskDescription = NewLabel(resources, this, "lblStrContentViewingTaskDescription");
            this.lblStrContentViewingStepTitle = NewLabel(resources, this, "lblStrContentViewingStepTitle");
            this.lblStrContentViewingStepDescription = NewLabel(resources, this, "lblStrContentViewingStepDescription");
            this.lblStrTVFormatTaskTitle = NewLabel(resources, this, "lblStrTVFormatTaskTitle");
            this.lblStrTVFormatTaskDescription = NewLabel(resources, this, "lblStrTVFormatTaskDescription");
            this.lblStrTVFormatStepTitle = NewLabel(resources, this, "lblStrTVFormatStepTitle");
            this.lblStrTVFormatStepDescription = NewLabel(resources, this, "lblStrTVFormatStepDescription");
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
