#region Using directives

using System;

using VELVIVEX.CLI.Foundation;

#endregion

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    /// <summary>
    /// Controls the primary.
    /// </summary>
    [Serializable]
    public sealed class Primary_Control : Writeable<bool, Value_bool>
    {
        /// <summary>
        /// My name
        /// </summary>
        public static readonly string MyName = "Primary_Control";

        /// <summary>
        /// Initializes the control.
        /// </summary>
        ///
        /// <param name="hasChanges">    hasChanges</param>
        /// <param name="hasUpdated">   True to has updated</param>
        /// <param name="currentValue"> [out] currentValue</param>
        /// <param name="defaultValue"> [out] defaultValue</param>
        internal Primary_Control(Tracking hasChanges, Tracking hasUpdated,
            out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue) : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }

        /// <summary>
        /// Initializes the control.
        /// </summary>
        ///
        /// <param name="cousin">       cousin</param>
        /// <param name="currentValue"> [out] currentValue</param>
        /// <param name="defaultValue"> [out] defaultValue</param>
        internal Primary_Control(Primary_Control cousin,
                                      out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue) : base(cousin, out currentValue, out defaultValue)
        {
        }

        /// <summary>
        /// Initializes the control.
        /// </summary>
        ///
        /// <param name="old"> Control to copy</param>
        internal Primary_Control(Primary_Control old)
            : base(old)
        {
        }

        /// <summary>
        /// Validates the given value
        /// </summary>
        ///
        /// <param name="value">    Value to validate</param>
        ///
        /// <returns>
        /// True if it succeeds, false if it fails.
        /// </returns>
        protected override bool Validate(bool value)
        {
            // Defers to Value_bool so the control and its value type apply the same rule.
            return Value_bool.TryValidate(value);
        }
    }
}
