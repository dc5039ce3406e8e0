/*
 * Wraps the trigger-update-check control in a Feature as its only writable. Each constructor lets
 * the Feature base assign usability, then builds the control in the matching form and forwards the
 * current and default value handles out to the caller. SUpdateNotification builds this feature in
 * the same way as the auto-notification feature.
 */
namespace VELVIVEX.CLI.Aspect.UpdateNotification.Graphics.Shared
{
    using VELVIVEX.CLI.Foundation;
    using System;

    [Serializable()]
    public sealed partial class TriggerUpdateCheck_Feature : Feature
    {
        public static readonly string MyName;
        public readonly TriggerUpdateCheck_Control Control;

        internal TriggerUpdateCheck_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability,
                                               out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            // The same hasChanges and hasUpdated objects go to both the base and the control.
            this.Control = new TriggerUpdateCheck_Control(hasChanges, hasUpdated, out currentValue, out defaultValue);

            this.Writeables = new IWriteable[] { this.Control };
        }

        internal TriggerUpdateCheck_Feature(TriggerUpdateCheck_Feature cousin, out Secured<Usability, Value_Usability> usability,
                                               out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
            : base(cousin, out usability)
        {
            this.Control = new TriggerUpdateCheck_Control(cousin.Control, out currentValue, out defaultValue);

            this.Writeables = new IWriteable[] { this.Control };
        }

        internal TriggerUpdateCheck_Feature(TriggerUpdateCheck_Feature old)
            : base(old)
        {
            // The old form takes no out parameters, so no handles leave this constructor.
            this.Control = new TriggerUpdateCheck_Control(old.Control);

            this.Writeables = new IWriteable[] { this.Control };
        }

        static TriggerUpdateCheck_Feature()
        {
            MyName = "TriggerUpdateCheck";
        }
    }
} 
