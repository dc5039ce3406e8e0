/*
 * Declares the remaining monitor features. Each one is a serializable Feature that wraps exactly
 * one control of its own value type and lists it as its only Writeable. Every feature passes its
 * MyName to both its base and its control, so the two share one name. Each feature has three
 * constructors: a fresh one that returns the usability, current and default handles through out
 * parameters; one built from a cousin feature of the same type that returns those handles too; and
 * a copy constructor. The assembly attribute lets the second-generation monitor aspect's assembly
 * call these internal constructors.
 */
using System;
using System.Runtime.CompilerServices;
using VELVIVEX.CLI.Foundation;

// The second-generation monitor aspect (SDeviceCRT2) holds these features too.
[assembly: InternalsVisibleTo("CLI.Aspect.DeviceCRT2.Graphics.Shared")]

namespace VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Shared
{
    // The monitor's features beside MonitorInfo_Feature (CRT.cs), which the runtime and the pages name.

    /// <summary>
    /// A feature named "MonitorAttr" that holds exactly one writeable control, as MonitorInfo_Feature.
    /// </summary>
    [Serializable]
    public sealed class MonitorAttr_Feature : Feature
    {
        /// <summary>
        /// Given to both the base and the control, unlike the demo features, whose controls carry a
        /// name of their own.
        /// </summary>
        public static readonly string MyName = "MonitorAttr";

        public readonly MonitorAttr_Control Control;

        /// <summary>
        /// For a new aspect: the base sets usability and the control sets currentValue and
        /// defaultValue before the constructor returns.
        /// </summary>
        internal MonitorAttr_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<MonitorAttr, Value_MonitorAttr> currentValue, out Secured<MonitorAttr, Value_MonitorAttr> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            Control = new MonitorAttr_Control(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue);
            Writeables = new IWriteable[] { Control };
        }

        /// <summary>
        /// Builds from another feature of the same type and still returns the usability, current
        /// and default handles, so the holder can reach the feature it now has.
        /// </summary>
        internal MonitorAttr_Feature(MonitorAttr_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<MonitorAttr, Value_MonitorAttr> currentValue, out Secured<MonitorAttr, Value_MonitorAttr> defaultValue)
            : base(cousin, out usability)
        {
            Control = new MonitorAttr_Control(cousin.Control, out currentValue, out defaultValue);
            Writeables = new IWriteable[] { Control };
        }

        /// <summary>
        /// The copy receives a new control built from old_.Control and its own one-element
        /// Writeables array.
        /// </summary>
        internal MonitorAttr_Feature(MonitorAttr_Feature old_)
            : base(old_)
        {
            Control = new MonitorAttr_Control(old_.Control);
            Writeables = new IWriteable[] { Control };
        }
    }

    /// <summary>
    /// A feature named "ScreenPosition" that holds exactly one writeable control, as MonitorInfo_Feature.
    /// </summary>
    [Serializable]
    public sealed class ScreenPosition_Feature : Feature
    {
        public static readonly string MyName = "ScreenPosition";

        /// <summary>
        /// The adjustments page reads and writes its Requested ScreenPosition, changing only
        /// HorizontalCurrent and VerticalCurrent.
        /// </summary>
        public readonly ScreenPosition_Control Control;

        internal ScreenPosition_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<ScreenPosition, Value_ScreenPosition> currentValue, out Secured<ScreenPosition, Value_ScreenPosition> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            Control = new ScreenPosition_Control(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue);
            Writeables = new IWriteable[] { Control };
        }

        /// <summary>
        /// Same cousin pattern as in MonitorAttr_Feature.
        /// </summary>
        internal ScreenPosition_Feature(ScreenPosition_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<ScreenPosition, Value_ScreenPosition> currentValue, out Secured<ScreenPosition, Value_ScreenPosition> defaultValue)
            : base(cousin, out usability)
        {
            Control = new ScreenPosition_Control(cousin.Control, out currentValue, out defaultValue);
            Writeables = new IWriteable[] { Control };
        }

        internal ScreenPosition_Feature(ScreenPosition_Feature old_)
            : base(old_)
        {
            Control = new ScreenPosition_Control(old_.Control);
            Writeables = new IWriteable[] { Control };
        }
    }

    /// <summary>
    /// A feature named "ScreenSize" that holds exactly one writeable control, as MonitorInfo_Feature.
    /// </summary>
    [Serializable]
    public sealed class ScreenSize_Feature : Feature
    {
        public static readonly string MyName = "ScreenSize";

        /// <summary>
        /// The page reads the min, max and current values for both axes from its Requested
        /// ScreenSize to set the sliders and the drag area.
        /// </summary>
        public readonly ScreenSize_Control Control;

        internal ScreenSize_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<ScreenSize, Value_ScreenSize> currentValue, out Secured<ScreenSize, Value_ScreenSize> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            Control = new ScreenSize_Control(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue);
            Writeables = new IWriteable[] { Control };
        }

        internal ScreenSize_Feature(ScreenSize_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<ScreenSize, Value_ScreenSize> currentValue, out Secured<ScreenSize, Value_ScreenSize> defaultValue)
            : base(cousin, out usability)
        {
            Control = new ScreenSize_Control(cousin.Control, out currentValue, out defaultValue);
            Writeables = new IWriteable[] { Control };
        }

        internal ScreenSize_Feature(ScreenSize_Feature old_)
            : base(old_)
        {
            Control = new ScreenSize_Control(old_.Control);
            Writeables = new IWriteable[] { Control };
        }
    }

    /// <summary>
    /// A feature named "Sync" that holds exactly one writeable control, as MonitorInfo_Feature.
    /// </summary>
    [Serializable]
    public sealed class Sync_Feature : Feature
    {
        public static readonly string MyName = "Sync";

        /// <summary>
        /// The page ticks its boxes from the Requested HorizontalCurrent, VerticalCurrent and
        /// CompositeSync, and writes them back on each click.
        /// </summary>
        public readonly Sync_Control Control;

        internal Sync_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<Sync, Value_Sync> currentValue, out Secured<Sync, Value_Sync> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            Control = new Sync_Control(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue);
            Writeables = new IWriteable[] { Control };
        }

        internal Sync_Feature(Sync_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<Sync, Value_Sync> currentValue, out Secured<Sync, Value_Sync> defaultValue)
            : base(cousin, out usability)
        {
            Control = new Sync_Control(cousin.Control, out currentValue, out defaultValue);
            Writeables = new IWriteable[] { Control };
        }

        /// <summary>
        /// The copy gets its own Sync_Control, built from old_.Control.
        /// </summary>
        internal Sync_Feature(Sync_Feature old_)
            : base(old_)
        {
            Control = new Sync_Control(old_.Control);
            Writeables = new IWriteable[] { Control };
        }
    }

    /// <summary>
    /// A feature named "TroubleShoot" that holds exactly one writeable control, as MonitorInfo_Feature.
    /// </summary>
    [Serializable]
    public sealed class TroubleShoot_Feature : Feature
    {
        public static readonly string MyName = "TroubleShoot";

        /// <summary>
        /// Holds a TroubleShoot value; it is built and copied in the same way as the other
        /// features.
        /// </summary>
        public readonly TroubleShoot_Control Control;

        internal TroubleShoot_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<TroubleShoot, Value_TroubleShoot> currentValue, out Secured<TroubleShoot, Value_TroubleShoot> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            Control = new TroubleShoot_Control(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue);
            Writeables = new IWriteable[] { Control };
        }

        internal TroubleShoot_Feature(TroubleShoot_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<TroubleShoot, Value_TroubleShoot> currentValue, out Secured<TroubleShoot, Value_TroubleShoot> defaultValue)
            : base(cousin, out usability)
        {
            Control = new TroubleShoot_Control(cousin.Control, out currentValue, out defaultValue);
            Writeables = new IWriteable[] { Control };
        }

        internal TroubleShoot_Feature(TroubleShoot_Feature old_)
            : base(old_)
        {
            Control = new TroubleShoot_Control(old_.Control);
            Writeables = new IWriteable[] { Control };
        }
    }

    /// <summary>The sync signals as the monitor's Sync keeps them: each one off or on.</summary>
    public enum Horizontal_Sync { Disabled, Enabled }

    /// <summary>
    /// Same member order, so Disabled is 0 and Enabled is 1; the page casts these to int to compare
    /// with, and to set, Sync.VerticalCurrent.
    /// </summary>
    public enum Vertical_Sync { Disabled, Enabled }
}
