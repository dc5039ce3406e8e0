// The fields of the MDProp features and of SMDProp that their constructors set and their callers read.

namespace VELVIVEX.CLI.Aspect.MDProp.HydraVision.Shared
{
    public sealed partial class DeskCount_Control
    {
        public static readonly string MyName;
    }

    public sealed partial class DeskCount_Feature
    {
        public static readonly string MyName;
        /// <summary>
        /// RT_MDProp reads each option's Requested value and UnApplied state through this Control
        /// field.
        /// </summary>
        public readonly DeskCount_Control Control;
    }

    public sealed partial class EnableMD_Control
    {
        public static readonly string MyName;
    }

    public sealed partial class EnableMD_Feature
    {
        public static readonly string MyName;
        public readonly EnableMD_Control Control;
    }

    public sealed partial class Mousewheel_Control
    {
        public static readonly string MyName;
    }

    public sealed partial class Mousewheel_Feature
    {
        public static readonly string MyName;
        public readonly Mousewheel_Control Control;
    }

    public sealed partial class PreserveSettings_Control
    {
        public static readonly string MyName;
    }

    public sealed partial class PreserveSettings_Feature
    {
        public static readonly string MyName;
        public readonly PreserveSettings_Control Control;
    }

    public sealed partial class ShowIcon_Control
    {
        public static readonly string MyName;
    }

    public sealed partial class ShowIcon_Feature
    {
        public static readonly string MyName;
        public readonly ShowIcon_Control Control;
    }

    public sealed partial class SMDProp
    {
        /// <summary>
        /// RT_MDProp passes this name to its base constructor.
        /// </summary>
        public static readonly string AspectName;
        /// <summary>
        /// This string is passed to RegisterWindowMessage to obtain WM_BRALATIA_MULTIVIEW.
        /// </summary>
        public static readonly string APPIANMESSAGESTRING;
        /// <summary>
        /// The only field here that is not readonly: RT_MDProp's constructor stores the registered
        /// number in it, so it reads 0 until an RT_MDProp exists.
        /// </summary>
        public static int WM_BRALATIA_MULTIVIEW;
        /// <summary>
        /// FindWindow looks up this window class; a window of this class existing is what counts as
        /// multiple desktops being on.
        /// </summary>
        public static readonly string MDClassName;
        /// <summary>
        /// There is one feature for each registry value RT_MDProp writes: DeskCount, Enabled,
        /// MouseWheel, PreserveDisplaySettings and ShowIcon.
        /// </summary>
        public readonly DeskCount_Feature DeskCountFeature;
        public readonly EnableMD_Feature EnableMDFeature;
        public readonly Mousewheel_Feature MousewheelFeature;
        public readonly PreserveSettings_Feature PreserveSettingsFeature;
        public readonly ShowIcon_Feature ShowIconFeature;
    }
}
