/*
 * Code-behind for a WPF about dialog that shows a version string and, on demand, a build time
 * derived from it. The owner calls LoadResourceDictionaries to merge the color, style and
 * brandable resource dictionaries, and SetCCCVersion to fill the version and build text. The
 * Loaded handler then strips the system menu from the native window. The build line starts hidden
 * and F1 toggles it. Each dictionary merge is retried once after an InvalidOperationException, and
 * a second failure is logged and rethrown to the caller.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using Settings = VELVIVEX.LOG.Foundation.Private.Settings;

namespace VELVIVEX.CLI.Foundation.Client.Controls
{
    /// <summary>
    /// Produce by CCC: Show version info of CCC
    /// </summary>
    public partial class DBAboutDlg
    {
        /// <summary>
        /// Win32 index of the window style value, passed to the GetWindowLongPtr and
        /// SetWindowLongPtr wrappers.
        /// </summary>
        private const int GWL_STYLE = -16;
        /// <summary>
        /// Win32 style bit for the title-bar system menu; clearing it also removes the caption's
        /// close button.
        /// </summary>
        private const long WS_SYSMENU = 0x80000L;

        /// <summary>
        /// Key prefix passed with KEY_NAME_UNLOCK_WS_LOGO to Settings.ReadSetting when the logo
        /// override is looked up.
        /// </summary>
        internal static readonly string[] _db_Prefixes = {
            "Dashboard"
        };

        /// <summary>
        /// Pack URIs into the shared dashboard assembly; LoadResourceDictionaries merges these
        /// three only when the Windows color scheme is not followed.
        /// </summary>
        internal static readonly string URI_ResourceDictionary_ColorGreen =
            "pack://application:,,,/CLI.Component.Dashboard.Shared.Private;component/Dictionaries/ResourceDictionaryColorGreen.xaml";

        internal static readonly string URI_ResourceDictionary_Styles =
            "pack://application:,,,/CLI.Component.Dashboard.Shared.Private;component/Dictionaries/ResourceDictionaryStyles.xaml";

        internal static readonly string URI_ResourceDictionary_CommonColor =
            "pack://application:,,,/CLI.Component.Dashboard.Shared.Private;component/Dictionaries/ResourceDictionaryCommonColor.xaml";

        /// <summary>
        /// Setting name read in LoadBrandableResourceURIStrings; when it reads as true, the two
        /// product cases that would otherwise skip custom branding keep it.
        /// </summary>
        internal static readonly string KEY_NAME_UNLOCK_WS_LOGO = "UnlockWSLogo";

        public DBAboutDlg()
        {
            // The build line starts hidden and stays so until F1 is pressed, so SetCCCVersion can
            // fill it without showing it.
            InitializeComponent();
            CCCBuild.Visibility = Visibility.Hidden;
            KeyDown += DBAboutDlg_KeyDown;
        }

        private void AboutDialog_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // The handle is read in Loaded because the native window exists by then; the style
                // is read, the system-menu bit is masked off, and the result is written back.
                var wih = new WindowInteropHelper(this);
                var style = User32APIs.GetWindowLongPtr(wih.Handle, GWL_STYLE);
                User32APIs.SetWindowLongPtr(wih.Handle, GWL_STYLE, new IntPtr(style.ToInt64() & ~WS_SYSMENU));
            }
            catch (Exception ex)
            {
                // A failure here leaves the system menu in place and is only logged, so the dialog
                // still opens.
                LogMessages.LogError("AboutDialog_Loaded failed: " + ex.Message);
            }
        }

        private void DBAboutDlg_KeyDown(object sender, KeyEventArgs e)
        {
            // F1 toggles the build line between Hidden and Visible; Hidden keeps its layout space,
            // so the dialog does not resize.
            if (Key.F1 == e.Key)
            {
                CCCBuild.Visibility = CCCBuild.IsVisible ? Visibility.Hidden : Visibility.Visible;
            }
        }

        /// <summary>
        /// Set CCC version number
        /// </summary>
        /// <param name="version">version number</param>
        public void SetCCCVersion(string version)
        {
            // Complete version number
            CCCVersion.Text = CCCVersion.Text + " " + version;

            // Build date and time
            CCCBuild.Text = GetBuildDateTime(version);
        }

        /// <summary>
        /// Sets the correct branded assets for this window
        /// Assets will default to our Unbranded set if no brandings are available
        /// </summary>
        /// <param name="followWindowsScheme">Whether or not to load the windows color set</param>
        /// <param name="productType">Which CCC branded set of resources to load (CCC, Vision, FireGL, Radeon, etc)</param>
        /// <exception cref="Exception">The first resource dictionaries are essential. Without them this dialog box is unusable. If these fail to load then we exit</exception>
        public void LoadResourceDictionaries(bool followWindowsScheme, string productType)
        {
            // With followWindowsScheme true, none of the three base dictionaries are merged and
            // only the brandable one is added. Order matters because later merged dictionaries win
            // key lookups: green colors come first, then common colors, then styles, and the
            // brandable dictionary last overrides all of them.
            if (followWindowsScheme == false)
            {
                var rdGreen = new ResourceDictionary
                {
                    Source = new Uri(URI_ResourceDictionary_ColorGreen, UriKind.Absolute)
                };

                // After an InvalidOperationException, Add is tried once more; if the retry also
                // fails, the error is logged and rethrown, which skips the remaining merges.
                try
                {
                    Resources.MergedDictionaries.Add(rdGreen);
                }
                catch (InvalidOperationException ex)
                {
                    LogMessages.LogError(ex.Message);
                    try
                    {
                        Resources.MergedDictionaries.Add(rdGreen);
                    }
                    catch (InvalidOperationException ex2)
                    {
                        LogMessages.LogError(ex2.Message);
                        throw ex2;
                    }
                }

                // The common color dictionary is merged second, so its keys override any matching
                // ones in the green dictionary.
                var rdDpiCommonColor = new ResourceDictionary
                {
                    Source = new Uri(URI_ResourceDictionary_CommonColor, UriKind.Absolute)
                };

                try
                {
                    Resources.MergedDictionaries.Add(rdDpiCommonColor);
                }
                catch (InvalidOperationException ex)
                {
                    LogMessages.LogError(ex.Message);
                    try
                    {
                        Resources.MergedDictionaries.Add(rdDpiCommonColor);
                    }
                    catch (InvalidOperationException ex2)
                    {
                        LogMessages.LogError(ex2.Message);
                        throw ex2;
                    }
                }

                // Styles are merged last among the base dictionaries, so their keys win over both
                // color dictionaries.
                var rdStyles = new ResourceDictionary
                {
                    Source = new Uri(URI_ResourceDictionary_Styles, UriKind.Absolute)
                };

                try
                {
                    Resources.MergedDictionaries.Add(rdStyles);
                }
                catch (InvalidOperationException ex)
                {
                    LogMessages.LogError(ex.Message);
                    try
                    {
                        Resources.MergedDictionaries.Add(rdStyles);
                    }
                    catch (InvalidOperationException ex2)
                    {
                        LogMessages.LogError(ex2.Message);
                        throw ex2;
                    }
                }
            }

            // This runs whether or not the Windows scheme is followed, so the brandable dictionary
            // is merged in both paths unless it throws.
            LoadBrandableResourceURIStrings(productType);
        }

        #region Private methods

        // Format the build date
        private string GetBuildDateTime(string source)
        {
            // Stays empty when the version lacks exactly four dot-separated parts or any parse
            // fails, and then the build line shows nothing.
            string tooltip = "";
            try
            {
                // The second part holds month then day and the third holds hour then minute, two
                // digits each. For "1.0102.0304.5" this gives year 1, month 1, day 2, hour 3 and
                // minute 4, so the text is "Built at " plus the culture's short time for 03:04 and
                // " on 1-1-2". The date is not zero-padded because the ints are concatenated
                // directly.
                string[] token = source.Split('.');
                if (token.Length == 4)
                {
                    int year = Int32.Parse(token[0]);
                    // Substring throws when a part has fewer than four characters, and Parse
                    // throws when it holds non-digits; both cases land in the catch below.
                    int month = Int32.Parse(token[1].Substring(0, 2));
                    int day = Int32.Parse(token[1].Substring(2, 2));
                    int hour = Int32.Parse(token[2].Substring(0, 2));
                    int minute = Int32.Parse(token[2].Substring(2, 2));
                    // Only the time of buildDate appears in the text, but building it still
                    // rejects impossible values such as month 13, which also ends in the catch.
                    var buildDate = new DateTime(year, month, day, hour, minute, 0);
                    tooltip = "Built at " + buildDate.ToShortTimeString() + " on " + year + "-" + month + "-" + day;
                }
            }
            catch (Exception ex)
            {
                // A null source also ends here because Split throws on it; the error is logged and
                // the empty string is returned.
                LogMessages.Exception(ex);
            }
            return tooltip;
        }

        /// <summary>
        /// Close button
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // This button is needed because AboutDialog_Loaded removes the caption's close button.
            Close();
        }

        /// <summary>
        /// Set internal application resource branding source preference
        /// based on product type and system setting options
        /// </summary>
        private void LoadBrandableResourceURIStrings(string productType)
        {
            // can't define a const with the assembly names combining with the full path dynamically
            // https://stackoverflow.com/questions/35029995/pack-protocols-and-multi-targeted-builds
            string uriRD = string.Empty;
            // Set only in the two cases below that depend on the unlock setting; when true, the
            // custom branding dictionary is not merged.
            bool bIgnoreBranding = false;

            // Check for workstation logo override setting. Best effort.
            bool bUnlockWSLogo = Services.TRUE(Settings.ReadSetting(_db_Prefixes, KEY_NAME_UNLOCK_WS_LOGO));

            // This default is used when productType is null, empty or names no member, since
            // Enum.Parse here is case-sensitive. A numeric string parses even when it matches no
            // member and then falls through to the default case.
            var val = CCCProductType.LANLETRA;
            try
            {
                val = (CCCProductType)Enum.Parse(typeof(CCCProductType), productType);
            }
            catch { }

            // Each case picks the built-in brandable dictionary for its product type; unknown
            // values get the same dictionary as LANLETRA.
            switch (val)
            {
                case CCCProductType.FireStream:
                    uriRD = ("pack://application:,,,/CLI.Component.Dashboard.Shared.Private;component/Dictionaries/Brandable/ResourceDictionaryBrandableFireStream.xaml");
                    break;
                case CCCProductType.FirePro3D:
                    uriRD = ("pack://application:,,,/CLI.Component.Dashboard.Shared.Private;component/Dictionaries/Brandable/ResourceDictionaryBrandableFirePro3D.xaml");
                    // Custom branding is skipped for this type unless the unlock setting reads as
                    // true.
                    bIgnoreBranding = !bUnlockWSLogo;
                    break;
                case CCCProductType.FirePro2D:
                    uriRD = ("pack://application:,,,/CLI.Component.Dashboard.Shared.Private;component/Dictionaries/Brandable/ResourceDictionaryBrandableFirePro2D.xaml");
                    bIgnoreBranding = !bUnlockWSLogo;
                    break;
                case CCCProductType.Vision:
                    uriRD = ("pack://application:,,,/CLI.Component.Dashboard.Shared.Private;component/Dictionaries/Brandable/ResourceDictionaryBrandableVision.xaml");
                    break;
                case CCCProductType.RadeonPremium:
                    uriRD = (
                        "pack://application:,,,/CLI.Component.Dashboard.Shared.Private;component/Dictionaries/Brandable/ResourceDictionaryBrandableRadeonPremium.xaml");
                    break;
                case CCCProductType.RadeonIntegrated:
                    uriRD = (
                        "pack://application:,,,/CLI.Component.Dashboard.Shared.Private;component/Dictionaries/Brandable/ResourceDictionaryBrandableRadeonIntegrated.xaml");
                    break;
                case CCCProductType.LANLETRA:
                default:
                    uriRD =
                        ("pack://application:,,,/CLI.Component.Dashboard.Shared.Private;component/Dictionaries/Brandable/ResourceDictionaryBrandableLANLETRA.xaml");
                    break;
            }

            // The built-in brandable dictionary is merged with the same single retry, and a second
            // failure propagates out of LoadResourceDictionaries.
            try
            {
                Resources.MergedDictionaries.Add(new ResourceDictionary
                {
                    Source = new Uri(uriRD, UriKind.Absolute)
                });
            }
            catch (InvalidOperationException ex)
            {
                LogMessages.LogError(ex.Message);
                try
                {
                    Resources.MergedDictionaries.Add(new ResourceDictionary
                    {
                        Source = new Uri(uriRD, UriKind.Absolute)
                    });
                }
                catch (InvalidOperationException ex2)
                {
                    LogMessages.LogError(ex2.Message);
                    throw ex2;
                }
            }

            // A custom dictionary, when Brandings supplies one, is merged after the built-in one
            // so that its keys override it.
            if (!bIgnoreBranding)
            {
                // override brandable properties set above if user has custom branded enabled
                if (Brandings.TryGetResourceURIString(out uriRD))
                {
                    Resources.MergedDictionaries.Add(new ResourceDictionary
                    {
                        Source = new Uri(uriRD, UriKind.Absolute)
                    });

                    try
                    {
                        Resources.MergedDictionaries.Add(new ResourceDictionary
                        {
                            Source = new Uri(uriRD, UriKind.Absolute)
                        });
                    }
                    catch (InvalidOperationException ex)
                    {
                        LogMessages.LogError(ex.Message);
                        try
                        {
                            Resources.MergedDictionaries.Add(new ResourceDictionary
                            {
                                Source = new Uri(uriRD, UriKind.Absolute)
                            });
                        }
                        catch (InvalidOperationException ex2)
                        {
                            LogMessages.LogError(ex2.Message);
                            throw ex2;
                        }
                    }
                }
            }
        }

        #endregion Private methods
    }
}
