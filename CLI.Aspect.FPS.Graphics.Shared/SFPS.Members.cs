using System;

namespace VELVIVEX.CLI.Aspect.FPS.Graphics.Shared
{
    /// <summary>
    /// A frame-rate target: whether it is on (CheckedStatus), the frames per second wanted (Want) and the range
    /// the card takes (Min, Max, Step).
    /// </summary>
    public sealed partial class GlobalFPSSettingsFeature
    {
        public static readonly string PropertyName_Mininum;
        public static readonly string PropertyName_Maximum;
        public static readonly string PropertyName_Step;
        public static readonly string PropertyName_Want;
        public static readonly string PropertyName_Enabled;

        public readonly IntegerImmutableProperty Min;
        public readonly IntegerImmutableProperty Max;
        public readonly IntegerImmutableProperty Step;
        public readonly BooleanWriteableProperty CheckedStatus;
        public readonly IntegerStepsProperty Want;
    }

    /// <summary>
    /// The frame-rate targets of an adapter: one on mains power (AC), one on battery (DC).
    /// </summary>
    public sealed partial class SFPS
    {
        public static readonly string AspectName;
        public static readonly string ACFPSSettings_Name;
        public static readonly string DCFPSSettings_Name;

        public readonly GlobalFPSSettingsFeature GlobalACFPSSettings;
        public readonly GlobalFPSSettingsFeature GlobalDCFPSSettings;
    }
}
