/*
 * Provides the WPF view model for the cross-display page: two commands and two checked flags that
 * the controller sets, plus a preview image derived from the cross-display flag. Each setter
 * raises a change notification for its own property. The two flag setters also raise one for
 * PreviewImage, so the bound image follows the selection.
 */
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using System;
using System.Windows.Input;
using System.Windows.Media.Imaging;


namespace VELVIVEX.CLI.Aspect.CrossDisplay.Graphics.Dashboard
{
    public class DB_CrossDisplayPageViewModel : DBPageViewModel
    {
        #region Private Fields

        private ICommand CrossDisplayCommand_;

        private ICommand MultiAdapterCommand_;

        /// <summary>
        /// The controller sets this together with MultiAdapterIsChecked so that exactly one of the
        /// two is true for a graphics adapter.
        /// </summary>
        private Boolean CrossDisplayIsChecked_;

        private Boolean MultiAdapterIsChecked_;

        #endregion Private Fields


        #region public properties

        public ICommand CrossDisplayCommand
        {
            get { return CrossDisplayCommand_; }

            set
            {
                CrossDisplayCommand_ = value;

                OnPropertyChanged("CrossDisplayCommand");
            }
        }



        public ICommand MultiAdapterCommand
        {
            get { return MultiAdapterCommand_; }

            set
            {
                MultiAdapterCommand_ = value;

                OnPropertyChanged("MultiAdapterCommand");
            }
        }



        public Boolean CrossDisplayIsChecked
        {
            get { return CrossDisplayIsChecked_; }

            set
            {
                CrossDisplayIsChecked_ = value;

                OnPropertyChanged("CrossDisplayIsChecked");
                OnPropertyChanged("PreviewImage");
            }
        }



        public Boolean MultiAdapterIsChecked
        {
            get { return MultiAdapterIsChecked_; }

            set
            {
                MultiAdapterIsChecked_ = value;

                OnPropertyChanged("MultiAdapterIsChecked");
                OnPropertyChanged("PreviewImage");
            }
        }



        /// <summary>
        /// Builds a new BitmapImage on every read from an image in this assembly: the accelerate
        /// image when CrossDisplayIsChecked is true, otherwise the allow_additional image, so
        /// MultiAdapterIsChecked does not affect it. Properties must be set between BeginInit and
        /// EndInit. IgnoreColorProfile skips the embedded colour profile when decoding.
        /// </summary>
        public BitmapImage PreviewImage
        {
            get
            {
                BitmapImage bitImage = new BitmapImage();
                bitImage.BeginInit();
                bitImage.CreateOptions = BitmapCreateOptions.IgnoreColorProfile;

                if (CrossDisplayIsChecked)
                {
                    bitImage.UriSource =
                       new Uri("pack://application:,,,/CLI.Aspect.CrossDisplay.Graphics.Dashboard;component/Images/accelerate.png");
                }
                else
                {
                    bitImage.UriSource =
                       new Uri("pack://application:,,,/CLI.Aspect.CrossDisplay.Graphics.Dashboard;component/Images/allow_additional.png");
                }

                bitImage.EndInit();

                return bitImage;
            }

        }



        #endregion public properties


        /// <summary>
        /// Only passes the name to the base.
        /// </summary>
        internal DB_CrossDisplayPageViewModel(String name)
            : base(name)
        {
            // nothing to do in this constructor
        }



        #region IDisposable



        /// <summary>
        /// Holds no resources of its own, so nothing is released.
        /// </summary>
        public override void Destroy()
        {
            // During the finalization of this session we don't need to destroy the managed resources
        }



        #endregion IDisposable
    }
}
