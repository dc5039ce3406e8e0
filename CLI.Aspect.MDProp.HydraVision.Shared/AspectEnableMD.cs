/*
 * Describes a boolean setting as a control plus the feature that owns it. When the feature is
 * constructed, it gets its usability holder from its base, then creates its only control with the
 * same two trackers and returns that control's current and default value holders to the caller.
 * Copying follows the same order, feature then control.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.MDProp.HydraVision.Shared
{
    [System.Serializable]
    public sealed partial class EnableMD_Control : Writeable<bool, Value_bool>
    {
        internal EnableMD_Control(Tracking hasChanges,
                                          Tracking hasUpdated,
                                      out Secured<bool, Value_bool> currentValue,
                                      out Secured<bool, Value_bool> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }

        internal EnableMD_Control(EnableMD_Control old)
            : base(old)
        {
        }

        protected override bool Validate(bool value) { return Value_bool.TryValidate(value); }

        /// <summary>
        /// A static constructor runs before the first instance is made, so MyName already holds
        /// this text when an instance constructor passes it to the base.
        /// </summary>
        static EnableMD_Control()
        {
            MyName = "EnableMD_Control";
        }
    }

    [System.Serializable]
    public sealed partial class EnableMD_Feature : Feature
    {
        internal EnableMD_Feature(Tracking hasChanges,
                                         Tracking hasUpdated,
                                  out Secured<Usability, Value_Usability> usability,
                                  out Secured<bool, Value_bool> currentValue,
                                  out Secured<bool, Value_bool> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            Control = new EnableMD_Control(hasChanges,
                                           hasUpdated,
                                           out currentValue,
                                           out defaultValue);

            // Writeables holds just the one control, so anything iterating it sees a single entry.
            Writeables = new IWriteable[] { Control };
        }

        internal EnableMD_Feature(EnableMD_Feature old)
            : base(old)
        {
            Control = new EnableMD_Control(old.Control);
            Writeables = new IWriteable[] { Control };
        }

        static EnableMD_Feature()
        {
            MyName = "EnableMD_Feature";
        }
    }
}
