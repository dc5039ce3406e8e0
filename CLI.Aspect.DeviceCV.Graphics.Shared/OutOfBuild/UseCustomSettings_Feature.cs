/*
 * Defines a feature that wraps one Switch_Control. Its constructors take trackers, a cousin with
 * fresh out handles, or an old instance. Each calls the base constructor first and then creates
 * Control. It finishes by making Control the only entry in Writeables.
 */
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using System;

namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared
{
    [Serializable]
    public sealed class UseCustomSettings_Feature : Feature
    {
        public static readonly string MyName = "Use Custom Settings";

        public readonly Switch_Control Control;

        public UseCustomSettings_Feature( Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue )
            : base( MyName, hasChanges, hasUpdated, out usability )
        {
            // The control takes the feature's own name and shares its hasChanges and hasUpdated
            // trackers.
            this.Control = new Switch_Control( UseCustomSettings_Feature.MyName, hasChanges, hasUpdated, out currentValue, out defaultValue );
            
            this.Writeables = new IWriteable[] { this.Control };
        }

        public UseCustomSettings_Feature(UseCustomSettings_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue )
            : base( cousin, out usability )
        {
            this.Control = new Switch_Control( cousin.Control, out currentValue, out defaultValue );
            
            this.Writeables = new IWriteable[] { this.Control };
        }

        public UseCustomSettings_Feature( UseCustomSettings_Feature old )
            : base( old )
        {
            this.Control = new Switch_Control( old.Control );
            
            // This is set after Control, since the array copies the reference held at that moment.
            this.Writeables = new IWriteable[] { this.Control };
        }
    }
}
