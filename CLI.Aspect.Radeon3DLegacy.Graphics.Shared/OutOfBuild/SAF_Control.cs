using System;

namespace VELVIVEX.CLI.Aspect.Radeon3DLegacy.Graphics.Shared
{
    // SProperty
    [Serializable]
    public sealed class SAF_Control
        : SPropertySetting_APQ
    {
        // Construction
        public SAF_Control (SProperty_APQ R) : base (R, "AnisoType") { }
    }
}
