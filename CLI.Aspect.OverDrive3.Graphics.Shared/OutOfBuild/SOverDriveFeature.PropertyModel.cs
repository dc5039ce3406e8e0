/*
 * Groups the settings of one "Overdrive3" feature: two bool switches, a read-only core
 * temperature, and the core and memory clocks with their limits, current values and steps, each
 * given a display name.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.OverDrive3.Graphics.Shared
{
    [Serializable]
    public sealed partial class SOverDriveFeature : SFeature
    {
        public SOverDriveFeature(SProperty_Bool Enabled_3DOnly,
            SProperty_Bool Enabled_Logon,
            SProperty_Int Temperature_C, int MinTemperature, int MaxTemperature,
            SProperty_Int CoreClock_C, int MinCoreClock, int MaxCoreClock, int CurrentCoreClock, int StepCoreClock,
            SProperty_Int MemoryClock_C, int MinMemoryClock, int MaxMemoryClock, int CurrentMemoryClock, int StepMemoryClock) :
            base("Overdrive3")
        {
            Enable3D = new SEnabled_Control(Enabled_3DOnly, "Enable OD3 for 3D Only");
            EnableLogon = new SEnabled_Control(Enabled_Logon, "Enable new settings at logon");
            Temperature = new STemperature_Control(Temperature_C, MinTemperature, MaxTemperature, "Core Temperature");
            CoreClock = new SOverDrive_Control(CoreClock_C, MinCoreClock, MaxCoreClock, CurrentCoreClock, StepCoreClock, "CoreClock");
            MemoryClock = new SOverDrive_Control(MemoryClock_C, MinMemoryClock, MaxMemoryClock, CurrentMemoryClock, StepMemoryClock, "MemoryClock");

            // Temperature is built but left out of _SProperties, so any code walking this array
            // sees only the two switches and the two clocks.
            _SProperties = new SProperty[4] { Enable3D, EnableLogon, CoreClock, MemoryClock };
        }
    }
}
