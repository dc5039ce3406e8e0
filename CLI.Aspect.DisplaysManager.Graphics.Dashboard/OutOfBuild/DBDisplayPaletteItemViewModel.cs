using System;
using System.Windows;
using System.Windows.Input;

using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.Localization.Foundation.Private;

using LocalResources = VELVIVEX.Localization.Foundation.Private.DashboardShared;

using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared;
using DisplayManagerCCAAContext = VELVIVEX.CLI.Caste.Graphics.Shared.DMContext.IDisplayManagerCCAAContext;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
    /// <summary>
    /// ViewModel to manage funcationality for each display  drawn on the UI.
    /// </summary>
    public class DBDisplayPaletteItemViewModel : BaseViewModel
    {
        #region DisplayModel

        private DisplayInfo DisplayInfo_;

        private DisplayManagerCCAAContext DmContext_;

        private SGraphicsAdapter Adapter_;

        //used to generate logic adapter and display device index label on item control
        private int SurfaceIndex = -1;

        /// <summary>
        /// These are the names of properties that depend on DisplayInfo. They must match the
        /// property names exactly for binding notifications to work.
        /// </summary>
        private static readonly string[] DisplayModel_BindingLists = 
        {
            "DisplayInfo" ,                      
            "DisplayName" ,
            "DisplayBadge" ,  
            "DisplayBadgeVisibility",
            "DisplayIsActive",
            "DisplayTooltipTitle",
            "DisplayDeviceTooltip"
        };

        #endregion

        #region View Model Settings

        private bool IsSelected_;

        private bool IsEnabled_ = true;

        private Visibility DisplayCheckmarkVisibility_ = Visibility.Collapsed;

        private Visibility DisplayBadgeVisibility_;

        private Visibility DisplayXVisibility_ = Visibility.Collapsed;

        /// <summary>
        /// The default tile is 120 by 120 until the view sets its size.
        /// </summary>
        private double DisplayWidth_ = 120.0;

        private double DisplayHeight_ = 120.0;

        /// <summary>
        /// Tiles start greyed out until a caller clears this.
        /// </summary>
        private bool GreyOut_ = true;

        /// <summary>
        /// All tiles share this group name by default, so selecting one deselects the others.
        /// </summary>
        private string DisplayRadioGroupName_ = "DisplayPaletteItemGroup";

        private ICommand DisplayIsSelectedCommand_;

        private string DisplayTooltipTitle_ = "";

        private Visibility DisplayTooltipVisibility_;

        private string DisplayDeviceTooltip_ = "";

        private string DisplayExtraTooltip_ = "";

        private string DisplayAutomationId_ = "";

        #endregion

        #region view model properties

        //Generate strings for display tool tips
        private string GetDisplayType(int displayType, Connector connectorType, bool isBaseAudioSupported)
        {
            // Unlisted display types return empty, and the tooltip cleanup removes the empty
            // field.
            string displayTypeName = string.Empty;
            switch (displayType)
            {
                case (int)DisplayType.CRT:
                    displayTypeName = LocalResources.lblCRT;
                    break;
                case (int)DisplayType.TV:
                    displayTypeName = LocalResources.lblTV;
                    break;
                case (int)DisplayType.LCD:
                    displayTypeName = LocalResources.lblLCD;
                    break;
                case (int)DisplayType.DFP: //digital flat panel
                    // An HDMI connector or base audio support labels the panel as DTV; any other
                    // DFP is labelled DFP. Non-DFP types ignore both arguments.
                    displayTypeName = connectorType == Connector.HDMI || isBaseAudioSupported ? LocalResources.lblDTV : 
                                                                    LocalResources.lblDFP; //HDMI or DisplayPort-DFP

                    break;
                case (int)DisplayType.CV: //composite video
                    displayTypeName = LocalResources.lblCV;
                    break;
                default:
                    displayTypeName = string.Empty;
                    break;
            }

            return displayTypeName;
        }

        /// <summary>
        /// DVI-D and DVI-I share one label. Unknown output types give an empty field.
        /// </summary>
        private string GetOutputType(int outputType)
        {
            string displayOutput = string.Empty;
            switch (outputType)
            {
                case (int)DisplayOutputType.Composite:
                    displayOutput = LocalResources.lblComposite;
                    break;
                case (int)DisplayOutputType.SVideo:
                    displayOutput = LocalResources.lblSVideo;
                    break;
                case (int)DisplayOutputType.Analog:
                    displayOutput = LocalResources.lblAnalog;
                    break;
                case (int)DisplayOutputType.DisplayPort:
                    displayOutput = LocalResources.lblConnectorType_DP;
                    break;
                case (int)DisplayOutputType.HDMI:
                    displayOutput = LocalResources.lblConnectorType_HDMI;
                    break;
                case (int)DisplayOutputType.DVI_D:
                case (int)DisplayOutputType.DVI_I:
                    displayOutput = LocalResources.lblConnectorType_DVI;
                    break;
                default:
                    displayOutput = string.Empty;
                    break;
            }

            return displayOutput;
        }

        private string GetManner(Mannerism mannerism, int numberDisplaysInLogicAdapter)
        {
            string displayMannerism = string.Empty;
            switch (mannerism)
            {
                case Mannerism.Single:
                    displayMannerism = LocalResources.lblSingle;
                    break;
                case Mannerism.Clone:
                    // Two or fewer displays on the logical adapter read as a plain clone. Three or
                    // more use the duplicate label instead.
                    if (numberDisplaysInLogicAdapter <= 2)
                        displayMannerism = LocalResources.lblClone;
                    else 
                        displayMannerism = LocalResources.lblEyefinityDuplicate;
                    break;
                case Mannerism.HStretch:
                    displayMannerism = LocalResources.lblHStretch;
                    break;
                case Mannerism.VStretch:
                    displayMannerism = LocalResources.lblVStretch;
                    break;
                case Mannerism.Extended:
                    displayMannerism = LocalResources.lblExtended;
                    break;
                // Undefined yields an empty field, which the cleanup in UpdateTooltip then
                // removes. Any value not listed also returns empty.
                case Mannerism.Undefined:
                    displayMannerism = string.Empty;
                    break;
            }

            return displayMannerism;
        }


        //here will generate information to be displayed in the tool tip for this display
        public void UpdateTooltip()
        {
            string toolTip = string.Empty;

            // Zero stands for "no connector known". It stays zero unless the DFP aspect lookup
            // below succeeds, so GetDisplayType then falls back to the DFP label.
            Connector conn = (Connector)(0);
            bool isBaseAudioSupported = false;

            // Active displays show the desktop mode in the last field. Disabled ones show the
            // disabled label there instead.
            if (DisplayIsActive)
            {
                if (null != Adapter_)
                {
                    // This value is read but never used below.
                    var currentMode = Adapter_.DisplaysManagerInfo.Mode.Control.Current;

                    if (DisplayInfo.DisplayType == (int)DisplayType.DFP)
                    {
                        // The aspect key is the DFP aspect name, a dot, then this display's index.
                        // The lookup result is null when no such aspect exists or it is not an
                        // SDeviceDFP.
                        var aspect = Adapter_.IAdapter.GetSAspect(SDeviceDFP.AspectName + "." + DisplayInfo.DisplayIndex) as SDeviceDFP;
                        if (null != aspect)
                        {
                            var text = aspect.DFPInfoText.Control.Current;
                            conn = text.ConnectorType;
                            isBaseAudioSupported = text.IsBaseAudioSupported;
                        }
                    }
                }

                toolTip = String.Format("{0}\n{1}, {2}, {3}", 
                    DisplayInfo.DisplayName, 
                    GetDisplayType((int)DisplayInfo.DisplayType, conn, isBaseAudioSupported), 
                    GetOutputType((int)DisplayInfo.DisplayOutputType),
                    GetManner(DmContext_.GetManner(Adapter_), DmContext_.GetDisplayIDInfoList(Adapter_).Count));
            }
            else
            {
                toolTip = String.Format("{0}\n{1}, {2}, {3}",
                    DisplayInfo.DisplayName,
                    GetDisplayType((int)DisplayInfo.DisplayType, conn, isBaseAudioSupported),
                    GetOutputType((int)DisplayInfo.DisplayOutputType),
                    LocalResources.lblDisabledDisplay);
            }

            // Fixing the empty "," and "" bug which is occurring when optional parameters get stripped.
            toolTip = toolTip.Replace(", ,", ",");
            // Fixing the case where the entire line/string might be just "," & " "
            toolTip = toolTip.Trim(new char[] { ',', ' ' });

            // DisplayDeviceTooltip has no setter, so this method is the only place that changes
            // it. It notifies the view itself.
            DisplayDeviceTooltip_ = toolTip;
            OnPropertyChanged("DisplayDeviceTooltip");
        }
        #endregion

        #region View Category

        public DBDisplayPaletteItemViewModel(DisplayInfo displayInfo, DisplayManagerCCAAContext dmContext)
            : base("Display")
        {
            DisplayInfo_ = displayInfo;
            DmContext_ = dmContext;
            // Derived state is computed immediately, so displayInfo and dmContext must be non-null
            // here.
            UpdateProperties();
        }

        private void UpdateProperties()
        {
            // The adapter is fetched again on every refresh because the display info may have
            // changed. The badge index is reset to -1 first, so a disabled or unmatched display
            // never keeps an old badge.
            Adapter_ = DmContext_.GetAdapterForEnabledDisplay(DisplayInfo_);
            SurfaceIndex = -1;
            if (DisplayIsActive && Adapter_ != null)
            {
                SurfaceIndex = Adapter_.SurfaceIndex;
            }

            // The tooltip must be rebuilt after Adapter_ and SurfaceIndex are updated, because it
            // reads both.
            UpdateTooltip();

            //notify all
            foreach (string ViewModel in DisplayModel_BindingLists)
            {
                OnPropertyChanged(ViewModel);
            }
            
        }

        //notifies when a change to display info
        //needs to refresh associated view of that item
        //set when item control is laoding.
        public DisplayInfo DisplayInfo
        {
            get { return DisplayInfo_; }
            set
            {
                // Assigning the property triggers a full refresh and notification through
                // UpdateProperties. Writing the backing field directly would skip both.
                DisplayInfo_ = value;
                
                UpdateProperties();
            }
        }

        //should crash if DisplayInfo is  null, make sure it is always valid.
        public string DisplayName
        {
            get
            {
                string DisplayName = DisplayInfo_.DisplayName;
                // A null or empty name shows as "Unknown".
                if (string.IsNullOrEmpty(DisplayName)) DisplayName = "Unknown";
                return DisplayName;
            }
        }

        //label generated for each display device on the UI
        //will only be populated for enabled displays.
        public string DisplayBadge
        {
            get
            {
                string newDisplayBadge = string.Empty;
                // Only a positive index gets a badge. Zero and -1, used for disabled displays,
                // both show no badge.
                if (SurfaceIndex > 0)
                {
                    newDisplayBadge = SurfaceIndex.ToString();
                }
                return newDisplayBadge;
            }
        }

        public Visibility DisplayBadgeVisibility
        {
            get {
                Visibility v = this.DisplayBadgeVisibility_;
                // An empty badge forces Hidden whatever was set. Hidden keeps the layout space,
                // unlike Collapsed.
                if (string.IsNullOrEmpty(this.DisplayBadge))
                {
                    v = Visibility.Hidden;
                }
                return v;
            }
            set
            {
                DisplayBadgeVisibility_ = value;
                OnPropertyChanged("DisplayBadgeVisibility");
            }
        }

        /// <summary>
        /// radio group that this display belongs to, displays belong in the same group because their
        /// settings interact and change together
        /// </summary>
        public string DisplayRadioGroupName
        {
            get { return DisplayRadioGroupName_; }
            set { 
                DisplayRadioGroupName_ = value; 
                OnPropertyChanged("DisplayRadioGroupName");
            }
        }

        /// <summary>
        /// attached command to associated UI element, will define what action to take when
        /// one of the elements are clicked.
        /// </summary>
        public ICommand DisplayIsSelectedCommand
        {
            get { return DisplayIsSelectedCommand_; }
            set 
            { 
                DisplayIsSelectedCommand_ = value; 
                OnPropertyChanged("DisplayIsSelectedCommand"); 
            }
        }

        /// <summary>
        /// Define display is selected / focused. The display is defined as the target surface  
        /// to reflect any changes applied through the dashboard.
        /// </summary>
        public bool DisplayIsSelected
        {
            get { return IsSelected_; }
            set { 
                IsSelected_ = value; 
                OnPropertyChanged("DisplayIsSelected"); 
            }
        }

        public bool DisplayIsEnabled
        {
            get { return IsEnabled_; }
            set
            {
                IsEnabled_ = value;
                OnPropertyChanged("DisplayIsEnabled");
            }
        }

        /// <summary>
        /// check active or disabled states for a display.
        /// </summary>
        public bool DisplayIsActive
        {
            // A display counts as active only when it has an adapter index, meaning not -1, and
            // its status flag is set. This reads DisplayInfo, so it throws if DisplayInfo is null.
            get { return DisplayInfo.AdapterIndex != -1 && DisplayInfo.DisplayStatus; } 
        }

        /// <summary>
        ///  this determines if a display should appear greyed out or not
        /// </summary>
        public bool DisplayGreyOut
        {
            get { return GreyOut_; }
            set 
            { 
                GreyOut_ = value; 
                OnPropertyChanged("DisplayGreyOut"); 
            }
        }

        /// <summary>
        /// part of the count down logic that associated which display IDs to be turned on.
        /// </summary>
        public Visibility DisplayCheckmarkVisibility
        {
            get {  return DisplayCheckmarkVisibility_; } 
            set 
            { 
                DisplayCheckmarkVisibility_ = value;
                OnPropertyChanged("DisplayCheckmarkVisibility"); 
            } 
        }

        /// <summary>
        /// part of the countdown logic that associates which display IDs to be turned off.
        /// </summary>
        public Visibility DisplayXVisibility
        {
            get { return DisplayXVisibility_; }
            set 
            { 
                DisplayXVisibility_ = value;
                OnPropertyChanged("DisplayXVisibility"); 
            }
        }

        /// <summary>
        /// the width of the recatangle representing this display
        /// </summary>
        public double DisplayWidth
        {
            get { return DisplayWidth_; }
            set { 
                DisplayWidth_ = value; 
                OnPropertyChanged("DisplayWidth"); 
            }
        }

        /// <summary>
        /// // the height of the rectangle representing this display
        /// </summary>
        public double DisplayHeight
        {
            get { return DisplayHeight_; }
            set { DisplayHeight_ = value; OnPropertyChanged("DisplayHeight"); }
        }

        /// <summary>
        /// check the visibility scope of the cursor controlled tooltip window.
        /// </summary>
        public Visibility DisplayTooltipVisibility
        {
            get { return DisplayTooltipVisibility_; }
            set
            {
                DisplayTooltipVisibility_ = value;
                OnPropertyChanged("DisplayTooltipVisibility");
            }
        }

        /// <summary>
        /// title set to be displayed in the tool tip window.
        /// </summary>
        public string DisplayTooltipTitle
        {
            get { return DisplayTooltipTitle_; }
            set { DisplayTooltipTitle_ = value; OnPropertyChanged("DisplayTooltipTitle"); }
        }

        /// <summary>
        /// display details to be shown in the tooltip.
        /// </summary>
        public string DisplayDeviceTooltip
        {
            get { return DisplayDeviceTooltip_; }
        }

        /// <summary>
        /// used for debugging Automation currently  To locate UI control in Winductor by tool tip value.
        /// </summary>
        public string DisplayExtraTooltip
        {
            get { return DisplayExtraTooltip_; }
            set { DisplayExtraTooltip_ = value; OnPropertyChanged("DisplayExtraTooltip"); }
        }

        /// <summary>
        /// used for debugging Automation currently  To locate UI control in Winductor by name {optname}
        /// </summary>
        public string DisplayAutomationId
        {
            get { return DisplayAutomationId_; }
            set { DisplayAutomationId_ = value; OnPropertyChanged("DisplayAutomationId"); }
        }

        #endregion

        #region PreDestroyable

        public override void Destroy()
        {
            
        }

        #endregion

      
    }
}
