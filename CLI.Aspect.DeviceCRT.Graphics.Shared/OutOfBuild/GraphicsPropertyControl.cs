/*
 * Binds each graphics property wrapper to a named setting. Every class here is sealed and
 * serializable, and each passes its SProperty_ wrapper and a fixed feature name to the matching
 * SPropertySetting_ base without adding anything else.
 */
using System;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Shared
{
    [Serializable]
    public sealed class SFeatureMonitorInfo_Control : SPropertySetting_MonitorInfo
    {
        /// <summary>
        /// Each name is "Feature" followed by the property's type name; for example, MonitorInfo
        /// gives "FeatureMonitorInfo". Apart from the types, that string is the only thing that
        /// differs between these classes.
        /// </summary>
        public SFeatureMonitorInfo_Control(SProperty_MonitorInfo R) : base(R, "FeatureMonitorInfo") { }
    }

    [Serializable]
    public sealed class SFeatureMonitorAttr_Control : SPropertySetting_MonitorAttr
    {
        public SFeatureMonitorAttr_Control(SProperty_MonitorAttr R) : base(R, "FeatureMonitorAttr") { }
    }

    [Serializable]
    public sealed class SFeatureScreenPosition_Control: SPropertySetting_ScreenPosition
    {
        public SFeatureScreenPosition_Control(SProperty_ScreenPosition R) : base(R, "FeatureScreenPosition") { }
    }

    [Serializable]
    public sealed class SFeatureScreenSize_Control : SPropertySetting_ScreenSize
    {
        public SFeatureScreenSize_Control(SProperty_ScreenSize R) : base(R,"FeatureScreenSize") { }
    }

    [Serializable]
    public sealed class SFeatureSync_Control : SPropertySetting_Sync
    {
        public SFeatureSync_Control(SProperty_Sync R) : base(R, "FeatureSync") { }
    }

    [Serializable]
    public sealed class SFeatureTroubleShoot_Control: SPropertySetting_TroubleShoot
    {
        /// <summary>
        /// Each constructor takes the wrapper by its concrete type, so passing the wrong kind of
        /// wrapper fails at compile time.
        /// </summary>
        public SFeatureTroubleShoot_Control(SProperty_TroubleShoot R) : base(R, "FeatureTroubleShoot") { }
    }

} // end namespace VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Shared 
