/*
 * Builds a holder control that keeps one copy of the wizard's user-visible strings and images as
 * child labels and picture boxes. A single shared instance is created when the class is first
 * used. Its constructor runs InitializeComponent, which creates every child and fills it from the
 * embedded resources under the child's own name. It then passes the finished control to a second
 * resource routine. Other code in the assembly reads the internal fields of that shared instance
 * to get localized text.
 */
namespace VELVIVEX.CLI.Aspect.TransCode.Graphics.Wizard
{
    /// <summary>
    /// The control acts as a container of resources. Each field's Text or Image comes from the
    /// resource entry whose key is the string literal used for that field in InitializeComponent.
    /// </summary>
    public class UC_StringHolder : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// A static field initializer builds this instance, with all its children and resource
        /// lookups, on whichever thread first touches the class. Constructing more instances would
        /// load every resource again into separate controls.
        /// </summary>
        internal static UC_StringHolder StringHolder = new UC_StringHolder();
        /// <summary>
        /// The internal constructor means only this assembly can create instances.
        /// InitializeComponent must run first, because the child fields stay null until it assigns
        /// them, and the later ApplyResources call receives this control with its children already
        /// in place.
        /// </summary>
        internal UC_StringHolder() : base()
        {
            //This call is required by the Windows.Forms Designer.
            this.InitializeComponent();

            //Add any initialization after the InitializeComponent() call
            ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);
        }
        //UserControl overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            // Managed members are released only on an explicit Dispose. The finalizer path, with
            // disposing false, skips this block.
            if (disposing)
            {
                // The null check matters because components starts as null and InitializeComponent
                // never assigns it. The child labels are disposed through the Controls collection
                // by base.Dispose instead.
                if ((this.components != null))
                {
                    this.components.Dispose();
                }
            }
            // Must run on both paths so the base control can release its children and window
            // handle.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every label follows one pattern: its resource key equals its field name. If the field is
        /// renamed without changing the key literal in InitializeComponent, the label silently
        /// loses its resource values.
        /// </summary>
        internal System.Windows.Forms.Label lbl_Cancel_Encoding;

        internal System.Windows.Forms.Label lbl_Warning;
        internal System.Windows.Forms.Label lbl_Note;
        internal System.Windows.Forms.Label lbl_FileStep_Title;
        internal System.Windows.Forms.Label lbl_FileStep_Description;
        internal System.Windows.Forms.Label lbl_ResultStep_Title;
        internal System.Windows.Forms.Label lbl_ResultStep_Description;
        internal System.Windows.Forms.Label lbl_MB_MIN;
        internal System.Windows.Forms.Label lbl_kbps;
        internal System.Windows.Forms.Label lbl_Complete;
        internal System.Windows.Forms.Label lbl_ResultStep_Description_Ext;
        internal System.Windows.Forms.Label lbl_FormatUnknown;
        internal System.Windows.Forms.Label lbl_FileExist;
        /// <summary>
        /// The generic names label1 through label4 are also resource keys as written, so they must
        /// stay in step with the resource file.
        /// </summary>
        internal System.Windows.Forms.Label label1;
        /// <summary>
        /// PictureBox fields are wrapped in BeginInit and EndInit during setup and have TabStop
        /// turned off. Their images come only from resources.
        /// </summary>
        internal System.Windows.Forms.PictureBox pbMenuIcon;
        internal System.Windows.Forms.Label lblTranscoderTitle;
        internal System.Windows.Forms.Label lblTranscoderDescription;
        internal System.Windows.Forms.Label lbl_PropertyStep_Title;
        internal System.Windows.Forms.Label lbl_PropertyStep_Description;
        /// <summary>
        /// This image is filled by resources in the same way as pbMenuIcon and is also excluded
        /// from tab order.
        /// </summary>
        internal System.Windows.Forms.PictureBox picBanner;
        internal System.Windows.Forms.Label lblUnsupportedFormat;
        internal System.Windows.Forms.Label lblUnsupportedFormatDesp;
        internal System.Windows.Forms.Label lblNoAssociatePlayer;
        internal System.Windows.Forms.Label lblNoAssociatePlayerDesp;
        internal System.Windows.Forms.Label lbl_Description_iPod;
        internal System.Windows.Forms.Label lbl_Description_PSP;
        internal System.Windows.Forms.Label lbl_FileType_PSP;
        internal System.Windows.Forms.Label lbl_FileType_iPod;
        internal System.Windows.Forms.Label lbl_GB;
        internal System.Windows.Forms.Label lbl_MB;
        internal System.Windows.Forms.Label lbl_DateTime;
        internal System.Windows.Forms.Label lbl_FileName;
        internal System.Windows.Forms.Label lbl_Description_WMV9_PMC;
        internal System.Windows.Forms.Label lbl_Description_WMV9_GENERIC;
        internal System.Windows.Forms.Label lbl_Description_MPEG_AVI;
        internal System.Windows.Forms.Label lbl_Description_DVD;
        internal System.Windows.Forms.Label lbl_Description_SVCD;
        internal System.Windows.Forms.Label lbl_Description_VideoCD;
        internal System.Windows.Forms.Label lbl_Description_MPEG_2;
        internal System.Windows.Forms.Label lbl_Description_MPEG_1;
        internal System.Windows.Forms.Label label2;
        internal System.Windows.Forms.Label label3;
        internal System.Windows.Forms.Label lbl_EstimatedDuration;
        internal System.Windows.Forms.Label lbl_DVD_4dot4GB;
        internal System.Windows.Forms.Label lbl_CD_650MB;
        internal System.Windows.Forms.Label lbl_Bitrate_Audio;
        internal System.Windows.Forms.Label lbl_Audio_Format;
        internal System.Windows.Forms.Label lbl_kb_second;
        internal System.Windows.Forms.Label lbl_Temporal;
        internal System.Windows.Forms.Label lbl_Spatial;
        internal System.Windows.Forms.Label lbl_Video_Soap;
        internal System.Windows.Forms.Label lbl_Off;
        internal System.Windows.Forms.Label lbl_On;
        internal System.Windows.Forms.Label lbl_Inverse_3_3_Pulldown;
        internal System.Windows.Forms.Label lbl_Deinterlacing;
        internal System.Windows.Forms.Label lbl_Frames_Per_GOP;
        internal System.Windows.Forms.Label lbl_GOP_Sequence;
        internal System.Windows.Forms.Label lbl_Vertical_Flip;
        internal System.Windows.Forms.Label lbl_Horizontal_Flip;
        internal System.Windows.Forms.Label lbl_None;
        internal System.Windows.Forms.Label lbl_Degrees;
        internal System.Windows.Forms.Label lbl_Rotation_Flip;
        internal System.Windows.Forms.Label lbl_43_149_Crop_Letterbox;
        internal System.Windows.Forms.Label lbl_169_149_Crop_Pillarbox;
        internal System.Windows.Forms.Label lbl_16_9_Anamorphic_Stretch;
        internal System.Windows.Forms.Label lbl_16_9_Crop;
        internal System.Windows.Forms.Label lbl_16_9_Pillarbox;
        internal System.Windows.Forms.Label lbl_4_3_Anamorphic_Squeeze;
        internal System.Windows.Forms.Label lbl_4_3_Crop;
        internal System.Windows.Forms.Label lbl_4_3_LetterBox;
        internal System.Windows.Forms.Label lbl_16_9;
        internal System.Windows.Forms.Label lbl_4_3;
        internal System.Windows.Forms.Label lbl_Auto;
        internal System.Windows.Forms.Label lbl_AspectRatio;
        internal System.Windows.Forms.Label lbl_NA;
        internal System.Windows.Forms.Label lbl_Target_Bitrate_Video;
        internal System.Windows.Forms.Label lbl_mbps;
        internal System.Windows.Forms.Label lbl_Maximun_Bitrate_Video;
        internal System.Windows.Forms.Label lbl_EncodingStandard;
        internal System.Windows.Forms.Label lbl_Estimated_FileSize;
        internal System.Windows.Forms.Label lbl_MB_SECOND;
        internal System.Windows.Forms.Label lbl_TotalBitrate;
        internal System.Windows.Forms.Label lbl_Resolution;
        internal System.Windows.Forms.Label lbl_Vertical_Aspect_Ratio;
        internal System.Windows.Forms.Label lbl_Horizontal_Aspect_Ratio;
        internal System.Windows.Forms.Label lbl_Frames_Second;
        internal System.Windows.Forms.Label lbl_FrameRate;
        /// <summary>
        /// label4 is set up the same way as the other generic labels: FlatStyle is set to Standard
        /// before its resources are applied.
        /// </summary>
        internal System.Windows.Forms.Label label4;
        internal System.Windows.Forms.Label lbl_Bitrate;
        internal System.Windows.Forms.Label lbl_Duration;
        internal System.Windows.Forms.Label lbl_KB;
        internal System.Windows.Forms.Label lbl_FileSize;
        internal System.Windows.Forms.Label lbl_FileType_WMV9_PMC;
        internal System.Windows.Forms.Label lbl_FileType_WMV9_GENERIC;
        internal System.Windows.Forms.Label lbl_FileType_MPEG_AVI;
        internal System.Windows.Forms.Label lbl_FileType_DVD;
        internal System.Windows.Forms.Label lbl_FileType_SVCD;
        internal System.Windows.Forms.Label lbl_FileType_VideoCD;
        internal System.Windows.Forms.Label lbl_FileType_MPEG_2;
        internal System.Windows.Forms.Label lbl_FileType_MPEG_1;
        /// <summary>
        /// These HD file-type labels, like the HD description labels and the first dozen labels,
        /// get no explicit FlatStyle. They keep the Label default, Standard, apart from whatever
        /// their resources set.
        /// </summary>
        internal System.Windows.Forms.Label lbl_FileType_MPEG2_HD720P;
        internal System.Windows.Forms.Label lbl_FileType_MPEG2_HD1080P;
        internal System.Windows.Forms.Label lbl_FileType_H264_HD720P;
        internal System.Windows.Forms.Label lbl_FileType_H264_HD1080P;
        internal System.Windows.Forms.Label lbl_Description_MPEG2_HD720P;
        internal System.Windows.Forms.Label lbl_Description_MPEG2_HD1080P;
        internal System.Windows.Forms.Label lbl_Description_H264_HD720P;
        internal System.Windows.Forms.Label lbl_Description_H264_HD1080P;
        internal System.Windows.Forms.Label lblUnavailableFolderDesp;
        /// <summary>
        /// The last two fields declared are the first two added to Controls, so they sit at the
        /// front of the z-order. The add order runs roughly in reverse of the declaration order.
        /// </summary>
        internal System.Windows.Forms.Label lblUnavailableFolder;
        //Required by the Windows.Forms Designer
        private System.ComponentModel.Container components = null;

        //NOTE: The following procedure is required by the Windows.Forms Designer
        //It can be modified using the Windows.Forms Designer.
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_StringHolder));
            this.lbl_Cancel_Encoding = new System.Windows.Forms.Label();
            this.lbl_Warning = new System.Windows.Forms.Label();
            this.lbl_Note = new System.Windows.Forms.Label();
            this.lbl_FileStep_Title = new System.Windows.Forms.Label();
            this.lbl_FileStep_Description = new System.Windows.Forms.Label();
            this.lbl_ResultStep_Title = new System.Windows.Forms.Label();
            this.lbl_ResultStep_Description = new System.Windows.Forms.Label();
            this.lbl_MB_MIN = new System.Windows.Forms.Label();
            this.lbl_kbps = new System.Windows.Forms.Label();
            this.lbl_Complete = new System.Windows.Forms.Label();
            this.lbl_ResultStep_Description_Ext = new System.Windows.Forms.Label();
            this.lbl_FormatUnknown = new System.Windows.Forms.Label();
            this.lbl_FileExist = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pbMenuIcon = new System.Windows.Forms.PictureBox();
            this.lblTranscoderTitle = new System.Windows.Forms.Label();
            this.lblTranscoderDescription = new System.Windows.Forms.Label();
            this.lbl_PropertyStep_Title = new System.Windows.Forms.Label();
            this.lbl_PropertyStep_Description = new System.Windows.Forms.Label();
            this.picBanner = new System.Windows.Forms.PictureBox();
            this.lblUnsupportedFormat = new System.Windows.Forms.Label();
            this.lblUnsupportedFormatDesp = new System.Windows.Forms.Label();
            this.lblNoAssociatePlayer = new System.Windows.Forms.Label();
            this.lblNoAssociatePlayerDesp = new System.Windows.Forms.Label();
            this.lbl_Description_iPod = new System.Windows.Forms.Label();
            this.lbl_Description_PSP = new System.Windows.Forms.Label();
            this.lbl_FileType_PSP = new System.Windows.Forms.Label();
            this.lbl_FileType_iPod = new System.Windows.Forms.Label();
            this.lbl_GB = new System.Windows.Forms.Label();
            this.lbl_MB = new System.Windows.Forms.Label();
            this.lbl_DateTime = new System.Windows.Forms.Label();
            this.lbl_FileName = new System.Windows.Forms.Label();
            this.lbl_Description_WMV9_PMC = new System.Windows.Forms.Label();
            this.lbl_Description_WMV9_GENERIC = new System.Windows.Forms.Label();
            this.lbl_Description_MPEG_AVI = new System.Windows.Forms.Label();
            this.lbl_Description_DVD = new System.Windows.Forms.Label();
            this.lbl_Description_SVCD = new System.Windows.Forms.Label();
            this.lbl_Description_VideoCD = new System.Windows.Forms.Label();
            this.lbl_Description_MPEG_2 = new System.Windows.Forms.Label();
            this.lbl_Description_MPEG_1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lbl_EstimatedDuration = new System.Windows.Forms.Label();
            this.lbl_DVD_4dot4GB = new System.Windows.Forms.Label();
            this.lbl_CD_650MB = new System.Windows.Forms.Label();
            this.lbl_Bitrate_Audio = new System.Windows.Forms.Label();
            this.lbl_Audio_Format = new System.Windows.Forms.Label();
            this.lbl_kb_second = new System.Windows.Forms.Label();
            this.lbl_Temporal = new System.Windows.Forms.Label();
            this.lbl_Spatial = new System.Windows.Forms.Label();
            this.lbl_Video_Soap = new System.Windows.Forms.Label();
            this.lbl_Off = new System.Windows.Forms.Label();
            this.lbl_On = new System.Windows.Forms.Label();
            this.lbl_Inverse_3_3_Pulldown = new System.Windows.Forms.Label();
            this.lbl_Deinterlacing = new System.Windows.Forms.Label();
            this.lbl_Frames_Per_GOP = new System.Windows.Forms.Label();
            this.lbl_GOP_Sequence = new System.Windows.Forms.Label();
            this.lbl_Vertical_Flip = new System.Windows.Forms.Label();
            this.lbl_Horizontal_Flip = new System.Windows.Forms.Label();
            this.lbl_None = new System.Windows.Forms.Label();
            this.lbl_Degrees = new System.Windows.Forms.Label();
            this.lbl_Rotation_Flip = new System.Windows.Forms.Label();
            this.lbl_43_149_Crop_Letterbox = new System.Windows.Forms.Label();
            this.lbl_169_149_Crop_Pillarbox = new System.Windows.Forms.Label();
            this.lbl_16_9_Anamorphic_Stretch = new System.Windows.Forms.Label();
            this.lbl_16_9_Crop = new System.Windows.Forms.Label();
            this.lbl_16_9_Pillarbox = new System.Windows.Forms.Label();
            this.lbl_4_3_Anamorphic_Squeeze = new System.Windows.Forms.Label();
            this.lbl_4_3_Crop = new System.Windows.Forms.Label();
            this.lbl_4_3_LetterBox = new System.Windows.Forms.Label();
            this.lbl_16_9 = new System.Windows.Forms.Label();
            this.lbl_4_3 = new System.Windows.Forms.Label();
            this.lbl_Auto = new System.Windows.Forms.Label();
            this.lbl_AspectRatio = new System.Windows.Forms.Label();
            this.lbl_NA = new System.Windows.Forms.Label();
            this.lbl_Target_Bitrate_Video = new System.Windows.Forms.Label();
            this.lbl_mbps = new System.Windows.Forms.Label();
            this.lbl_Maximun_Bitrate_Video = new System.Windows.Forms.Label();
            this.lbl_EncodingStandard = new System.Windows.Forms.Label();
            this.lbl_Estimated_FileSize = new System.Windows.Forms.Label();
            this.lbl_MB_SECOND = new System.Windows.Forms.Label();
            this.lbl_TotalBitrate = new System.Windows.Forms.Label();
            this.lbl_Resolution = new System.Windows.Forms.Label();
            this.lbl_Vertical_Aspect_Ratio = new System.Windows.Forms.Label();
            this.lbl_Horizontal_Aspect_Ratio = new System.Windows.Forms.Label();
            this.lbl_Frames_Second = new System.Windows.Forms.Label();
            this.lbl_FrameRate = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lbl_Bitrate = new System.Windows.Forms.Label();
            this.lbl_Duration = new System.Windows.Forms.Label();
            this.lbl_KB = new System.Windows.Forms.Label();
            this.lbl_FileSize = new System.Windows.Forms.Label();
            this.lbl_FileType_WMV9_PMC = new System.Windows.Forms.Label();
            this.lbl_FileType_WMV9_GENERIC = new System.Windows.Forms.Label();
            this.lbl_FileType_MPEG_AVI = new System.Windows.Forms.Label();
            this.lbl_FileType_DVD = new System.Windows.Forms.Label();
            this.lbl_FileType_SVCD = new System.Windows.Forms.Label();
            this.lbl_FileType_VideoCD = new System.Windows.Forms.Label();
            this.lbl_FileType_MPEG_2 = new System.Windows.Forms.Label();
            this.lbl_FileType_MPEG_1 = new System.Windows.Forms.Label();
            this.lbl_FileType_MPEG2_HD720P = new System.Windows.Forms.Label();
            this.lbl_FileType_MPEG2_HD1080P = new System.Windows.Forms.Label();
            this.lbl_FileType_H264_HD720P = new System.Windows.Forms.Label();
            this.lbl_FileType_H264_HD1080P = new System.Windows.Forms.Label();
            this.lbl_Description_MPEG2_HD720P = new System.Windows.Forms.Label();
            this.lbl_Description_MPEG2_HD1080P = new System.Windows.Forms.Label();
            this.lbl_Description_H264_HD720P = new System.Windows.Forms.Label();
            this.lbl_Description_H264_HD1080P = new System.Windows.Forms.Label();
            this.lblUnavailableFolderDesp = new System.Windows.Forms.Label();
            this.lblUnavailableFolder = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbMenuIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBanner)).BeginInit();
            this.SuspendLayout();
            //
            //lbl_Cancel_Encoding
            //
            resources.ApplyResources(this.lbl_Cancel_Encoding, "lbl_Cancel_Encoding");
            this.lbl_Cancel_Encoding.Name = "lbl_Cancel_Encoding";
            //
            //lbl_Warning
            //
            resources.ApplyResources(this.lbl_Warning, "lbl_Warning");
            this.lbl_Warning.Name = "lbl_Warning";
            //
            //lbl_Note
            //
            resources.ApplyResources(this.lbl_Note, "lbl_Note");
            this.lbl_Note.Name = "lbl_Note";
            //
            //lbl_FileStep_Title
            //
            resources.ApplyResources(this.lbl_FileStep_Title, "lbl_FileStep_Title");
            this.lbl_FileStep_Title.Name = "lbl_FileStep_Title";
            //
            //lbl_FileStep_Description
            //
            resources.ApplyResources(this.lbl_FileStep_Description, "lbl_FileStep_Description");
            this.lbl_FileStep_Description.Name = "lbl_FileStep_Description";
            //
            //lbl_ResultStep_Title
            //
            resources.ApplyResources(this.lbl_ResultStep_Title, "lbl_ResultStep_Title");
            this.lbl_ResultStep_Title.Name = "lbl_ResultStep_Title";
            //
            //lbl_ResultStep_Description
            //
            resources.ApplyResources(this.lbl_ResultStep_Description, "lbl_ResultStep_Description");
            this.lbl_ResultStep_Description.Name = "lbl_ResultStep_Description";
            //
            //lbl_MB_MIN
            //
            resources.ApplyResources(this.lbl_MB_MIN, "lbl_MB_MIN");
            this.lbl_MB_MIN.Name = "lbl_MB_MIN";
            //
            //lbl_kbps
            //
            resources.ApplyResources(this.lbl_kbps, "lbl_kbps");
            this.lbl_kbps.Name = "lbl_kbps";
            //
            //lbl_Complete
            //
            resources.ApplyResources(this.lbl_Complete, "lbl_Complete");
            this.lbl_Complete.Name = "lbl_Complete";
            //
            //lbl_ResultStep_Description_Ext
            //
            resources.ApplyResources(this.lbl_ResultStep_Description_Ext, "lbl_ResultStep_Description_Ext");
            this.lbl_ResultStep_Description_Ext.Name = "lbl_ResultStep_Description_Ext";
            //
            //lbl_FormatUnknown
            //
            resources.ApplyResources(this.lbl_FormatUnknown, "lbl_FormatUnknown");
            this.lbl_FormatUnknown.Name = "lbl_FormatUnknown";
            //
            //lbl_FileExist
            //
            this.lbl_FileExist.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_FileExist, "lbl_FileExist");
            this.lbl_FileExist.Name = "lbl_FileExist";
            //
            //label1
            //
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            //
            //pbMenuIcon
            //
            resources.ApplyResources(this.pbMenuIcon, "pbMenuIcon");
            this.pbMenuIcon.Name = "pbMenuIcon";
            this.pbMenuIcon.TabStop = false;
            //
            //lblTranscoderTitle
            //
            resources.ApplyResources(this.lblTranscoderTitle, "lblTranscoderTitle");
            this.lblTranscoderTitle.Name = "lblTranscoderTitle";
            //
            //lblTranscoderDescription
            //
            resources.ApplyResources(this.lblTranscoderDescription, "lblTranscoderDescription");
            this.lblTranscoderDescription.Name = "lblTranscoderDescription";
            //
            //lbl_PropertyStep_Title
            //
            resources.ApplyResources(this.lbl_PropertyStep_Title, "lbl_PropertyStep_Title");
            this.lbl_PropertyStep_Title.Name = "lbl_PropertyStep_Title";
            //
            //lbl_PropertyStep_Description
            //
            resources.ApplyResources(this.lbl_PropertyStep_Description, "lbl_PropertyStep_Description");
            this.lbl_PropertyStep_Description.Name = "lbl_PropertyStep_Description";
            //
            //picBanner
            //
            resources.ApplyResources(this.picBanner, "picBanner");
            this.picBanner.Name = "picBanner";
            this.picBanner.TabStop = false;
            //
            //lblUnsupportedFormat
            //
            resources.ApplyResources(this.lblUnsupportedFormat, "lblUnsupportedFormat");
            this.lblUnsupportedFormat.Name = "lblUnsupportedFormat";
            //
            //lblUnsupportedFormatDesp
            //
            resources.ApplyResources(this.lblUnsupportedFormatDesp, "lblUnsupportedFormatDesp");
            this.lblUnsupportedFormatDesp.Name = "lblUnsupportedFormatDesp";
            //
            //lblNoAssociatePlayer
            //
            resources.ApplyResources(this.lblNoAssociatePlayer, "lblNoAssociatePlayer");
            this.lblNoAssociatePlayer.Name = "lblNoAssociatePlayer";
            //
            //lblNoAssociatePlayerDesp
            //
            resources.ApplyResources(this.lblNoAssociatePlayerDesp, "lblNoAssociatePlayerDesp");
            this.lblNoAssociatePlayerDesp.Name = "lblNoAssociatePlayerDesp";
            //
            //lbl_Description_iPod
            //
            resources.ApplyResources(this.lbl_Description_iPod, "lbl_Description_iPod");
            this.lbl_Description_iPod.Name = "lbl_Description_iPod";
            //
            //lbl_Description_PSP
            //
            resources.ApplyResources(this.lbl_Description_PSP, "lbl_Description_PSP");
            this.lbl_Description_PSP.Name = "lbl_Description_PSP";
            //
            //lbl_FileType_PSP
            //
            resources.ApplyResources(this.lbl_FileType_PSP, "lbl_FileType_PSP");
            this.lbl_FileType_PSP.Name = "lbl_FileType_PSP";
            //
            //lbl_FileType_iPod
            //
            resources.ApplyResources(this.lbl_FileType_iPod, "lbl_FileType_iPod");
            this.lbl_FileType_iPod.Name = "lbl_FileType_iPod";
            //
            //lbl_GB
            //
            this.lbl_GB.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_GB, "lbl_GB");
            this.lbl_GB.Name = "lbl_GB";
            //
            //lbl_MB
            //
            this.lbl_MB.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_MB, "lbl_MB");
            this.lbl_MB.Name = "lbl_MB";
            //
            //lbl_DateTime
            //
            this.lbl_DateTime.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_DateTime, "lbl_DateTime");
            this.lbl_DateTime.Name = "lbl_DateTime";
            //
            //lbl_FileName
            //
            this.lbl_FileName.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_FileName, "lbl_FileName");
            this.lbl_FileName.Name = "lbl_FileName";
            //
            //lbl_Description_WMV9_PMC
            //
            this.lbl_Description_WMV9_PMC.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_Description_WMV9_PMC, "lbl_Description_WMV9_PMC");
            this.lbl_Description_WMV9_PMC.Name = "lbl_Description_WMV9_PMC";
            //
            //lbl_Description_WMV9_GENERIC
            //
            this.lbl_Description_WMV9_GENERIC.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_Description_WMV9_GENERIC, "lbl_Description_WMV9_GENERIC");
            this.lbl_Description_WMV9_GENERIC.Name = "lbl_Description_WMV9_GENERIC";
            //
            //lbl_Description_MPEG_AVI
            //
            this.lbl_Description_MPEG_AVI.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_Description_MPEG_AVI, "lbl_Description_MPEG_AVI");
            this.lbl_Description_MPEG_AVI.Name = "lbl_Description_MPEG_AVI";
            //
            //lbl_Description_DVD
            //
            this.lbl_Description_DVD.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_Description_DVD, "lbl_Description_DVD");
            this.lbl_Description_DVD.Name = "lbl_Description_DVD";
            //
            //lbl_Description_SVCD
            //
            this.lbl_Description_SVCD.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_Description_SVCD, "lbl_Description_SVCD");
            this.lbl_Description_SVCD.Name = "lbl_Description_SVCD";
            //
            //lbl_Description_VideoCD
            //
            this.lbl_Description_VideoCD.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_Description_VideoCD, "lbl_Description_VideoCD");
            this.lbl_Description_VideoCD.Name = "lbl_Description_VideoCD";
            //
            //lbl_Description_MPEG_2
            //
            this.lbl_Description_MPEG_2.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_Description_MPEG_2, "lbl_Description_MPEG_2");
            this.lbl_Description_MPEG_2.Name = "lbl_Description_MPEG_2";
            //
            //lbl_Description_MPEG_1
            //
            this.lbl_Description_MPEG_1.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_Description_MPEG_1, "lbl_Description_MPEG_1");
            this.lbl_Description_MPEG_1.Name = "lbl_Description_MPEG_1";
            //
            //label2
            //
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            //
            //label3
            //
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            //
            //lbl_EstimatedDuration
            //
            this.lbl_EstimatedDuration.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_EstimatedDuration, "lbl_EstimatedDuration");
            this.lbl_EstimatedDuration.Name = "lbl_EstimatedDuration";
            //
            //lbl_DVD_4dot4GB
            //
            this.lbl_DVD_4dot4GB.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_DVD_4dot4GB, "lbl_DVD_4dot4GB");
            this.lbl_DVD_4dot4GB.Name = "lbl_DVD_4dot4GB";
            //
            //lbl_CD_650MB
            //
            this.lbl_CD_650MB.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_CD_650MB, "lbl_CD_650MB");
            this.lbl_CD_650MB.Name = "lbl_CD_650MB";
            //
            //lbl_Bitrate_Audio
            //
            this.lbl_Bitrate_Audio.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_Bitrate_Audio, "lbl_Bitrate_Audio");
            this.lbl_Bitrate_Audio.Name = "lbl_Bitrate_Audio";
            //
            //lbl_Audio_Format
            //
            this.lbl_Audio_Format.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_Audio_Format, "lbl_Audio_Format");
            this.lbl_Audio_Format.Name = "lbl_Audio_Format";
            //
            //lbl_kb_second
            //
            this.lbl_kb_second.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_kb_second, "lbl_kb_second");
            this.lbl_kb_second.Name = "lbl_kb_second";
            //
            //lbl_Temporal
            //
            this.lbl_Temporal.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_Temporal, "lbl_Temporal");
            this.lbl_Temporal.Name = "lbl_Temporal";
            //
            //lbl_Spatial
            //
            this.lbl_Spatial.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_Spatial, "lbl_Spatial");
            this.lbl_Spatial.Name = "lbl_Spatial";
            //
            //lbl_Video_Soap
            //
            this.lbl_Video_Soap.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_Video_Soap, "lbl_Video_Soap");
            this.lbl_Video_Soap.Name = "lbl_Video_Soap";
            //
            //lbl_Off
            //
            this.lbl_Off.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_Off, "lbl_Off");
            this.lbl_Off.Name = "lbl_Off";
            //
            //lbl_On
            //
            this.lbl_On.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_On, "lbl_On");
            this.lbl_On.Name = "lbl_On";
            //
            //lbl_Inverse_3_3_Pulldown
            //
            this.lbl_Inverse_3_3_Pulldown.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_Inverse_3_3_Pulldown, "lbl_Inverse_3_3_Pulldown");
            this.lbl_Inverse_3_3_Pulldown.Name = "lbl_Inverse_3_3_Pulldown";
            //
            //lbl_Deinterlacing
            //
            this.lbl_Deinterlacing.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_Deinterlacing, "lbl_Deinterlacing");
            this.lbl_Deinterlacing.Name = "lbl_Deinterlacing";
            //
            //lbl_Frames_Per_GOP
            //
            this.lbl_Frames_Per_GOP.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_Frames_Per_GOP, "lbl_Frames_Per_GOP");
            this.lbl_Frames_Per_GOP.Name = "lbl_Frames_Per_GOP";
            //
            //lbl_GOP_Sequence
            //
            this.lbl_GOP_Sequence.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_GOP_Sequence, "lbl_GOP_Sequence");
            this.lbl_GOP_Sequence.Name = "lbl_GOP_Sequence";
            //
            //lbl_Vertical_Flip
            //
            this.lbl_Vertical_Flip.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_Vertical_Flip, "lbl_Vertical_Flip");
            this.lbl_Vertical_Flip.Name = "lbl_Vertical_Flip";
            //
            //lbl_Horizontal_Flip
            //
            this.lbl_Horizontal_Flip.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_Horizontal_Flip, "lbl_Horizontal_Flip");
            this.lbl_Horizontal_Flip.Name = "lbl_Horizontal_Flip";
            //
            //lbl_None
            //
            this.lbl_None.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_None, "lbl_None");
            this.lbl_None.Name = "lbl_None";
            //
            //lbl_Degrees
            //
            this.lbl_Degrees.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_Degrees, "lbl_Degrees");
            this.lbl_Degrees.Name = "lbl_Degrees";
            //
            //lbl_Rotation_Flip
            //
            this.lbl_Rotation_Flip.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_Rotation_Flip, "lbl_Rotation_Flip");
            this.lbl_Rotation_Flip.Name = "lbl_Rotation_Flip";
            //
            //lbl_43_149_Crop_Letterbox
            //
            this.lbl_43_149_Crop_Letterbox.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_43_149_Crop_Letterbox, "lbl_43_149_Crop_Letterbox");
            this.lbl_43_149_Crop_Letterbox.Name = "lbl_43_149_Crop_Letterbox";
            //
            //lbl_169_149_Crop_Pillarbox
            //
            this.lbl_169_149_Crop_Pillarbox.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_169_149_Crop_Pillarbox, "lbl_169_149_Crop_Pillarbox");
            this.lbl_169_149_Crop_Pillarbox.Name = "lbl_169_149_Crop_Pillarbox";
            //
            //lbl_16_9_Anamorphic_Stretch
            //
            this.lbl_16_9_Anamorphic_Stretch.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_16_9_Anamorphic_Stretch, "lbl_16_9_Anamorphic_Stretch");
            this.lbl_16_9_Anamorphic_Stretch.Name = "lbl_16_9_Anamorphic_Stretch";
            //
            //lbl_16_9_Crop
            //
            this.lbl_16_9_Crop.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_16_9_Crop, "lbl_16_9_Crop");
            this.lbl_16_9_Crop.Name = "lbl_16_9_Crop";
            //
            //lbl_16_9_Pillarbox
            //
            this.lbl_16_9_Pillarbox.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_16_9_Pillarbox, "lbl_16_9_Pillarbox");
            this.lbl_16_9_Pillarbox.Name = "lbl_16_9_Pillarbox";
            //
            //lbl_4_3_Anamorphic_Squeeze
            //
            this.lbl_4_3_Anamorphic_Squeeze.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_4_3_Anamorphic_Squeeze, "lbl_4_3_Anamorphic_Squeeze");
            this.lbl_4_3_Anamorphic_Squeeze.Name = "lbl_4_3_Anamorphic_Squeeze";
            //
            //lbl_4_3_Crop
            //
            this.lbl_4_3_Crop.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_4_3_Crop, "lbl_4_3_Crop");
            this.lbl_4_3_Crop.Name = "lbl_4_3_Crop";
            //
            //lbl_4_3_LetterBox
            //
            this.lbl_4_3_LetterBox.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_4_3_LetterBox, "lbl_4_3_LetterBox");
            this.lbl_4_3_LetterBox.Name = "lbl_4_3_LetterBox";
            //
            //lbl_16_9
            //
            this.lbl_16_9.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_16_9, "lbl_16_9");
            this.lbl_16_9.Name = "lbl_16_9";
            //
            //lbl_4_3
            //
            this.lbl_4_3.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_4_3, "lbl_4_3");
            this.lbl_4_3.Name = "lbl_4_3";
            //
            //lbl_Auto
            //
            this.lbl_Auto.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_Auto, "lbl_Auto");
            this.lbl_Auto.Name = "lbl_Auto";
            //
            //lbl_AspectRatio
            //
            this.lbl_AspectRatio.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_AspectRatio, "lbl_AspectRatio");
            this.lbl_AspectRatio.Name = "lbl_AspectRatio";
            //
            //lbl_NA
            //
            this.lbl_NA.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_NA, "lbl_NA");
            this.lbl_NA.Name = "lbl_NA";
            //
            //lbl_Target_Bitrate_Video
            //
            this.lbl_Target_Bitrate_Video.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_Target_Bitrate_Video, "lbl_Target_Bitrate_Video");
            this.lbl_Target_Bitrate_Video.Name = "lbl_Target_Bitrate_Video";
            //
            //lbl_mbps
            //
            this.lbl_mbps.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_mbps, "lbl_mbps");
            this.lbl_mbps.Name = "lbl_mbps";
            //
            //lbl_Maximun_Bitrate_Video
            //
            this.lbl_Maximun_Bitrate_Video.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_Maximun_Bitrate_Video, "lbl_Maximun_Bitrate_Video");
            this.lbl_Maximun_Bitrate_Video.Name = "lbl_Maximun_Bitrate_Video";
            //
            //lbl_EncodingStandard
            //
            this.lbl_EncodingStandard.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_EncodingStandard, "lbl_EncodingStandard");
            this.lbl_EncodingStandard.Name = "lbl_EncodingStandard";
            //
            //lbl_Estimated_FileSize
            //
            this.lbl_Estimated_FileSize.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_Estimated_FileSize, "lbl_Estimated_FileSize");
            this.lbl_Estimated_FileSize.Name = "lbl_Estimated_FileSize";
            //
            //lbl_MB_SECOND
            //
            this.lbl_MB_SECOND.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_MB_SECOND, "lbl_MB_SECOND");
            this.lbl_MB_SECOND.Name = "lbl_MB_SECOND";
            //
            //lbl_TotalBitrate
            //
            this.lbl_TotalBitrate.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_TotalBitrate, "lbl_TotalBitrate");
            this.lbl_TotalBitrate.Name = "lbl_TotalBitrate";
            //
            //lbl_Resolution
            //
            this.lbl_Resolution.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_Resolution, "lbl_Resolution");
            this.lbl_Resolution.Name = "lbl_Resolution";
            //
            //lbl_Vertical_Aspect_Ratio
            //
            this.lbl_Vertical_Aspect_Ratio.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_Vertical_Aspect_Ratio, "lbl_Vertical_Aspect_Ratio");
            this.lbl_Vertical_Aspect_Ratio.Name = "lbl_Vertical_Aspect_Ratio";
            //
            //lbl_Horizontal_Aspect_Ratio
            //
            this.lbl_Horizontal_Aspect_Ratio.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_Horizontal_Aspect_Ratio, "lbl_Horizontal_Aspect_Ratio");
            this.lbl_Horizontal_Aspect_Ratio.Name = "lbl_Horizontal_Aspect_Ratio";
            //
            //lbl_Frames_Second
            //
            this.lbl_Frames_Second.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_Frames_Second, "lbl_Frames_Second");
            this.lbl_Frames_Second.Name = "lbl_Frames_Second";
            //
            //lbl_FrameRate
            //
            this.lbl_FrameRate.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_FrameRate, "lbl_FrameRate");
            this.lbl_FrameRate.Name = "lbl_FrameRate";
            //
            //label4
            //
            this.label4.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            //
            //lbl_Bitrate
            //
            this.lbl_Bitrate.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_Bitrate, "lbl_Bitrate");
            this.lbl_Bitrate.Name = "lbl_Bitrate";
            //
            //lbl_Duration
            //
            this.lbl_Duration.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_Duration, "lbl_Duration");
            this.lbl_Duration.Name = "lbl_Duration";
            //
            //lbl_KB
            //
            this.lbl_KB.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_KB, "lbl_KB");
            this.lbl_KB.Name = "lbl_KB";
            //
            //lbl_FileSize
            //
            this.lbl_FileSize.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_FileSize, "lbl_FileSize");
            this.lbl_FileSize.Name = "lbl_FileSize";
            //
            //lbl_FileType_WMV9_PMC
            //
            this.lbl_FileType_WMV9_PMC.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_FileType_WMV9_PMC, "lbl_FileType_WMV9_PMC");
            this.lbl_FileType_WMV9_PMC.Name = "lbl_FileType_WMV9_PMC";
            //
            //lbl_FileType_WMV9_GENERIC
            //
            this.lbl_FileType_WMV9_GENERIC.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_FileType_WMV9_GENERIC, "lbl_FileType_WMV9_GENERIC");
            this.lbl_FileType_WMV9_GENERIC.Name = "lbl_FileType_WMV9_GENERIC";
            //
            //lbl_FileType_MPEG_AVI
            //
            this.lbl_FileType_MPEG_AVI.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_FileType_MPEG_AVI, "lbl_FileType_MPEG_AVI");
            this.lbl_FileType_MPEG_AVI.Name = "lbl_FileType_MPEG_AVI";
            //
            //lbl_FileType_DVD
            //
            this.lbl_FileType_DVD.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_FileType_DVD, "lbl_FileType_DVD");
            this.lbl_FileType_DVD.Name = "lbl_FileType_DVD";
            //
            //lbl_FileType_SVCD
            //
            this.lbl_FileType_SVCD.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_FileType_SVCD, "lbl_FileType_SVCD");
            this.lbl_FileType_SVCD.Name = "lbl_FileType_SVCD";
            //
            //lbl_FileType_VideoCD
            //
            this.lbl_FileType_VideoCD.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_FileType_VideoCD, "lbl_FileType_VideoCD");
            this.lbl_FileType_VideoCD.Name = "lbl_FileType_VideoCD";
            //
            //lbl_FileType_MPEG_2
            //
            this.lbl_FileType_MPEG_2.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_FileType_MPEG_2, "lbl_FileType_MPEG_2");
            this.lbl_FileType_MPEG_2.Name = "lbl_FileType_MPEG_2";
            //
            //lbl_FileType_MPEG_1
            //
            this.lbl_FileType_MPEG_1.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lbl_FileType_MPEG_1, "lbl_FileType_MPEG_1");
            this.lbl_FileType_MPEG_1.Name = "lbl_FileType_MPEG_1";
            //
            //lbl_FileType_MPEG2_HD720P
            //
            resources.ApplyResources(this.lbl_FileType_MPEG2_HD720P, "lbl_FileType_MPEG2_HD720P");
            this.lbl_FileType_MPEG2_HD720P.Name = "lbl_FileType_MPEG2_HD720P";
            //
            //lbl_FileType_MPEG2_HD1080P
            //
            resources.ApplyResources(this.lbl_FileType_MPEG2_HD1080P, "lbl_FileType_MPEG2_HD1080P");
            this.lbl_FileType_MPEG2_HD1080P.Name = "lbl_FileType_MPEG2_HD1080P";
            //
            //lbl_FileType_H264_HD720P
            //
            resources.ApplyResources(this.lbl_FileType_H264_HD720P, "lbl_FileType_H264_HD720P");
            this.lbl_FileType_H264_HD720P.Name = "lbl_FileType_H264_HD720P";
            //
            //lbl_FileType_H264_HD1080P
            //
            resources.ApplyResources(this.lbl_FileType_H264_HD1080P, "lbl_FileType_H264_HD1080P");
            this.lbl_FileType_H264_HD1080P.Name = "lbl_FileType_H264_HD1080P";
            //
            //lbl_Description_MPEG2_HD720P
            //
            resources.ApplyResources(this.lbl_Description_MPEG2_HD720P, "lbl_Description_MPEG2_HD720P");
            this.lbl_Description_MPEG2_HD720P.Name = "lbl_Description_MPEG2_HD720P";
            //
            //lbl_Description_MPEG2_HD1080P
            //
            resources.ApplyResources(this.lbl_Description_MPEG2_HD1080P, "lbl_Description_MPEG2_HD1080P");
            this.lbl_Description_MPEG2_HD1080P.Name = "lbl_Description_MPEG2_HD1080P";
            //
            //lbl_Description_H264_HD720P
            //
            resources.ApplyResources(this.lbl_Description_H264_HD720P, "lbl_Description_H264_HD720P");
            this.lbl_Description_H264_HD720P.Name = "lbl_Description_H264_HD720P";
            //
            //lbl_Description_H264_HD1080P
            //
            resources.ApplyResources(this.lbl_Description_H264_HD1080P, "lbl_Description_H264_HD1080P");
            this.lbl_Description_H264_HD1080P.Name = "lbl_Description_H264_HD1080P";
            //
            //lblUnavailableFolderDesp
            //
            this.lblUnavailableFolderDesp.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblUnavailableFolderDesp, "lblUnavailableFolderDesp");
            this.lblUnavailableFolderDesp.Name = "lblUnavailableFolderDesp";
            //
            //lblUnavailableFolder
            //
            this.lblUnavailableFolder.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblUnavailableFolder, "lblUnavailableFolder");
            this.lblUnavailableFolder.Name = "lblUnavailableFolder";
            //
            //UC_StringHolder
            //
            this.Controls.Add(this.lblUnavailableFolder);
            this.Controls.Add(this.lblUnavailableFolderDesp);
            this.Controls.Add(this.lbl_Description_H264_HD1080P);
            this.Controls.Add(this.lbl_Description_H264_HD720P);
            this.Controls.Add(this.lbl_Description_MPEG2_HD1080P);
            this.Controls.Add(this.lbl_Description_MPEG2_HD720P);
            this.Controls.Add(this.lbl_FileType_H264_HD1080P);
            this.Controls.Add(this.lbl_FileType_H264_HD720P);
            this.Controls.Add(this.lbl_FileType_MPEG2_HD1080P);
            this.Controls.Add(this.lbl_FileType_MPEG2_HD720P);
            this.Controls.Add(this.lbl_Description_iPod);
            this.Controls.Add(this.lbl_Description_PSP);
            this.Controls.Add(this.lbl_FileType_PSP);
            this.Controls.Add(this.lbl_FileType_iPod);
            this.Controls.Add(this.lbl_GB);
            this.Controls.Add(this.lbl_MB);
            this.Controls.Add(this.lbl_DateTime);
            this.Controls.Add(this.lbl_FileName);
            this.Controls.Add(this.lbl_Description_WMV9_PMC);
            this.Controls.Add(this.lbl_Description_WMV9_GENERIC);
            this.Controls.Add(this.lbl_Description_MPEG_AVI);
            this.Controls.Add(this.lbl_Description_DVD);
            this.Controls.Add(this.lbl_Description_SVCD);
            this.Controls.Add(this.lbl_Description_VideoCD);
            this.Controls.Add(this.lbl_Description_MPEG_2);
            this.Controls.Add(this.lbl_Description_MPEG_1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lbl_EstimatedDuration);
            this.Controls.Add(this.lbl_DVD_4dot4GB);
            this.Controls.Add(this.lbl_CD_650MB);
            this.Controls.Add(this.lbl_Bitrate_Audio);
            this.Controls.Add(this.lbl_Audio_Format);
            this.Controls.Add(this.lbl_kb_second);
            this.Controls.Add(this.lbl_Temporal);
            this.Controls.Add(this.lbl_Spatial);
            this.Controls.Add(this.lbl_Video_Soap);
            this.Controls.Add(this.lbl_Off);
            this.Controls.Add(this.lbl_On);
            this.Controls.Add(this.lbl_Inverse_3_3_Pulldown);
            this.Controls.Add(this.lbl_Deinterlacing);
            this.Controls.Add(this.lbl_Frames_Per_GOP);
            this.Controls.Add(this.lbl_GOP_Sequence);
            this.Controls.Add(this.lbl_Vertical_Flip);
            this.Controls.Add(this.lbl_Horizontal_Flip);
            this.Controls.Add(this.lbl_None);
            this.Controls.Add(this.lbl_Degrees);
            this.Controls.Add(this.lbl_Rotation_Flip);
            this.Controls.Add(this.lbl_43_149_Crop_Letterbox);
            this.Controls.Add(this.lbl_169_149_Crop_Pillarbox);
            this.Controls.Add(this.lbl_16_9_Anamorphic_Stretch);
            this.Controls.Add(this.lbl_16_9_Crop);
            this.Controls.Add(this.lbl_16_9_Pillarbox);
            this.Controls.Add(this.lbl_4_3_Anamorphic_Squeeze);
            this.Controls.Add(this.lbl_4_3_Crop);
            this.Controls.Add(this.lbl_4_3_LetterBox);
            this.Controls.Add(this.lbl_16_9);
            this.Controls.Add(this.lbl_4_3);
            this.Controls.Add(this.lbl_Auto);
            this.Controls.Add(this.lbl_AspectRatio);
            this.Controls.Add(this.lbl_NA);
            this.Controls.Add(this.lbl_Target_Bitrate_Video);
            this.Controls.Add(this.lbl_mbps);
            this.Controls.Add(this.lbl_Maximun_Bitrate_Video);
            this.Controls.Add(this.lbl_EncodingStandard);
            this.Controls.Add(this.lbl_Estimated_FileSize);
            this.Controls.Add(this.lbl_MB_SECOND);
            this.Controls.Add(this.lbl_TotalBitrate);
            this.Controls.Add(this.lbl_Resolution);
            this.Controls.Add(this.lbl_Vertical_Aspect_Ratio);
            this.Controls.Add(this.lbl_Horizontal_Aspect_Ratio);
            this.Controls.Add(this.lbl_Frames_Second);
            this.Controls.Add(this.lbl_FrameRate);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lbl_Bitrate);
            this.Controls.Add(this.lbl_Duration);
            this.Controls.Add(this.lbl_KB);
            this.Controls.Add(this.lbl_FileSize);
            this.Controls.Add(this.lbl_FileType_WMV9_PMC);
            this.Controls.Add(this.lbl_FileType_WMV9_GENERIC);
            this.Controls.Add(this.lbl_FileType_MPEG_AVI);
            this.Controls.Add(this.lbl_FileType_DVD);
            this.Controls.Add(this.lbl_FileType_SVCD);
            this.Controls.Add(this.lbl_FileType_VideoCD);
            this.Controls.Add(this.lbl_FileType_MPEG_2);
            this.Controls.Add(this.lbl_FileType_MPEG_1);
            this.Controls.Add(this.lblNoAssociatePlayerDesp);
            this.Controls.Add(this.lblNoAssociatePlayer);
            this.Controls.Add(this.lblUnsupportedFormatDesp);
            this.Controls.Add(this.lblUnsupportedFormat);
            this.Controls.Add(this.picBanner);
            this.Controls.Add(this.lbl_PropertyStep_Description);
            this.Controls.Add(this.lbl_PropertyStep_Title);
            this.Controls.Add(this.lblTranscoderDescription);
            this.Controls.Add(this.lblTranscoderTitle);
            this.Controls.Add(this.pbMenuIcon);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbl_FileExist);
            this.Controls.Add(this.lbl_FormatUnknown);
            this.Controls.Add(this.lbl_ResultStep_Description_Ext);
            this.Controls.Add(this.lbl_Complete);
            this.Controls.Add(this.lbl_kbps);
            this.Controls.Add(this.lbl_MB_MIN);
            this.Controls.Add(this.lbl_ResultStep_Description);
            this.Controls.Add(this.lbl_ResultStep_Title);
            this.Controls.Add(this.lbl_FileStep_Description);
            this.Controls.Add(this.lbl_FileStep_Title);
            this.Controls.Add(this.lbl_Note);
            this.Controls.Add(this.lbl_Warning);
            this.Controls.Add(this.lbl_Cancel_Encoding);
            resources.ApplyResources(this, "$this");
            this.Name = "UC_StringHolder";
            ((System.ComponentModel.ISupportInitialize)(this.pbMenuIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBanner)).EndInit();
            this.ResumeLayout(false);

        }
    }

}
