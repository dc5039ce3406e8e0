/*
 * Holds one banner label, one menu-name label, two page-name labels, a banner picture and a menu
 * icon. InitializeComponent fills each of them from the component's resources under its own name,
 * and the constructor then passes the whole control on.
 */
namespace VELVIVEX.CLI.AIB.TutorialOverDrive3.Tutorial.Dashboard
{
    /// <summary>
    /// The tutorial's localised strings and images: the banner, the menu entry and the names of its two pages.
    /// </summary>
    internal sealed class StringHolder : System.Windows.Forms.UserControl
    {
        internal System.Windows.Forms.Label lblstrBannerText;
        internal System.Windows.Forms.Label lblstrMenuName;
        internal System.Windows.Forms.Label lblstrMenuPage1Name;
        internal System.Windows.Forms.Label lblstrMenuPage2Name;
        internal System.Windows.Forms.PictureBox pbBannerImage;
        internal System.Windows.Forms.PictureBox pbMenuIcon;

        internal StringHolder()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so every child control already exists when the whole
            // control is handed over.
            VELVIVEX.ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringHolder));
            this.lblstrBannerText = new System.Windows.Forms.Label();
            this.lblstrMenuName = new System.Windows.Forms.Label();
            this.lblstrMenuPage1Name = new System.Windows.Forms.Label();
            this.lblstrMenuPage2Name = new System.Windows.Forms.Label();
            this.pbBannerImage = new System.Windows.Forms.PictureBox();
            this.pbMenuIcon = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            resources.ApplyResources(this.lblstrBannerText, "lblstrBannerText");
            this.lblstrBannerText.Name = "lblstrBannerText";
            resources.ApplyResources(this.lblstrMenuName, "lblstrMenuName");
            this.lblstrMenuName.Name = "lblstrMenuName";
            resources.ApplyResources(this.lblstrMenuPage1Name, "lblstrMenuPage1Name");
            this.lblstrMenuPage1Name.Name = "lblstrMenuPage1Name";
            resources.ApplyResources(this.lblstrMenuPage2Name, "lblstrMenuPage2Name");
            this.lblstrMenuPage2Name.Name = "lblstrMenuPage2Name";
            resources.ApplyResources(this.pbBannerImage, "pbBannerImage");
            this.pbBannerImage.Name = "pbBannerImage";
            resources.ApplyResources(this.pbMenuIcon, "pbMenuIcon");
            this.pbMenuIcon.Name = "pbMenuIcon";
            this.Controls.Add(this.lblstrBannerText);
            this.Controls.Add(this.lblstrMenuName);
            this.Controls.Add(this.lblstrMenuPage1Name);
            this.Controls.Add(this.lblstrMenuPage2Name);
            this.Controls.Add(this.pbBannerImage);
            this.Controls.Add(this.pbMenuIcon);
            resources.ApplyResources(this, "$this");
            this.Name = "StringHolder";
            this.ResumeLayout(false);
        }
    }
}
