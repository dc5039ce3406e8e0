/*
 * Boolean writeable setting whose three constructors just forward to the base, which supplies the
 * current and default value handles on the two paths that request them; validation of a value is
 * handed entirely to Value_bool.TryValidate.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Caste.Platform.Shared
{
    [Serializable]
    public sealed class PlatformFeature2_Control : Writeable<bool, Value_bool>
    {
        public static readonly string MyName;

        internal PlatformFeature2_Control(Tracking hasChanges, Tracking hasUpdated, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }

        internal PlatformFeature2_Control(PlatformFeature2_Control cousin, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        {
        }

        internal PlatformFeature2_Control(PlatformFeature2_Control old)
            : base(old)
        {
        }

        protected override bool Validate(bool value)
        {

                return Value_bool.TryValidate(value);
            
        }

        /// <summary>
        /// The static constructor completes before any instance is built, so MyName is set in time
        /// for the base call.
        /// </summary>
        static PlatformFeature2_Control()
        {
            MyName = "PlatformFeature2_Control";
        }
    }
}
