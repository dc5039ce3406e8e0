namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Dashboard
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms;
    using VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Shared;
    using VELVIVEX.LOG.Foundation;
    using VELVIVEX.ResourceManagement.Foundation.Private;

    /// <summary>
    /// This is a data holder class intended to act as a container for other
    /// controls. Some properties contained within this class act as
    /// holders intended to expose localized strings in other controls
    /// managed by the component.
    /// this class is designed to support custom
    /// properties, events and providers from CLI.Component.Client.Shared.Private components.
    /// </summary>
    /// <remarks>
    /// Note that strings will all be empty in their default state. This
    /// is an artifact of how the generator determines the localized
    /// strings. The default instance of this control required by the
    /// ProvidesAttributeTemplate attribute on the general client
    /// is a member of the default user assembly and therefore
    /// has it's resources managed by the user assembly and populates
    /// these strings appropriately. This default instance should NEVER
    /// be used. Instead use the specific project assemblies "right column",
    /// "footer" or "tab page" controls which still derive from this class
    /// but whose resources are managed by the project assembly and
    /// therefore are localized appropriately. These "project assembly"
    /// resource managed controls seen here are compiled and linked into
    /// the "project assembly" at time of generation here for that purpose.
    /// </remarks>
    internal sealed class StringHolder : UserControl
    {
        /// <summary>
        /// Holds the Backslash_Backslash_N string to be localized.
        /// </summary>
        internal const string BSlash_BSlash_n = @"\n";

        /// <summary>
        /// Holds the Backslash_N string to be localized.
        /// </summary>
        internal const string BSlash_n = "\n";

        #region Strings holders

        /// <summary>
        /// Holds the lblStrUnlocked text to be wrapped by PlugIn.ManagedCode.BSLW.UserAssembly.LocalizableText
        /// at runtime.
        /// </summary>
        internal Label lblStrUnlocked;

        /// <summary>
        /// Holds the lblstrTTDiagnostic text to be wrapped by PlugIn.ManagedCode.BSLW.UserAssembly.LocalizableText
        /// at runtime.
        /// </summary>
        internal Label lblstrTTDiagnostic;

        /// <summary>
        /// Holds the lblstrTTtbCoreClock text to be wrapped by PlugIn.ManagedCode.BSLW.LocalizableText
        /// at runtime.
        /// </summary>
        internal Label lblstrTTtbCoreClock;

        /// <summary>
        /// Holds the lblstrTTtbMemoryClock text to be wrapped by PlugIn.ManagedCode.BSLW.LocalizableText
        /// at runtime.
        /// </summary>
        internal Label lblstrTTtbMemoryClock;

        /// <summary>
        /// Holds the lblstrC text to be wrapped by Localization.Foundation.Private.LocalizableText
        /// at runtime.
        /// </summary>
        internal Label lblstrC;

        /// <summary>
        /// Holds the lblstrMHz text to be wrapped by Localization.Foundation.Private.LocalizableText
        /// at runtime.
        /// </summary>
        internal Label lblstrMHz;

        /// <summary>
        /// Holds the pbOverdrive12 image to be wrapped by Localization.Foundation.Private.LocalizableImage
        /// at runtime.
        /// This private image is not to be exposed as string holder.
        /// </summary>
        internal PictureBox pbOverdrive12;

        /// <summary>
        /// Holds the pbOverdrive11 image to be wrapped by Localization.Foundation.Private.LocalizableImage
        /// at runtime.
        /// This private image is not to be exposed as string holder.
        /// </summary>
        internal PictureBox pbOverdrive11;

        /// <summary>
        /// Holds the pbOverdrive10 image to be wrapped by Localization.Foundation.Private.LocalizableImage
        /// at runtime.
        /// This private image is not to be exposed as string holder.
        /// </summary>
        internal PictureBox pbOverdrive10;

        /// <summary>
        /// Holds the pbOverdrive09 image to be wrapped by Localization.Foundation.Private.LocalizableImage
        /// at runtime.
        /// This private image is not to be exposed as string holder.
        /// </summary>
        internal PictureBox pbOverdrive09;

        /// <summary>
        /// Holds the pbOverdrive08 image to be wrapped by Localization.Foundation.Private.LocalizableImage
        /// at runtime.
        /// This private image is not to be exposed as string holder.
        /// </summary>
        internal PictureBox pbOverdrive08;

        /// <summary>
        /// Holds the pbOverdrive07 image to be wrapped by Localization.Foundation.Private.LocalizableImage
        /// at runtime.
        /// This private image is not to be exposed as string holder.
        /// </summary>
        internal PictureBox pbOverdrive07;

        /// <summary>
        /// Holds the pbOverdrive06 image to be wrapped by Localization.Foundation.Private.LocalizableImage
        /// at runtime.
        /// This private image is not to be exposed as string holder.
        /// </summary>
        internal PictureBox pbOverdrive06;

        /// <summary>
        /// Holds the pbOverdrive05 image to be wrapped by Localization.Foundation.Private.LocalizableImage
        /// at runtime.
        /// This private image is not to be exposed as string holder.
        /// </summary>
        internal PictureBox pbOverdrive05;

        /// <summary>
        /// Holds the pbOverdrive04 image to be wrapped by Localization.Foundation.Private.LocalizableImage
        /// at runtime.
        /// This private image is not to be exposed as string holder.
        /// </summary>
        internal PictureBox pbOverdrive04;

        /// <summary>
        /// Holds the pbOverdrive03 image to be wrapped by Localization.Foundation.Private.LocalizableImage
        /// at runtime.
        /// This private image is not to be exposed as string holder.
        /// </summary>
        internal PictureBox pbOverdrive03;

        /// <summary>
        /// Holds the pbOverdrive02 image to be wrapped by Localization.Foundation.Private.LocalizableImage
        /// at runtime.
        /// This private image is not to be exposed as string holder.
        /// </summary>
        internal PictureBox pbOverdrive02;

        /// <summary>
        /// Holds the pbOverdrive01 image to be wrapped by Localization.Foundation.Private.LocalizableImage
        /// at runtime.
        /// This private image is not to be exposed as string holder.
        /// </summary>
        internal PictureBox pbOverdrive01;

        /// <summary>
        /// Holds the lblStrAll text to be wrapped by PlugIn.ManagedCode.BSLW.UserAssembly.LocalizableText
        /// at runtime.
        /// </summary>
        internal Label lblStrAll;

        /// <summary>
        /// Holds the lblStrGPU text to be wrapped by PlugIn.ManagedCode.BSLW.UserAssembly.LocalizableText
        /// at runtime.
        /// </summary>
        internal Label lblStrGPU;

        /// <summary>
        /// Holds the lblStrOf text to be wrapped by PlugIn.ManagedCode.BSLW.UserAssembly.LocalizableText
        /// at runtime.
        /// </summary>
        internal Label lblStrOf;

        /// <summary>
        /// Holds the lblStrLocked text to be wrapped by PlugIn.ManagedCode.BSLW.LocalizableText
        /// at runtime.
        /// </summary>
        internal Label lblStrLocked;

        /// <summary>
        /// Holds the lblStrResume text to be wrapped by PlugIn.ManagedCode.BSLW.UserAssembly.LocalizableText
        /// at runtime.
        /// </summary>
        internal Label lblStrResume;

        /// <summary>
        /// Holds the lblStrTesting text to be wrapped by PlugIn.ManagedCode.BSLW.UserAssembly.LocalizableText
        /// at runtime.
        /// </summary>
        internal Label lblStrTesting;

        /// <summary>
        /// Holds the lblStrPassed text to be wrapped by PlugIn.ManagedCode.BSLW.UserAssembly.LocalizableText
        /// at runtime.
        /// </summary>
        internal Label lblStrPassed;

        /// <summary>
        /// Holds the lblStrFailed text to be wrapped by PlugIn.ManagedCode.BSLW.UserAssembly.LocalizableText
        /// at runtime.
        /// </summary>
        internal Label lblStrFailed;

        /// <summary>
        /// Holds the lblStrDone text to be wrapped by PlugIn.ManagedCode.BSLW.UserAssembly.LocalizableText
        /// at runtime.
        /// </summary>
        internal Label lblStrDone;

        /// <summary>
        /// Holds the pbOverdrive13 image to be wrapped by Localization.Foundation.Private.LocalizableImage
        /// at runtime.
        /// This private image is not to be exposed as string holder.
        /// </summary>
        internal PictureBox pbOverdrive13;

        /// <summary>
        /// Holds the lblStrAbort text to be wrapped by PlugIn.ManagedCode.BSLW.UserAssembly.LocalizableText
        /// at runtime.
        /// </summary>
        internal Label lblStrAbort;

        /// <summary>
        /// Holds the lblstrTTTestOnce text to be wrapped by PlugIn.ManagedCode.BSLW.LocalizableText
        /// at runtime.
        /// </summary>
        internal Label lblstrTTTestOnce;

        /// <summary>
        /// Holds the lblstrTTcheckboxRequestedClockSettings text to be wrapped by PlugIn.ManagedCode.BSLW.LocalizableText
        /// at runtime.
        /// </summary>
        internal Label lblstrTTcheckboxRequestedClockSettings;

        /// <summary>
        /// Holds the lblstrMsgOD5WarningPPMode text to be wrapped by PlugIn.ManagedCode.BSLW.LocalizableText
        /// at runtime.
        /// </summary>
        internal Label lblstrMsgOD5WarningPPMode;

        /// <summary>
        /// Holds the lblstrMsgOD5WarningACUnplugged text to be wrapped by PlugIn.ManagedCode.BSLW.LocalizableText
        /// at runtime.
        /// </summary>
        internal Label lblstrMsgOD5WarningACUnplugged;

        /// <summary>
        /// Holds the lblstrMsgOD5WarningTitle text to be wrapped by PlugIn.ManagedCode.BSLW.LocalizableText
        /// at runtime.
        /// </summary>
        internal Label lblstrMsgOD5WarningTitle;

        /// <summary>
        /// Holds the lblstrMsgOD5ConfigurationTitle text to be wrapped by PlugIn.ManagedCode.BSLW.LocalizableText
        /// at runtime.
        /// </summary>
        internal Label lblstrMsgOD5ConfigurationTitle;

        /// <summary>
        /// Holds the lblstrGBTitleEnablePRIRETIAOverdrive text to be wrapped by PlugIn.ManagedCode.BSLW.LocalizableText
        /// at runtime.
        /// </summary>
        internal Label lblstrGBTitleEnablePRIRETIAOverdrive;

        /// <summary>
        /// Holds the lblstrGBTitleRequestedClockSettings text to be wrapped by PlugIn.ManagedCode.BSLW.LocalizableText
        /// at runtime.
        /// </summary>
        internal Label lblstrGBTitleRequestedClockSettings;

        /// <summary>
        /// Holds the lblStrOK text to be wrapped by PlugIn.ManagedCode.BSLW.UserAssembly.LocalizableText
        /// at runtime.
        /// </summary>
        internal Label lblStrOK;

        /// <summary>
        /// Holds the lblstrPercent text to be wrapped by Localization.Foundation.Private.LocalizableText
        /// at runtime.
        /// </summary>
        internal Label lblstrPercent;

        /// <summary>
        /// Holds the lblstrRPM text to be wrapped by Localization.Foundation.Private.LocalizableText
        /// at runtime.
        /// </summary>
        internal Label lblstrRPM;

        /// <summary>
        /// Holds the lblstrTTtbFanSpeed text to be wrapped by PlugIn.ManagedCode.BSLW.LocalizableText
        /// at runtime.
        /// </summary>
        internal Label lblstrTTtbFanSpeed;

        /// <summary>
        /// Holds the lblstrTTcbFanSpeed text to be wrapped by PlugIn.ManagedCode.BSLW.LocalizableText
        /// at runtime.
        /// </summary>
        internal Label lblstrTTcbFanSpeed;

        /// <summary>
        /// Holds the pbFanSpeed1 image to be wrapped by Localization.Foundation.Private.LocalizableImage
        /// at runtime.
        /// This private image is not to be exposed as string holder.
        /// </summary>
        internal PictureBox pbFanSpeed1;

        /// <summary>
        /// Holds the pbFanSpeed3 image to be wrapped by Localization.Foundation.Private.LocalizableImage
        /// at runtime.
        /// This private image is not to be exposed as string holder.
        /// </summary>
        internal PictureBox pbFanSpeed3;

        /// <summary>
        /// Holds the pbFanSpeed6 image to be wrapped by Localization.Foundation.Private.LocalizableImage
        /// at runtime.
        /// This private image is not to be exposed as string holder.
        /// </summary>
        internal PictureBox pbFanSpeed6;

        /// <summary>
        /// Holds the pbFanSpeed4 image to be wrapped by Localization.Foundation.Private.LocalizableImage
        /// at runtime.
        /// This private image is not to be exposed as string holder.
        /// </summary>
        internal PictureBox pbFanSpeed4;

        /// <summary>
        /// Holds the pbFanSpeed5 image to be wrapped by Localization.Foundation.Private.LocalizableImage
        /// at runtime.
        /// This private image is not to be exposed as string holder.
        /// </summary>
        internal PictureBox pbFanSpeed5;

        /// <summary>
        /// Holds the pbFanSpeed2 image to be wrapped by Localization.Foundation.Private.LocalizableImage
        /// at runtime.
        /// This private image is not to be exposed as string holder.
        /// </summary>
        internal PictureBox pbFanSpeed2;

        /// <summary>
        /// Holds the lblstrDefault_CRT_Name text to be wrapped by PlugIn.ManagedCode.BSLW.LocalizableText
        /// at runtime.
        /// </summary>
        internal Label lblstrDefault_CRT_Name;

        /// <summary>
        /// Holds the lblstrDefault_CV_Name text to be wrapped by PlugIn.ManagedCode.BSLW.LocalizableText
        /// at runtime.
        /// </summary>
        internal Label lblstrDefault_CV_Name;

        /// <summary>
        /// Holds the lblstrDefault_Device_Name text to be wrapped by PlugIn.ManagedCode.BSLW.LocalizableText
        /// at runtime.
        /// </summary>
        internal Label lblstrDefault_Device_Name;

        /// <summary>
        /// Holds the lblstrDefault_DFP_Name text to be wrapped by PlugIn.ManagedCode.BSLW.LocalizableText
        /// at runtime.
        /// </summary>
        internal Label lblstrDefault_DFP_Name;

        /// <summary>
        /// Holds the lblstrDefault_LCD_Name text to be wrapped by PlugIn.ManagedCode.BSLW.LocalizableText
        /// at runtime.
        /// </summary>
        internal Label lblstrDefault_LCD_Name;

        /// <summary>
        /// Holds the lblstrDefault_TV_Name text to be wrapped by PlugIn.ManagedCode.BSLW.LocalizableText
        /// at runtime.
        /// </summary>
        internal Label lblstrDefault_TV_Name;

        /// <summary>
        /// Holds the lblstrTTtbPC text to be wrapped by PlugIn.ManagedCode.BSLW.LocalizableText
        /// at runtime.
        /// </summary>
        internal Label lblstrTTtbPC;
        #endregion

        /// <summary>
        /// Initializes a new instance of the StringHolder class.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "ADL generated.")]
        internal StringHolder()
            : base()
        {
            // This call is required by the Windows Form Designer.
            this.InitializeComponent();

            // Apply string loc
            ResourceManager.ApplyResources(this);
        }

        /// <summary>
        /// Cleans up any resources being used.
        /// </summary>
        /// <param name="isDisposing_">
        /// This property indicates whether the derived class should explicitly dispose its state or free all resources.
        /// Passed down to our base implementation.
        /// </param>
        protected override void Dispose(bool isDisposing_)
        {
            base.Dispose(isDisposing_);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods.", Justification = "This constructor is being called only from StringHolders.")]
        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringHolder));
            this.lblStrUnlocked = new System.Windows.Forms.Label();
            this.lblstrTTDiagnostic = new System.Windows.Forms.Label();
            this.lblstrTTtbCoreClock = new System.Windows.Forms.Label();
            this.lblstrTTtbMemoryClock = new System.Windows.Forms.Label();
            this.lblstrC = new System.Windows.Forms.Label();
            this.lblstrMHz = new System.Windows.Forms.Label();
            this.pbOverdrive04 = new System.Windows.Forms.PictureBox();
            this.pbOverdrive12 = new System.Windows.Forms.PictureBox();
            this.pbOverdrive11 = new System.Windows.Forms.PictureBox();
            this.pbOverdrive10 = new System.Windows.Forms.PictureBox();
            this.pbOverdrive09 = new System.Windows.Forms.PictureBox();
            this.pbOverdrive08 = new System.Windows.Forms.PictureBox();
            this.pbOverdrive07 = new System.Windows.Forms.PictureBox();
            this.pbOverdrive06 = new System.Windows.Forms.PictureBox();
            this.pbOverdrive05 = new System.Windows.Forms.PictureBox();
            this.pbOverdrive03 = new System.Windows.Forms.PictureBox();
            this.pbOverdrive02 = new System.Windows.Forms.PictureBox();
            this.pbOverdrive01 = new System.Windows.Forms.PictureBox();
            this.lblStrAll = new System.Windows.Forms.Label();
            this.lblStrGPU = new System.Windows.Forms.Label();
            this.lblStrOf = new System.Windows.Forms.Label();
            this.lblStrLocked = new System.Windows.Forms.Label();
            this.lblStrResume = new System.Windows.Forms.Label();
            this.lblStrTesting = new System.Windows.Forms.Label();
            this.lblStrPassed = new System.Windows.Forms.Label();
            this.lblStrFailed = new System.Windows.Forms.Label();
            this.lblStrDone = new System.Windows.Forms.Label();
            this.pbOverdrive13 = new System.Windows.Forms.PictureBox();
            this.lblStrAbort = new System.Windows.Forms.Label();
            this.lblstrTTTestOnce = new System.Windows.Forms.Label();
            this.lblstrTTcheckboxRequestedClockSettings = new System.Windows.Forms.Label();
            this.lblstrMsgOD5WarningPPMode = new System.Windows.Forms.Label();
            this.lblstrMsgOD5WarningACUnplugged = new System.Windows.Forms.Label();
            this.lblstrMsgOD5WarningTitle = new System.Windows.Forms.Label();
            this.lblstrMsgOD5ConfigurationTitle = new System.Windows.Forms.Label();
            this.lblstrGBTitleEnablePRIRETIAOverdrive = new System.Windows.Forms.Label();
            this.lblstrGBTitleRequestedClockSettings = new System.Windows.Forms.Label();
            this.lblStrOK = new System.Windows.Forms.Label();
            this.lblstrPercent = new System.Windows.Forms.Label();
            this.lblstrRPM = new System.Windows.Forms.Label();
            this.lblstrTTtbFanSpeed = new System.Windows.Forms.Label();
            this.lblstrTTcbFanSpeed = new System.Windows.Forms.Label();
            this.pbFanSpeed1 = new System.Windows.Forms.PictureBox();
            this.pbFanSpeed3 = new System.Windows.Forms.PictureBox();
            this.pbFanSpeed6 = new System.Windows.Forms.PictureBox();
            this.pbFanSpeed4 = new System.Windows.Forms.PictureBox();
            this.pbFanSpeed5 = new System.Windows.Forms.PictureBox();
            this.pbFanSpeed2 = new System.Windows.Forms.PictureBox();
            this.lblstrDefault_CRT_Name = new System.Windows.Forms.Label();
            this.lblstrDefault_CV_Name = new System.Windows.Forms.Label();
            this.lblstrDefault_Device_Name = new System.Windows.Forms.Label();
            this.lblstrDefault_DFP_Name = new System.Windows.Forms.Label();
            this.lblstrDefault_LCD_Name = new System.Windows.Forms.Label();
            this.lblstrDefault_TV_Name = new System.Windows.Forms.Label();
            this.lblstrTTtbPC = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive04)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive09)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive08)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive07)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive06)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive05)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive03)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive02)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive01)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFanSpeed1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFanSpeed3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFanSpeed6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFanSpeed4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFanSpeed5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFanSpeed2)).BeginInit();
            this.SuspendLayout();
            // 
            // lblStrUnlocked
            // 
            this.lblStrUnlocked.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblStrUnlocked, "lblStrUnlocked");
            this.lblStrUnlocked.Name = "lblStrUnlocked";
            // 
            // lblstrTTDiagnostic
            // 
            this.lblstrTTDiagnostic.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblstrTTDiagnostic, "lblstrTTDiagnostic");
            this.lblstrTTDiagnostic.Name = "lblstrTTDiagnostic";
            // 
            // lblstrTTtbCoreClock
            // 
            this.lblstrTTtbCoreClock.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblstrTTtbCoreClock, "lblstrTTtbCoreClock");
            this.lblstrTTtbCoreClock.Name = "lblstrTTtbCoreClock";
            // 
            // lblstrTTtbMemoryClock
            // 
            this.lblstrTTtbMemoryClock.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblstrTTtbMemoryClock, "lblstrTTtbMemoryClock");
            this.lblstrTTtbMemoryClock.Name = "lblstrTTtbMemoryClock";
            // 
            // lblstrC
            // 
            resources.ApplyResources(this.lblstrC, "lblstrC");
            this.lblstrC.Name = "lblstrC";
            // 
            // lblstrMHz
            // 
            resources.ApplyResources(this.lblstrMHz, "lblstrMHz");
            this.lblstrMHz.Name = "lblstrMHz";
            // 
            // pbOverdrive04
            // 
            resources.ApplyResources(this.pbOverdrive04, "pbOverdrive04");
            this.pbOverdrive04.Name = "pbOverdrive04";
            this.pbOverdrive04.TabStop = false;
            // 
            // pbOverdrive12
            // 
            resources.ApplyResources(this.pbOverdrive12, "pbOverdrive12");
            this.pbOverdrive12.Name = "pbOverdrive12";
            this.pbOverdrive12.TabStop = false;
            // 
            // pbOverdrive11
            // 
            resources.ApplyResources(this.pbOverdrive11, "pbOverdrive11");
            this.pbOverdrive11.Name = "pbOverdrive11";
            this.pbOverdrive11.TabStop = false;
            // 
            // pbOverdrive10
            // 
            resources.ApplyResources(this.pbOverdrive10, "pbOverdrive10");
            this.pbOverdrive10.Name = "pbOverdrive10";
            this.pbOverdrive10.TabStop = false;
            // 
            // pbOverdrive09
            // 
            resources.ApplyResources(this.pbOverdrive09, "pbOverdrive09");
            this.pbOverdrive09.Name = "pbOverdrive09";
            this.pbOverdrive09.TabStop = false;
            // 
            // pbOverdrive08
            // 
            resources.ApplyResources(this.pbOverdrive08, "pbOverdrive08");
            this.pbOverdrive08.Name = "pbOverdrive08";
            this.pbOverdrive08.TabStop = false;
            // 
            // pbOverdrive07
            // 
            resources.ApplyResources(this.pbOverdrive07, "pbOverdrive07");
            this.pbOverdrive07.Name = "pbOverdrive07";
            this.pbOverdrive07.TabStop = false;
            // 
            // pbOverdrive06
            // 
            resources.ApplyResources(this.pbOverdrive06, "pbOverdrive06");
            this.pbOverdrive06.Name = "pbOverdrive06";
            this.pbOverdrive06.TabStop = false;
            // 
            // pbOverdrive05
            // 
            resources.ApplyResources(this.pbOverdrive05, "pbOverdrive05");
            this.pbOverdrive05.Name = "pbOverdrive05";
            this.pbOverdrive05.TabStop = false;
            // 
            // pbOverdrive03
            // 
            resources.ApplyResources(this.pbOverdrive03, "pbOverdrive03");
            this.pbOverdrive03.Name = "pbOverdrive03";
            this.pbOverdrive03.TabStop = false;
            // 
            // pbOverdrive02
            // 
            resources.ApplyResources(this.pbOverdrive02, "pbOverdrive02");
            this.pbOverdrive02.Name = "pbOverdrive02";
            this.pbOverdrive02.TabStop = false;
            // 
            // pbOverdrive01
            // 
            resources.ApplyResources(this.pbOverdrive01, "pbOverdrive01");
            this.pbOverdrive01.Name = "pbOverdrive01";
            this.pbOverdrive01.TabStop = false;
            // 
            // lblStrAll
            // 
            resources.ApplyResources(this.lblStrAll, "lblStrAll");
            this.lblStrAll.Name = "lblStrAll";
            // 
            // lblStrGPU
            // 
            resources.ApplyResources(this.lblStrGPU, "lblStrGPU");
            this.lblStrGPU.Name = "lblStrGPU";
            // 
            // lblStrOf
            // 
            resources.ApplyResources(this.lblStrOf, "lblStrOf");
            this.lblStrOf.Name = "lblStrOf";
            // 
            // lblStrLocked
            // 
            this.lblStrLocked.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblStrLocked, "lblStrLocked");
            this.lblStrLocked.Name = "lblStrLocked";
            // 
            // lblStrResume
            // 
            this.lblStrResume.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblStrResume, "lblStrResume");
            this.lblStrResume.Name = "lblStrResume";
            // 
            // lblStrTesting
            // 
            this.lblStrTesting.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblStrTesting, "lblStrTesting");
            this.lblStrTesting.Name = "lblStrTesting";
            // 
            // lblStrPassed
            // 
            this.lblStrPassed.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblStrPassed, "lblStrPassed");
            this.lblStrPassed.Name = "lblStrPassed";
            // 
            // lblStrFailed
            // 
            this.lblStrFailed.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblStrFailed, "lblStrFailed");
            this.lblStrFailed.Name = "lblStrFailed";
            // 
            // lblStrDone
            // 
            this.lblStrDone.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblStrDone, "lblStrDone");
            this.lblStrDone.Name = "lblStrDone";
            // 
            // pbOverdrive13
            // 
            resources.ApplyResources(this.pbOverdrive13, "pbOverdrive13");
            this.pbOverdrive13.Name = "pbOverdrive13";
            this.pbOverdrive13.TabStop = false;
            // 
            // lblStrAbort
            // 
            this.lblStrAbort.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblStrAbort, "lblStrAbort");
            this.lblStrAbort.Name = "lblStrAbort";
            // 
            // lblstrTTTestOnce
            // 
            this.lblstrTTTestOnce.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblstrTTTestOnce, "lblstrTTTestOnce");
            this.lblstrTTTestOnce.Name = "lblstrTTTestOnce";
            // 
            // lblstrTTcheckboxRequestedClockSettings
            // 
            this.lblstrTTcheckboxRequestedClockSettings.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblstrTTcheckboxRequestedClockSettings, "lblstrTTcheckboxRequestedClockSettings");
            this.lblstrTTcheckboxRequestedClockSettings.Name = "lblstrTTcheckboxRequestedClockSettings";
            // 
            // lblstrMsgOD5WarningPPMode
            // 
            this.lblstrMsgOD5WarningPPMode.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblstrMsgOD5WarningPPMode, "lblstrMsgOD5WarningPPMode");
            this.lblstrMsgOD5WarningPPMode.Name = "lblstrMsgOD5WarningPPMode";
            // 
            // lblstrMsgOD5WarningACUnplugged
            // 
            this.lblstrMsgOD5WarningACUnplugged.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblstrMsgOD5WarningACUnplugged, "lblstrMsgOD5WarningACUnplugged");
            this.lblstrMsgOD5WarningACUnplugged.Name = "lblstrMsgOD5WarningACUnplugged";
            // 
            // lblstrMsgOD5WarningTitle
            // 
            this.lblstrMsgOD5WarningTitle.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblstrMsgOD5WarningTitle, "lblstrMsgOD5WarningTitle");
            this.lblstrMsgOD5WarningTitle.Name = "lblstrMsgOD5WarningTitle";
            // 
            // lblstrMsgOD5ConfigurationTitle
            // 
            this.lblstrMsgOD5ConfigurationTitle.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblstrMsgOD5ConfigurationTitle, "lblstrMsgOD5ConfigurationTitle");
            this.lblstrMsgOD5ConfigurationTitle.Name = "lblstrMsgOD5ConfigurationTitle";
            // 
            // lblstrGBTitleEnablePRIRETIAOverdrive
            // 
            this.lblstrGBTitleEnablePRIRETIAOverdrive.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblstrGBTitleEnablePRIRETIAOverdrive, "lblstrGBTitleEnablePRIRETIAOverdrive");
            this.lblstrGBTitleEnablePRIRETIAOverdrive.Name = "lblstrGBTitleEnablePRIRETIAOverdrive";
            // 
            // lblstrGBTitleRequestedClockSettings
            // 
            this.lblstrGBTitleRequestedClockSettings.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblstrGBTitleRequestedClockSettings, "lblstrGBTitleRequestedClockSettings");
            this.lblstrGBTitleRequestedClockSettings.Name = "lblstrGBTitleRequestedClockSettings";
            // 
            // lblStrOK
            // 
            this.lblStrOK.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblStrOK, "lblStrOK");
            this.lblStrOK.Name = "lblStrOK";
            // 
            // lblstrPercent
            // 
            resources.ApplyResources(this.lblstrPercent, "lblstrPercent");
            this.lblstrPercent.Name = "lblstrPercent";
            // 
            // lblstrRPM
            // 
            resources.ApplyResources(this.lblstrRPM, "lblstrRPM");
            this.lblstrRPM.Name = "lblstrRPM";
            // 
            // lblstrTTtbFanSpeed
            // 
            this.lblstrTTtbFanSpeed.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblstrTTtbFanSpeed, "lblstrTTtbFanSpeed");
            this.lblstrTTtbFanSpeed.Name = "lblstrTTtbFanSpeed";
            // 
            // lblstrTTcbFanSpeed
            // 
            this.lblstrTTcbFanSpeed.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblstrTTcbFanSpeed, "lblstrTTcbFanSpeed");
            this.lblstrTTcbFanSpeed.Name = "lblstrTTcbFanSpeed";
            // 
            // pbFanSpeed1
            // 
            resources.ApplyResources(this.pbFanSpeed1, "pbFanSpeed1");
            this.pbFanSpeed1.Name = "pbFanSpeed1";
            this.pbFanSpeed1.TabStop = false;
            // 
            // pbFanSpeed3
            // 
            resources.ApplyResources(this.pbFanSpeed3, "pbFanSpeed3");
            this.pbFanSpeed3.Name = "pbFanSpeed3";
            this.pbFanSpeed3.TabStop = false;
            // 
            // pbFanSpeed6
            // 
            resources.ApplyResources(this.pbFanSpeed6, "pbFanSpeed6");
            this.pbFanSpeed6.Name = "pbFanSpeed6";
            this.pbFanSpeed6.TabStop = false;
            // 
            // pbFanSpeed4
            // 
            resources.ApplyResources(this.pbFanSpeed4, "pbFanSpeed4");
            this.pbFanSpeed4.Name = "pbFanSpeed4";
            this.pbFanSpeed4.TabStop = false;
            // 
            // pbFanSpeed5
            // 
            resources.ApplyResources(this.pbFanSpeed5, "pbFanSpeed5");
            this.pbFanSpeed5.Name = "pbFanSpeed5";
            this.pbFanSpeed5.TabStop = false;
            // 
            // pbFanSpeed2
            // 
            resources.ApplyResources(this.pbFanSpeed2, "pbFanSpeed2");
            this.pbFanSpeed2.Name = "pbFanSpeed2";
            this.pbFanSpeed2.TabStop = false;
            // 
            // lblstrDefault_CRT_Name
            // 
            resources.ApplyResources(this.lblstrDefault_CRT_Name, "lblstrDefault_CRT_Name");
            this.lblstrDefault_CRT_Name.Name = "lblstrDefault_CRT_Name";
            // 
            // lblstrDefault_CV_Name
            // 
            resources.ApplyResources(this.lblstrDefault_CV_Name, "lblstrDefault_CV_Name");
            this.lblstrDefault_CV_Name.Name = "lblstrDefault_CV_Name";
            // 
            // lblstrDefault_Device_Name
            // 
            resources.ApplyResources(this.lblstrDefault_Device_Name, "lblstrDefault_Device_Name");
            this.lblstrDefault_Device_Name.Name = "lblstrDefault_Device_Name";
            // 
            // lblstrDefault_DFP_Name
            // 
            resources.ApplyResources(this.lblstrDefault_DFP_Name, "lblstrDefault_DFP_Name");
            this.lblstrDefault_DFP_Name.Name = "lblstrDefault_DFP_Name";
            // 
            // lblstrDefault_LCD_Name
            // 
            resources.ApplyResources(this.lblstrDefault_LCD_Name, "lblstrDefault_LCD_Name");
            this.lblstrDefault_LCD_Name.Name = "lblstrDefault_LCD_Name";
            // 
            // lblstrDefault_TV_Name
            // 
            resources.ApplyResources(this.lblstrDefault_TV_Name, "lblstrDefault_TV_Name");
            this.lblstrDefault_TV_Name.Name = "lblstrDefault_TV_Name";
            // 
            // lblstrTTtbPC
            // 
            this.lblstrTTtbPC.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblstrTTtbPC, "lblstrTTtbPC");
            this.lblstrTTtbPC.Name = "lblstrTTtbPC";
            // 
            // StringHolder
            // 
            this.Controls.Add(this.lblstrTTtbPC);
            this.Controls.Add(this.lblstrDefault_TV_Name);
            this.Controls.Add(this.lblstrDefault_LCD_Name);
            this.Controls.Add(this.lblstrDefault_DFP_Name);
            this.Controls.Add(this.lblstrDefault_Device_Name);
            this.Controls.Add(this.lblstrDefault_CV_Name);
            this.Controls.Add(this.lblstrDefault_CRT_Name);
            this.Controls.Add(this.pbFanSpeed2);
            this.Controls.Add(this.pbFanSpeed5);
            this.Controls.Add(this.pbFanSpeed4);
            this.Controls.Add(this.pbFanSpeed6);
            this.Controls.Add(this.pbFanSpeed3);
            this.Controls.Add(this.pbFanSpeed1);
            this.Controls.Add(this.lblstrTTcbFanSpeed);
            this.Controls.Add(this.lblstrTTtbFanSpeed);
            this.Controls.Add(this.lblstrRPM);
            this.Controls.Add(this.lblstrPercent);
            this.Controls.Add(this.lblStrOK);
            this.Controls.Add(this.lblstrGBTitleRequestedClockSettings);
            this.Controls.Add(this.lblstrGBTitleEnablePRIRETIAOverdrive);
            this.Controls.Add(this.lblstrMsgOD5ConfigurationTitle);
            this.Controls.Add(this.lblstrMsgOD5WarningTitle);
            this.Controls.Add(this.lblstrMsgOD5WarningACUnplugged);
            this.Controls.Add(this.lblstrMsgOD5WarningPPMode);
            this.Controls.Add(this.lblstrTTcheckboxRequestedClockSettings);
            this.Controls.Add(this.lblstrTTTestOnce);
            this.Controls.Add(this.lblStrAbort);
            this.Controls.Add(this.pbOverdrive13);
            this.Controls.Add(this.lblStrDone);
            this.Controls.Add(this.lblStrFailed);
            this.Controls.Add(this.lblStrPassed);
            this.Controls.Add(this.lblStrTesting);
            this.Controls.Add(this.lblStrResume);
            this.Controls.Add(this.lblStrLocked);
            this.Controls.Add(this.lblStrOf);
            this.Controls.Add(this.lblStrGPU);
            this.Controls.Add(this.lblStrAll);
            this.Controls.Add(this.pbOverdrive04);
            this.Controls.Add(this.pbOverdrive12);
            this.Controls.Add(this.pbOverdrive11);
            this.Controls.Add(this.pbOverdrive10);
            this.Controls.Add(this.pbOverdrive09);
            this.Controls.Add(this.pbOverdrive08);
            this.Controls.Add(this.pbOverdrive07);
            this.Controls.Add(this.pbOverdrive06);
            this.Controls.Add(this.pbOverdrive05);
            this.Controls.Add(this.pbOverdrive03);
            this.Controls.Add(this.pbOverdrive02);
            this.Controls.Add(this.pbOverdrive01);
            this.Controls.Add(this.lblstrC);
            this.Controls.Add(this.lblstrMHz);
            this.Controls.Add(this.lblstrTTtbMemoryClock);
            this.Controls.Add(this.lblstrTTtbCoreClock);
            this.Controls.Add(this.lblstrTTDiagnostic);
            this.Controls.Add(this.lblStrUnlocked);
            resources.ApplyResources(this, "$this");
            this.Name = "StringHolder";
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive04)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive09)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive08)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive07)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive06)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive05)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive03)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive02)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive01)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFanSpeed1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFanSpeed3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFanSpeed6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFanSpeed4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFanSpeed5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFanSpeed2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
