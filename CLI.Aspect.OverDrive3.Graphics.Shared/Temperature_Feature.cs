/*
 * Exposes a read-only integer temperature: Temperature_Control derives from Immutable and is
 * tracked only by hasUpdated, and Temperature_Feature holds it as its single immutable. Both
 * classes use their own fixed names, so no name is passed in. The fresh and cousin constructors
 * hand the caller the Secured holder through currentValue_Temperature, and the copy constructor
 * builds the control from the old one.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.OverDrive3.Graphics.Shared
{
    [Serializable]
    public sealed class Temperature_Control : Immutable<int, Value_int>
    {
        public static readonly string MyName = "Temperature_Control";

        internal Temperature_Control(Tracking hasUpdated
                , out Secured<int, Value_int> currentValue
        ) : base(MyName, hasUpdated, out currentValue) { }

        internal Temperature_Control(Temperature_Control cousin
            , out Secured<int, Value_int> currentValue
        ) : base(cousin, out currentValue) { }

        internal Temperature_Control(Temperature_Control old) : base(old) { }
    }

    [Serializable]
    public sealed class Temperature_Feature : Feature
    {
        /// <summary>
        /// Unlike Available_Feature and Clock_Feature, the feature name is fixed here rather than
        /// passed in by the caller.
        /// </summary>
        public static readonly string MyName = "Temperature_Feature";

        public readonly Temperature_Control Control;

        internal Temperature_Feature(Tracking hasUpdated
            , out Secured<Usability, Value_Usability> usability
            , out Secured<int, Value_int> currentValue_Temperature
        ) : base(MyName, hasUpdated, out usability)
        {
            Control = new Temperature_Control(hasUpdated, out currentValue_Temperature);
            // Control becomes the feature's only immutable, and each constructor repeats this step
            // after building it.
            base.Immutables = new IImmutable[] { Control };
        }

        internal Temperature_Feature(Temperature_Feature cousin
            , out Secured<Usability, Value_Usability> usability
            , out Secured<int, Value_int> currentValue_Temperature
        ) : base(cousin, out usability)
        {
            Control = new Temperature_Control(cousin.Control, out currentValue_Temperature);
            base.Immutables = new IImmutable[] { Control };
        }

        internal Temperature_Feature(Temperature_Feature old) : base(old)
        {
            Control = new Temperature_Control(old.Control);
            base.Immutables = new IImmutable[] { Control };
        }
    }
}
