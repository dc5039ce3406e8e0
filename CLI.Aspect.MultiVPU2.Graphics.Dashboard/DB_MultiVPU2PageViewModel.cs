/*
 * Holds the bindable state for the multi-GPU dashboard page. Most properties pair a private
 * backing field with a setter that stores the value and calls OnPropertyChanged with the
 * property's own name, so bound controls re-read it. The groups cover the enable and disable
 * choices, the non-app-profile checkbox, a restart warning, a GPU selection combo box and a local
 * display setting with minimum, maximum, value and step. The class runs no logic of its own except
 * MultiVPU2Image. That property computes a picture on each read from the enable check state, two
 * static flags on DB_MultiVPU2 and MasterGPUFusionType.
 */
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace VELVIVEX.CLI.Aspect.MultiVPU2.Graphics.Dashboard
{
    /// <summary>
    /// Derives from DBPageViewModel, which supplies OnPropertyChanged; the page name given to the
    /// constructor is handed straight to the base and the class keeps no other identity.
    /// </summary>
    public class DB_MultiVPU2PageViewModel : DBPageViewModel
    {
        /// <summary>
        /// Read only by MultiVPU2Image, where true picks the APU picture for a desktop
        /// dual-graphics setup with the enable check cleared. Writing it raises no notification, so
        /// the shown picture changes only when something next raises MultiVPU2Image.
        /// </summary>
        internal bool MasterGPUFusionType;
        internal bool SlaveGPUFusionType;
        /// <summary>
        /// Internal, so only code in this assembly can create the page view model.
        /// </summary>
        internal DB_MultiVPU2PageViewModel(string name)
            : base(name)
        {
        }

        /// <summary>
        /// Holds nothing that needs releasing, so destroying the page leaves the fields and
        /// commands untouched.
        /// </summary>
        public override void Destroy()
        {
            // nothing
        }
        #region properties used for data binding
        //Enable CrossFire
        private string MultiVPU2_Instruction_Text_ = null;
        /// <summary>
        /// The setter stores the value and raises the change even when the new value equals the old
        /// one, so bound controls re-read on each assignment.
        /// </summary>
        public string MultiVPU2_Instruction_Text
        {
            get
            {
                return MultiVPU2_Instruction_Text_;
            }
            set
            {
                MultiVPU2_Instruction_Text_ = value;
                // The name goes in as a plain string, so renaming the property means changing this
                // literal too, or listeners keyed by the name stop seeing changes.
                OnPropertyChanged("MultiVPU2_Instruction_Text");
            }
        }

        private ICommand MultiVPU2_EnableCF_Command_ = null;
        /// <summary>
        /// Starts null and only gets a command by assignment from outside; raising the change lets
        /// controls that bound earlier pick up the new command.
        /// </summary>
        public ICommand MultiVPU2_EnableCF_Command
        {
            get
            {
                return MultiVPU2_EnableCF_Command_;
            }
            set
            {
                MultiVPU2_EnableCF_Command_ = value;
                OnPropertyChanged("MultiVPU2_EnableCF_Command");
            }
        }

        private bool MultiVPU2_EnableCF_IsEnabled_ = false;
        public bool MultiVPU2_EnableCF_IsEnabled
        {
            get
            {
                return MultiVPU2_EnableCF_IsEnabled_;
            }
            set
            {
                MultiVPU2_EnableCF_IsEnabled_ = value;
                OnPropertyChanged("MultiVPU2_EnableCF_IsEnabled");
            }
        }

        private bool MultiVPU2_EnableCF_IsChecked_ = false;
        public bool MultiVPU2_EnableCF_IsChecked
        {
            get
            {
                return MultiVPU2_EnableCF_IsChecked_;
            }
            set
            {
                // The setter raises two notifications.
                MultiVPU2_EnableCF_IsChecked_ = value;
                OnPropertyChanged("MultiVPU2_EnableCF_IsChecked");
                // MultiVPU2Image has no field or setter of its own, so this extra notification is
                // what makes the picture follow the check state. Without it, the old picture would
                // stay until something else raised that name.
                OnPropertyChanged("MultiVPU2Image");
            }
        }

        /// <summary>
        /// Starts Collapsed, so the enable choice stays hidden until something assigns Visible.
        /// </summary>
        private Visibility MultiVPU2_EnableCF_IsVisible_ = Visibility.Collapsed;
        public Visibility MultiVPU2_EnableCF_IsVisible
        {
            get
            {
                return MultiVPU2_EnableCF_IsVisible_;
            }
            set
            {
                MultiVPU2_EnableCF_IsVisible_ = value;
                OnPropertyChanged("MultiVPU2_EnableCF_IsVisible");
            }
        }

        private string MultiVPU2_EnableCF_Text_ = null;
        public string MultiVPU2_EnableCF_Text
        {
            get
            {
                return MultiVPU2_EnableCF_Text_;
            }
            set
            {
                MultiVPU2_EnableCF_Text_ = value;
                OnPropertyChanged("MultiVPU2_EnableCF_Text");
            }
        }

        private string MultiVPU2_EnableCF_TT_ = null;
        public string MultiVPU2_EnableCF_TT
        {
            get
            {
                return MultiVPU2_EnableCF_TT_;
            }
            set
            {
                MultiVPU2_EnableCF_TT_ = value;
                OnPropertyChanged("MultiVPU2_EnableCF_TT");
            }
        }

        //Disable CrossFire
        private ICommand MultiVPU2_DisableCF_Command_ = null;
        public ICommand MultiVPU2_DisableCF_Command
        {
            get
            {
                return MultiVPU2_DisableCF_Command_;
            }
            set
            {
                MultiVPU2_DisableCF_Command_ = value;
                OnPropertyChanged("MultiVPU2_DisableCF_Command");
            }
        }

        private bool MultiVPU2_DisableCF_IsEnabled_ = false;
        public bool MultiVPU2_DisableCF_IsEnabled
        {
            get
            {
                return MultiVPU2_DisableCF_IsEnabled_;
            }
            set
            {
                MultiVPU2_DisableCF_IsEnabled_ = value;
                OnPropertyChanged("MultiVPU2_DisableCF_IsEnabled");
            }
        }

        private bool MultiVPU2_DisableCF_IsChecked_ = false;
        public bool MultiVPU2_DisableCF_IsChecked
        {
            get
            {
                return MultiVPU2_DisableCF_IsChecked_;
            }
            set
            {
                MultiVPU2_DisableCF_IsChecked_ = value;
                // Unlike the enable check state, this setter does not refresh MultiVPU2Image,
                // because the picture reads only the enable flag.
                OnPropertyChanged("MultiVPU2_DisableCF_IsChecked");
            }
        }

        private Visibility MultiVPU2_DisableCF_IsVisible_ = Visibility.Collapsed;
        public Visibility MultiVPU2_DisableCF_IsVisible
        {
            get
            {
                return MultiVPU2_DisableCF_IsVisible_;
            }
            set
            {
                MultiVPU2_DisableCF_IsVisible_ = value;
                OnPropertyChanged("MultiVPU2_DisableCF_IsVisible");
            }
        }

        private string MultiVPU2_DisableCF_Text_ = null;
        public string MultiVPU2_DisableCF_Text
        {
            get
            {
                return MultiVPU2_DisableCF_Text_;
            }
            set
            {
                MultiVPU2_DisableCF_Text_ = value;
                OnPropertyChanged("MultiVPU2_DisableCF_Text");
            }
        }

        private string MultiVPU2_DisableCF_TT_ = null;
        public string MultiVPU2_DisableCF_TT
        {
            get
            {
                return MultiVPU2_DisableCF_TT_;
            }
            set
            {
                MultiVPU2_DisableCF_TT_ = value;
                OnPropertyChanged("MultiVPU2_DisableCF_TT");
            }
        }

        //Non-APP profiles
        private string CheckBoxEnableCFNonAppProfile_Text_ = string.Empty;
        /// <summary>
        /// The non-app-profile text and tooltip start as empty strings, while the enable and
        /// disable texts start as null.
        /// </summary>
        private string CheckBoxEnableCFNonAppProfile_Tooltip_ = string.Empty;

        private ICommand CheckBoxEnableCFNonAppProfileCommand_ = null;
        public ICommand CheckBoxEnableCFNonAppProfileCommand
        {
            get
            {
                return CheckBoxEnableCFNonAppProfileCommand_;
            }
            set
            {
                CheckBoxEnableCFNonAppProfileCommand_ = value;
                OnPropertyChanged("CheckBoxEnableCFNonAppProfileCommand");
            }
        }

        private bool CheckBoxEnableCFNonAppProfileIsEnabled_ = false;
        public bool CheckBoxEnableCFNonAppProfileIsEnabled
        {
            get
            {
                return CheckBoxEnableCFNonAppProfileIsEnabled_;
            }
            set
            {
                CheckBoxEnableCFNonAppProfileIsEnabled_ = value;
                OnPropertyChanged("CheckBoxEnableCFNonAppProfileIsEnabled");
            }
        }

        private bool CheckBoxEnableCFNonAppProfileIsChecked_ = false;
        public bool CheckBoxEnableCFNonAppProfileIsChecked
        {
            get
            {
                return CheckBoxEnableCFNonAppProfileIsChecked_;
            }
            set
            {
                CheckBoxEnableCFNonAppProfileIsChecked_ = value;
                OnPropertyChanged("CheckBoxEnableCFNonAppProfileIsChecked");
            }
        }

        /// <summary>
        /// Has no initializer, so it starts at default(Visibility), which is Visible. The other
        /// visibility fields here start Collapsed.
        /// </summary>
        private Visibility CheckBoxEnableCFNonAppProfileVisibility_;
        public Visibility CheckBoxEnableCFNonAppProfileVisibility
        {
            get
            {
                return CheckBoxEnableCFNonAppProfileVisibility_;
            }
            set
            {
                CheckBoxEnableCFNonAppProfileVisibility_ = value;
                OnPropertyChanged("CheckBoxEnableCFNonAppProfileVisibility");
            }
        }

        public string CheckBoxEnableCFNonAppProfile_Text
        {
            get
            {
                return CheckBoxEnableCFNonAppProfile_Text_;
            }
            set
            {
                CheckBoxEnableCFNonAppProfile_Text_ = value;
                OnPropertyChanged("CheckBoxEnableCFNonAppProfile_Text");
            }
        }

        public string CheckBoxEnableCFNonAppProfile_Tooltip
        {
            get
            {
                return CheckBoxEnableCFNonAppProfile_Tooltip_;
            }
            set
            {
                CheckBoxEnableCFNonAppProfile_Tooltip_ = value;
                OnPropertyChanged("CheckBoxEnableCFNonAppProfile_Tooltip");
            }
        }

        //App profiles
        private Visibility CCCRestartWarningMsgVisibility_ = Visibility.Collapsed;
        /// <summary>
        /// Starts Collapsed, so the restart warning shows only once something assigns Visible.
        /// </summary>
        public Visibility CCCRestartWarningMsgVisibility
        {
            get
            {
                return CCCRestartWarningMsgVisibility_;
            }
            set
            {
                CCCRestartWarningMsgVisibility_ = value;
                OnPropertyChanged("CCCRestartWarningMsgVisibility");
            }
        }

        /// <summary>
        /// Builds a new BitmapImage on every read instead of caching one, so each notification for
        /// this name hands the bound image a fresh object.
        /// </summary>
        public System.Windows.Media.Imaging.BitmapImage MultiVPU2Image
        {
            get
            {
                System.Windows.Media.Imaging.BitmapImage RenderModePageViewImage = new System.Windows.Media.Imaging.BitmapImage();

                // CreateOptions and UriSource must be set between BeginInit and EndInit; WPF
                // applies them when EndInit runs.
                RenderModePageViewImage.BeginInit();
                // IgnoreColorProfile tells the decoder to skip any embedded color profile in the
                // PNG.
                RenderModePageViewImage.CreateOptions = BitmapCreateOptions.IgnoreColorProfile;

                // The choice runs from the enable check state, to the mobile flag, to dual
                // graphics. For example, an unchecked desktop with dual graphics and
                // MasterGPUFusionType true ends at DGDTOffAPU.png. A checked desktop without dual
                // graphics ends at CFXDTOn.png.
                if (MultiVPU2_EnableCF_IsChecked == true)
                {
                    // DB_MultiVPU2 is reached through its type name, so IsMobileASIC_ and
                    // DualGraphics_ are static values shared by every instance of this page.
                    if (DB_MultiVPU2.IsMobileASIC_ == true)
                    {
                        if (DB_MultiVPU2.DualGraphics_)
                        {
                            RenderModePageViewImage.UriSource = new Uri(@"pack://application:,,,/CLI.Aspect.MultiVPU2.Graphics.Dashboard;component/Images/DGLaptopOn.png");
                        }
                    }
                    else
                    {
                        if (DB_MultiVPU2.DualGraphics_)
                        {
                            RenderModePageViewImage.UriSource = new Uri(@"pack://application:,,,/CLI.Aspect.MultiVPU2.Graphics.Dashboard;component/Images/DGDTOn.png");
                        }
                        else
                        {
                            // The pack URI names the assembly and the resource path, so the PNG
                            // has to be built into that assembly as a resource for the load to
                            // find it.
                            RenderModePageViewImage.UriSource = new Uri("pack://application:,,,/CLI.Aspect.MultiVPU2.Graphics.Dashboard;component/Images/CFXDTOn.png");
                        }
                    }
                }
                else
                {
                    if (DB_MultiVPU2.IsMobileASIC_ == true)
                    {
                        if (DB_MultiVPU2.DualGraphics_)
                        {
                            RenderModePageViewImage.UriSource = new Uri(@"pack://application:,,,/CLI.Aspect.MultiVPU2.Graphics.Dashboard;component/Images/DGLaptopOff.png");
                        }
                    }
                    else
                    {
                        if (DB_MultiVPU2.DualGraphics_)
                        {
                            // This is the only branch that reads MasterGPUFusionType; it separates
                            // the APU and GPU pictures for a desktop dual-graphics setup with the
                            // feature off.
                            if (MasterGPUFusionType == true)
                            {
                                RenderModePageViewImage.UriSource = new Uri(@"pack://application:,,,/CLI.Aspect.MultiVPU2.Graphics.Dashboard;component/Images/DGDTOffAPU.png");
                            }
                            else
                            {
                                RenderModePageViewImage.UriSource = new Uri(@"pack://application:,,,/CLI.Aspect.MultiVPU2.Graphics.Dashboard;component/Images/DGDTOffGPU.png");
                            }
                        }
                        else
                        {
                            RenderModePageViewImage.UriSource = new Uri("pack://application:,,,/CLI.Aspect.MultiVPU2.Graphics.Dashboard;component/Images/CFXDTOff.png");
                        }
                    }
                }

                RenderModePageViewImage.EndInit();
                return RenderModePageViewImage;
            }

        }
        /// <summary>
        /// The GPU selection area starts Collapsed and its Enabled flag starts false, so both must
        /// be set before a user can see and use it.
        /// </summary>
        private System.Windows.Visibility MultiVPU2_SelectVPU_Visible_ = System.Windows.Visibility.Collapsed;
        public System.Windows.Visibility MultiVPU2_SelectVPU_Visible
        {
            get
            {
                return MultiVPU2_SelectVPU_Visible_;
            }
            set
            {
                MultiVPU2_SelectVPU_Visible_ = value;
                OnPropertyChanged("MultiVPU2_SelectVPU_Visible");
            }
        }
        //Select VPU container controls
        private bool MultiVPU2_SelectVPU_Enabled_ = false;
        public bool MultiVPU2_SelectVPU_Enabled
        {
            get
            {
                return MultiVPU2_SelectVPU_Enabled_;
            }
            set
            {
                MultiVPU2_SelectVPU_Enabled_ = value;
                OnPropertyChanged("MultiVPU2_SelectVPU_Enabled");
            }
        }
        private string MultiVPU2_EnableCF_Select_VPU_Message_ = null;
        public string MultiVPU2_EnableCF_Select_VPU_Message
        {
            get
            {
                return MultiVPU2_EnableCF_Select_VPU_Message_;
            }
            set
            {
                MultiVPU2_EnableCF_Select_VPU_Message_ = value;
                OnPropertyChanged("MultiVPU2_EnableCF_Select_VPU_Message");
            }
        }

        /// <summary>
        /// Starts null. Replacing the whole collection raises a property change, while adds and
        /// removes inside it are reported by ObservableCollection's own change events.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<string> MultiVPU2_EnableSelectVPUComboBoxCollection_ = null;
        public System.Collections.ObjectModel.ObservableCollection<string> MultiVPU2_EnableSelectVPUComboBoxCollection
        {
            get
            {
                return MultiVPU2_EnableSelectVPUComboBoxCollection_;
            }
            set
            {
                MultiVPU2_EnableSelectVPUComboBoxCollection_ = value;
                OnPropertyChanged("MultiVPU2_EnableSelectVPUComboBoxCollection");
            }
        }

        private string MultiVPU2_EnableSelectVPUComboBoxSelectedItem_ = null;
        /// <summary>
        /// Selected item and selected index are stored separately, and setting one here leaves the
        /// other unchanged.
        /// </summary>
        public string MultiVPU2_EnableSelectVPUComboBoxSelectedItem
        {
            get
            {
                return MultiVPU2_EnableSelectVPUComboBoxSelectedItem_;
            }
            set
            {
                MultiVPU2_EnableSelectVPUComboBoxSelectedItem_ = value;
                OnPropertyChanged("MultiVPU2_EnableSelectVPUComboBoxSelectedItem");
            }
        }

        /// <summary>
        /// Starts at 0 although the collection starts null. The value is stored as given, without
        /// being checked against the collection's count.
        /// </summary>
        private int MultiVPU2_EnableSelectVPUComboBoxSelectedIndex_ = 0;
        public int MultiVPU2_EnableSelectVPUComboBoxSelectedIndex
        {
            get
            {
                return MultiVPU2_EnableSelectVPUComboBoxSelectedIndex_;
            }
            set
            {
                MultiVPU2_EnableSelectVPUComboBoxSelectedIndex_ = value;
                OnPropertyChanged("MultiVPU2_EnableSelectVPUComboBoxSelectedIndex");
            }
        }

        private ICommand MultiVPU2_EnableSelectVPUComboBoxSelectionChanged_Command_ = null;
        /// <summary>
        /// Null until assigned; it is the command exposed for the combo box's selection change, and
        /// replacing it raises a notification like the other commands.
        /// </summary>
        public ICommand MultiVPU2_EnableSelectVPUComboBoxSelectionChanged_Command
        {
            get
            {
                return MultiVPU2_EnableSelectVPUComboBoxSelectionChanged_Command_;
            }
            set
            {
                MultiVPU2_EnableSelectVPUComboBoxSelectionChanged_Command_ = value;
                OnPropertyChanged("MultiVPU2_EnableSelectVPUComboBoxSelectionChanged_Command");
            }
        }

        /// <summary>
        /// The local display settings area starts Collapsed, yet LocalDisplaySettings_IsEnabled
        /// starts true, so only visibility needs setting for it to be usable.
        /// </summary>
        private System.Windows.Visibility LocalDisplaySettings_Visiblity_ = System.Windows.Visibility.Collapsed;
        public System.Windows.Visibility LocalDisplaySettings_Visiblity
        {
            get
            {
                return LocalDisplaySettings_Visiblity_;
            }
            set
            {
                LocalDisplaySettings_Visiblity_ = value;
                OnPropertyChanged("LocalDisplaySettings_Visiblity");
            }
        }
        //Local Display Setting container controls
        private bool LocalDisplaySettings_IsEnabled_ = true;
        public bool LocalDisplaySettings_IsEnabled
        {
            get
            {
                return LocalDisplaySettings_IsEnabled_;
            }
            set
            {
                LocalDisplaySettings_IsEnabled_ = value;
                OnPropertyChanged("LocalDisplaySettings_IsEnabled");
            }
        }

        private int LocalDisplaySetting_ValueMin_ = 0;
        /// <summary>
        /// Minimum and maximum both start at 0, so the range holds only 0 until they are set. No
        /// setter here checks the minimum against the maximum.
        /// </summary>
        public int LocalDisplaySetting_ValueMin
        {
            get
            {
                return LocalDisplaySetting_ValueMin_;
            }
            set
            {
                LocalDisplaySetting_ValueMin_ = value;
                OnPropertyChanged("LocalDisplaySetting_ValueMin");
            }
        }

        private int LocalDisplaySetting_ValueMax_ = 0;
        public int LocalDisplaySetting_ValueMax
        {
            get
            {
                return LocalDisplaySetting_ValueMax_;
            }
            set
            {
                LocalDisplaySetting_ValueMax_ = value;
                OnPropertyChanged("LocalDisplaySetting_ValueMax");
            }
        }

        private int LocalDisplaySetting_Value_ = 0;
        /// <summary>
        /// Stored without clamping to LocalDisplaySetting_ValueMin or LocalDisplaySetting_ValueMax;
        /// setting 7 while the maximum is still 0 keeps 7.
        /// </summary>
        public int LocalDisplaySetting_Value
        {
            get
            {
                return LocalDisplaySetting_Value_;
            }
            set
            {
                LocalDisplaySetting_Value_ = value;
                OnPropertyChanged("LocalDisplaySetting_Value");
            }
        }

        private int LocalDisplaySetting_Increment_ = 1;
        /// <summary>
        /// Read-only and fixed at 1, so it never raises a change and gives a step of 1 to whatever
        /// binds it.
        /// </summary>
        public int LocalDisplaySetting_Increment
        {
            get
            {
                return LocalDisplaySetting_Increment_;
            }
        }

        private ICommand LocalDisplaySetting_Command_ = null;
        /// <summary>
        /// Starts null and is supplied by assignment. Replacing it raises a change, so a control
        /// bound earlier switches to the new command.
        /// </summary>
        public ICommand LocalDisplaySetting_Command
        {
            get
            {
                return LocalDisplaySetting_Command_;
            }
            set
            {
                LocalDisplaySetting_Command_ = value;
                OnPropertyChanged("LocalDisplaySetting_Command");
            }
        }
        #endregion //End of Data Binding properties
    }
}
