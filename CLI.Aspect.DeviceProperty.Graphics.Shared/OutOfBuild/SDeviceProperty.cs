/*
 * Holds the graphics device properties of one aspect: a device description plus two features,
 * colour correction and LCD overdrive, which are also collected into the inherited Features array
 * in that order. Each constructor chains to SAspect first, then sets the description and both
 * features, and fills Features last. The first two constructors pass back, through out parameters,
 * the Secured and Tracking values that the base and feature constructors assign, so the caller can
 * hold each setting's current, default, limit, step and usability value. The second builds from a
 * cousin instance, and the third rebuilds every member from an existing instance.
 */
using System;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared
{
    /// <summary>
    /// The attribute lets serializers that honour it include instances. SerializableAttribute is
    /// not inherited, so each concrete subclass needs its own attribute to be serializable too.
    /// </summary>
    [Serializable]
    public abstract class SDeviceProperty : SAspect
    {
        #region -- Properties --
        /// <summary>
        /// Readonly, so it can be set only inside these constructors and stays fixed afterwards.
        /// </summary>
        public readonly DeviceInfo  DeviceInfo;

        /// <summary>
        /// Also stored at index 0 of Features by every constructor.
        /// </summary>
        public readonly ColourCorrection_Feature ColourCorrection;
        /// <summary>
        /// Also stored at index 1 of Features by every constructor.
        /// </summary>
        public readonly LcdOverdrive_Feature LcdOverdrive;
        #endregion

        /// <summary>
        /// Builds a fresh instance from a DeviceInfo. The base call runs first and assigns
        /// usabilityAspect, hasChanges, hasUpdated and supportProfile. Only after that can
        /// hasChanges and hasUpdated be passed by value into both feature constructors, because C#
        /// forbids reading an out parameter before it is definitely assigned. Each remaining out
        /// parameter is assigned by the feature constructor that receives it.
        /// </summary>
        public SDeviceProperty(
            String AspectName,
            IAspect iAspect,
            out Secured<Usability, Value_Usability> usabilityAspect,
            DeviceInfo info,
            out Secured<int, Value_int> hue_CurrentValue,
            out Secured<int, Value_int> hue_DefaultValue,
            out Secured<int, Value_int> hue_MaxValue,
            out Secured<int, Value_int> hue_MinValue,
            out Secured<int, Value_int> hue_Step,
            out Secured<bool, Value_bool> hue_Adjustable,
            out Secured<int, Value_int> saturation_CurrentValue,
            out Secured<int, Value_int> saturation_DefaultValue,
            out Secured<int, Value_int> saturation_MaxValue,
            out Secured<int, Value_int> saturation_MinValue,
            out Secured<int, Value_int> saturation_Step,
            out Secured<bool, Value_bool> saturation_Adjustable,
            out Secured<int, Value_int> temperature_CurrentValue,
            out Secured<int, Value_int> temperature_DefaultValue,
            out Secured<int, Value_int> temperature_MaxValue,
            out Secured<int, Value_int> temperature_MinValue,
            out Secured<int, Value_int> temperature_Step,
            out Secured<bool, Value_bool> temperature_Adjustable,
            out Secured<Usability, Value_Usability> usabilityColourCorrection,
            out Secured<bool, Value_bool> lcdoEnabled_CurrentValue_,
            out Secured<bool, Value_bool> lcdoEnabled_DefaultValue_,
            out Secured<int, Value_int> lcdoCalibration_CurrentValue_,
            out Secured<int, Value_int> lcdoCalibration_DefaultValue_,
            out Secured<int, Value_int> lcdoCalibration_MaxValue_,
            out Secured<int, Value_int> lcdoCalibration_MinValue_,
            out Secured<int, Value_int> lcdoCalibration_Step_,
            out Secured<Usability, Value_Usability> usabilityLcdOverdrive_,
            out Tracking hasChanges,
            out Tracking hasUpdated,
            out Secured<bool, Value_bool> supportProfile)
            : base(AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, out supportProfile)
        {
            // Stores a newly constructed DeviceInfo built from info, not the caller's own object.
            this.DeviceInfo = new DeviceInfo(info);

            // Colour correction assigns eighteen setting handles, six per channel (current,
            // default, max, min, step, adjustable) for hue, saturation and temperature, plus its
            // usability, and receives the same hasChanges and hasUpdated values the base assigned.
            this.ColourCorrection = new ColourCorrection_Feature(AspectName,
                                                                 out hue_CurrentValue,
                                                                 out hue_DefaultValue,
                                                                 out hue_MaxValue,
                                                                 out hue_MinValue,
                                                                 out hue_Step,
                                                                 out hue_Adjustable,
                                                                 out saturation_CurrentValue,
                                                                 out saturation_DefaultValue,
                                                                 out saturation_MaxValue,
                                                                 out saturation_MinValue,
                                                                 out saturation_Step,
                                                                 out saturation_Adjustable,
                                                                 out temperature_CurrentValue,
                                                                 out temperature_DefaultValue,
                                                                 out temperature_MaxValue,
                                                                 out temperature_MinValue,
                                                                 out temperature_Step,
                                                                 out temperature_Adjustable,
                                                                 out usabilityColourCorrection,
                                                                 hasChanges,
                                                                 hasUpdated);
            // LCD overdrive assigns seven setting handles: enabled current and default, and
            // calibration current, default, max, min and step. It also assigns its usability and
            // receives the same two Tracking values.
            this.LcdOverdrive = new LcdOverdrive_Feature(AspectName,
                                                         out lcdoEnabled_CurrentValue_,
                                                         out lcdoEnabled_DefaultValue_,
                                                         out lcdoCalibration_CurrentValue_,
                                                         out lcdoCalibration_DefaultValue_,
                                                         out lcdoCalibration_MaxValue_,
                                                         out lcdoCalibration_MinValue_,
                                                         out lcdoCalibration_Step_,
                                                         out usabilityLcdOverdrive_,
                                                         hasChanges,
                                                         hasUpdated);
            // Built last so the array holds the instances just stored in the fields. Moving it
            // above their assignment would put the fields' unassigned values into it instead.
            this.Features = new Feature[2] { ColourCorrection, LcdOverdrive };
        }

        /// <summary>
        /// Builds an instance tied to cousin, which the base constructor also receives. Unlike the
        /// first constructor, neither feature constructor gets AspectName or the Tracking values;
        /// each gets cousin's matching feature instead. cousin must be non-null, because its
        /// members are read here with no check.
        /// </summary>
        public SDeviceProperty(
            String AspectName,
            IAspect iAspect,
            out Secured<Usability, Value_Usability> usabilityAspect,
            out Secured<int, Value_int> hue_CurrentValue,
            out Secured<int, Value_int> hue_DefaultValue,
            out Secured<int, Value_int> hue_MaxValue,
            out Secured<int, Value_int> hue_MinValue,
            out Secured<int, Value_int> hue_Step,
            out Secured<bool, Value_bool> hue_Adjustable,
            out Secured<int, Value_int> saturation_CurrentValue,
            out Secured<int, Value_int> saturation_DefaultValue,
            out Secured<int, Value_int> saturation_MaxValue,
            out Secured<int, Value_int> saturation_MinValue,
            out Secured<int, Value_int> saturation_Step,
            out Secured<bool, Value_bool> saturation_Adjustable,
            out Secured<int, Value_int> temperature_CurrentValue,
            out Secured<int, Value_int> temperature_DefaultValue,
            out Secured<int, Value_int> temperature_MaxValue,
            out Secured<int, Value_int> temperature_MinValue,
            out Secured<int, Value_int> temperature_Step,
            out Secured<bool, Value_bool> temperature_Adjustable,
            out Secured<Usability, Value_Usability> usabilityColourCorrection,
            out Secured<bool, Value_bool> lcdoEnabled_CurrentValue_,
            out Secured<bool, Value_bool> lcdoEnabled_DefaultValue_,
            out Secured<int, Value_int> lcdoCalibration_CurrentValue_,
            out Secured<int, Value_int> lcdoCalibration_DefaultValue_,
            out Secured<int, Value_int> lcdoCalibration_MaxValue_,
            out Secured<int, Value_int> lcdoCalibration_MinValue_,
            out Secured<int, Value_int> lcdoCalibration_Step_,
            out Secured<Usability, Value_Usability> usabilityLcdOverdrive_,
            out Tracking hasChanges,
            out Tracking hasUpdated,
            out Secured<bool, Value_bool> supportProfile,
            SDeviceProperty cousin)
            : base(AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, out supportProfile, cousin)
        {
            // Takes cousin's DeviceInfo as is; unlike the other two constructors, no new
            // DeviceInfo is constructed here.
            this.DeviceInfo = cousin.DeviceInfo;

            // Passes cousin's colour correction feature in place of AspectName and the Tracking
            // values. The same nineteen out parameters, eighteen channel handles plus usability,
            // are still assigned by this call.
            this.ColourCorrection = new ColourCorrection_Feature(out hue_CurrentValue,
                                                                 out hue_DefaultValue,
                                                                 out hue_MaxValue,
                                                                 out hue_MinValue,
                                                                 out hue_Step,
                                                                 out hue_Adjustable,
                                                                 out saturation_CurrentValue,
                                                                 out saturation_DefaultValue,
                                                                 out saturation_MaxValue,
                                                                 out saturation_MinValue,
                                                                 out saturation_Step,
                                                                 out saturation_Adjustable,
                                                                 out temperature_CurrentValue,
                                                                 out temperature_DefaultValue,
                                                                 out temperature_MaxValue,
                                                                 out temperature_MinValue,
                                                                 out temperature_Step,
                                                                 out temperature_Adjustable,
                                                                 out usabilityColourCorrection,
                                                                 cousin.ColourCorrection);
            // Passes cousin's LCD overdrive feature in place of AspectName and the Tracking
            // values. This call still assigns the same eight out parameters, seven setting handles
            // plus usability.
            this.LcdOverdrive = new LcdOverdrive_Feature(out lcdoEnabled_CurrentValue_,
                                                         out lcdoEnabled_DefaultValue_,
                                                         out lcdoCalibration_CurrentValue_,
                                                         out lcdoCalibration_DefaultValue_,
                                                         out lcdoCalibration_MaxValue_,
                                                         out lcdoCalibration_MinValue_,
                                                         out lcdoCalibration_Step_,
                                                         out usabilityLcdOverdrive_,
                                                         cousin.LcdOverdrive);
            // Same order as in the other constructors, so index 0 is always colour correction and
            // index 1 LCD overdrive.
            this.Features = new Feature[2] { ColourCorrection, LcdOverdrive };
        }

        /// <summary>
        /// Rebuilds an instance from old_ with no out parameters. Each member is constructed anew
        /// from old_'s counterpart, so the result holds its own DeviceInfo and feature objects
        /// rather than old_'s. old_ must be non-null, because its members are read with no check.
        /// </summary>
        public SDeviceProperty(SDeviceProperty old_)
            : base(old_)
        {
            this.DeviceInfo = new DeviceInfo(old_.DeviceInfo);
            this.ColourCorrection = new ColourCorrection_Feature(old_.ColourCorrection);
            this.LcdOverdrive = new LcdOverdrive_Feature(old_.LcdOverdrive);
            // Filled from this instance's newly built features, not taken from old_.Features, so
            // the array matches this instance's fields.
            this.Features = new Feature[2] { ColourCorrection, LcdOverdrive };
        }
    }
}
