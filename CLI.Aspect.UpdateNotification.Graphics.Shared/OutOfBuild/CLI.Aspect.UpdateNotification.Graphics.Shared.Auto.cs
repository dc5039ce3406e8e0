/*
 * Defines one boolean setting as a control and the feature that owns it. The feature passes its
 * usability handle out through its base and builds its control with the same Tracking objects, so
 * both report to the same change and update trackers. The control returns the Secured current and
 * default value handles to the caller. Each class has three construction paths: fresh from
 * trackers, derived from a cousin instance with handles passed back, or copied from an old
 * instance.
 */
namespace VELVIVEX.CLI.Aspect.UpdateNotification.Graphics.Shared
{
    using System;

    using VELVIVEX.CLI.Foundation;

    using Value_bool   = VELVIVEX.CLI.Foundation.Value_bool;


    [Serializable]
    public sealed class AutoUpdateNotification_Control : Writeable<bool, Value_bool>
    {
        internal AutoUpdateNotification_Control( Tracking hasChanges, Tracking hasUpdated, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue ) : base( MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
            // The default starts as true on both paths that hand out handles; the copy constructor
            // sets nothing here and keeps whatever base(old) carries over.
            defaultValue.SetValue( true );               
        }

        internal AutoUpdateNotification_Control( AutoUpdateNotification_Control cousin, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue ) : base( cousin, out currentValue, out defaultValue)
        {
            defaultValue.SetValue( true );               
        }

        internal AutoUpdateNotification_Control( AutoUpdateNotification_Control old ) : base(old) {}

        /// <summary>
        /// Runs before the first instance is built, so MyName is already set when the instance
        /// constructors pass it to the base.
        /// </summary>
        static AutoUpdateNotification_Control()
        {
            MyName = "AutoUpdateNotification_Control";
        }

        protected override bool Validate( bool value )
        {
            // Whether a value is accepted rests wholly on Value_bool.TryValidate.
            return Value_bool.TryValidate( value );
        }
    }

    [Serializable]
    public sealed partial class AutoUpdateNotification_Feature : CLI.Foundation.Feature
    {
        internal AutoUpdateNotification_Feature( Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue ) : base( MyName, hasChanges, hasUpdated, out usability )
        {
            Control = new AutoUpdateNotification_Control( hasChanges, hasUpdated, out currentValue, out defaultValue );
            // The control is exposed as the single entry of Writeables.
            Writeables = new IWriteable[] { Control };
        }

        internal AutoUpdateNotification_Feature( AutoUpdateNotification_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue ) : base( cousin, out usability )
        {
            Control = new AutoUpdateNotification_Control( cousin.Control, out currentValue, out defaultValue );
            Writeables = new IWriteable[] { Control };
        }

        internal AutoUpdateNotification_Feature( AutoUpdateNotification_Feature old ) : base( old )
        {
            Control = new AutoUpdateNotification_Control( old.Control );
            Writeables = new IWriteable[] { Control };
        }

        static AutoUpdateNotification_Feature()
        {
            MyName = "AutoUpdateNotification";
        }
    }

} // VELVIVEX.CLI.Aspect.UpdateNotification.Graphics.Shared
