using System.ComponentModel;
namespace VELVIVEX.CLI.Aspect.Radeon3DLegacy.Graphics
{
    internal sealed class StringHolder : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        internal System.Windows.Forms.Label lblstrOptimal;
        internal System.Windows.Forms.Label lblstrPerformance;
        internal System.Windows.Forms.Label lblstrQuality;
        internal System.Windows.Forms.Label lblstrBalanced;
        internal System.Windows.Forms.Label lblstrHigh;
        internal System.Windows.Forms.Label lblstrAlwaysOff;
        internal System.Windows.Forms.Label lblstrApplicationPreference;
        internal System.Windows.Forms.Label lblstrCustSelection;
        internal System.Windows.Forms.Label lblstrStandard;
        internal System.Windows.Forms.Label lblstrSmoothAAShort;
        internal System.Windows.Forms.Label lblstrSmoothShort;
        internal System.Windows.Forms.Label lblstrTexturePref;
        internal System.Windows.Forms.Label lblstrMipmap;
        internal System.Windows.Forms.Label lblstrNoPreview;
        internal System.Windows.Forms.Label lblstrAPISpecific;
        internal System.Windows.Forms.ImageList imageList;
        internal System.Windows.Forms.Label lblstrMenuName;
        internal System.Windows.Forms.Splitter splitter1;
        internal System.Windows.Forms.PictureBox pbBanner;
        internal System.Windows.Forms.Label lblstrCatalystAI;
        internal System.Windows.Forms.Label lblstrHighPerformance;
        internal System.Windows.Forms.Label lblstrOptimalPerformance;
        internal System.Windows.Forms.Label lblstrHighQuality;
        internal System.Windows.Forms.Label lblstrOptimalQuality;
        internal System.Windows.Forms.Label lblstrBannerText;
        internal System.Windows.Forms.Label lblstrCatalystAI_NP;
        internal System.Windows.Forms.Label lblstrTTTOTexPref;
        internal System.Windows.Forms.Label labelAIHigh_NP;
        internal System.Windows.Forms.Label labelAI_NP;
        internal System.Windows.Forms.Label lblstrTTASTemporalAA;
        internal System.Windows.Forms.Label lblstrTTAppPreferenceCheck;
        internal System.Windows.Forms.Label lblstrTTAAAppPreference;
        internal System.Windows.Forms.Label labelAILow_NP;
        internal System.Windows.Forms.Label lblstrSmoothAA;
        internal System.Windows.Forms.Label labelMaximResolution;
        internal System.Windows.Forms.Label lblstrAIStandard_NP;
        internal System.Windows.Forms.Label lblstrTTTLMipMapSlider;
        internal System.Windows.Forms.Label lblstrAlwaysOn;
        internal System.Windows.Forms.Label lblstrOffUnlessApplication;
        internal System.Windows.Forms.Label lblstrSmoothAF;
        internal System.Windows.Forms.Label lblstrOnUnlessApplication;
        internal System.Windows.Forms.Label lblstrAIAdvanced_NP;
        internal System.Windows.Forms.Label lblstrTTPerPixelSlider;
        internal System.Windows.Forms.Label lblstrTTAlphaDithering;
        internal System.Windows.Forms.Label lblstrTTFSAAPerfModePerformance;
        internal System.Windows.Forms.Label lblstrTTFSAAPerfModeQuality;
        internal System.Windows.Forms.Label lblstrTTAASlider;
        internal System.Windows.Forms.Label labelAASamples_NP_2Pos;
        internal System.Windows.Forms.Label labelAASamples_NP_5Pos;
        internal System.Windows.Forms.Label labelAASamples_NP_3Pos;
        internal System.Windows.Forms.Label labelAFSamples_NP_4Pos;
        internal System.Windows.Forms.Label labelAFSamples_NP_2Pos;
        internal System.Windows.Forms.Label lblstrTTASDXZFormat;
        internal System.Windows.Forms.Label lblstrTTASOGLTripleBuff;
        internal System.Windows.Forms.Label lblstrTTASDXAlternatePixCenter;
        internal System.Windows.Forms.Label lblstrTTASDXTTexFormat;
        internal System.Windows.Forms.Label lblstrTTASOGLZBuffForce24;

        public StringHolder()
        {
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringHolder));
            this.lblstrOptimal = new System.Windows.Forms.Label();
            this.lblstrPerformance = new System.Windows.Forms.Label();
            this.lblstrQuality = new System.Windows.Forms.Label();
            this.lblstrBalanced = new System.Windows.Forms.Label();
            this.lblstrHigh = new System.Windows.Forms.Label();
            this.lblstrAlwaysOff = new System.Windows.Forms.Label();
            this.lblstrApplicationPreference = new System.Windows.Forms.Label();
            this.lblstrCustSelection = new System.Windows.Forms.Label();
            this.lblstrStandard = new System.Windows.Forms.Label();
            this.lblstrSmoothAAShort = new System.Windows.Forms.Label();
            this.lblstrSmoothShort = new System.Windows.Forms.Label();
            this.lblstrTexturePref = new System.Windows.Forms.Label();
            this.lblstrMipmap = new System.Windows.Forms.Label();
            this.lblstrNoPreview = new System.Windows.Forms.Label();
            this.lblstrAPISpecific = new System.Windows.Forms.Label();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.lblstrMenuName = new System.Windows.Forms.Label();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.pbBanner = new System.Windows.Forms.PictureBox();
            this.lblstrCatalystAI = new System.Windows.Forms.Label();
            this.lblstrHighPerformance = new System.Windows.Forms.Label();
            this.lblstrOptimalPerformance = new System.Windows.Forms.Label();
            this.lblstrHighQuality = new System.Windows.Forms.Label();
            this.lblstrOptimalQuality = new System.Windows.Forms.Label();
            this.lblstrBannerText = new System.Windows.Forms.Label();
            this.lblstrCatalystAI_NP = new System.Windows.Forms.Label();
            this.lblstrTTTOTexPref = new System.Windows.Forms.Label();
            this.labelAIHigh_NP = new System.Windows.Forms.Label();
            this.labelAI_NP = new System.Windows.Forms.Label();
            this.lblstrTTASTemporalAA = new System.Windows.Forms.Label();
            this.lblstrTTAppPreferenceCheck = new System.Windows.Forms.Label();
            this.lblstrTTAAAppPreference = new System.Windows.Forms.Label();
            this.labelAILow_NP = new System.Windows.Forms.Label();
            this.lblstrSmoothAA = new System.Windows.Forms.Label();
            this.labelMaximResolution = new System.Windows.Forms.Label();
            this.lblstrAIStandard_NP = new System.Windows.Forms.Label();
            this.lblstrTTTLMipMapSlider = new System.Windows.Forms.Label();
            this.lblstrAlwaysOn = new System.Windows.Forms.Label();
            this.lblstrOffUnlessApplication = new System.Windows.Forms.Label();
            this.lblstrSmoothAF = new System.Windows.Forms.Label();
            this.lblstrOnUnlessApplication = new System.Windows.Forms.Label();
            this.lblstrAIAdvanced_NP = new System.Windows.Forms.Label();
            this.lblstrTTPerPixelSlider = new System.Windows.Forms.Label();
            this.lblstrTTAlphaDithering = new System.Windows.Forms.Label();
            this.lblstrTTFSAAPerfModePerformance = new System.Windows.Forms.Label();
            this.lblstrTTFSAAPerfModeQuality = new System.Windows.Forms.Label();
            this.lblstrTTAASlider = new System.Windows.Forms.Label();
            this.labelAASamples_NP_2Pos = new System.Windows.Forms.Label();
            this.labelAASamples_NP_5Pos = new System.Windows.Forms.Label();
            this.labelAASamples_NP_3Pos = new System.Windows.Forms.Label();
            this.labelAFSamples_NP_4Pos = new System.Windows.Forms.Label();
            this.labelAFSamples_NP_2Pos = new System.Windows.Forms.Label();
            this.lblstrTTASDXZFormat = new System.Windows.Forms.Label();
            this.lblstrTTASOGLTripleBuff = new System.Windows.Forms.Label();
            this.lblstrTTASDXAlternatePixCenter = new System.Windows.Forms.Label();
            this.lblstrTTASDXTTexFormat = new System.Windows.Forms.Label();
            this.lblstrTTASOGLZBuffForce24 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbBanner)).BeginInit();
            this.SuspendLayout();
            resources.ApplyResources(this.lblstrOptimal, "lblstrOptimal");
            this.lblstrOptimal.Name = "lblstrOptimal";
            resources.ApplyResources(this.lblstrPerformance, "lblstrPerformance");
            this.lblstrPerformance.Name = "lblstrPerformance";
            resources.ApplyResources(this.lblstrQuality, "lblstrQuality");
            this.lblstrQuality.Name = "lblstrQuality";
            resources.ApplyResources(this.lblstrBalanced, "lblstrBalanced");
            this.lblstrBalanced.Name = "lblstrBalanced";
            resources.ApplyResources(this.lblstrHigh, "lblstrHigh");
            this.lblstrHigh.Name = "lblstrHigh";
            resources.ApplyResources(this.lblstrAlwaysOff, "lblstrAlwaysOff");
            this.lblstrAlwaysOff.Name = "lblstrAlwaysOff";
            resources.ApplyResources(this.lblstrApplicationPreference, "lblstrApplicationPreference");
            this.lblstrApplicationPreference.Name = "lblstrApplicationPreference";
            this.lblstrApplicationPreference.UseMnemonic = false;
            resources.ApplyResources(this.lblstrCustSelection, "lblstrCustSelection");
            this.lblstrCustSelection.Name = "lblstrCustSelection";
            resources.ApplyResources(this.lblstrStandard, "lblstrStandard");
            this.lblstrStandard.Name = "lblstrStandard";
            resources.ApplyResources(this.lblstrSmoothAAShort, "lblstrSmoothAAShort");
            this.lblstrSmoothAAShort.Name = "lblstrSmoothAAShort";
            resources.ApplyResources(this.lblstrSmoothShort, "lblstrSmoothShort");
            this.lblstrSmoothShort.Name = "lblstrSmoothShort";
            resources.ApplyResources(this.lblstrTexturePref, "lblstrTexturePref");
            this.lblstrTexturePref.Name = "lblstrTexturePref";
            resources.ApplyResources(this.lblstrMipmap, "lblstrMipmap");
            this.lblstrMipmap.Name = "lblstrMipmap";
            resources.ApplyResources(this.lblstrNoPreview, "lblstrNoPreview");
            this.lblstrNoPreview.Name = "lblstrNoPreview";
            resources.ApplyResources(this.lblstrAPISpecific, "lblstrAPISpecific");
            this.lblstrAPISpecific.Name = "lblstrAPISpecific";
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "");
            resources.ApplyResources(this.lblstrMenuName, "lblstrMenuName");
            this.lblstrMenuName.Name = "lblstrMenuName";
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            resources.ApplyResources(this.pbBanner, "pbBanner");
            this.pbBanner.Name = "pbBanner";
            this.pbBanner.TabStop = false;
            resources.ApplyResources(this.lblstrCatalystAI, "lblstrCatalystAI");
            this.lblstrCatalystAI.Name = "lblstrCatalystAI";
            resources.ApplyResources(this.lblstrHighPerformance, "lblstrHighPerformance");
            this.lblstrHighPerformance.Name = "lblstrHighPerformance";
            resources.ApplyResources(this.lblstrOptimalPerformance, "lblstrOptimalPerformance");
            this.lblstrOptimalPerformance.Name = "lblstrOptimalPerformance";
            resources.ApplyResources(this.lblstrHighQuality, "lblstrHighQuality");
            this.lblstrHighQuality.Name = "lblstrHighQuality";
            resources.ApplyResources(this.lblstrOptimalQuality, "lblstrOptimalQuality");
            this.lblstrOptimalQuality.Name = "lblstrOptimalQuality";
            resources.ApplyResources(this.lblstrBannerText, "lblstrBannerText");
            this.lblstrBannerText.Name = "lblstrBannerText";
            resources.ApplyResources(this.lblstrCatalystAI_NP, "lblstrCatalystAI_NP");
            this.lblstrCatalystAI_NP.Name = "lblstrCatalystAI_NP";
            resources.ApplyResources(this.lblstrTTTOTexPref, "lblstrTTTOTexPref");
            this.lblstrTTTOTexPref.Name = "lblstrTTTOTexPref";
            this.labelAIHigh_NP.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labelAIHigh_NP, "labelAIHigh_NP");
            this.labelAIHigh_NP.Name = "labelAIHigh_NP";
            this.labelAI_NP.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labelAI_NP, "labelAI_NP");
            this.labelAI_NP.Name = "labelAI_NP";
            resources.ApplyResources(this.lblstrTTASTemporalAA, "lblstrTTASTemporalAA");
            this.lblstrTTASTemporalAA.Name = "lblstrTTASTemporalAA";
            resources.ApplyResources(this.lblstrTTAppPreferenceCheck, "lblstrTTAppPreferenceCheck");
            this.lblstrTTAppPreferenceCheck.Name = "lblstrTTAppPreferenceCheck";
            resources.ApplyResources(this.lblstrTTAAAppPreference, "lblstrTTAAAppPreference");
            this.lblstrTTAAAppPreference.Name = "lblstrTTAAAppPreference";
            this.labelAILow_NP.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labelAILow_NP, "labelAILow_NP");
            this.labelAILow_NP.Name = "labelAILow_NP";
            resources.ApplyResources(this.lblstrSmoothAA, "lblstrSmoothAA");
            this.lblstrSmoothAA.Name = "lblstrSmoothAA";
            this.labelMaximResolution.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labelMaximResolution, "labelMaximResolution");
            this.labelMaximResolution.Name = "labelMaximResolution";
            resources.ApplyResources(this.lblstrAIStandard_NP, "lblstrAIStandard_NP");
            this.lblstrAIStandard_NP.Name = "lblstrAIStandard_NP";
            resources.ApplyResources(this.lblstrTTTLMipMapSlider, "lblstrTTTLMipMapSlider");
            this.lblstrTTTLMipMapSlider.Name = "lblstrTTTLMipMapSlider";
            resources.ApplyResources(this.lblstrAlwaysOn, "lblstrAlwaysOn");
            this.lblstrAlwaysOn.Name = "lblstrAlwaysOn";
            resources.ApplyResources(this.lblstrOffUnlessApplication, "lblstrOffUnlessApplication");
            this.lblstrOffUnlessApplication.Name = "lblstrOffUnlessApplication";
            resources.ApplyResources(this.lblstrSmoothAF, "lblstrSmoothAF");
            this.lblstrSmoothAF.Name = "lblstrSmoothAF";
            resources.ApplyResources(this.lblstrOnUnlessApplication, "lblstrOnUnlessApplication");
            this.lblstrOnUnlessApplication.Name = "lblstrOnUnlessApplication";
            resources.ApplyResources(this.lblstrAIAdvanced_NP, "lblstrAIAdvanced_NP");
            this.lblstrAIAdvanced_NP.Name = "lblstrAIAdvanced_NP";
            resources.ApplyResources(this.lblstrTTPerPixelSlider, "lblstrTTPerPixelSlider");
            this.lblstrTTPerPixelSlider.Name = "lblstrTTPerPixelSlider";
            resources.ApplyResources(this.lblstrTTAlphaDithering, "lblstrTTAlphaDithering");
            this.lblstrTTAlphaDithering.Name = "lblstrTTAlphaDithering";
            resources.ApplyResources(this.lblstrTTFSAAPerfModePerformance, "lblstrTTFSAAPerfModePerformance");
            this.lblstrTTFSAAPerfModePerformance.Name = "lblstrTTFSAAPerfModePerformance";
            resources.ApplyResources(this.lblstrTTFSAAPerfModeQuality, "lblstrTTFSAAPerfModeQuality");
            this.lblstrTTFSAAPerfModeQuality.Name = "lblstrTTFSAAPerfModeQuality";
            resources.ApplyResources(this.lblstrTTAASlider, "lblstrTTAASlider");
            this.lblstrTTAASlider.Name = "lblstrTTAASlider";
            this.labelAASamples_NP_2Pos.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labelAASamples_NP_2Pos, "labelAASamples_NP_2Pos");
            this.labelAASamples_NP_2Pos.Name = "labelAASamples_NP_2Pos";
            this.labelAASamples_NP_5Pos.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labelAASamples_NP_5Pos, "labelAASamples_NP_5Pos");
            this.labelAASamples_NP_5Pos.Name = "labelAASamples_NP_5Pos";
            this.labelAASamples_NP_3Pos.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labelAASamples_NP_3Pos, "labelAASamples_NP_3Pos");
            this.labelAASamples_NP_3Pos.Name = "labelAASamples_NP_3Pos";
            this.labelAFSamples_NP_4Pos.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labelAFSamples_NP_4Pos, "labelAFSamples_NP_4Pos");
            this.labelAFSamples_NP_4Pos.Name = "labelAFSamples_NP_4Pos";
            this.labelAFSamples_NP_2Pos.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labelAFSamples_NP_2Pos, "labelAFSamples_NP_2Pos");
            this.labelAFSamples_NP_2Pos.Name = "labelAFSamples_NP_2Pos";
            resources.ApplyResources(this.lblstrTTASDXZFormat, "lblstrTTASDXZFormat");
            this.lblstrTTASDXZFormat.Name = "lblstrTTASDXZFormat";
            resources.ApplyResources(this.lblstrTTASOGLTripleBuff, "lblstrTTASOGLTripleBuff");
            this.lblstrTTASOGLTripleBuff.Name = "lblstrTTASOGLTripleBuff";
            this.lblstrTTASOGLTripleBuff.UseMnemonic = false;
            resources.ApplyResources(this.lblstrTTASDXAlternatePixCenter, "lblstrTTASDXAlternatePixCenter");
            this.lblstrTTASDXAlternatePixCenter.Name = "lblstrTTASDXAlternatePixCenter";
            resources.ApplyResources(this.lblstrTTASDXTTexFormat, "lblstrTTASDXTTexFormat");
            this.lblstrTTASDXTTexFormat.Name = "lblstrTTASDXTTexFormat";
            resources.ApplyResources(this.lblstrTTASOGLZBuffForce24, "lblstrTTASOGLZBuffForce24");
            this.lblstrTTASOGLZBuffForce24.Name = "lblstrTTASOGLZBuffForce24";
			this.Controls.Add(this.lblstrTTASOGLZBuffForce24);
			this.Controls.Add(this.lblstrTTASDXTTexFormat);
			this.Controls.Add(this.lblstrTTASDXAlternatePixCenter);
			this.Controls.Add(this.lblstrTTASOGLTripleBuff);
			this.Controls.Add(this.lblstrTTASDXZFormat);
			this.Controls.Add(this.labelAFSamples_NP_2Pos);
			this.Controls.Add(this.labelAFSamples_NP_4Pos);
			this.Controls.Add(this.labelAASamples_NP_3Pos);
			this.Controls.Add(this.labelAASamples_NP_5Pos);
			this.Controls.Add(this.labelAASamples_NP_2Pos);
			this.Controls.Add(this.lblstrTTAASlider);
			this.Controls.Add(this.lblstrTTFSAAPerfModeQuality);
			this.Controls.Add(this.lblstrTTFSAAPerfModePerformance);
			this.Controls.Add(this.lblstrTTAlphaDithering);
			this.Controls.Add(this.lblstrTTPerPixelSlider);
			this.Controls.Add(this.lblstrAIAdvanced_NP);
			this.Controls.Add(this.lblstrOnUnlessApplication);
			this.Controls.Add(this.lblstrSmoothAF);
			this.Controls.Add(this.lblstrOffUnlessApplication);
			this.Controls.Add(this.lblstrAlwaysOn);
			this.Controls.Add(this.lblstrTTTLMipMapSlider);
			this.Controls.Add(this.lblstrAIStandard_NP);
			this.Controls.Add(this.labelMaximResolution);
			this.Controls.Add(this.lblstrSmoothAA);
			this.Controls.Add(this.labelAILow_NP);
			this.Controls.Add(this.lblstrTTAAAppPreference);
			this.Controls.Add(this.lblstrTTAppPreferenceCheck);
			this.Controls.Add(this.lblstrTTASTemporalAA);
			this.Controls.Add(this.labelAI_NP);
			this.Controls.Add(this.labelAIHigh_NP);
			this.Controls.Add(this.lblstrTTTOTexPref);
			this.Controls.Add(this.lblstrCatalystAI_NP);
			this.Controls.Add(this.lblstrBannerText);
			this.Controls.Add(this.lblstrOptimalQuality);
			this.Controls.Add(this.lblstrHighQuality);
			this.Controls.Add(this.lblstrOptimalPerformance);
			this.Controls.Add(this.lblstrHighPerformance);
			this.Controls.Add(this.lblstrCatalystAI);
			this.Controls.Add(this.pbBanner);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.lblstrMenuName);
			this.Controls.Add(this.lblstrAPISpecific);
			this.Controls.Add(this.lblstrNoPreview);
			this.Controls.Add(this.lblstrMipmap);
			this.Controls.Add(this.lblstrTexturePref);
			this.Controls.Add(this.lblstrSmoothShort);
			this.Controls.Add(this.lblstrSmoothAAShort);
			this.Controls.Add(this.lblstrStandard);
			this.Controls.Add(this.lblstrCustSelection);
			this.Controls.Add(this.lblstrApplicationPreference);
			this.Controls.Add(this.lblstrAlwaysOff);
			this.Controls.Add(this.lblstrHigh);
			this.Controls.Add(this.lblstrBalanced);
			this.Controls.Add(this.lblstrQuality);
			this.Controls.Add(this.lblstrPerformance);
			this.Controls.Add(this.lblstrOptimal);
			resources.ApplyResources(this, "$this");
			this.Name = "StringHolder";
			((System.ComponentModel.ISupportInitialize)(this.pbBanner)).EndInit();
			this.ResumeLayout(false);
        }

        #endregion
    }
}
