using VELVIVEX.CLI.Foundation;
using System;

namespace VELVIVEX.CLI.Aspect.WiFi.Fuel.Shared
{
    /// <summary>
    /// A writeable boolean property.
    /// </summary>
    [Serializable]
    public sealed class BooleanWriteableProperty : Writeable<bool, Value_bool>
    {
        /// <summary>
        /// Constructor with a Name, and references to Trackings.
        /// </summary>
        /// <param name="hasChanges">tracking hasChanges</param>
        /// <param name="hasUpdated">tracking hasUpdated</param>
        /// <param name="currentACValue">current AC value</param>
        /// <param name="defaultACValue">default AC value</param>
        /// <param name="myName">the name</param>
        internal BooleanWriteableProperty(Tracking hasChanges, Tracking hasUpdated, out Secured<bool, Value_bool> currentACValue, out Secured<bool, Value_bool> defaultACValue, string myName)
            : base(myName, hasChanges, hasUpdated, out currentACValue, out defaultACValue)
        { }

        /// <summary>
        /// Cousin constructor
        /// </summary>
        /// <param name="cousin">property to link to</param>
        /// <param name="currentACValue">current AC value</param>
        /// <param name="defaultACValue">default AC value</param>
        internal BooleanWriteableProperty(BooleanWriteableProperty cousin, out Secured<bool, Value_bool> currentACValue, out Secured<bool, Value_bool> defaultACValue)
            : base((Writeable<bool, Value_bool>)cousin, out currentACValue, out defaultACValue)
        { }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="old">property to copy</param>
        internal BooleanWriteableProperty(BooleanWriteableProperty old)
            : base((Writeable<bool, Value_bool>)old)
        { }

        /// <summary>
        /// Handles the validation of a value.
        /// </summary>
        /// <param name="value">new value</param>
        /// <returns>whether the new value is valid</returns>
        protected override bool Validate(bool value)
        {
            // Validation is delegated to Value_bool.TryValidate, so this property accepts exactly
            // what the shared bool value type accepts. Writeable calls this override to decide
            // whether a new value is taken; keep the rule in Value_bool rather than adding checks
            // here, or copies and cousins built from this type would disagree with other bool
            // properties.
            return Value_bool.TryValidate(value);
        }
    }
}
