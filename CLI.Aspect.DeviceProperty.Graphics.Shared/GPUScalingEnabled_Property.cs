/*
 * Supplies the boolean writeable used by the GPU scaling feature; its three constructors only
 * forward to the Writeable base, and its one added behavior is the validation override.
 */
using System;
using System.Windows;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared
{
    [Serializable]
    public sealed class GPUScalingEnabled_Property : Writeable<Boolean, Value_bool>
    {
        #region Constructors

        internal GPUScalingEnabled_Property(String name,
            Tracking hasChanges, Tracking hasUpdated,
            out Secured<Boolean, Value_bool> currentValue,
            out Secured<Boolean, Value_bool> defaultValue)
            : base(name, hasChanges, hasUpdated,
            out currentValue, out defaultValue)
        {
            // do nothing, use base construction
        }

        internal GPUScalingEnabled_Property(GPUScalingEnabled_Property cousin,
            out Secured<Boolean, Value_bool> currentValue,
            out Secured<Boolean, Value_bool> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        {
            // do nothing, use base construction
        }

        internal GPUScalingEnabled_Property(GPUScalingEnabled_Property old)
            : base(old)
        {
            // do nothing, use base construction
        }

        #endregion

        #region Protected Behavior

        /// <summary>
        /// Overrides the base validation hook by deferring to Value_bool.TryValidate, so the rule
        /// for acceptable values lives with the value type rather than in this class.
        /// </summary>
        protected override Boolean Validate(Boolean value)
        {
            return (Value_bool.TryValidate(value));
        }

        #endregion
    }
}
