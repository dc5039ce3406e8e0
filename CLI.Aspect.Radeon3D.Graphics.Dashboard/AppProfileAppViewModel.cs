/*
 * View-model for one application entry in the app-profile list, holding its icon, file name,
 * folder path, display path and profile name. Each setter stores the value and raises a change
 * notification named after the property. The two path setters normalize their input before storing
 * it. Copy moves the main fields from another instance through these setters.
 */
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.LOG.Foundation;
using System.Windows.Media;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Dashboard
{
    public class AppProfileAppViewModel : BaseViewModel
    {
        public ImageSource AppIcon
        {
            get
            {
                return AppIcon_;
            }
            set
            {
                AppIcon_ = value;
                OnPropertyChanged("AppIcon");
            }
        }

        public string AppFileName
        {
            get
            {
                return AppFileName_;
            }
            set
            {
                AppFileName_ = value;
                OnPropertyChanged("AppFileName");
            }
        }

        public string AppPath
        {
            get
            {
                return AppPath_;
            }
            set
            {
                AppPath_ = value;
                // A non-empty path that lacks a trailing backslash gets one, so "C:\Games" is
                // stored as "C:\Games\". A path that already ends in a backslash, an empty string,
                // or null is stored unchanged.
                if (null != value && value.Length > 0 && value[value.Length - 1] != '\\')
                {
                    AppPath_ = value + "\\";
                }
                OnPropertyChanged("AppPath");
            }
        }

        public string AppDisplayPath
        {
            get
            {
                return AppDisplayPath_;
            }
            set
            {
                AppDisplayPath_ = value;
                // Null and empty values are stored as given. Otherwise every '?' and '*' is
                // removed before the backslash check, so "C:\A?b*" becomes "C:\Ab\". If the
                // removal leaves an empty string, no backslash is added.
                if (!string.IsNullOrEmpty(AppDisplayPath_))
                {
                    AppDisplayPath_ = AppDisplayPath_.Replace("?", "").Replace("*", "");

                    if (AppDisplayPath_.Length > 0 && AppDisplayPath_[AppDisplayPath_.Length - 1] != '\\')
                    {
                        AppDisplayPath_ += "\\";
                    }
                }
                OnPropertyChanged("AppDisplayPath");
            }
        }

        public string AppProfileName
        {
            get
            {
                return AppProfileName_;
            }
            set
            {
                AppProfileName_ = value;
                OnPropertyChanged("AppProfileName");
            }
        }

        public string AppAutomationId
        {
            get
            {
                // The id is built on every read from the current file name. With the initial empty
                // name it reads "App_".
                return "App_" + AppFileName.ToString();
            }
        }

        private ImageSource AppIcon_;
        private string AppFileName_ = "";
        private string AppPath_ = "";
        private string AppDisplayPath_ = "";
        private string AppProfileName_ = "";

        internal AppProfileAppViewModel() : base("AppProfileAppViewModel")
        {

        }

        public override void Destroy()
        {

        }

        /// <summary>
        /// Each value is assigned through its property setter, so every assignment raises its own
        /// notification and the path is normalized again. AppDisplayPath is not among the copied
        /// fields.
        /// </summary>
        public void Copy(AppProfileAppViewModel model)
        {
            this.AppIcon = model.AppIcon;
            this.AppFileName = model.AppFileName;
            this.AppPath = model.AppPath;
            this.AppProfileName = model.AppProfileName;
        }
    }
}
