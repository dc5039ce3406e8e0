using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation.Controls
{
    /// <summary>
    /// Interaction logic for DBAboutDlg.xaml
    /// </summary>
    public partial class DBAboutDlg : Window
    {
        internal static readonly string URI_ResourceDictionary_ColorGreen = "pack://application:,,,/CLI.Component.Dashboard.Shared.Private;component/Dictionaries/ResourceDictionaryColorGreen.xaml";
        internal static readonly string URI_ResourceDictionary_Styles = "pack://application:,,,/CLI.Component.Dashboard.Shared.Private;component/Dictionaries/ResourceDictionaryStyles.xaml";

        public DBAboutDlg()
        {
            this.InitializeComponent();

            #region Add debug feature
            // Hidden, not Collapsed, keeps the line's space reserved, so the SizeToContent dialog
            // does not resize when F1 toggles it.
            this.CCCBuild.Visibility = Visibility.Hidden;
            this.KeyDown += new System.Windows.Input.KeyEventHandler(DBAboutDlg_KeyDown);
            #endregion Add debug feature
        }

        void DBAboutDlg_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (Key.F1 == e.Key)
            {
                CCCBuild.Visibility = CCCBuild.IsVisible ? Visibility.Hidden : Visibility.Visible;
            }
        }

        /// <summary>
        /// Append the version to the label without changing the resources xaml file.
        /// </summary>
        /// <param name="version"> the ui version.</param>
        public void SetCCCVersion(string version)
        {
            // This appends to the text loaded from resources. A second call would append the
            // version again.
            CCCVersion.Text = CCCVersion.Text + " " + version;
            // The build line is derived from the same version string. It stays "" if the string
            // does not parse.
            CCCBuild.Text = GetBuildDateTime(version);
        }

        /// <summary>
        /// Load Resources
        /// </summary>
        /// <param name="followWindowsScheme">if true, use the default windows color scheme</param>
        /// <param name="productType">use to load the xaml file which include the string of the product type</param>
        public void LoadResourceDictionaries(bool followWindowsScheme, string productType)
        {
            // The color dictionary is merged before the style dictionary, and both come before the
            // brand dictionary.
            if (!followWindowsScheme)
            {
                ResourceDictionary rdColorGreen = new ResourceDictionary();
                rdColorGreen.Source = new Uri(URI_ResourceDictionary_ColorGreen, UriKind.Absolute);
                this.Resources.MergedDictionaries.Add(rdColorGreen);

                ResourceDictionary rdStyle = new ResourceDictionary();
                rdStyle.Source = new Uri(URI_ResourceDictionary_Styles, UriKind.Absolute);
                this.Resources.MergedDictionaries.Add(rdStyle);
            }

            // Brand resources always load, even when following the Windows scheme.
            LoadBrandableResourceURIStrings(productType);
        }

        /// <summary>
        /// Converts a version string to a DateTime object.
        /// Then the time is converted to a string by using the local short time format.
        /// Then converted into the following format for display: 
        /// Built at HH:MM am/pm on YYYY-M-D
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        private string GetBuildDateTime(string source)
        {
            string dstDateTime = "";
            try
            {
                char[] seps = { '.' };
                string[] numAry = source.Split(seps);
                // The expected layout is year.MMDD.hhmm.n. Any other part count returns "" without
                // logging. Parts that are too short or not numeric throw, are logged, and also
                // give "".
                if (4 == numAry.Length)
                {
                    int year = int.Parse(numAry[0]);
                    int month = int.Parse(numAry[1].Substring(0, 2));
                    int day = int.Parse(numAry[1].Substring(2, 2));
                    int hour = int.Parse(numAry[2].Substring(0, 2));
                    int minute = int.Parse(numAry[2].Substring(2, 2));
                    DateTime theDateTime = new DateTime(year, month, day, hour, minute, 0);

                    // Month and day print without leading zeros. The time uses the current
                    // culture's short time format.
                    dstDateTime = "Built at " + theDateTime.ToShortTimeString() + " on " + year + "-" + month + "-" + day;
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }

            return dstDateTime;
        }

        /// <summary>
        /// Handle the clicking event from the OK button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Load brandable resource URI
        /// </summary>
        /// <param name="productType">use to load the xaml file which include the string of the product type</param>
        private void LoadBrandableResourceURIStrings(string productType)
        {
            string brandableURIString = string.Empty;

            // This default is kept when productType is null or not an exact, case-sensitive enum
            // name. A numeric string that matches no named member parses but falls to the default
            // branch.
            CCCProductType theProductType = CCCProductType.LANLETRA;//default
            try
            {
                theProductType = (CCCProductType)Enum.Parse(typeof(CCCProductType), productType);
            }
            catch
            {
            }

            switch (theProductType)
            {
                case CCCProductType.FireStream:
                    brandableURIString = "pack://application:,,,/CLI.Component.Dashboard.Shared.Private;component/Dictionaries/Brandable/ResourceDictionaryBrandableFireStream.xaml";
                    break;

                case CCCProductType.FirePro3D:
                    brandableURIString = "pack://application:,,,/CLI.Component.Dashboard.Shared.Private;component/Dictionaries/Brandable/ResourceDictionaryBrandableFirePro3D.xaml";
                    break;

                case CCCProductType.FirePro2D:
                    brandableURIString = "pack://application:,,,/CLI.Component.Dashboard.Shared.Private;component/Dictionaries/Brandable/ResourceDictionaryBrandableFirePro2D.xaml";
                    break;

                case CCCProductType.Vision:
                    brandableURIString = "pack://application:,,,/CLI.Component.Dashboard.Shared.Private;component/Dictionaries/Brandable/ResourceDictionaryBrandableVision.xaml";
                    break;

                case CCCProductType.RadeonPremium:
                    brandableURIString = "pack://application:,,,/CLI.Component.Dashboard.Shared.Private;component/Dictionaries/Brandable/ResourceDictionaryBrandableRadeonPremium.xaml";
                    break;

                case CCCProductType.RadeonIntegrated:
                    brandableURIString = "pack://application:,,,/CLI.Component.Dashboard.Shared.Private;component/Dictionaries/Brandable/ResourceDictionaryBrandableRadeonIntegrated.xaml";
                    break;

                case CCCProductType.LANLETRA:
                // Any unlisted value loads the LANLETRA brand dictionary.
                default:
                    brandableURIString = "pack://application:,,,/CLI.Component.Dashboard.Shared.Private;component/Dictionaries/Brandable/ResourceDictionaryBrandableLANLETRA.xaml";
                    break;
            }

            ResourceDictionary rd = new ResourceDictionary();

            rd.Source = new Uri(brandableURIString, UriKind.Absolute);
            this.Resources.MergedDictionaries.Add(rd);

            // When Brandings supplies a URI, that dictionary is merged last, so its keys take
            // precedence over the product dictionary.
            if (Brandings.TryGetResourceURIString(out brandableURIString))
            {
                ResourceDictionary rdBrandable = new ResourceDictionary();
                rdBrandable.Source = new Uri(brandableURIString, UriKind.Absolute);
                this.Resources.MergedDictionaries.Add(rdBrandable);
            }
        }
    }
}
