/*
 * Models an integer setting in two layers: a control holding the value and a feature that owns
 * that one control. Building the feature runs its base for the usability holder, then creates the
 * control on the same change and update trackers. The control's base hands the current and default
 * value holders back out through the feature's out parameters, and the copy constructors rebuild
 * both layers from an existing pair.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.MDProp.HydraVision.Shared
{
    [System.Serializable]
    public sealed partial class DeskCount_Control : Writeable<int, Value_int>
    {
        /// <summary>
        /// The body is empty, so the base must assign both out holders, as C# requires before the
        /// constructor returns.
        /// </summary>
        internal DeskCount_Control(Tracking hasChanges,
                                           Tracking hasUpdated,
                                       out Secured<int, Value_int> currentValue,
                                       out Secured<int, Value_int> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }

        internal DeskCount_Control(DeskCount_Control old)
            : base(old)
        {
        }

        /// <summary>
        /// An int is accepted only when Value_int.TryValidate accepts it; no other bound is added
        /// here.
        /// </summary>
        protected override bool Validate(int value) { return Value_int.TryValidate(value); }

        static DeskCount_Control()
        {
            MyName = "DeskCount_Control";
        }
    }

    [System.Serializable]
    public sealed partial class DeskCount_Feature : Feature
    {
        internal DeskCount_Feature(Tracking hasChanges,
                                          Tracking hasUpdated,
                                   out Secured<Usability, Value_Usability> usability,
                                   out Secured<int, Value_int> currentValue,
                                   out Secured<int, Value_int> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            Control = new DeskCount_Control(hasChanges,
                                            hasUpdated,
                                            out currentValue,
                                            out defaultValue);

            Writeables = new IWriteable[] { Control };
        }

        internal DeskCount_Feature(DeskCount_Feature old)
            : base(old)
        {
            Control = new DeskCount_Control(old.Control);
            Writeables = new IWriteable[] { Control };
        }

        static DeskCount_Feature()
        {
            MyName = "DeskCount_Feature";
        }
    }
}
