using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard
{
    /// <summary>
    /// The video picture settings page: the colour settings and a preview of a picture in the requested colours.
    /// </summary>
    public partial class DB_VideoPictureSettingsView : UserControl
    {
        /// <summary>The picture the preview shows (missing art: a blank grey placeholder).</summary>
        private static readonly Bitmap PreviewPicture = BlankPicture();

        public DB_VideoPictureSettingsView()
        {
            InitializeComponent();
        }

        private static Bitmap BlankPicture()
        {
            Bitmap picture = new Bitmap(64, 48);
            using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(picture))
            {
                graphics.Clear(System.Drawing.Color.Gray);
            }
            return picture;
        }

        /// <summary>
        /// Shows the picture in the colours the page requests.
        /// </summary>
        internal void UpdatePreview()
        {
            DB_VideoPictureSettingsPageViewModel viewModel = DataContext as DB_VideoPictureSettingsPageViewModel;
            if (viewModel == null)
            {
                return;
            }
            using (Bitmap updated = PreviewUpdater.GetUpdatedBitmap(viewModel.SMMVideo, (Bitmap)PreviewPicture.Clone(), true, true, false, false))
            using (MemoryStream stream = new MemoryStream())
            {
                updated.Save(stream, ImageFormat.Png);
                stream.Position = 0;
                BitmapImage image = new BitmapImage();
                image.BeginInit();
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.StreamSource = stream;
                image.EndInit();
                PreviewImage.Source = image;
            }
        }
    }
}
