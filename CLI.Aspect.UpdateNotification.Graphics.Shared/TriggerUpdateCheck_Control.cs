/*
 * Holds a writable boolean setting for triggering an update check, shaped like the
 * auto-notification control but with a default of false. MyName is filled by the static
 * constructor before any instance exists, so the base never receives null.
 */
namespace VELVIVEX.CLI.Aspect.UpdateNotification.Graphics.Shared
{
    using VELVIVEX.CLI.Foundation;
    using System;

    [Serializable()]
    public sealed class TriggerUpdateCheck_Control : Writeable<bool, Value_bool>
    {
        public static readonly string MyName;

        internal TriggerUpdateCheck_Control(Tracking hasChanges, Tracking hasUpdated,
                                               out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {   
            // This must follow the base call, which is where defaultValue gets assigned.
            defaultValue.SetValue(false);
        }

        internal TriggerUpdateCheck_Control(TriggerUpdateCheck_Control cousin,
                                               out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        {
            defaultValue.SetValue(false);
        }

        internal TriggerUpdateCheck_Control(TriggerUpdateCheck_Control old)
            : base(old)
        { }

        /// <summary>
        /// Whether a value is accepted rests wholly on Value_bool.TryValidate.
        /// </summary>
        protected override bool Validate(bool value)
        {
            return Value_bool.TryValidate(value);
        }

        static TriggerUpdateCheck_Control()
        {
            MyName = "TriggerUpdateCheck_Control";
        }
    }
} 
