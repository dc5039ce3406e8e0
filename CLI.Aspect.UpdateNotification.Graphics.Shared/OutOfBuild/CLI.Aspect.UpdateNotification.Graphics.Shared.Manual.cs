/*
 * Declares the remaining settings of the same group in two shapes. One boolean writable pair
 * mirrors the auto-notification pair, except that its default is false. Four string pairs are
 * read-only: each control takes only the hasUpdated tracker and returns just a current-value
 * handle, with no default and no Validate override, and each feature lists its control in
 * Immutables instead of Writeables. Every pair follows the same three construction paths: fresh,
 * derived from a cousin, or copied from an old instance.
 */
namespace VELVIVEX.CLI.Aspect.UpdateNotification.Graphics.Shared
{
    using System;

    using VELVIVEX.CLI.Foundation;

    using Value_bool   = VELVIVEX.CLI.Foundation.Value_bool;

    [Serializable]
    public sealed class TriggerUpdateCheck_Control : Writeable<bool, Value_bool>
    {
        internal TriggerUpdateCheck_Control( Tracking hasChanges, Tracking hasUpdated, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue ) : base( MyName, hasChanges, hasUpdated, out currentValue, out defaultValue )
        {
            // False here, unlike the true default of the auto-notification control.
            defaultValue.SetValue( false );
        }

        internal TriggerUpdateCheck_Control( TriggerUpdateCheck_Control cousin, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue ) : base( cousin, out currentValue, out defaultValue)
        {
            // Also set on the cousin path, so both constructors that hand out handles start from
            // the same default.
            defaultValue.SetValue( false );
        }

        /// <summary>
        /// Copy path: no handles come out and no default is set, so the copy keeps whatever
        /// base(old) carries over.
        /// </summary>
        internal TriggerUpdateCheck_Control( TriggerUpdateCheck_Control old ) : base( old ) {}

        static TriggerUpdateCheck_Control()
        {
            // Set in the static constructor so it is in place before any instance constructor
            // reads it.
            MyName = "TriggerUpdateCheck_Control";
        }

        protected override bool Validate( bool value )
        {
            // Validation is left wholly to Value_bool.TryValidate, as in the auto-notification
            // control.
            return Value_bool.TryValidate( value );
        }
    }

    [Serializable]
    public sealed partial class TriggerUpdateCheck_Feature : CLI.Foundation.Feature
    {
        /// <summary>
        /// Both trackers go to the base and to the control, so the feature and its control share
        /// change and update tracking. The usability handle comes from the base and the value
        /// handles come from the control.
        /// </summary>
        internal TriggerUpdateCheck_Feature( Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue ) : base( MyName, hasChanges, hasUpdated, out usability )
        {
            Control = new TriggerUpdateCheck_Control( hasChanges, hasUpdated, out currentValue, out defaultValue );
            // Writeables lists the one control; adding a second setting would need its own entry
            // here and in the other two constructors.
            Writeables = new IWriteable[] { Control };
        }

        internal TriggerUpdateCheck_Feature( TriggerUpdateCheck_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue ) : base( cousin, out usability )
        {
            // The control is derived from the cousin's control, and its handles are passed
            // straight back to the caller.
            Control = new TriggerUpdateCheck_Control( cousin.Control,out currentValue, out defaultValue );
            Writeables = new IWriteable[] { Control };
        }

        internal TriggerUpdateCheck_Feature( TriggerUpdateCheck_Feature old ) : base( old )
        {
            // Builds a new control from old.Control through its copy constructor instead of
            // sharing the same instance.
            Control = new TriggerUpdateCheck_Control( old.Control );
            Writeables = new IWriteable[] { Control };
        }

        static TriggerUpdateCheck_Feature()
        {
            MyName = "TriggerUpdateCheck";
        }
    }

    /// <summary>
    /// Read-only string value, built with only hasUpdated and a current-value handle, so there is
    /// no hasChanges tracker, no default and no validation step to set.
    /// </summary>
    [Serializable]
    public sealed class CurrentVersion_Control : Immutable<string, Value_string>
    {
        public CurrentVersion_Control( Tracking hasUpdated, out Secured<string, Value_string> currentValue ) : base( MyName, hasUpdated, out currentValue ) {}

        public CurrentVersion_Control( CurrentVersion_Control cousin, out Secured<string, Value_string> currentValue ) : base( cousin, out currentValue) {}

        public CurrentVersion_Control ( CurrentVersion_Control old ) : base( old ) {}

        static CurrentVersion_Control()
        {
            MyName = "CurrentVersion_Control";
        }
    }

    [Serializable]
    public sealed partial class CurrentVersion_Feature : CLI.Foundation.Feature
    {
        /// <summary>
        /// Without a hasChanges tracker, the feature base gets the update tracker alone, and the
        /// control is registered in Immutables rather than Writeables.
        /// </summary>
        internal CurrentVersion_Feature( Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<string, Value_string> currentValue ) : base( MyName, hasUpdated, out usability )
        {
            Control = new CurrentVersion_Control( hasUpdated, out currentValue );
            Immutables = new IImmutable[] { Control };
        }

        internal CurrentVersion_Feature( CurrentVersion_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<string, Value_string> currentValue ) : base( cousin, out usability )
        {
            // Cousin path: the control is derived from cousin.Control and hands its current-value
            // handle to the caller.
            Control = new CurrentVersion_Control( cousin.Control, out currentValue );
            Immutables = new IImmutable[] { Control };
        }

        internal CurrentVersion_Feature( CurrentVersion_Feature old ) : base( old )
        {
            Control = new CurrentVersion_Control( old.Control );
            Immutables = new IImmutable[] { Control };
        }

        static CurrentVersion_Feature()
        {
            MyName = "CurrentVersion";
        }
    }

    /// <summary>
    /// Same shape as the version control above: a string control with a current-value handle and
    /// update tracking only.
    /// </summary>
    [Serializable]
    public sealed class CatalystWebLink_Control : Immutable<string, Value_string>
    {
        public CatalystWebLink_Control( Tracking hasUpdated, out Secured<string, Value_string> currentValue ) : base( MyName, hasUpdated, out currentValue ) {}

        public CatalystWebLink_Control( CatalystWebLink_Control cousin, out Secured<string, Value_string> currentValue ) : base( cousin, out currentValue) {}

        public CatalystWebLink_Control ( CatalystWebLink_Control old ) : base( old ) {}

        static CatalystWebLink_Control()
        {
            MyName = "CatalystWebLink_Control";
        }
    }

    [Serializable]
    public sealed partial class CatalystWebLink_Feature : CLI.Foundation.Feature
    {
        internal CatalystWebLink_Feature( Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<string, Value_string> currentValue ) : base( MyName, hasUpdated, out usability )
        {
            // The same hasUpdated tracker reaches both the base and the control.
            Control = new CatalystWebLink_Control( hasUpdated, out currentValue );
            Immutables = new IImmutable[] { Control };
        }

        internal CatalystWebLink_Feature( CatalystWebLink_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<string, Value_string> currentValue ) : base( cousin, out usability )
        {
            Control = new CatalystWebLink_Control( cousin.Control, out currentValue );
            Immutables = new IImmutable[] { Control };
        }

        internal CatalystWebLink_Feature( CatalystWebLink_Feature old ) : base( old )
        {
            // A separate copy of old.Control, as in every feature's copy path.
            Control = new CatalystWebLink_Control( old.Control );
            Immutables = new IImmutable[] { Control };
        }

        static CatalystWebLink_Feature()
        {
            MyName = "CatalystWebLink";
        }
    }
    
    /// <summary>
    /// Third read-only string pair, built the same way as the two pairs above; the value is held as
    /// a string, not as a parsed date type.
    /// </summary>
    [Serializable]
    public sealed class LastUpdateCheckDate_Control : Immutable<string, Value_string>
    {
        public LastUpdateCheckDate_Control( Tracking hasUpdated, out Secured<string, Value_string> currentValue ) : base( MyName, hasUpdated, out currentValue ) {}

        public LastUpdateCheckDate_Control( LastUpdateCheckDate_Control cousin, out Secured<string, Value_string> currentValue ) : base( cousin, out currentValue) {}

        public LastUpdateCheckDate_Control ( LastUpdateCheckDate_Control old ) : base( old ) {}

        static LastUpdateCheckDate_Control()
        {
            MyName = "LastUpdateCheckDate_Control";
        }
    }

    [Serializable]
    public sealed partial class LastUpdateCheckDate_Feature : CLI.Foundation.Feature
    {
        /// <summary>
        /// Names the feature through MyName, which the static constructor below sets before first
        /// use.
        /// </summary>
        internal LastUpdateCheckDate_Feature( Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<string, Value_string> currentValue ) : base( MyName, hasUpdated, out usability )
        {
            Control = new LastUpdateCheckDate_Control( hasUpdated, out currentValue );
            Immutables = new IImmutable[] { Control };
        }

        internal LastUpdateCheckDate_Feature( LastUpdateCheckDate_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<string, Value_string> currentValue ) : base( cousin, out usability )
        {
            Control = new LastUpdateCheckDate_Control( cousin.Control, out currentValue );
            Immutables = new IImmutable[] { Control };
        }

        internal LastUpdateCheckDate_Feature( LastUpdateCheckDate_Feature old ) : base( old )
        {
            Control = new LastUpdateCheckDate_Control( old.Control );
            Immutables = new IImmutable[] { Control };
        }

        static LastUpdateCheckDate_Feature()
        {
            MyName = "LastUpdateCheckDate";
        }
    }
    
    /// <summary>
    /// Last read-only string pair, with the same construction paths as the three above.
    /// </summary>
    [Serializable]
    public sealed class LastUpdateDate_Control : Immutable<string, Value_string>
    {
        public LastUpdateDate_Control( Tracking hasUpdated, out Secured<string, Value_string> currentValue ) : base( MyName, hasUpdated, out currentValue ) {}

        public LastUpdateDate_Control( LastUpdateDate_Control cousin, out Secured<string, Value_string> currentValue ) : base( cousin, out currentValue) {}

        public LastUpdateDate_Control ( LastUpdateDate_Control old ) : base( old ) {}

        static LastUpdateDate_Control()
        {
            MyName = "LastUpdateDate_Control";
        }
    }

    [Serializable]
    public sealed partial class LastUpdateDate_Feature : CLI.Foundation.Feature
    {
        internal LastUpdateDate_Feature( Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<string, Value_string> currentValue ) : base( MyName, hasUpdated, out usability )
        {
            // Shares the feature's hasUpdated tracker with the control.
            Control = new LastUpdateDate_Control( hasUpdated, out currentValue );
            Immutables = new IImmutable[] { Control };
        }

        internal LastUpdateDate_Feature( LastUpdateDate_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<string, Value_string> currentValue ) : base( cousin, out usability )
        {
            Control = new LastUpdateDate_Control( cousin.Control, out currentValue );
            Immutables = new IImmutable[] { Control };
        }

        internal LastUpdateDate_Feature( LastUpdateDate_Feature old ) : base( old )
        {
            Control = new LastUpdateDate_Control( old.Control );
            // Immutables holds only this control, matching the other read-only features.
            Immutables = new IImmutable[] { Control };
        }

        static LastUpdateDate_Feature()
        {
            // This is the feature's static name, distinct from the control's name, which adds the
            // _Control suffix.
            MyName = "LastUpdateDate";
        }
    }
}; // VELVIVEX.CLI.Aspect.UpdateNotification.Graphics.Shared
