/*
 * Defines an immutable integer property registered under the fixed name in MyName. It can be built
 * from an update tracker, linked to a cousin instance, or copied from an existing one.
 */
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared
{
    using System;

    [Serializable]
    public sealed class IntImmutableProperty : Immutable<int, Value_int>
    {
        public static readonly string MyName = "IntImutableProperty";

        internal IntImmutableProperty(Tracking hasUpdated, out Secured<int, Value_int> currentValue)
            : base(MyName, hasUpdated, out currentValue) { }

        internal IntImmutableProperty(IntImmutableProperty cousin, out Secured<int, Value_int> currentValue)
            : base(cousin, out currentValue) { }

        internal IntImmutableProperty(IntImmutableProperty old)
            : base(old) { }
    }
}
