using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.WorkstationConfig.Graphics.Shared
{
    /// <summary>
    /// Writeable control for dual-screen mode. It has three constructors: one with new tracking
    /// objects, one sharing HasChanges and HasUpdated with a cousin, and one copying an existing
    /// control. Validation calls the static Value_DE.TryValidate, so the control and Value_DE
    /// always agree on which values are accepted.
    /// </summary>
    [Serializable]
    public sealed class DualScreenMode_Control : Writeable<CLI.Foundation.DE, Value_DE>
    {
        /// <summary>
        /// A writeable control object on DualScreenMode aspect
        /// </summary>
        internal DualScreenMode_Control(out Secured<CLI.Foundation.DE, Value_DE> currentValue,out Secured<CLI.Foundation.DE, Value_DE> defaultValue, Tracking hasChanges, Tracking hasUpdated, string name)
            : base(name, hasChanges, hasUpdated, out currentValue,out defaultValue)
        { }

        /// <summary>
        /// A writeable control object on DualScreenMode aspect.
        /// Uses HasChanges, HasUpdated from `cousin`.
        /// </summary>
        internal DualScreenMode_Control(out Secured<CLI.Foundation.DE, Value_DE> currentValue, out Secured<CLI.Foundation.DE, Value_DE> defaultValue, DualScreenMode_Control cousin)
            : base(cousin, out currentValue, out defaultValue)
        {}
        
        /// <summary>
        /// A writeable control object on DualScreenMode aspect.
        /// Uses HasChanges, HasUpdated from `old`, as well as pointers to the two Secured values.
        /// </summary>
        internal DualScreenMode_Control(DualScreenMode_Control old)
            : base(old)
        {
        }

        /// <summary>
        /// The validator (must be non-null.)
        /// </summary>
        /// <remarks>
        /// Hides the weaker "virtual" Validate() method in order to avoid (negligible) boxing
        /// of the value type.
        /// Does not require a <see cref="CLI.Foundation.Value_DE"/> object, but might
        /// be faster if a static method were available.
        /// </remarks>
        /// <param name="value">A <see cref="CLI.Foundation.DE"/> value to validate.</param>
        /// <returns>True if the value is valid.</returns>
        protected override bool Validate(CLI.Foundation.DE value) { return Value_DE.TryValidate(value); }
    }

}
