/*
 * A sealed overdrive setting that passes an int property, its limits, current value, step and name
 * straight to the base.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.OverDrive3.Graphics.Shared
{
    [Serializable]
    public sealed class SOverDrive_Control : SPropertySetting_OverDrive
    {
        public SOverDrive_Control(SProperty_Int R, int MinIn, int MaxIn,
            int CurrentIn, int StepIn, string NameIn) : 
            base(R, MinIn, MaxIn, CurrentIn, StepIn, NameIn)
        {
        }
    }
}
