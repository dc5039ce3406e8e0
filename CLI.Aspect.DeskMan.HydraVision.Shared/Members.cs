// The fields of the DeskMan features and of SDeskMan that their constructors set and their callers read.

namespace VELVIVEX.CLI.Aspect.DeskMan.HydraVision.Shared
{
    public sealed partial class EnableDM_Control
    {
        /// <summary>
        /// Static readonly, so each name can be assigned only in an initializer or static
        /// constructor of its own class; each _Control and its _Feature have separate name fields.
        /// </summary>
        public static readonly string MyName;
    }

    public sealed partial class EnableDM_Feature
    {
        public static readonly string MyName;
        /// <summary>
        /// Each feature class has one Control field of its matching _Control class; being readonly,
        /// it can be set only while the feature is being constructed.
        /// </summary>
        public readonly EnableDM_Control Control;
    }

    public sealed partial class SingleWindowMode_Control
    {
        public static readonly string MyName;
    }

    public sealed partial class SingleWindowMode_Feature
    {
        public static readonly string MyName;
        public readonly SingleWindowMode_Control Control;
    }

    public sealed partial class MaximizeButtonControl_Control
    {
        public static readonly string MyName;
    }

    public sealed partial class MaximizeButtonControl_Feature
    {
        public static readonly string MyName;
        public readonly MaximizeButtonControl_Control Control;
    }

    public sealed partial class ChildMaxEnabled_Control
    {
        public static readonly string MyName;
    }

    public sealed partial class ChildMaxEnabled_Feature
    {
        public static readonly string MyName;
        public readonly ChildMaxEnabled_Control Control;
    }

    public sealed partial class DialogPositionEnabled_Control
    {
        public static readonly string MyName;
    }

    public sealed partial class DialogPositionEnabled_Feature
    {
        public static readonly string MyName;
        public readonly DialogPositionEnabled_Control Control;
    }

    public sealed partial class DialogPositionControl_Control
    {
        public static readonly string MyName;
    }

    public sealed partial class DialogPositionControl_Feature
    {
        public static readonly string MyName;
        /// <summary>
        /// Here the stem itself ends in Control: DialogPositionControl_Feature is the feature and
        /// DialogPositionControl_Control is its control, so go by the suffix to tell them apart.
        /// </summary>
        public readonly DialogPositionControl_Control Control;
    }

    public sealed partial class DialogMonitorNumber_Control
    {
        public static readonly string MyName;
    }

    public sealed partial class DialogMonitorNumber_Feature
    {
        public static readonly string MyName;
        public readonly DialogMonitorNumber_Control Control;
    }

    public sealed partial class PreserveAPS_Control
    {
        public static readonly string MyName;
    }

    public sealed partial class PreserveAPS_Feature
    {
        public static readonly string MyName;
        public readonly PreserveAPS_Control Control;
    }

    public sealed partial class SDeskMan
    {
        /// <summary>
        /// One readonly field per feature, in the same order as the classes above; each can be
        /// assigned only inside an SDeskMan constructor.
        /// </summary>
        public readonly EnableDM_Feature EnableDMFeature;
        public readonly SingleWindowMode_Feature SingleWindowModeFeature;
        public readonly MaximizeButtonControl_Feature MaximizeButtonControlFeature;
        public readonly ChildMaxEnabled_Feature ChildMaxEnabledFeature;
        public readonly DialogPositionEnabled_Feature DialogPositionEnabledFeature;
        public readonly DialogPositionControl_Feature DialogPositionControlFeature;
        public readonly DialogMonitorNumber_Feature DialogMonitorNumberFeature;
        public readonly PreserveAPS_Feature PreserveAPSFeature;
    }
}

namespace VELVIVEX.CLI.Aspect.DeskMan.HydraVision.Shared
{
    /// <summary>
    /// The Desktop Manager aspect as its clients reach it.
    /// </summary>
    public interface IDeskMan : VELVIVEX.CLI.Foundation.IAspect, VELVIVEX.CLI.Foundation.ICCAAFP, VELVIVEX.LOG.Foundation.IMBRO, VELVIVEX.CLI.Foundation.ICCAA
    {
    }
}
