/*
 * Backs a dashboard page that lists custom display modes, keeps one of them selected and drives
 * create, remove and verify buttons. Choosing a mode writes its index into the aspect's
 * custom-resolutions feature and sends the aspect through Put. The selected index is shared state
 * between that setter and RemoveButton_IsEnabled, so the setter raises change notifications for
 * both. CustomModes must be assigned before any selection or Contains call.
 */
namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Dashboard.Shared
{
    using System;
    using System.Collections.Generic;
    using VELVIVEX.Localization.Foundation.Private;

    using VELVIVEX.CLI.Foundation;
    using VELVIVEX.CLI.Component.Dashboard.Shared;
    using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
    using VELVIVEX.CLI.Aspect.DeviceProperty;
    using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;


    using VELVIVEX.LOG.Foundation;
    using VELVIVEX.LOG.Foundation.Private;

    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Controls;
    public class DB_CustomResPageViewModel : DBPageViewModel
    {
        private bool CustomRes_IsEnabled_;
        /// <summary>
        /// -1 means no mode is selected; RemoveButton_IsEnabled treats it as disabled.
        /// </summary>
        private int SelectedModeIndex_ = -1;
        private List<DBCustomResPageViewModel> CustomModes_ = null; 
        private ICommand CreateNewCustomRes_Command_;
        private bool VerifyButton_IsEnabled_;
        /// <summary>
        /// Starts as a fresh instance rather than null, so the first real assignment always differs
        /// from it and passes the setter's inequality check.
        /// </summary>
        private DBCustomResPageViewModel SelectedMode_ = new DBCustomResPageViewModel();
        private ICommand RemoveCustomRes_Command_;
        private SAspect SAspect_;
        private bool IsNullDriver_ = false;
        private Visibility HideWarningMessage_;

        public SAspect SAspect
        {
            get
            {
                return SAspect_;
            }
            set
            {
                SAspect_ = value;
               OnPropertyChanged();
            }
        }
        public List<DBCustomResPageViewModel> CustomModes
        {
            get
            {
                return CustomModes_;
            }
            set
            {
                CustomModes_ = value;
                OnPropertyChanged();
            }
        }

        public bool CustomRes_IsEnabled
        {
            get
            {
                return CustomRes_IsEnabled_;
            }
            set
            {                
                CustomRes_IsEnabled_ = value;
               OnPropertyChanged();
            }
        }

        public Visibility HideWarningMessage
        {
            get
            {
                return this.HideWarningMessage_;
            }
            set
            {
                this.HideWarningMessage_ = value;
                this.OnPropertyChanged();
            }
        }
        /// <summary>
        /// Read-only inverse of the constructor's flag; it raises no change notification because
        /// the flag never changes after construction.
        /// </summary>
        public bool NotNullDriver
        {
            get { return !IsNullDriver_; }
        }

        public DBCustomResPageViewModel SelectedMode
        {
            get
            {
                return SelectedMode_;
            }
            set
            {
                // A null or unchanged value skips the feature update, but the notifications below
                // still fire.
                if (value != null && SelectedMode_ != value)
                {
                    SelectedMode_ = value;
                    // IndexOf gives -1 when the value is not in the list, and that -1 is then
                    // compared with and can be written to the feature.
                    SelectedModeIndex_ = CustomModes_.IndexOf(SelectedMode_);
                    CustomResolutionsFeature c = ((object)this.SAspect_ as ISCustomResolutions).GetCustomResolutions;
                    if (c != null)
                    {
                        // Put runs only when the requested index actually changes; for example,
                        // with three modes and Requested at 0, picking the third mode sets
                        // Requested to 2 and sends the aspect.
                        if (c.SelectedIndex.Requested != SelectedModeIndex_)
                        {
                            c.SelectedIndex.Requested = SelectedModeIndex_;
                            // Both the index and the NONE action are set on the feature object
                            // before Put, which sends the whole aspect.
                            c.ActionType.Requested = ACTIONTYPE.NONE;
                            Put(SAspect_);
                        }
                    }
                }
                // Raised unconditionally so bindings reread both properties, since the removal
                // state depends on SelectedModeIndex_.
                OnPropertyChanged("SelectedMode");
                OnPropertyChanged("RemoveButton_IsEnabled");
            }
        }
        public bool VerifyButton_IsEnabled
        {
            get
            {
                return VerifyButton_IsEnabled_;
            }
            set
            {                
                VerifyButton_IsEnabled_ = value;
              OnPropertyChanged();
            }
        }
            
        public bool RemoveButton_IsEnabled
        {
            get
            {
                bool removeButtonEnable = false;
                // Guards the indexer: with two modes and a stored index of 2, the last check fails
                // and the button stays disabled instead of throwing.
                if (this.CustomModes_ != null && this.CustomModes_.Count > 0 && SelectedModeIndex_ != -1 && SelectedModeIndex_ < this.CustomModes_.Count )
                {
                    // Removal is offered only for modes in the NEW or SAVED state; any other
                    // state keeps the button disabled.
                    if (this.CustomModes_[SelectedModeIndex_].ModeState == MODESTATE.NEW || this.CustomModes_[SelectedModeIndex_].ModeState == MODESTATE.SAVED)
                    {
                        removeButtonEnable = true;
                    }
                }
                return removeButtonEnable;
            }
        }

        public ICommand CreateNewCustomRes_Command
        {
            get
            {
                return CreateNewCustomRes_Command_;
            }
            set
            {
                CreateNewCustomRes_Command_ = value;
                OnPropertyChanged();
            }
        }

        public ICommand RemoveCustomRes_Command
        {
            get
            {
                return RemoveCustomRes_Command_;
            }
            set
            {
                RemoveCustomRes_Command_ = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Turns the first custom button into the verify action with its green template and hides
        /// the page's standard buttons.
        /// </summary>
        public DB_CustomResPageViewModel(string name, bool isNullDriver) : base(name)
        {
            Custom_Button_1_Text = DeviceProperty.VerifyButton;
            Custom_Button_1_Tooltip = DeviceProperty.VerifyButtonTooltip;
            Custom_Button_1_Visibility = Visibility.Visible;
            Custom_Button_1_ControlTemplate = DBUI.FindResource(@"ActionGreenButton") as ControlTemplate;
            this.IsNullDriver_ = isNullDriver;
            StandardButtons_Visibility = Visibility.Hidden;
        }
        #region Destroys
        /// <summary>
        /// Sealed, so derived pages cannot add teardown; the page holds nothing here that it
        /// releases.
        /// </summary>
        public sealed override void Destroy()
        {
            
        }
        #endregion
        /// <summary>
        /// Linear scan using each item's Equals, stopping at the first match; returns false for an
        /// empty list.
        /// </summary>
        public bool Contains(DBCustomResPageViewModel objCustomRes)
        {
            bool contains = false;
            foreach (DBCustomResPageViewModel c in CustomModes_)
            {
                if (c.Equals(objCustomRes))
                {
                    contains = true; 
                    break;
                }
            }
            return contains;
        }
    }
}
