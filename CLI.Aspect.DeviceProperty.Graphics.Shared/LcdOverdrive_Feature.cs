/*
 * Models an LCD overdrive setting as a feature with two controls: an on/off flag and an integer
 * calibration value that must fall between a device minimum and maximum. Each class has three
 * constructors. The fresh one creates new Secured values tied to the caller's Tracking objects.
 * The cousin one reuses another instance's Secured values. The copy one builds new Secured
 * wrappers from an old instance's. The fresh and cousin constructors hand the Secured values back
 * through out parameters, so the caller can read and write them directly. The interface lets
 * device info expose the feature.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.NamingRules", "SA1309:FieldNamesMustNotBeginWithUnderscore", Justification = "Reviewed. Suppression is OK here.")]
    [Serializable]
    public sealed class LcdOverdriveCalibration_Control : Writeable<int, Value_int>
    {
        /// <summary>
        /// Upper bound used by Validate. The fresh constructor starts it at 100, and the caller can
        /// change it later through the out handle.
        /// </summary>
        private Secured<int, Value_int> _device_MAX_VALUE;
        private Secured<int, Value_int> _device_MIN_VALUE;
        private Secured<int, Value_int> _step;

        /// <summary>
        /// Unwraps twice: Secured.Value yields a Value_int, whose Value is the plain int.
        /// </summary>
        public int Device_MAX_VALUE => _device_MAX_VALUE.Value.Value;

        public int Device_MIN_VALUE => _device_MIN_VALUE.Value.Value;

        public int Step => _step.Value.Value;

        /// <summary>
        /// The base creates the current and default values. This constructor then creates the
        /// bounds and step with hasChanges_ only, not hasUpdated_. Their starting values are max
        /// 100, min -100 and step 1.
        /// </summary>
        public LcdOverdriveCalibration_Control(
            string name_,
            Tracking hasChanges_,
            Tracking hasUpdated_,
            out Secured<int, Value_int> CurrentValue_,
            out Secured<int, Value_int> DefaultValue_,
            out Secured<int, Value_int> deviceMaxValue_,
            out Secured<int, Value_int> deviceMinValue_,
            out Secured<int, Value_int> step_
        ) : base(
            name: name_,
            hasChanges: hasChanges_,
            hasUpdated: hasUpdated_,
            currentValue: out CurrentValue_,
            defaultValue: out DefaultValue_)
        {
            // The chained assignment puts one instance in both the field and the out parameter. A
            // value the caller sets through deviceMaxValue_ is therefore what Validate reads.
            _device_MAX_VALUE = deviceMaxValue_ = new Secured<int, Value_int>(hasChanges_);
            _device_MAX_VALUE.SetValue(100);

            _device_MIN_VALUE = deviceMinValue_ = new Secured<int, Value_int>(hasChanges_);
            _device_MIN_VALUE.SetValue(-100);

            _step = step_ = new Secured<int, Value_int>(hasChanges_);
            _step.SetValue(1);
        }

        /// <summary>
        /// Shares the cousin's bound and step instances rather than creating new ones. A bound
        /// changed through either control is then seen by both.
        /// </summary>
        public LcdOverdriveCalibration_Control(
            LcdOverdriveCalibration_Control cousin_,
            out Secured<int, Value_int> CurrentValue_,
            out Secured<int, Value_int> DefaultValue_,
            out Secured<int, Value_int> deviceMaxValue_,
            out Secured<int, Value_int> deviceMinValue_,
            out Secured<int, Value_int> step_
        ) : base(cousin_, out CurrentValue_, out DefaultValue_)
        {
            _device_MAX_VALUE = deviceMaxValue_ = cousin_._device_MAX_VALUE;
            _device_MIN_VALUE = deviceMinValue_ = cousin_._device_MIN_VALUE;
            _step = step_ = cousin_._step;
        }

        /// <summary>
        /// Builds new Secured objects from the old control's. No out handles are returned, so
        /// bounds change only through this control.
        /// </summary>
        public LcdOverdriveCalibration_Control(
            LcdOverdriveCalibration_Control old_) : base(old_)
        {
            _device_MAX_VALUE = new Secured<int, Value_int>(old_._device_MAX_VALUE);
            _device_MIN_VALUE = new Secured<int, Value_int>(old_._device_MIN_VALUE);
            _step = new Secured<int, Value_int>(old_._step);
        }

        /// <summary>
        /// Inclusive range check. With the starting bounds, -100, 0 and 100 pass, while -101 and
        /// 101 fail. Step is not checked here.
        /// </summary>
        protected override bool Validate(int Source_)
        {
            return Device_MIN_VALUE <= Source_ &&
                   !(Source_ > Device_MAX_VALUE);
        }
    }

    [Serializable]
    public sealed class LcdOverdriveEnabled_Control : Writeable<bool, Value_bool>
    {
        /// <summary>
        /// The flag control has no bounds of its own. Every constructor only forwards to the base.
        /// </summary>
        public LcdOverdriveEnabled_Control(
            String name_,
            Tracking hasChanges_,
            Tracking hasUpdated_,
            out Secured<bool, Value_bool> currentValue_,
            out Secured<bool, Value_bool> defaultValue_) : base(
            name: name_,
            hasChanges: hasChanges_,
            hasUpdated: hasUpdated_,
            currentValue: out currentValue_,
            defaultValue: out defaultValue_)
        {
        }

        public LcdOverdriveEnabled_Control(
            LcdOverdriveEnabled_Control cousin_,
            out Secured<bool, Value_bool> currentValue_,
            out Secured<bool, Value_bool> defaultValue_) : base(cousin_, out currentValue_, out defaultValue_)
        {
        }

        public LcdOverdriveEnabled_Control(
            LcdOverdriveEnabled_Control old_) : base(old_)
        {
        }

        /// <summary>
        /// Checking is left entirely to Value_bool.TryValidate.
        /// </summary>
        protected override bool Validate(bool value_) => Value_bool.TryValidate(value_);
    }

    [Serializable]
    public sealed class LcdOverdrive_Feature : Feature
    {
        /// <summary>
        /// Appended to the aspect name to form the feature name. For example, an AspectName of
        /// "Gpu" gives "GpuLcdOverdrive".
        /// </summary>
        public static readonly string MyName = "LcdOverdrive";

        public readonly LcdOverdriveEnabled_Control EnabledControl;

        public readonly LcdOverdriveCalibration_Control CalibrationControl;

        /// <summary>
        /// Both controls receive this feature's hasChanges and hasUpdated, so changes to either
        /// control report through the same Tracking objects.
        /// </summary>
        public LcdOverdrive_Feature(
            string AspectName,
            ProfileControllingOptions profileControlling,
            out Secured<bool, Value_bool> enabled_CurrentValue,
            out Secured<bool, Value_bool> enabled_DefaultValue,
            out Secured<int, Value_int> calibration_CurrentValue,
            out Secured<int, Value_int> calibration_DefaultValue,
            out Secured<int, Value_int> calibration_MaxValue,
            out Secured<int, Value_int> calibration_MinValue,
            out Secured<int, Value_int> calibration_Step,
            out Secured<Usability, Value_Usability> usability,
            Tracking hasChanges,
            Tracking hasUpdated) : base(name: AspectName + LcdOverdrive_Feature.MyName, hasChanges: hasChanges, hasUpdated: hasUpdated, usability: out usability)
        {
            EnabledControl = new LcdOverdriveEnabled_Control(
                name_: "EnabledControl",
                hasChanges_: hasChanges,
                hasUpdated_: hasUpdated,
                currentValue_: out enabled_CurrentValue,
                defaultValue_: out enabled_DefaultValue);

            CalibrationControl = new LcdOverdriveCalibration_Control(
                name_: "CalibrationControl",
                hasChanges_: hasChanges,
                hasUpdated_: hasUpdated,
                CurrentValue_: out calibration_CurrentValue,
                DefaultValue_: out calibration_DefaultValue,
                deviceMaxValue_: out calibration_MaxValue,
                deviceMinValue_: out calibration_MinValue,
                step_: out calibration_Step);

            // Lists the controls in a fixed order: enabled first, then calibration.
            Writeables = new IWriteable[]
            {
                EnabledControl,
                CalibrationControl
            };

            // Set after the controls are built. It is not passed to either control.
            ProfileControlling_ = profileControlling;
        }

        /// <summary>
        /// The name and tracking come from the cousin through the base. Each control is built from
        /// the cousin's matching control, so the two features share Secured values. The profile
        /// options come from the parameter, not from the cousin.
        /// </summary>
        public LcdOverdrive_Feature(
            ProfileControllingOptions profileControlling,
            out Secured<bool, Value_bool> enabled_CurrentValue,
            out Secured<bool, Value_bool> enabled_DefaultValue,
            out Secured<int, Value_int> calibration_CurrentValue,
            out Secured<int, Value_int> calibration_DefaultValue,
            out Secured<int, Value_int> calibration_MaxValue,
            out Secured<int, Value_int> calibration_MinValue,
            out Secured<int, Value_int> calibration_Step,
            out Secured<Usability, Value_Usability> usability,
            LcdOverdrive_Feature cousin) : base(
                cousin: cousin,
                usability: out usability)
        {
            EnabledControl = new LcdOverdriveEnabled_Control(
                cousin_: cousin.EnabledControl,
                currentValue_: out enabled_CurrentValue,
                defaultValue_: out enabled_DefaultValue);

            CalibrationControl = new LcdOverdriveCalibration_Control(
                cousin_: cousin.CalibrationControl,
                CurrentValue_: out calibration_CurrentValue,
                DefaultValue_: out calibration_DefaultValue,
                deviceMaxValue_: out calibration_MaxValue,
                deviceMinValue_: out calibration_MinValue,
                step_: out calibration_Step);

            Writeables = new IWriteable[]
            {
                EnabledControl,
                CalibrationControl
            };

            ProfileControlling_ = profileControlling;
        }

        /// <summary>
        /// Builds the controls through their copy constructors, which take no out parameters, so
        /// the caller gets no handles to the new values.
        /// </summary>
        public LcdOverdrive_Feature(
            LcdOverdrive_Feature old) : base(old)
        {
            EnabledControl = new LcdOverdriveEnabled_Control(old.EnabledControl);
            CalibrationControl = new LcdOverdriveCalibration_Control(old.CalibrationControl);

            // Rebuilt here so that Writeables refers to this instance's new controls rather than
            // the old ones.
            Writeables = new IWriteable[]
            {
                EnabledControl,
                CalibrationControl
            };
        }
    }

    /// <summary>
    /// Implemented by device info types that offer LCD overdrive.
    /// </summary>
    public interface ISLcdOverdrive : IDeviceInfo
    {
        LcdOverdrive_Feature GetLcdOverdrive { get; }
    }
}
