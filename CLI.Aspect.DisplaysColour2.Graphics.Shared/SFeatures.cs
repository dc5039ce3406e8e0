/*
 * Defines the settings objects for two features: a colour feature made of eleven controls and a
 * black-and-white feature holding one integer control. Each control is a sealed subclass of a
 * typed property-setting base, and the gamma, brightness and contrast classes narrow the values
 * they accept by overriding Validate with an inclusive range. Every feature and control class has
 * three constructors: one from change and update flags plus a name, one from a cousin instance,
 * and one from an old instance. The first two pass back, through out parameters, the current and
 * default values the base constructors must assign. After building its controls, every feature
 * constructor lists them in _SProperties in the same fixed order.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Shared
{
 #region DisplaysColour2
    /// <summary>
    /// A float setting for one colour channel's gamma, which adds only a range check to its base.
    /// </summary>
    [Serializable]
    public sealed class SGamma_Control : SPropertySetting_float
    {
        /// <summary>
        /// The out parameters are assigned by the chained base constructor, as C# requires, so the
        /// caller receives the current and default values once construction returns.
        /// </summary>
        internal SGamma_Control(out _float_ current_, out _float_ default_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
            : base(out current_, out default_, hasChanges_, hasUpdated_, name_)
        {
        }

        /// <summary>
        /// Builds the setting from a matching control of a cousin instance instead of from flags
        /// and a name, and still passes back the current and default values.
        /// </summary>
        internal SGamma_Control(out _float_ current_, out _float_ default_, SGamma_Control cousin_)
            : base(out current_, out default_, cousin_)
        {
        }

        /// <summary>
        /// Builds the setting from an existing instance through the base's constructor that takes
        /// an old instance; nothing is passed back.
        /// </summary>
        internal SGamma_Control(SGamma_Control old_)
            : base(old_)
        {
        }
        /// <summary>
        /// Accepts 0.5 through 3.5 inclusive: 0.5 and 3.5 pass, while 0.49 and 3.6 fail. NaN fails
        /// too, because every comparison with NaN is false.
        /// </summary>
        protected override bool Validate(float source_)
        {
            return source_ >= 0.5f && source_ <= 3.5f;
        }
    }
    /// <summary>
    /// A float brightness setting for one channel, with a range symmetric around zero so that
    /// negative values are allowed.
    /// </summary>
    [Serializable]
    public sealed class SBrightness_Control : SPropertySetting_float
    {
        internal SBrightness_Control(out _float_ current_, out _float_ default_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
            : base(out current_, out default_, hasChanges_, hasUpdated_, name_)
        {
        }

        internal SBrightness_Control(out _float_ current_, out _float_ default_, SBrightness_Control cousin_)
            : base(out current_, out default_, cousin_)
        {
        }

        internal SBrightness_Control(SBrightness_Control old_)
            : base(old_)
        {
        }
         /// <summary>
         /// Accepts -100 through 100 inclusive, so -100 and 100 pass and -100.5 fails; NaN fails
         /// because both comparisons are false.
         /// </summary>
         protected override bool Validate(float source_)
        {
            return source_ >= -100f && source_ <= 100f;
        }
    }
     [Serializable]
    public sealed class SContrast_Control : SPropertySetting_float
    {
        internal SContrast_Control(out _float_ current_, out _float_ default_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
            : base(out current_, out default_, hasChanges_, hasUpdated_, name_)
        {
        }

        internal SContrast_Control(out _float_ current_, out _float_ default_, SContrast_Control cousin_)
            : base(out current_, out default_, cousin_)
        {
        }

        internal SContrast_Control(SContrast_Control old_)
            : base(old_)
        {
        }
         /// <summary>
         /// Accepts 0 through 200 inclusive: 0 and 200 pass, while -0.1 and 200.1 fail. Negative
         /// contrast is never accepted, unlike brightness.
         /// </summary>
         protected override bool Validate(float source_)
        {
            return source_ >= 0f && source_ <= 200f;
        }
    }
     /// <summary>
     /// A bool setting with no range check of its own, unlike the gamma, brightness and contrast
     /// settings.
     /// </summary>
     [Serializable]
     public sealed class SATIMode_Control : SPropertySetting_bool
    {
        internal SATIMode_Control(out _bool_ current_, out _bool_ default_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
            : base(out current_, out default_, hasChanges_, hasUpdated_, name_)
        {
        }
        internal SATIMode_Control(out _bool_ current_, out _bool_ default_, SATIMode_Control cousin_)
            : base(out current_, out default_, cousin_)
        {
        }

        internal SATIMode_Control(SATIMode_Control old_)
            : base(old_)
        {
        }
    }
    /// <summary>
    /// A string setting with no Validate override, so this class itself puts no limit on content,
    /// length or emptiness.
    /// </summary>
    [Serializable]
     public sealed class SLUT_Control : SPropertySetting_string
    {
        internal SLUT_Control(out _string_ current_, out _string_ default_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
            : base(out current_, out default_, hasChanges_, hasUpdated_, name_)
        {
        }
         internal SLUT_Control(out _string_ current_, out _string_ default_, SLUT_Control cousin_)
             : base(out current_, out default_, cousin_)
        {
        }

        internal SLUT_Control(SLUT_Control old_)
            : base(old_)
        {
        }
    }
     /// <summary>
     /// An int setting with no range check of its own; it is used only by SBlackAndWhite.
     /// </summary>
     [Serializable]
     public sealed class SBlackAndWhite_Control : SPropertySetting_int
     {
         internal SBlackAndWhite_Control(out _int_ current_, out _int_ default_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
             : base(out current_, out default_, hasChanges_, hasUpdated_, name_)
         {
         }
         internal SBlackAndWhite_Control(out _int_ current_, out _int_ default_, SBlackAndWhite_Control cousin_)
             : base(out current_, out default_, cousin_)
         {
         }

         internal SBlackAndWhite_Control(SBlackAndWhite_Control old_)
             : base(old_)
         {
         }
     }
     /// <summary>
     /// Groups a mode flag, a LUT string and a gamma, brightness and contrast setting for each of
     /// the red, green and blue channels, eleven controls in all.
     /// </summary>
     [Serializable]
    public sealed class SDisplaysColour2Feature : SFeature
    {
        /// <summary>
        /// Each control field is readonly, so it can only be set in a constructor, and every
        /// constructor below sets all eleven.
        /// </summary>
        public readonly SATIMode_Control PRIRETIAModeControl;
        public readonly SLUT_Control LUTControl;
        public readonly SGamma_Control GammaRedControl;
        public readonly SGamma_Control GammaGreenControl;
        public readonly SGamma_Control GammaBlueControl;
        public readonly SBrightness_Control BrightnessRedControl;
        public readonly SBrightness_Control BrightnessGreenControl;
        public readonly SBrightness_Control BrightnessBlueControl;
        public readonly SContrast_Control ContrastRedControl;
        public readonly SContrast_Control ContrastGreenControl;
        public readonly SContrast_Control ContrastBlueControl;

        /// <summary>
        /// Static, so it is shared by all instances and is separate from the name_ each instance
        /// receives.
        /// </summary>
        public static readonly string FeatureName = "DisplaysColour2";

        /// <summary>
        /// Takes a current (_C_) and default (_D_) out pair for each control in field order, plus
        /// the usability value assigned by SFeature, and gives every control the same change and
        /// update flags.
        /// </summary>
        public SDisplaysColour2Feature(
            out _bool_ PRIRETIAMode_C_, out _bool_ PRIRETIAMode_D_,
            out _string_ LUT_C_, out _string_ LUT_D_,
            out _float_ GammaRed_C_, out _float_ GammaRed_D_,
            out _float_ GammaGreen_C_, out _float_ GammaGreen_D_,
            out _float_ GammaBlue_C_, out _float_ GammaBlue_D_,
            out _float_ BrightnessRed_C_, out _float_ BrightnessRed_D_,
            out _float_ BrightnessGreen_C_, out _float_ BrightnessGreen_D_,
            out _float_ BrightnessBlue_C_, out _float_ BrightnessBlue_D_,
            out _float_ ContrastRed_C_, out _float_ ContrastRed_D_,
            out _float_ ContrastGreen_C_, out _float_ ContrastGreen_D_,
            out _float_ ContrastBlue_C_, out _float_ ContrastBlue_D_,
            out _Usability_ usability_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
            : base(name_, out usability_, hasChanges_, hasUpdated_)
        {
            // Each control's name is the feature name plus a suffix: with name_ "Main", this
            // control is named "Main PRIRETIA Mode" and the next one "Main LUT".
            PRIRETIAModeControl = new SATIMode_Control(out PRIRETIAMode_C_, out PRIRETIAMode_D_, hasChanges_, hasUpdated_, name_+" PRIRETIA Mode");
            LUTControl = new SLUT_Control(out LUT_C_, out LUT_D_, hasChanges_, hasUpdated_, name_ + " LUT");

            // The three channel controls of each kind share one class and therefore one range;
            // only their names and out targets differ.
            GammaRedControl = new SGamma_Control(out GammaRed_C_, out GammaRed_D_, hasChanges_, hasUpdated_, name_ + " Gamma Red");
            GammaGreenControl = new SGamma_Control(out GammaGreen_C_, out GammaGreen_D_, hasChanges_, hasUpdated_, name_ + " Gamma Green");
            GammaBlueControl = new SGamma_Control(out GammaBlue_C_, out GammaBlue_D_, hasChanges_, hasUpdated_, name_ + " Gamma Blue");

            BrightnessRedControl = new SBrightness_Control(out BrightnessRed_C_, out BrightnessRed_D_, hasChanges_, hasUpdated_, name_ + " Brightness Red");
            BrightnessGreenControl = new SBrightness_Control(out BrightnessGreen_C_, out BrightnessGreen_D_, hasChanges_, hasUpdated_, name_ + " Brightness Green");
            BrightnessBlueControl = new SBrightness_Control(out BrightnessBlue_C_, out BrightnessBlue_D_, hasChanges_, hasUpdated_, name_ + " Brightness Blue");

            ContrastRedControl = new SContrast_Control(out ContrastRed_C_, out ContrastRed_D_, hasChanges_, hasUpdated_, name_ + " Contrast Red");
            ContrastGreenControl = new SContrast_Control(out ContrastGreen_C_, out ContrastGreen_D_, hasChanges_, hasUpdated_, name_ + " Contrast Green");
            ContrastBlueControl = new SContrast_Control(out ContrastBlue_C_, out ContrastBlue_D_, hasChanges_, hasUpdated_, name_ + " Contrast Blue");
            // The controls must be built before this array, since it holds references to them. Its
            // order is the same in all three constructors, so a new control must be added to the
            // fields, to each constructor and to each of the three arrays.
            _SProperties = new SProperty[]
                    {
                        PRIRETIAModeControl,
                        LUTControl,
                        GammaRedControl, GammaGreenControl,GammaBlueControl,
                        BrightnessRedControl, BrightnessGreenControl,BrightnessBlueControl,
                        ContrastRedControl, ContrastGreenControl,ContrastBlueControl
                    };
        }
        /// <summary>
        /// Takes no name or flags; each control is built from the cousin's matching control, so
        /// cousin_ must not be null and its controls must be set.
        /// </summary>
        public SDisplaysColour2Feature(
            out _bool_ PRIRETIAMode_C_, out _bool_ PRIRETIAMode_D_,
            out _string_ LUT_C_, out _string_ LUT_D_,
            out _float_ GammaRed_C_, out _float_ GammaRed_D_,
            out _float_ GammaGreen_C_, out _float_ GammaGreen_D_,
            out _float_ GammaBlue_C_, out _float_ GammaBlue_D_,
            out _float_ BrightnessRed_C_, out _float_ BrightnessRed_D_,
            out _float_ BrightnessGreen_C_, out _float_ BrightnessGreen_D_,
            out _float_ BrightnessBlue_C_, out _float_ BrightnessBlue_D_,
            out _float_ ContrastRed_C_, out _float_ ContrastRed_D_,
            out _float_ ContrastGreen_C_, out _float_ ContrastGreen_D_,
            out _float_ ContrastBlue_C_, out _float_ ContrastBlue_D_,
            out _Usability_ usability_, SDisplaysColour2Feature cousin_)
            : base(out usability_, cousin_)
        {
            // Each control is paired with the cousin control of the same kind and channel, for
            // example red gamma with red gamma; swapping two lines would cross their values.
            PRIRETIAModeControl = new SATIMode_Control(out PRIRETIAMode_C_, out PRIRETIAMode_D_, cousin_.PRIRETIAModeControl);
            LUTControl = new SLUT_Control(out LUT_C_, out LUT_D_, cousin_.LUTControl);

            GammaRedControl = new SGamma_Control(out GammaRed_C_, out GammaRed_D_, cousin_.GammaRedControl);
            GammaGreenControl = new SGamma_Control(out GammaGreen_C_, out GammaGreen_D_, cousin_.GammaGreenControl);
            GammaBlueControl = new SGamma_Control(out GammaBlue_C_, out GammaBlue_D_, cousin_.GammaBlueControl);

            BrightnessRedControl = new SBrightness_Control(out BrightnessRed_C_, out BrightnessRed_D_, cousin_.BrightnessRedControl);
            BrightnessGreenControl = new SBrightness_Control(out BrightnessGreen_C_, out BrightnessGreen_D_, cousin_.BrightnessGreenControl);
            BrightnessBlueControl = new SBrightness_Control(out BrightnessBlue_C_, out BrightnessBlue_D_, cousin_.BrightnessBlueControl);

            ContrastRedControl = new SContrast_Control(out ContrastRed_C_, out ContrastRed_D_, cousin_.ContrastRedControl);
            ContrastGreenControl = new SContrast_Control(out ContrastGreen_C_, out ContrastGreen_D_, cousin_.ContrastGreenControl);
            ContrastBlueControl = new SContrast_Control(out ContrastBlue_C_, out ContrastBlue_D_, cousin_.ContrastBlueControl);
// Rebuilt here rather than taken from the cousin, so the array refers to this instance's own new
// controls.
_SProperties = new SProperty[]
            {
                PRIRETIAModeControl,
                LUTControl,
                GammaRedControl, GammaGreenControl, GammaBlueControl,
                BrightnessRedControl, BrightnessGreenControl, BrightnessBlueControl,
                ContrastRedControl, ContrastGreenControl, ContrastBlueControl
            };
        }
        /// <summary>
        /// Builds a new instance whose controls are each constructed from the matching control of
        /// old_, and collects those new controls in a fresh array.
        /// </summary>
        public SDisplaysColour2Feature(SDisplaysColour2Feature old_)
            : base(old_)
        {
            PRIRETIAModeControl = new SATIMode_Control(old_.PRIRETIAModeControl);
            LUTControl = new SLUT_Control(old_.LUTControl);

            GammaRedControl = new SGamma_Control(old_.GammaRedControl);
            GammaGreenControl = new SGamma_Control(old_.GammaGreenControl);
            GammaBlueControl = new SGamma_Control(old_.GammaBlueControl);

            BrightnessRedControl = new SBrightness_Control(old_.BrightnessRedControl);
            BrightnessGreenControl = new SBrightness_Control(old_.BrightnessGreenControl);
            BrightnessBlueControl = new SBrightness_Control(old_.BrightnessBlueControl);

            ContrastRedControl = new SContrast_Control(old_.ContrastRedControl);
            ContrastGreenControl = new SContrast_Control(old_.ContrastGreenControl);
            ContrastBlueControl = new SContrast_Control(old_.ContrastBlueControl);
             // Lists the new controls, not those of old_, so the two instances do not share
             // entries in _SProperties.
             _SProperties = new SProperty[]
            {
                PRIRETIAModeControl,
                LUTControl,
                GammaRedControl, GammaGreenControl,GammaBlueControl,
                BrightnessRedControl, BrightnessGreenControl,BrightnessBlueControl,
                ContrastRedControl, ContrastGreenControl,ContrastBlueControl
            };
        }
    }
 #endregion DisplaysColour2
    /// <summary>
    /// A feature holding a single int control; unlike the colour feature, the name comes first in
    /// its parameter list.
    /// </summary>
    [Serializable]
    public sealed class SBlackAndWhite : SFeature
    {
        public static readonly string FeatureName = "BlackAndWhite";
        /// <summary>
        /// Not readonly, unlike the colour feature's control fields, so it can be reassigned after
        /// construction.
        /// </summary>
        public SBlackAndWhite_Control BlackAndWhiteControl;

        /// <summary>
        /// The usability value is assigned by SFeature, and the current and default ints are passed
        /// back from the control's constructor.
        /// </summary>
        public SBlackAndWhite(  string name_,
                        out _int_ blackAndWhite_C_, out _int_ blackAndWhite_D_, 
                        out _Usability_ usability_, _boolean_ hasChanges_, _boolean_ hasUpdated_)
            : base(name_, out usability_, hasChanges_, hasUpdated_)
        {
            // The control gets name_ unchanged with no suffix, so the feature and its single
            // control share one name.
            BlackAndWhiteControl = new SBlackAndWhite_Control(out blackAndWhite_C_, out blackAndWhite_D_, hasChanges_, hasUpdated_, name_);
            // A one-element array holding this instance's control, in the same form the colour
            // feature uses for its eleven.
            _SProperties = new SProperty[]{ BlackAndWhiteControl};
        }
        /// <summary>
        /// Builds the control from the cousin's control, so cousin_ and its BlackAndWhiteControl
        /// must not be null.
        /// </summary>
        public SBlackAndWhite(
                        out _int_ blackAndWhite_C_, out _int_ blackAndWhite_D_, 
                        out _Usability_ usability_, SBlackAndWhite cousin_) 
            : base(out usability_, cousin_)
        {
            BlackAndWhiteControl = new SBlackAndWhite_Control(out blackAndWhite_C_, out blackAndWhite_D_, cousin_.BlackAndWhiteControl);
            _SProperties = new SProperty[]{ BlackAndWhiteControl };
        }
        /// <summary>
        /// Builds a new control from old's control and puts that new control, not the old one, in
        /// _SProperties.
        /// </summary>
        public SBlackAndWhite(SBlackAndWhite old)
            : base(old)
        { 
            BlackAndWhiteControl = new SBlackAndWhite_Control(old.BlackAndWhiteControl);
            _SProperties = new SProperty[] { BlackAndWhiteControl }; 
        }
    } 
}
