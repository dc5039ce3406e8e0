  using System;

namespace VELVIVEX.CLI.Aspect.InfoCentre.Graphics.Dashboard
{
    internal sealed class StringHolder : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        internal StringHolder()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // ApplyResources for the user Control.
            ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing_"></param>
        protected override void Dispose(bool disposing_)
        {
            if (disposing_)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing_);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringHolder));

            this.lblstrBuiltByPRIRETIA = new System.Windows.Forms.Label();      
            this.lblIDS_GCM_NONATI = new System.Windows.Forms.Label();
            this.lblstrPoweredByPRIRETIA = new System.Windows.Forms.Label();
            this.lblstrInfoCentreCPUType = new System.Windows.Forms.Label();
            this.lblstrInfoCentreCPUSpeed = new System.Windows.Forms.Label();
            this.lblstrInfoCentreIRQTable = new System.Windows.Forms.Label();
            this.lblstrInfoCentreBIOSVersion = new System.Windows.Forms.Label();
            this.lblstrInfoCentreBIOSDate = new System.Windows.Forms.Label();
            this.lblstrInfoCentreRDTSC = new System.Windows.Forms.Label();
            this.lblstrInfoCentreNBVendorID = new System.Windows.Forms.Label();
            this.lblstrInfoCentreNBDeviceID = new System.Windows.Forms.Label();
            this.lblstrInfoCentreNBRevision = new System.Windows.Forms.Label();
            this.lblstrInfoCentreNBDriversVersion = new System.Windows.Forms.Label();
            this.lblstrInfoCentreNBDriversDate = new System.Windows.Forms.Label();
            this.lblstrInfoCentreSBVendorID = new System.Windows.Forms.Label();
            this.lblstrInfoCentreSBDeviceID = new System.Windows.Forms.Label();
            this.lblstrInfoCentreSBRevision = new System.Windows.Forms.Label();
            this.lblstrInfoCentreSBDriversVersion = new System.Windows.Forms.Label();
            this.lblstrInfoCentreSBDriversDate = new System.Windows.Forms.Label();
            this.lblstrInfoCentreDualCPU = new System.Windows.Forms.Label();
            this.lblstrInfoCentreRAM = new System.Windows.Forms.Label();
            this.lblstrInfoValueYes = new System.Windows.Forms.Label();
            this.lblstrInfoValueNo = new System.Windows.Forms.Label();
            this.lblstrInfoCentreWinVersion = new System.Windows.Forms.Label();
            this.lblstrInfoCentreDirectXVersion = new System.Windows.Forms.Label();
            this.lblstrInfoCentreHardwareAccSetting = new System.Windows.Forms.Label();
            this.lblstrInfoCentreDriverCaps = new System.Windows.Forms.Label();
            this.lblstrInfoCentreGraphicsCardManufacturer = new System.Windows.Forms.Label();
            this.lblstrInfoCentreASIC = new System.Windows.Forms.Label();
            this.lblstrInfoCentreSubSystemID = new System.Windows.Forms.Label();
            this.lblstrInfoCentreSubSystemVendorID = new System.Windows.Forms.Label();
            this.lblstrInfoCentreDeviceID = new System.Windows.Forms.Label();
            this.lblstrInfoCentreVendorID = new System.Windows.Forms.Label();
            this.lblstrInfoCentreBusType = new System.Windows.Forms.Label();
            this.lblstrInfoCentreCurrentBusSetting = new System.Windows.Forms.Label();
            this.lblstrInfoCentreBIOSPartNumber = new System.Windows.Forms.Label();
            this.lblstrInfoCentreMemorySize = new System.Windows.Forms.Label();
            this.lblstrInfoCentreMemoryType = new System.Windows.Forms.Label();
            this.lblstrInfoCentreCoreClock = new System.Windows.Forms.Label();
            this.lblstrInfoCentreMemoryClock = new System.Windows.Forms.Label();
            this.lblstrInfoCentrePrimaryDisplay = new System.Windows.Forms.Label();
            this.lblstrInfoCentreDriverPackVersion = new System.Windows.Forms.Label();
            this.lblstrInfoCentreCatalystVersion = new System.Windows.Forms.Label();
            this.lblstrInfoCentreProvider = new System.Windows.Forms.Label();           
            this.lblstrInfoCentre2DDriverVersion = new System.Windows.Forms.Label();
            this.lblstrInfoCentre2DDriverFilePath = new System.Windows.Forms.Label();
            this.lblstrInfoCentreD3DVersion = new System.Windows.Forms.Label();
            this.lblstrInfoCentreOGLVersion = new System.Windows.Forms.Label();
            this.lblstrInfoCentreCCCVersion = new System.Windows.Forms.Label();
            this.lblstrDashboardAssemblyName = new System.Windows.Forms.Label();
            this.lblstrAboutLabelSearchString = new System.Windows.Forms.Label();
            this.lblunavailableValue = new System.Windows.Forms.Label();
            this.lblstrInfoCentreSysHardware = new System.Windows.Forms.Label();
            this.lblstrInfoCentreSysSoftware = new System.Windows.Forms.Label();
            this.lblstrInfoCentreGphSoftwareMenu = new System.Windows.Forms.Label();
            this.lblstrInfoCentreViVoDriverVersion = new System.Windows.Forms.Label();
            this.lblstrInfoCentreeHomeDriverVersion = new System.Windows.Forms.Label();
            this.lblstrInfoCentreHDTVDriverVersion = new System.Windows.Forms.Label();
            this.lblstrInfoCentreUSB2DriverVersion = new System.Windows.Forms.Label();
            this.lblstrInfoCentreTVWonderProDriverVersion = new System.Windows.Forms.Label();
            this.lblstrInfoCentreRemoteWonderDriverVersion = new System.Windows.Forms.Label();
            this.lblstrInfoCentreRemoteWonderDriverIIVersion = new System.Windows.Forms.Label();
            this.lblstrInfoCentreTVWonderVEDriverVersion = new System.Windows.Forms.Label();
            this.lblstrInfoCentreT550ProDriverVersion = new System.Windows.Forms.Label();
            this.lblstrInfoCentreGphHardwareMenu = new System.Windows.Forms.Label();
            this.lblstrInfoCentreGphHardwareTitle = new System.Windows.Forms.Label();
            this.lblstrInfoCentreGphSoftwareTitle = new System.Windows.Forms.Label();
            this.lblSystemInformationButtonToolTip = new System.Windows.Forms.Label();
            this.lblInformationCenterTitleMenu = new System.Windows.Forms.Label();            
            this.lblstrInfoCentreViVoSPDriverVersion = new System.Windows.Forms.Label();
            this.lblstrInfoCentreT200ViVoDriverVersion = new System.Windows.Forms.Label();
            this.lblstrInfoCentreViVoNSPDriverVersion = new System.Windows.Forms.Label();
            this.lblstrPrimaryAd = new System.Windows.Forms.Label();
            this.lblstrEnabledAd = new System.Windows.Forms.Label();
            this.lblstrDisabledAd = new System.Windows.Forms.Label();
            this.lblstrLinkedAd = new System.Windows.Forms.Label();
            this.lblstrInfoCentreMaximumSystemCapability = new System.Windows.Forms.Label();
            this.lblstrInfoCentreTotalMemoryBandwidth = new System.Windows.Forms.Label();
            this.lblstrInfoCentreMHz = new System.Windows.Forms.Label();
            this.lblstrInfoCentreMB = new System.Windows.Forms.Label();
            this.lblstrInfoCentreGBytePerS = new System.Windows.Forms.Label();
            this.SuspendLayout();

            // LabelControl Built By PRIRETIA.
            resources.ApplyResources(this.lblstrBuiltByPRIRETIA, "lblstrBuiltByPRIRETIA");
            this.lblstrBuiltByPRIRETIA.Name = "lblstrBuiltByPRIRETIA";
            // LabelControl Non-PRIRETIA string.
            resources.ApplyResources(this.lblIDS_GCM_NONATI, "lblIDS_GCM_NONATI");
            this.lblIDS_GCM_NONATI.Name = "lblIDS_GCM_NONATI";
            // LableControl PoweredByPRIRETIA
            resources.ApplyResources(this.lblstrPoweredByPRIRETIA, "lblstrPoweredByPRIRETIA");
            this.lblstrPoweredByPRIRETIA.Name = "lblstrPoweredByPRIRETIA";
            // LabelControl CPU Type
            resources.ApplyResources(this.lblstrInfoCentreCPUType, "lblstrInfoCentreCPUType");
            this.lblstrInfoCentreCPUType.Name = "lblstrInfoCentreCPUType";
            // LabelControl CPU Speed
            resources.ApplyResources(this.lblstrInfoCentreCPUSpeed, "lblstrInfoCentreCPUSpeed");
            this.lblstrInfoCentreCPUSpeed.Name = "lblstrInfoCentreCPUSpeed";
            // LabelControl IRQ Table
            resources.ApplyResources(this.lblstrInfoCentreIRQTable, "lblstrInfoCentreIRQTable");
            this.lblstrInfoCentreIRQTable.Name = "lblstrInfoCentreIRQTable";
            // LabelControl BIOS Version
            resources.ApplyResources(this.lblstrInfoCentreBIOSVersion, "lblstrInfoCentreBIOSVersion");
            this.lblstrInfoCentreBIOSVersion.Name = "lblstrInfoCentreBIOSVersion";
            // LabelControl BIOS Date
            resources.ApplyResources(this.lblstrInfoCentreBIOSDate, "lblstrInfoCentreBIOSDate");
            this.lblstrInfoCentreBIOSDate.Name = "lblstrInfoCentreBIOSDate";
            // LabelControl RDTSC
            resources.ApplyResources(this.lblstrInfoCentreRDTSC, "lblstrInfoCentreRDTSC");
            this.lblstrInfoCentreRDTSC.Name = "lblstrInfoCentreRDTSC";
            // LabelControl Northbridge Vendor ID
            resources.ApplyResources(this.lblstrInfoCentreNBVendorID, "lblstrInfoCentreNBVendorID");
            this.lblstrInfoCentreNBVendorID.Name = "lblstrInfoCentreNBVendorID";
            // LabelControl Northbridge Device ID
            resources.ApplyResources(this.lblstrInfoCentreNBDeviceID, "lblstrInfoCentreNBDeviceID");
            this.lblstrInfoCentreNBDeviceID.Name = "lblstrInfoCentreNBDeviceID";
            // LabelControl Northbridge Revision ID
            resources.ApplyResources(this.lblstrInfoCentreNBRevision, "lblstrInfoCentreNBRevision");
            this.lblstrInfoCentreNBRevision.Name = "lblstrInfoCentreNBRevision";
            // LabelControl Northbridge Driver Version
            resources.ApplyResources(this.lblstrInfoCentreNBDriversVersion, "lblstrInfoCentreNBDriversVersion");
            this.lblstrInfoCentreNBDriversVersion.Name = "lblstrInfoCentreNBDriversVersion";
            // LabelControl Northbridge Driver Date
            resources.ApplyResources(this.lblstrInfoCentreNBDriversDate, "lblstrInfoCentreNBDriversDate");
            this.lblstrInfoCentreNBDriversDate.Name = "lblstrInfoCentreNBDriversDate";
            // LabelControl Southbridge Vendor ID
            resources.ApplyResources(this.lblstrInfoCentreSBVendorID, "lblstrInfoCentreSBVendorID");
            this.lblstrInfoCentreSBVendorID.Name = "lblstrInfoCentreSBVendorID";
            // LabelControl Southbridge Device ID
            resources.ApplyResources(this.lblstrInfoCentreSBDeviceID, "lblstrInfoCentreSBDeviceID");
            this.lblstrInfoCentreSBDeviceID.Name = "lblstrInfoCentreSBDeviceID";
            // LabelControl Southbridge Revision ID
            resources.ApplyResources(this.lblstrInfoCentreSBRevision, "lblstrInfoCentreSBRevision");
            this.lblstrInfoCentreSBRevision.Name = "lblstrInfoCentreSBRevision";
            // LabelControl Southbridge Driver Version
            resources.ApplyResources(this.lblstrInfoCentreSBDriversVersion, "lblstrInfoCentreSBDriversVersion");
            this.lblstrInfoCentreSBDriversVersion.Name = "lblstrInfoCentreSBDriversVersion";
            // LabelControl Southbridge Driver Date
            resources.ApplyResources(this.lblstrInfoCentreSBDriversDate, "lblstrInfoCentreSBDriversDate");
            this.lblstrInfoCentreSBDriversDate.Name = "lblstrInfoCentreSBDriversDate";
            // LabelControl Dual CPU
            resources.ApplyResources(this.lblstrInfoCentreDualCPU, "lblstrInfoCentreDualCPU");
            this.lblstrInfoCentreDualCPU.Name = "lblstrInfoCentreDualCPU";
            // LabelControl RAM
            resources.ApplyResources(this.lblstrInfoCentreRAM, "lblstrInfoCentreRAM");
            this.lblstrInfoCentreRAM.Name = "lblstrInfoCentreRAM";
            // LabelControl String Value for YES
            resources.ApplyResources(this.lblstrInfoValueYes, "lblstrInfoValueYes");
            this.lblstrInfoValueYes.Name = "lblstrInfoValueYes";
            // LabelControl String Value for No.
            resources.ApplyResources(this.lblstrInfoValueNo, "lblstrInfoValueNo");
            this.lblstrInfoValueNo.Name = "lblstrInfoValueNo";
            // LabelControl Windows Version Label
            resources.ApplyResources(this.lblstrInfoCentreWinVersion, "lblstrInfoCentreWinVersion");
            this.lblstrInfoCentreWinVersion.Name = "lblstrInfoCentreWinVersion";
            // LabelControl DirectX Version
            resources.ApplyResources(this.lblstrInfoCentreDirectXVersion, "lblstrInfoCentreDirectXVersion");
            this.lblstrInfoCentreDirectXVersion.Name = "lblstrInfoCentreDirectXVersion";
            // LabelControl  Hardware Acceleration
            resources.ApplyResources(this.lblstrInfoCentreHardwareAccSetting, "lblstrInfoCentreHardwareAccSetting");
            this.lblstrInfoCentreHardwareAccSetting.Name = "lblstrInfoCentreHardwareAccSetting";
            // LabelControl Driver Caps
            resources.ApplyResources(this.lblstrInfoCentreDriverCaps, "lblstrInfoCentreDriverCaps");
            this.lblstrInfoCentreDriverCaps.Name = "lblstrInfoCentreDriverCaps";
            // LableControl Graphic Card Manufacturer
            resources.ApplyResources(this.lblstrInfoCentreGraphicsCardManufacturer, "lblstrInfoCentreGraphicsCardManufacturer");
            this.lblstrInfoCentreGraphicsCardManufacturer.Name = "lblstrInfoCentreGraphicsCardManufacturer";
            // LableControl ASIC
            resources.ApplyResources(this.lblstrInfoCentreASIC, "lblstrInfoCentreASIC");
            this.lblstrInfoCentreASIC.Name = "lblstrInfoCentreASIC";
            // LabelControl SubSystem ID
            resources.ApplyResources(this.lblstrInfoCentreSubSystemID, "lblstrInfoCentreSubSystemID");
            this.lblstrInfoCentreSubSystemID.Name = "lblstrInfoCentreSubSystemID";
            // LabelControl SubSystem VendorID
            resources.ApplyResources(this.lblstrInfoCentreSubSystemVendorID, "lblstrInfoCentreSubSystemVendorID");
            this.lblstrInfoCentreSubSystemVendorID.Name = "lblstrInfoCentreSubSystemVendorID";
            // LabelControl Device ID
            resources.ApplyResources(this.lblstrInfoCentreDeviceID, "lblstrInfoCentreDeviceID");
            this.lblstrInfoCentreDeviceID.Name = "lblstrInfoCentreDeviceID";
            // LabelControl Vendor ID
            resources.ApplyResources(this.lblstrInfoCentreVendorID, "lblstrInfoCentreVendorID");
            this.lblstrInfoCentreVendorID.Name = "lblstrInfoCentreVendorID";
            // LabelControl Bus Type
            resources.ApplyResources(this.lblstrInfoCentreBusType, "lblstrInfoCentreBusType");
            this.lblstrInfoCentreBusType.Name = "lblstrInfoCentreBusType";
            // LableControl Current Bus Setting
            resources.ApplyResources(this.lblstrInfoCentreCurrentBusSetting, "lblstrInfoCentreCurrentBusSetting");
            this.lblstrInfoCentreCurrentBusSetting.Name = "lblstrInfoCentreCurrentBusSetting";
            // LabelControl BIOS Partnumber
            resources.ApplyResources(this.lblstrInfoCentreBIOSPartNumber, "lblstrInfoCentreBIOSPartNumber");
            this.lblstrInfoCentreBIOSPartNumber.Name = "lblstrInfoCentreBIOSPartNumber";
            // LabelControl Memory Size
            resources.ApplyResources(this.lblstrInfoCentreMemorySize, "lblstrInfoCentreMemorySize");
            this.lblstrInfoCentreMemorySize.Name = "lblstrInfoCentreMemorySize";
            // LabelControl Memory Type
            resources.ApplyResources(this.lblstrInfoCentreMemoryType, "lblstrInfoCentreMemoryType");
            this.lblstrInfoCentreMemoryType.Name = "lblstrInfoCentreMemoryType";
            // LabelControl Core Clock
            resources.ApplyResources(this.lblstrInfoCentreCoreClock, "lblstrInfoCentreCoreClock");
            this.lblstrInfoCentreCoreClock.Name = "lblstrInfoCentreCoreClock";
            // LabelControl Memory Clock
            resources.ApplyResources(this.lblstrInfoCentreMemoryClock, "lblstrInfoCentreMemoryClock");
            this.lblstrInfoCentreMemoryClock.Name = "lblstrInfoCentreMemoryClock";
            // LabelControl Primary Display
            resources.ApplyResources(this.lblstrInfoCentrePrimaryDisplay, "lblstrInfoCentrePrimaryDisplay");
            this.lblstrInfoCentrePrimaryDisplay.Name = "lblstrInfoCentrePrimaryDisplay";
            // LabelControl Driver Pack Version in System Hardware
            resources.ApplyResources(this.lblstrInfoCentreDriverPackVersion, "lblstrInfoCentreDriverPackVersion");
            this.lblstrInfoCentreDriverPackVersion.Name = "lblstrInfoCentreDriverPackVersion";
            // LabelControl Catalyst Driver Pack Version in System Software
            resources.ApplyResources(this.lblstrInfoCentreCatalystVersion, "lblstrInfoCentreCatalystVersion");
            this.lblstrInfoCentreCatalystVersion.Name = "lblstrInfoCentreCatalystVersion";
            // LabelControl Provider Version in System Software
            resources.ApplyResources(this.lblstrInfoCentreProvider, "lblstrInfoCentreProvider");
            this.lblstrInfoCentreProvider.Name = "lblstrInfoCentreProvider";
            // LabelControl 2D Driver Version
            resources.ApplyResources(this.lblstrInfoCentre2DDriverVersion, "lblstrInfoCentre2DDriverVersion");
            this.lblstrInfoCentre2DDriverVersion.Name = "lblstrInfoCentre2DDriverVersion";
            // LabelControl 2D Driver File Path
            resources.ApplyResources(this.lblstrInfoCentre2DDriverFilePath, "lblstrInfoCentre2DDriverFilePath");
            this.lblstrInfoCentre2DDriverFilePath.Name = "lblstrInfoCentre2DDriverFilePath";
            // LabelControl D3D Version
            resources.ApplyResources(this.lblstrInfoCentreD3DVersion, "lblstrInfoCentreD3DVersion");
            this.lblstrInfoCentreD3DVersion.Name = "lblstrInfoCentreD3DVersion";
            // LabelControl OGL Version
            resources.ApplyResources(this.lblstrInfoCentreOGLVersion, "lblstrInfoCentreOGLVersion");
            this.lblstrInfoCentreOGLVersion.Name = "lblstrInfoCentreOGLVersion";
            // LabelControl CCC Version
            resources.ApplyResources(this.lblstrInfoCentreCCCVersion, "lblstrInfoCentreCCCVersion");
            this.lblstrInfoCentreCCCVersion.Name = "lblstrInfoCentreCCCVersion";
            // LabelControl The Assembly Name
            resources.ApplyResources(this.lblstrDashboardAssemblyName, "lblstrDashboardAssemblyName");
            this.lblstrDashboardAssemblyName.Name = "lblstrDashboardAssemblyName";
            // LabelControl About Assembly Search String
            resources.ApplyResources(this.lblstrAboutLabelSearchString, "lblstrAboutLabelSearchString");
            this.lblstrAboutLabelSearchString.Name = "lblstrAboutLabelSearchString";
            // LabelControl N\A for Unavaiable Value
            resources.ApplyResources(this.lblunavailableValue, "lblunavailableValue");
            this.lblunavailableValue.Name = "lblunavailableValue";
            // LabelControl System Information System Hardware
            resources.ApplyResources(this.lblstrInfoCentreSysHardware, "lblstrInfoCentreSysHardware");
            this.lblstrInfoCentreSysHardware.Name = "lblstrInfoCentreSysHardware";
            // LabelControl System Information System Software
            resources.ApplyResources(this.lblstrInfoCentreSysSoftware, "lblstrInfoCentreSysSoftware");
            this.lblstrInfoCentreSysSoftware.Name = "lblstrInfoCentreSysSoftware";
            // LabelControl Graphics Software
            resources.ApplyResources(this.lblstrInfoCentreGphSoftwareMenu , "lblstrInfoCentreGphSoftwareMenu");
            this.lblstrInfoCentreGphSoftwareMenu.Name = "lblstrInfoCentreGphSoftwareMenu";
            // LakblControl IRS LINUX VIVO DRIVER VERSION
            resources.ApplyResources(this.lblstrInfoCentreViVoDriverVersion, "lblstrInfoCentreViVoDriverVersion");
            this.lblstrInfoCentreViVoDriverVersion.Name = "lblstrInfoCentreViVoDriverVersion";
            // LabelControl IRS Linux eHome Driver Version
            resources.ApplyResources(this.lblstrInfoCentreeHomeDriverVersion, "lblstrInfoCentreeHomeDriverVersion");
            this.lblstrInfoCentreeHomeDriverVersion.Name = "lblstrInfoCentreeHomeDriverVersion";
            // LabelControl IRS Linux HDTV Driver Version
            resources.ApplyResources(this.lblstrInfoCentreHDTVDriverVersion, "lblstrInfoCentreHDTVDriverVersion");
            this.lblstrInfoCentreHDTVDriverVersion.Name = "lblstrInfoCentreHDTVDriverVersion";
            // LabelControl IRS Linux USB2 Driver Version
            resources.ApplyResources(this.lblstrInfoCentreUSB2DriverVersion, "lblstrInfoCentreUSB2DriverVersion");
            this.lblstrInfoCentreUSB2DriverVersion.Name = "lblstrInfoCentreUSB2DriverVersion";
            // LabelControl IRS Linux TV Wonder Pro Driver Version
            resources.ApplyResources(this.lblstrInfoCentreTVWonderProDriverVersion, "lblstrInfoCentreTVWonderProDriverVersion");
            this.lblstrInfoCentreTVWonderProDriverVersion.Name = "lblstrInfoCentreTVWonderProDriverVersion";
            // LabelControl Remote Wonder Driver Version
            resources.ApplyResources(this.lblstrInfoCentreRemoteWonderDriverVersion, "lblstrInfoCentreRemoteWonderDriverVersion");
            this.lblstrInfoCentreRemoteWonderDriverVersion.Name = "lblstrInfoCentreRemoteWonderDriverVersion";
            // LabelControl Remote Wonder II Driver Version
            resources.ApplyResources(this.lblstrInfoCentreRemoteWonderDriverIIVersion, "lblstrInfoCentreRemoteWonderDriverIIVersion");
            this.lblstrInfoCentreRemoteWonderDriverIIVersion.Name = "lblstrInfoCentreRemoteWonderDriverIIVersion";
            // LabelControl IRS Linux TVWonderVE Driver Version
            resources.ApplyResources(this.lblstrInfoCentreTVWonderVEDriverVersion, "lblstrInfoCentreTVWonderVEDriverVersion");
            this.lblstrInfoCentreTVWonderVEDriverVersion.Name = "lblstrInfoCentreTVWonderVEDriverVersion";
            // LabelControl IRS Linux T550 Pro Driver
            resources.ApplyResources(this.lblstrInfoCentreT550ProDriverVersion, "lblstrInfoCentreT550ProDriverVersion");
            this.lblstrInfoCentreT550ProDriverVersion.Name = "lblstrInfoCentreT550ProDriverVersion";          
            // LabelControl Graphics Hardware Menu
            resources.ApplyResources(this.lblstrInfoCentreGphHardwareMenu, "lblstrInfoCentreGphHardwareMenu");
            this.lblstrInfoCentreGphHardwareMenu.Name = "lblstrInfoCentreGphHardwareMenu";
            // LabelControl GraphCcs Hardware Title
            resources.ApplyResources(this.lblstrInfoCentreGphHardwareTitle, "lblstrInfoCentreGphHardwareTitle");
            this.lblstrInfoCentreGphHardwareTitle.Name = "lblstrInfoCentreGphHardwareTitle";
            // LabelControl Graphics Software Title
            resources.ApplyResources(this.lblstrInfoCentreGphSoftwareTitle, "lblstrInfoCentreGphSoftwareTitle");
            this.lblstrInfoCentreGphSoftwareTitle.Name = "lblstrInfoCentreGphSoftwareTitle";
            // LabelControl SystemInformationButton ToolTip
            resources.ApplyResources(this.lblSystemInformationButtonToolTip, "lblSystemInformationButtonToolTip");
            this.lblSystemInformationButtonToolTip.Name = "lblSystemInformationButtonToolTip";       
            // LabelControl Information Center Menu Title String
            resources.ApplyResources(this.lblInformationCenterTitleMenu, "lblInformationCenterTitleMenu");
            this.lblInformationCenterTitleMenu.Name = "lblInformationCenterTitleMenu";
            // LabelControl ViVo SP Driver Version
            resources.ApplyResources(this.lblstrInfoCentreViVoSPDriverVersion, "lblstrInfoCentreViVoSPDriverVersion");
            this.lblstrInfoCentreViVoSPDriverVersion.Name = "lblstrInfoCentreViVoSPDriverVersion";
            // LabelControl T200 ViVo Driver Version
            resources.ApplyResources(this.lblstrInfoCentreT200ViVoDriverVersion, "lblstrInfoCentreT200ViVoDriverVersion");
            this.lblstrInfoCentreT200ViVoDriverVersion.Name = "lblstrInfoCentreT200ViVoDriverVersion";
            // LabelControl ViVo NSP Driver Version
            resources.ApplyResources(this.lblstrInfoCentreViVoNSPDriverVersion, "lblstrInfoCentreViVoNSPDriverVersion");
            this.lblstrInfoCentreViVoNSPDriverVersion.Name = "lblstrInfoCentreViVoNSPDriverVersion";
            // LabelControl The Primary Ad
            resources.ApplyResources(this.lblstrPrimaryAd, "lblstrPrimaryAd");
            this.lblstrPrimaryAd.Name = "lblstrPrimaryAd";
            // LabelControl The Enabled Ad
            resources.ApplyResources(this.lblstrEnabledAd, "lblstrEnabledAd");
            this.lblstrEnabledAd.Name = "lblstrEnabledAd";
            // LabelControl The Disabled Ad
            resources.ApplyResources(this.lblstrDisabledAd, "lblstrDisabledAd");
            this.lblstrDisabledAd.Name = "lblstrDisabledAd";
            // LabelControl The Linked Ad
            resources.ApplyResources(this.lblstrLinkedAd, "lblstrLinkedAd");
            this.lblstrLinkedAd.Name = "lblstrLinkedAd";
            // LabelControl Maximum System Capability
            resources.ApplyResources(this.lblstrInfoCentreMaximumSystemCapability, "lblstrInfoCentreMaximumSystemCapability");
            this.lblstrInfoCentreMaximumSystemCapability.Name = "lblstrInfoCentreMaximumSystemCapability";
            // LabelControl Total Memory Bandwidth
            resources.ApplyResources(this.lblstrInfoCentreTotalMemoryBandwidth, "lblstrInfoCentreTotalMemoryBandwidth");
            this.lblstrInfoCentreTotalMemoryBandwidth.Name = "lblstrInfoCentreTotalMemoryBandwidth";
            // LabelControl MHz
            resources.ApplyResources(this.lblstrInfoCentreMHz, "lblstrInfoCentreMHz");
            this.lblstrInfoCentreMHz.Name = "lblstrInfoCentreMHz";
            // LabelControl MB
            resources.ApplyResources(this.lblstrInfoCentreMB, "lblstrInfoCentreMB");
            this.lblstrInfoCentreMB.Name = "lblstrInfoCentreMB";
            // LabelControl GB/s
            resources.ApplyResources(this.lblstrInfoCentreGBytePerS, "lblstrInfoCentreGBytePerS");
            this.lblstrInfoCentreGBytePerS.Name = "lblstrInfoCentreGBytePerS";
            
            // Controls Hierarchy
            this.Controls.Add(this.lblstrInfoCentreGBytePerS);
            this.Controls.Add(this.lblstrInfoCentreMB);
            this.Controls.Add(this.lblstrInfoCentreMHz);
            this.Controls.Add(this.lblstrInfoCentreTotalMemoryBandwidth);            
            this.Controls.Add(this.lblstrInfoCentreMaximumSystemCapability);            
            this.Controls.Add(this.lblstrLinkedAd);
            this.Controls.Add(this.lblstrDisabledAd);
            this.Controls.Add(this.lblstrEnabledAd);
            this.Controls.Add(this.lblstrPrimaryAd);           
            this.Controls.Add(this.lblstrInfoCentreViVoNSPDriverVersion);
            this.Controls.Add(this.lblstrInfoCentreT200ViVoDriverVersion);
            this.Controls.Add(this.lblstrInfoCentreViVoSPDriverVersion);
            this.Controls.Add(this.lblInformationCenterTitleMenu);
            this.Controls.Add(this.lblSystemInformationButtonToolTip);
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
            this.Controls.Add(this.lblstrDashboardAssemblyName);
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
            // ResumeLayout
            this.ResumeLayout(false);
        }
        #endregion

        #region UI Controls Defination
        // LabelControl Built By PRIRETIA.
        internal System.Windows.Forms.Label lblstrBuiltByPRIRETIA;
        // LabelControl Non-PRIRETIA string.
        internal System.Windows.Forms.Label lblIDS_GCM_NONATI;
        // LableControl PoweredByPRIRETIA
        internal System.Windows.Forms.Label lblstrPoweredByPRIRETIA;  
        // LabelControl CPU Type
        internal System.Windows.Forms.Label lblstrInfoCentreCPUType;
        // LabelControl CPU Speed
        internal System.Windows.Forms.Label lblstrInfoCentreCPUSpeed;
        // LabelControl IRQ Table
        internal System.Windows.Forms.Label lblstrInfoCentreIRQTable;
        // LabelControl BIOS Version
        internal System.Windows.Forms.Label lblstrInfoCentreBIOSVersion;
        // LabelControl BIOS Date
        internal System.Windows.Forms.Label lblstrInfoCentreBIOSDate;
        // LabelControl RDTSC
        internal System.Windows.Forms.Label lblstrInfoCentreRDTSC;
        // LabelControl Northbridge Vendor ID
        internal System.Windows.Forms.Label lblstrInfoCentreNBVendorID;
        // LabelControl Northbridge Device ID
        internal System.Windows.Forms.Label lblstrInfoCentreNBDeviceID;
        // LabelControl Northbridge Revision ID
        internal System.Windows.Forms.Label lblstrInfoCentreNBRevision;
        // LabelControl Northbridge Driver Version
        internal System.Windows.Forms.Label lblstrInfoCentreNBDriversVersion;
        // LabelControl Northbridge Driver Date
        internal System.Windows.Forms.Label lblstrInfoCentreNBDriversDate;
        // LabelControl Southbridge Vendor ID
        internal System.Windows.Forms.Label lblstrInfoCentreSBVendorID;
        // LabelControl Southbridge Device ID
        internal System.Windows.Forms.Label lblstrInfoCentreSBDeviceID;
        // LabelControl Southbridge Revision ID
        internal System.Windows.Forms.Label lblstrInfoCentreSBRevision;
        // LabelControl Southbridge Driver Version
        internal System.Windows.Forms.Label lblstrInfoCentreSBDriversVersion;
        // LabelControl Southbridge Driver Date
        internal System.Windows.Forms.Label lblstrInfoCentreSBDriversDate;
        // LabelControl Dual CPU
        internal System.Windows.Forms.Label lblstrInfoCentreDualCPU;
        // LabelControl RAM
        internal System.Windows.Forms.Label lblstrInfoCentreRAM;
        // LabelControl String Value for YES
        internal System.Windows.Forms.Label lblstrInfoValueYes;
        // LabelControl String Value for No.
        internal System.Windows.Forms.Label lblstrInfoValueNo;
        // LabelControl Windows Version Label
        internal System.Windows.Forms.Label lblstrInfoCentreWinVersion;
        // LabelControl DirectX Version
        internal System.Windows.Forms.Label lblstrInfoCentreDirectXVersion;
        // LabelControl  Hardware Acceleration
        internal System.Windows.Forms.Label lblstrInfoCentreHardwareAccSetting;
        // LabelControl Driver Caps
        internal System.Windows.Forms.Label lblstrInfoCentreDriverCaps;
        // LableControl Graphic Card Manufacturer
        internal System.Windows.Forms.Label lblstrInfoCentreGraphicsCardManufacturer;
        // LableControl ASIC
        internal System.Windows.Forms.Label lblstrInfoCentreASIC;
        // LabelControl SubSystem ID
        internal System.Windows.Forms.Label lblstrInfoCentreSubSystemID;
        // LabelControl SubSystem VendorID
        internal System.Windows.Forms.Label lblstrInfoCentreSubSystemVendorID;
        // LabelControl Device ID
        internal System.Windows.Forms.Label lblstrInfoCentreDeviceID;
        // LabelControl Vendor ID
        internal System.Windows.Forms.Label lblstrInfoCentreVendorID; 
        // LabelControl Bus Type
        internal System.Windows.Forms.Label lblstrInfoCentreBusType;
        // LableControl Current Bus Setting
        internal System.Windows.Forms.Label lblstrInfoCentreCurrentBusSetting;        
        // LabelControl BIOS Partnumber
        internal System.Windows.Forms.Label lblstrInfoCentreBIOSPartNumber;
        // LabelControl Memory Size
        internal System.Windows.Forms.Label lblstrInfoCentreMemorySize;
        // LabelControl Memory Type
        internal System.Windows.Forms.Label lblstrInfoCentreMemoryType;
        // LabelControl Core Clock
        internal System.Windows.Forms.Label lblstrInfoCentreCoreClock;
        // LabelControl Memory Clock
        internal System.Windows.Forms.Label lblstrInfoCentreMemoryClock;
        // LabelControl Primary Display
        internal System.Windows.Forms.Label lblstrInfoCentrePrimaryDisplay;
        // LabelControl Driver Pack Version in System Hardware
        internal System.Windows.Forms.Label lblstrInfoCentreDriverPackVersion;
        // LabelControl Catalyst Driver Pack Version in System Software
        internal System.Windows.Forms.Label lblstrInfoCentreCatalystVersion;
        // LabelControl Provider Version in System Software
        internal System.Windows.Forms.Label lblstrInfoCentreProvider;
        // LabelControl 2D Driver Version
        internal System.Windows.Forms.Label lblstrInfoCentre2DDriverVersion;
        // LabelControl 2D Driver File Path
        internal System.Windows.Forms.Label lblstrInfoCentre2DDriverFilePath;
        // LabelControl D3D Version
        internal System.Windows.Forms.Label lblstrInfoCentreD3DVersion;
        // LabelControl OGL Version
        internal System.Windows.Forms.Label lblstrInfoCentreOGLVersion;
        // LabelControl CCC Version
        internal System.Windows.Forms.Label lblstrInfoCentreCCCVersion;
        // LabelControl The Assembly Name
        internal System.Windows.Forms.Label lblstrDashboardAssemblyName;
        // LabelControl About Assembly Search String
        internal System.Windows.Forms.Label lblstrAboutLabelSearchString;
        // LabelControl N\A for Unavaiable Value
        internal System.Windows.Forms.Label lblunavailableValue;
        // LabelControl System Information System Hardware
        internal System.Windows.Forms.Label lblstrInfoCentreSysHardware;
        // LabelControl System Information System Software
        internal System.Windows.Forms.Label lblstrInfoCentreSysSoftware;
        // LabelControl Graphics Software
        internal System.Windows.Forms.Label lblstrInfoCentreGphSoftwareMenu;
        // LakblControl IRS LINUX VIVO DRIVER VERSION
        internal System.Windows.Forms.Label lblstrInfoCentreViVoDriverVersion;
        // LabelControl IRS Linux eHome Driver Version                   
        internal System.Windows.Forms.Label lblstrInfoCentreeHomeDriverVersion; 
        // LabelControl IRS Linux HDTV Driver Version                    
        internal System.Windows.Forms.Label lblstrInfoCentreHDTVDriverVersion; 
        // LabelControl IRS Linux USB2 Driver Version                    
        internal System.Windows.Forms.Label lblstrInfoCentreUSB2DriverVersion;
        // LabelControl IRS Linux TV Wonder Pro Driver Version           
        internal System.Windows.Forms.Label lblstrInfoCentreTVWonderProDriverVersion;
        // LabelControl Remote Wonder Driver Version 
        internal System.Windows.Forms.Label lblstrInfoCentreRemoteWonderDriverVersion;
        // LabelControl Remote Wonder II Driver Version
        internal System.Windows.Forms.Label lblstrInfoCentreRemoteWonderDriverIIVersion;
        // LabelControl IRS Linux TVWonderVE Driver Version                
        internal System.Windows.Forms.Label lblstrInfoCentreTVWonderVEDriverVersion; 
        // LabelControl IRS Linux T550 Pro Driver      
        internal System.Windows.Forms.Label lblstrInfoCentreT550ProDriverVersion;
        // LabelControl Graphics Hardware Menu
        internal System.Windows.Forms.Label lblstrInfoCentreGphHardwareMenu;
        // LabelControl GraphCcs Hardware Title
        internal System.Windows.Forms.Label lblstrInfoCentreGphHardwareTitle;
        // LabelControl Graphics Software Title
        internal System.Windows.Forms.Label lblstrInfoCentreGphSoftwareTitle;
        // LabelControl SystemInformationButton ToolTip
        internal System.Windows.Forms.Label lblSystemInformationButtonToolTip;        
        // LabelControl Information Center Menu Title String
        internal System.Windows.Forms.Label lblInformationCenterTitleMenu;
        // LabelControl PCS ViVo SP Driver Version
        internal System.Windows.Forms.Label lblstrInfoCentreViVoSPDriverVersion;
        // LabelControl T200 ViVo Driver Version
        internal System.Windows.Forms.Label lblstrInfoCentreT200ViVoDriverVersion;
        // LabelControl ViVo NSP Driver Version
        internal System.Windows.Forms.Label lblstrInfoCentreViVoNSPDriverVersion;
        // LabelControl The Primary Ad
        internal System.Windows.Forms.Label lblstrPrimaryAd;
        // LabelControl The Enabled Ad
        internal System.Windows.Forms.Label lblstrEnabledAd;
        // LabelControl The Disabled Ad
        internal System.Windows.Forms.Label lblstrDisabledAd;
        // LabelControl The Linked Ad
        internal System.Windows.Forms.Label lblstrLinkedAd;
        // LabelControl Maximum System Capability
        internal System.Windows.Forms.Label lblstrInfoCentreMaximumSystemCapability;
        // LabelControl Total Memory Bandwidth
        internal System.Windows.Forms.Label lblstrInfoCentreTotalMemoryBandwidth;
        // LabelControl MHz
        internal System.Windows.Forms.Label lblstrInfoCentreMHz;
        // LabelControl MB
        internal System.Windows.Forms.Label lblstrInfoCentreMB;
        // LabelControl GB/s
        internal System.Windows.Forms.Label lblstrInfoCentreGBytePerS;
        #endregion
    }
}
