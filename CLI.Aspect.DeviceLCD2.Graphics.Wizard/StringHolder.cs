// The wizard's holder of the notebook panel task's strings and pictures, which the tree lacks: each text is its
// own key name, the pictures and menu icons are blank placeholders.
namespace VELVIVEX.CLI.Aspect.DeviceLCD2.Graphics.Wizard
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Every label, picture box and the image list are built in field initializers or the
    /// constructor, and none of them is added to the form's Controls collection here.
    /// </summary>
    internal sealed class StringHolder : Form
    {
        internal readonly Label lblStrMenuText = Text_("lblStrMenuText");
        internal readonly Label lblStrMenuTextIntegratedLCD = Text_("lblStrMenuTextIntegratedLCD");
        internal readonly Label lblStrImageResizingTaskDescription = Text_("lblStrImageResizingTaskDescription");
        internal readonly Label lblStrImageResizingTaskUnavailable = Text_("lblStrImageResizingTaskUnavailable");
        internal readonly Label lblStrImageResizingTaskTitle = Text_("lblStrImageResizingTaskTitle");
        internal readonly Label lblStrImageResizingStepTitle = Text_("lblStrImageResizingStepTitle");
        internal readonly Label lblStrImageResizingStepTitleIntegrated = Text_("lblStrImageResizingStepTitleIntegrated");
        internal readonly Label lblStrImageResizingStepDescription = Text_("lblStrImageResizingStepDescription");
        internal readonly Label lblStrImageResizingStepDescriptionIntegrated = Text_("lblStrImageResizingStepDescriptionIntegrated");
        internal readonly Label lblStrTTFullPanel = Text_("lblStrTTFullPanel");
        internal readonly Label lblStrTTAspectRatio = Text_("lblStrTTAspectRatio");
        /// <summary>
        /// Each picture box gets a fresh 160 by 120 bitmap as its BackgroundImage, while its Image
        /// property is left unset.
        /// </summary>
        internal readonly PictureBox pbCenterTiming = Blank();
        internal readonly PictureBox pbFullSize = Blank();
        internal readonly PictureBox pbAspectRatio = Blank();
        internal readonly PictureBox pbCenterTimingIntegratedLCD = Blank();
        internal readonly PictureBox pbFullSizeIntegratedLCD = Blank();
        internal readonly PictureBox pbAspectRatioIntegratedLCD = Blank();
        /// <summary>The menu icons of an external and of an integrated panel.</summary>
        internal readonly ImageList ilMenuIcon = new ImageList();

        internal StringHolder()
        {
            // Two 16 by 16 blank bitmaps are added, so image indexes 0 and 1 are valid and any
            // higher index is out of range.
            ilMenuIcon.Images.Add(new Bitmap(16, 16));
            ilMenuIcon.Images.Add(new Bitmap(16, 16));
        }

        /// <summary>
        /// Name and Text both receive the key, so lblStrTTFullPanel has Name and Text both
        /// "lblStrTTFullPanel".
        /// </summary>
        private static Label Text_(string key)
        {
            return new Label { Name = key, Text = key };
        }

        private static PictureBox Blank()
        {
            // A new bitmap is made on every call, so the six picture boxes never share one image
            // object.
            return new PictureBox { BackgroundImage = new Bitmap(160, 120) };
        }
    }
}
