/*
 * Wraps a boolean property as a setting and passes it to the base with the label "OverDrive
 * Enabled".
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.OverDrive2.Graphics.Shared
{
    [Serializable]
    public sealed class SEnabled_Control : SPropertySetting_Bool
    {
        public SEnabled_Control(SProperty_Bool R)
            : base(R, "OverDrive Enabled")
        {
        }
    }
}
