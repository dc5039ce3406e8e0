/*
 * Stores localized texts and images in a hidden-style UserControl: each Label or PictureBox gets
 * its properties from the class's resources, looked up under a key equal to its field name. The
 * constructor runs InitializeComponent, which creates every control, applies its resources and
 * adds it to the control's Controls collection. Other code in the assembly then reads the values
 * through the internal fields. Dispose releases the component container and leaves the child
 * controls to the base class.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Wizard
{
	/// <summary>
	/// Holds the localized strings and images used by the wizard
	/// </summary>
	internal sealed class StringHolder : UserControl
	{
		#region Constructor

		/// <summary>
		/// InitializeComponent must run before any field is read; until then every Label and
		/// PictureBox field is null.
		/// </summary>
		internal StringHolder()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#endregion

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// True only on an explicit Dispose call; on the finalizer path managed objects are
			// left alone.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// Runs on both paths; the base Control disposes the child controls added to Controls
			// in InitializeComponent.
			base.Dispose( disposing );
		}

		#endregion
	
		/// <summary>
		/// Disposed only when non-null, so a null container is allowed.
		/// </summary>
		private System.ComponentModel.Container components;
		/// <summary>
		/// Each field name doubles as its resource key in InitializeComponent, so renaming a field
		/// without renaming its resource entries leaves its text or image unset.
		/// </summary>
		internal System.Windows.Forms.PictureBox pbLogo;
		internal System.Windows.Forms.Label lblStrFormatsStepTitleJP;
		internal System.Windows.Forms.Label lblStrFormatsStepTitleNA;
		internal System.Windows.Forms.Label lblStrDisplaySettingsStepTitleVideo;
		internal System.Windows.Forms.Label lblStrDisplaySettingsStepDescriptionVideo;
		internal System.Windows.Forms.Label lblStrDisplaySettingsStepTitleDesktop;
		internal System.Windows.Forms.Label lblStrDisplaySettingsStepDescriptionDesktop;
		internal System.Windows.Forms.Label lblStrFormatsStepDescriptionJP;
		internal System.Windows.Forms.Label lblStrFormatsStepDescriptionNA;
		internal System.Windows.Forms.Label lblStrMenuText;
		internal System.Windows.Forms.PictureBox iMenuIcon;
		internal System.Windows.Forms.Label lblStrContentViewingStepDescription;
		internal System.Windows.Forms.Label lblStrContentViewingStepTitle;
		internal System.Windows.Forms.Label lblStrContentViewingTaskTitle;
		internal System.Windows.Forms.Label lblStrContentViewingTaskDescription;
		internal System.Windows.Forms.Label lblStrContentViewingTaskUnavailable;
		internal System.Windows.Forms.Label lblStrTTHelp;
		internal System.Windows.Forms.Label lblstr720p50Optimized;
		internal System.Windows.Forms.Label lblstr720p50Standard;
		internal System.Windows.Forms.Label lblstr480p50Optimized;
		internal System.Windows.Forms.Label lblstr480p50Standard;
		internal System.Windows.Forms.Label lblstr480i25Optimized;
		internal System.Windows.Forms.Label lblstr480i25Standard;
		internal System.Windows.Forms.Label lblStrTTCVMode;
		internal System.Windows.Forms.Label lblStrTTApplyFormat;
		internal System.Windows.Forms.Label lblStrTTAddButton;
		internal System.Windows.Forms.Label lblstr720p60Optimized;
		internal System.Windows.Forms.Label lblstr720p60Standard;
		internal System.Windows.Forms.Label lblstr480p60Optimized;
		internal System.Windows.Forms.Label lblstr480p60Standard;
		internal System.Windows.Forms.Label lblstr480i30Optimized;
		internal System.Windows.Forms.Label lblstr480i30Standard;
		internal System.Windows.Forms.Label lblstr720p60Custom;
		internal System.Windows.Forms.Label lblstrColorDepth;
		internal System.Windows.Forms.Label lblstr1080i25Standard;
		internal System.Windows.Forms.Label lblstr720p50Custom;
		internal System.Windows.Forms.Label lblstr1080i30Standard;
		internal System.Windows.Forms.Label lblstr1080p60Optimized;
		internal System.Windows.Forms.Label lblstr1080p60Standard;
		internal System.Windows.Forms.Label lblstr1080i25Custom;
		internal System.Windows.Forms.Label lblstr1080i25Optimized;
		internal System.Windows.Forms.Label lblstr1080i30Optimized;
		internal System.Windows.Forms.Label lblstr1080i30Custom;
		internal System.Windows.Forms.Label lblstrHZ;
		internal System.Windows.Forms.Label lblstrLow;
		internal System.Windows.Forms.Label lblstrMedium;
		internal System.Windows.Forms.Label lblstrHigh;
		internal System.Windows.Forms.Label lblRbCustomSetting;
		internal System.Windows.Forms.Label lblRbDongleSettingJP;
		internal System.Windows.Forms.Label lbl3SmartJP;
		internal System.Windows.Forms.Label lbl2SmartJP;
		internal System.Windows.Forms.Label lbl1SmartJP;
		internal System.Windows.Forms.Label lbl2DumbJP;
		internal System.Windows.Forms.Label lbl1DumbJP;
		internal System.Windows.Forms.Label lbl2DumbNA;
		internal System.Windows.Forms.Label lbl1DumbNA;
		internal System.Windows.Forms.Label lblStrTTUseCustomSettings;
		internal System.Windows.Forms.Label lblStrTT1080i25;
		internal System.Windows.Forms.Label lblStrTT720p50;
		internal System.Windows.Forms.Label lblStrTT1080p60;
		internal System.Windows.Forms.Label lblStrTT1080i30;
		internal System.Windows.Forms.Label lblStrTT720p60;
		internal System.Windows.Forms.Label lblStrTTCustomSettings;
		
		#region Designer

		/// <summary>
		/// Layout is suspended and the two PictureBoxes are in BeginInit while properties are
		/// applied, so nothing is laid out or finalized half-configured. FlatStyle.System is set on
		/// some labels before ApplyResources, so a resource entry can still override it. The
		/// "$this" resources apply to the control itself after all children are added.
		/// ResumeLayout(false) resumes without forcing an immediate layout pass.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringHolder));
			this.pbLogo = new System.Windows.Forms.PictureBox();
			this.lblStrFormatsStepDescriptionJP = new System.Windows.Forms.Label();
			this.lblStrFormatsStepTitleJP = new System.Windows.Forms.Label();
			this.lblStrFormatsStepTitleNA = new System.Windows.Forms.Label();
			this.lblStrFormatsStepDescriptionNA = new System.Windows.Forms.Label();
			this.lblStrDisplaySettingsStepTitleVideo = new System.Windows.Forms.Label();
			this.lblStrDisplaySettingsStepDescriptionVideo = new System.Windows.Forms.Label();
			this.lblStrDisplaySettingsStepTitleDesktop = new System.Windows.Forms.Label();
			this.lblStrDisplaySettingsStepDescriptionDesktop = new System.Windows.Forms.Label();
			this.lblStrMenuText = new System.Windows.Forms.Label();
			this.lblStrContentViewingTaskTitle = new System.Windows.Forms.Label();
			this.iMenuIcon = new System.Windows.Forms.PictureBox();
			this.lblStrContentViewingStepDescription = new System.Windows.Forms.Label();
			this.lblStrContentViewingStepTitle = new System.Windows.Forms.Label();
			this.lblStrContentViewingTaskDescription = new System.Windows.Forms.Label();
			this.lblStrContentViewingTaskUnavailable = new System.Windows.Forms.Label();
			this.lblStrTTHelp = new System.Windows.Forms.Label();
			this.lblstr720p50Optimized = new System.Windows.Forms.Label();
			this.lblstr720p50Standard = new System.Windows.Forms.Label();
			this.lblstr480p50Optimized = new System.Windows.Forms.Label();
			this.lblstr480p50Standard = new System.Windows.Forms.Label();
			this.lblstr480i25Optimized = new System.Windows.Forms.Label();
			this.lblstr480i25Standard = new System.Windows.Forms.Label();
			this.lblStrTTCVMode = new System.Windows.Forms.Label();
			this.lblStrTTApplyFormat = new System.Windows.Forms.Label();
			this.lblStrTTAddButton = new System.Windows.Forms.Label();
			this.lblstr720p60Optimized = new System.Windows.Forms.Label();
			this.lblstr720p60Standard = new System.Windows.Forms.Label();
			this.lblstr480p60Optimized = new System.Windows.Forms.Label();
			this.lblstr480p60Standard = new System.Windows.Forms.Label();
			this.lblstr480i30Optimized = new System.Windows.Forms.Label();
			this.lblstr480i30Standard = new System.Windows.Forms.Label();
			this.lblstr720p60Custom = new System.Windows.Forms.Label();
			this.lblstrColorDepth = new System.Windows.Forms.Label();
			this.lblstr1080i25Standard = new System.Windows.Forms.Label();
			this.lblstr720p50Custom = new System.Windows.Forms.Label();
			this.lblstr1080i30Standard = new System.Windows.Forms.Label();
			this.lblstr1080p60Optimized = new System.Windows.Forms.Label();
			this.lblstr1080p60Standard = new System.Windows.Forms.Label();
			this.lblstr1080i25Custom = new System.Windows.Forms.Label();
			this.lblstr1080i25Optimized = new System.Windows.Forms.Label();
			this.lblstr1080i30Optimized = new System.Windows.Forms.Label();
			this.lblstr1080i30Custom = new System.Windows.Forms.Label();
			this.lblstrHZ = new System.Windows.Forms.Label();
			this.lblstrLow = new System.Windows.Forms.Label();
			this.lblstrMedium = new System.Windows.Forms.Label();
			this.lblstrHigh = new System.Windows.Forms.Label();
			this.lblRbCustomSetting = new System.Windows.Forms.Label();
			this.lblRbDongleSettingJP = new System.Windows.Forms.Label();
			this.lbl3SmartJP = new System.Windows.Forms.Label();
			this.lbl2SmartJP = new System.Windows.Forms.Label();
			this.lbl1SmartJP = new System.Windows.Forms.Label();
			this.lbl2DumbJP = new System.Windows.Forms.Label();
			this.lbl1DumbJP = new System.Windows.Forms.Label();
			this.lbl2DumbNA = new System.Windows.Forms.Label();
			this.lbl1DumbNA = new System.Windows.Forms.Label();
			this.lblStrTTUseCustomSettings = new System.Windows.Forms.Label();
			this.lblStrTT1080i25 = new System.Windows.Forms.Label();
			this.lblStrTT720p50 = new System.Windows.Forms.Label();
			this.lblStrTT1080p60 = new System.Windows.Forms.Label();
			this.lblStrTT1080i30 = new System.Windows.Forms.Label();
			this.lblStrTT720p60 = new System.Windows.Forms.Label();
			this.lblStrTTCustomSettings = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.iMenuIcon)).BeginInit();
			this.SuspendLayout();
			// 
			// pbLogo
			// 
			resources.ApplyResources(this.pbLogo, "pbLogo");
			this.pbLogo.Name = "pbLogo";
			this.pbLogo.TabStop = false;
			// 
			// lblStrFormatsStepDescriptionJP
			// 
			this.lblStrFormatsStepDescriptionJP.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblStrFormatsStepDescriptionJP, "lblStrFormatsStepDescriptionJP");
			this.lblStrFormatsStepDescriptionJP.Name = "lblStrFormatsStepDescriptionJP";
			// 
			// lblStrFormatsStepTitleJP
			// 
			this.lblStrFormatsStepTitleJP.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblStrFormatsStepTitleJP, "lblStrFormatsStepTitleJP");
			this.lblStrFormatsStepTitleJP.Name = "lblStrFormatsStepTitleJP";
			// 
			// lblStrFormatsStepTitleNA
			// 
			this.lblStrFormatsStepTitleNA.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblStrFormatsStepTitleNA, "lblStrFormatsStepTitleNA");
			this.lblStrFormatsStepTitleNA.Name = "lblStrFormatsStepTitleNA";
			// 
			// lblStrFormatsStepDescriptionNA
			// 
			this.lblStrFormatsStepDescriptionNA.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblStrFormatsStepDescriptionNA, "lblStrFormatsStepDescriptionNA");
			this.lblStrFormatsStepDescriptionNA.Name = "lblStrFormatsStepDescriptionNA";
			// 
			// lblStrDisplaySettingsStepTitleVideo
			// 
			this.lblStrDisplaySettingsStepTitleVideo.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblStrDisplaySettingsStepTitleVideo, "lblStrDisplaySettingsStepTitleVideo");
			this.lblStrDisplaySettingsStepTitleVideo.Name = "lblStrDisplaySettingsStepTitleVideo";
			// 
			// lblStrDisplaySettingsStepDescriptionVideo
			// 
			this.lblStrDisplaySettingsStepDescriptionVideo.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblStrDisplaySettingsStepDescriptionVideo, "lblStrDisplaySettingsStepDescriptionVideo");
			this.lblStrDisplaySettingsStepDescriptionVideo.Name = "lblStrDisplaySettingsStepDescriptionVideo";
			// 
			// lblStrDisplaySettingsStepTitleDesktop
			// 
			this.lblStrDisplaySettingsStepTitleDesktop.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblStrDisplaySettingsStepTitleDesktop, "lblStrDisplaySettingsStepTitleDesktop");
			this.lblStrDisplaySettingsStepTitleDesktop.Name = "lblStrDisplaySettingsStepTitleDesktop";
			// 
			// lblStrDisplaySettingsStepDescriptionDesktop
			// 
			this.lblStrDisplaySettingsStepDescriptionDesktop.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblStrDisplaySettingsStepDescriptionDesktop, "lblStrDisplaySettingsStepDescriptionDesktop");
			this.lblStrDisplaySettingsStepDescriptionDesktop.Name = "lblStrDisplaySettingsStepDescriptionDesktop";
			// 
			// lblStrMenuText
			// 
			this.lblStrMenuText.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblStrMenuText, "lblStrMenuText");
			this.lblStrMenuText.Name = "lblStrMenuText";
			// 
			// lblStrContentViewingTaskTitle
			// 
			this.lblStrContentViewingTaskTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblStrContentViewingTaskTitle, "lblStrContentViewingTaskTitle");
			this.lblStrContentViewingTaskTitle.Name = "lblStrContentViewingTaskTitle";
			// 
			// iMenuIcon
			// 
			resources.ApplyResources(this.iMenuIcon, "iMenuIcon");
			this.iMenuIcon.Name = "iMenuIcon";
			this.iMenuIcon.TabStop = false;
			// 
			// lblStrContentViewingStepDescription
			// 
			resources.ApplyResources(this.lblStrContentViewingStepDescription, "lblStrContentViewingStepDescription");
			this.lblStrContentViewingStepDescription.Name = "lblStrContentViewingStepDescription";
			// 
			// lblStrContentViewingStepTitle
			// 
			resources.ApplyResources(this.lblStrContentViewingStepTitle, "lblStrContentViewingStepTitle");
			this.lblStrContentViewingStepTitle.Name = "lblStrContentViewingStepTitle";
			// 
			// lblStrContentViewingTaskDescription
			// 
			this.lblStrContentViewingTaskDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblStrContentViewingTaskDescription, "lblStrContentViewingTaskDescription");
			this.lblStrContentViewingTaskDescription.Name = "lblStrContentViewingTaskDescription";
			// 
			// lblStrContentViewingTaskUnavailable
			// 
			this.lblStrContentViewingTaskUnavailable.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblStrContentViewingTaskUnavailable, "lblStrContentViewingTaskUnavailable");
			this.lblStrContentViewingTaskUnavailable.Name = "lblStrContentViewingTaskUnavailable";
			// 
			// lblStrTTHelp
			// 
			resources.ApplyResources(this.lblStrTTHelp, "lblStrTTHelp");
			this.lblStrTTHelp.Name = "lblStrTTHelp";
			// 
			// lblstr720p50Optimized
			// 
			this.lblstr720p50Optimized.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblstr720p50Optimized, "lblstr720p50Optimized");
			this.lblstr720p50Optimized.Name = "lblstr720p50Optimized";
			// 
			// lblstr720p50Standard
			// 
			this.lblstr720p50Standard.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblstr720p50Standard, "lblstr720p50Standard");
			this.lblstr720p50Standard.Name = "lblstr720p50Standard";
			// 
			// lblstr480p50Optimized
			// 
			this.lblstr480p50Optimized.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblstr480p50Optimized, "lblstr480p50Optimized");
			this.lblstr480p50Optimized.Name = "lblstr480p50Optimized";
			// 
			// lblstr480p50Standard
			// 
			this.lblstr480p50Standard.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblstr480p50Standard, "lblstr480p50Standard");
			this.lblstr480p50Standard.Name = "lblstr480p50Standard";
			// 
			// lblstr480i25Optimized
			// 
			this.lblstr480i25Optimized.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblstr480i25Optimized, "lblstr480i25Optimized");
			this.lblstr480i25Optimized.Name = "lblstr480i25Optimized";
			// 
			// lblstr480i25Standard
			// 
			this.lblstr480i25Standard.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblstr480i25Standard, "lblstr480i25Standard");
			this.lblstr480i25Standard.Name = "lblstr480i25Standard";
			// 
			// lblStrTTCVMode
			// 
			resources.ApplyResources(this.lblStrTTCVMode, "lblStrTTCVMode");
			this.lblStrTTCVMode.Name = "lblStrTTCVMode";
			// 
			// lblStrTTApplyFormat
			// 
			resources.ApplyResources(this.lblStrTTApplyFormat, "lblStrTTApplyFormat");
			this.lblStrTTApplyFormat.Name = "lblStrTTApplyFormat";
			// 
			// lblStrTTAddButton
			// 
			resources.ApplyResources(this.lblStrTTAddButton, "lblStrTTAddButton");
			this.lblStrTTAddButton.Name = "lblStrTTAddButton";
			// 
			// lblstr720p60Optimized
			// 
			this.lblstr720p60Optimized.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblstr720p60Optimized, "lblstr720p60Optimized");
			this.lblstr720p60Optimized.Name = "lblstr720p60Optimized";
			// 
			// lblstr720p60Standard
			// 
			this.lblstr720p60Standard.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblstr720p60Standard, "lblstr720p60Standard");
			this.lblstr720p60Standard.Name = "lblstr720p60Standard";
			// 
			// lblstr480p60Optimized
			// 
			this.lblstr480p60Optimized.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblstr480p60Optimized, "lblstr480p60Optimized");
			this.lblstr480p60Optimized.Name = "lblstr480p60Optimized";
			// 
			// lblstr480p60Standard
			// 
			this.lblstr480p60Standard.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblstr480p60Standard, "lblstr480p60Standard");
			this.lblstr480p60Standard.Name = "lblstr480p60Standard";
			// 
			// lblstr480i30Optimized
			// 
			this.lblstr480i30Optimized.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblstr480i30Optimized, "lblstr480i30Optimized");
			this.lblstr480i30Optimized.Name = "lblstr480i30Optimized";
			// 
			// lblstr480i30Standard
			// 
			this.lblstr480i30Standard.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblstr480i30Standard, "lblstr480i30Standard");
			this.lblstr480i30Standard.Name = "lblstr480i30Standard";
			// 
			// lblstr720p60Custom
			// 
			resources.ApplyResources(this.lblstr720p60Custom, "lblstr720p60Custom");
			this.lblstr720p60Custom.Name = "lblstr720p60Custom";
			// 
			// lblstrColorDepth
			// 
			resources.ApplyResources(this.lblstrColorDepth, "lblstrColorDepth");
			this.lblstrColorDepth.Name = "lblstrColorDepth";
			// 
			// lblstr1080i25Standard
			// 
			this.lblstr1080i25Standard.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblstr1080i25Standard, "lblstr1080i25Standard");
			this.lblstr1080i25Standard.Name = "lblstr1080i25Standard";
			// 
			// lblstr720p50Custom
			// 
			resources.ApplyResources(this.lblstr720p50Custom, "lblstr720p50Custom");
			this.lblstr720p50Custom.Name = "lblstr720p50Custom";
			// 
			// lblstr1080i30Standard
			// 
			this.lblstr1080i30Standard.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblstr1080i30Standard, "lblstr1080i30Standard");
			this.lblstr1080i30Standard.Name = "lblstr1080i30Standard";
			// 
			// lblstr1080p60Optimized
			// 
			this.lblstr1080p60Optimized.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblstr1080p60Optimized, "lblstr1080p60Optimized");
			this.lblstr1080p60Optimized.Name = "lblstr1080p60Optimized";
			// 
			// lblstr1080p60Standard
			// 
			this.lblstr1080p60Standard.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblstr1080p60Standard, "lblstr1080p60Standard");
			this.lblstr1080p60Standard.Name = "lblstr1080p60Standard";
			// 
			// lblstr1080i25Custom
			// 
			resources.ApplyResources(this.lblstr1080i25Custom, "lblstr1080i25Custom");
			this.lblstr1080i25Custom.Name = "lblstr1080i25Custom";
			// 
			// lblstr1080i25Optimized
			// 
			this.lblstr1080i25Optimized.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblstr1080i25Optimized, "lblstr1080i25Optimized");
			this.lblstr1080i25Optimized.Name = "lblstr1080i25Optimized";
			// 
			// lblstr1080i30Optimized
			// 
			this.lblstr1080i30Optimized.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblstr1080i30Optimized, "lblstr1080i30Optimized");
			this.lblstr1080i30Optimized.Name = "lblstr1080i30Optimized";
			// 
			// lblstr1080i30Custom
			// 
			resources.ApplyResources(this.lblstr1080i30Custom, "lblstr1080i30Custom");
			this.lblstr1080i30Custom.Name = "lblstr1080i30Custom";
			// 
			// lblstrHZ
			// 
			resources.ApplyResources(this.lblstrHZ, "lblstrHZ");
			this.lblstrHZ.Name = "lblstrHZ";
			// 
			// lblstrLow
			// 
			resources.ApplyResources(this.lblstrLow, "lblstrLow");
			this.lblstrLow.Name = "lblstrLow";
			// 
			// lblstrMedium
			// 
			resources.ApplyResources(this.lblstrMedium, "lblstrMedium");
			this.lblstrMedium.Name = "lblstrMedium";
			// 
			// lblstrHigh
			// 
			resources.ApplyResources(this.lblstrHigh, "lblstrHigh");
			this.lblstrHigh.Name = "lblstrHigh";
			// 
			// lblRbCustomSetting
			// 
			this.lblRbCustomSetting.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblRbCustomSetting, "lblRbCustomSetting");
			this.lblRbCustomSetting.Name = "lblRbCustomSetting";
			// 
			// lblRbDongleSettingJP
			// 
			this.lblRbDongleSettingJP.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblRbDongleSettingJP, "lblRbDongleSettingJP");
			this.lblRbDongleSettingJP.Name = "lblRbDongleSettingJP";
			// 
			// lbl3SmartJP
			// 
			this.lbl3SmartJP.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lbl3SmartJP, "lbl3SmartJP");
			this.lbl3SmartJP.Name = "lbl3SmartJP";
			// 
			// lbl2SmartJP
			// 
			this.lbl2SmartJP.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lbl2SmartJP, "lbl2SmartJP");
			this.lbl2SmartJP.Name = "lbl2SmartJP";
			// 
			// lbl1SmartJP
			// 
			this.lbl1SmartJP.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lbl1SmartJP, "lbl1SmartJP");
			this.lbl1SmartJP.Name = "lbl1SmartJP";
			// 
			// lbl2DumbJP
			// 
			this.lbl2DumbJP.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lbl2DumbJP, "lbl2DumbJP");
			this.lbl2DumbJP.Name = "lbl2DumbJP";
			// 
			// lbl1DumbJP
			// 
			this.lbl1DumbJP.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lbl1DumbJP, "lbl1DumbJP");
			this.lbl1DumbJP.Name = "lbl1DumbJP";
			// 
			// lbl2DumbNA
			// 
			this.lbl2DumbNA.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lbl2DumbNA, "lbl2DumbNA");
			this.lbl2DumbNA.Name = "lbl2DumbNA";
			// 
			// lbl1DumbNA
			// 
			this.lbl1DumbNA.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lbl1DumbNA, "lbl1DumbNA");
			this.lbl1DumbNA.Name = "lbl1DumbNA";
			// 
			// lblStrTTUseCustomSettings
			// 
			resources.ApplyResources(this.lblStrTTUseCustomSettings, "lblStrTTUseCustomSettings");
			this.lblStrTTUseCustomSettings.Name = "lblStrTTUseCustomSettings";
			// 
			// lblStrTT1080i25
			// 
			resources.ApplyResources(this.lblStrTT1080i25, "lblStrTT1080i25");
			this.lblStrTT1080i25.Name = "lblStrTT1080i25";
			// 
			// lblStrTT720p50
			// 
			resources.ApplyResources(this.lblStrTT720p50, "lblStrTT720p50");
			this.lblStrTT720p50.Name = "lblStrTT720p50";
			// 
			// lblStrTT1080p60
			// 
			resources.ApplyResources(this.lblStrTT1080p60, "lblStrTT1080p60");
			this.lblStrTT1080p60.Name = "lblStrTT1080p60";
			// 
			// lblStrTT1080i30
			// 
			resources.ApplyResources(this.lblStrTT1080i30, "lblStrTT1080i30");
			this.lblStrTT1080i30.Name = "lblStrTT1080i30";
			// 
			// lblStrTT720p60
			// 
			resources.ApplyResources(this.lblStrTT720p60, "lblStrTT720p60");
			this.lblStrTT720p60.Name = "lblStrTT720p60";
			// 
			// lblStrTTCustomSettings
			// 
			resources.ApplyResources(this.lblStrTTCustomSettings, "lblStrTTCustomSettings");
			this.lblStrTTCustomSettings.Name = "lblStrTTCustomSettings";
			// 
			// StringHolder
			// 
			this.Controls.Add(this.lblStrTT1080i25);
			this.Controls.Add(this.lblStrTT720p50);
			this.Controls.Add(this.lblStrTT1080p60);
			this.Controls.Add(this.lblStrTT1080i30);
			this.Controls.Add(this.lblStrTT720p60);
			this.Controls.Add(this.lblStrTTCustomSettings);
			this.Controls.Add(this.lblRbCustomSetting);
			this.Controls.Add(this.lblRbDongleSettingJP);
			this.Controls.Add(this.lbl3SmartJP);
			this.Controls.Add(this.lbl2SmartJP);
			this.Controls.Add(this.lbl1SmartJP);
			this.Controls.Add(this.lbl2DumbJP);
			this.Controls.Add(this.lbl1DumbJP);
			this.Controls.Add(this.lbl2DumbNA);
			this.Controls.Add(this.lbl1DumbNA);
			this.Controls.Add(this.lblStrTTUseCustomSettings);
			this.Controls.Add(this.lblstrHZ);
			this.Controls.Add(this.lblstrLow);
			this.Controls.Add(this.lblstrMedium);
			this.Controls.Add(this.lblstrHigh);
			this.Controls.Add(this.lblstr1080p60Optimized);
			this.Controls.Add(this.lblstr1080p60Standard);
			this.Controls.Add(this.lblstr1080i25Custom);
			this.Controls.Add(this.lblstr1080i25Optimized);
			this.Controls.Add(this.lblstr1080i30Optimized);
			this.Controls.Add(this.lblstr1080i30Custom);
			this.Controls.Add(this.lblstr1080i25Standard);
			this.Controls.Add(this.lblstr720p50Custom);
			this.Controls.Add(this.lblstr1080i30Standard);
			this.Controls.Add(this.lblstr720p50Optimized);
			this.Controls.Add(this.lblstr720p50Standard);
			this.Controls.Add(this.lblstr480p50Optimized);
			this.Controls.Add(this.lblstr480p50Standard);
			this.Controls.Add(this.lblstr480i25Optimized);
			this.Controls.Add(this.lblstr480i25Standard);
			this.Controls.Add(this.lblStrTTCVMode);
			this.Controls.Add(this.lblStrTTApplyFormat);
			this.Controls.Add(this.lblStrTTAddButton);
			this.Controls.Add(this.lblstr720p60Optimized);
			this.Controls.Add(this.lblstr720p60Standard);
			this.Controls.Add(this.lblstr480p60Optimized);
			this.Controls.Add(this.lblstr480p60Standard);
			this.Controls.Add(this.lblstr480i30Optimized);
			this.Controls.Add(this.lblstr480i30Standard);
			this.Controls.Add(this.lblstr720p60Custom);
			this.Controls.Add(this.lblstrColorDepth);
			this.Controls.Add(this.lblStrTTHelp);
			this.Controls.Add(this.lblStrContentViewingTaskUnavailable);
			this.Controls.Add(this.lblStrContentViewingTaskDescription);
			this.Controls.Add(this.lblStrContentViewingStepDescription);
			this.Controls.Add(this.lblStrContentViewingStepTitle);
			this.Controls.Add(this.iMenuIcon);
			this.Controls.Add(this.lblStrContentViewingTaskTitle);
			this.Controls.Add(this.lblStrMenuText);
			this.Controls.Add(this.lblStrDisplaySettingsStepTitleVideo);
			this.Controls.Add(this.lblStrDisplaySettingsStepDescriptionVideo);
			this.Controls.Add(this.lblStrDisplaySettingsStepTitleDesktop);
			this.Controls.Add(this.lblStrDisplaySettingsStepDescriptionDesktop);
			this.Controls.Add(this.lblStrFormatsStepDescriptionJP);
			this.Controls.Add(this.lblStrFormatsStepTitleJP);
			this.Controls.Add(this.lblStrFormatsStepTitleNA);
			this.Controls.Add(this.lblStrFormatsStepDescriptionNA);
			this.Controls.Add(this.pbLogo);
			this.Name = "StringHolder";
			resources.ApplyResources(this, "$this");
			((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.iMenuIcon)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
