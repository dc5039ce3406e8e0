/*
 * Defines two boolean setting controls, FreeSync_Control and AllowOnlyCEModes_Control, built the
 * same way. Each takes its name from its own static MyName rather than from the caller, and
 * accepts exactly what Value_bool.TryValidate accepts. Each offers internal fresh, cousin and copy
 * constructors.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared
{
    [Serializable]
    public sealed class FreeSync_Control : Writeable<bool, Value_bool>
    {
        /// <summary>
        /// The base constructor assigns both out parameters; the name is fixed to MyName.
        /// </summary>
        internal FreeSync_Control(
            Tracking hasChanges,
            Tracking hasUpdated,
            out VELVIVEX.CLI.Foundation.Secured<bool, Value_bool> currentValue,
            out VELVIVEX.CLI.Foundation.Secured<bool, Value_bool> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }

        /// <summary>
        /// Built from an existing control; the base hands back the current and default value
        /// handles.
        /// </summary>
        internal FreeSync_Control(
            FreeSync_Control cousin,
            out VELVIVEX.CLI.Foundation.Secured<bool, Value_bool> currentValue,
            out VELVIVEX.CLI.Foundation.Secured<bool, Value_bool> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        {
        }

        /// <summary>
        /// Copy constructor with no out handles; the base does all the work.
        /// </summary>
        internal FreeSync_Control(
            FreeSync_Control old)
           : base(old)
        {
        }

        /// <summary>
        /// Adds no rule beyond Value_bool.TryValidate.
        /// </summary>
        protected override bool Validate(bool value)
        {
            return Value_bool.TryValidate(value);
        }

        public static readonly string MyName = "FreeSync";
    }

    /// <summary>
    /// Same shape and check as FreeSync_Control, under its own MyName.
    /// </summary>
    [Serializable]
    public sealed class AllowOnlyCEModes_Control : Writeable<bool, Value_bool>
    {
        internal AllowOnlyCEModes_Control(
            Tracking hasChanges,
            Tracking hasUpdated,
            out VELVIVEX.CLI.Foundation.Secured<bool, Value_bool> currentValue,
            out VELVIVEX.CLI.Foundation.Secured<bool, Value_bool> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }

        internal AllowOnlyCEModes_Control(
            AllowOnlyCEModes_Control cousin,
            out VELVIVEX.CLI.Foundation.Secured<bool, Value_bool> currentValue,
            out VELVIVEX.CLI.Foundation.Secured<bool, Value_bool> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        {
        }

        internal AllowOnlyCEModes_Control(
            AllowOnlyCEModes_Control old)
           : base(old)
        {
        }

        protected override bool Validate(bool value)
        {
            return Value_bool.TryValidate(value);
        }

        public static readonly string MyName = "AllowOnlyCEModes";
    }
}
