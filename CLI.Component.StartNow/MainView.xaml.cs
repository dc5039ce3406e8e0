/*
 * Window code-behind that loads its XAML, sets the shared taskbar manager's application ID, and
 * swaps the background template on every size change. The template is chosen from four resources
 * by orientation and by whether the long side exceeds the short side by more than four to three.
 */
using VELVIVEX.LOG.Foundation;
using Microsoft.WindowsAPICodePack.Taskbar;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
namespace VELVIVEX.CLI.Component.StartNow
{
    /// <summary>
    /// Interaction logic for MainView.xaml
    /// </summary>
    public partial class MainView : System.Windows.Window
    {
        #region Members
        private const string ApplicationID= "LANLETRA.StartNow";
        TaskbarManager WindowsTaskbar = TaskbarManager.Instance;
        #endregion
        #region Constructor
        public MainView()
        {
            this.InitializeComponent();

            this.WindowsTaskbar.ApplicationId = ApplicationID;
            this.SizeChanged += MainView_SizeChanged;

        }
        #endregion

        void MainView_SizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            // Skips sizes with a zero side, where the ratio below would not be finite.
            if (ActualHeight > 0 && ActualWidth > 0)
            {
                if (ActualHeight > ActualWidth)
                {
                    if (ActualHeight / ActualWidth > 4 / 3d)
                    {
                        // TryFindResource returns null when the key is missing, which leaves the
                        // background with no template.
                        AppBackground.Template = (ControlTemplate)this.TryFindResource("BackgroundVertical_16_9");
                    }
                    else
                    {
                        AppBackground.Template = (ControlTemplate)this.TryFindResource("BackgroundVertical_4_3");
                    }
                }
                else
                {
                    // Using 4 / 3d forces floating-point division, since with integers it would be
                    // 1. For example, 1920 by 1080 gives about 1.78 and the horizontal 16_9
                    // template, while 1024 by 768 gives exactly 1.333, which is not greater, and
                    // the 4_3 template. A square window lands here too, with ratio 1.
                    if (ActualWidth / ActualHeight > 4 / 3d)
                    {
                        AppBackground.Template = (ControlTemplate)this.TryFindResource("BackgroundHorizontal_16_9");
                    }
                    else
                    {
                        AppBackground.Template = (ControlTemplate)this.TryFindResource("BackgroundHorizontal_4_3");
                    }
                }
            }
        }
    }
}
