/*
 * Creates seven labels and two picture boxes as readonly fields, and the constructor then adds all
 * nine to this control's Controls collection.
 */
using System.Windows.Forms;

namespace VELVIVEX.CLI.Aspect.WorkstationConfig.Graphics.Dashboard
{
    /// <summary>
    /// The page's texts and pictures: each label's text is its own key name, the pictures are blank.
    /// </summary>
    internal sealed class StringHolder : UserControl
    {
        /// <summary>
        /// Field initializers run before the constructor body, so every control already exists when
        /// AddRange reads these fields.
        /// </summary>
        internal readonly Label lblMenuText = Named("lblMenuText");
        internal readonly Label lblWorkstationConfig = Named("lblWorkstationConfig");
        internal readonly Label lblWorkstationConfigPostMortemMessage = Named("lblWorkstationConfigPostMortemMessage");
        internal readonly Label lblstrAutoStereoToolTip = Named("lblstrAutoStereoToolTip");
        internal readonly Label lblstrDualScreenToolTip = Named("lblstrDualScreenToolTip");
        internal readonly Label lblstrQuadStereoToolTip = Named("lblstrQuadStereoToolTip");
        internal readonly Label lblstrStereoSyncToolTip = Named("lblstrStereoSyncToolTip");
        internal readonly PictureBox pbBannerImage = new PictureBox();
        internal readonly PictureBox pbWorkstationMenuIcon = new PictureBox();

        internal StringHolder()
        {
            // AddRange adds the controls in array order, so this order sets their order in
            // Controls.
            Controls.AddRange(new Control[] { lblMenuText, lblWorkstationConfig, lblWorkstationConfigPostMortemMessage, lblstrAutoStereoToolTip,
                lblstrDualScreenToolTip, lblstrQuadStereoToolTip, lblstrStereoSyncToolTip, pbBannerImage, pbWorkstationMenuIcon });
        }

        private static Label Named(string name)
        {
            // Name and Text receive the same string. For example, Named("lblMenuText") gives a
            // label whose Text is lblMenuText.
            return new Label { Name = name, Text = name };
        }
    }
}
