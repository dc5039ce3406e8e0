using System;

namespace VELVIVEX.CLI.Aspect.FPS.Graphics.Shared
{
    /// <summary>
    /// The limits of the value (minimum, maximum, step) and whether it is switched on, each a property of the
    /// feature that holds this one.
    /// </summary>
    public sealed partial class IntegerStepsProperty
    {
        private readonly IntegerImmutableProperty _Min;
        private readonly IntegerImmutableProperty _Max;
        private readonly IntegerImmutableProperty _Step;
        private readonly BooleanWriteableProperty _CheckedStatus;
    }
}
