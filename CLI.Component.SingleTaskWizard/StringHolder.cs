/*
 * Creates a hidden control whose named child labels and picture boxes hold the wizard's texts and
 * images. Each label starts with its own name as its text, and each picture box starts with an
 * empty bitmap of the given size. The finished control is then passed to
 * ResourceManager.ApplyResources, and other code reads the fields afterwards.
 */
using System.Drawing;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Component.SingleTaskWizard
{
    /// <summary>
    /// Hidden store of localized texts and images that the wizard form and its pages read through
    /// these internal fields. Each field's resource key matches its name; the art is a blank
    /// placeholder.
    /// </summary>
    internal sealed class StringHolder : UserControl
    {
        internal PictureBox pbBanner, pbBtnBmp, pbDefMenuIcon, pbInfo, pbAniInfo;
        internal Label lblstrDefault_CV_Name, lblstrDefault_LCD_Name, lblstrDefault_TV_Name, lblstrDefault_DFP_Name,
            lblstrDefault_CRT_Name, lblstrDefault_DEVICE_Name, lblMultiAdapterDescription, lblSingleAdapterDescription,
            lblAdvBtnTT, lblNextBtnTT, lblBackBtnTT, lblFinishBtnTT, lblBmpBtnTT, lblBasicRadioTT, lblAdvRadioTT,
            lblHideCBTT, lblStartOverBtnTT, lblQSGoBtnTT, lblEasyGoBtnTT;

        internal StringHolder()
        {
            InitializeComponent();
            // This runs after InitializeComponent, so every named child already exists when the
            // resources are applied.
            VELVIVEX.ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);
        }

        private void InitializeComponent()
        {
            pbBanner = Picture("pbBanner", 100, 60);
            pbBtnBmp = Picture("pbBtnBmp", 32, 32);
            pbDefMenuIcon = Picture("pbDefMenuIcon", 32, 32);
            pbInfo = Picture("pbInfo", 16, 16);
            pbAniInfo = Picture("pbAniInfo", 16, 16);
            lblstrDefault_CV_Name = Text("lblstrDefault_CV_Name");
            lblstrDefault_LCD_Name = Text("lblstrDefault_LCD_Name");
            lblstrDefault_TV_Name = Text("lblstrDefault_TV_Name");
            lblstrDefault_DFP_Name = Text("lblstrDefault_DFP_Name");
            lblstrDefault_CRT_Name = Text("lblstrDefault_CRT_Name");
            lblstrDefault_DEVICE_Name = Text("lblstrDefault_DEVICE_Name");
            lblMultiAdapterDescription = Text("lblMultiAdapterDescription");
            lblSingleAdapterDescription = Text("lblSingleAdapterDescription");
            lblAdvBtnTT = Text("lblAdvBtnTT");
            lblNextBtnTT = Text("lblNextBtnTT");
            lblBackBtnTT = Text("lblBackBtnTT");
            lblFinishBtnTT = Text("lblFinishBtnTT");
            lblBmpBtnTT = Text("lblBmpBtnTT");
            lblBasicRadioTT = Text("lblBasicRadioTT");
            lblAdvRadioTT = Text("lblAdvRadioTT");
            lblHideCBTT = Text("lblHideCBTT");
            lblStartOverBtnTT = Text("lblStartOverBtnTT");
            lblQSGoBtnTT = Text("lblQSGoBtnTT");
            lblEasyGoBtnTT = Text("lblEasyGoBtnTT");
            this.Name = "StringHolder";
        }

        private Label Text(string name)
        {
            Label label = new Label();
            label.Name = name;
            // If the label's text is never replaced, it shows its own key.
            label.Text = name;
            Controls.Add(label);
            return label;
        }

        private PictureBox Picture(string name, int width, int height)
        {
            PictureBox box = new PictureBox();
            box.Name = name;
            box.Size = new Size(width, height);
            // The box gets its own blank bitmap, so Image is not null before the resources are
            // applied.
            box.Image = new Bitmap(width, height);
            Controls.Add(box);
            return box;
        }
    }
}
