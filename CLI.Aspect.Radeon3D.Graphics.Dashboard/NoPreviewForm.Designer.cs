namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Dashboard
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
    using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
    using VELVIVEX.CLI.Component.Client.Shared;
    using VELVIVEX.CLI.Component.Dashboard.Shared;
    using VELVIVEX.CLI.Foundation;

    /// <summary>
    /// No preview mode form
    /// </summary>
    internal sealed partial class NoPreviewForm : UserControl, IDBPageForm
    {
        /// <summary>
        /// Designer-built layout; ranges set here bound the handlers: AF samples 1–4, AA samples
        /// 1–3, tessellation 0–6. All sliders share the same scroll, key-up and mouse-up handlers.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(NoPreviewForm));
            this.checkBoxApplication_NP = new System.Windows.Forms.CheckBox();
            this.labelPPSamples = new System.Windows.Forms.Label();
            this.labelAFSample_NP = new System.Windows.Forms.Label();
            this.trackBarAFSamples_NP = new System.Windows.Forms.TrackBar();
            this.groupBoxAA = new System.Windows.Forms.GroupBox();
            this.trackBarAASamples_NP = new System.Windows.Forms.TrackBar();
            this.checkBoxMLF_NP = new System.Windows.Forms.CheckBox();
            this.comboBoxAASettingsType_NP = new System.Windows.Forms.ComboBox();
            this.labelSettingsType = new System.Windows.Forms.Label();
            this.labelAASample_NP = new System.Windows.Forms.Label();
            this.checkBoxTA_NP = new System.Windows.Forms.CheckBox();
            this.labelAAEffective_NP = new System.Windows.Forms.Label();
            this.labelAAEffectiveSamples_NP = new System.Windows.Forms.Label();
            this.comboBoxAAFilter_NP = new System.Windows.Forms.ComboBox();
            this.labelAAFilter_NP = new System.Windows.Forms.Label();
            this.labelAALevel_NP = new System.Windows.Forms.Label();
            this.groupBoxAF = new System.Windows.Forms.GroupBox();
            this.checkBoxApplicationAF_NP = new System.Windows.Forms.CheckBox();
            this.cbHighQualityAF_NP = new System.Windows.Forms.CheckBox();
            this.groupBoxAAA = new System.Windows.Forms.GroupBox();
            this.trackBarMSAAA_NP = new System.Windows.Forms.TrackBar();
            this.labelAAAPerformance_NP = new System.Windows.Forms.Label();
            this.labelAAASmooth_NP = new System.Windows.Forms.Label();
            this.labelAAAQuality_NP = new System.Windows.Forms.Label();
            this.labelAAAMethod_NP = new System.Windows.Forms.Label();
            this.comboBoxAAA_NP = new System.Windows.Forms.ComboBox();
            this.trackBarSSAAA_NP = new System.Windows.Forms.TrackBar();
            this.checkBoxAAAEnabled_NP = new System.Windows.Forms.CheckBox();
            this.labelAAASharp_NP = new System.Windows.Forms.Label();
            this.groupBoxVS = new System.Windows.Forms.GroupBox();
            this.labelVS_NP = new System.Windows.Forms.Label();
            this.labelVSQuality = new System.Windows.Forms.Label();
            this.labelVSPerformance = new System.Windows.Forms.Label();
            this.trackBarVS_NP = new System.Windows.Forms.TrackBar();
            this.groupBoxAAMode = new System.Windows.Forms.GroupBox();
            this.labelAAModePerformance_NP = new System.Windows.Forms.Label();
            this.labelAAModeQuality_NP = new System.Windows.Forms.Label();
            this.labelAAMode_NP = new System.Windows.Forms.Label();
            this.trackBarAAMode_NP = new System.Windows.Forms.TrackBar();
            this.groupBoxTL = new System.Windows.Forms.GroupBox();
            this.labelMipmap_NP = new System.Windows.Forms.Label();
            this.trackbarMipmap_NP = new System.Windows.Forms.TrackBar();
            this.labelTLPerformance_NP = new System.Windows.Forms.Label();
            this.labelTLQuality_NP = new System.Windows.Forms.Label();
            this.groupBoxAI = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.panelCAI1 = new System.Windows.Forms.Panel();
            this.trackBarAI_NP = new System.Windows.Forms.TrackBar();
            this.labelAI_NP = new System.Windows.Forms.Label();
            this.checkBoxAIDisabled_NP = new System.Windows.Forms.CheckBox();
            this.panelCAI2 = new System.Windows.Forms.Panel();
            this.checkBoxSurfaceFormatReplacements_NP = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.trackBarTFQ_NP = new System.Windows.Forms.TrackBar();
            this.labelTFQLevel_NP = new System.Windows.Forms.Label();
            this.groupBoxD3D = new System.Windows.Forms.GroupBox();
            this.checkBoxGI = new System.Windows.Forms.CheckBox();
            this.groupBoxOGL = new System.Windows.Forms.GroupBox();
            this.checkBoxTB = new System.Windows.Forms.CheckBox();
            this.trackBarTessellationSamples_NP = new System.Windows.Forms.TrackBar();
            this.labelTessellationSamples_NP = new System.Windows.Forms.Label();
            this.labelTessellationLevel_NP = new System.Windows.Forms.Label();
            this.cbLanletraCtrl_NP = new System.Windows.Forms.CheckBox();
            this.groupBoxTessellation = new System.Windows.Forms.GroupBox();
            this.cbUseAppCtrl_NP = new System.Windows.Forms.CheckBox();
            this.autoAlignGroupBoxContainer = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxAppProfile = new System.Windows.Forms.GroupBox();
            this.labelAppProfileInfo = new System.Windows.Forms.Label();
            this.pictureBoxAppProfileInfo = new System.Windows.Forms.PictureBox();
            this.button_SaveProfile = new System.Windows.Forms.Button();
            this.comboBoxAppProfileList = new System.Windows.Forms.ComboBox();
            this.groupBoxCFM = new System.Windows.Forms.GroupBox();
            this.comboBoxCFM = new System.Windows.Forms.ComboBox();
            this.textBoxCFMSearch = new System.Windows.Forms.TextBox();
            this.listViewCFMSearch = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.labelCFM = new System.Windows.Forms.Label();
            this.pictureBoxCFM = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarAFSamples_NP)).BeginInit();
            this.groupBoxAA.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarAASamples_NP)).BeginInit();
            this.groupBoxAF.SuspendLayout();
            this.groupBoxAAA.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarMSAAA_NP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSSAAA_NP)).BeginInit();
            this.groupBoxVS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarVS_NP)).BeginInit();
            this.groupBoxAAMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarAAMode_NP)).BeginInit();
            this.groupBoxTL.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackbarMipmap_NP)).BeginInit();
            this.groupBoxAI.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panelCAI1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarAI_NP)).BeginInit();
            this.panelCAI2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarTFQ_NP)).BeginInit();
            this.groupBoxD3D.SuspendLayout();
            this.groupBoxOGL.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarTessellationSamples_NP)).BeginInit();
            this.groupBoxTessellation.SuspendLayout();
            this.autoAlignGroupBoxContainer.SuspendLayout();
            this.groupBoxAppProfile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAppProfileInfo)).BeginInit();
            this.groupBoxCFM.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCFM)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBoxApplication_NP
            // 
            resources.ApplyResources(this.checkBoxApplication_NP, "checkBoxApplication_NP");
            this.checkBoxApplication_NP.Name = "checkBoxApplication_NP";
            this.checkBoxApplication_NP.CheckedChanged += new System.EventHandler(this.buttonEvent);
            // 
            // labelPPSamples
            // 
            resources.ApplyResources(this.labelPPSamples, "labelPPSamples");
            this.labelPPSamples.Name = "labelPPSamples";
            // 
            // labelAFSample_NP
            // 
            resources.ApplyResources(this.labelAFSample_NP, "labelAFSample_NP");
            this.labelAFSample_NP.Name = "labelAFSample_NP";
            // 
            // trackBarAFSamples_NP
            // 
            resources.ApplyResources(this.trackBarAFSamples_NP, "trackBarAFSamples_NP");
            this.trackBarAFSamples_NP.LargeChange = 1;
            this.trackBarAFSamples_NP.Maximum = 4;
            this.trackBarAFSamples_NP.Minimum = 1;
            this.trackBarAFSamples_NP.Name = "trackBarAFSamples_NP";
            this.trackBarAFSamples_NP.Value = 1;
            this.trackBarAFSamples_NP.Scroll += new System.EventHandler(this.scrollBar_Scroll);
            this.trackBarAFSamples_NP.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarNP_KeyUp);
            this.trackBarAFSamples_NP.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarNP_MouseUp);
            // 
            // groupBoxAA
            // 
            this.groupBoxAA.Controls.Add(this.trackBarAASamples_NP);
            this.groupBoxAA.Controls.Add(this.checkBoxMLF_NP);
            this.groupBoxAA.Controls.Add(this.comboBoxAASettingsType_NP);
            this.groupBoxAA.Controls.Add(this.labelSettingsType);
            this.groupBoxAA.Controls.Add(this.labelAASample_NP);
            this.groupBoxAA.Controls.Add(this.checkBoxTA_NP);
            this.groupBoxAA.Controls.Add(this.labelAAEffective_NP);
            this.groupBoxAA.Controls.Add(this.labelAAEffectiveSamples_NP);
            this.groupBoxAA.Controls.Add(this.comboBoxAAFilter_NP);
            this.groupBoxAA.Controls.Add(this.labelAAFilter_NP);
            this.groupBoxAA.Controls.Add(this.labelAALevel_NP);
            this.groupBoxAA.Controls.Add(this.checkBoxApplication_NP);
            resources.ApplyResources(this.groupBoxAA, "groupBoxAA");
            this.groupBoxAA.Name = "groupBoxAA";
            this.groupBoxAA.TabStop = false;
            // 
            // trackBarAASamples_NP
            // 
            resources.ApplyResources(this.trackBarAASamples_NP, "trackBarAASamples_NP");
            this.trackBarAASamples_NP.LargeChange = 1;
            this.trackBarAASamples_NP.Maximum = 3;
            this.trackBarAASamples_NP.Minimum = 1;
            this.trackBarAASamples_NP.Name = "trackBarAASamples_NP";
            this.trackBarAASamples_NP.Value = 1;
            this.trackBarAASamples_NP.Scroll += new System.EventHandler(this.scrollBar_Scroll);
            this.trackBarAASamples_NP.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarNP_KeyUp);
            this.trackBarAASamples_NP.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarNP_MouseUp);
            // 
            // checkBoxMLF_NP
            // 
            resources.ApplyResources(this.checkBoxMLF_NP, "checkBoxMLF_NP");
            this.checkBoxMLF_NP.Name = "checkBoxMLF_NP";
            this.checkBoxMLF_NP.CheckedChanged += new System.EventHandler(this.buttonEvent);
            // 
            // comboBoxAASettingsType_NP
            // 
            resources.ApplyResources(this.comboBoxAASettingsType_NP, "comboBoxAASettingsType_NP");
            this.comboBoxAASettingsType_NP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAASettingsType_NP.FormattingEnabled = true;
            this.comboBoxAASettingsType_NP.Name = "comboBoxAASettingsType_NP";
            this.comboBoxAASettingsType_NP.SelectedValueChanged += new System.EventHandler(this.comboBox_SelectedValueChanged);
            // 
            // labelSettingsType
            // 
            resources.ApplyResources(this.labelSettingsType, "labelSettingsType");
            this.labelSettingsType.Name = "labelSettingsType";
            // 
            // labelAASample_NP
            // 
            resources.ApplyResources(this.labelAASample_NP, "labelAASample_NP");
            this.labelAASample_NP.Name = "labelAASample_NP";
            // 
            // checkBoxTA_NP
            // 
            resources.ApplyResources(this.checkBoxTA_NP, "checkBoxTA_NP");
            this.checkBoxTA_NP.Name = "checkBoxTA_NP";
            this.checkBoxTA_NP.CheckedChanged += new System.EventHandler(this.buttonEvent);
            // 
            // labelAAEffective_NP
            // 
            resources.ApplyResources(this.labelAAEffective_NP, "labelAAEffective_NP");
            this.labelAAEffective_NP.Name = "labelAAEffective_NP";
            // 
            // labelAAEffectiveSamples_NP
            // 
            resources.ApplyResources(this.labelAAEffectiveSamples_NP, "labelAAEffectiveSamples_NP");
            this.labelAAEffectiveSamples_NP.Name = "labelAAEffectiveSamples_NP";
            // 
            // comboBoxAAFilter_NP
            // 
            resources.ApplyResources(this.comboBoxAAFilter_NP, "comboBoxAAFilter_NP");
            this.comboBoxAAFilter_NP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAAFilter_NP.FormattingEnabled = true;
            this.comboBoxAAFilter_NP.Name = "comboBoxAAFilter_NP";
            this.comboBoxAAFilter_NP.SelectionChangeCommitted += new System.EventHandler(this.comboBox_SelectedValueChanged);
            // 
            // labelAAFilter_NP
            // 
            resources.ApplyResources(this.labelAAFilter_NP, "labelAAFilter_NP");
            this.labelAAFilter_NP.Name = "labelAAFilter_NP";
            // 
            // labelAALevel_NP
            // 
            resources.ApplyResources(this.labelAALevel_NP, "labelAALevel_NP");
            this.labelAALevel_NP.Name = "labelAALevel_NP";
            // 
            // groupBoxAF
            // 
            this.groupBoxAF.Controls.Add(this.labelPPSamples);
            this.groupBoxAF.Controls.Add(this.trackBarAFSamples_NP);
            this.groupBoxAF.Controls.Add(this.checkBoxApplicationAF_NP);
            this.groupBoxAF.Controls.Add(this.cbHighQualityAF_NP);
            this.groupBoxAF.Controls.Add(this.labelAFSample_NP);
            resources.ApplyResources(this.groupBoxAF, "groupBoxAF");
            this.groupBoxAF.Name = "groupBoxAF";
            this.groupBoxAF.TabStop = false;
            // 
            // checkBoxApplicationAF_NP
            // 
            resources.ApplyResources(this.checkBoxApplicationAF_NP, "checkBoxApplicationAF_NP");
            this.checkBoxApplicationAF_NP.Name = "checkBoxApplicationAF_NP";
            this.checkBoxApplicationAF_NP.CheckedChanged += new System.EventHandler(this.buttonEvent);
            // 
            // cbHighQualityAF_NP
            // 
            resources.ApplyResources(this.cbHighQualityAF_NP, "cbHighQualityAF_NP");
            this.cbHighQualityAF_NP.Name = "cbHighQualityAF_NP";
            this.cbHighQualityAF_NP.CheckedChanged += new System.EventHandler(this.buttonEvent);
            // 
            // groupBoxAAA
            // 
            this.groupBoxAAA.Controls.Add(this.trackBarMSAAA_NP);
            this.groupBoxAAA.Controls.Add(this.labelAAAPerformance_NP);
            this.groupBoxAAA.Controls.Add(this.labelAAASmooth_NP);
            this.groupBoxAAA.Controls.Add(this.labelAAAQuality_NP);
            this.groupBoxAAA.Controls.Add(this.labelAAAMethod_NP);
            this.groupBoxAAA.Controls.Add(this.comboBoxAAA_NP);
            this.groupBoxAAA.Controls.Add(this.trackBarSSAAA_NP);
            this.groupBoxAAA.Controls.Add(this.checkBoxAAAEnabled_NP);
            this.groupBoxAAA.Controls.Add(this.labelAAASharp_NP);
            resources.ApplyResources(this.groupBoxAAA, "groupBoxAAA");
            this.groupBoxAAA.Name = "groupBoxAAA";
            this.groupBoxAAA.TabStop = false;
            // 
            // trackBarMSAAA_NP
            // 
            resources.ApplyResources(this.trackBarMSAAA_NP, "trackBarMSAAA_NP");
            this.trackBarMSAAA_NP.LargeChange = 1;
            this.trackBarMSAAA_NP.Maximum = 3;
            this.trackBarMSAAA_NP.Name = "trackBarMSAAA_NP";
            this.trackBarMSAAA_NP.Scroll += new System.EventHandler(this.scrollBar_Scroll);
            this.trackBarMSAAA_NP.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarNP_KeyUp);
            this.trackBarMSAAA_NP.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarNP_MouseUp);
            // 
            // labelAAAPerformance_NP
            // 
            resources.ApplyResources(this.labelAAAPerformance_NP, "labelAAAPerformance_NP");
            this.labelAAAPerformance_NP.Name = "labelAAAPerformance_NP";
            // 
            // labelAAASmooth_NP
            // 
            resources.ApplyResources(this.labelAAASmooth_NP, "labelAAASmooth_NP");
            this.labelAAASmooth_NP.Name = "labelAAASmooth_NP";
            // 
            // labelAAAQuality_NP
            // 
            resources.ApplyResources(this.labelAAAQuality_NP, "labelAAAQuality_NP");
            this.labelAAAQuality_NP.Name = "labelAAAQuality_NP";
            // 
            // labelAAAMethod_NP
            // 
            resources.ApplyResources(this.labelAAAMethod_NP, "labelAAAMethod_NP");
            this.labelAAAMethod_NP.Name = "labelAAAMethod_NP";
            // 
            // comboBoxAAA_NP
            // 
            resources.ApplyResources(this.comboBoxAAA_NP, "comboBoxAAA_NP");
            this.comboBoxAAA_NP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAAA_NP.FormattingEnabled = true;
            this.comboBoxAAA_NP.Name = "comboBoxAAA_NP";
            this.comboBoxAAA_NP.SelectedValueChanged += new System.EventHandler(this.comboBox_SelectedValueChanged);
            // 
            // trackBarSSAAA_NP
            // 
            resources.ApplyResources(this.trackBarSSAAA_NP, "trackBarSSAAA_NP");
            this.trackBarSSAAA_NP.Maximum = 1;
            this.trackBarSSAAA_NP.Name = "trackBarSSAAA_NP";
            this.trackBarSSAAA_NP.Scroll += new System.EventHandler(this.scrollBar_Scroll);
            this.trackBarSSAAA_NP.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarNP_KeyUp);
            this.trackBarSSAAA_NP.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarNP_MouseUp);
            // 
            // checkBoxAAAEnabled_NP
            // 
            resources.ApplyResources(this.checkBoxAAAEnabled_NP, "checkBoxAAAEnabled_NP");
            this.checkBoxAAAEnabled_NP.Name = "checkBoxAAAEnabled_NP";
            this.checkBoxAAAEnabled_NP.CheckedChanged += new System.EventHandler(this.buttonEvent);
            // 
            // labelAAASharp_NP
            // 
            resources.ApplyResources(this.labelAAASharp_NP, "labelAAASharp_NP");
            this.labelAAASharp_NP.Name = "labelAAASharp_NP";
            // 
            // groupBoxVS
            // 
            this.groupBoxVS.Controls.Add(this.labelVS_NP);
            this.groupBoxVS.Controls.Add(this.labelVSQuality);
            this.groupBoxVS.Controls.Add(this.labelVSPerformance);
            this.groupBoxVS.Controls.Add(this.trackBarVS_NP);
            resources.ApplyResources(this.groupBoxVS, "groupBoxVS");
            this.groupBoxVS.Name = "groupBoxVS";
            this.groupBoxVS.TabStop = false;
            // 
            // labelVS_NP
            // 
            resources.ApplyResources(this.labelVS_NP, "labelVS_NP");
            this.labelVS_NP.Name = "labelVS_NP";
            // 
            // labelVSQuality
            // 
            resources.ApplyResources(this.labelVSQuality, "labelVSQuality");
            this.labelVSQuality.Name = "labelVSQuality";
            // 
            // labelVSPerformance
            // 
            resources.ApplyResources(this.labelVSPerformance, "labelVSPerformance");
            this.labelVSPerformance.Name = "labelVSPerformance";
            // 
            // trackBarVS_NP
            // 
            resources.ApplyResources(this.trackBarVS_NP, "trackBarVS_NP");
            this.trackBarVS_NP.LargeChange = 1;
            this.trackBarVS_NP.Maximum = 3;
            this.trackBarVS_NP.Name = "trackBarVS_NP";
            this.trackBarVS_NP.Scroll += new System.EventHandler(this.scrollBar_Scroll);
            this.trackBarVS_NP.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarNP_KeyUp);
            this.trackBarVS_NP.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarNP_MouseUp);
            // 
            // groupBoxAAMode
            // 
            this.groupBoxAAMode.Controls.Add(this.labelAAModePerformance_NP);
            this.groupBoxAAMode.Controls.Add(this.labelAAModeQuality_NP);
            this.groupBoxAAMode.Controls.Add(this.labelAAMode_NP);
            this.groupBoxAAMode.Controls.Add(this.trackBarAAMode_NP);
            resources.ApplyResources(this.groupBoxAAMode, "groupBoxAAMode");
            this.groupBoxAAMode.Name = "groupBoxAAMode";
            this.groupBoxAAMode.TabStop = false;
            // 
            // labelAAModePerformance_NP
            // 
            resources.ApplyResources(this.labelAAModePerformance_NP, "labelAAModePerformance_NP");
            this.labelAAModePerformance_NP.Name = "labelAAModePerformance_NP";
            // 
            // labelAAModeQuality_NP
            // 
            resources.ApplyResources(this.labelAAModeQuality_NP, "labelAAModeQuality_NP");
            this.labelAAModeQuality_NP.Name = "labelAAModeQuality_NP";
            // 
            // labelAAMode_NP
            // 
            resources.ApplyResources(this.labelAAMode_NP, "labelAAMode_NP");
            this.labelAAMode_NP.Name = "labelAAMode_NP";
            // 
            // trackBarAAMode_NP
            // 
            resources.ApplyResources(this.trackBarAAMode_NP, "trackBarAAMode_NP");
            this.trackBarAAMode_NP.LargeChange = 1;
            this.trackBarAAMode_NP.Maximum = 2;
            this.trackBarAAMode_NP.Name = "trackBarAAMode_NP";
            this.trackBarAAMode_NP.Scroll += new System.EventHandler(this.scrollBar_Scroll);
            this.trackBarAAMode_NP.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarNP_KeyUp);
            this.trackBarAAMode_NP.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarNP_MouseUp);
            // 
            // groupBoxTL
            // 
            this.groupBoxTL.Controls.Add(this.labelMipmap_NP);
            this.groupBoxTL.Controls.Add(this.trackbarMipmap_NP);
            this.groupBoxTL.Controls.Add(this.labelTLPerformance_NP);
            this.groupBoxTL.Controls.Add(this.labelTLQuality_NP);
            resources.ApplyResources(this.groupBoxTL, "groupBoxTL");
            this.groupBoxTL.Name = "groupBoxTL";
            this.groupBoxTL.TabStop = false;
            // 
            // labelMipmap_NP
            // 
            resources.ApplyResources(this.labelMipmap_NP, "labelMipmap_NP");
            this.labelMipmap_NP.Name = "labelMipmap_NP";
            // 
            // trackbarMipmap_NP
            // 
            resources.ApplyResources(this.trackbarMipmap_NP, "trackbarMipmap_NP");
            this.trackbarMipmap_NP.LargeChange = 1;
            this.trackbarMipmap_NP.Maximum = 3;
            this.trackbarMipmap_NP.Name = "trackbarMipmap_NP";
            this.trackbarMipmap_NP.Scroll += new System.EventHandler(this.scrollBar_Scroll);
            this.trackbarMipmap_NP.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarNP_KeyUp);
            this.trackbarMipmap_NP.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarNP_MouseUp);
            // 
            // labelTLPerformance_NP
            // 
            resources.ApplyResources(this.labelTLPerformance_NP, "labelTLPerformance_NP");
            this.labelTLPerformance_NP.Name = "labelTLPerformance_NP";
            // 
            // labelTLQuality_NP
            // 
            this.labelTLQuality_NP.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.labelTLQuality_NP, "labelTLQuality_NP");
            this.labelTLQuality_NP.Name = "labelTLQuality_NP";
            // 
            // groupBoxAI
            // 
            resources.ApplyResources(this.groupBoxAI, "groupBoxAI");
            this.groupBoxAI.Controls.Add(this.tableLayoutPanel2);
            this.groupBoxAI.Name = "groupBoxAI";
            this.groupBoxAI.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.panelCAI1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.panelCAI2, 0, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // panelCAI1
            // 
            this.panelCAI1.Controls.Add(this.trackBarAI_NP);
            this.panelCAI1.Controls.Add(this.labelAI_NP);
            this.panelCAI1.Controls.Add(this.checkBoxAIDisabled_NP);
            resources.ApplyResources(this.panelCAI1, "panelCAI1");
            this.panelCAI1.Name = "panelCAI1";
            // 
            // trackBarAI_NP
            // 
            resources.ApplyResources(this.trackBarAI_NP, "trackBarAI_NP");
            this.trackBarAI_NP.Maximum = 2;
            this.trackBarAI_NP.Minimum = 1;
            this.trackBarAI_NP.Name = "trackBarAI_NP";
            this.trackBarAI_NP.Value = 1;
            this.trackBarAI_NP.Scroll += new System.EventHandler(this.scrollBar_Scroll);
            this.trackBarAI_NP.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarNP_KeyUp);
            this.trackBarAI_NP.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarNP_MouseUp);
            // 
            // labelAI_NP
            // 
            resources.ApplyResources(this.labelAI_NP, "labelAI_NP");
            this.labelAI_NP.Name = "labelAI_NP";
            // 
            // checkBoxAIDisabled_NP
            // 
            resources.ApplyResources(this.checkBoxAIDisabled_NP, "checkBoxAIDisabled_NP");
            this.checkBoxAIDisabled_NP.Name = "checkBoxAIDisabled_NP";
            this.checkBoxAIDisabled_NP.CheckedChanged += new System.EventHandler(this.buttonEvent);
            // 
            // panelCAI2
            // 
            this.panelCAI2.Controls.Add(this.checkBoxSurfaceFormatReplacements_NP);
            this.panelCAI2.Controls.Add(this.label2);
            this.panelCAI2.Controls.Add(this.trackBarTFQ_NP);
            this.panelCAI2.Controls.Add(this.labelTFQLevel_NP);
            resources.ApplyResources(this.panelCAI2, "panelCAI2");
            this.panelCAI2.Name = "panelCAI2";
            // 
            // checkBoxSurfaceFormatReplacements_NP
            // 
            resources.ApplyResources(this.checkBoxSurfaceFormatReplacements_NP, "checkBoxSurfaceFormatReplacements_NP");
            this.checkBoxSurfaceFormatReplacements_NP.Name = "checkBoxSurfaceFormatReplacements_NP";
            this.checkBoxSurfaceFormatReplacements_NP.CheckedChanged += new System.EventHandler(this.buttonEvent);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // trackBarTFQ_NP
            // 
            resources.ApplyResources(this.trackBarTFQ_NP, "trackBarTFQ_NP");
            this.trackBarTFQ_NP.LargeChange = 1;
            this.trackBarTFQ_NP.Maximum = 2;
            this.trackBarTFQ_NP.Name = "trackBarTFQ_NP";
            this.trackBarTFQ_NP.Value = 1;
            this.trackBarTFQ_NP.Scroll += new System.EventHandler(this.scrollBar_Scroll);
            this.trackBarTFQ_NP.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarNP_KeyUp);
            this.trackBarTFQ_NP.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarNP_MouseUp);
            // 
            // labelTFQLevel_NP
            // 
            resources.ApplyResources(this.labelTFQLevel_NP, "labelTFQLevel_NP");
            this.labelTFQLevel_NP.Name = "labelTFQLevel_NP";
            // 
            // groupBoxD3D
            // 
            this.groupBoxD3D.Controls.Add(this.checkBoxGI);
            resources.ApplyResources(this.groupBoxD3D, "groupBoxD3D");
            this.groupBoxD3D.Name = "groupBoxD3D";
            this.groupBoxD3D.TabStop = false;
            // 
            // checkBoxGI
            // 
            resources.ApplyResources(this.checkBoxGI, "checkBoxGI");
            this.checkBoxGI.Name = "checkBoxGI";
            this.checkBoxGI.CheckedChanged += new System.EventHandler(this.buttonEvent);
            // 
            // groupBoxOGL
            // 
            this.groupBoxOGL.Controls.Add(this.checkBoxTB);
            resources.ApplyResources(this.groupBoxOGL, "groupBoxOGL");
            this.groupBoxOGL.Name = "groupBoxOGL";
            this.groupBoxOGL.TabStop = false;
            // 
            // checkBoxTB
            // 
            resources.ApplyResources(this.checkBoxTB, "checkBoxTB");
            this.checkBoxTB.Name = "checkBoxTB";
            this.checkBoxTB.CheckedChanged += new System.EventHandler(this.buttonEvent);
            // 
            // trackBarTessellationSamples_NP
            // 
            resources.ApplyResources(this.trackBarTessellationSamples_NP, "trackBarTessellationSamples_NP");
            this.trackBarTessellationSamples_NP.LargeChange = 1;
            this.trackBarTessellationSamples_NP.Maximum = 6;
            this.trackBarTessellationSamples_NP.Name = "trackBarTessellationSamples_NP";
            this.trackBarTessellationSamples_NP.Scroll += new System.EventHandler(this.scrollBar_Scroll);
            this.trackBarTessellationSamples_NP.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarNP_KeyUp);
            this.trackBarTessellationSamples_NP.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarNP_MouseUp);
            // 
            // labelTessellationSamples_NP
            // 
            resources.ApplyResources(this.labelTessellationSamples_NP, "labelTessellationSamples_NP");
            this.labelTessellationSamples_NP.Name = "labelTessellationSamples_NP";
            // 
            // labelTessellationLevel_NP
            // 
            resources.ApplyResources(this.labelTessellationLevel_NP, "labelTessellationLevel_NP");
            this.labelTessellationLevel_NP.Name = "labelTessellationLevel_NP";
            // 
            // cbLanletraCtrl_NP
            // 
            resources.ApplyResources(this.cbLanletraCtrl_NP, "cbLanletraCtrl_NP");
            this.cbLanletraCtrl_NP.Name = "cbLanletraCtrl_NP";
            this.cbLanletraCtrl_NP.CheckedChanged += new System.EventHandler(this.buttonEvent);
            // 
            // groupBoxTessellation
            // 
            this.groupBoxTessellation.Controls.Add(this.cbUseAppCtrl_NP);
            this.groupBoxTessellation.Controls.Add(this.trackBarTessellationSamples_NP);
            this.groupBoxTessellation.Controls.Add(this.labelTessellationSamples_NP);
            this.groupBoxTessellation.Controls.Add(this.labelTessellationLevel_NP);
            this.groupBoxTessellation.Controls.Add(this.cbLanletraCtrl_NP);
            resources.ApplyResources(this.groupBoxTessellation, "groupBoxTessellation");
            this.groupBoxTessellation.Name = "groupBoxTessellation";
            this.groupBoxTessellation.TabStop = false;
            // 
            // cbUseAppCtrl_NP
            // 
            resources.ApplyResources(this.cbUseAppCtrl_NP, "cbUseAppCtrl_NP");
            this.cbUseAppCtrl_NP.Name = "cbUseAppCtrl_NP";
            this.cbUseAppCtrl_NP.CheckedChanged += new System.EventHandler(this.buttonEvent);
            // 
            // autoAlignGroupBoxContainer
            // 
            resources.ApplyResources(this.autoAlignGroupBoxContainer, "autoAlignGroupBoxContainer");
            this.autoAlignGroupBoxContainer.Controls.Add(this.groupBoxOGL, 0, 10);
            this.autoAlignGroupBoxContainer.Controls.Add(this.groupBoxAAMode, 0, 7);
            this.autoAlignGroupBoxContainer.Controls.Add(this.groupBoxD3D, 0, 9);
            this.autoAlignGroupBoxContainer.Controls.Add(this.groupBoxAA, 0, 1);
            this.autoAlignGroupBoxContainer.Controls.Add(this.groupBoxAAA, 0, 8);
            this.autoAlignGroupBoxContainer.Controls.Add(this.groupBoxAF, 0, 2);
            this.autoAlignGroupBoxContainer.Controls.Add(this.groupBoxAI, 0, 4);
            this.autoAlignGroupBoxContainer.Controls.Add(this.groupBoxVS, 0, 6);
            this.autoAlignGroupBoxContainer.Controls.Add(this.groupBoxTL, 0, 5);
            this.autoAlignGroupBoxContainer.Controls.Add(this.groupBoxTessellation, 0, 3);
            this.autoAlignGroupBoxContainer.Controls.Add(this.groupBoxAppProfile, 0, 0);
            this.autoAlignGroupBoxContainer.Controls.Add(this.groupBoxCFM, 0, 11);
            this.autoAlignGroupBoxContainer.Name = "autoAlignGroupBoxContainer";
            // 
            // groupBoxAppProfile
            // 
            this.groupBoxAppProfile.Controls.Add(this.labelAppProfileInfo);
            this.groupBoxAppProfile.Controls.Add(this.pictureBoxAppProfileInfo);
            this.groupBoxAppProfile.Controls.Add(this.button_SaveProfile);
            this.groupBoxAppProfile.Controls.Add(this.comboBoxAppProfileList);
            resources.ApplyResources(this.groupBoxAppProfile, "groupBoxAppProfile");
            this.groupBoxAppProfile.Name = "groupBoxAppProfile";
            this.groupBoxAppProfile.TabStop = false;
            // 
            // labelAppProfileInfo
            // 
            resources.ApplyResources(this.labelAppProfileInfo, "labelAppProfileInfo");
            this.labelAppProfileInfo.Name = "labelAppProfileInfo";
            // 
            // pictureBoxAppProfileInfo
            // 
            this.pictureBoxAppProfileInfo.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pictureBoxAppProfileInfo, "pictureBoxAppProfileInfo");
            this.pictureBoxAppProfileInfo.Name = "pictureBoxAppProfileInfo";
            this.pictureBoxAppProfileInfo.TabStop = false;
            // 
            // button_SaveProfile
            // 
            resources.ApplyResources(this.button_SaveProfile, "button_SaveProfile");
            this.button_SaveProfile.Name = "button_SaveProfile";
            this.button_SaveProfile.UseVisualStyleBackColor = true;
            this.button_SaveProfile.Click += new System.EventHandler(this.buttonSaveProfile_Click);
            // 
            // comboBoxAppProfileList
            // 
            this.comboBoxAppProfileList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAppProfileList.FormattingEnabled = true;
            this.comboBoxAppProfileList.Items.AddRange(new object[] {
            resources.GetString("comboBoxAppProfileList.Items")});
            resources.ApplyResources(this.comboBoxAppProfileList, "comboBoxAppProfileList");
            this.comboBoxAppProfileList.Name = "comboBoxAppProfileList";
            // 
            // groupBoxCFM
            // 
            this.groupBoxCFM.Controls.Add(this.comboBoxCFM);
            this.groupBoxCFM.Controls.Add(this.textBoxCFMSearch);
            this.groupBoxCFM.Controls.Add(this.listViewCFMSearch);
            this.groupBoxCFM.Controls.Add(this.labelCFM);
            this.groupBoxCFM.Controls.Add(this.pictureBoxCFM);
            resources.ApplyResources(this.groupBoxCFM, "groupBoxCFM");
            this.groupBoxCFM.Name = "groupBoxCFM";
            this.groupBoxCFM.TabStop = false;
            // 
            // comboBoxCFM
            // 
            this.comboBoxCFM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCFM.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxCFM, "comboBoxCFM");
            this.comboBoxCFM.Name = "comboBoxCFM";
            this.comboBoxCFM.SelectedIndexChanged += new System.EventHandler(this.comboBoxCFM_SelectedIndexChanged);
            // 
            // textBoxCFMSearch
            // 
            resources.ApplyResources(this.textBoxCFMSearch, "textBoxCFMSearch");
            this.textBoxCFMSearch.Name = "textBoxCFMSearch";
            this.textBoxCFMSearch.TextChanged += new System.EventHandler(this.textBoxCFMSearch_TextChanged);
            this.textBoxCFMSearch.GotFocus += new System.EventHandler(this.textBoxCFMSearch_GotFocus);
            this.textBoxCFMSearch.LostFocus += new System.EventHandler(this.textBoxCFMSearch_LostFocus);
            // 
            // listViewCFMSearch
            // 
            this.listViewCFMSearch.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listViewCFMSearch.FullRowSelect = true;
            this.listViewCFMSearch.GridLines = true;
            this.listViewCFMSearch.HideSelection = false;
            resources.ApplyResources(this.listViewCFMSearch, "listViewCFMSearch");
            this.listViewCFMSearch.MultiSelect = false;
            this.listViewCFMSearch.Name = "listViewCFMSearch";
            this.listViewCFMSearch.UseCompatibleStateImageBehavior = false;
            this.listViewCFMSearch.View = System.Windows.Forms.View.Details;
            this.listViewCFMSearch.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView1_ColumnClick);
            this.listViewCFMSearch.SelectedIndexChanged += new System.EventHandler(this.listViewCFMSearch_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // labelCFM
            // 
            resources.ApplyResources(this.labelCFM, "labelCFM");
            this.labelCFM.Name = "labelCFM";
            // 
            // pictureBoxCFM
            // 
            resources.ApplyResources(this.pictureBoxCFM, "pictureBoxCFM");
            this.pictureBoxCFM.Name = "pictureBoxCFM";
            this.pictureBoxCFM.TabStop = false;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.autoAlignGroupBoxContainer);
            this.MaximumSize = new System.Drawing.Size(426, 2000);
            this.MinimumSize = new System.Drawing.Size(426, 335);
            this.Name = "NoPreviewForm";
            ((System.ComponentModel.ISupportInitialize)(this.trackBarAFSamples_NP)).EndInit();
            this.groupBoxAA.ResumeLayout(false);
            this.groupBoxAA.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarAASamples_NP)).EndInit();
            this.groupBoxAF.ResumeLayout(false);
            this.groupBoxAF.PerformLayout();
            this.groupBoxAAA.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarMSAAA_NP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSSAAA_NP)).EndInit();
            this.groupBoxVS.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarVS_NP)).EndInit();
            this.groupBoxAAMode.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarAAMode_NP)).EndInit();
            this.groupBoxTL.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackbarMipmap_NP)).EndInit();
            this.groupBoxAI.ResumeLayout(false);
            this.groupBoxAI.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.panelCAI1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarAI_NP)).EndInit();
            this.panelCAI2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarTFQ_NP)).EndInit();
            this.groupBoxD3D.ResumeLayout(false);
            this.groupBoxOGL.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarTessellationSamples_NP)).EndInit();
            this.groupBoxTessellation.ResumeLayout(false);
            this.autoAlignGroupBoxContainer.ResumeLayout(false);
            this.autoAlignGroupBoxContainer.PerformLayout();
            this.groupBoxAppProfile.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAppProfileInfo)).EndInit();
            this.groupBoxCFM.ResumeLayout(false);
            this.groupBoxCFM.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCFM)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
