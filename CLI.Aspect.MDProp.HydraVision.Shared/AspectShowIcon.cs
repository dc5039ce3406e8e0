/*
 * Represents a boolean setting through a Writeable control and an owning Feature. The feature's
 * constructor first calls its base for the usability holder, then makes its single control on the
 * same two Tracking objects and passes that control's current and default holders out to the
 * caller. Copies are built layer by layer from an existing feature.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.MDProp.HydraVision.Shared
{
    [System.Serializable]
    public sealed partial class ShowIcon_Control : Writeable<bool, Value_bool>
    {
        /// <summary>
        /// Adds nothing beyond the base call, which receives the static MyName set below.
        /// </summary>
        internal ShowIcon_Control(Tracking hasChanges,
                                          Tracking hasUpdated,
                                      out Secured<bool, Value_bool> currentValue,
                                      out Secured<bool, Value_bool> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }

        internal ShowIcon_Control(ShowIcon_Control old)
            : base(old)
        {
        }

        protected override bool Validate(bool value) { return Value_bool.TryValidate(value); }

        /// <summary>
        /// C# runs this once, before the first instance is made, so the name is in place for the
        /// base call.
        /// </summary>
        static ShowIcon_Control()
        {
            MyName = "ShowIcon_Control";
        }
    }

    [System.Serializable]
    public sealed partial class ShowIcon_Feature : Feature
    {
        internal ShowIcon_Feature(Tracking hasChanges,
                                         Tracking hasUpdated,
                                  out Secured<Usability, Value_Usability> usability,
                                  out Secured<bool, Value_bool> currentValue,
                                  out Secured<bool, Value_bool> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            Control = new ShowIcon_Control(hasChanges,
                                           hasUpdated,
                                           out currentValue,
                                           out defaultValue);

            // Writeables lists only the control.
            Writeables = new IWriteable[] { Control };
        }

        internal ShowIcon_Feature(ShowIcon_Feature old)
            : base(old)
        {
            Control = new ShowIcon_Control(old.Control);
            Writeables = new IWriteable[] { Control };
        }

        static ShowIcon_Feature()
        {
            MyName = "ShowIcon_Feature";
        }
    }
}
