/*
 * Pairs a normal image with an optional disabled one, both used by EXListViewSubItem.DoDraw.
 */
using System.Drawing;

namespace VELVIVEX.CLI.Foundation.Client.Controls
{
    public class EnableOrDisableImage
    {
        public Image enableImage;
        public Image disableImage;
        public EnableOrDisableImage()
        {

        }
    }
}
