namespace VELVIVEX.LOG.Foundation
{
    #region Using Directives
    using System;
    using System.Drawing;
    using System.IO;
    using VELVIVEX.LOG.Foundation.Private;
    #endregion

    public static partial class Brandings
    {
        public const string BrandingIni = "Branding.ini";

        /// <summary>
        /// The icon that the entry name of the Branding package's Branding.ini names (name=file, beside it);
        /// false when there is no such package, entry or file.
        /// </summary>
        public static bool TryGetIcon(out Icon icon, string name)
        {
            string file = BrandingFile(name);
            icon = file == null ? null : new Icon(file);
            return icon != null;
        }

        /// <summary>
        /// The file of the package that the entry names, when it exists; sections and ";" comments are passed over.
        /// </summary>
        private static string BrandingFile(string name)
        {
            string location = Settings.ReadPackage(BrandingPackage).Location;
            if (string.IsNullOrEmpty(location) || !File.Exists(Path.Combine(location, BrandingIni)))
            {
                return null;
            }
            foreach (string line in File.ReadAllLines(Path.Combine(location, BrandingIni)))
            {
                int equals = line.IndexOf('=');
                if (0 < equals && !line.TrimStart().StartsWith(";") && string.Equals(line.Substring(0, equals).Trim(), name, StringComparison.OrdinalIgnoreCase))
                {
                    string file = Path.Combine(location, line.Substring(equals + 1).Trim());
                    return File.Exists(file) ? file : null;
                }
            }
            return null;
        }
    }
}
