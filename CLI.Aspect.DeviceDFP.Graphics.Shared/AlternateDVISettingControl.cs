/*
 * Defines two boolean setting controls, AlternateDVISetting_Control and ReduceDVISetting_Control,
 * which have the same shape and differ only in type. Each derives from Writeable over a bool
 * wrapped in Value_bool, and accepts exactly the values that Value_bool.TryValidate accepts. Each
 * has three constructors: a fresh one that takes its name from the caller, a cousin one that
 * builds from an existing control and hands back value handles, and a copy one.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared
{
    [Serializable]
    public sealed class AlternateDVISetting_Control : Writeable<Boolean, Value_bool>
    {
        /// <summary>
        /// The base constructor assigns currentValue and defaultValue, and this body adds nothing;
        /// the name is whatever the caller passes.
        /// </summary>
        public AlternateDVISetting_Control(
            string                          name,
            Tracking                        hasChanges,
            Tracking                        hasUpdated,
            out Secured<Boolean, Value_bool> currentValue,
            out Secured<Boolean, Value_bool> defaultValue)
            : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }

        /// <summary>
        /// Built from an existing control of the same type; the base hands back the current and
        /// default value handles through the out parameters.
        /// </summary>
        public AlternateDVISetting_Control(
            AlternateDVISetting_Control      cousin,
            out Secured<Boolean, Value_bool> currentValue,
            out Secured<Boolean, Value_bool> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        {
        }

        public AlternateDVISetting_Control(
            AlternateDVISetting_Control      old)
           : base(old)
        {
        }

        /// <summary>
        /// Delegates to Value_bool.TryValidate, so this control adds no rule of its own.
        /// </summary>
        protected override bool Validate(Boolean value)
        {
            return (Value_bool.TryValidate(value));
        }
    }

    /// <summary>
    /// Same three constructors and the same Value_bool check as AlternateDVISetting_Control.
    /// </summary>
    [Serializable]
    public sealed class ReduceDVISetting_Control : Writeable<Boolean, Value_bool>
    {
        public ReduceDVISetting_Control(
            string                          name,
            Tracking                        hasChanges,
            Tracking                        hasUpdated,
            out Secured<Boolean, Value_bool> currentValue,
            out Secured<Boolean, Value_bool> defaultValue)
            : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }

        public ReduceDVISetting_Control(
            ReduceDVISetting_Control      cousin,
            out Secured<Boolean, Value_bool> currentValue,
            out Secured<Boolean, Value_bool> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        {
        }

        public ReduceDVISetting_Control(
            ReduceDVISetting_Control      old)
           : base(old)
        {
        }

        protected override bool Validate(Boolean value)
        {
            return (Value_bool.TryValidate(value));
        }
    }
}
