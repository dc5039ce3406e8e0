namespace VELVIVEX.LOG.Foundation
{
    #region Using Directives
    using System.Drawing;
    using System.IO;
    using VELVIVEX.LOG.Foundation.Private;
    #endregion

    public static partial class Brandings
    {
        /// <summary>
        /// The icon fileName of the installed package; null when the package or the file is not there.
        /// </summary>
        public static Icon GetIcon(string package, string fileName)
        {
            string location = Settings.ReadPackage(package).Location;
            if (string.IsNullOrEmpty(location) || !File.Exists(Path.Combine(location, fileName)))
            {
                return null;
            }
            return new Icon(Path.Combine(location, fileName));
        }
    }
}
