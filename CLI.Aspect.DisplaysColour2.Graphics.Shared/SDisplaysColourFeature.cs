/*
 * Describes one display's colour settings as a serializable feature with eleven controls: a mode
 * switch, a LUT selection, and gamma, brightness and contrast for each of the red, green and blue
 * channels. Each constructor creates all eleven controls and then lists them in the inherited
 * _SProperties array in one fixed order. The controls are built from a name and flags, from the
 * matching controls of a cousin feature, or as new copies of another feature's controls. The first
 * two constructors return, through out parameters, the pair of values each control assigns, plus
 * the usability the base assigns.
 */
using System;

using VELVIVEX.CLI.Foundation;


namespace VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Shared
{
    /// <summary>
    /// Because of [Serializable], the public control fields are part of the serialized state, so
    /// each control type must itself be serializable for serialization to succeed.
    /// </summary>
    [Serializable]
    public sealed class SDisplaysColourFeature : SFeature
    {
        /// <summary>
        /// The mode switch's two out values are _bool_, the LUT's are _string_, and every remaining
        /// control's are _float_.
        /// </summary>
        public SATIMode_Control PRIRETIAModeControl;
        public SLUT_Control LUTControl;
        /// <summary>
        /// Gamma, brightness and contrast each use one control type three times, once per channel,
        /// told apart only by field and name suffix.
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

        /// <summary>
        /// Builds a feature from scratch. The base takes the name and both flags and sets
        /// usability_, then every control gets the same hasChanges_ and hasUpdated_ and writes its
        /// own two out parameters. C# requires every out parameter to be assigned before the
        /// constructor returns, so each of the twenty-two control values must go to exactly one
        /// control constructor.
        /// </summary>
        public SDisplaysColourFeature(string name_,
                           out _bool_ PRIRETIAMode_C_,
                           out _bool_ PRIRETIAMode_D_,
                           out _string_ LUT_C_,
                           out _string_ LUT_D_,
                           out _float_ GammaRed_C_,
                           out _float_ GammaRed_D_,
                           out _float_ GammaGreen_C_,
                           out _float_ GammaGreen_D_,
                           out _float_ GammaBlue_C_,
                           out _float_ GammaBlue_D_,
                           out _float_ BrightnessRed_C_,
                           out _float_ BrightnessRed_D_,
                           out _float_ BrightnessGreen_C_,
                           out _float_ BrightnessGreen_D_,
                           out _float_ BrightnessBlue_C_,
                           out _float_ BrightnessBlue_D_,
                           out _float_ ContrastRed_C_,
                           out _float_ ContrastRed_D_,
                           out _float_ ContrastGreen_C_,
                           out _float_ ContrastGreen_D_,
                           out _float_ ContrastBlue_C_,
                           out _float_ ContrastBlue_D_,
                           out _Usability_ usability_,
                            _boolean_ hasChanges_,
                            _boolean_ hasUpdated_)
            :
            base(name_,
                 out usability_,
                 hasChanges_,
                 hasUpdated_)
        {
            // Each control's name is the feature name plus a fixed suffix. For example, with name_
            // "Display 1" this gives "Display 1 PRIRETIA Mode", and below it "Display 1 Gamma
            // Red".
            PRIRETIAModeControl = new SATIMode_Control(out PRIRETIAMode_C_, out PRIRETIAMode_D_, hasChanges_, hasUpdated_, name_ + " PRIRETIA Mode");
            LUTControl = new SLUT_Control(out LUT_C_, out LUT_D_, hasChanges_, hasUpdated_, name_ + " LUT");
            GammaRedControl = new SGamma_Control(out GammaRed_C_, out GammaRed_D_, hasChanges_, hasUpdated_, name_ + " Gamma Red");
            GammaGreenControl = new SGamma_Control(out GammaGreen_C_, out GammaGreen_D_, hasChanges_, hasUpdated_, name_ + " Gamma Green");
            GammaBlueControl = new SGamma_Control(out GammaBlue_C_, out GammaBlue_D_, hasChanges_, hasUpdated_, name_ + " Gamma Blue");
            BrightnessRedControl = new SBrightness_Control(out BrightnessRed_C_, out BrightnessRed_D_, hasChanges_, hasUpdated_, name_ + " Brightness Red");
            BrightnessGreenControl = new SBrightness_Control(out BrightnessGreen_C_, out BrightnessGreen_D_, hasChanges_, hasUpdated_, name_ + " Brightness Green");
            BrightnessBlueControl = new SBrightness_Control(out BrightnessBlue_C_, out BrightnessBlue_D_, hasChanges_, hasUpdated_, name_ + " Brightness Blue");
            ContrastRedControl = new SContrast_Control(out ContrastRed_C_, out ContrastRed_D_, hasChanges_, hasUpdated_, name_ + " Contrast Red");
            ContrastGreenControl = new SContrast_Control(out ContrastGreen_C_, out ContrastGreen_D_, hasChanges_, hasUpdated_, name_ + " Contrast Green");
            ContrastBlueControl = new SContrast_Control(out ContrastBlue_C_, out ContrastBlue_D_, hasChanges_, hasUpdated_, name_ + " Contrast Blue");

            // The array is filled only after all eleven fields are assigned; built earlier, it
            // would hold nulls. It captures the references as they are now, so replacing a field
            // later would leave the array pointing at the old control.
            _SProperties = new SProperty[]{
                PRIRETIAModeControl,
                LUTControl,
                GammaRedControl,
                GammaGreenControl,
                GammaBlueControl,
                BrightnessRedControl,
                BrightnessGreenControl,
                BrightnessBlueControl,
                ContrastRedControl,
                ContrastGreenControl,
                ContrastBlueControl
            };
        }

        /// <summary>
        /// Builds a feature from an existing cousin_. The base receives cousin_ and sets
        /// usability_, and each control is created from cousin_'s control of the same kind and
        /// channel while assigning its two out values. cousin_ is dereferenced for every control,
        /// so a null cousin_ cannot complete construction.
        /// </summary>
        public SDisplaysColourFeature(out _bool_ PRIRETIAMode_C_,
                           out _bool_ PRIRETIAMode_D_,
                           out _string_ LUT_C_,
                           out _string_ LUT_D_,
                           out _float_ GammaRed_C_,
                           out _float_ GammaRed_D_,
                           out _float_ GammaGreen_C_,
                           out _float_ GammaGreen_D_,
                           out _float_ GammaBlue_C_,
                           out _float_ GammaBlue_D_,
                           out _float_ BrightnessRed_C_,
                           out _float_ BrightnessRed_D_,
                           out _float_ BrightnessGreen_C_,
                           out _float_ BrightnessGreen_D_,
                           out _float_ BrightnessBlue_C_,
                           out _float_ BrightnessBlue_D_,
                           out _float_ ContrastRed_C_,
                           out _float_ ContrastRed_D_,
                           out _float_ ContrastGreen_C_,
                           out _float_ ContrastGreen_D_,
                           out _float_ ContrastBlue_C_,
                           out _float_ ContrastBlue_D_,
                           out _Usability_ usability_,
                            SDisplaysColourFeature cousin_)
            :
            base(out usability_,
                 cousin_)
        {
            // Pairings must line up channel by channel: passing cousin_.GammaGreenControl where
            // GammaRedControl is built would still compile, since both are SGamma_Control, but
            // would pair red with green.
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
            // This is the same list and order as in the first constructor, so each position names
            // the same setting whichever constructor ran; index 2, for example, is red gamma.
            _SProperties = new SProperty[]{
                PRIRETIAModeControl,
                LUTControl,
                GammaRedControl,
                GammaGreenControl,
                GammaBlueControl,
                BrightnessRedControl,
                BrightnessGreenControl,
                BrightnessBlueControl,
                ContrastRedControl,
                ContrastGreenControl,
                ContrastBlueControl
            };
        }

        /// <summary>
        /// Copies another feature. The base copies its part from old, and each field gets a new
        /// control built from old's matching control, so the two features hold distinct control
        /// objects. What each control copies internally is left to its own constructor, and no out
        /// values are produced here.
        /// </summary>
        public SDisplaysColourFeature(SDisplaysColourFeature old)
            : base(old)
        {
            PRIRETIAModeControl = new SATIMode_Control(old.PRIRETIAModeControl);
            LUTControl = new SLUT_Control(old.LUTControl);
            GammaRedControl = new SGamma_Control(old.GammaRedControl);
            GammaGreenControl = new SGamma_Control(old.GammaGreenControl);
            GammaBlueControl = new SGamma_Control(old.GammaBlueControl);
            BrightnessRedControl = new SBrightness_Control(old.BrightnessRedControl);
            BrightnessGreenControl = new SBrightness_Control(old.BrightnessGreenControl);
            BrightnessBlueControl = new SBrightness_Control(old.BrightnessBlueControl);
            ContrastRedControl = new SContrast_Control(old.ContrastRedControl);
            ContrastGreenControl = new SContrast_Control(old.ContrastGreenControl);
            ContrastBlueControl = new SContrast_Control(old.ContrastBlueControl);
            // The array is rebuilt from the new controls, replacing whatever the base copy left in
            // it, so _SProperties refers to this feature's own controls rather than old's.
            _SProperties = new SProperty[]{
                PRIRETIAModeControl,
                LUTControl,
                GammaRedControl,
                GammaGreenControl,
                GammaBlueControl,
                BrightnessRedControl,
                BrightnessGreenControl,
                BrightnessBlueControl,
                ContrastRedControl,
                ContrastGreenControl,
                ContrastBlueControl
            };
        }
    }
}
