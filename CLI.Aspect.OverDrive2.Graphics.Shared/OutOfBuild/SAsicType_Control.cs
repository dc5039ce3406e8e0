using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.OverDrive2.Graphics.Shared
{
    /// <summary>
    /// Read-only chip type shown as a status string under the label "Asic Type"; it has no apply
    /// step of its own.
    /// </summary>
    [Serializable]
    public sealed class SAsicType_Control : SPropertyStatus_String
    {
        public SAsicType_Control(SProperty_String R)
            : base(R, "Asic Type")
        {
        }

        public override bool UnApplied()
        {
            //Since we in Property Status mode, we are not Apply. Therefore we should always return true
            return true;
        }
    }
}
