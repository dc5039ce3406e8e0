/*
 * Holds one boolean setting as a Writeable, with three ways to build it: from fresh trackers and a
 * name, from a cousin instance, or by copying an old one, each handing construction to the base.
 */
namespace VELVIVEX.CLI.Aspect.AForce.Graphics.Shared
{
    using VELVIVEX.CLI.Foundation;

    [System.Serializable]
    public sealed class AForce_Control : Writeable<bool, Value_bool>
    {
        internal AForce_Control(Tracking hasChanges, Tracking hasUpdated, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue, string MyName)
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
            // Empty
        }

        internal AForce_Control(AForce_Control cousin, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        {
            // Empty
        }

        internal AForce_Control(AForce_Control old)
            : base(old)
        {
            // Empty
        }

        /// <summary>
        /// Every value written is checked by Value_bool.TryValidate, whose result is returned
        /// unchanged.
        /// </summary>
        protected override bool Validate(bool value)
        {
            return Value_bool.TryValidate(value);
        }
    }
}
