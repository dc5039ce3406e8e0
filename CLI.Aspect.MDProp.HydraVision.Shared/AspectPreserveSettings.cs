/*
 * Sets up a boolean setting as a control and a feature holding it. The feature constructor gets
 * its usability holder from its base, builds the control on the shared change and update trackers,
 * and passes the control's current and default holders out to the caller. Copy constructors clone
 * the feature and then its control.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.MDProp.HydraVision.Shared
{
    [System.Serializable]
    public sealed partial class PreserveSettings_Control : Writeable<bool, Value_bool>
    {
        internal PreserveSettings_Control(Tracking hasChanges,
                                                  Tracking hasUpdated,
                                              out Secured<bool, Value_bool> currentValue,
                                              out Secured<bool, Value_bool> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }

        internal PreserveSettings_Control(PreserveSettings_Control old)
            : base(old)
        {
        }

        /// <summary>
        /// Defers the check entirely to Value_bool.TryValidate.
        /// </summary>
        protected override bool Validate(bool value) { return Value_bool.TryValidate(value); }

        static PreserveSettings_Control()
        {
            MyName = "PreserveSettings_Control";
        }
    }

    [System.Serializable]
    public sealed partial class PreserveSettings_Feature : Feature
    {
        internal PreserveSettings_Feature(Tracking hasChanges,
                                                 Tracking hasUpdated,
                                          out Secured<Usability, Value_Usability> usability,
                                          out Secured<bool, Value_bool> currentValue,
                                          out Secured<bool, Value_bool> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            // This call is what assigns currentValue and defaultValue; C# requires every out
            // parameter to be set before the constructor returns, and nothing else in this body
            // sets them.
            Control = new PreserveSettings_Control(hasChanges,
                                                   hasUpdated,
                                                   out currentValue,
                                                   out defaultValue);

            Writeables = new IWriteable[] { Control };
        }

        internal PreserveSettings_Feature(PreserveSettings_Feature old)
            : base(old)
        {
            Control = new PreserveSettings_Control(old.Control);
            // The copy gets its own one-element array rather than sharing the old feature's.
            Writeables = new IWriteable[] { Control };
        }

        static PreserveSettings_Feature()
        {
            MyName = "PreserveSettings_Feature";
        }
    }
}
