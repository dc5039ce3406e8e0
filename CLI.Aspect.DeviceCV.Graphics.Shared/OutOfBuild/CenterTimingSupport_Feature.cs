/*
 * Defines a feature that holds a single on/off switch control. It can be built three ways: fresh
 * from the change and update trackers, from a cousin while passing new Secured handles back
 * through out parameters, or from an existing instance with no out parameters. Each constructor
 * calls the base constructor first, then builds Control, then lists it in Writeables.
 */
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using System;

namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared
{
    [Serializable]
    public sealed class CenterTimingSupport_Feature : Feature
    {
        public static readonly string MyName = "Center Timing Support";

        public readonly Switch_Control Control;

        public CenterTimingSupport_Feature( Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue )
            : base( MyName, hasChanges, hasUpdated, out usability )
        {
            this.Control = new Switch_Control( CenterTimingSupport_Feature.MyName, hasChanges, hasUpdated, out currentValue, out defaultValue );
            
            // The array takes the Control reference as it stands now, so this must follow the
            // assignment above or the array would hold null.
            this.Writeables = new IWriteable[] { this.Control };
        }

        public CenterTimingSupport_Feature( CenterTimingSupport_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue )
            : base( cousin, out usability )
        {
            this.Control = new Switch_Control( cousin.Control, out currentValue, out defaultValue );
            
            this.Writeables = new IWriteable[] { this.Control };
        }

        /// <summary>
        /// Unlike the cousin constructor, this one hands no Secured handles back to the caller.
        /// </summary>
        public CenterTimingSupport_Feature( CenterTimingSupport_Feature old )
            : base( old )
        {
            this.Control = new Switch_Control( old.Control );
            
            this.Writeables = new IWriteable[] { this.Control };
        }
    }
}
