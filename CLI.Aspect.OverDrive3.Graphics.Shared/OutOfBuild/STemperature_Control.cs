/*
 * A read-only temperature status built from an int property, its minimum and maximum limits, and a
 * name, all passed to the base.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.OverDrive3.Graphics.Shared
{
    [Serializable]
    public sealed class STemperature_Control : SPropertySetting_Temperature
    {
        public STemperature_Control(SProperty_Int R, int MinIn,
            int MaxIn, string Name) :
            base(R, MinIn, MaxIn, Name)
        {
        }
    }
}
