/*
 * Holds the bindable state of the MD/XD dialog. Each setter stores its value and raises a change
 * notice under the property's own name. The picture property returns one of two bitmaps, chosen by
 * the MD flag and the platform. Each bitmap is built on first read and then cached. Writing to the
 * picture stores nothing and only forces bound views to re-read the getter. The dialog class
 * drives the flags and the warning from its commands.
 */
using System;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using System.Windows;
using System.Windows.Media.Imaging;
using C=System.Windows.Input;
using M=System.Windows.Media;


namespace VELVIVEX.CLI.Component.Eeu
{
    public class EEU_43_ViewModel : BaseViewModel
    {
        /// <summary>
        /// Hidden until the dialog's mode setter or the XD command changes it.
        /// </summary>
        private Visibility WarningMessage2_Visibility_ = Visibility.Hidden;

        internal EEU_43_ViewModel(string name, Platform platform) : base(name)
        {
            // The platform is fixed here and used only to pick between the mobile and desktop art.
            Platform_ = platform;
        }

        public C.ICommand EnableMD_Command
        {
            get
            {
                return EnableMD_Command_;
            }
            set
            {
                EnableMD_Command_ = value;
                // The name passed must match the property name exactly, or bound controls will not
                // refresh.
                OnPropertyChanged("EnableMD_Command");
            }
        }

        public bool EnableMD_IsChecked
        {
            get
            {
                return EnableMD_IsChecked_;
            }
            set
            {
                EnableMD_IsChecked_ = value;
                OnPropertyChanged("EnableMD_IsChecked");
            }
        }

        public C.ICommand     EnableXD_Command {
            get
            {
                return EnableXD_Command_;
            }
            set
            {
                EnableXD_Command_ = value;
                OnPropertyChanged("EnableXD_Command");
            }
        }
        
        public bool EnableXD_IsChecked  {
            get
            {
                return EnableXD_IsChecked_;
            }
            set
            {
                EnableXD_IsChecked_ = value;
                OnPropertyChanged("EnableXD_IsChecked");
            }
        }
        
        public Visibility WarningMessage2_Visibility {
            get
            {
                return WarningMessage2_Visibility_;
            }
            set
            {
                WarningMessage2_Visibility_ = value;
                OnPropertyChanged("WarningMessage2_Visibility");
            }
        }

        public M.ImageSource  XGPMode_Image {
            get {
                // Any state with MD unchecked, including neither box checked, falls through to the
                // XD picture.
                if (EnableMD_IsChecked_) {
                    if (null == MDModeImage_) {
                        MDModeImage_ = new BitmapImage();
                        // Properties set between BeginInit and EndInit take effect together when
                        // EndInit runs. IgnoreColorProfile makes decoding skip any embedded color
                        // profile.
                        MDModeImage_.BeginInit();
                        MDModeImage_.CreateOptions = BitmapCreateOptions.IgnoreColorProfile;
                        // Only Platform.Mobile gets the mobile art. Every other platform gets the
                        // desktop art.
                        MDModeImage_.UriSource = (Platform.Mobile == Platform_) ?
                            new Uri("pack://application:,,,/CLI.Component.Eeu;component/CrossDisplay/Resources/MDMode_Mobile.png") :
                            new Uri("pack://application:,,,/CLI.Component.Eeu;component/CrossDisplay/Resources/MDMode_Desktop.png");
                        MDModeImage_.EndInit();
                    }
                    return MDModeImage_;
                } else {
                    // Built once and reused, like the MD picture, because the platform never
                    // changes after construction.
                    if (null == XDModeImage_)
                    {
                        XDModeImage_ = new BitmapImage();
                        XDModeImage_.BeginInit();
                        XDModeImage_.CreateOptions = BitmapCreateOptions.IgnoreColorProfile;
                        XDModeImage_.UriSource = (Platform.Mobile == Platform_) ?
                            new Uri("pack://application:,,,/CLI.Component.Eeu;component/CrossDisplay/Resources/XDMode_Mobile.png") :
                            new Uri("pack://application:,,,/CLI.Component.Eeu;component/CrossDisplay/Resources/XDMode_Desktop.png");
                        XDModeImage_.EndInit();
                    }
                    return XDModeImage_;
                }
            }
            set
            {
                // The value written is discarded. A write acts only as a refresh trigger, so
                // assigning null is enough.
                OnPropertyChanged("XGPMode_Image");
            }
        }

        public bool RememberSettings_IsChecked
        {
            get
            {
                return RememberSettings_IsChecked_;
            }
            set
            {
                RememberSettings_IsChecked_ = value;
                OnPropertyChanged("RememberSettings_IsChecked");
            }
        }
       
        /// <summary>
        /// Nothing is released; the cached bitmaps stay referenced until the view model itself is
        /// dropped.
        /// </summary>
        public override void Destroy()
        {
        }

        private C.ICommand EnableMD_Command_;
        private bool EnableMD_IsChecked_;

        private C.ICommand EnableXD_Command_;
        private bool EnableXD_IsChecked_;

        private bool RememberSettings_IsChecked_;

        private Platform Platform_;
        /// <summary>
        /// Both caches stay null until the first read of the picture in the matching mode.
        /// </summary>
        private BitmapImage XDModeImage_;
        private BitmapImage MDModeImage_;

    } // class
}
