/*
 * Groups three image adjustment controls (brightness, contrast, saturation) under one feature
 * named "Adjustments". Each constructor builds the three controls and then fills Writeables with
 * them in the same order, so code reading Writeables sees the same three entries whatever path
 * built the feature. The first constructor creates fresh controls that share the caller's
 * hasChanges and hasUpdated trackers, and it returns each control's current and default value
 * handles through out parameters. The other two constructors build the controls from an existing
 * feature's controls.
 */
using VELVIVEX.CLI.Foundation;
using System;

namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared
{
    [Serializable]
    public sealed class Adjustments_Feature : Feature
    {
        /// <summary>
        /// Prefix for the control names, so the brightness control is named
        /// "AdjustmentsBrightness".
        /// </summary>
        public static readonly string MyName = "Adjustments";

        public readonly CVAdjustments_Control BrightnessControl;
        public readonly CVAdjustments_Control ContrastControl;
        public readonly CVAdjustments_Control SaturationControl;

        public Adjustments_Feature(Tracking hasChanges, Tracking hasUpdated,
                                    out Secured <Usability, Value_Usability> usability,
            out Secured<int, Value_int> brightness_CurrentValue, out Secured<int, Value_int> brightness_DefaultValue,
            out Secured<int, Value_int> contrast_CurrentValue, out Secured<int, Value_int> contrast_DefaultValue,
            out Secured<int, Value_int> saturation_CurrentValue, out Secured<int, Value_int> saturation_DefaultValue)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            // All three controls get the same hasChanges and hasUpdated objects that were passed
            // to the base, so the feature and its controls use one set of trackers.
            BrightnessControl = new CVAdjustments_Control(MyName + "Brightness", hasChanges, hasUpdated,
                out brightness_CurrentValue, out brightness_DefaultValue);
            ContrastControl = new CVAdjustments_Control(MyName + "Contrast", hasChanges, hasUpdated,
                out contrast_CurrentValue, out contrast_DefaultValue);
            SaturationControl = new CVAdjustments_Control(MyName + "Saturation", hasChanges, hasUpdated,
                out saturation_CurrentValue, out saturation_DefaultValue);

            // Writeables is assigned only after all three controls exist; building the array
            // earlier would store nulls, because the readonly fields are still unset.
            Writeables = new IWriteable[] {BrightnessControl, ContrastControl, SaturationControl};
        }

        public Adjustments_Feature (Adjustments_Feature cousin,
                                    out Secured <Usability, Value_Usability> usability,
            out Secured<int, Value_int> brightness_CurrentValue, out Secured<int, Value_int> brightness_DefaultValue,
            out Secured<int, Value_int> contrast_CurrentValue, out Secured<int, Value_int> contrast_DefaultValue,
            out Secured<int, Value_int> saturation_CurrentValue, out Secured<int, Value_int> saturation_DefaultValue) : base (cousin, out usability)
        {
            // Each control is built from the matching control of cousin and hands back its own
            // value handles through the out parameters.
            BrightnessControl = new CVAdjustments_Control(cousin.BrightnessControl, out brightness_CurrentValue, out brightness_DefaultValue);
            ContrastControl = new CVAdjustments_Control(cousin.ContrastControl, out contrast_CurrentValue, out contrast_DefaultValue);
            SaturationControl = new CVAdjustments_Control(cousin.SaturationControl, out saturation_CurrentValue, out saturation_DefaultValue);

            Writeables = new IWriteable[] { BrightnessControl, ContrastControl, SaturationControl };
        }

        public Adjustments_Feature(Adjustments_Feature old) : base(old)
        {
            // Unlike the cousin constructor, this one hands out no value handles.
            BrightnessControl = new CVAdjustments_Control(old.BrightnessControl);
            ContrastControl = new CVAdjustments_Control(old.ContrastControl);
            SaturationControl = new CVAdjustments_Control(old.SaturationControl);

            Writeables = new IWriteable[] { BrightnessControl, ContrastControl, SaturationControl };
        }
    }
}
