/*
 * Base view model for dashboard pages. It holds bindable state for a default button, an aspect
 * info text and three custom buttons, and hands work to shared services. Each setter stores its
 * field and raises a change notification under the property's own name, while Default_Command only
 * stores. The custom buttons' visibility setters also re-notify StandardButtons_Visibility, which
 * is computed from buttons 1 and 2, so views that show the standard buttons update when a custom
 * button appears or disappears. ShowCustomButton and HideCustomButton set or reset a whole button
 * at once, chosen by the CUSTOM_BUTTON_1 and CUSTOM_BUTTON_2 IDs.
 */
using System.Windows;
using System.Windows.Input;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Component.Dashboard.Shared.Private
{
    public abstract class DBPageViewModel : BaseViewModel
    {
        /// <summary>
        /// These are the IDs accepted by ShowCustomButton and HideCustomButton. There is no ID for
        /// button 3, so its state changes only through its own properties, and any other ID makes
        /// those methods do nothing.
        /// </summary>
        public static readonly int CUSTOM_BUTTON_1 = 1;
        public static readonly int CUSTOM_BUTTON_2 = 2;



        private ICommand Default_Command_;
        /// <summary>
        /// Left at the enum's default, Visibility.Visible; pages such as the error page set it to
        /// Hidden in their constructor.
        /// </summary>
        private Visibility Default_Button_Visiblity_;
        private bool Default_Button_IsEnabled_;
        private string AspectInfo_Text_ = string.Empty;

        #region Widgets State / Property
        /// <summary>
        /// Each custom button starts collapsed and disabled, with placeholder text, no tooltip and
        /// no command. HideCustomButton restores these same values for buttons 1 and 2, apart from
        /// the template.
        /// </summary>
        private Visibility Custom_Button_1_Visibility_ = Visibility.Collapsed;
        private bool Custom_Button_1_IsEnabled_ = false;
        private string Custom_Button_1_Text_ = "Button 1";
        private string Custom_Button_1_Tooltip_ = string.Empty;
        /// <summary>
        /// Looked up when each instance is created. The `as` cast yields null if the resource is
        /// missing or is not a ControlTemplate, so the template can start out null.
        /// </summary>
        private System.Windows.Controls.ControlTemplate Custom_Button_1_ControlTemplate_ = DBUI.FindResource("ActionGreyButton") as System.Windows.Controls.ControlTemplate;
        private ICommand Custom_Button_1_Command_ = null;

        private Visibility Custom_Button_2_Visibility_ = Visibility.Collapsed;
        private bool Custom_Button_2_IsEnabled_ = false;
        private string Custom_Button_2_Text_ = "Button 2";
        private string Custom_Button_2_Tooltip_ = string.Empty;
        private System.Windows.Controls.ControlTemplate Custom_Button_2_ControlTemplate_ = DBUI.FindResource("ActionGreyButton") as System.Windows.Controls.ControlTemplate;
        private ICommand Custom_Button_2_Command_ = null;

        private Visibility Custom_Button_3_Visibility_ = Visibility.Collapsed;
        private bool Custom_Button_3_IsEnabled_ = false;
        private string Custom_Button_3_Text_ = "Button 3";
        private string Custom_Button_3_Tooltip_ = string.Empty;
        private System.Windows.Controls.ControlTemplate Custom_Button_3_ControlTemplate_ = DBUI.FindResource("ActionGreyButton") as System.Windows.Controls.ControlTemplate;
        private ICommand Custom_Button_3_Command_ = null;
        #endregion

        public ICommand Default_Command
        {
            get
            {
                return Default_Command_;
            }
            set
            {
                Default_Command_ = value;
            }
        }

        public Visibility Default_Button_Visiblity
        {
            get
            {
                return Default_Button_Visiblity_;
            }
            set
            {
                Default_Button_Visiblity_ = value;
                OnPropertyChanged("Default_Button_Visiblity");
            }
        }

        public bool Default_Button_IsEnabled
        {
            get
            {
                return Default_Button_IsEnabled_;
            }
            set
            {
                Default_Button_IsEnabled_ = value;
                OnPropertyChanged("Default_Button_IsEnabled");
            }
        }

        public string AspectInfo_Text
        {
            get
            {
                return AspectInfo_Text_;
            }
            set
            {
                AspectInfo_Text_ = value;
                OnPropertyChanged("AspectInfo_Text");
            }
        }
        #region Button 1 property

        public Visibility StandardButtons_Visibility
        {
            get
            {
                // The standard buttons show only while neither custom button 1 nor 2 is Visible;
                // Hidden and Collapsed both count as not visible, and button 3 is not tested. For
                // example, showing button 1 turns this to Collapsed, and hiding it again turns it
                // back to Visible.
                if ((Visibility.Visible != Custom_Button_1_Visibility_) && (Visibility.Visible != Custom_Button_2_Visibility_))
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
            // The assigned value is discarded, because the getter always derives the result. The
            // setter only lets the custom buttons' visibility setters raise a change notification
            // for this property.
            set
            {
                OnPropertyChanged("StandardButtons_Visibility");
            }
        }

        public Visibility Custom_Button_1_Visibility
        {
            get
            {
                return Custom_Button_1_Visibility_;
            }
            set
            {
                Custom_Button_1_Visibility_ = value;
                OnPropertyChanged("Custom_Button_1_Visibility");
                // This assignment only re-notifies the derived standard-buttons visibility; the
                // value passed has no effect on it.
                StandardButtons_Visibility = value;
            }
        }

        public bool Custom_Button_1_IsEnabled
        {
            get
            {
                return Custom_Button_1_IsEnabled_;
            }
            set
            {
                Custom_Button_1_IsEnabled_ = value;
                OnPropertyChanged("Custom_Button_1_IsEnabled");
            }
        }

        public string Custom_Button_1_Text
        {
            get
            {
                return Custom_Button_1_Text_;
            }
            set
            {
                Custom_Button_1_Text_ = value;
                OnPropertyChanged("Custom_Button_1_Text");
            }
        }

        public string Custom_Button_1_Tooltip
        {
            get
            {
                return Custom_Button_1_Tooltip_;
            }
            set
            {
                Custom_Button_1_Tooltip_ = value;
                OnPropertyChanged("Custom_Button_1_Tooltip");
            }
        }

        public System.Windows.Controls.ControlTemplate Custom_Button_1_ControlTemplate
        {
            get
            {
                return Custom_Button_1_ControlTemplate_;
            }
            set
            {
                // Null restores the grey action template from the dashboard resources instead of
                // leaving the button without one; if that lookup fails, null is still stored.
                Custom_Button_1_ControlTemplate_ = (null != value) ? value : DBUI.FindResource("ActionGreyButton") as System.Windows.Controls.ControlTemplate;
                OnPropertyChanged("Custom_Button_1_ControlTemplate");
            }
        }

        public ICommand Custom_Button_1_Command
        {
            get
            {
                return Custom_Button_1_Command_;
            }
            set
            {
                Custom_Button_1_Command_ = value;
                OnPropertyChanged("Custom_Button_1_Command");
            }
        }
        #endregion

        #region Button 2 property
        public Visibility Custom_Button_2_Visibility
        {
            get
            {
                return Custom_Button_2_Visibility_;
            }
            set
            {
                Custom_Button_2_Visibility_ = value;
                OnPropertyChanged("Custom_Button_2_Visibility");
                StandardButtons_Visibility = value;
            }
        }

        public bool Custom_Button_2_IsEnabled
        {
            get
            {
                return Custom_Button_2_IsEnabled_;
            }
            set
            {
                Custom_Button_2_IsEnabled_ = value;
                OnPropertyChanged("Custom_Button_2_IsEnabled");
            }
        }

        public string Custom_Button_2_Text
        {
            get
            {
                return Custom_Button_2_Text_;
            }
            set
            {
                Custom_Button_2_Text_ = value;
                OnPropertyChanged("Custom_Button_2_Text");
            }
        }

        public string Custom_Button_2_Tooltip
        {
            get
            {
                return Custom_Button_2_Tooltip_;
            }
            set
            {
                Custom_Button_2_Tooltip_ = value;
                OnPropertyChanged("Custom_Button_2_Tooltip");
            }
        }

        public System.Windows.Controls.ControlTemplate Custom_Button_2_ControlTemplate
        {
            get
            {
                return Custom_Button_2_ControlTemplate_;
            }
            set
            {
                Custom_Button_2_ControlTemplate_ = (null != value) ? value : DBUI.FindResource("ActionGreyButton") as System.Windows.Controls.ControlTemplate;
                OnPropertyChanged("Custom_Button_2_ControlTemplate");
            }
        }

        public ICommand Custom_Button_2_Command
        {
            get
            {
                return Custom_Button_2_Command_;
            }
            set
            {
                Custom_Button_2_Command_ = value;
                OnPropertyChanged("Custom_Button_2_Command");
            }
        }
        #endregion

        #region Button 3 property
        public Visibility Custom_Button_3_Visibility
        {
            get
            {
                return Custom_Button_3_Visibility_;
            }
            set
            {
                Custom_Button_3_Visibility_ = value;
                OnPropertyChanged("Custom_Button_3_Visibility");
                // Button 3 also re-notifies the standard-buttons visibility, although its own
                // visibility does not enter that calculation.
                StandardButtons_Visibility = value;
            }
        }

        public bool Custom_Button_3_IsEnabled
        {
            get
            {
                return Custom_Button_3_IsEnabled_;
            }
            set
            {
                Custom_Button_3_IsEnabled_ = value;
                OnPropertyChanged("Custom_Button_3_IsEnabled");
            }
        }

        public string Custom_Button_3_Text
        {
            get
            {
                return Custom_Button_3_Text_;
            }
            set
            {
                Custom_Button_3_Text_ = value;
                OnPropertyChanged("Custom_Button_3_Text");
            }
        }

        public string Custom_Button_3_Tooltip
        {
            get
            {
                return Custom_Button_3_Tooltip_;
            }
            set
            {
                Custom_Button_3_Tooltip_ = value;
                OnPropertyChanged("Custom_Button_3_Tooltip");
            }
        }

        public System.Windows.Controls.ControlTemplate Custom_Button_3_ControlTemplate
        {
            get
            {
                return Custom_Button_3_ControlTemplate_;
            }
            set
            {
                Custom_Button_3_ControlTemplate_ = (null != value) ? value : DBUI.FindResource("ActionGreyButton") as System.Windows.Controls.ControlTemplate;
                OnPropertyChanged("Custom_Button_3_ControlTemplate");
            }
        }

        public ICommand Custom_Button_3_Command
        {
            get
            {
                return Custom_Button_3_Command_;
            }
            set
            {
                Custom_Button_3_Command_ = value;
                OnPropertyChanged("Custom_Button_3_Command");
            }
        }


        #endregion
        protected DBPageViewModel(string name) : base( name ) { }

        protected void Put( SCCAA sccaa )
        {
            // Sends the argument to the Put of its own ICCAA member; a null argument throws
            // NullReferenceException here.
            sccaa.ICCAA.Put( sccaa );
        }

        protected void Apply()
        {
            // Forwards to DBUI.Runtime.Apply. Because it is protected, only page subclasses can
            // trigger it.
            DBUI.Runtime.Apply();
        }

        /// <summary>
        /// Sets every state property of the selected button in one call, so each property raises
        /// its own notification and the visibility change also re-notifies
        /// StandardButtons_Visibility. The control template is left as it is, and IDs other than 1
        /// and 2 change nothing.
        /// </summary>
        public void ShowCustomButton(int buttonID, bool isEnabled, string text, string tooltip, ICommand command)
        {
            // Show the custom button(s)
            if (CUSTOM_BUTTON_1 == buttonID)
            {
                Custom_Button_1_Visibility = Visibility.Visible;
                Custom_Button_1_IsEnabled = isEnabled;
                Custom_Button_1_Text = text;
                Custom_Button_1_Tooltip = tooltip;
                Custom_Button_1_Command = command;
                return;
            }

            if (CUSTOM_BUTTON_2 == buttonID)
            {
                Custom_Button_2_Visibility = Visibility.Visible;
                Custom_Button_2_IsEnabled = isEnabled;
                Custom_Button_2_Text = text;
                Custom_Button_2_Tooltip = tooltip;
                Custom_Button_2_Command = command;
            }

            return;
        }


        /// <summary>
        /// Returns the selected button to its initial collapsed, disabled, placeholder state and
        /// drops its command. The control template keeps any value a caller set, and other IDs are
        /// ignored.
        /// </summary>
        public void HideCustomButton(int buttonID)
        {
            // Hide the custom button(s)
            if( CUSTOM_BUTTON_1 == buttonID )
            {
                Custom_Button_1_Visibility = Visibility.Collapsed;
                Custom_Button_1_IsEnabled = false;
                // These literals match the field initialisers, so a hidden button carries the same
                // placeholder text as one that was never shown.
                Custom_Button_1_Text = "Button 1";
                Custom_Button_1_Tooltip = string.Empty;
                Custom_Button_1_Command = null;
                return;
            }

            if( CUSTOM_BUTTON_2 == buttonID )
            {
                Custom_Button_2_Visibility = Visibility.Collapsed;
                Custom_Button_2_IsEnabled = false;
                Custom_Button_2_Text = "Button 2";
                Custom_Button_2_Tooltip = string.Empty;
                Custom_Button_2_Command = null;
            } 
        }

        /// <summary>
        /// Looks up the window-events service and asks it to refresh the aspect page; when
        /// WindowEventsBroker is the one registered, this raises its AspectPageRefreshRequest
        /// event. GetService throws KeyNotFoundException if no IWindowEvents is registered, so the
        /// null check only covers a null registration.
        /// </summary>
        public void RefreshAspectPage()
        {
            //get the window events to notify the DBWindow that we're requesting an aspect page refresh
            IWindowEvents mWindow = ServiceLocator.Instance.GetService<IWindowEvents>();
            if (mWindow != null)
            {
                mWindow.RequestingAspectPageRefresh();
            }
        }
    }
}
