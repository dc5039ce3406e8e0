namespace VELVIVEX.LOG.Foundation
{
    #region Using Directives
    using System.Drawing;
    #endregion

    public static partial class Brandings
    {
        /// <summary>
        /// The image that the entry name of the Branding package's Branding.ini names (name=file, beside it);
        /// false when there is no such package, entry or file.
        /// </summary>
        public static bool TryGetImage(out Image image, string name)
        {
            string file = BrandingFile(name);
            image = file == null ? null : Image.FromFile(file);
            return image != null;
        }

        /// <summary>
        /// The same image as a WPF bitmap.
        /// </summary>
        public static bool TryGetBitmapImage(out System.Windows.Media.Imaging.BitmapImage image, string name)
        {
            string file = BrandingFile(name);
            image = file == null ? null : new System.Windows.Media.Imaging.BitmapImage(new System.Uri(file));
            return image != null;
        }
    }
}
