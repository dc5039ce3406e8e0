/*
 * Defines two boolean settings, one for DC and one for AC, and a feature that owns one of each
 * under the "PowerXpress" group. Every class has three matching constructors. A fresh form shares
 * the caller's change and update Tracking objects and returns Secured current and default handles
 * through out parameters. A cousin form builds from an existing instance but still returns new
 * handles, and a copy form takes only an old instance. The feature builds its two controls with
 * the same form it was itself built with and lists both in Writeables, and both controls validate
 * through Value_bool.TryValidate.
 */
namespace VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Shared
{
    using System;
    using Foundation;

    /// <summary>
    /// Boolean DC setting whose Validate override defers entirely to Value_bool.TryValidate, so the
    /// accepted values are whatever that method allows.
    /// </summary>
    [Serializable]
    public sealed class AutoSwitching_Feature_DC_Control : Writeable<bool, Value_bool>
    {
        public static readonly string MyName = "AutoSwitching_Feature_DC_Control";

        /// <summary>
        /// The constructor body is empty, so the base constructor must assign both out handles; the
        /// caller receives them and can pass them further up, as the feature does.
        /// </summary>
        internal AutoSwitching_Feature_DC_Control(Tracking hasChanges, Tracking hasUpdated, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }

        /// <summary>
        /// Builds from an existing control while still producing fresh current and default handles
        /// for the caller.
        /// </summary>
        internal AutoSwitching_Feature_DC_Control(AutoSwitching_Feature_DC_Control cousin, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        {
        }

        /// <summary>
        /// Copy form that takes everything from the old control and returns no handles.
        /// </summary>
        internal AutoSwitching_Feature_DC_Control(AutoSwitching_Feature_DC_Control old) : base(old)
        {
        }

        protected override bool Validate(bool value)
        {
            return Value_bool.TryValidate(value);
        }
    }

    /// <summary>
    /// Same shape as the DC control; only MyName differs.
    /// </summary>
    [Serializable]
    public sealed class AutoSwitching_Feature_AC_Control : Writeable<bool, Value_bool>
    {
        public static readonly string MyName = "AutoSwitching_Feature_AC_Control";

        internal AutoSwitching_Feature_AC_Control(Tracking hasChanges, Tracking hasUpdated, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }

        internal AutoSwitching_Feature_AC_Control(AutoSwitching_Feature_AC_Control cousin, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        {
        }

        internal AutoSwitching_Feature_AC_Control(AutoSwitching_Feature_AC_Control old) : base(old)
        {
        }

        protected override bool Validate(bool value)
        {
            return Value_bool.TryValidate(value);
        }
    }

    [Serializable]
    public sealed class AutoSwitching_Feature : Feature
    {
        /// <summary>
        /// Name handed to the base in the fresh constructor. Its text differs from the class name,
        /// so lookups by name must use this string.
        /// </summary>
        public static readonly string MyName = "AutoSwitchingFeature";
        public readonly AutoSwitching_Feature_DC_Control AutoSwitchingToDCModeGPUOnDCControl;
        public readonly AutoSwitching_Feature_AC_Control AutoSwitchingToACModeGPUOnACControl;

        /// <summary>
        /// Only the fresh constructor passes this group name; the cousin and copy forms go through
        /// base(cousin) and base(old) instead.
        /// </summary>
        private static readonly string PX_GROUP_NAME = "PowerXpress";

        /// <summary>
        /// The base runs first and fills usability, then the DC control and then the AC control are
        /// built, both sharing the same two Tracking objects as the feature.
        /// </summary>
        internal AutoSwitching_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> autoSwitchingDCCurrentValue,
            out Secured<bool, Value_bool> autoSwitchingDCControlDefaultValue, out Secured<bool, Value_bool> autoSwitchingACCurrentValue, out Secured<bool, Value_bool> autoSwitchingACControlDefaultValue,
            ProfileControllingOptions profileOptions) : base(MyName, PX_GROUP_NAME, hasChanges, hasUpdated, out usability)
        {
            AutoSwitchingToDCModeGPUOnDCControl = new AutoSwitching_Feature_DC_Control(hasChanges, hasUpdated, out autoSwitchingDCCurrentValue, out autoSwitchingDCControlDefaultValue);
            AutoSwitchingToACModeGPUOnACControl = new AutoSwitching_Feature_AC_Control(hasChanges, hasUpdated, out autoSwitchingACCurrentValue, out autoSwitchingACControlDefaultValue);
            // Writeables lists DC first and AC second, and every constructor builds it in that
            // order.
            Writeables = new IWriteable[] { AutoSwitchingToDCModeGPUOnDCControl, AutoSwitchingToACModeGPUOnACControl };
            // Only this constructor stores profile options; the cousin and copy constructors do
            // not assign ProfileControlling_ here.
            ProfileControlling_ = profileOptions;
        }

        internal AutoSwitching_Feature(AutoSwitching_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> autoSwitchingDCCurrentValue,
            out Secured<bool, Value_bool> autoSwitchingDCDefaultValue, out Secured<bool, Value_bool> autoSwitchingACCurrentValue, out Secured<bool, Value_bool> autoSwitchingACDefaultValue) : base(cousin, out usability)
        {
            // Each control is rebuilt from the matching control of the cousin, so the four out
            // handles come from the control constructors, not from the feature's base.
            AutoSwitchingToDCModeGPUOnDCControl = new AutoSwitching_Feature_DC_Control(cousin.AutoSwitchingToDCModeGPUOnDCControl, out autoSwitchingDCCurrentValue, out autoSwitchingDCDefaultValue);
            AutoSwitchingToACModeGPUOnACControl = new AutoSwitching_Feature_AC_Control(cousin.AutoSwitchingToACModeGPUOnACControl, out autoSwitchingACCurrentValue, out autoSwitchingACDefaultValue);
            Writeables = new IWriteable[] { AutoSwitchingToDCModeGPUOnDCControl, AutoSwitchingToACModeGPUOnACControl };
        }

        internal AutoSwitching_Feature(AutoSwitching_Feature old) : base(old)
        {
            // Copies each control from the old feature's matching control and replaces Writeables
            // with the new instances.
            AutoSwitchingToDCModeGPUOnDCControl = new AutoSwitching_Feature_DC_Control(old.AutoSwitchingToDCModeGPUOnDCControl);
            AutoSwitchingToACModeGPUOnACControl = new AutoSwitching_Feature_AC_Control(old.AutoSwitchingToACModeGPUOnACControl);
            Writeables = new IWriteable[] { AutoSwitchingToDCModeGPUOnDCControl, AutoSwitchingToACModeGPUOnACControl };
        }
    }
}
