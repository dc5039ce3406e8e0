/*
 * View-model for one application or global entry on the 3D settings page. It carries the entry's
 * settings object, its icon, file name, paths, profile name, and its "use as current" and "delete"
 * commands. The setters raise a change notification named after each property, and the two path
 * setters normalize their input. Copy moves the identifying fields from another entry.
 */
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.LOG.Foundation;
using System.Windows.Input;
using System.Windows.Media;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Dashboard
{
    public class Radeon3DAppViewModel : BaseViewModel
    {
        /// <summary>
        /// The settings object is stored by reference and announced. This class never reads from or
        /// writes to it.
        /// </summary>
        public IRadeon3DSettings AppSettings
        {
            get
            {
                return AppSettings_;
            }
            set
            {
                AppSettings_ = value;
                OnPropertyChanged("AppSettings");
            }
        }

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
                // A non-empty path without a trailing backslash gains one, so "D:\Apps" becomes
                // "D:\Apps\". Null, empty, and already-terminated values are kept as given.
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
                // Null and empty values are kept as they are. Otherwise every '?' and '*' is
                // removed, then a backslash is appended if the text is still non-empty and lacks
                // one. For example, "D:\*x" becomes "D:\x\".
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
                // The id is recomputed on each read from AppFileName and starts as "App_".
                return "App_" + AppFileName.ToString();
            }
        }

        /// <summary>
        /// Both commands start null and are supplied from outside. Their assignment is announced so
        /// that bound buttons pick them up.
        /// </summary>
        public ICommand UseAsCurrentButtonCommand
        {
            get
            {
                return UseAsCurrentButtonCommand_;
            }
            set
            {
                UseAsCurrentButtonCommand_ = value;
                OnPropertyChanged("UseAsCurrentButtonCommand");
            }
        }

        public ICommand DeleteButtonCommand
        {
            get
            {
                return DeleteButtonCommand_;
            }
            set
            {
                DeleteButtonCommand_ = value;
                OnPropertyChanged("DeleteButtonCommand");
            }
        }

        private IRadeon3DSettings AppSettings_;
        private ImageSource AppIcon_;
        private string AppFileName_ = "";
        private string AppPath_ = "";
        private string AppDisplayPath_ = "";
        private string AppProfileName_ = "";
        private ICommand DeleteButtonCommand_;
        private ICommand UseAsCurrentButtonCommand_;

        internal Radeon3DAppViewModel() : base("Radeon3DAppViewModel")
        {

        }

        public override void Destroy()
        {

        }

        /// <summary>
        /// Only icon, file name, path and profile name are copied, each through its setter, so
        /// notifications fire and the path is normalized again. AppSettings, AppDisplayPath and the
        /// two commands keep their current values.
        /// </summary>
        public void Copy(Radeon3DAppViewModel model)
        {
            this.AppIcon = model.AppIcon;
            this.AppFileName = model.AppFileName;
            this.AppPath = model.AppPath;
            this.AppProfileName = model.AppProfileName;
        }
    }
}
