/*
 * Shows a custom-resolution page that stays behind a user disclaimer until the user accepts it
 * once. UserDisclaimerFlowDocument fills itself with disclaimer text from an RTF resource matching
 * the current UI culture, falling back to a generic file. DB_CustomResPageView reads a stored
 * acceptance flag when constructed to choose which grid is visible. AcceptButton_Click stores that
 * flag and swaps the grids. Size-change handlers keep the control's minimum height following its
 * panels.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Interop;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Dashboard.Shared
    {
    public class UserDisclaimerFlowDocument : FlowDocument
    {
        public UserDisclaimerFlowDocument()
        {
            LoadInformationForUserAcceptance();
        }

        private void LoadInformationForUserAcceptance()
        {
            System.Windows.Resources.StreamResourceInfo info = null;

            System.Globalization.CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentUICulture;

            // For UI culture "en-US" this builds the path ".../Eulas/UserDisclaimer_en-US.rtf".
            Uri uri = new Uri(string.Format("pack://application:,,,/CLI.Aspect.DeviceProperty.Graphics.Dashboard.Shared;component/Eulas/UserDisclaimer_{0}.rtf", ci.Name), UriKind.RelativeOrAbsolute);
            // A failure here is swallowed without logging, so the generic fallback below can still
            // run.
            try
            {
                info = Application.GetResourceStream(uri);
            }
            catch (Exception)
            {
            }

            // Reached when the culture-specific lookup threw or returned nothing.
            if (info == null)
            {
                try
                {
                    // try to load the generic one.
                    uri = new Uri(string.Format("pack://application:,,,/CLI.Aspect.DeviceProperty.Graphics.Dashboard.Shared;component/Eulas/UserDisclaimer.rtf"), UriKind.RelativeOrAbsolute);
                    info = Application.GetResourceStream(uri);
                }
                catch(Exception e)
                {
                    LogMessages.LogError(e.Message);
                }
            }

            if (info != null)
            {
                // The range spans the whole document, so loading replaces all existing content
                // with the RTF text.
                TextRange textRange = new TextRange(ContentStart, ContentEnd);
                textRange.Load(info.Stream, DataFormats.Rtf);
                return;
            }
            // Reached only when both lookups failed, leaving the document empty.
            LogMessages.LogError("Can't find default User Disclaimer");
        }
    }

    public partial class DB_CustomResPageView : UserControl
    {
        /// <summary>
        /// The constructor reads the acceptance flag from this settings path and key, and
        /// AcceptButton_Click writes it there.
        /// </summary>
        string[] regLocation = new string[] { "Runtime", "Graphics", "CustomResolutions" };

        private static readonly string RegUserKey = "UserDisclaimer_Accepted";

        public DB_CustomResPageView()
        {
            InitializeComponent();
          
            // Because acceptance is stored, later instances open straight on the functional grid.
            if (Services.TRUE(Settings.ReadSetting(regLocation, RegUserKey)))
            {
                FunctionalGrid.Visibility = System.Windows.Visibility.Visible;
                DisclaimerGrid.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {     
                FunctionalGrid.Visibility = System.Windows.Visibility.Collapsed;
                DisclaimerGrid.Visibility = System.Windows.Visibility.Visible;
            }

            MainPanel.SizeChanged += new SizeChangedEventHandler(MainPanel_SizeChanged);
            FunctionalGrid.SizeChanged += new SizeChangedEventHandler(FunctionalGrid_SizeChanged);
            DisclaimerGrid.SizeChanged += new SizeChangedEventHandler(DisclaimerGrid_SizeChanged);
        }

        private void AcceptButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The flag is written before the grids swap, so if the write throws, the catch
                // logs the error and the disclaimer stays visible.
                Settings.WriteSetting(regLocation, RegUserKey, "true");
                FunctionalGrid.Visibility = System.Windows.Visibility.Visible;
                DisclaimerGrid.Visibility = System.Windows.Visibility.Collapsed;
            }
            catch(Exception ex)
            {
                LogMessages.LogError(ex.Message);
            }
            
        }

        /// <summary>
        /// All three handlers set the same MinHeight, so it follows whichever element resized last,
        /// and the control is then measured again.
        /// </summary>
        void MainPanel_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            this.MinHeight = MainPanel.ActualHeight;
            this.Measure(new Size());
        }        
        
        void FunctionalGrid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            this.MinHeight = FunctionalGrid.ActualHeight;
            this.Measure(new Size());
        }

        void DisclaimerGrid_SizeChanged(object sender, RoutedEventArgs e)
        {
            this.MinHeight = DisclaimerGrid.ActualHeight;
            this.Measure(new Size());
        }
    }
}
