/*
 * Dashboard item holding a WPF icon image and an APPTYPE value that classifies the entry.
 */
using System.Windows.Media.Imaging;

namespace VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Dashboard
{
    public class FileSuite : ItemSuite
    {
        public BitmapSource Icon { get; set; }

        public APPTYPE Type { get; set; }

    }

    public enum APPTYPE
    {
        MRU,

        BROWSED,

        BOTH,

        IMPORTED
    }
}
