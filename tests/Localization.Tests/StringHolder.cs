/*
 * A user control that holds two labels whose texts and layout come from its resources; the
 * constructor builds them, then passes the whole control to the program's resource manager.
 */
using System.Windows.Forms;

namespace VELVIVEX.Localization.Tests
{
    /// <summary>
    /// A string holder in the form of the program's: labels whose texts come from resources.
    /// </summary>
    public sealed class StringHolder : UserControl
    {
        public Label lblstrMHz;
        public Label lblstrDefault;

        public StringHolder()
        {
            InitializeComponent();
            VELVIVEX.ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringHolder));
            this.lblstrMHz = new Label();
            this.lblstrDefault = new Label();
            this.SuspendLayout();
            resources.ApplyResources(this.lblstrMHz, "lblstrMHz");
            this.lblstrMHz.Name = "lblstrMHz";
            resources.ApplyResources(this.lblstrDefault, "lblstrDefault");
            this.lblstrDefault.Name = "lblstrDefault";
            this.Controls.Add(this.lblstrMHz);
            this.Controls.Add(this.lblstrDefault);
            this.Name = "StringHolder";
            this.ResumeLayout(false);
        }
    }
}
