/*
 * A Windows Forms user control acts as a store of localizable strings and icon images: each label
 * keeps one text and each picture box one image, all loaded from the control's resources by
 * InitializeComponent. The constructor then runs ResourceManager over the control and fills the
 * website name into the no-module message. The public getters map enum or integer values to the
 * stored images, and the Build methods format refresh rates using the localized unit label. Every
 * getter reads controls that exist only after the constructor has run InitializeComponent.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.FramelockGenlock.Graphics.Shared;
using VELVIVEX.ResourceManagement.Foundation.Private;


namespace VELVIVEX.CLI.Aspect.FramelockGenlock.Graphics.Dashboard
{
    /// <summary>
    /// Container for strings and tool tip texts.
    /// </summary>
    /// <remarks>
    /// MODIFY ANY STRINGS IN PROPERTIES/RESOURCES.RESX FILES; DO NOT MODIFY
    /// THE PROPERTY VALUES IN THIS FILE, AS THEY ARE SOLELY FOR POPULATING
    /// THE GRAPHICAL INTERFACE DURING VISUAL DESIGN.
    /// 
    /// Best practice:
    /// Maintain control text strings here so translators have a single
    /// file to edit (per language) to update texts for localization.
    /// </remarks>
    internal class StringHolder : UserControl
    {
        #region Constants

        /// <summary>
        /// Holds the two characters backslash and n as literal text, while BSlash_n below holds a
        /// single real newline character.
        /// </summary>
        internal const String BSlash_BSlash_n = "\\n";
        internal const String BSlash_n = "\n";

        /// <summary>
        /// Placeholder token that the constructor replaces inside the no-module message text.
        /// </summary>
        internal const String Percent_s = "%s";

        internal const String FramelockGenlock_URL = "http://www.vendor.example/products/workstation/graphics/s400/Pages/S400.aspx";
        #endregion Constants



        /// <summary>
        /// Constructor
        /// </summary>
        internal StringHolder()
        {
            // Must come first, since it creates every label and picture box that the following
            // lines and all getters read.
            this.InitializeComponent();

            // Runs after InitializeComponent so it acts on controls that already exist; whatever
            // text it assigns is what the next line sees.
            ResourceManager.ApplyResources(this);

            // Replaces every "%s" in the message with the website label's text, once per instance;
            // for example "Visit %s" with a website text of "W" becomes "Visit W". A message
            // without the token is left unchanged.
            lblstrNotSupportNoModule.Text = lblstrNotSupportNoModule.Text.Replace(Percent_s, lblstrWebsiteLabel.Text) ;
        }

        /// <summary>
        /// Retrieves displays' icon image.
        /// </summary>
        /// <param name="displayType">display type</param>
        /// <returns>displays' icon image</returns>
        public Image GetDisplayIcon(int displayType)
        {
            // Compares the integer against DisplayType constants in order, so the first matching
            // branch wins.
            Image iconImage = null;

            if (DisplayType.CRT == displayType)
            {
                iconImage = pbIconCRT.Image;
            }
            else if (DisplayType.CV == displayType)
            {
                // The CV type is shown with the HDTV image, and the LCD branch below uses the
                // notebook image.
                iconImage = pbIconHDTV.Image;
            }
            else if (DisplayType.DFP == displayType)
            {
                iconImage = pbIconDFP.Image;
            }
            else if (DisplayType.LCD == displayType)
            {
                iconImage = pbIconNotebook.Image;
            }
            else if (DisplayType.TV == displayType)
            {
                iconImage = pbIconTV.Image;
            }
            else
            {
                // Unrecognised display types fall back to the CRT image, so this method returns a
                // null image only if the CRT picture box has none.
                iconImage = pbIconCRT.Image;
            }

            return iconImage;
        }

        /// <summary>
        /// Retrieves port icon image.
        /// </summary>
        /// <param name="portType">port type</param>
        /// <returns>port icon image</returns>
        public Image GetPortIcon(PortType portType)
        {
            Image iconPort = null;

            // Only the BNC and the two RJ45 port types have images.
            switch (portType)
            {
                case PortType.BNC:
                    iconPort = pbConnectorBNC.Image;
                    break;

                case PortType.RJ45_1:
                    iconPort = pbConnectorRJ1.Image;
                    break;

                case PortType.RJ45_2:
                    iconPort = pbConnectorRJ2.Image;
                    break;

                // Any other port type yields null, so callers must handle a null image here,
                // unlike with the LED and participant getters.
                default:
                    iconPort = null;
                    break;
            }

            return iconPort;
        }

        /// <summary>
        /// Retrieves port's LED icon image.
        /// </summary>
        /// <param name="ledColour">port's LED colour</param>
        /// <returns>port's LED icon image</returns>
        public Image GetPortLEDIcon(LEDColor ledColour)
        {
            Image ledIcon;

            switch (ledColour)
            {
                case LEDColor.Green:
                // DashOff shares the green image, so it looks the same as Green.
                case LEDColor.DashOff:
                    ledIcon = pbLEDGreen.Image;
                    break;

                case LEDColor.Off:
                    ledIcon = pbLEDNoLight.Image;
                    break;

                case LEDColor.Red:
                    ledIcon = pbLEDRed.Image;
                    break;

                case LEDColor.Yellow:
                    ledIcon = pbLEDYellow.Image;
                    break;

                // Undefined and any value not listed above both get the undefined-LED image, so
                // the result is never left unassigned.
                case LEDColor.Undefined:
                default:
                    ledIcon = pbLEDUndefined.Image;
                    break;
            }

            return ledIcon;
        }

        /// <summary>
        /// Retrieves participant type icon image.
        /// </summary>
        /// <param name="participantType">participant type</param>
        /// <returns>participant type icon image</returns>
        public Image GetParticipantSourceIcon(GLParticipantType participantType)
        {
            Image participantSourceIcon = null;

            switch (participantType)
            {
                // GPU shares the display-connector image with Sync_RJ45 further down, and Sync_BNC
                // shares the BNC image with Sync_Port0.
                case GLParticipantType.GPU:
                    participantSourceIcon = pbConnectorDisplay.Image;
                    break;

                case GLParticipantType.Sync_BNC:
                    participantSourceIcon = pbConnectorBNC.Image;
                    break;

                case GLParticipantType.Sync_Port0:
                    participantSourceIcon = pbConnectorBNC.Image;
                    break;

                case GLParticipantType.Sync_Port1:
                    participantSourceIcon = pbConnectorRJ1.Image;
                    break;

                case GLParticipantType.Sync_Port2:
                    participantSourceIcon = pbConnectorRJ2.Image;
                    break;

                case GLParticipantType.Sync_RJ45:
                    participantSourceIcon = pbConnectorDisplay.Image;
                    break;

                default:
                    // Unlisted participant types get the empty picture box's image instead of
                    // null.
                    participantSourceIcon = pbEmpty.Image;
                    break;
            }

            return participantSourceIcon;
        }

        /// <summary>
        /// Retrieves sync state icon image.
        /// </summary>
        /// <param name="synced">synced state</param>
        /// <returns>sync state icon image</returns>
        public Image GetSyncStateIcon(bool synced)
        {
            // False selects the not-synced image and true selects the synced image.
            if (!synced)
            {
                return pbStateNotSynced.Image;
            }
            else
            {
                return pbStateSynced.Image;
            }
        }

        #region Build Strings

        /// <summary>
        /// Builds signal type string.
        /// </summary>
        /// <param name="type">signal type string</param>
        /// <param name="frequency">frequency</param>
        /// <returns>signal type string</returns>
        public String BuildSignalTypeString(String type, int frequency)
        {
            StringBuilder signalTypeString = new StringBuilder();

            // A null or empty type skips both the type and its trailing space, so the result then
            // starts directly with the rate.
            if (null != type && String.Empty != type)
            {
                signalTypeString.Append(type);
                signalTypeString.Append(" ");
            }

            // Passes false for brackets; for example, type "TTL" with frequency 60000 gives "TTL
            // 60 " followed by the unit label text.
            signalTypeString.Append(BuildRefreshRateString(frequency, false));

            return signalTypeString.ToString();
        }

        /// <summary>
        /// Build the refresh rate string
        /// </summary>
        /// <param name="refreshRate">refresh rate</param>
        /// <param name="putBrackets">'true' if brackets are to be included otherwise 'false'</param>
        /// <returns>refresh rate string</returns>
        public String BuildRefreshRateString(int refreshRate, bool putBrackets)
        {
            // The rate is given in thousandths of the displayed unit: 60000 shows as 60 and 59940
            // as 59.94; with putBrackets set, the whole text, unit included, is wrapped, as in
            // "(59.94 …)".
            StringBuilder refreshRateString = new StringBuilder();

            if (putBrackets)
            {
                refreshRateString.Append("(");
            }

            // Exact multiples of 1000 print as a whole number with no decimals, using integer
            // division; 0 gives "0" and -60000 gives "-60".
            if (0 == refreshRate % 1000)
            {
                refreshRateString.Append(refreshRate / 1000);
            }
            else
            {
                // Other values print with two decimals in the current culture, so 59941 becomes
                // "59.94" and the decimal separator may be a comma.
                refreshRateString.Append(String.Format("{0:f2}", refreshRate / 1000.0));
            }

            refreshRateString.Append(" ");

            // The unit comes from a label rather than a literal, so it follows the localized
            // resources.
            refreshRateString.Append(lblstrUnitHz.Text);

            if (putBrackets)
            {
                refreshRateString.Append(")");
            }

            return refreshRateString.ToString();
        }

        #endregion Build Strings

        #region Component Designer generated code

        /// <summary>
        /// InitializeComponent does not assign this container, so the null check in Dispose keeps
        /// Dispose from touching it.
        /// </summary>
        private IContainer components;

        internal Label lblstrtooltipDetectClient;
        internal Label lblstrtooltipConfigureServer;
        internal Label lblstrtooltipConfigureClient;
        internal Label lblstrtooltipIdentifyClient;
        internal Label lblstrtooltipRefreshStatus;
        internal Label lblstrtooltipSelectTimingServer;
        internal Label lblstrtooltipChooseTimingSignalSource;
        internal Label lblstrDlgTitleConfigServer;
        internal Label lblstrDlgTitleConfigClient;
        internal Label lblstrtooltipConfigSignalType;
        internal Label lblstrtooltipConfigSyncToField1;
        internal Label lblstrtooltipConfigTriggeringEdge;
        internal Label lblstrtooltipConfigSampleRate;
        internal Label lblstrtooltipConfigSyncDelay;
        internal Label lblstrtooltipConfigScanRateCoef;
        internal Label lblstrtooltipConfigApplyToAll;
        internal PictureBox pbIconCRT;
        internal PictureBox pbIconDFP;
        internal PictureBox pbIconHDTV;
        internal PictureBox pbIconTV;
        internal PictureBox pbIconNotebook;
        internal PictureBox pbIconIntegratedLCD;
        internal PictureBox pbLEDRed;
        internal PictureBox pbLEDYellow;
        internal PictureBox pbLEDGreen;
        internal PictureBox pbLEDNoLight;
        internal PictureBox pbConnectorDisplay;
        internal PictureBox pbConnectorBNC;
        internal PictureBox pbConnectorRJ2;
        internal PictureBox pbConnectorRJ1;
        internal PictureBox pbLEDUndefined;
        internal PictureBox pbStateNotSynced;
        internal PictureBox pbStateSynced;
        internal Label lblstrNotSupportMultiModule;
        internal Label lblstrtooltipDetectSyncModule;
        internal Label lblstrTSP_Internal;
        internal Label lblstrTSP_HouseSyncG;
        internal Label lblstrTSP_HouseSync;
        internal Label lblstrTSP_TimingServer;
        internal Label lblstrTSP_RJ45_2;
        internal Label lblstrTSP_RJ45_1;
        internal Label lblstrTE_Rising;
        internal Label lblstrTE_Falling;
        internal Label lblstrTE_Both;
        internal Label lblstrTS_None;
        internal Label lblstrPortState_Idle;
        internal Label lblstrPortState_NoCable;
        internal Label lblstrUndefined;
        internal Label lblstrPortState_Output;
        internal Label lblstrPortState_Input;
        internal Label lblstrPortType_RJ45_2;
        internal Label lblstrPortType_RJ45_1;
        internal Label lblstrPortType_BNC;
        /// <summary>
        /// Supplies the unit text that BuildRefreshRateString appends after every rate.
        /// </summary>
        internal Label lblstrUnitHz;
        /// <summary>
        /// Its text is rewritten by the constructor, so reading it gives the message with the
        /// website name already filled in.
        /// </summary>
        internal Label lblstrNotSupportNoModule;
        internal Label lblstrtooltipLVGPUNotConnected;
        internal Label lblstrtooltipLVNoFreeGLSConnector;
        internal Label lblstrSignalType480p;
        internal Label lblstrSignalType576i;
        internal Label lblstrSignalType480i;
        internal Label lblstrSignalTypeTTL;
        internal Label lblstrSignalType720p;
        internal Label lblstrSignalType576p;
        internal Label lblstrSignalType1080p;
        internal Label lblstrSignalTypeSDI;
        internal Label lblstrSignalType1080i;
        internal Label lblstrSignalTypeUndefined;
        internal Label lblstrPortState_NoSignal;
        internal Label lblstrPortState_Forward;
        internal Label lblstrtooltipLEDRed;
        internal Label lblstrtooltipLEDYellow;
        internal Label lblstrtooltipLEDGreen;
        internal Label lblstrtooltipLEDUndefined;
        internal Label lblstrtooltipLEDNoLight;
        internal Label lblstrScanRateCoef_1_div_3;
        internal Label lblstrScanRateCoef_4_div_1;
        internal Label lblstrScanRateCoef_1_div_5;
        internal Label lblstrScanRateCoef_5_div_1;
        internal Label lblstrScanRateCoef_3_div_1;
        internal Label lblstrScanRateCoef_1_div_4;
        /// <summary>
        /// Holds the fallback image returned for unrecognised participant types.
        /// </summary>
        internal PictureBox pbEmpty;
        internal Label lblstrSignalSource_FreeRun;
        internal Label lblstrSignalSource_TS;
        internal Label lblstrSignalType720i;
        internal Label lblstrLVColumn_State;
        internal Label lblstrLVColumn_VSync;
        internal Label lblstrLVColumn_Display;
        internal Label lblstrSignalTypeAnalog;
        internal Label lblstrtooltipLVNoAvailableTimingSignal;
        internal Label lblstrtooltipLEDFlashingGreen;
        internal Label lblstrScanRateCoef_5_div_2;
        internal Label lblstrScanRateCoef_4_div_5;
        internal Label lblstrScanRateCoef_5_div_4;
        internal Label lblstrScanRateCoef_1_div_2;
        internal Label lblstrScanRateCoef_2_div_1;
        internal Label lblstrScanRateCoef_2_div_5;
        internal Label lblstrScanRateCoef_2_div_3;
        internal Label lblstrScanRateCoef_3_div_2;
        internal Label lblstrScanRateCoef_1;
        /// <summary>
        /// Supplies the text that the constructor substitutes for "%s" in the no-module message.
        /// </summary>
        internal Label lblstrWebsiteLabel;
        internal Label lblstrtooltipLVNotCompatibleWithTopology;
        internal Label lblstrLVColumn_DisplayGroup;
        internal Label lblstrWrn_TCSharingWithOtherTC;
        internal Label lblstrWrn_TCSharingWithInternalTS;
        internal Label lblstrWrn_TCSharingWithGenlockedTS;
        internal Label lblstrWrn_TSSharingWithOtherTC;
        /// <summary>
        /// Public, unlike the other controls here, which are internal to the assembly.
        /// </summary>
        public PictureBox pbWarningIcon;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only disposes the container on an explicit dispose; finalizer calls skip managed
            // objects.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base class disposes the child labels and picture boxes held in the Controls
            // collection, which frees their images.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(StringHolder));
            this.lblstrtooltipDetectClient = new Label();
            this.lblstrtooltipConfigureServer = new Label();
            this.lblstrtooltipConfigureClient = new Label();
            this.lblstrtooltipIdentifyClient = new Label();
            this.lblstrtooltipRefreshStatus = new Label();
            this.lblstrtooltipSelectTimingServer = new Label();
            this.lblstrtooltipChooseTimingSignalSource = new Label();
            this.lblstrDlgTitleConfigServer = new Label();
            this.lblstrDlgTitleConfigClient = new Label();
            this.lblstrtooltipConfigSignalType = new Label();
            this.lblstrtooltipConfigSyncToField1 = new Label();
            this.lblstrtooltipConfigTriggeringEdge = new Label();
            this.lblstrtooltipConfigSampleRate = new Label();
            this.lblstrtooltipConfigSyncDelay = new Label();
            this.lblstrtooltipConfigScanRateCoef = new Label();
            this.lblstrtooltipConfigApplyToAll = new Label();
            this.pbIconCRT = new PictureBox();
            this.pbIconDFP = new PictureBox();
            this.pbIconHDTV = new PictureBox();
            this.pbIconTV = new PictureBox();
            this.pbIconNotebook = new PictureBox();
            this.pbIconIntegratedLCD = new PictureBox();
            this.pbLEDRed = new PictureBox();
            this.pbLEDYellow = new PictureBox();
            this.pbLEDGreen = new PictureBox();
            this.pbLEDNoLight = new PictureBox();
            this.pbConnectorDisplay = new PictureBox();
            this.pbConnectorBNC = new PictureBox();
            this.pbConnectorRJ2 = new PictureBox();
            this.pbConnectorRJ1 = new PictureBox();
            this.pbLEDUndefined = new PictureBox();
            this.pbStateNotSynced = new PictureBox();
            this.pbStateSynced = new PictureBox();
            this.lblstrNotSupportMultiModule = new Label();
            this.lblstrtooltipDetectSyncModule = new Label();
            this.lblstrTSP_Internal = new Label();
            this.lblstrTSP_HouseSyncG = new Label();
            this.lblstrTSP_HouseSync = new Label();
            this.lblstrTSP_TimingServer = new Label();
            this.lblstrTSP_RJ45_2 = new Label();
            this.lblstrTSP_RJ45_1 = new Label();
            this.lblstrTE_Rising = new Label();
            this.lblstrTE_Falling = new Label();
            this.lblstrTE_Both = new Label();
            this.lblstrTS_None = new Label();
            this.lblstrPortState_Idle = new Label();
            this.lblstrPortState_NoCable = new Label();
            this.lblstrUndefined = new Label();
            this.lblstrPortState_Output = new Label();
            this.lblstrPortState_Input = new Label();
            this.lblstrPortType_RJ45_2 = new Label();
            this.lblstrPortType_RJ45_1 = new Label();
            this.lblstrPortType_BNC = new Label();
            this.lblstrUnitHz = new Label();
            this.lblstrNotSupportNoModule = new Label();
            this.lblstrtooltipLVGPUNotConnected = new Label();
            this.lblstrtooltipLVNoFreeGLSConnector = new Label();
            this.lblstrSignalType480p = new Label();
            this.lblstrSignalType576i = new Label();
            this.lblstrSignalType480i = new Label();
            this.lblstrSignalTypeTTL = new Label();
            this.lblstrSignalType720p = new Label();
            this.lblstrSignalType576p = new Label();
            this.lblstrSignalType1080p = new Label();
            this.lblstrSignalTypeSDI = new Label();
            this.lblstrSignalType1080i = new Label();
            this.lblstrSignalTypeUndefined = new Label();
            this.lblstrPortState_NoSignal = new Label();
            this.lblstrPortState_Forward = new Label();
            this.lblstrtooltipLEDRed = new Label();
            this.lblstrtooltipLEDYellow = new Label();
            this.lblstrtooltipLEDGreen = new Label();
            this.lblstrtooltipLEDUndefined = new Label();
            this.lblstrtooltipLEDNoLight = new Label();
            this.lblstrScanRateCoef_1_div_3 = new Label();
            this.lblstrScanRateCoef_4_div_1 = new Label();
            this.lblstrScanRateCoef_1_div_5 = new Label();
            this.lblstrScanRateCoef_5_div_1 = new Label();
            this.lblstrScanRateCoef_3_div_1 = new Label();
            this.lblstrScanRateCoef_1_div_4 = new Label();
            this.pbEmpty = new PictureBox();
            this.lblstrSignalSource_FreeRun = new Label();
            this.lblstrSignalSource_TS = new Label();
            this.lblstrSignalType720i = new Label();
            this.lblstrLVColumn_State = new Label();
            this.lblstrLVColumn_VSync = new Label();
            this.lblstrLVColumn_Display = new Label();
            this.lblstrSignalTypeAnalog = new Label();
            this.lblstrtooltipLVNoAvailableTimingSignal = new Label();
            this.lblstrtooltipLEDFlashingGreen = new Label();
            this.lblstrScanRateCoef_5_div_2 = new Label();
            this.lblstrScanRateCoef_4_div_5 = new Label();
            this.lblstrScanRateCoef_5_div_4 = new Label();
            this.lblstrScanRateCoef_1_div_2 = new Label();
            this.lblstrScanRateCoef_2_div_1 = new Label();
            this.lblstrScanRateCoef_2_div_5 = new Label();
            this.lblstrScanRateCoef_2_div_3 = new Label();
            this.lblstrScanRateCoef_3_div_2 = new Label();
            this.lblstrScanRateCoef_1 = new Label();
            this.lblstrWebsiteLabel = new Label();
            this.lblstrtooltipLVNotCompatibleWithTopology = new Label();
            this.lblstrLVColumn_DisplayGroup = new Label();
            this.lblstrWrn_TCSharingWithOtherTC = new Label();
            this.lblstrWrn_TCSharingWithInternalTS = new Label();
            this.lblstrWrn_TCSharingWithGenlockedTS = new Label();
            this.lblstrWrn_TSSharingWithOtherTC = new Label();
            this.pbWarningIcon = new PictureBox();
            ((ISupportInitialize)(this.pbIconCRT)).BeginInit();
            ((ISupportInitialize)(this.pbIconDFP)).BeginInit();
            ((ISupportInitialize)(this.pbIconHDTV)).BeginInit();
            ((ISupportInitialize)(this.pbIconTV)).BeginInit();
            ((ISupportInitialize)(this.pbIconNotebook)).BeginInit();
            ((ISupportInitialize)(this.pbIconIntegratedLCD)).BeginInit();
            ((ISupportInitialize)(this.pbLEDRed)).BeginInit();
            ((ISupportInitialize)(this.pbLEDYellow)).BeginInit();
            ((ISupportInitialize)(this.pbLEDGreen)).BeginInit();
            ((ISupportInitialize)(this.pbLEDNoLight)).BeginInit();
            ((ISupportInitialize)(this.pbConnectorDisplay)).BeginInit();
            ((ISupportInitialize)(this.pbConnectorBNC)).BeginInit();
            ((ISupportInitialize)(this.pbConnectorRJ2)).BeginInit();
            ((ISupportInitialize)(this.pbConnectorRJ1)).BeginInit();
            ((ISupportInitialize)(this.pbLEDUndefined)).BeginInit();
            ((ISupportInitialize)(this.pbStateNotSynced)).BeginInit();
            ((ISupportInitialize)(this.pbStateSynced)).BeginInit();
            ((ISupportInitialize)(this.pbEmpty)).BeginInit();
            ((ISupportInitialize)(this.pbWarningIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // lblstrtooltipDetectClient
            // 
            resources.ApplyResources(this.lblstrtooltipDetectClient, "lblstrtooltipDetectClient");
            this.lblstrtooltipDetectClient.Name = "lblstrtooltipDetectClient";
            // 
            // lblstrtooltipConfigureServer
            // 
            resources.ApplyResources(this.lblstrtooltipConfigureServer, "lblstrtooltipConfigureServer");
            this.lblstrtooltipConfigureServer.Name = "lblstrtooltipConfigureServer";
            // 
            // lblstrtooltipConfigureClient
            // 
            resources.ApplyResources(this.lblstrtooltipConfigureClient, "lblstrtooltipConfigureClient");
            this.lblstrtooltipConfigureClient.Name = "lblstrtooltipConfigureClient";
            // 
            // lblstrtooltipIdentifyClient
            // 
            resources.ApplyResources(this.lblstrtooltipIdentifyClient, "lblstrtooltipIdentifyClient");
            this.lblstrtooltipIdentifyClient.Name = "lblstrtooltipIdentifyClient";
            // 
            // lblstrtooltipRefreshStatus
            // 
            resources.ApplyResources(this.lblstrtooltipRefreshStatus, "lblstrtooltipRefreshStatus");
            this.lblstrtooltipRefreshStatus.Name = "lblstrtooltipRefreshStatus";
            // 
            // lblstrtooltipSelectTimingServer
            // 
            resources.ApplyResources(this.lblstrtooltipSelectTimingServer, "lblstrtooltipSelectTimingServer");
            this.lblstrtooltipSelectTimingServer.Name = "lblstrtooltipSelectTimingServer";
            // 
            // lblstrtooltipChooseTimingSignalSource
            // 
            resources.ApplyResources(this.lblstrtooltipChooseTimingSignalSource, "lblstrtooltipChooseTimingSignalSource");
            this.lblstrtooltipChooseTimingSignalSource.Name = "lblstrtooltipChooseTimingSignalSource";
            // 
            // lblstrDlgTitleConfigServer
            // 
            resources.ApplyResources(this.lblstrDlgTitleConfigServer, "lblstrDlgTitleConfigServer");
            this.lblstrDlgTitleConfigServer.Name = "lblstrDlgTitleConfigServer";
            // 
            // lblstrDlgTitleConfigClient
            // 
            resources.ApplyResources(this.lblstrDlgTitleConfigClient, "lblstrDlgTitleConfigClient");
            this.lblstrDlgTitleConfigClient.Name = "lblstrDlgTitleConfigClient";
            // 
            // lblstrtooltipConfigSignalType
            // 
            resources.ApplyResources(this.lblstrtooltipConfigSignalType, "lblstrtooltipConfigSignalType");
            this.lblstrtooltipConfigSignalType.Name = "lblstrtooltipConfigSignalType";
            // 
            // lblstrtooltipConfigSyncToField1
            // 
            resources.ApplyResources(this.lblstrtooltipConfigSyncToField1, "lblstrtooltipConfigSyncToField1");
            this.lblstrtooltipConfigSyncToField1.Name = "lblstrtooltipConfigSyncToField1";
            // 
            // lblstrtooltipConfigTriggeringEdge
            // 
            resources.ApplyResources(this.lblstrtooltipConfigTriggeringEdge, "lblstrtooltipConfigTriggeringEdge");
            this.lblstrtooltipConfigTriggeringEdge.Name = "lblstrtooltipConfigTriggeringEdge";
            // 
            // lblstrtooltipConfigSampleRate
            // 
            resources.ApplyResources(this.lblstrtooltipConfigSampleRate, "lblstrtooltipConfigSampleRate");
            this.lblstrtooltipConfigSampleRate.Name = "lblstrtooltipConfigSampleRate";
            // 
            // lblstrtooltipConfigSyncDelay
            // 
            resources.ApplyResources(this.lblstrtooltipConfigSyncDelay, "lblstrtooltipConfigSyncDelay");
            this.lblstrtooltipConfigSyncDelay.Name = "lblstrtooltipConfigSyncDelay";
            // 
            // lblstrtooltipConfigScanRateCoef
            // 
            resources.ApplyResources(this.lblstrtooltipConfigScanRateCoef, "lblstrtooltipConfigScanRateCoef");
            this.lblstrtooltipConfigScanRateCoef.Name = "lblstrtooltipConfigScanRateCoef";
            // 
            // lblstrtooltipConfigApplyToAll
            // 
            resources.ApplyResources(this.lblstrtooltipConfigApplyToAll, "lblstrtooltipConfigApplyToAll");
            this.lblstrtooltipConfigApplyToAll.Name = "lblstrtooltipConfigApplyToAll";
            // 
            // pbIconCRT
            // 
            resources.ApplyResources(this.pbIconCRT, "pbIconCRT");
            this.pbIconCRT.Name = "pbIconCRT";
            this.pbIconCRT.TabStop = false;
            // 
            // pbIconDFP
            // 
            resources.ApplyResources(this.pbIconDFP, "pbIconDFP");
            this.pbIconDFP.Name = "pbIconDFP";
            this.pbIconDFP.TabStop = false;
            // 
            // pbIconHDTV
            // 
            resources.ApplyResources(this.pbIconHDTV, "pbIconHDTV");
            this.pbIconHDTV.Name = "pbIconHDTV";
            this.pbIconHDTV.TabStop = false;
            // 
            // pbIconTV
            // 
            resources.ApplyResources(this.pbIconTV, "pbIconTV");
            this.pbIconTV.Name = "pbIconTV";
            this.pbIconTV.TabStop = false;
            // 
            // pbIconNotebook
            // 
            resources.ApplyResources(this.pbIconNotebook, "pbIconNotebook");
            this.pbIconNotebook.Name = "pbIconNotebook";
            this.pbIconNotebook.TabStop = false;
            // 
            // pbIconIntegratedLCD
            // 
            resources.ApplyResources(this.pbIconIntegratedLCD, "pbIconIntegratedLCD");
            this.pbIconIntegratedLCD.Name = "pbIconIntegratedLCD";
            this.pbIconIntegratedLCD.TabStop = false;
            // 
            // pbLEDRed
            // 
            resources.ApplyResources(this.pbLEDRed, "pbLEDRed");
            this.pbLEDRed.Name = "pbLEDRed";
            this.pbLEDRed.TabStop = false;
            // 
            // pbLEDYellow
            // 
            resources.ApplyResources(this.pbLEDYellow, "pbLEDYellow");
            this.pbLEDYellow.Name = "pbLEDYellow";
            this.pbLEDYellow.TabStop = false;
            // 
            // pbLEDGreen
            // 
            resources.ApplyResources(this.pbLEDGreen, "pbLEDGreen");
            this.pbLEDGreen.Name = "pbLEDGreen";
            this.pbLEDGreen.TabStop = false;
            // 
            // pbLEDNoLight
            // 
            resources.ApplyResources(this.pbLEDNoLight, "pbLEDNoLight");
            this.pbLEDNoLight.Name = "pbLEDNoLight";
            this.pbLEDNoLight.TabStop = false;
            // 
            // pbConnectorDisplay
            // 
            resources.ApplyResources(this.pbConnectorDisplay, "pbConnectorDisplay");
            this.pbConnectorDisplay.Name = "pbConnectorDisplay";
            this.pbConnectorDisplay.TabStop = false;
            // 
            // pbConnectorBNC
            // 
            resources.ApplyResources(this.pbConnectorBNC, "pbConnectorBNC");
            this.pbConnectorBNC.Name = "pbConnectorBNC";
            this.pbConnectorBNC.TabStop = false;
            // 
            // pbConnectorRJ2
            // 
            resources.ApplyResources(this.pbConnectorRJ2, "pbConnectorRJ2");
            this.pbConnectorRJ2.Name = "pbConnectorRJ2";
            this.pbConnectorRJ2.TabStop = false;
            // 
            // pbConnectorRJ1
            // 
            resources.ApplyResources(this.pbConnectorRJ1, "pbConnectorRJ1");
            this.pbConnectorRJ1.Name = "pbConnectorRJ1";
            this.pbConnectorRJ1.TabStop = false;
            // 
            // pbLEDUndefined
            // 
            resources.ApplyResources(this.pbLEDUndefined, "pbLEDUndefined");
            this.pbLEDUndefined.Name = "pbLEDUndefined";
            this.pbLEDUndefined.TabStop = false;
            // 
            // pbStateNotSynced
            // 
            resources.ApplyResources(this.pbStateNotSynced, "pbStateNotSynced");
            this.pbStateNotSynced.Name = "pbStateNotSynced";
            this.pbStateNotSynced.TabStop = false;
            // 
            // pbStateSynced
            // 
            resources.ApplyResources(this.pbStateSynced, "pbStateSynced");
            this.pbStateSynced.Name = "pbStateSynced";
            this.pbStateSynced.TabStop = false;
            // 
            // lblstrNotSupportMultiModule
            // 
            resources.ApplyResources(this.lblstrNotSupportMultiModule, "lblstrNotSupportMultiModule");
            this.lblstrNotSupportMultiModule.Name = "lblstrNotSupportMultiModule";
            // 
            // lblstrtooltipDetectSyncModule
            // 
            resources.ApplyResources(this.lblstrtooltipDetectSyncModule, "lblstrtooltipDetectSyncModule");
            this.lblstrtooltipDetectSyncModule.Name = "lblstrtooltipDetectSyncModule";
            // 
            // lblstrTSP_Internal
            // 
            resources.ApplyResources(this.lblstrTSP_Internal, "lblstrTSP_Internal");
            this.lblstrTSP_Internal.Name = "lblstrTSP_Internal";
            // 
            // lblstrTSP_HouseSyncG
            // 
            resources.ApplyResources(this.lblstrTSP_HouseSyncG, "lblstrTSP_HouseSyncG");
            this.lblstrTSP_HouseSyncG.Name = "lblstrTSP_HouseSyncG";
            // 
            // lblstrTSP_HouseSync
            // 
            resources.ApplyResources(this.lblstrTSP_HouseSync, "lblstrTSP_HouseSync");
            this.lblstrTSP_HouseSync.Name = "lblstrTSP_HouseSync";
            // 
            // lblstrTSP_TimingServer
            // 
            resources.ApplyResources(this.lblstrTSP_TimingServer, "lblstrTSP_TimingServer");
            this.lblstrTSP_TimingServer.Name = "lblstrTSP_TimingServer";
            // 
            // lblstrTSP_RJ45_2
            // 
            resources.ApplyResources(this.lblstrTSP_RJ45_2, "lblstrTSP_RJ45_2");
            this.lblstrTSP_RJ45_2.Name = "lblstrTSP_RJ45_2";
            // 
            // lblstrTSP_RJ45_1
            // 
            resources.ApplyResources(this.lblstrTSP_RJ45_1, "lblstrTSP_RJ45_1");
            this.lblstrTSP_RJ45_1.Name = "lblstrTSP_RJ45_1";
            // 
            // lblstrTE_Rising
            // 
            resources.ApplyResources(this.lblstrTE_Rising, "lblstrTE_Rising");
            this.lblstrTE_Rising.Name = "lblstrTE_Rising";
            // 
            // lblstrTE_Falling
            // 
            resources.ApplyResources(this.lblstrTE_Falling, "lblstrTE_Falling");
            this.lblstrTE_Falling.Name = "lblstrTE_Falling";
            // 
            // lblstrTE_Both
            // 
            resources.ApplyResources(this.lblstrTE_Both, "lblstrTE_Both");
            this.lblstrTE_Both.Name = "lblstrTE_Both";
            // 
            // lblstrTS_None
            // 
            resources.ApplyResources(this.lblstrTS_None, "lblstrTS_None");
            this.lblstrTS_None.Name = "lblstrTS_None";
            // 
            // lblstrPortState_Idle
            // 
            resources.ApplyResources(this.lblstrPortState_Idle, "lblstrPortState_Idle");
            this.lblstrPortState_Idle.Name = "lblstrPortState_Idle";
            // 
            // lblstrPortState_NoCable
            // 
            resources.ApplyResources(this.lblstrPortState_NoCable, "lblstrPortState_NoCable");
            this.lblstrPortState_NoCable.Name = "lblstrPortState_NoCable";
            // 
            // lblstrUndefined
            // 
            resources.ApplyResources(this.lblstrUndefined, "lblstrUndefined");
            this.lblstrUndefined.Name = "lblstrUndefined";
            // 
            // lblstrPortState_Output
            // 
            resources.ApplyResources(this.lblstrPortState_Output, "lblstrPortState_Output");
            this.lblstrPortState_Output.Name = "lblstrPortState_Output";
            // 
            // lblstrPortState_Input
            // 
            resources.ApplyResources(this.lblstrPortState_Input, "lblstrPortState_Input");
            this.lblstrPortState_Input.Name = "lblstrPortState_Input";
            // 
            // lblstrPortType_RJ45_2
            // 
            resources.ApplyResources(this.lblstrPortType_RJ45_2, "lblstrPortType_RJ45_2");
            this.lblstrPortType_RJ45_2.Name = "lblstrPortType_RJ45_2";
            // 
            // lblstrPortType_RJ45_1
            // 
            resources.ApplyResources(this.lblstrPortType_RJ45_1, "lblstrPortType_RJ45_1");
            this.lblstrPortType_RJ45_1.Name = "lblstrPortType_RJ45_1";
            // 
            // lblstrPortType_BNC
            // 
            resources.ApplyResources(this.lblstrPortType_BNC, "lblstrPortType_BNC");
            this.lblstrPortType_BNC.Name = "lblstrPortType_BNC";
            // 
            // lblstrUnitHz
            // 
            resources.ApplyResources(this.lblstrUnitHz, "lblstrUnitHz");
            this.lblstrUnitHz.Name = "lblstrUnitHz";
            // 
            // lblstrNotSupportNoModule
            // 
            resources.ApplyResources(this.lblstrNotSupportNoModule, "lblstrNotSupportNoModule");
            this.lblstrNotSupportNoModule.Name = "lblstrNotSupportNoModule";
            // 
            // lblstrtooltipLVGPUNotConnected
            // 
            resources.ApplyResources(this.lblstrtooltipLVGPUNotConnected, "lblstrtooltipLVGPUNotConnected");
            this.lblstrtooltipLVGPUNotConnected.Name = "lblstrtooltipLVGPUNotConnected";
            // 
            // lblstrtooltipLVNoFreeGLSConnector
            // 
            resources.ApplyResources(this.lblstrtooltipLVNoFreeGLSConnector, "lblstrtooltipLVNoFreeGLSConnector");
            this.lblstrtooltipLVNoFreeGLSConnector.Name = "lblstrtooltipLVNoFreeGLSConnector";
            // 
            // lblstrSignalType480p
            // 
            resources.ApplyResources(this.lblstrSignalType480p, "lblstrSignalType480p");
            this.lblstrSignalType480p.Name = "lblstrSignalType480p";
            // 
            // lblstrSignalType576i
            // 
            resources.ApplyResources(this.lblstrSignalType576i, "lblstrSignalType576i");
            this.lblstrSignalType576i.Name = "lblstrSignalType576i";
            // 
            // lblstrSignalType480i
            // 
            resources.ApplyResources(this.lblstrSignalType480i, "lblstrSignalType480i");
            this.lblstrSignalType480i.Name = "lblstrSignalType480i";
            // 
            // lblstrSignalTypeTTL
            // 
            resources.ApplyResources(this.lblstrSignalTypeTTL, "lblstrSignalTypeTTL");
            this.lblstrSignalTypeTTL.Name = "lblstrSignalTypeTTL";
            // 
            // lblstrSignalType720p
            // 
            resources.ApplyResources(this.lblstrSignalType720p, "lblstrSignalType720p");
            this.lblstrSignalType720p.Name = "lblstrSignalType720p";
            // 
            // lblstrSignalType576p
            // 
            resources.ApplyResources(this.lblstrSignalType576p, "lblstrSignalType576p");
            this.lblstrSignalType576p.Name = "lblstrSignalType576p";
            // 
            // lblstrSignalType1080p
            // 
            resources.ApplyResources(this.lblstrSignalType1080p, "lblstrSignalType1080p");
            this.lblstrSignalType1080p.Name = "lblstrSignalType1080p";
            // 
            // lblstrSignalTypeSDI
            // 
            resources.ApplyResources(this.lblstrSignalTypeSDI, "lblstrSignalTypeSDI");
            this.lblstrSignalTypeSDI.Name = "lblstrSignalTypeSDI";
            // 
            // lblstrSignalType1080i
            // 
            resources.ApplyResources(this.lblstrSignalType1080i, "lblstrSignalType1080i");
            this.lblstrSignalType1080i.Name = "lblstrSignalType1080i";
            // 
            // lblstrSignalTypeUndefined
            // 
            resources.ApplyResources(this.lblstrSignalTypeUndefined, "lblstrSignalTypeUndefined");
            this.lblstrSignalTypeUndefined.Name = "lblstrSignalTypeUndefined";
            // 
            // lblstrPortState_NoSignal
            // 
            resources.ApplyResources(this.lblstrPortState_NoSignal, "lblstrPortState_NoSignal");
            this.lblstrPortState_NoSignal.Name = "lblstrPortState_NoSignal";
            // 
            // lblstrPortState_Forward
            // 
            resources.ApplyResources(this.lblstrPortState_Forward, "lblstrPortState_Forward");
            this.lblstrPortState_Forward.Name = "lblstrPortState_Forward";
            // 
            // lblstrtooltipLEDRed
            // 
            resources.ApplyResources(this.lblstrtooltipLEDRed, "lblstrtooltipLEDRed");
            this.lblstrtooltipLEDRed.Name = "lblstrtooltipLEDRed";
            // 
            // lblstrtooltipLEDYellow
            // 
            resources.ApplyResources(this.lblstrtooltipLEDYellow, "lblstrtooltipLEDYellow");
            this.lblstrtooltipLEDYellow.Name = "lblstrtooltipLEDYellow";
            // 
            // lblstrtooltipLEDGreen
            // 
            resources.ApplyResources(this.lblstrtooltipLEDGreen, "lblstrtooltipLEDGreen");
            this.lblstrtooltipLEDGreen.Name = "lblstrtooltipLEDGreen";
            // 
            // lblstrtooltipLEDUndefined
            // 
            resources.ApplyResources(this.lblstrtooltipLEDUndefined, "lblstrtooltipLEDUndefined");
            this.lblstrtooltipLEDUndefined.Name = "lblstrtooltipLEDUndefined";
            // 
            // lblstrtooltipLEDNoLight
            // 
            resources.ApplyResources(this.lblstrtooltipLEDNoLight, "lblstrtooltipLEDNoLight");
            this.lblstrtooltipLEDNoLight.Name = "lblstrtooltipLEDNoLight";
            // 
            // lblstrScanRateCoef_1_div_3
            // 
            resources.ApplyResources(this.lblstrScanRateCoef_1_div_3, "lblstrScanRateCoef_1_div_3");
            this.lblstrScanRateCoef_1_div_3.Name = "lblstrScanRateCoef_1_div_3";
            // 
            // lblstrScanRateCoef_4_div_1
            // 
            resources.ApplyResources(this.lblstrScanRateCoef_4_div_1, "lblstrScanRateCoef_4_div_1");
            this.lblstrScanRateCoef_4_div_1.Name = "lblstrScanRateCoef_4_div_1";
            // 
            // lblstrScanRateCoef_1_div_5
            // 
            resources.ApplyResources(this.lblstrScanRateCoef_1_div_5, "lblstrScanRateCoef_1_div_5");
            this.lblstrScanRateCoef_1_div_5.Name = "lblstrScanRateCoef_1_div_5";
            // 
            // lblstrScanRateCoef_5_div_1
            // 
            resources.ApplyResources(this.lblstrScanRateCoef_5_div_1, "lblstrScanRateCoef_5_div_1");
            this.lblstrScanRateCoef_5_div_1.Name = "lblstrScanRateCoef_5_div_1";
            // 
            // lblstrScanRateCoef_3_div_1
            // 
            resources.ApplyResources(this.lblstrScanRateCoef_3_div_1, "lblstrScanRateCoef_3_div_1");
            this.lblstrScanRateCoef_3_div_1.Name = "lblstrScanRateCoef_3_div_1";
            // 
            // lblstrScanRateCoef_1_div_4
            // 
            resources.ApplyResources(this.lblstrScanRateCoef_1_div_4, "lblstrScanRateCoef_1_div_4");
            this.lblstrScanRateCoef_1_div_4.Name = "lblstrScanRateCoef_1_div_4";
            // 
            // pbEmpty
            // 
            resources.ApplyResources(this.pbEmpty, "pbEmpty");
            this.pbEmpty.Name = "pbEmpty";
            this.pbEmpty.TabStop = false;
            // 
            // lblstrSignalSource_FreeRun
            // 
            resources.ApplyResources(this.lblstrSignalSource_FreeRun, "lblstrSignalSource_FreeRun");
            this.lblstrSignalSource_FreeRun.Name = "lblstrSignalSource_FreeRun";
            // 
            // lblstrSignalSource_TS
            // 
            resources.ApplyResources(this.lblstrSignalSource_TS, "lblstrSignalSource_TS");
            this.lblstrSignalSource_TS.Name = "lblstrSignalSource_TS";
            // 
            // lblstrSignalType720i
            // 
            resources.ApplyResources(this.lblstrSignalType720i, "lblstrSignalType720i");
            this.lblstrSignalType720i.Name = "lblstrSignalType720i";
            // 
            // lblstrLVColumn_State
            // 
            resources.ApplyResources(this.lblstrLVColumn_State, "lblstrLVColumn_State");
            this.lblstrLVColumn_State.Name = "lblstrLVColumn_State";
            // 
            // lblstrLVColumn_VSync
            // 
            resources.ApplyResources(this.lblstrLVColumn_VSync, "lblstrLVColumn_VSync");
            this.lblstrLVColumn_VSync.Name = "lblstrLVColumn_VSync";
            // 
            // lblstrLVColumn_Display
            // 
            resources.ApplyResources(this.lblstrLVColumn_Display, "lblstrLVColumn_Display");
            this.lblstrLVColumn_Display.Name = "lblstrLVColumn_Display";
            // 
            // lblstrSignalTypeAnalog
            // 
            resources.ApplyResources(this.lblstrSignalTypeAnalog, "lblstrSignalTypeAnalog");
            this.lblstrSignalTypeAnalog.Name = "lblstrSignalTypeAnalog";
            // 
            // lblstrtooltipLVNoAvailableTimingSignal
            // 
            resources.ApplyResources(this.lblstrtooltipLVNoAvailableTimingSignal, "lblstrtooltipLVNoAvailableTimingSignal");
            this.lblstrtooltipLVNoAvailableTimingSignal.Name = "lblstrtooltipLVNoAvailableTimingSignal";
            // 
            // lblstrtooltipLEDFlashingGreen
            // 
            resources.ApplyResources(this.lblstrtooltipLEDFlashingGreen, "lblstrtooltipLEDFlashingGreen");
            this.lblstrtooltipLEDFlashingGreen.Name = "lblstrtooltipLEDFlashingGreen";
            // 
            // lblstrScanRateCoef_5_div_2
            // 
            resources.ApplyResources(this.lblstrScanRateCoef_5_div_2, "lblstrScanRateCoef_5_div_2");
            this.lblstrScanRateCoef_5_div_2.Name = "lblstrScanRateCoef_5_div_2";
            // 
            // lblstrScanRateCoef_4_div_5
            // 
            resources.ApplyResources(this.lblstrScanRateCoef_4_div_5, "lblstrScanRateCoef_4_div_5");
            this.lblstrScanRateCoef_4_div_5.Name = "lblstrScanRateCoef_4_div_5";
            // 
            // lblstrScanRateCoef_5_div_4
            // 
            resources.ApplyResources(this.lblstrScanRateCoef_5_div_4, "lblstrScanRateCoef_5_div_4");
            this.lblstrScanRateCoef_5_div_4.Name = "lblstrScanRateCoef_5_div_4";
            // 
            // lblstrScanRateCoef_1_div_2
            // 
            resources.ApplyResources(this.lblstrScanRateCoef_1_div_2, "lblstrScanRateCoef_1_div_2");
            this.lblstrScanRateCoef_1_div_2.Name = "lblstrScanRateCoef_1_div_2";
            // 
            // lblstrScanRateCoef_2_div_1
            // 
            resources.ApplyResources(this.lblstrScanRateCoef_2_div_1, "lblstrScanRateCoef_2_div_1");
            this.lblstrScanRateCoef_2_div_1.Name = "lblstrScanRateCoef_2_div_1";
            // 
            // lblstrScanRateCoef_2_div_5
            // 
            resources.ApplyResources(this.lblstrScanRateCoef_2_div_5, "lblstrScanRateCoef_2_div_5");
            this.lblstrScanRateCoef_2_div_5.Name = "lblstrScanRateCoef_2_div_5";
            // 
            // lblstrScanRateCoef_2_div_3
            // 
            resources.ApplyResources(this.lblstrScanRateCoef_2_div_3, "lblstrScanRateCoef_2_div_3");
            this.lblstrScanRateCoef_2_div_3.Name = "lblstrScanRateCoef_2_div_3";
            // 
            // lblstrScanRateCoef_3_div_2
            // 
            resources.ApplyResources(this.lblstrScanRateCoef_3_div_2, "lblstrScanRateCoef_3_div_2");
            this.lblstrScanRateCoef_3_div_2.Name = "lblstrScanRateCoef_3_div_2";
            // 
            // lblstrScanRateCoef_1
            // 
            resources.ApplyResources(this.lblstrScanRateCoef_1, "lblstrScanRateCoef_1");
            this.lblstrScanRateCoef_1.Name = "lblstrScanRateCoef_1";
            // 
            // lblstrWebsiteLabel
            // 
            resources.ApplyResources(this.lblstrWebsiteLabel, "lblstrWebsiteLabel");
            this.lblstrWebsiteLabel.Name = "lblstrWebsiteLabel";
            // 
            // lblstrtooltipLVNotCompatibleWithTopology
            // 
            resources.ApplyResources(this.lblstrtooltipLVNotCompatibleWithTopology, "lblstrtooltipLVNotCompatibleWithTopology");
            this.lblstrtooltipLVNotCompatibleWithTopology.Name = "lblstrtooltipLVNotCompatibleWithTopology";
            // 
            // lblstrLVColumn_DisplayGroup
            // 
            resources.ApplyResources(this.lblstrLVColumn_DisplayGroup, "lblstrLVColumn_DisplayGroup");
            this.lblstrLVColumn_DisplayGroup.Name = "lblstrLVColumn_DisplayGroup";
            // 
            // lblstrWrn_TCSharingWithOtherTC
            // 
            resources.ApplyResources(this.lblstrWrn_TCSharingWithOtherTC, "lblstrWrn_TCSharingWithOtherTC");
            this.lblstrWrn_TCSharingWithOtherTC.Name = "lblstrWrn_TCSharingWithOtherTC";
            // 
            // lblstrWrn_TCSharingWithInternalTS
            // 
            resources.ApplyResources(this.lblstrWrn_TCSharingWithInternalTS, "lblstrWrn_TCSharingWithInternalTS");
            this.lblstrWrn_TCSharingWithInternalTS.Name = "lblstrWrn_TCSharingWithInternalTS";
            // 
            // lblstrWrn_TCSharingWithGenlockedTS
            // 
            resources.ApplyResources(this.lblstrWrn_TCSharingWithGenlockedTS, "lblstrWrn_TCSharingWithGenlockedTS");
            this.lblstrWrn_TCSharingWithGenlockedTS.Name = "lblstrWrn_TCSharingWithGenlockedTS";
            // 
            // lblstrWrn_TSSharingWithOtherTC
            // 
            resources.ApplyResources(this.lblstrWrn_TSSharingWithOtherTC, "lblstrWrn_TSSharingWithOtherTC");
            this.lblstrWrn_TSSharingWithOtherTC.Name = "lblstrWrn_TSSharingWithOtherTC";
            // 
            // pbWarningIcon
            // 
            resources.ApplyResources(this.pbWarningIcon, "pbWarningIcon");
            this.pbWarningIcon.Name = "pbWarningIcon";
            this.pbWarningIcon.TabStop = false;
            // 
            // StringHolder
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pbWarningIcon);
            this.Controls.Add(this.lblstrWrn_TSSharingWithOtherTC);
            this.Controls.Add(this.lblstrWrn_TCSharingWithGenlockedTS);
            this.Controls.Add(this.lblstrWrn_TCSharingWithInternalTS);
            this.Controls.Add(this.lblstrWrn_TCSharingWithOtherTC);
            this.Controls.Add(this.lblstrLVColumn_DisplayGroup);
            this.Controls.Add(this.lblstrtooltipLVNotCompatibleWithTopology);
            this.Controls.Add(this.lblstrWebsiteLabel);
            this.Controls.Add(this.lblstrScanRateCoef_1);
            this.Controls.Add(this.lblstrScanRateCoef_4_div_5);
            this.Controls.Add(this.lblstrScanRateCoef_5_div_4);
            this.Controls.Add(this.lblstrScanRateCoef_1_div_2);
            this.Controls.Add(this.lblstrScanRateCoef_2_div_1);
            this.Controls.Add(this.lblstrScanRateCoef_2_div_5);
            this.Controls.Add(this.lblstrScanRateCoef_2_div_3);
            this.Controls.Add(this.lblstrScanRateCoef_3_div_2);
            this.Controls.Add(this.lblstrScanRateCoef_5_div_2);
            this.Controls.Add(this.lblstrtooltipLEDFlashingGreen);
            this.Controls.Add(this.lblstrtooltipLVNoAvailableTimingSignal);
            this.Controls.Add(this.lblstrSignalTypeAnalog);
            this.Controls.Add(this.lblstrLVColumn_State);
            this.Controls.Add(this.lblstrLVColumn_VSync);
            this.Controls.Add(this.lblstrLVColumn_Display);
            this.Controls.Add(this.lblstrSignalType720i);
            this.Controls.Add(this.lblstrSignalSource_FreeRun);
            this.Controls.Add(this.lblstrSignalSource_TS);
            this.Controls.Add(this.pbEmpty);
            this.Controls.Add(this.lblstrScanRateCoef_1_div_3);
            this.Controls.Add(this.lblstrScanRateCoef_4_div_1);
            this.Controls.Add(this.lblstrScanRateCoef_1_div_5);
            this.Controls.Add(this.lblstrScanRateCoef_5_div_1);
            this.Controls.Add(this.lblstrScanRateCoef_3_div_1);
            this.Controls.Add(this.lblstrScanRateCoef_1_div_4);
            this.Controls.Add(this.lblstrtooltipLEDRed);
            this.Controls.Add(this.lblstrtooltipLEDYellow);
            this.Controls.Add(this.lblstrtooltipLEDGreen);
            this.Controls.Add(this.lblstrtooltipLEDUndefined);
            this.Controls.Add(this.lblstrtooltipLEDNoLight);
            this.Controls.Add(this.lblstrPortState_NoSignal);
            this.Controls.Add(this.lblstrPortState_Forward);
            this.Controls.Add(this.lblstrSignalTypeUndefined);
            this.Controls.Add(this.lblstrSignalType1080p);
            this.Controls.Add(this.lblstrSignalTypeSDI);
            this.Controls.Add(this.lblstrSignalType1080i);
            this.Controls.Add(this.lblstrSignalType480p);
            this.Controls.Add(this.lblstrSignalType576i);
            this.Controls.Add(this.lblstrSignalType480i);
            this.Controls.Add(this.lblstrSignalTypeTTL);
            this.Controls.Add(this.lblstrSignalType720p);
            this.Controls.Add(this.lblstrSignalType576p);
            this.Controls.Add(this.lblstrtooltipLVNoFreeGLSConnector);
            this.Controls.Add(this.lblstrtooltipLVGPUNotConnected);
            this.Controls.Add(this.lblstrNotSupportNoModule);
            this.Controls.Add(this.lblstrUnitHz);
            this.Controls.Add(this.lblstrPortType_RJ45_2);
            this.Controls.Add(this.lblstrPortType_RJ45_1);
            this.Controls.Add(this.lblstrPortType_BNC);
            this.Controls.Add(this.lblstrPortState_Output);
            this.Controls.Add(this.lblstrPortState_Input);
            this.Controls.Add(this.lblstrPortState_Idle);
            this.Controls.Add(this.lblstrPortState_NoCable);
            this.Controls.Add(this.lblstrUndefined);
            this.Controls.Add(this.lblstrTS_None);
            this.Controls.Add(this.lblstrTE_Both);
            this.Controls.Add(this.lblstrTE_Falling);
            this.Controls.Add(this.lblstrTE_Rising);
            this.Controls.Add(this.lblstrTSP_RJ45_2);
            this.Controls.Add(this.lblstrTSP_RJ45_1);
            this.Controls.Add(this.lblstrTSP_TimingServer);
            this.Controls.Add(this.lblstrTSP_HouseSync);
            this.Controls.Add(this.lblstrTSP_HouseSyncG);
            this.Controls.Add(this.lblstrTSP_Internal);
            this.Controls.Add(this.lblstrtooltipDetectSyncModule);
            this.Controls.Add(this.lblstrNotSupportMultiModule);
            this.Controls.Add(this.pbStateNotSynced);
            this.Controls.Add(this.pbStateSynced);
            this.Controls.Add(this.pbLEDUndefined);
            this.Controls.Add(this.pbConnectorDisplay);
            this.Controls.Add(this.pbConnectorBNC);
            this.Controls.Add(this.pbConnectorRJ2);
            this.Controls.Add(this.pbConnectorRJ1);
            this.Controls.Add(this.pbLEDNoLight);
            this.Controls.Add(this.pbLEDRed);
            this.Controls.Add(this.pbLEDYellow);
            this.Controls.Add(this.pbLEDGreen);
            this.Controls.Add(this.pbIconTV);
            this.Controls.Add(this.pbIconNotebook);
            this.Controls.Add(this.pbIconIntegratedLCD);
            this.Controls.Add(this.pbIconHDTV);
            this.Controls.Add(this.pbIconDFP);
            this.Controls.Add(this.pbIconCRT);
            this.Controls.Add(this.lblstrtooltipConfigApplyToAll);
            this.Controls.Add(this.lblstrtooltipConfigSyncDelay);
            this.Controls.Add(this.lblstrtooltipConfigScanRateCoef);
            this.Controls.Add(this.lblstrtooltipConfigTriggeringEdge);
            this.Controls.Add(this.lblstrtooltipConfigSampleRate);
            this.Controls.Add(this.lblstrtooltipConfigSyncToField1);
            this.Controls.Add(this.lblstrtooltipConfigSignalType);
            this.Controls.Add(this.lblstrDlgTitleConfigClient);
            this.Controls.Add(this.lblstrDlgTitleConfigServer);
            this.Controls.Add(this.lblstrtooltipChooseTimingSignalSource);
            this.Controls.Add(this.lblstrtooltipSelectTimingServer);
            this.Controls.Add(this.lblstrtooltipRefreshStatus);
            this.Controls.Add(this.lblstrtooltipIdentifyClient);
            this.Controls.Add(this.lblstrtooltipConfigureClient);
            this.Controls.Add(this.lblstrtooltipConfigureServer);
            this.Controls.Add(this.lblstrtooltipDetectClient);
            this.Name = "StringHolder";
            ((ISupportInitialize)(this.pbIconCRT)).EndInit();
            ((ISupportInitialize)(this.pbIconDFP)).EndInit();
            ((ISupportInitialize)(this.pbIconHDTV)).EndInit();
            ((ISupportInitialize)(this.pbIconTV)).EndInit();
            ((ISupportInitialize)(this.pbIconNotebook)).EndInit();
            ((ISupportInitialize)(this.pbIconIntegratedLCD)).EndInit();
            ((ISupportInitialize)(this.pbLEDRed)).EndInit();
            ((ISupportInitialize)(this.pbLEDYellow)).EndInit();
            ((ISupportInitialize)(this.pbLEDGreen)).EndInit();
            ((ISupportInitialize)(this.pbLEDNoLight)).EndInit();
            ((ISupportInitialize)(this.pbConnectorDisplay)).EndInit();
            ((ISupportInitialize)(this.pbConnectorBNC)).EndInit();
            ((ISupportInitialize)(this.pbConnectorRJ2)).EndInit();
            ((ISupportInitialize)(this.pbConnectorRJ1)).EndInit();
            ((ISupportInitialize)(this.pbLEDUndefined)).EndInit();
            ((ISupportInitialize)(this.pbStateNotSynced)).EndInit();
            ((ISupportInitialize)(this.pbStateSynced)).EndInit();
            ((ISupportInitialize)(this.pbEmpty)).EndInit();
            ((ISupportInitialize)(this.pbWarningIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Component Designer generated code
    }
}
