/*
 * Builds a user control that holds only labels, each filled from the control's embedded resources
 * for the current UI culture under a key equal to its field name. The labels sit in internal
 * fields so the rest of the assembly can read their text. The constructor calls
 * InitializeComponent first, which creates every label, applies its resources and adds it to
 * Controls while layout is suspended. Only after that is the finished control passed to
 * ResourceManager.ApplyResources.
 */
using VELVIVEX.ResourceManagement.Foundation.Private;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Dashboard
{
    internal sealed class StringHolder : UserControl
    {
        #region Fields

        /// <summary>
        /// Each label's text and other properties come from the string literal passed to
        /// resources.ApplyResources in InitializeComponent, not from the field name. Renaming a
        /// literal without matching the resource entry leaves that label empty.
        /// </summary>
        internal Label lblstrOptimal;
        internal Label lblstrPerformance;
        internal Label lblstrQuality;
        internal Label lblstrBalanced;
        internal Label lblstrHigh;
        internal Label lblstrAlwaysOff;
        internal Label lblstrApplicationPreference;
        internal Label lblstrCustSelection;
        internal Label lblstrStandard;
        internal Label lblstrSmoothAAShort;
        internal Label lblstrSmoothShort;
        internal Label lblstrTexturePref;
        internal Label lblstrMipmap;
        internal Label lblstrNoPreview;
        internal Label lblstrMenuName;
        internal Label lblstrCatalystAI;
        internal Label lblstrHighPerformance;
        internal Label lblstrOptimalPerformance;
        internal Label lblstrHighQuality;
        internal Label lblstrOptimalQuality;
        internal Label lblstrTTDisableAI;
        internal Label lblstrHKTP;
        internal Label lblstrHKRP;
        internal Label lblstrHKRB;
        internal Label lblstrHKRQ;
        internal Label lblstrAdaptiveAA;
        internal Label lblstrTTHighQualityAF;
        internal Label lblstrTTPreiviewDisabled;
        internal Label lblstrTTSSAAA;
        internal Label lblstrTTAAAppPreference;
        internal Label lblstrTTAASlider;
        internal Label lblstrTTAIDisabled;
        internal Label lblstrTTAppPreferenceCheck;
        internal Label lblstrTTASTemporalAA;
        internal Label lblstrTTCatalystAI;
        internal Label lblstrTTCustomBox;
        internal Label lblstrTTAAA;
        internal Label lblstrTTAFSlider;
        internal Label lblstrTTTLMipMapSlider;
        internal Label lblstrTTPerformanceSlider;
        internal Label lblstrTTFullscreenButton;
        internal Label lblstrTTToggleButton;
        internal Label lblstr3DStandard;
        internal Label lblstrSmoothAA;
        internal Label lblstrSmooth;
        internal Label lblstrAIStandard;
        internal Label lblstrAIAdvanced;
        internal Label lblstrAdaptiveAAName;
        internal Label lblstrTTVSync;
        internal Label label1;
        internal Label lblstrAlwaysOn;
        internal Label lblstrOnUnlessApplication;
        internal Label lblstrOffUnlessApplication;
        internal Label lblstrTTPreiviewEnabled;
        internal Label lblstrSSAAA;
        internal Label lblstrMSAAA;
        internal Label lblstrTTMSAAA;
        internal Label lblstrTTAAAMethod;
        internal Label lblstrTTAAFilter;
        internal Label lblstrTripleBuffering;
        internal Label lblstrGeometryInstancing;
        internal Label lblstrD3DSettings;
        internal Label lblstrOpenGLSettings;
        internal Label lblstrTTASGeometryInstancing;
        internal Label lblstrTTASOGLTripleBuff;
        internal Label lblstrNotAvailable;
        internal Label lblstrStandardShort;
        internal Label lblstrAA;
        internal Label lblstrAAA;
        internal Label lblstrAF;
        internal Label lblstrCAI;
        internal Label lblstrMipmapShort;
        internal Label lblstrAll;
        internal Label lblstr3D;
        internal Label lblstrAntiAliasMode;
        internal Label lblstrAAModeMS;
        internal Label lblstrAAModeAdpMS;
        internal Label lblstrAAModeSS;
        internal Label lblstrAAMode;
        internal Label lblstrTTAAMode;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// The order matters: ResourceManager.ApplyResources receives the control only after
        /// InitializeComponent has created and attached every label.
        /// </summary>
        internal StringHolder()
        {
            InitializeComponent();
            ResourceManager.ApplyResources(this);
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Forwards to the base class, whose Dispose also disposes every label added to Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #endregion Methods

        /// <summary>
        /// For each label, ApplyResources sets every property stored under keys such as
        /// "lblstrOptimal.Text". Two labels also get UseMnemonic set to false, so an '&amp;' in
        /// their text is drawn as-is rather than underlining the next character. The labels are
        /// added to Controls in roughly reverse order of creation, and layout is resumed only once
        /// all of them are attached.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringHolder));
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
            this.lblstrMenuName = new System.Windows.Forms.Label();
            this.lblstrCatalystAI = new System.Windows.Forms.Label();
            this.lblstrHighPerformance = new System.Windows.Forms.Label();
            this.lblstrOptimalPerformance = new System.Windows.Forms.Label();
            this.lblstrHighQuality = new System.Windows.Forms.Label();
            this.lblstrOptimalQuality = new System.Windows.Forms.Label();
            this.lblstrTTDisableAI = new System.Windows.Forms.Label();
            this.lblstrHKTP = new System.Windows.Forms.Label();
            this.lblstrHKRP = new System.Windows.Forms.Label();
            this.lblstrHKRB = new System.Windows.Forms.Label();
            this.lblstrHKRQ = new System.Windows.Forms.Label();
            this.lblstrAdaptiveAA = new System.Windows.Forms.Label();
            this.lblstrTTHighQualityAF = new System.Windows.Forms.Label();
            this.lblstrTTPreiviewDisabled = new System.Windows.Forms.Label();
            this.lblstrTTSSAAA = new System.Windows.Forms.Label();
            this.lblstrTTAAAppPreference = new System.Windows.Forms.Label();
            this.lblstrTTAASlider = new System.Windows.Forms.Label();
            this.lblstrTTAIDisabled = new System.Windows.Forms.Label();
            this.lblstrTTAppPreferenceCheck = new System.Windows.Forms.Label();
            this.lblstrTTASTemporalAA = new System.Windows.Forms.Label();
            this.lblstrTTCatalystAI = new System.Windows.Forms.Label();
            this.lblstrTTCustomBox = new System.Windows.Forms.Label();
            this.lblstrTTAAA = new System.Windows.Forms.Label();
            this.lblstrTTAFSlider = new System.Windows.Forms.Label();
            this.lblstrTTTLMipMapSlider = new System.Windows.Forms.Label();
            this.lblstrTTPerformanceSlider = new System.Windows.Forms.Label();
            this.lblstrTTFullscreenButton = new System.Windows.Forms.Label();
            this.lblstrTTToggleButton = new System.Windows.Forms.Label();
            this.lblstr3DStandard = new System.Windows.Forms.Label();
            this.lblstrSmoothAA = new System.Windows.Forms.Label();
            this.lblstrSmooth = new System.Windows.Forms.Label();
            this.lblstrAIStandard = new System.Windows.Forms.Label();
            this.lblstrAIAdvanced = new System.Windows.Forms.Label();
            this.lblstrAdaptiveAAName = new System.Windows.Forms.Label();
            this.lblstrTTVSync = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblstrAlwaysOn = new System.Windows.Forms.Label();
            this.lblstrOnUnlessApplication = new System.Windows.Forms.Label();
            this.lblstrOffUnlessApplication = new System.Windows.Forms.Label();
            this.lblstrTTPreiviewEnabled = new System.Windows.Forms.Label();
            this.lblstrSSAAA = new System.Windows.Forms.Label();
            this.lblstrMSAAA = new System.Windows.Forms.Label();
            this.lblstrTTMSAAA = new System.Windows.Forms.Label();
            this.lblstrTTAAAMethod = new System.Windows.Forms.Label();
            this.lblstrTTAAFilter = new System.Windows.Forms.Label();
            this.lblstrTripleBuffering = new System.Windows.Forms.Label();
            this.lblstrGeometryInstancing = new System.Windows.Forms.Label();
            this.lblstrD3DSettings = new System.Windows.Forms.Label();
            this.lblstrOpenGLSettings = new System.Windows.Forms.Label();
            this.lblstrTTASGeometryInstancing = new System.Windows.Forms.Label();
            this.lblstrTTASOGLTripleBuff = new System.Windows.Forms.Label();
            this.lblstrNotAvailable = new System.Windows.Forms.Label();
            this.lblstrStandardShort = new System.Windows.Forms.Label();
            this.lblstrAA = new System.Windows.Forms.Label();
            this.lblstrAAA = new System.Windows.Forms.Label();
            this.lblstrAF = new System.Windows.Forms.Label();
            this.lblstrCAI = new System.Windows.Forms.Label();
            this.lblstrMipmapShort = new System.Windows.Forms.Label();
            this.lblstrAll = new System.Windows.Forms.Label();
            this.lblstr3D = new System.Windows.Forms.Label();
            this.lblstrAntiAliasMode = new System.Windows.Forms.Label();
            this.lblstrAAModeMS = new System.Windows.Forms.Label();
            this.lblstrAAModeAdpMS = new System.Windows.Forms.Label();
            this.lblstrAAModeSS = new System.Windows.Forms.Label();
            this.lblstrAAMode = new System.Windows.Forms.Label();
            this.lblstrTTAAMode = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblstrOptimal
            // 
            resources.ApplyResources(this.lblstrOptimal, "lblstrOptimal");
            this.lblstrOptimal.Name = "lblstrOptimal";
            // 
            // lblstrPerformance
            // 
            resources.ApplyResources(this.lblstrPerformance, "lblstrPerformance");
            this.lblstrPerformance.Name = "lblstrPerformance";
            // 
            // lblstrQuality
            // 
            resources.ApplyResources(this.lblstrQuality, "lblstrQuality");
            this.lblstrQuality.Name = "lblstrQuality";
            // 
            // lblstrBalanced
            // 
            resources.ApplyResources(this.lblstrBalanced, "lblstrBalanced");
            this.lblstrBalanced.Name = "lblstrBalanced";
            // 
            // lblstrHigh
            // 
            resources.ApplyResources(this.lblstrHigh, "lblstrHigh");
            this.lblstrHigh.Name = "lblstrHigh";
            // 
            // lblstrAlwaysOff
            // 
            resources.ApplyResources(this.lblstrAlwaysOff, "lblstrAlwaysOff");
            this.lblstrAlwaysOff.Name = "lblstrAlwaysOff";
            // 
            // lblstrApplicationPreference
            // 
            resources.ApplyResources(this.lblstrApplicationPreference, "lblstrApplicationPreference");
            this.lblstrApplicationPreference.Name = "lblstrApplicationPreference";
            this.lblstrApplicationPreference.UseMnemonic = false;
            // 
            // lblstrCustSelection
            // 
            resources.ApplyResources(this.lblstrCustSelection, "lblstrCustSelection");
            this.lblstrCustSelection.Name = "lblstrCustSelection";
            // 
            // lblstrStandard
            // 
            resources.ApplyResources(this.lblstrStandard, "lblstrStandard");
            this.lblstrStandard.Name = "lblstrStandard";
            // 
            // lblstrSmoothAAShort
            // 
            resources.ApplyResources(this.lblstrSmoothAAShort, "lblstrSmoothAAShort");
            this.lblstrSmoothAAShort.Name = "lblstrSmoothAAShort";
            // 
            // lblstrSmoothShort
            // 
            resources.ApplyResources(this.lblstrSmoothShort, "lblstrSmoothShort");
            this.lblstrSmoothShort.Name = "lblstrSmoothShort";
            // 
            // lblstrTexturePref
            // 
            resources.ApplyResources(this.lblstrTexturePref, "lblstrTexturePref");
            this.lblstrTexturePref.Name = "lblstrTexturePref";
            // 
            // lblstrMipmap
            // 
            resources.ApplyResources(this.lblstrMipmap, "lblstrMipmap");
            this.lblstrMipmap.Name = "lblstrMipmap";
            // 
            // lblstrNoPreview
            // 
            resources.ApplyResources(this.lblstrNoPreview, "lblstrNoPreview");
            this.lblstrNoPreview.Name = "lblstrNoPreview";
            // 
            // lblstrMenuName
            // 
            resources.ApplyResources(this.lblstrMenuName, "lblstrMenuName");
            this.lblstrMenuName.Name = "lblstrMenuName";
            // 
            // lblstrCatalystAI
            // 
            resources.ApplyResources(this.lblstrCatalystAI, "lblstrCatalystAI");
            this.lblstrCatalystAI.Name = "lblstrCatalystAI";
            // 
            // lblstrHighPerformance
            // 
            resources.ApplyResources(this.lblstrHighPerformance, "lblstrHighPerformance");
            this.lblstrHighPerformance.Name = "lblstrHighPerformance";
            // 
            // lblstrOptimalPerformance
            // 
            resources.ApplyResources(this.lblstrOptimalPerformance, "lblstrOptimalPerformance");
            this.lblstrOptimalPerformance.Name = "lblstrOptimalPerformance";
            // 
            // lblstrHighQuality
            // 
            resources.ApplyResources(this.lblstrHighQuality, "lblstrHighQuality");
            this.lblstrHighQuality.Name = "lblstrHighQuality";
            // 
            // lblstrOptimalQuality
            // 
            resources.ApplyResources(this.lblstrOptimalQuality, "lblstrOptimalQuality");
            this.lblstrOptimalQuality.Name = "lblstrOptimalQuality";
            // 
            // lblstrTTDisableAI
            // 
            resources.ApplyResources(this.lblstrTTDisableAI, "lblstrTTDisableAI");
            this.lblstrTTDisableAI.Name = "lblstrTTDisableAI";
            // 
            // lblstrHKTP
            // 
            resources.ApplyResources(this.lblstrHKTP, "lblstrHKTP");
            this.lblstrHKTP.Name = "lblstrHKTP";
            // 
            // lblstrHKRP
            // 
            resources.ApplyResources(this.lblstrHKRP, "lblstrHKRP");
            this.lblstrHKRP.Name = "lblstrHKRP";
            // 
            // lblstrHKRB
            // 
            resources.ApplyResources(this.lblstrHKRB, "lblstrHKRB");
            this.lblstrHKRB.Name = "lblstrHKRB";
            // 
            // lblstrHKRQ
            // 
            resources.ApplyResources(this.lblstrHKRQ, "lblstrHKRQ");
            this.lblstrHKRQ.Name = "lblstrHKRQ";
            // 
            // lblstrAdaptiveAA
            // 
            resources.ApplyResources(this.lblstrAdaptiveAA, "lblstrAdaptiveAA");
            this.lblstrAdaptiveAA.Name = "lblstrAdaptiveAA";
            // 
            // lblstrTTHighQualityAF
            // 
            resources.ApplyResources(this.lblstrTTHighQualityAF, "lblstrTTHighQualityAF");
            this.lblstrTTHighQualityAF.Name = "lblstrTTHighQualityAF";
            // 
            // lblstrTTPreiviewDisabled
            // 
            resources.ApplyResources(this.lblstrTTPreiviewDisabled, "lblstrTTPreiviewDisabled");
            this.lblstrTTPreiviewDisabled.Name = "lblstrTTPreiviewDisabled";
            // 
            // lblstrTTSSAAA
            // 
            resources.ApplyResources(this.lblstrTTSSAAA, "lblstrTTSSAAA");
            this.lblstrTTSSAAA.Name = "lblstrTTSSAAA";
            // 
            // lblstrTTAAAppPreference
            // 
            resources.ApplyResources(this.lblstrTTAAAppPreference, "lblstrTTAAAppPreference");
            this.lblstrTTAAAppPreference.Name = "lblstrTTAAAppPreference";
            // 
            // lblstrTTAASlider
            // 
            resources.ApplyResources(this.lblstrTTAASlider, "lblstrTTAASlider");
            this.lblstrTTAASlider.Name = "lblstrTTAASlider";
            // 
            // lblstrTTAIDisabled
            // 
            resources.ApplyResources(this.lblstrTTAIDisabled, "lblstrTTAIDisabled");
            this.lblstrTTAIDisabled.Name = "lblstrTTAIDisabled";
            // 
            // lblstrTTAppPreferenceCheck
            // 
            resources.ApplyResources(this.lblstrTTAppPreferenceCheck, "lblstrTTAppPreferenceCheck");
            this.lblstrTTAppPreferenceCheck.Name = "lblstrTTAppPreferenceCheck";
            // 
            // lblstrTTASTemporalAA
            // 
            resources.ApplyResources(this.lblstrTTASTemporalAA, "lblstrTTASTemporalAA");
            this.lblstrTTASTemporalAA.Name = "lblstrTTASTemporalAA";
            // 
            // lblstrTTCatalystAI
            // 
            resources.ApplyResources(this.lblstrTTCatalystAI, "lblstrTTCatalystAI");
            this.lblstrTTCatalystAI.Name = "lblstrTTCatalystAI";
            // 
            // lblstrTTCustomBox
            // 
            resources.ApplyResources(this.lblstrTTCustomBox, "lblstrTTCustomBox");
            this.lblstrTTCustomBox.Name = "lblstrTTCustomBox";
            // 
            // lblstrTTAAA
            // 
            resources.ApplyResources(this.lblstrTTAAA, "lblstrTTAAA");
            this.lblstrTTAAA.Name = "lblstrTTAAA";
            // 
            // lblstrTTAFSlider
            // 
            resources.ApplyResources(this.lblstrTTAFSlider, "lblstrTTAFSlider");
            this.lblstrTTAFSlider.Name = "lblstrTTAFSlider";
            // 
            // lblstrTTTLMipMapSlider
            // 
            resources.ApplyResources(this.lblstrTTTLMipMapSlider, "lblstrTTTLMipMapSlider");
            this.lblstrTTTLMipMapSlider.Name = "lblstrTTTLMipMapSlider";
            // 
            // lblstrTTPerformanceSlider
            // 
            resources.ApplyResources(this.lblstrTTPerformanceSlider, "lblstrTTPerformanceSlider");
            this.lblstrTTPerformanceSlider.Name = "lblstrTTPerformanceSlider";
            // 
            // lblstrTTFullscreenButton
            // 
            resources.ApplyResources(this.lblstrTTFullscreenButton, "lblstrTTFullscreenButton");
            this.lblstrTTFullscreenButton.Name = "lblstrTTFullscreenButton";
            // 
            // lblstrTTToggleButton
            // 
            resources.ApplyResources(this.lblstrTTToggleButton, "lblstrTTToggleButton");
            this.lblstrTTToggleButton.Name = "lblstrTTToggleButton";
            // 
            // lblstr3DStandard
            // 
            resources.ApplyResources(this.lblstr3DStandard, "lblstr3DStandard");
            this.lblstr3DStandard.Name = "lblstr3DStandard";
            // 
            // lblstrSmoothAA
            // 
            resources.ApplyResources(this.lblstrSmoothAA, "lblstrSmoothAA");
            this.lblstrSmoothAA.Name = "lblstrSmoothAA";
            // 
            // lblstrSmooth
            // 
            resources.ApplyResources(this.lblstrSmooth, "lblstrSmooth");
            this.lblstrSmooth.Name = "lblstrSmooth";
            // 
            // lblstrAIStandard
            // 
            resources.ApplyResources(this.lblstrAIStandard, "lblstrAIStandard");
            this.lblstrAIStandard.Name = "lblstrAIStandard";
            // 
            // lblstrAIAdvanced
            // 
            resources.ApplyResources(this.lblstrAIAdvanced, "lblstrAIAdvanced");
            this.lblstrAIAdvanced.Name = "lblstrAIAdvanced";
            // 
            // lblstrAdaptiveAAName
            // 
            resources.ApplyResources(this.lblstrAdaptiveAAName, "lblstrAdaptiveAAName");
            this.lblstrAdaptiveAAName.Name = "lblstrAdaptiveAAName";
            // 
            // lblstrTTVSync
            // 
            resources.ApplyResources(this.lblstrTTVSync, "lblstrTTVSync");
            this.lblstrTTVSync.Name = "lblstrTTVSync";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lblstrAlwaysOn
            // 
            resources.ApplyResources(this.lblstrAlwaysOn, "lblstrAlwaysOn");
            this.lblstrAlwaysOn.Name = "lblstrAlwaysOn";
            // 
            // lblstrOnUnlessApplication
            // 
            resources.ApplyResources(this.lblstrOnUnlessApplication, "lblstrOnUnlessApplication");
            this.lblstrOnUnlessApplication.Name = "lblstrOnUnlessApplication";
            // 
            // lblstrOffUnlessApplication
            // 
            resources.ApplyResources(this.lblstrOffUnlessApplication, "lblstrOffUnlessApplication");
            this.lblstrOffUnlessApplication.Name = "lblstrOffUnlessApplication";
            // 
            // lblstrTTPreiviewEnabled
            // 
            resources.ApplyResources(this.lblstrTTPreiviewEnabled, "lblstrTTPreiviewEnabled");
            this.lblstrTTPreiviewEnabled.Name = "lblstrTTPreiviewEnabled";
            // 
            // lblstrSSAAA
            // 
            resources.ApplyResources(this.lblstrSSAAA, "lblstrSSAAA");
            this.lblstrSSAAA.Name = "lblstrSSAAA";
            // 
            // lblstrMSAAA
            // 
            resources.ApplyResources(this.lblstrMSAAA, "lblstrMSAAA");
            this.lblstrMSAAA.Name = "lblstrMSAAA";
            // 
            // lblstrTTMSAAA
            // 
            resources.ApplyResources(this.lblstrTTMSAAA, "lblstrTTMSAAA");
            this.lblstrTTMSAAA.Name = "lblstrTTMSAAA";
            // 
            // lblstrTTAAAMethod
            // 
            resources.ApplyResources(this.lblstrTTAAAMethod, "lblstrTTAAAMethod");
            this.lblstrTTAAAMethod.Name = "lblstrTTAAAMethod";
            // 
            // lblstrTTAAFilter
            // 
            resources.ApplyResources(this.lblstrTTAAFilter, "lblstrTTAAFilter");
            this.lblstrTTAAFilter.Name = "lblstrTTAAFilter";
            // 
            // lblstrTripleBuffering
            // 
            resources.ApplyResources(this.lblstrTripleBuffering, "lblstrTripleBuffering");
            this.lblstrTripleBuffering.Name = "lblstrTripleBuffering";
            // 
            // lblstrGeometryInstancing
            // 
            resources.ApplyResources(this.lblstrGeometryInstancing, "lblstrGeometryInstancing");
            this.lblstrGeometryInstancing.Name = "lblstrGeometryInstancing";
            // 
            // lblstrD3DSettings
            // 
            resources.ApplyResources(this.lblstrD3DSettings, "lblstrD3DSettings");
            this.lblstrD3DSettings.Name = "lblstrD3DSettings";
            // 
            // lblstrOpenGLSettings
            // 
            resources.ApplyResources(this.lblstrOpenGLSettings, "lblstrOpenGLSettings");
            this.lblstrOpenGLSettings.Name = "lblstrOpenGLSettings";
            // 
            // lblstrTTASGeometryInstancing
            // 
            resources.ApplyResources(this.lblstrTTASGeometryInstancing, "lblstrTTASGeometryInstancing");
            this.lblstrTTASGeometryInstancing.Name = "lblstrTTASGeometryInstancing";
            // 
            // lblstrTTASOGLTripleBuff
            // 
            resources.ApplyResources(this.lblstrTTASOGLTripleBuff, "lblstrTTASOGLTripleBuff");
            this.lblstrTTASOGLTripleBuff.Name = "lblstrTTASOGLTripleBuff";
            this.lblstrTTASOGLTripleBuff.UseMnemonic = false;
            // 
            // lblstrNotAvailable
            // 
            resources.ApplyResources(this.lblstrNotAvailable, "lblstrNotAvailable");
            this.lblstrNotAvailable.Name = "lblstrNotAvailable";
            // 
            // lblstrStandardShort
            // 
            resources.ApplyResources(this.lblstrStandardShort, "lblstrStandardShort");
            this.lblstrStandardShort.Name = "lblstrStandardShort";
            // 
            // lblstrAA
            // 
            resources.ApplyResources(this.lblstrAA, "lblstrAA");
            this.lblstrAA.Name = "lblstrAA";
            // 
            // lblstrAAA
            // 
            resources.ApplyResources(this.lblstrAAA, "lblstrAAA");
            this.lblstrAAA.Name = "lblstrAAA";
            // 
            // lblstrAF
            // 
            resources.ApplyResources(this.lblstrAF, "lblstrAF");
            this.lblstrAF.Name = "lblstrAF";
            // 
            // lblstrCAI
            // 
            resources.ApplyResources(this.lblstrCAI, "lblstrCAI");
            this.lblstrCAI.Name = "lblstrCAI";
            // 
            // lblstrMipmapShort
            // 
            resources.ApplyResources(this.lblstrMipmapShort, "lblstrMipmapShort");
            this.lblstrMipmapShort.Name = "lblstrMipmapShort";
            // 
            // lblstrAll
            // 
            resources.ApplyResources(this.lblstrAll, "lblstrAll");
            this.lblstrAll.Name = "lblstrAll";
            // 
            // lblstr3D
            // 
            resources.ApplyResources(this.lblstr3D, "lblstr3D");
            this.lblstr3D.Name = "lblstr3D";
            // 
            // lblstrAntiAliasMode
            // 
            resources.ApplyResources(this.lblstrAntiAliasMode, "lblstrAntiAliasMode");
            this.lblstrAntiAliasMode.Name = "lblstrAntiAliasMode";
            // 
            // lblstrAAModeMS
            // 
            resources.ApplyResources(this.lblstrAAModeMS, "lblstrAAModeMS");
            this.lblstrAAModeMS.Name = "lblstrAAModeMS";
            // 
            // lblstrAAModeAdpMS
            // 
            resources.ApplyResources(this.lblstrAAModeAdpMS, "lblstrAAModeAdpMS");
            this.lblstrAAModeAdpMS.Name = "lblstrAAModeAdpMS";
            // 
            // lblstrAAModeSS
            // 
            resources.ApplyResources(this.lblstrAAModeSS, "lblstrAAModeSS");
            this.lblstrAAModeSS.Name = "lblstrAAModeSS";
            // 
            // lblstrAAMode
            // 
            resources.ApplyResources(this.lblstrAAMode, "lblstrAAMode");
            this.lblstrAAMode.Name = "lblstrAAMode";
            // 
            // lblstrTTAAMode
            // 
            resources.ApplyResources(this.lblstrTTAAMode, "lblstrTTAAMode");
            this.lblstrTTAAMode.Name = "lblstrTTAAMode";
            // 
            // StringHolder
            // 
            this.Controls.Add(this.lblstrTTAAMode);
            this.Controls.Add(this.lblstrAAMode);
            this.Controls.Add(this.lblstrAAModeSS);
            this.Controls.Add(this.lblstrAAModeAdpMS);
            this.Controls.Add(this.lblstrAAModeMS);
            this.Controls.Add(this.lblstrAntiAliasMode);
            this.Controls.Add(this.lblstr3D);
            this.Controls.Add(this.lblstrAll);
            this.Controls.Add(this.lblstrMipmapShort);
            this.Controls.Add(this.lblstrCAI);
            this.Controls.Add(this.lblstrAF);
            this.Controls.Add(this.lblstrAAA);
            this.Controls.Add(this.lblstrAA);
            this.Controls.Add(this.lblstrStandardShort);
            this.Controls.Add(this.lblstrNotAvailable);
            this.Controls.Add(this.lblstrTTASGeometryInstancing);
            this.Controls.Add(this.lblstrTTASOGLTripleBuff);
            this.Controls.Add(this.lblstrOpenGLSettings);
            this.Controls.Add(this.lblstrD3DSettings);
            this.Controls.Add(this.lblstrGeometryInstancing);
            this.Controls.Add(this.lblstrTripleBuffering);
            this.Controls.Add(this.lblstrTTAAFilter);
            this.Controls.Add(this.lblstrMSAAA);
            this.Controls.Add(this.lblstrSSAAA);
            this.Controls.Add(this.lblstrTTPreiviewEnabled);
            this.Controls.Add(this.lblstrOffUnlessApplication);
            this.Controls.Add(this.lblstrOnUnlessApplication);
            this.Controls.Add(this.lblstrAlwaysOn);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblstrTTVSync);
            this.Controls.Add(this.lblstrAdaptiveAAName);
            this.Controls.Add(this.lblstrAIAdvanced);
            this.Controls.Add(this.lblstrAIStandard);
            this.Controls.Add(this.lblstrSmooth);
            this.Controls.Add(this.lblstrSmoothAA);
            this.Controls.Add(this.lblstr3DStandard);
            this.Controls.Add(this.lblstrTTToggleButton);
            this.Controls.Add(this.lblstrTTFullscreenButton);
            this.Controls.Add(this.lblstrTTPerformanceSlider);
            this.Controls.Add(this.lblstrTTTLMipMapSlider);
            this.Controls.Add(this.lblstrTTAFSlider);
            this.Controls.Add(this.lblstrTTAAA);
            this.Controls.Add(this.lblstrTTCustomBox);
            this.Controls.Add(this.lblstrTTCatalystAI);
            this.Controls.Add(this.lblstrTTASTemporalAA);
            this.Controls.Add(this.lblstrTTAppPreferenceCheck);
            this.Controls.Add(this.lblstrTTAIDisabled);
            this.Controls.Add(this.lblstrTTAASlider);
            this.Controls.Add(this.lblstrTTAAAppPreference);
            this.Controls.Add(this.lblstrTTPreiviewDisabled);
            this.Controls.Add(this.lblstrTTHighQualityAF);
            this.Controls.Add(this.lblstrAdaptiveAA);
            this.Controls.Add(this.lblstrHKTP);
            this.Controls.Add(this.lblstrHKRP);
            this.Controls.Add(this.lblstrHKRB);
            this.Controls.Add(this.lblstrHKRQ);
            this.Controls.Add(this.lblstrTTDisableAI);
            this.Controls.Add(this.lblstrOptimalQuality);
            this.Controls.Add(this.lblstrHighQuality);
            this.Controls.Add(this.lblstrOptimalPerformance);
            this.Controls.Add(this.lblstrHighPerformance);
            this.Controls.Add(this.lblstrCatalystAI);
            this.Controls.Add(this.lblstrMenuName);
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
            this.Controls.Add(this.lblstrTTAAAMethod);
            this.Controls.Add(this.lblstrTTSSAAA);
            this.Controls.Add(this.lblstrTTMSAAA);
            resources.ApplyResources(this, "$this");
            this.Name = "StringHolder";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
