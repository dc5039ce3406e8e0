/*
 * Wraps a read-only boolean in a feature: Available_Control derives from Immutable and is tracked
 * only by hasUpdated, and Available_Feature holds it as its single immutable. Each class has three
 * constructor forms: fresh, from a cousin, and from an old instance. Every feature constructor
 * builds the matching control form, then registers it in base.Immutables. Callers reach the
 * boolean's Secured holder only through the out parameter.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.OverDrive3.Graphics.Shared
{
    [Serializable]
    public sealed class Available_Control : Immutable<bool, Value_bool>
    {
        /// <summary>
        /// A fixed name given to the base, so every control uses this name rather than the name
        /// passed to the feature.
        /// </summary>
        public static readonly string MyName = "Available_Control";

        internal Available_Control(Tracking hasUpdated
                , out Secured<bool, Value_bool> currentValue
        ) : base(MyName, hasUpdated, out currentValue) { }

        internal Available_Control(Available_Control cousin
            , out Secured<bool, Value_bool> currentValue
        ) : base(cousin, out currentValue) { }

        internal Available_Control(Available_Control old) : base(old) { }
    }

    [Serializable]
    public sealed class Available_Feature : Feature
    {
        public readonly Available_Control Control;

        internal Available_Feature(Tracking hasUpdated
            , out Secured<Usability, Value_Usability> usability
            , out Secured<bool, Value_bool> currentValue
            , string MyName
        ) : base(MyName, hasUpdated, out usability)
        {
            Control = new Available_Control(hasUpdated, out currentValue);
            base.Immutables = new IImmutable[] { Control };
        }

        internal Available_Feature(Available_Feature cousin
            , out Secured<Usability, Value_Usability> usability
            , out Secured<bool, Value_bool> currentValue
        ) : base(cousin, out usability)
        {
            Control = new Available_Control(cousin.Control, out currentValue);
            base.Immutables = new IImmutable[] { Control };
        }

        internal Available_Feature(Available_Feature old) : base(old)
        {
            Control = new Available_Control(old.Control);
            base.Immutables = new IImmutable[] { Control };
        }
    }
}
