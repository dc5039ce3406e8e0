/*
 * Models a picture adjustment feature made of three integer controls for brightness, contrast and
 * saturation, each an SCVAdjustments_Control that checks values against its own bounds.
 * SAdjustments can be built from change and update flags, paired with a cousin instance, or copied
 * from an existing one. Each of these paths creates the three controls and then lists them in the
 * base property array in the same order.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared
{
    [Serializable]
    public sealed class SCVAdjustments_Control : SPropertySetting_int
    {
        public int CV_MAX_VALUE = -100;

        public int CV_MIN_VALUE = 100;

        public int Step = 1;

        public SCVAdjustments_Control(
            out _int_ C_, out _int_ D_,
            _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
            : base(out C_, out D_, hasChanges_, hasUpdated_, name_)
        { }
        /// <summary>
        /// Builds a control tied to cousin_ through the base class, returning its C_ and D_ values
        /// through the out parameters.
        /// </summary>
        public SCVAdjustments_Control(out _int_ C_, out _int_ D_, SCVAdjustments_Control cousin_)
            : base(out C_, out D_, cousin_)
        { }
        public SCVAdjustments_Control(SCVAdjustments_Control old)
            : base(old)
        { }

        /// <summary>
        /// Accepts Source only inside the inclusive range from CV_MIN_VALUE to CV_MAX_VALUE; for
        /// example, with a minimum of 0 and a maximum of 50, both 0 and 50 pass and 51 fails.
        /// </summary>
        protected override bool Validate(int Source)
        { return CV_MIN_VALUE <= Source && !(CV_MAX_VALUE < Source); }
    }

    [Serializable]
    public sealed class SAdjustments : SFeature
    {
        /// <summary>
        /// Only the flag-based constructor passes this name to the base class.
        /// </summary>
        private const string FeatureName = "Adjustments";

        public readonly SCVAdjustments_Control BrightnessControl;

        public readonly SCVAdjustments_Control ContrastControl;

        public readonly SCVAdjustments_Control SaturationControl;

        public SAdjustments(
            out _int_ brightness_C_, out _int_ brightness_D_,
            out _int_ contrast_C_, out _int_ contrast_D_,
            out _int_ saturation_C_, out _int_ saturation_D_,
            out _bool_ available_, out _bool_ supported_,
            _boolean_ hasChanges_, _boolean_ hasUpdated_)
            : base(SAdjustments.FeatureName, out available_, out supported_, hasChanges_, hasUpdated_)
        {
            BrightnessControl = new SCVAdjustments_Control(out brightness_C_, out brightness_D_, hasChanges_, hasUpdated_, "AdjustmentsBrightness");
            ContrastControl = new SCVAdjustments_Control(out contrast_C_, out contrast_D_, hasChanges_, hasUpdated_, "AdjustmentsContrast");
            SaturationControl = new SCVAdjustments_Control(out saturation_C_, out saturation_D_, hasChanges_, hasUpdated_, "AdjustmentsSaturation");

            // Registers the controls with the base in brightness, contrast, saturation order; the
            // other two constructors rebuild the array in this same order, so the property lists
            // of related instances match position by position.
            base._SProperties = new SProperty[]
                {
                    BrightnessControl, ContrastControl, SaturationControl
                };
        }
        public SAdjustments(out _int_ brightness_C_, out _int_ brightness_D_,
            out _int_ contrast_C_, out _int_ contrast_D_,
            out _int_ saturation_C_, out _int_ saturation_D_,
            out _bool_ available_, out _bool_ supported_, SAdjustments cousin_)
            : base(out available_, out supported_, cousin_)
        {
            // Each control is built from the matching control of cousin_, so cousin_ must be a
            // fully constructed, non-null instance.
            BrightnessControl  = new SCVAdjustments_Control(out brightness_C_, out brightness_D_, cousin_.BrightnessControl);
            ContrastControl  = new SCVAdjustments_Control(out contrast_C_, out contrast_D_, cousin_.ContrastControl);
            SaturationControl = new SCVAdjustments_Control(out saturation_C_, out saturation_D_, cousin_.SaturationControl);
            base._SProperties = new SProperty[]
                {
                    BrightnessControl, ContrastControl, SaturationControl
                };

        }
        public SAdjustments(SAdjustments old_)
            : base(old_)
        {
            // New control objects are created here instead of reusing those of old_, so the copy
            // and the original never share a control instance.
            BrightnessControl  = new SCVAdjustments_Control(old_.BrightnessControl);
            ContrastControl  = new SCVAdjustments_Control(old_.ContrastControl);
            SaturationControl  = new SCVAdjustments_Control(old_.SaturationControl);
            base._SProperties = new SProperty[]
                {
                    BrightnessControl, ContrastControl, SaturationControl
                };
        }
    }
}
