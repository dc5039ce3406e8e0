/*
 * Integer property with no writable side: it forwards its name, update tracking and the out handle
 * for its current value to the Immutable base, and can be built fresh, from a cousin, or from an
 * old instance.
 */
using System;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.MultiVPU2.Graphics.Shared
{
    [Serializable]
    public sealed class IntegerImmutableProperty : Immutable<int, Value_int>
    {
        internal IntegerImmutableProperty(Tracking hasUpdated, out Secured<int, Value_int> currentValue)
            : base(MyName, hasUpdated, out currentValue)
        {
        }

        internal IntegerImmutableProperty(IntegerImmutableProperty cousin, out Secured<int, Value_int> currentValue)
            : base(cousin, out currentValue)
        {
        }

        internal IntegerImmutableProperty(IntegerImmutableProperty old)
            : base(old)
        {
        }

        public static readonly string MyName = "IntegerImutableProperty";
    }
}
