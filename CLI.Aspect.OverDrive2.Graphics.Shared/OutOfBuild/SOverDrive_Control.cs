/*
 * Sealed overdrive integer setting that passes its property, min and max limits and name unchanged
 * to the base.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.OverDrive2.Graphics.Shared
{
    [Serializable]
    public sealed class SOverDrive_Control : SPropertySetting_OverDrive
    {
        public SOverDrive_Control(SProperty_Int R, int MinIn, int MaxIn, string Name)
            : base(R, MinIn, MaxIn, Name)
        {
        }
    }
}
