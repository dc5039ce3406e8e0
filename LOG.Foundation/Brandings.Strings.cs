namespace VELVIVEX.LOG.Foundation
{
    #region Using Directives
    using System;
    using System.IO;
    using VELVIVEX.LOG.Foundation.Private;
    #endregion

    public static partial class Brandings
    {
        /// <summary>
        /// The text that the entry name of the Branding package's Branding.ini holds (name=text); false when
        /// there is no such package or entry. Sections and ";" comments are passed over.
        /// </summary>
        public static bool TryGetString(out string text, string name)
        {
            text = null;
            string location = Settings.ReadPackage(BrandingPackage).Location;
            if (!string.IsNullOrEmpty(location) && File.Exists(Path.Combine(location, BrandingIni)))
            {
                foreach (string line in File.ReadAllLines(Path.Combine(location, BrandingIni)))
                {
                    int equals = line.IndexOf('=');
                    if (0 < equals && !line.TrimStart().StartsWith(";") && string.Equals(line.Substring(0, equals).Trim(), name, StringComparison.OrdinalIgnoreCase))
                    {
                        text = line.Substring(equals + 1).Trim();
                        break;
                    }
                }
            }
            return text != null;
        }
    }
}
