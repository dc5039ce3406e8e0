/*
 * Defines a boolean setting as a Writeable control wrapped by a Feature. The feature constructor
 * hands the same two Tracking objects to its base and to the new control, and forwards the
 * control's current and default value holders to its caller as out parameters. The copy path
 * builds a new feature, then a new control from the old one.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.MDProp.HydraVision.Shared
{
    [System.Serializable]
    public sealed partial class Mousewheel_Control : Writeable<bool, Value_bool>
    {
        internal Mousewheel_Control(Tracking hasChanges,
                                            Tracking hasUpdated,
                                        out Secured<bool, Value_bool> currentValue,
                                        out Secured<bool, Value_bool> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }

        internal Mousewheel_Control(Mousewheel_Control old)
            : base(old)
        {
        }

        /// <summary>
        /// Validation is left wholly to Value_bool.TryValidate.
        /// </summary>
        protected override bool Validate(bool value) { return Value_bool.TryValidate(value); }

        /// <summary>
        /// Sets MyName before any instance exists.
        /// </summary>
        static Mousewheel_Control()
        {
            MyName = "Mousewheel_Control";
        }
    }

    [System.Serializable]
    public sealed partial class Mousewheel_Feature : Feature
    {
        internal Mousewheel_Feature(Tracking hasChanges,
                                           Tracking hasUpdated,
                                    out Secured<Usability, Value_Usability> usability,
                                    out Secured<bool, Value_bool> currentValue,
                                    out Secured<bool, Value_bool> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            Control = new Mousewheel_Control(hasChanges,
                                             hasUpdated,
                                             out currentValue,
                                             out defaultValue);

            Writeables = new IWriteable[] { Control };
        }

        internal Mousewheel_Feature(Mousewheel_Feature old)
            : base(old)
        {
            // A new control and a fresh one-element Writeables array are made, so the copy does
            // not reuse the old feature's control or array.
            Control = new Mousewheel_Control(old.Control);
            Writeables = new IWriteable[] { Control };
        }

        static Mousewheel_Feature()
        {
            MyName = "Mousewheel_Feature";
        }
    }
}
