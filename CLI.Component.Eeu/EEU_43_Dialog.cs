/*
 * Shows a modal choice between MD and XD mode and reports the user's pick. The constructor builds
 * the view and its view model, wires the two mode commands, and seeds the check boxes from the
 * last action. ShowDialog binds the view model and blocks until the view closes. Afterwards,
 * callers read CurrentUserAction and RememberSettings, which read the view model's live flags. The
 * two commands keep the boxes mutually exclusive and refresh the warning and picture.
 */
using System;

using System.Windows;


using VELVIVEX.LOG.Foundation;

using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Client.Shared.Private;


namespace VELVIVEX.CLI.Component.Eeu
{
    class EEU_43_Dialog
    {
        public EEU_43_Dialog(VELVIVEX.CLI.Caste.Graphics.Shared.Platform platform, XDMode lastUserAction)
        {
            mainWindowView_ = new EEU_43View();
            mainVM_ = new EEU_43_ViewModel("EEU_43_ViewModel", platform);

            if (mainVM_ != null)
            {
                mainVM_.EnableMD_Command = new RelayCommand(EnableMD_Command_Execute);
                mainVM_.EnableXD_Command = new RelayCommand(EnableXD_Command_Execute);

                // The setter writes straight into the view model, so it must run after the view
                // model exists. For example, CrossDisplay checks XD, unchecks MD and shows the
                // warning.
                CurrentUserAction  = lastUserAction;
                // The remember box starts unchecked on every construction, whatever was chosen
                // before.
                RememberSettings   = false;
            }

        }


        public bool ShowDialog(Window owner)
        {
            try
            {
                mainWindowView_.Owner = owner;
                mainWindowView_.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
            catch (Exception eX)
            {
                // If assigning the owner throws, the owner is cleared so the dialog can still open
                // unowned.
                mainWindowView_.Owner = null;
                LogMessages.Exception(eX);
            }
            
            // With no owner to center on, the dialog is kept above other windows and centered on
            // the screen.
            if (owner == null)
            {
                mainWindowView_.Topmost = true;
                mainWindowView_.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }

            try
            {
                // DataContext is set just before the modal show, so the bindings see the state
                // seeded by the constructor.
                mainWindowView_.DataContext = mainVM_;
                mainWindowView_.ShowDialog();
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

            // The result is true on every path, so callers learn the choice only through the
            // properties.
            return true;
        }


        public bool RememberSettings {
            get { return mainVM_.RememberSettings_IsChecked; }
            set { mainVM_.RememberSettings_IsChecked = value; }
        }

        public XDMode CurrentUserAction {
            // Any state other than XD checked, including neither checked, reports MultipleAdapter.
            get { return (mainVM_.EnableXD_IsChecked) ? XDMode.CrossDisplay : XDMode.MultipleAdapter; }
            set {
                // Every value except CrossDisplay selects MD.
                mainVM_.EnableMD_IsChecked = (XDMode.CrossDisplay == value) ? false : true;
                mainVM_.EnableXD_IsChecked = (XDMode.CrossDisplay == value) ? true : false;
                mainVM_.WarningMessage2_Visibility =
                       (mainVM_.EnableXD_IsChecked) ? Visibility.Visible : Visibility.Hidden;
            }
        }

        public Window Window {
            get { return mainWindowView_; }
        }


        /// <summary>
        /// This file contains private details of our custom dialog handler class
        /// </summary>
        private EEU_43View         mainWindowView_;
        private EEU_43_ViewModel   mainVM_;

        /// <summary>
        /// Clears only the XD flag; the MD flag is left as it is. Writing null to the image raises
        /// a change notice, so the binding re-reads the picture for the new MD state.
        /// </summary>
        private void EnableMD_Command_Execute(object param)
        {
            mainVM_.EnableXD_IsChecked = false;
            mainVM_.WarningMessage2_Visibility = Visibility.Hidden;
            mainVM_.XGPMode_Image = null;

        }

        /// <summary>
        /// Mirror of the MD handler: unchecks MD, shows the warning and refreshes the picture.
        /// </summary>
        private void EnableXD_Command_Execute(object param)
        {
            mainVM_.EnableMD_IsChecked = false;
            mainVM_.WarningMessage2_Visibility = Visibility.Visible;
            mainVM_.XGPMode_Image = null;
        }

    } // class
}
