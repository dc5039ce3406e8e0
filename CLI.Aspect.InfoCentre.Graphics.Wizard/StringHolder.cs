/*
 * Builds a Windows Forms user control that holds a fixed set of labels and two picture boxes, and
 * fills none of them with data itself. InitializeComponent creates each child, names it and gives
 * it properties from the control's compiled resources, looked up by that child's name. The
 * constructor then hands the finished control to ResourceManager.ApplyResources from the
 * foundation namespace. The children are internal fields, so other code in the same assembly can
 * reach each one directly.
 */
namespace VELVIVEX.CLI.Aspect.InfoCentre.Graphics.Wizard {
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using VELVIVEX.ResourceManagement.Foundation.Private;

    /// <summary>
    /// Sealed, so no subclass can add to or reorder the children that InitializeComponent builds.
    /// </summary>
    public sealed class StringHolder : UserControl {
		/// <summary>
		/// Every field from here down is assigned exactly once, in InitializeComponent, so each
		/// reads as null until the constructor has made that call.
		/// </summary>
		internal System.Windows.Forms.Label lblSystemInformationButtonToolTip;
		internal System.Windows.Forms.PictureBox pbMenuIcon;
		internal System.Windows.Forms.Label lblstrInfoCentreGphHardwareTitle;
		internal System.Windows.Forms.Label lblstrInfoCentreGphSoftwareTitle;
		internal System.Windows.Forms.Label lblstrInfoCentreGphHardwareMenu;
		internal System.Windows.Forms.Label lblstrInfoCentreT550ProDriverVersion;
		internal System.Windows.Forms.Label lblstrInfoCentreTVWonderVEDriverVersion;
		internal System.Windows.Forms.Label lblstrInfoCentreRemoteWonderDriverIIVersion;
		internal System.Windows.Forms.Label lblstrInfoCentreRemoteWonderDriverVersion;
		internal System.Windows.Forms.Label lblstrInfoCentreTVWonderProDriverVersion;
		internal System.Windows.Forms.Label lblstrInfoCentreUSB2DriverVersion;
		internal System.Windows.Forms.Label lblstrInfoCentreHDTVDriverVersion;
		internal System.Windows.Forms.Label lblstrInfoCentreeHomeDriverVersion;
		internal System.Windows.Forms.Label lblstrInfoCentreViVoDriverVersion;
		internal System.Windows.Forms.Label lblstrInfoCentreGphSoftwareMenu;
		internal System.Windows.Forms.Label lblstrInfoCentreSysSoftware;
		internal System.Windows.Forms.Label lblstrInfoCentreSysHardware;
		internal System.Windows.Forms.Label lblunavailableValue;
		internal System.Windows.Forms.Label lblstrAboutLabelSearchString;
		internal System.Windows.Forms.Label lblstrInfoCentreCCCVersion;
		internal System.Windows.Forms.Label lblstrInfoCentreOGLVersion;
		internal System.Windows.Forms.Label lblstrInfoCentreD3DVersion;
		internal System.Windows.Forms.Label lblstrInfoCentre2DDriverFilePath;
		internal System.Windows.Forms.Label lblstrInfoCentre2DDriverVersion;
		internal System.Windows.Forms.Label lblstrInfoCentreProvider;
		internal System.Windows.Forms.Label lblstrInfoCentreCatalystVersion;
		internal System.Windows.Forms.Label lblstrInfoCentreDriverPackVersion;
		internal System.Windows.Forms.Label lblstrInfoCentrePrimaryDisplay;
		internal System.Windows.Forms.Label lblstrInfoCentreMemoryClock;
		internal System.Windows.Forms.Label lblstrInfoCentreCoreClock;
		internal System.Windows.Forms.Label lblstrInfoCentreMemoryType;
		internal System.Windows.Forms.Label lblstrInfoCentreMemorySize;
		internal System.Windows.Forms.Label lblstrInfoCentreBIOSPartNumber;
		internal System.Windows.Forms.Label lblstrInfoCentreCurrentBusSetting;
		internal System.Windows.Forms.Label lblstrInfoCentreBusType;
		internal System.Windows.Forms.Label lblstrInfoCentreVendorID;
		internal System.Windows.Forms.Label lblstrInfoCentreDeviceID;
		internal System.Windows.Forms.Label lblstrInfoCentreSubSystemVendorID;
		internal System.Windows.Forms.Label lblstrInfoCentreSubSystemID;
		internal System.Windows.Forms.Label lblstrInfoCentreASIC;
		internal System.Windows.Forms.Label lblstrInfoCentreGraphicsCardManufacturer;
		internal System.Windows.Forms.Label lblstrInfoCentreDriverCaps;
		internal System.Windows.Forms.Label lblstrInfoCentreHardwareAccSetting;
		internal System.Windows.Forms.Label lblstrInfoCentreDirectXVersion;
		internal System.Windows.Forms.Label lblstrInfoCentreWinVersion;
		internal System.Windows.Forms.Label lblstrInfoValueNo;
		internal System.Windows.Forms.Label lblstrInfoValueYes;
		internal System.Windows.Forms.Label lblstrInfoCentreRAM;
		internal System.Windows.Forms.Label lblstrInfoCentreDualCPU;
		internal System.Windows.Forms.Label lblstrInfoCentreSBDriversDate;
		internal System.Windows.Forms.Label lblstrInfoCentreSBDriversVersion;
		internal System.Windows.Forms.Label lblstrInfoCentreSBRevision;
		internal System.Windows.Forms.Label lblstrInfoCentreSBDeviceID;
		internal System.Windows.Forms.Label lblstrInfoCentreSBVendorID;
		internal System.Windows.Forms.Label lblstrInfoCentreNBDriversDate;
		internal System.Windows.Forms.Label lblstrInfoCentreNBDriversVersion;
		internal System.Windows.Forms.Label lblstrInfoCentreNBRevision;
		internal System.Windows.Forms.Label lblstrInfoCentreNBDeviceID;
		internal System.Windows.Forms.Label lblstrInfoCentreNBVendorID;
		internal System.Windows.Forms.Label lblstrInfoCentreRDTSC;
		internal System.Windows.Forms.Label lblstrInfoCentreBIOSDate;
		internal System.Windows.Forms.Label lblstrInfoCentreBIOSVersion;
		internal System.Windows.Forms.Label lblstrInfoCentreIRQTable;
		internal System.Windows.Forms.Label lblstrInfoCentreCPUSpeed;
		internal System.Windows.Forms.Label lblstrInfoCentreCPUType;
		internal System.Windows.Forms.Label lblstrPoweredByPRIRETIA;
		internal System.Windows.Forms.Label lblIDS_GCM_NONATI;
		internal System.Windows.Forms.Label lblstrBuiltByPRIRETIA;
		internal System.Windows.Forms.Label lblstrWizardAssemblyName;
		internal System.Windows.Forms.Label lblInformationCentreTitleMenu;
		internal System.Windows.Forms.Label lblstrInfoCentreStep1Bold;
		internal System.Windows.Forms.Label lblstrInfoCentreStep1Desc;
		internal System.Windows.Forms.Label lblInformationCentreTitleSubMenu;
		internal System.Windows.Forms.Label lblInformationCentreTitleDesc;
		internal System.Windows.Forms.Label lblstrInfoCentreViVoSPDriverVersion;
		internal System.Windows.Forms.Label lblstrInfoCentreViVoNSPDriverVersion;
		internal System.Windows.Forms.Label lblstrInfoCentreT200ViVoDriverVersion;
        internal System.Windows.Forms.Label lblstrDashboardAssemblyName;
        /// <summary>
        /// Its white BackColor is set before its resources are applied, so a BackColor entry in
        /// those resources, if present, takes precedence.
        /// </summary>
        internal System.Windows.Forms.PictureBox pbStepBanner;
		/// <summary>
		/// Container for components the control owns; Dispose releases it only when it is not null.
		/// </summary>
		private System.ComponentModel.Container components;
        internal System.Windows.Forms.Label lblstrLinkedAd;
        internal System.Windows.Forms.Label lblstrDisabledAd;
        internal System.Windows.Forms.Label lblstrEnabledAd;
        internal System.Windows.Forms.Label lblstrPrimaryAd;
        internal System.Windows.Forms.Label lblstrInfoCentreMaximumSystemCapability;
        internal System.Windows.Forms.Label lblstrInfoCentreTotalMemoryBandwidth;
        internal System.Windows.Forms.Label lblstrInfoCentreMHz;
        internal System.Windows.Forms.Label lblstrInfoCentreMB;
        internal System.Windows.Forms.Label lblstrInfoCentreGBytePerS;
        internal System.Windows.Forms.Label lblstrInfoCentreCCCProVersion;

		/// <summary>
		/// The order matters: ResourceManager.ApplyResources runs only after InitializeComponent
		/// has built, configured and added every child, so it sees the complete control tree.
		/// </summary>
		public StringHolder() {
			InitializeComponent();	

			ResourceManager.ApplyResources(this);
		}

		/// <summary>
		/// The container is disposed only on the disposing_ path, which keeps finalizer-time
		/// cleanup from touching other managed objects. base.Dispose runs in both cases, and on the
		/// disposing path it also disposes the child controls held in Controls.
		/// </summary>
		protected override void Dispose( bool disposing_ ) {
			if( disposing_ )
				if( components != null )
					components.Dispose();

			base.Dispose( disposing_ );
		}

		private void lblstrInfoCentreBIOSVersion_Click(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Creates every child first, then opens BeginInit on both picture boxes and suspends
		/// layout so that setting properties triggers no layout passes. Each child's resource key
		/// string must match its entry in the resources, so renaming a field without that key drops
		/// its text and placement. Children are added to Controls in a fixed order, which sets
		/// their z-order: earlier ones sit in front. The "$this" resources are applied to the
		/// control itself after the children are added. EndInit then closes the picture boxes, and
		/// ResumeLayout(false) lifts the suspension without forcing an immediate layout.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringHolder));
			this.lblInformationCentreTitleMenu = new System.Windows.Forms.Label();
			this.lblSystemInformationButtonToolTip = new System.Windows.Forms.Label();
			this.pbMenuIcon = new System.Windows.Forms.PictureBox();
			this.lblstrInfoCentreGphHardwareTitle = new System.Windows.Forms.Label();
			this.lblstrInfoCentreGphSoftwareTitle = new System.Windows.Forms.Label();
			this.lblstrInfoCentreGphHardwareMenu = new System.Windows.Forms.Label();
			this.lblstrInfoCentreT550ProDriverVersion = new System.Windows.Forms.Label();
			this.lblstrInfoCentreTVWonderVEDriverVersion = new System.Windows.Forms.Label();
			this.lblstrInfoCentreRemoteWonderDriverIIVersion = new System.Windows.Forms.Label();
			this.lblstrInfoCentreRemoteWonderDriverVersion = new System.Windows.Forms.Label();
			this.lblstrInfoCentreTVWonderProDriverVersion = new System.Windows.Forms.Label();
			this.lblstrInfoCentreUSB2DriverVersion = new System.Windows.Forms.Label();
			this.lblstrInfoCentreHDTVDriverVersion = new System.Windows.Forms.Label();
			this.lblstrInfoCentreeHomeDriverVersion = new System.Windows.Forms.Label();
			this.lblstrInfoCentreViVoDriverVersion = new System.Windows.Forms.Label();
			this.lblstrInfoCentreGphSoftwareMenu = new System.Windows.Forms.Label();
			this.lblstrInfoCentreSysSoftware = new System.Windows.Forms.Label();
			this.lblstrInfoCentreSysHardware = new System.Windows.Forms.Label();
			this.lblunavailableValue = new System.Windows.Forms.Label();
			this.lblstrAboutLabelSearchString = new System.Windows.Forms.Label();
			this.lblstrWizardAssemblyName = new System.Windows.Forms.Label();
			this.lblstrInfoCentreCCCVersion = new System.Windows.Forms.Label();
			this.lblstrInfoCentreOGLVersion = new System.Windows.Forms.Label();
			this.lblstrInfoCentreD3DVersion = new System.Windows.Forms.Label();
			this.lblstrInfoCentre2DDriverFilePath = new System.Windows.Forms.Label();
			this.lblstrInfoCentre2DDriverVersion = new System.Windows.Forms.Label();
			this.lblstrInfoCentreProvider = new System.Windows.Forms.Label();
			this.lblstrInfoCentreCatalystVersion = new System.Windows.Forms.Label();
			this.lblstrInfoCentreDriverPackVersion = new System.Windows.Forms.Label();
			this.lblstrInfoCentrePrimaryDisplay = new System.Windows.Forms.Label();
			this.lblstrInfoCentreMemoryClock = new System.Windows.Forms.Label();
			this.lblstrInfoCentreCoreClock = new System.Windows.Forms.Label();
			this.lblstrInfoCentreMemoryType = new System.Windows.Forms.Label();
			this.lblstrInfoCentreMemorySize = new System.Windows.Forms.Label();
			this.lblstrInfoCentreBIOSPartNumber = new System.Windows.Forms.Label();
			this.lblstrInfoCentreCurrentBusSetting = new System.Windows.Forms.Label();
			this.lblstrInfoCentreBusType = new System.Windows.Forms.Label();
			this.lblstrInfoCentreVendorID = new System.Windows.Forms.Label();
			this.lblstrInfoCentreDeviceID = new System.Windows.Forms.Label();
			this.lblstrInfoCentreSubSystemVendorID = new System.Windows.Forms.Label();
			this.lblstrInfoCentreSubSystemID = new System.Windows.Forms.Label();
			this.lblstrInfoCentreASIC = new System.Windows.Forms.Label();
			this.lblstrInfoCentreGraphicsCardManufacturer = new System.Windows.Forms.Label();
			this.lblstrInfoCentreDriverCaps = new System.Windows.Forms.Label();
			this.lblstrInfoCentreHardwareAccSetting = new System.Windows.Forms.Label();
			this.lblstrInfoCentreDirectXVersion = new System.Windows.Forms.Label();
			this.lblstrInfoCentreWinVersion = new System.Windows.Forms.Label();
			this.lblstrInfoValueNo = new System.Windows.Forms.Label();
			this.lblstrInfoValueYes = new System.Windows.Forms.Label();
			this.lblstrInfoCentreRAM = new System.Windows.Forms.Label();
			this.lblstrInfoCentreDualCPU = new System.Windows.Forms.Label();
			this.lblstrInfoCentreSBDriversDate = new System.Windows.Forms.Label();
			this.lblstrInfoCentreSBDriversVersion = new System.Windows.Forms.Label();
			this.lblstrInfoCentreSBRevision = new System.Windows.Forms.Label();
			this.lblstrInfoCentreSBDeviceID = new System.Windows.Forms.Label();
			this.lblstrInfoCentreSBVendorID = new System.Windows.Forms.Label();
			this.lblstrInfoCentreNBDriversDate = new System.Windows.Forms.Label();
			this.lblstrInfoCentreNBDriversVersion = new System.Windows.Forms.Label();
			this.lblstrInfoCentreNBRevision = new System.Windows.Forms.Label();
			this.lblstrInfoCentreNBDeviceID = new System.Windows.Forms.Label();
			this.lblstrInfoCentreNBVendorID = new System.Windows.Forms.Label();
			this.lblstrInfoCentreRDTSC = new System.Windows.Forms.Label();
			this.lblstrInfoCentreBIOSDate = new System.Windows.Forms.Label();
			this.lblstrInfoCentreBIOSVersion = new System.Windows.Forms.Label();
			this.lblstrInfoCentreIRQTable = new System.Windows.Forms.Label();
			this.lblstrInfoCentreCPUSpeed = new System.Windows.Forms.Label();
			this.lblstrInfoCentreCPUType = new System.Windows.Forms.Label();
			this.lblstrPoweredByPRIRETIA = new System.Windows.Forms.Label();
			this.lblIDS_GCM_NONATI = new System.Windows.Forms.Label();
			this.lblstrBuiltByPRIRETIA = new System.Windows.Forms.Label();
			this.lblstrInfoCentreStep1Bold = new System.Windows.Forms.Label();
			this.lblstrInfoCentreStep1Desc = new System.Windows.Forms.Label();
			this.lblInformationCentreTitleSubMenu = new System.Windows.Forms.Label();
			this.lblInformationCentreTitleDesc = new System.Windows.Forms.Label();
			this.lblstrInfoCentreViVoSPDriverVersion = new System.Windows.Forms.Label();
			this.lblstrInfoCentreViVoNSPDriverVersion = new System.Windows.Forms.Label();
			this.lblstrInfoCentreT200ViVoDriverVersion = new System.Windows.Forms.Label();
            this.lblstrDashboardAssemblyName = new System.Windows.Forms.Label();
            this.pbStepBanner = new System.Windows.Forms.PictureBox();
            this.lblstrLinkedAd = new System.Windows.Forms.Label();
            this.lblstrDisabledAd = new System.Windows.Forms.Label();
            this.lblstrEnabledAd = new System.Windows.Forms.Label();
            this.lblstrPrimaryAd = new System.Windows.Forms.Label();
            this.lblstrInfoCentreMaximumSystemCapability = new System.Windows.Forms.Label();
            this.lblstrInfoCentreTotalMemoryBandwidth = new System.Windows.Forms.Label();
            this.lblstrInfoCentreMHz = new System.Windows.Forms.Label();
            this.lblstrInfoCentreMB = new System.Windows.Forms.Label();
            this.lblstrInfoCentreGBytePerS = new System.Windows.Forms.Label();
            this.lblstrInfoCentreCCCProVersion = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbMenuIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStepBanner)).BeginInit();
            this.SuspendLayout();
            // 
            // lblInformationCentreTitleMenu
            // 
            resources.ApplyResources(this.lblInformationCentreTitleMenu, "lblInformationCentreTitleMenu");
            this.lblInformationCentreTitleMenu.Name = "lblInformationCentreTitleMenu";
            // 
            // lblSystemInformationButtonToolTip
            // 
            resources.ApplyResources(this.lblSystemInformationButtonToolTip, "lblSystemInformationButtonToolTip");
            this.lblSystemInformationButtonToolTip.Name = "lblSystemInformationButtonToolTip";
            // 
            // pbMenuIcon
            // 
            resources.ApplyResources(this.pbMenuIcon, "pbMenuIcon");
            this.pbMenuIcon.Name = "pbMenuIcon";
            this.pbMenuIcon.TabStop = false;
            // 
            // lblstrInfoCentreGphHardwareTitle
            // 
            resources.ApplyResources(this.lblstrInfoCentreGphHardwareTitle, "lblstrInfoCentreGphHardwareTitle");
            this.lblstrInfoCentreGphHardwareTitle.Name = "lblstrInfoCentreGphHardwareTitle";
            // 
            // lblstrInfoCentreGphSoftwareTitle
            // 
            resources.ApplyResources(this.lblstrInfoCentreGphSoftwareTitle, "lblstrInfoCentreGphSoftwareTitle");
            this.lblstrInfoCentreGphSoftwareTitle.Name = "lblstrInfoCentreGphSoftwareTitle";
            // 
            // lblstrInfoCentreGphHardwareMenu
            // 
            resources.ApplyResources(this.lblstrInfoCentreGphHardwareMenu, "lblstrInfoCentreGphHardwareMenu");
            this.lblstrInfoCentreGphHardwareMenu.Name = "lblstrInfoCentreGphHardwareMenu";
            // 
            // lblstrInfoCentreT550ProDriverVersion
            // 
            resources.ApplyResources(this.lblstrInfoCentreT550ProDriverVersion, "lblstrInfoCentreT550ProDriverVersion");
            this.lblstrInfoCentreT550ProDriverVersion.Name = "lblstrInfoCentreT550ProDriverVersion";
            // 
            // lblstrInfoCentreTVWonderVEDriverVersion
            // 
            resources.ApplyResources(this.lblstrInfoCentreTVWonderVEDriverVersion, "lblstrInfoCentreTVWonderVEDriverVersion");
            this.lblstrInfoCentreTVWonderVEDriverVersion.Name = "lblstrInfoCentreTVWonderVEDriverVersion";
            // 
            // lblstrInfoCentreRemoteWonderDriverIIVersion
            // 
            resources.ApplyResources(this.lblstrInfoCentreRemoteWonderDriverIIVersion, "lblstrInfoCentreRemoteWonderDriverIIVersion");
            this.lblstrInfoCentreRemoteWonderDriverIIVersion.Name = "lblstrInfoCentreRemoteWonderDriverIIVersion";
            // 
            // lblstrInfoCentreRemoteWonderDriverVersion
            // 
            resources.ApplyResources(this.lblstrInfoCentreRemoteWonderDriverVersion, "lblstrInfoCentreRemoteWonderDriverVersion");
            this.lblstrInfoCentreRemoteWonderDriverVersion.Name = "lblstrInfoCentreRemoteWonderDriverVersion";
            // 
            // lblstrInfoCentreTVWonderProDriverVersion
            // 
            resources.ApplyResources(this.lblstrInfoCentreTVWonderProDriverVersion, "lblstrInfoCentreTVWonderProDriverVersion");
            this.lblstrInfoCentreTVWonderProDriverVersion.Name = "lblstrInfoCentreTVWonderProDriverVersion";
            // 
            // lblstrInfoCentreUSB2DriverVersion
            // 
            resources.ApplyResources(this.lblstrInfoCentreUSB2DriverVersion, "lblstrInfoCentreUSB2DriverVersion");
            this.lblstrInfoCentreUSB2DriverVersion.Name = "lblstrInfoCentreUSB2DriverVersion";
            // 
            // lblstrInfoCentreHDTVDriverVersion
            // 
            resources.ApplyResources(this.lblstrInfoCentreHDTVDriverVersion, "lblstrInfoCentreHDTVDriverVersion");
            this.lblstrInfoCentreHDTVDriverVersion.Name = "lblstrInfoCentreHDTVDriverVersion";
            // 
            // lblstrInfoCentreeHomeDriverVersion
            // 
            resources.ApplyResources(this.lblstrInfoCentreeHomeDriverVersion, "lblstrInfoCentreeHomeDriverVersion");
            this.lblstrInfoCentreeHomeDriverVersion.Name = "lblstrInfoCentreeHomeDriverVersion";
            // 
            // lblstrInfoCentreViVoDriverVersion
            // 
            resources.ApplyResources(this.lblstrInfoCentreViVoDriverVersion, "lblstrInfoCentreViVoDriverVersion");
            this.lblstrInfoCentreViVoDriverVersion.Name = "lblstrInfoCentreViVoDriverVersion";
            // 
            // lblstrInfoCentreGphSoftwareMenu
            // 
            resources.ApplyResources(this.lblstrInfoCentreGphSoftwareMenu, "lblstrInfoCentreGphSoftwareMenu");
            this.lblstrInfoCentreGphSoftwareMenu.Name = "lblstrInfoCentreGphSoftwareMenu";
            // 
            // lblstrInfoCentreSysSoftware
            // 
            resources.ApplyResources(this.lblstrInfoCentreSysSoftware, "lblstrInfoCentreSysSoftware");
            this.lblstrInfoCentreSysSoftware.Name = "lblstrInfoCentreSysSoftware";
            // 
            // lblstrInfoCentreSysHardware
            // 
            resources.ApplyResources(this.lblstrInfoCentreSysHardware, "lblstrInfoCentreSysHardware");
            this.lblstrInfoCentreSysHardware.Name = "lblstrInfoCentreSysHardware";
            // 
            // lblunavailableValue
            // 
            resources.ApplyResources(this.lblunavailableValue, "lblunavailableValue");
            this.lblunavailableValue.Name = "lblunavailableValue";
            // 
            // lblstrAboutLabelSearchString
            // 
            resources.ApplyResources(this.lblstrAboutLabelSearchString, "lblstrAboutLabelSearchString");
            this.lblstrAboutLabelSearchString.Name = "lblstrAboutLabelSearchString";
            // 
            // lblstrWizardAssemblyName
            // 
            resources.ApplyResources(this.lblstrWizardAssemblyName, "lblstrWizardAssemblyName");
            this.lblstrWizardAssemblyName.Name = "lblstrWizardAssemblyName";
            // 
            // lblstrInfoCentreCCCVersion
            // 
            resources.ApplyResources(this.lblstrInfoCentreCCCVersion, "lblstrInfoCentreCCCVersion");
            this.lblstrInfoCentreCCCVersion.Name = "lblstrInfoCentreCCCVersion";
            // 
            // lblstrInfoCentreOGLVersion
            // 
            resources.ApplyResources(this.lblstrInfoCentreOGLVersion, "lblstrInfoCentreOGLVersion");
            this.lblstrInfoCentreOGLVersion.Name = "lblstrInfoCentreOGLVersion";
            // 
            // lblstrInfoCentreD3DVersion
            // 
            resources.ApplyResources(this.lblstrInfoCentreD3DVersion, "lblstrInfoCentreD3DVersion");
            this.lblstrInfoCentreD3DVersion.Name = "lblstrInfoCentreD3DVersion";
            // 
            // lblstrInfoCentre2DDriverFilePath
            // 
            resources.ApplyResources(this.lblstrInfoCentre2DDriverFilePath, "lblstrInfoCentre2DDriverFilePath");
            this.lblstrInfoCentre2DDriverFilePath.Name = "lblstrInfoCentre2DDriverFilePath";
            // 
            // lblstrInfoCentre2DDriverVersion
            // 
            resources.ApplyResources(this.lblstrInfoCentre2DDriverVersion, "lblstrInfoCentre2DDriverVersion");
            this.lblstrInfoCentre2DDriverVersion.Name = "lblstrInfoCentre2DDriverVersion";
            // 
            // lblstrInfoCentreProvider
            // 
            resources.ApplyResources(this.lblstrInfoCentreProvider, "lblstrInfoCentreProvider");
            this.lblstrInfoCentreProvider.Name = "lblstrInfoCentreProvider";
            // 
            // lblstrInfoCentreCatalystVersion
            // 
            resources.ApplyResources(this.lblstrInfoCentreCatalystVersion, "lblstrInfoCentreCatalystVersion");
            this.lblstrInfoCentreCatalystVersion.Name = "lblstrInfoCentreCatalystVersion";
            // 
            // lblstrInfoCentreDriverPackVersion
            // 
            resources.ApplyResources(this.lblstrInfoCentreDriverPackVersion, "lblstrInfoCentreDriverPackVersion");
            this.lblstrInfoCentreDriverPackVersion.Name = "lblstrInfoCentreDriverPackVersion";
            // 
            // lblstrInfoCentrePrimaryDisplay
            // 
            resources.ApplyResources(this.lblstrInfoCentrePrimaryDisplay, "lblstrInfoCentrePrimaryDisplay");
            this.lblstrInfoCentrePrimaryDisplay.Name = "lblstrInfoCentrePrimaryDisplay";
            // 
            // lblstrInfoCentreMemoryClock
            // 
            resources.ApplyResources(this.lblstrInfoCentreMemoryClock, "lblstrInfoCentreMemoryClock");
            this.lblstrInfoCentreMemoryClock.Name = "lblstrInfoCentreMemoryClock";
            // 
            // lblstrInfoCentreCoreClock
            // 
            resources.ApplyResources(this.lblstrInfoCentreCoreClock, "lblstrInfoCentreCoreClock");
            this.lblstrInfoCentreCoreClock.Name = "lblstrInfoCentreCoreClock";
            // 
            // lblstrInfoCentreMemoryType
            // 
            resources.ApplyResources(this.lblstrInfoCentreMemoryType, "lblstrInfoCentreMemoryType");
            this.lblstrInfoCentreMemoryType.Name = "lblstrInfoCentreMemoryType";
            // 
            // lblstrInfoCentreMemorySize
            // 
            resources.ApplyResources(this.lblstrInfoCentreMemorySize, "lblstrInfoCentreMemorySize");
            this.lblstrInfoCentreMemorySize.Name = "lblstrInfoCentreMemorySize";
            // 
            // lblstrInfoCentreBIOSPartNumber
            // 
            resources.ApplyResources(this.lblstrInfoCentreBIOSPartNumber, "lblstrInfoCentreBIOSPartNumber");
            this.lblstrInfoCentreBIOSPartNumber.Name = "lblstrInfoCentreBIOSPartNumber";
            // 
            // lblstrInfoCentreCurrentBusSetting
            // 
            resources.ApplyResources(this.lblstrInfoCentreCurrentBusSetting, "lblstrInfoCentreCurrentBusSetting");
            this.lblstrInfoCentreCurrentBusSetting.Name = "lblstrInfoCentreCurrentBusSetting";
            // 
            // lblstrInfoCentreBusType
            // 
            resources.ApplyResources(this.lblstrInfoCentreBusType, "lblstrInfoCentreBusType");
            this.lblstrInfoCentreBusType.Name = "lblstrInfoCentreBusType";
            // 
            // lblstrInfoCentreVendorID
            // 
            resources.ApplyResources(this.lblstrInfoCentreVendorID, "lblstrInfoCentreVendorID");
            this.lblstrInfoCentreVendorID.Name = "lblstrInfoCentreVendorID";
            // 
            // lblstrInfoCentreDeviceID
            // 
            resources.ApplyResources(this.lblstrInfoCentreDeviceID, "lblstrInfoCentreDeviceID");
            this.lblstrInfoCentreDeviceID.Name = "lblstrInfoCentreDeviceID";
            // 
            // lblstrInfoCentreSubSystemVendorID
            // 
            resources.ApplyResources(this.lblstrInfoCentreSubSystemVendorID, "lblstrInfoCentreSubSystemVendorID");
            this.lblstrInfoCentreSubSystemVendorID.Name = "lblstrInfoCentreSubSystemVendorID";
            // 
            // lblstrInfoCentreSubSystemID
            // 
            resources.ApplyResources(this.lblstrInfoCentreSubSystemID, "lblstrInfoCentreSubSystemID");
            this.lblstrInfoCentreSubSystemID.Name = "lblstrInfoCentreSubSystemID";
            // 
            // lblstrInfoCentreASIC
            // 
            resources.ApplyResources(this.lblstrInfoCentreASIC, "lblstrInfoCentreASIC");
            this.lblstrInfoCentreASIC.Name = "lblstrInfoCentreASIC";
            // 
            // lblstrInfoCentreGraphicsCardManufacturer
            // 
            resources.ApplyResources(this.lblstrInfoCentreGraphicsCardManufacturer, "lblstrInfoCentreGraphicsCardManufacturer");
            this.lblstrInfoCentreGraphicsCardManufacturer.Name = "lblstrInfoCentreGraphicsCardManufacturer";
            // 
            // lblstrInfoCentreDriverCaps
            // 
            resources.ApplyResources(this.lblstrInfoCentreDriverCaps, "lblstrInfoCentreDriverCaps");
            this.lblstrInfoCentreDriverCaps.Name = "lblstrInfoCentreDriverCaps";
            // 
            // lblstrInfoCentreHardwareAccSetting
            // 
            resources.ApplyResources(this.lblstrInfoCentreHardwareAccSetting, "lblstrInfoCentreHardwareAccSetting");
            this.lblstrInfoCentreHardwareAccSetting.Name = "lblstrInfoCentreHardwareAccSetting";
            // 
            // lblstrInfoCentreDirectXVersion
            // 
            resources.ApplyResources(this.lblstrInfoCentreDirectXVersion, "lblstrInfoCentreDirectXVersion");
            this.lblstrInfoCentreDirectXVersion.Name = "lblstrInfoCentreDirectXVersion";
            // 
            // lblstrInfoCentreWinVersion
            // 
            resources.ApplyResources(this.lblstrInfoCentreWinVersion, "lblstrInfoCentreWinVersion");
            this.lblstrInfoCentreWinVersion.Name = "lblstrInfoCentreWinVersion";
            // 
            // lblstrInfoValueNo
            // 
            resources.ApplyResources(this.lblstrInfoValueNo, "lblstrInfoValueNo");
            this.lblstrInfoValueNo.Name = "lblstrInfoValueNo";
            // 
            // lblstrInfoValueYes
            // 
            resources.ApplyResources(this.lblstrInfoValueYes, "lblstrInfoValueYes");
            this.lblstrInfoValueYes.Name = "lblstrInfoValueYes";
            // 
            // lblstrInfoCentreRAM
            // 
            resources.ApplyResources(this.lblstrInfoCentreRAM, "lblstrInfoCentreRAM");
            this.lblstrInfoCentreRAM.Name = "lblstrInfoCentreRAM";
            // 
            // lblstrInfoCentreDualCPU
            // 
            resources.ApplyResources(this.lblstrInfoCentreDualCPU, "lblstrInfoCentreDualCPU");
            this.lblstrInfoCentreDualCPU.Name = "lblstrInfoCentreDualCPU";
            // 
            // lblstrInfoCentreSBDriversDate
            // 
            resources.ApplyResources(this.lblstrInfoCentreSBDriversDate, "lblstrInfoCentreSBDriversDate");
            this.lblstrInfoCentreSBDriversDate.Name = "lblstrInfoCentreSBDriversDate";
            // 
            // lblstrInfoCentreSBDriversVersion
            // 
            resources.ApplyResources(this.lblstrInfoCentreSBDriversVersion, "lblstrInfoCentreSBDriversVersion");
            this.lblstrInfoCentreSBDriversVersion.Name = "lblstrInfoCentreSBDriversVersion";
            // 
            // lblstrInfoCentreSBRevision
            // 
            resources.ApplyResources(this.lblstrInfoCentreSBRevision, "lblstrInfoCentreSBRevision");
            this.lblstrInfoCentreSBRevision.Name = "lblstrInfoCentreSBRevision";
            // 
            // lblstrInfoCentreSBDeviceID
            // 
            resources.ApplyResources(this.lblstrInfoCentreSBDeviceID, "lblstrInfoCentreSBDeviceID");
            this.lblstrInfoCentreSBDeviceID.Name = "lblstrInfoCentreSBDeviceID";
            // 
            // lblstrInfoCentreSBVendorID
            // 
            resources.ApplyResources(this.lblstrInfoCentreSBVendorID, "lblstrInfoCentreSBVendorID");
            this.lblstrInfoCentreSBVendorID.Name = "lblstrInfoCentreSBVendorID";
            // 
            // lblstrInfoCentreNBDriversDate
            // 
            resources.ApplyResources(this.lblstrInfoCentreNBDriversDate, "lblstrInfoCentreNBDriversDate");
            this.lblstrInfoCentreNBDriversDate.Name = "lblstrInfoCentreNBDriversDate";
            // 
            // lblstrInfoCentreNBDriversVersion
            // 
            resources.ApplyResources(this.lblstrInfoCentreNBDriversVersion, "lblstrInfoCentreNBDriversVersion");
            this.lblstrInfoCentreNBDriversVersion.Name = "lblstrInfoCentreNBDriversVersion";
            // 
            // lblstrInfoCentreNBRevision
            // 
            resources.ApplyResources(this.lblstrInfoCentreNBRevision, "lblstrInfoCentreNBRevision");
            this.lblstrInfoCentreNBRevision.Name = "lblstrInfoCentreNBRevision";
            // 
            // lblstrInfoCentreNBDeviceID
            // 
            resources.ApplyResources(this.lblstrInfoCentreNBDeviceID, "lblstrInfoCentreNBDeviceID");
            this.lblstrInfoCentreNBDeviceID.Name = "lblstrInfoCentreNBDeviceID";
            // 
            // lblstrInfoCentreNBVendorID
            // 
            resources.ApplyResources(this.lblstrInfoCentreNBVendorID, "lblstrInfoCentreNBVendorID");
            this.lblstrInfoCentreNBVendorID.Name = "lblstrInfoCentreNBVendorID";
            // 
            // lblstrInfoCentreRDTSC
            // 
            resources.ApplyResources(this.lblstrInfoCentreRDTSC, "lblstrInfoCentreRDTSC");
            this.lblstrInfoCentreRDTSC.Name = "lblstrInfoCentreRDTSC";
            // 
            // lblstrInfoCentreBIOSDate
            // 
            resources.ApplyResources(this.lblstrInfoCentreBIOSDate, "lblstrInfoCentreBIOSDate");
            this.lblstrInfoCentreBIOSDate.Name = "lblstrInfoCentreBIOSDate";
            // 
            // lblstrInfoCentreBIOSVersion
            // 
            resources.ApplyResources(this.lblstrInfoCentreBIOSVersion, "lblstrInfoCentreBIOSVersion");
            this.lblstrInfoCentreBIOSVersion.Name = "lblstrInfoCentreBIOSVersion";
            this.lblstrInfoCentreBIOSVersion.Click += new System.EventHandler(this.lblstrInfoCentreBIOSVersion_Click);
            // 
            // lblstrInfoCentreIRQTable
            // 
            resources.ApplyResources(this.lblstrInfoCentreIRQTable, "lblstrInfoCentreIRQTable");
            this.lblstrInfoCentreIRQTable.Name = "lblstrInfoCentreIRQTable";
            // 
            // lblstrInfoCentreCPUSpeed
            // 
            resources.ApplyResources(this.lblstrInfoCentreCPUSpeed, "lblstrInfoCentreCPUSpeed");
            this.lblstrInfoCentreCPUSpeed.Name = "lblstrInfoCentreCPUSpeed";
            // 
            // lblstrInfoCentreCPUType
            // 
            resources.ApplyResources(this.lblstrInfoCentreCPUType, "lblstrInfoCentreCPUType");
            this.lblstrInfoCentreCPUType.Name = "lblstrInfoCentreCPUType";
            // 
            // lblstrPoweredByPRIRETIA
            // 
            resources.ApplyResources(this.lblstrPoweredByPRIRETIA, "lblstrPoweredByPRIRETIA");
            this.lblstrPoweredByPRIRETIA.Name = "lblstrPoweredByPRIRETIA";
            // 
            // lblIDS_GCM_NONATI
            // 
            resources.ApplyResources(this.lblIDS_GCM_NONATI, "lblIDS_GCM_NONATI");
            this.lblIDS_GCM_NONATI.Name = "lblIDS_GCM_NONATI";
            // 
            // lblstrBuiltByPRIRETIA
            // 
            resources.ApplyResources(this.lblstrBuiltByPRIRETIA, "lblstrBuiltByPRIRETIA");
            this.lblstrBuiltByPRIRETIA.Name = "lblstrBuiltByPRIRETIA";
            // 
            // lblstrInfoCentreStep1Bold
            // 
            resources.ApplyResources(this.lblstrInfoCentreStep1Bold, "lblstrInfoCentreStep1Bold");
            this.lblstrInfoCentreStep1Bold.Name = "lblstrInfoCentreStep1Bold";
            // 
            // lblstrInfoCentreStep1Desc
            // 
            resources.ApplyResources(this.lblstrInfoCentreStep1Desc, "lblstrInfoCentreStep1Desc");
            this.lblstrInfoCentreStep1Desc.Name = "lblstrInfoCentreStep1Desc";
            // 
            // lblInformationCentreTitleSubMenu
            // 
            resources.ApplyResources(this.lblInformationCentreTitleSubMenu, "lblInformationCentreTitleSubMenu");
            this.lblInformationCentreTitleSubMenu.Name = "lblInformationCentreTitleSubMenu";
            // 
            // lblInformationCentreTitleDesc
            // 
            resources.ApplyResources(this.lblInformationCentreTitleDesc, "lblInformationCentreTitleDesc");
            this.lblInformationCentreTitleDesc.Name = "lblInformationCentreTitleDesc";
            // 
            // lblstrInfoCentreViVoSPDriverVersion
            // 
            resources.ApplyResources(this.lblstrInfoCentreViVoSPDriverVersion, "lblstrInfoCentreViVoSPDriverVersion");
            this.lblstrInfoCentreViVoSPDriverVersion.Name = "lblstrInfoCentreViVoSPDriverVersion";
            // 
            // lblstrInfoCentreViVoNSPDriverVersion
            // 
            resources.ApplyResources(this.lblstrInfoCentreViVoNSPDriverVersion, "lblstrInfoCentreViVoNSPDriverVersion");
            this.lblstrInfoCentreViVoNSPDriverVersion.Name = "lblstrInfoCentreViVoNSPDriverVersion";
            // 
            // lblstrInfoCentreT200ViVoDriverVersion
            // 
            resources.ApplyResources(this.lblstrInfoCentreT200ViVoDriverVersion, "lblstrInfoCentreT200ViVoDriverVersion");
            this.lblstrInfoCentreT200ViVoDriverVersion.Name = "lblstrInfoCentreT200ViVoDriverVersion";
            // 
            // lblstrDashboardAssemblyName
            // 
            resources.ApplyResources(this.lblstrDashboardAssemblyName, "lblstrDashboardAssemblyName");
            this.lblstrDashboardAssemblyName.Name = "lblstrDashboardAssemblyName";
            // 
            // pbStepBanner
            // 
            this.pbStepBanner.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.pbStepBanner, "pbStepBanner");
            this.pbStepBanner.Name = "pbStepBanner";
            this.pbStepBanner.TabStop = false;
            // 
            // lblstrLinkedAd
            // 
            resources.ApplyResources(this.lblstrLinkedAd, "lblstrLinkedAd");
            this.lblstrLinkedAd.Name = "lblstrLinkedAd";
            // 
            // lblstrDisabledAd
            // 
            resources.ApplyResources(this.lblstrDisabledAd, "lblstrDisabledAd");
            this.lblstrDisabledAd.Name = "lblstrDisabledAd";
            // 
            // lblstrEnabledAd
            // 
            resources.ApplyResources(this.lblstrEnabledAd, "lblstrEnabledAd");
            this.lblstrEnabledAd.Name = "lblstrEnabledAd";
            // 
            // lblstrPrimaryAd
            // 
            resources.ApplyResources(this.lblstrPrimaryAd, "lblstrPrimaryAd");
            this.lblstrPrimaryAd.Name = "lblstrPrimaryAd";
            // 
            // lblstrInfoCentreMaximumSystemCapability
            // 
            resources.ApplyResources(this.lblstrInfoCentreMaximumSystemCapability, "lblstrInfoCentreMaximumSystemCapability");
            this.lblstrInfoCentreMaximumSystemCapability.Name = "lblstrInfoCentreMaximumSystemCapability";
            // 
            // lblstrInfoCentreTotalMemoryBandwidth
            // 
            resources.ApplyResources(this.lblstrInfoCentreTotalMemoryBandwidth, "lblstrInfoCentreTotalMemoryBandwidth");
            this.lblstrInfoCentreTotalMemoryBandwidth.Name = "lblstrInfoCentreTotalMemoryBandwidth";
            // 
            // lblstrInfoCentreMHz
            // 
            resources.ApplyResources(this.lblstrInfoCentreMHz, "lblstrInfoCentreMHz");
            this.lblstrInfoCentreMHz.Name = "lblstrInfoCentreMHz";
            // 
            // lblstrInfoCentreMB
            // 
            resources.ApplyResources(this.lblstrInfoCentreMB, "lblstrInfoCentreMB");
            this.lblstrInfoCentreMB.Name = "lblstrInfoCentreMB";
            // 
            // lblstrInfoCentreGBytePerS
            // 
            resources.ApplyResources(this.lblstrInfoCentreGBytePerS, "lblstrInfoCentreGBytePerS");
            this.lblstrInfoCentreGBytePerS.Name = "lblstrInfoCentreGBytePerS";
            // 
            // lblstrInfoCentreCCCProVersion
            // 
            resources.ApplyResources(this.lblstrInfoCentreCCCProVersion, "lblstrInfoCentreCCCProVersion");
            this.lblstrInfoCentreCCCProVersion.Name = "lblstrInfoCentreCCCProVersion";
            // 
            // StringHolder
            // 
            this.Controls.Add(this.lblstrInfoCentreCCCProVersion);
            this.Controls.Add(this.lblstrInfoCentreGBytePerS);
            this.Controls.Add(this.lblstrInfoCentreMB);
            this.Controls.Add(this.lblstrInfoCentreMHz);
            this.Controls.Add(this.lblstrInfoCentreTotalMemoryBandwidth);
            this.Controls.Add(this.lblstrInfoCentreMaximumSystemCapability);
            this.Controls.Add(this.lblstrLinkedAd);
            this.Controls.Add(this.lblstrDisabledAd);
            this.Controls.Add(this.lblstrEnabledAd);
            this.Controls.Add(this.lblstrPrimaryAd);
            this.Controls.Add(this.pbStepBanner);
            this.Controls.Add(this.lblstrDashboardAssemblyName);
            this.Controls.Add(this.lblstrInfoCentreT200ViVoDriverVersion);
            this.Controls.Add(this.lblstrInfoCentreViVoNSPDriverVersion);
            this.Controls.Add(this.lblstrInfoCentreViVoSPDriverVersion);
            this.Controls.Add(this.lblInformationCentreTitleDesc);
            this.Controls.Add(this.lblInformationCentreTitleSubMenu);
            this.Controls.Add(this.lblstrInfoCentreStep1Desc);
            this.Controls.Add(this.lblstrInfoCentreStep1Bold);
            this.Controls.Add(this.lblInformationCentreTitleMenu);
            this.Controls.Add(this.lblSystemInformationButtonToolTip);
            this.Controls.Add(this.pbMenuIcon);
            this.Controls.Add(this.lblstrInfoCentreGphHardwareTitle);
            this.Controls.Add(this.lblstrInfoCentreGphSoftwareTitle);
            this.Controls.Add(this.lblstrInfoCentreGphHardwareMenu);
            this.Controls.Add(this.lblstrInfoCentreT550ProDriverVersion);
            this.Controls.Add(this.lblstrInfoCentreTVWonderVEDriverVersion);
            this.Controls.Add(this.lblstrInfoCentreRemoteWonderDriverIIVersion);
            this.Controls.Add(this.lblstrInfoCentreRemoteWonderDriverVersion);
            this.Controls.Add(this.lblstrInfoCentreTVWonderProDriverVersion);
            this.Controls.Add(this.lblstrInfoCentreUSB2DriverVersion);
            this.Controls.Add(this.lblstrInfoCentreHDTVDriverVersion);
            this.Controls.Add(this.lblstrInfoCentreeHomeDriverVersion);
            this.Controls.Add(this.lblstrInfoCentreViVoDriverVersion);
            this.Controls.Add(this.lblstrInfoCentreGphSoftwareMenu);
            this.Controls.Add(this.lblstrInfoCentreSysSoftware);
            this.Controls.Add(this.lblstrInfoCentreSysHardware);
            this.Controls.Add(this.lblunavailableValue);
            this.Controls.Add(this.lblstrAboutLabelSearchString);
            this.Controls.Add(this.lblstrWizardAssemblyName);
            this.Controls.Add(this.lblstrInfoCentreCCCVersion);
            this.Controls.Add(this.lblstrInfoCentreOGLVersion);
            this.Controls.Add(this.lblstrInfoCentreD3DVersion);
            this.Controls.Add(this.lblstrInfoCentre2DDriverFilePath);
            this.Controls.Add(this.lblstrInfoCentre2DDriverVersion);
            this.Controls.Add(this.lblstrInfoCentreProvider);
            this.Controls.Add(this.lblstrInfoCentreCatalystVersion);
            this.Controls.Add(this.lblstrInfoCentreDriverPackVersion);
            this.Controls.Add(this.lblstrInfoCentrePrimaryDisplay);
            this.Controls.Add(this.lblstrInfoCentreMemoryClock);
            this.Controls.Add(this.lblstrInfoCentreCoreClock);
            this.Controls.Add(this.lblstrInfoCentreMemoryType);
            this.Controls.Add(this.lblstrInfoCentreMemorySize);
            this.Controls.Add(this.lblstrInfoCentreBIOSPartNumber);
            this.Controls.Add(this.lblstrInfoCentreCurrentBusSetting);
            this.Controls.Add(this.lblstrInfoCentreBusType);
            this.Controls.Add(this.lblstrInfoCentreVendorID);
            this.Controls.Add(this.lblstrInfoCentreDeviceID);
            this.Controls.Add(this.lblstrInfoCentreSubSystemVendorID);
            this.Controls.Add(this.lblstrInfoCentreSubSystemID);
            this.Controls.Add(this.lblstrInfoCentreASIC);
            this.Controls.Add(this.lblstrInfoCentreGraphicsCardManufacturer);
            this.Controls.Add(this.lblstrInfoCentreDriverCaps);
            this.Controls.Add(this.lblstrInfoCentreHardwareAccSetting);
            this.Controls.Add(this.lblstrInfoCentreDirectXVersion);
            this.Controls.Add(this.lblstrInfoCentreWinVersion);
            this.Controls.Add(this.lblstrInfoValueNo);
            this.Controls.Add(this.lblstrInfoValueYes);
            this.Controls.Add(this.lblstrInfoCentreRAM);
            this.Controls.Add(this.lblstrInfoCentreDualCPU);
            this.Controls.Add(this.lblstrInfoCentreSBDriversDate);
            this.Controls.Add(this.lblstrInfoCentreSBDriversVersion);
            this.Controls.Add(this.lblstrInfoCentreSBRevision);
            this.Controls.Add(this.lblstrInfoCentreSBDeviceID);
            this.Controls.Add(this.lblstrInfoCentreSBVendorID);
            this.Controls.Add(this.lblstrInfoCentreNBDriversDate);
            this.Controls.Add(this.lblstrInfoCentreNBDriversVersion);
            this.Controls.Add(this.lblstrInfoCentreNBRevision);
            this.Controls.Add(this.lblstrInfoCentreNBDeviceID);
            this.Controls.Add(this.lblstrInfoCentreNBVendorID);
            this.Controls.Add(this.lblstrInfoCentreRDTSC);
            this.Controls.Add(this.lblstrInfoCentreBIOSDate);
            this.Controls.Add(this.lblstrInfoCentreBIOSVersion);
            this.Controls.Add(this.lblstrInfoCentreIRQTable);
            this.Controls.Add(this.lblstrInfoCentreCPUSpeed);
            this.Controls.Add(this.lblstrInfoCentreCPUType);
            this.Controls.Add(this.lblstrPoweredByPRIRETIA);
            this.Controls.Add(this.lblIDS_GCM_NONATI);
            this.Controls.Add(this.lblstrBuiltByPRIRETIA);
            resources.ApplyResources(this, "$this");
            this.Name = "StringHolder";
            ((System.ComponentModel.ISupportInitialize)(this.pbMenuIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStepBanner)).EndInit();
            this.ResumeLayout(false);

		}
	}
}
