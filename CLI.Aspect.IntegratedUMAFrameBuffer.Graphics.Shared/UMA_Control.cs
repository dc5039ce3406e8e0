/*
 * Provides the integer writeable control behind the UMA value. Its three constructors (fresh,
 * cousin, copy) forward unchanged to the Writeable base, and its only own rule is validation.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.IntegratedUMAFrameBuffer.Graphics.Shared
{
    [Serializable]
    public sealed class UMA_Control : Writeable<int, Value_int>
    {
        internal UMA_Control(string name, Tracking hasChanges, Tracking hasUpdated, out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue)
            : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }

        internal UMA_Control(UMA_Control cousin, out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        {
        }

        internal UMA_Control(UMA_Control old)
            : base(old)
        {
        }

        /// <summary>
        /// A value is accepted exactly when Value_int.TryValidate accepts it; no extra range is
        /// applied here.
        /// </summary>
        protected override bool Validate(int value)
        {
            return Value_int.TryValidate(value);
        }
    }
}
