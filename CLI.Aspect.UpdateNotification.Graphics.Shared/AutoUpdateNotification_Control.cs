/*
 * Holds a writable boolean setting whose default is set to true. The static constructor fills
 * MyName before the first instance exists, so every base call receives the name rather than null.
 */
namespace VELVIVEX.CLI.Aspect.UpdateNotification.Graphics.Shared
{
    using VELVIVEX.CLI.Foundation;
    using System;

    [Serializable()]
    public sealed class AutoUpdateNotification_Control : Writeable<bool, Value_bool>
    {
        public static readonly string MyName;

        internal AutoUpdateNotification_Control(Tracking hasChanges, Tracking hasUpdated,
                                               out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {   
            // defaultValue is only assigned inside the base constructor, so it can be set here and
            // not before the base call.
            defaultValue.SetValue(true);
        }

        internal AutoUpdateNotification_Control(AutoUpdateNotification_Control cousin,
                                               out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        {
            defaultValue.SetValue(true);
        }

        /// <summary>
        /// This form takes only an existing instance, returns no value handles and sets no default.
        /// </summary>
        internal AutoUpdateNotification_Control(AutoUpdateNotification_Control old)
            : base(old)
        { }

        /// <summary>
        /// Whether a value is accepted rests entirely on Value_bool.TryValidate, whose result is
        /// returned unchanged.
        /// </summary>
        protected override bool Validate(bool value)
        {
            return Value_bool.TryValidate(value);
        }

        static AutoUpdateNotification_Control()
        {
            MyName = "AutoUpdateNotification_Control";
        }
    }
} 
