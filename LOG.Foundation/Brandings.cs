namespace VELVIVEX.LOG.Foundation
{
    #region Using Directives
    using System;
    using VELVIVEX.LOG.Foundation.Private;
    using System.IO;
    #endregion

    /// <summary>
    /// What the installed Branding package changes in the look of the program.
    /// </summary>
    public static partial class Brandings
    {
        public const string BrandingPackage = "Branding";
        public const string BrandableDictionary = "ResourceDictionaryBrandable.xaml";

        /// <summary>
        /// The Branding package's resource dictionary; false when no Branding package with one is installed.
        /// </summary>
        public static bool TryGetResourceURIString(out string uri)
        {
            uri = null;
            string location = Settings.ReadPackage(BrandingPackage).Location;
            if (!string.IsNullOrEmpty(location) && File.Exists(Path.Combine(location, BrandableDictionary)))
            {
                uri = new Uri(Path.Combine(location, BrandableDictionary)).AbsoluteUri;
            }
            return uri != null;
        }
    }
}
