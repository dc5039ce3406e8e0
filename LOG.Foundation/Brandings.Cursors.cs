namespace VELVIVEX.LOG.Foundation
{
    #region Using Directives
    using System.IO;
    using System.Windows.Forms;
    using VELVIVEX.LOG.Foundation.Private;
    #endregion

    public static partial class Brandings
    {
        /// <summary>
        /// The cursor fileName of the installed package; null when the package or the file is not there.
        /// </summary>
        public static Cursor GetCursor(string package, string fileName)
        {
            string location = Settings.ReadPackage(package).Location;
            if (string.IsNullOrEmpty(location) || !File.Exists(Path.Combine(location, fileName)))
            {
                return null;
            }
            return new Cursor(Path.Combine(location, fileName));
        }
    }
}
