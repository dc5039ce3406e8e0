/*
 * Holds the shared state for display colour adjustment: gamma, brightness and contrast for the
 * red, green and blue channels, kept separately for the desktop and for full-screen 3D. Each
 * control wraps a supplied float property and checks values against its own range.
 * SDisplaysColourFeature groups nine controls for one target, and SDisplaysColour builds one such
 * feature per target. It then passes all eighteen controls to SDisplaysColourControls, which turns
 * each into a text-based IWriteable so the newer feature model can see them. The copy constructor
 * shares these feature objects with the instance it copies instead of building new ones.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using System.Drawing;

namespace VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared 
{  
    #region enums
    public enum TypeSettings { Current, Temporary }
    public enum ResetType { All, CurrentAll, CurrentGamma, CurrentBrightness, CurrentContrast } 
    public enum DisplaysColourSelection { Desktop, FullScreen3D }
    public enum ColourMode { Allchannels, Red, Green, Blue }
    #endregion

    #region Interface
    public interface IAspect_DisplaysColour : IAspect, ICCAAFP, IMBRO
    {
        /// <summary>
        /// Returns points for one channel of one target's current or temporary settings, laid out
        /// against the bounding rectangle rcBound.
        /// </summary>
        System.Drawing.Point[] GetCurvePoints(DisplaysColourSelection selection, TypeSettings type, ColourMode colourMode,System.Drawing.Rectangle rcBound);
        bool PreviewDesktop { get; set; }
        bool Preview3D { get; set; }
        /// <summary>
        /// The property is chosen by name as a string, so the value is applied through whatever
        /// name the implementation accepts.
        /// </summary>
        void SetAllChannel(DisplaysColourSelection Selection, string Property, float Value);
     }
    #endregion
    
    #region Settings
    /// <summary>
    /// Abstract gamma setting; its only job is the range check, and the sealed control below adds
    /// nothing to it.
    /// </summary>
    [Serializable]
    public abstract class SPropertySetting_Gamma : SPropertySetting_Float
    {
        protected SPropertySetting_Gamma(SProperty_Float R, string Name)
         : base(R, Name) { }

        /// <summary>
        /// Accepts 0.5 to 3.5 with both ends included, so 3.5 passes and 3.51 or 0.4 fails. NaN
        /// fails both comparisons and is rejected.
        /// </summary>
        protected override bool Validate(float Source)
        {
	        bool valueIsValid = false;
    
			if ( Source >= 0.5f && Source <= 3.5f)
	        {
		        valueIsValid = true;
	        }

            return valueIsValid;
        }
    } 

    [Serializable]
    public sealed class SGamma_Control : SPropertySetting_Gamma
    {
        public SGamma_Control(SProperty_Float R, string name)
          : base(R, name) { }
    } 

    [Serializable]
    public abstract class SPropertySetting_Brightness : SPropertySetting_Float
    {
        protected SPropertySetting_Brightness(SProperty_Float R, string Name)
         : base(R, Name) { }

        /// <summary>
        /// Accepts -100 to 100 inclusive, so brightness is symmetric around zero; NaN is rejected.
        /// </summary>
        protected override bool Validate(float Source)
        {
	        bool valueIsValid = false;

	        if ( Source >= -100.0f && Source <= 100.0f)
	        {
		        valueIsValid = true;
	        }

            return valueIsValid;
        }
    } 

    [Serializable]
    public sealed class SBrightness_Control : SPropertySetting_Brightness
    {
        public SBrightness_Control(SProperty_Float R, string name)
          : base(R, name) { }
    } 

    [Serializable]
    public abstract class SPropertySetting_Contrast : SPropertySetting_Float
    {
        protected SPropertySetting_Contrast(SProperty_Float R, string Name)
         : base(R, Name) { }

        /// <summary>
        /// Accepts 0 to 200 inclusive; negative contrast and NaN are rejected.
        /// </summary>
        protected override bool Validate(float Source)
        {
	        bool valueIsValid = false;

	        if ( Source >= 0.0f && Source <= 200.0f)
	        {
		        valueIsValid = true;
	        }

            return valueIsValid;
        }
    } 

    [Serializable]
    public sealed class SContrast_Control : SPropertySetting_Contrast
    {
        public SContrast_Control(SProperty_Float R, string name)
          : base(R, name) { }
    }
     
    #endregion
 
    #region Features
    [Serializable]
    public sealed class SDisplaysColourFeature : SFeature
    {
        /// <summary>
        /// The nine controls of one target, one per channel for each of gamma, brightness and
        /// contrast; they are also collected in _SProperties.
        /// </summary>
        public SGamma_Control GammaRedControl;
        public SGamma_Control GammaGreenControl;
        public SGamma_Control GammaBlueControl;
        public SBrightness_Control BrightnessRedControl;
        public SBrightness_Control BrightnessGreenControl;
        public SBrightness_Control BrightnessBlueControl;
        public SContrast_Control ContrastRedControl;
        public SContrast_Control ContrastGreenControl;
        public SContrast_Control ContrastBlueControl;

        public SDisplaysColourFeature(string name, SProperty_Float GammaRed_C, SProperty_Float GammaGreen_C,
                                       SProperty_Float GammaBlue_C, SProperty_Float BrightnessRed_C,
                                       SProperty_Float BrightnessGreen_C, SProperty_Float BrightnessBlue_C,
                                       SProperty_Float ContrastRed_C, SProperty_Float ContrastGreen_C,
                                       SProperty_Float ContrastBlue_C) : base(name)
        {
            // The target name is prefixed with no separator, so a feature named "Desktop" yields
            // "DesktopGamma Red". This keeps names unique across the two targets.
            GammaRedControl = new SGamma_Control(GammaRed_C, name + "Gamma Red");
            GammaGreenControl = new SGamma_Control(GammaGreen_C, name + "Gamma Green");
            GammaBlueControl = new SGamma_Control(GammaBlue_C, name + "Gamma Blue");
            BrightnessRedControl = new SBrightness_Control(BrightnessRed_C, name + "Brightness Red");
            BrightnessGreenControl = new SBrightness_Control(BrightnessGreen_C, name + "Brightness Green");
            BrightnessBlueControl = new SBrightness_Control(BrightnessBlue_C, name + "Brightness Blue");
            ContrastRedControl = new SContrast_Control(ContrastRed_C, name + "Contrast Red");
            ContrastGreenControl = new SContrast_Control(ContrastGreen_C, name + "Contrast Green");
            ContrastBlueControl = new SContrast_Control(ContrastBlue_C, name + "Contrast Blue");
            // Lists all nine controls grouped as gamma, brightness and contrast, each in red,
            // green, blue order; SDisplaysColourControls walks each feature's properties to build
            // its writeables.
            _SProperties = new SProperty[] { GammaRedControl, GammaGreenControl, GammaBlueControl, 
                                            BrightnessRedControl, BrightnessGreenControl, BrightnessBlueControl,
                                            ContrastRedControl, ContrastGreenControl, ContrastBlueControl };
        }
    } 

    /// <summary>
    /// One colour control as a setting of the newer model: its value as text, whether it is
    /// unapplied or at its default. The control itself keeps the values.
    /// </summary>
    [Serializable]
    public sealed class SColourControlWriteable : NamedO, IWriteable
    {
        /// <summary>
        /// Only a reference is held; the current, default and requested values stay in the wrapped
        /// control, so reads always reflect its latest state.
        /// </summary>
        private readonly SPropertySetting_Float Control_;

        public SColourControlWriteable(SPropertySetting_Float control)
            : base(control.name)
        {
            Control_ = control;
        }

        /// <summary>
        /// The invariant culture keeps the decimal point as "." on every locale, so 1.5 is written
        /// as "1.5" and parses back the same way in SetRequestedValue.
        /// </summary>
        private static string Text(float value)
        {
            return value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        public string GetCurrentValue() { return Text(Control_.C); }
        public string GetDefaultValue() { return Text(Control_.D); }
        public string GetRequestedValue() { return Text(Control_.T); }
        /// <summary>
        /// float.Parse throws on text that is not a number, so a bad string leaves the requested
        /// value unchanged.
        /// </summary>
        public void SetRequestedValue(string s)
        {
            Control_.T = float.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
        }
        public bool UnApplied() { return Control_.UnApplied(); }
        public bool AtDefault() { return Control_.AtDefault(); }
        /// <summary>
        /// Reports that no profile controls this setting.
        /// </summary>
        public ProfileControllingOptions ProfileControlling { get { return ProfileControllingOptions.None; } }
        /// <summary>
        /// The setter ignores the element it is given, so no XML is attached to these writeables.
        /// </summary>
        public System.Xml.XmlElement PropertyXmlElement { set { } }
    }

    /// <summary>
    /// The eighteen colour controls of both targets as one feature of the newer model, so that the
    /// aspect's state reports its unapplied values (a page's Cancel and OK go by it). The controls
    /// are those of the older-model features; no profile controls them through this feature.
    /// </summary>
    [Serializable]
    public sealed class SDisplaysColourControls : Feature
    {
        public static readonly string MyName = "ColourControls";

        public SDisplaysColourControls(Tracking hasChanges, Tracking hasUpdated,
                                       out Secured<Usability, Value_Usability> usability, params SFeature[] features)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            System.Collections.Generic.List<IWriteable> writeables = new System.Collections.Generic.List<IWriteable>();
            // Every property must be an SPropertySetting_Float or the cast throws. With the
            // full-screen and desktop features passed in that order, this builds eighteen
            // writeables, full screen first.
            foreach (SFeature feature in features)
                foreach (SProperty property in feature.SProperties)
                    writeables.Add(new SColourControlWriteable((SPropertySetting_Float)property));
            // Writeables is fixed here. Controls added to a feature later are not picked up.
            Writeables = writeables.ToArray();
            ProfileControlling = ProfileControllingOptions.None;
        }
    }
    #endregion
 
    #region Aspects
    [Serializable]
    public sealed class SDisplaysColour : SAspect
    {
        public const string AspectName = "DisplaysColour";
        public readonly SDisplaysColourFeature Desktop;
        public readonly SDisplaysColourFeature FullScreen3D;
        public readonly SFeature[] SFeatures;
        
        public readonly SDisplaysColourControls Controls;

        /// <summary>
        /// The 3D properties come before the desktop properties in the parameter list, and each
        /// group runs gamma, brightness, contrast in red, green, blue order; a swapped argument
        /// would silently wire a control to the wrong property.
        /// </summary>
        public SDisplaysColour(IAspect_DisplaysColour iAspect, out Secured<Usability, Value_Usability> usability,
                               out Secured<Usability, Value_Usability> controlsUsability,
                               out Tracking hasChanges, out Tracking hasUpdated, ProfileControllingOptions profileOptions, bool nulldriver,
                               SProperty_Float Gamma3DRed_C, SProperty_Float Gamma3DGreen_C,
                               SProperty_Float Gamma3DBlue_C, SProperty_Float Brightness3DRed_C,
                               SProperty_Float Brightness3DGreen_C, SProperty_Float Brightness3DBlue_C,
                               SProperty_Float Contrast3DRed_C, SProperty_Float Contrast3DGreen_C,
                               SProperty_Float Contrast3DBlue_C, SProperty_Float GammaDesktopRed_C, 
                               SProperty_Float GammaDesktopGreen_C, SProperty_Float GammaDesktopBlue_C, 
                               SProperty_Float BrightnessDesktopRed_C, SProperty_Float BrightnessDesktopGreen_C, 
                               SProperty_Float BrightnessDesktopBlue_C, SProperty_Float ContrastDesktopRed_C, 
                               SProperty_Float ContrastDesktopGreen_C, SProperty_Float ContrastDesktopBlue_C)
            : base(AspectName, iAspect, out usability, out hasChanges, out hasUpdated, profileOptions, nulldriver)
        {
            FullScreen3D = new SDisplaysColourFeature("FullScreen", Gamma3DRed_C, Gamma3DGreen_C, Gamma3DBlue_C, Brightness3DRed_C,
                                                        Brightness3DGreen_C, Brightness3DBlue_C, Contrast3DRed_C, Contrast3DGreen_C,
                                                        Contrast3DBlue_C);

            Desktop = new SDisplaysColourFeature("Desktop", GammaDesktopRed_C, GammaDesktopGreen_C, GammaDesktopBlue_C, BrightnessDesktopRed_C,
                                                BrightnessDesktopGreen_C, BrightnessDesktopBlue_C, ContrastDesktopRed_C, ContrastDesktopGreen_C,
                                                ContrastDesktopBlue_C);

            SFeatures = new SFeature[] { FullScreen3D, Desktop};
            // hasChanges and hasUpdated were already assigned by the base constructor's out
            // parameters, so the controls feature shares the aspect's own change and update
            // trackers.
            Controls = new SDisplaysColourControls(hasChanges, hasUpdated, out controlsUsability, FullScreen3D, Desktop);
            // Only the wrapper is exposed as a newer-model feature; the two older-model features
            // stay in SFeatures and reach the newer model only through Controls.
            Features = new Feature[] { Controls };
        }

        /// <summary>
        /// The state a client is given: the same features, whose temporary values are the runtime's.
        /// </summary>
        public SDisplaysColour(SDisplaysColour old)
            : base(old)
        {
            // All five members are copied as references, so the copy and the original share the
            // same feature objects, and a value changed through either is seen by both.
            FullScreen3D = old.FullScreen3D;
            Desktop = old.Desktop;
            SFeatures = old.SFeatures;
            Controls = old.Controls;
            Features = old.Features;
        }
    } 
    #endregion
} 
