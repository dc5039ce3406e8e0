/*
 * Defines settings entries as pairs: a sealed control class that holds one typed value (bool or
 * int) and a sealed feature class that wraps exactly one such control. Each feature constructor
 * hands its name, the hasChanges and hasUpdated tracking objects and an out usability slot to the
 * Feature base. It then builds its control with those same tracking objects and forwards the
 * caller's out currentValue and defaultValue, so one call gives the creator all three secured
 * slots. Copy constructors rebuild both the control and the Writeables list from an existing
 * instance, and each Validate defers entirely to Value_bool or Value_int TryValidate.
 */
namespace VELVIVEX.CLI.Aspect.Settings.HydraVision.Shared
{
    #region DM mode

    /// <summary>
    /// Marked Serializable so the runtime's serialization formatters can persist instances; holds a
    /// single bool whose acceptance rule is only the Validate override below.
    /// </summary>
    [System.Serializable]
    public sealed class EnableDM_Control : Foundation.Writeable<bool, Foundation.Value_bool>
    {
        /// <summary>
        /// Identifier passed to the Writeable base; the control's name ends in "_Control", so it
        /// stays distinct from its owning feature's name "EnableDM".
        /// </summary>
        public static readonly string MyName = "EnableDM_Control";
        
        /// <summary>
        /// The out parameters go to the base unchanged, so the caller ends up holding whatever
        /// current-value and default-value slots the Writeable base assigns; C# requires both to be
        /// set before this constructor returns.
        /// </summary>
        internal EnableDM_Control(Foundation.Tracking hasChanges, Foundation.Tracking hasUpdated,
            out Foundation.Secured<bool, Foundation.Value_bool> currentValue,
            out Foundation.Secured<bool, Foundation.Value_bool> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
            //empty
        }

        /// <summary>
        /// Duplicating constructor that builds a new control from an existing one through the base;
        /// being internal, only code in this assembly can call it, as EnableDM_Feature's copy
        /// constructor does.
        /// </summary>
        internal EnableDM_Control(EnableDM_Control old) : base(old)
        {
            //empty
        }

        /// <summary>
        /// Override of the base's check for a proposed bool; the answer comes wholly from
        /// Value_bool.TryValidate, so any rule specific to this setting would have to be added
        /// before that call.
        /// </summary>
        protected override bool Validate(bool value)
        {
            return Foundation.Value_bool.TryValidate(value);
        }
    }

    /// <summary>
    /// Wraps exactly one EnableDM_Control and exposes it both through the typed Control field and
    /// through the base's Writeables list.
    /// </summary>
    [System.Serializable]
    public sealed class EnableDM_Feature : Foundation.Feature
    {
        public static readonly string MyName = "EnableDM";

        /// <summary>
        /// Readonly, so it is assigned only in the constructors; the same object is also placed in
        /// Writeables, so typed access and list access reach one control.
        /// </summary>
        public readonly EnableDM_Control Control;

        /// <summary>
        /// Returns three slots through out parameters: usability from the Feature base, current and
        /// default from the inner control. hasChanges and hasUpdated go to both the base and the
        /// control, so the feature and its control share one tracking pair instead of each
        /// receiving its own.
        /// </summary>
        internal EnableDM_Feature(Foundation.Tracking hasChanges, Foundation.Tracking hasUpdated,
            out Foundation.Secured<Foundation.Usability, Foundation.Value_Usability> usability,
            out Foundation.Secured<bool, Foundation.Value_bool> currentValue,
            out Foundation.Secured<bool, Foundation.Value_bool> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            // Forwarding the out parameters straight into the control's constructor is what gives
            // currentValue and defaultValue their values, meeting C#'s rule that every out
            // parameter is assigned before return.
            Control = new EnableDM_Control(hasChanges, hasUpdated, out currentValue, out defaultValue);

            // Filled only after Control is assigned; building this array first would store null,
            // because the initializer reads the field's value at that moment.
            this.Writeables = new Foundation.IWriteable[]
            {
                Control
            };
        }

        internal EnableDM_Feature(EnableDM_Feature old) : base(old)
        {
            // A new control is made from old.Control rather than sharing the reference, so the
            // copy and the original never hold the same control object.
            Control = new EnableDM_Control(old.Control);

            // Set again here so the list names this copy's control and matches the Control field,
            // not the one belonging to old.
            this.Writeables = new Foundation.IWriteable[]
            {
                Control
            };
        }
    }

    #endregion DM mode

    #region Monitor Selection

    /// <summary>
    /// Bool setting under the Monitor Selection region; built the same way as EnableDM_Control,
    /// with only its name differing.
    /// </summary>
    [System.Serializable]
    public sealed class DialogPositionEnabled_Control : Foundation.Writeable<bool, Foundation.Value_bool>
    {
        public static readonly string MyName = "DialogPositionEnabled_Control";
        
        /// <summary>
        /// Forwards both out parameters to the Writeable base, so they carry whatever that base
        /// assigns.
        /// </summary>
        internal DialogPositionEnabled_Control(Foundation.Tracking hasChanges, Foundation.Tracking hasUpdated,
            out Foundation.Secured<bool, Foundation.Value_bool> currentValue,
            out Foundation.Secured<bool, Foundation.Value_bool> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
            //empty
        }

        internal DialogPositionEnabled_Control(DialogPositionEnabled_Control old) : base(old)
        {
            //empty
        }

        /// <summary>
        /// No rule of its own: a proposed bool passes or fails solely by Value_bool.TryValidate.
        /// </summary>
        protected override bool Validate(bool value)
        {
            return Foundation.Value_bool.TryValidate(value);
        }
    }

    /// <summary>
    /// Single-control feature; the tracking objects it receives are shared with its control.
    /// </summary>
    [System.Serializable]
    public sealed class DialogPositionEnabled_Feature : Foundation.Feature
    {
        public static readonly string MyName = "DialogPositionEnabled";

        public readonly DialogPositionEnabled_Control Control;

        /// <summary>
        /// Same sequence as the other features: Feature base first with the out usability slot,
        /// then the control built in the body with the same hasChanges and hasUpdated.
        /// </summary>
        internal DialogPositionEnabled_Feature(Foundation.Tracking hasChanges, Foundation.Tracking hasUpdated,
            out Foundation.Secured<Foundation.Usability, Foundation.Value_Usability> usability,
            out Foundation.Secured<bool, Foundation.Value_bool> currentValue,
            out Foundation.Secured<bool, Foundation.Value_bool> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            Control = new DialogPositionEnabled_Control(hasChanges, hasUpdated, out currentValue, out defaultValue);

            // Assigned after Control so the one-element array holds the live control and not null.
            this.Writeables = new Foundation.IWriteable[]
            {
                Control
            };
        }

        internal DialogPositionEnabled_Feature(DialogPositionEnabled_Feature old) : base(old)
        {
            // Fresh control built from old.Control so later changes to either feature's control do
            // not land in the other's object.
            Control = new DialogPositionEnabled_Control(old.Control);

            this.Writeables = new Foundation.IWriteable[]
            {
                Control
            };
        }
    }

    /// <summary>
    /// Int setting whose name carries the "_Control" suffix twice as it stands; the name string
    /// below is what the base receives.
    /// </summary>
    [System.Serializable]
    public sealed class DialogPositionControl_Control : Foundation.Writeable<int, Foundation.Value_int>
    {
        public static readonly string MyName = "DialogPositionControl_Control";

        internal DialogPositionControl_Control(Foundation.Tracking hasChanges, Foundation.Tracking hasUpdated,
            out Foundation.Secured<int, Foundation.Value_int> currentValue,
            out Foundation.Secured<int, Foundation.Value_int> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
            //empty
        }

        internal DialogPositionControl_Control(DialogPositionControl_Control old) : base(old)
        {
            //empty
        }

        /// <summary>
        /// No bounds are checked here; whether values such as 0 or -1 are accepted depends only on
        /// Value_int.TryValidate.
        /// </summary>
        protected override bool Validate(int value)
        {
            return Foundation.Value_int.TryValidate(value);
        }
    }

    /// <summary>
    /// Wraps one DialogPositionControl_Control; the feature name drops the trailing "_Control" that
    /// the control's own name keeps.
    /// </summary>
    [System.Serializable]
    public sealed class DialogPositionControl_Feature : Foundation.Feature
    {
        public static readonly string MyName = "DialogPositionControl";

        public readonly DialogPositionControl_Control Control;

        /// <summary>
        /// Hands out usability from the base and the int current and default slots from the
        /// control, all created during this one call.
        /// </summary>
        internal DialogPositionControl_Feature(Foundation.Tracking hasChanges, Foundation.Tracking hasUpdated,
            out Foundation.Secured<Foundation.Usability, Foundation.Value_Usability> usability,
            out Foundation.Secured<int, Foundation.Value_int> currentValue,
            out Foundation.Secured<int, Foundation.Value_int> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            Control = new DialogPositionControl_Control(hasChanges, hasUpdated, out currentValue, out defaultValue);

            // Writeables lists just the control, so any code walking the base's list sees exactly
            // one entry for this feature.
            this.Writeables = new Foundation.IWriteable[]
            {
                Control
            };
        }

        internal DialogPositionControl_Feature(DialogPositionControl_Feature old) : base(old)
        {
            // Copy path: the base copies from old, then a separate control is built from
            // old.Control.
            Control = new DialogPositionControl_Control(old.Control);

            this.Writeables = new Foundation.IWriteable[]
            {
                Control
            };
        }
    }

    /// <summary>
    /// Int setting in the Monitor Selection region; identical in shape to
    /// DialogPositionControl_Control apart from its name.
    /// </summary>
    [System.Serializable]
    public sealed class DialogMonitorNumber_Control : Foundation.Writeable<int, Foundation.Value_int>
    {
        public static readonly string MyName = "DialogMonitorNumber_Control";

        internal DialogMonitorNumber_Control(Foundation.Tracking hasChanges, Foundation.Tracking hasUpdated,
            out Foundation.Secured<int, Foundation.Value_int> currentValue,
            out Foundation.Secured<int, Foundation.Value_int> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
            //empty
        }

        internal DialogMonitorNumber_Control(DialogMonitorNumber_Control old) : base(old)
        {
            //empty
        }

        /// <summary>
        /// Whatever range the monitor number may take is decided solely by Value_int.TryValidate;
        /// nothing here compares against a count of monitors.
        /// </summary>
        protected override bool Validate(int value)
        {
            return Foundation.Value_int.TryValidate(value);
        }
    }

    /// <summary>
    /// Single-control feature holding DialogMonitorNumber_Control.
    /// </summary>
    [System.Serializable]
    public sealed class DialogMonitorNumber_Feature : Foundation.Feature
    {
        public static readonly string MyName = "DialogMonitorNumber";

        public readonly DialogMonitorNumber_Control Control;

        internal DialogMonitorNumber_Feature(Foundation.Tracking hasChanges, Foundation.Tracking hasUpdated,
            out Foundation.Secured<Foundation.Usability, Foundation.Value_Usability> usability,
            out Foundation.Secured<int, Foundation.Value_int> currentValue,
            out Foundation.Secured<int, Foundation.Value_int> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            // Passing the same hasChanges and hasUpdated objects means the feature and its control
            // report into one shared tracking pair.
            Control = new DialogMonitorNumber_Control(hasChanges, hasUpdated, out currentValue, out defaultValue);

            this.Writeables = new Foundation.IWriteable[]
            {
                Control
            };
        }

        internal DialogMonitorNumber_Feature(DialogMonitorNumber_Feature old) : base(old)
        {
            // Built from old.Control so the copy owns its own control, then listed in Writeables
            // below.
            Control = new DialogMonitorNumber_Control(old.Control);

            this.Writeables = new Foundation.IWriteable[]
            {
                Control
            };
        }
    }

    #endregion Monitor Selection

    #region PreserveAPS
    //---PreserveAPS_Control---
    [System.Serializable]
    public sealed class PreserveAPS_Control : Foundation.Writeable<bool, Foundation.Value_bool>
    {
        public static readonly string MyName = "PreserveAPS_Control";
        
        internal PreserveAPS_Control(Foundation.Tracking hasChanges, Foundation.Tracking hasUpdated,
            out Foundation.Secured<bool, Foundation.Value_bool> currentValue,
            out Foundation.Secured<bool, Foundation.Value_bool> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
            //empty
        }

        internal PreserveAPS_Control(PreserveAPS_Control old) : base(old)
        {
            //empty
        }

        /// <summary>
        /// Defers to Value_bool.TryValidate with no extra condition.
        /// </summary>
        protected override bool Validate(bool value)
        {
            return Foundation.Value_bool.TryValidate(value);
        }
    }

    [System.Serializable]
    public sealed class PreserveAPS_Feature : Foundation.Feature
    {
        /// <summary>
        /// Unlike the other feature names in this file, this one keeps a "Feature" suffix, so any
        /// match on this name must use this exact string.
        /// </summary>
        public static readonly string MyName = "PreserveAPSFeature";

        public readonly PreserveAPS_Control Control;

        /// <summary>
        /// Out parameters are filled in order: usability by the base call, then currentValue and
        /// defaultValue by the control's constructor in the body.
        /// </summary>
        internal PreserveAPS_Feature(Foundation.Tracking hasChanges, Foundation.Tracking hasUpdated,
            out Foundation.Secured<Foundation.Usability, Foundation.Value_Usability> usability,
            out Foundation.Secured<bool, Foundation.Value_bool> currentValue,
            out Foundation.Secured<bool, Foundation.Value_bool> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            Control = new PreserveAPS_Control(hasChanges, hasUpdated, out currentValue, out defaultValue);

            this.Writeables = new Foundation.IWriteable[]
            {
                Control
            };
        }

        internal PreserveAPS_Feature(PreserveAPS_Feature old) : base(old)
        {
            Control = new PreserveAPS_Control(old.Control);

            // Rebuilt to point at the new control created just above.
            this.Writeables = new Foundation.IWriteable[]
            {
                Control
            };
        }
    }
    #endregion PreserveAPS

    #region Key

    /// <summary>
    /// First of the int settings in the Key region; every one of them repeats this
    /// control-plus-feature layout.
    /// </summary>
    [System.Serializable]
    public sealed class KeyAttachToGrid_Control : Foundation.Writeable<int, Foundation.Value_int>
    {
        public static readonly string MyName = "KeyAttachToGrid_Control";
        
        internal KeyAttachToGrid_Control(Foundation.Tracking hasChanges, Foundation.Tracking hasUpdated,
            out Foundation.Secured<int, Foundation.Value_int> currentValue,
            out Foundation.Secured<int, Foundation.Value_int> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
            //empty
        }

        internal KeyAttachToGrid_Control(KeyAttachToGrid_Control old) : base(old)
        {
            //empty
        }

        /// <summary>
        /// Acceptance comes only from Value_int.TryValidate; no grid-related limit is applied here.
        /// </summary>
        protected override bool Validate(int value)
        {
            return Foundation.Value_int.TryValidate(value);
        }
    }

    [System.Serializable]
    public sealed class KeyAttachToGrid_Feature : Foundation.Feature
    {
        public static readonly string MyName = "KeyAttachToGrid";

        public readonly KeyAttachToGrid_Control Control;

        /// <summary>
        /// Same construction order as the other features: base with usability, then the control
        /// with the shared tracking pair, then Writeables.
        /// </summary>
        internal KeyAttachToGrid_Feature(Foundation.Tracking hasChanges, Foundation.Tracking hasUpdated,
            out Foundation.Secured<Foundation.Usability, Foundation.Value_Usability> usability,
            out Foundation.Secured<int, Foundation.Value_int> currentValue,
            out Foundation.Secured<int, Foundation.Value_int> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            Control = new KeyAttachToGrid_Control(hasChanges, hasUpdated, out currentValue, out defaultValue);

            this.Writeables = new Foundation.IWriteable[]
            {
                Control
            };
        }

        internal KeyAttachToGrid_Feature(KeyAttachToGrid_Feature old) : base(old)
        {
            // Copy of old.Control rather than a shared reference, keeping the two features'
            // controls separate.
            Control = new KeyAttachToGrid_Control(old.Control);

            this.Writeables = new Foundation.IWriteable[]
            {
                Control
            };
        }
    }

    /// <summary>
    /// Int setting in the Key region, built like KeyAttachToGrid_Control.
    /// </summary>
    [System.Serializable]
    public sealed class KeyMaxToDisplay_Control : Foundation.Writeable<int, Foundation.Value_int>
    {
        public static readonly string MyName = "KeyMaxToDisplay_Control";
        
        internal KeyMaxToDisplay_Control(Foundation.Tracking hasChanges, Foundation.Tracking hasUpdated,
            out Foundation.Secured<int, Foundation.Value_int> currentValue,
            out Foundation.Secured<int, Foundation.Value_int> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
            //empty
        }

        internal KeyMaxToDisplay_Control(KeyMaxToDisplay_Control old) : base(old)
        {
            //empty
        }

        /// <summary>
        /// Relies entirely on Value_int.TryValidate for the accepted range.
        /// </summary>
        protected override bool Validate(int value)
        {
            return Foundation.Value_int.TryValidate(value);
        }
    }

    [System.Serializable]
    public sealed class KeyMaxToDisplay_Feature : Foundation.Feature
    {
        public static readonly string MyName = "KeyMaxToDisplay";

        public readonly KeyMaxToDisplay_Control Control;

        /// <summary>
        /// Returns usability plus the control's current and default int slots through out
        /// parameters.
        /// </summary>
        internal KeyMaxToDisplay_Feature(Foundation.Tracking hasChanges, Foundation.Tracking hasUpdated,
            out Foundation.Secured<Foundation.Usability, Foundation.Value_Usability> usability,
            out Foundation.Secured<int, Foundation.Value_int> currentValue,
            out Foundation.Secured<int, Foundation.Value_int> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            Control = new KeyMaxToDisplay_Control(hasChanges, hasUpdated, out currentValue, out defaultValue);

            this.Writeables = new Foundation.IWriteable[]
            {
                Control
            };
        }

        internal KeyMaxToDisplay_Feature(KeyMaxToDisplay_Feature old) : base(old)
        {
            Control = new KeyMaxToDisplay_Control(old.Control);

            // Reset so the list names this copy's control, matching Control.
            this.Writeables = new Foundation.IWriteable[]
            {
                Control
            };
        }
    }

    /// <summary>
    /// Int setting following the same Writeable pattern as the other Key controls.
    /// </summary>
    [System.Serializable]
    public sealed class KeyMaxToCorners_Control : Foundation.Writeable<int, Foundation.Value_int>
    {
        public static readonly string MyName = "KeyMaxToCorners_Control";
        
        internal KeyMaxToCorners_Control(Foundation.Tracking hasChanges, Foundation.Tracking hasUpdated,
            out Foundation.Secured<int, Foundation.Value_int> currentValue,
            out Foundation.Secured<int, Foundation.Value_int> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
            //empty
        }

        internal KeyMaxToCorners_Control(KeyMaxToCorners_Control old) : base(old)
        {
            //empty
        }

        /// <summary>
        /// Only Value_int.TryValidate decides whether a proposed int is kept.
        /// </summary>
        protected override bool Validate(int value)
        {
            return Foundation.Value_int.TryValidate(value);
        }
    }

    [System.Serializable]
    public sealed class KeyMaxToCorners_Feature : Foundation.Feature
    {
        public static readonly string MyName = "KeyMaxToCorners";

        public readonly KeyMaxToCorners_Control Control;

        internal KeyMaxToCorners_Feature(Foundation.Tracking hasChanges, Foundation.Tracking hasUpdated,
            out Foundation.Secured<Foundation.Usability, Foundation.Value_Usability> usability,
            out Foundation.Secured<int, Foundation.Value_int> currentValue,
            out Foundation.Secured<int, Foundation.Value_int> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            // Control is created with the tracking objects the feature received, so both share
            // them.
            Control = new KeyMaxToCorners_Control(hasChanges, hasUpdated, out currentValue, out defaultValue);

            this.Writeables = new Foundation.IWriteable[]
            {
                Control
            };
        }

        internal KeyMaxToCorners_Feature(KeyMaxToCorners_Feature old) : base(old)
        {
            // Independent control built from old.Control for the copy.
            Control = new KeyMaxToCorners_Control(old.Control);

            this.Writeables = new Foundation.IWriteable[]
            {
                Control
            };
        }
    }

    /// <summary>
    /// Int setting; differs from the neighbouring Key controls only in its name.
    /// </summary>
    [System.Serializable]
    public sealed class KeyMaxToDesktop_Control : Foundation.Writeable<int, Foundation.Value_int>
    {
        public static readonly string MyName = "KeyMaxToDesktop_Control";
        
        internal KeyMaxToDesktop_Control(Foundation.Tracking hasChanges, Foundation.Tracking hasUpdated,
            out Foundation.Secured<int, Foundation.Value_int> currentValue,
            out Foundation.Secured<int, Foundation.Value_int> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
            //empty
        }

        internal KeyMaxToDesktop_Control(KeyMaxToDesktop_Control old) : base(old)
        {
            //empty
        }

        /// <summary>
        /// Same delegation to Value_int.TryValidate, with no setting-specific bounds.
        /// </summary>
        protected override bool Validate(int value)
        {
            return Foundation.Value_int.TryValidate(value);
        }
    }

    [System.Serializable]
    public sealed class KeyMaxToDesktop_Feature : Foundation.Feature
    {
        public static readonly string MyName = "KeyMaxToDesktop";

        public readonly KeyMaxToDesktop_Control Control;

        internal KeyMaxToDesktop_Feature(Foundation.Tracking hasChanges, Foundation.Tracking hasUpdated,
            out Foundation.Secured<Foundation.Usability, Foundation.Value_Usability> usability,
            out Foundation.Secured<int, Foundation.Value_int> currentValue,
            out Foundation.Secured<int, Foundation.Value_int> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            // Forwarding the out parameters here is how the caller receives the current and
            // default slots.
            Control = new KeyMaxToDesktop_Control(hasChanges, hasUpdated, out currentValue, out defaultValue);

            this.Writeables = new Foundation.IWriteable[]
            {
                Control
            };
        }

        internal KeyMaxToDesktop_Feature(KeyMaxToDesktop_Feature old) : base(old)
        {
            // New control built from old.Control before Writeables is rebuilt to list it.
            Control = new KeyMaxToDesktop_Control(old.Control);

            this.Writeables = new Foundation.IWriteable[]
            {
                Control
            };
        }
    }

    /// <summary>
    /// Last int setting in the Key region, with the same layout as the others.
    /// </summary>
    [System.Serializable]
    public sealed class KeyMaxToMain_Control : Foundation.Writeable<int, Foundation.Value_int>
    {
        public static readonly string MyName = "KeyMaxToMain_Control";
        
        internal KeyMaxToMain_Control(Foundation.Tracking hasChanges, Foundation.Tracking hasUpdated,
            out Foundation.Secured<int, Foundation.Value_int> currentValue,
            out Foundation.Secured<int, Foundation.Value_int> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
            //empty
        }

        internal KeyMaxToMain_Control(KeyMaxToMain_Control old) : base(old)
        {
            //empty
        }

        /// <summary>
        /// Accepts or refuses a proposed int solely through Value_int.TryValidate.
        /// </summary>
        protected override bool Validate(int value)
        {
            return Foundation.Value_int.TryValidate(value);
        }
    }

    [System.Serializable]
    public sealed class KeyMaxToMain_Feature : Foundation.Feature
    {
        public static readonly string MyName = "KeyMaxToMain";

        public readonly KeyMaxToMain_Control Control;

        /// <summary>
        /// Ends with usability, currentValue and defaultValue all assigned, as C# requires for out
        /// parameters.
        /// </summary>
        internal KeyMaxToMain_Feature(Foundation.Tracking hasChanges, Foundation.Tracking hasUpdated,
            out Foundation.Secured<Foundation.Usability, Foundation.Value_Usability> usability,
            out Foundation.Secured<int, Foundation.Value_int> currentValue,
            out Foundation.Secured<int, Foundation.Value_int> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            Control = new KeyMaxToMain_Control(hasChanges, hasUpdated, out currentValue, out defaultValue);

            // Set after Control so the single-entry list holds the constructed control rather than
            // null.
            this.Writeables = new Foundation.IWriteable[]
            {
                Control
            };
        }

        internal KeyMaxToMain_Feature(KeyMaxToMain_Feature old) : base(old)
        {
            // The copy gets its own control built from old.Control, and the list below is pointed
            // at it.
            Control = new KeyMaxToMain_Control(old.Control);

            this.Writeables = new Foundation.IWriteable[]
            {
                Control
            };
        }
    }

    #endregion Key
}
