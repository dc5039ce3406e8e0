/*
 * Holds the dashboard state that the controllers edit. Most int properties read and write straight
 * through to a T field in a section of the shared aspect object, converting between int and that
 * section's own type on each call. The bool flags, ChangedFeature and Source describe the most
 * recent edit, and the public ints keep raw trackbar values so that checkbox handlers can later
 * restore them. As a Subject it keeps a list of observers that can be notified.
 */
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Dashboard
{
    public class Model : Subject
    {
        #region Fields
        /// <summary>
        /// Left null by the parameterless constructor until SharedAspect is set; every feature
        /// property uses it without a check.
        /// </summary>
        private SRadeon3D sRadeon3D;
        bool isMainChanged;
        bool isAAChanged;
        bool isAFChanged;
        bool isTMChanged;
        bool isAIChanged;
        bool isTLChanged;
        bool isSEChanged;
        bool isVSChanged;
        bool isAPIChanged;
        bool isAFChecked;
        /// <summary>
        /// Set by the controllers to "Preview", "NoPreview" or "Aspect".
        /// </summary>
        string source;
        /// <summary>
        /// Short code of the last edited feature, such as "AA", "AF", "AI", "SH", "ST", "TL", "TM"
        /// or "TF".
        /// </summary>
        string changedFeature;
        bool isSettingTemporary=false;
        /// <summary>
        /// Exponent for AF samples; the controllers compute AnisotropicSamples as 1 &lt;&lt;
        /// afSamples.
        /// </summary>
        public int afSamples;
	    public int afMethod;
	    /// <summary>
	    /// Half of AntialiasingSamples; the controllers write 2 * aaSamples.
	    /// </summary>
	    public int aaSamples;
	    /// <summary>
	    /// Last AI trackbar level, used both to restore AIMode and, minus one, as a text index.
	    /// </summary>
	    public int aiSettings;
	    /// <summary>
	    /// For controling whether we notify the views while intializing
	    /// the aspect.
	    /// </summary>
	    public bool notifyViews=true;
        public Model()
        {
        }

        public Model(ref SRadeon3D sharedAspect)
        {
            sRadeon3D = sharedAspect;
        }
        #endregion

        #region Properties
        public SRadeon3D SharedAspect
        {
            set { sRadeon3D = value; }
            get { return sRadeon3D; }
        }
        public string ChangedFeature
        {
            get { return changedFeature; }
            set { changedFeature = value; }
        }

        public string Source
        {
            get { return source;}
            set { source = value; }
        }

        public int AntialiasingSamples
        {
            set { SharedAspect.AA.Samples.T = value; }
            get { return (int) SharedAspect.AA.Samples.T; }
        }

        public int AntialiasingMode
        {
            set { SharedAspect.AA.Control.T = (OAO) value; }
            get { return (int) SharedAspect.AA.Control.T; }
        }

        public int AnisotropicSamples
        {
            set { SharedAspect.AF.Samples.T = value; }
            get { return (int) SharedAspect.AF.Samples.T; }
        }

        public int AnisotropicMode
        {
            set { SharedAspect.AF.Control.T = (APQ) value; }
            get { return (int) SharedAspect.AF.Control.T; }
        }

        public int AIMode
        {
            set { SharedAspect.CAI.Control.T = (DE) value; }
            get { return (int) SharedAspect.CAI.Control.T; }
        }

        public int MipMap
        {
            set { SharedAspect.TL.Control.T = (HQPH) value; }
            get { return (int) SharedAspect.TL.Control.T; }
        }

        public int TruForm
        {
            set { SharedAspect.TM.Control.T = (OA) value; }
            get { return  (int) SharedAspect.TM.Control.T ; }
        }

        public int ShaderEffect
        {
            set { SharedAspect.SE_OGL.Control.T = (SE) value; }
            get { return (int) SharedAspect.SE_OGL.Control.T; }
        }

        public int VSyncOGL
        {
            set { SharedAspect.VS_OGL.Control.T = (OPQO) value; }
            get { return (int) SharedAspect.VS_OGL.Control.T; }
        }

        /// <summary>
        /// This is the field that both controllers zero through SharedAspect.Main.Control.T after
        /// an individual feature edit.
        /// </summary>
        public int MainSettings
        {
            set { SharedAspect.Main.Control.T = (COPBQO) value; }
            get { return (int) SharedAspect.Main.Control.T; }
        }

        /// <summary>
        /// Write-only. It sets nine change flags at once but leaves isAFChecked alone.
        /// </summary>
        public bool EverythingChanged
        {
            set
            {
                isMainChanged = value;
                isAAChanged = value;
                isAFChanged = value;
                isAIChanged = value;
                isTLChanged = value;
                isTMChanged = value;
                isSEChanged = value;
                isVSChanged = value;
                isAPIChanged = value;
            }
        }

        public bool IsMainChanged
        {
            // Setting true also sets every change flag; setting false clears only the main flag.
            set { isMainChanged = value;
                if (value)
                    EverythingChanged = true;
            }
            get { return isMainChanged; }
        }

        public bool IsAAChanged
        {
            set { isAAChanged = value; }
            get { return isAAChanged; }
        }

        public bool IsAFChanged
        {
            set { isAFChanged = value; }
            get { return isAFChanged; }
        }

        public bool IsAFChecked
        {
            set { isAFChecked = value; }
            get { return isAFChecked; }
        }

        public bool IsAIChanged
        {
            set { isAIChanged = value; }
            get { return isAIChanged; }
        }

        public bool IsTLChanged
        {
            set { isTLChanged = value; }
            get { return isTLChanged; }
        }

        public bool IsTMChanged
        {
            set { isTMChanged = value; }
            get { return isTMChanged; }
        }

        public bool IsSEChanged
        {
            set { isSEChanged = value; }
            get { return isSEChanged; }
        }

        public bool IsVSChanged
        {
            set { isVSChanged = value; }
            get { return isVSChanged; }
        }

        public bool IsAPIChanged
        {
            set { isAPIChanged = value; }
            get { return isAPIChanged; }
        }

        /// <summary>
        /// While true, ButtonController leaves the main-settings level alone after an edit.
        /// </summary>
        public bool IsSettingTemporary
        {
            set { isSettingTemporary = value; }
            get { return isSettingTemporary; }
        }
        #endregion
    }
}
