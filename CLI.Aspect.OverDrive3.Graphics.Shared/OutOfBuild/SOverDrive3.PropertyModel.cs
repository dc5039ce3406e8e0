/*
 * Builds the "Overdrive3" aspect model, which holds one overdrive feature as the only entry in
 * _SFeatures and marks the aspect as supporting profiles. One constructor creates a new feature
 * from the bool and int properties and their limits, while the other reuses the feature and array
 * of an existing instance.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.OverDrive3.Graphics.Shared
{
    [Serializable]
    public sealed partial class SOverDrive3 : SAspect
    {
        public SOverDrive3(IAspect iAspect, 
            SProperty_Bool Enabled_3DOnly,
            SProperty_Bool Enabled_Logon,
            SProperty_Int Temperature_C, int MinTemperature, int MaxTemperature,
            SProperty_Int CoreClock_C, int MinCoreClock, int MaxCoreClock, int CurrentCoreClock, int StepCoreClock,
            SProperty_Int MemoryClock_C, int MinMemoryClock, int MaxMemoryClock, int CurrentMemoryClock, int StepMemoryClock) : 
            base("Overdrive3", iAspect)
        {
            OverDrive = new SOverDriveFeature(Enabled_3DOnly, Enabled_Logon, Temperature_C,
              MinTemperature, MaxTemperature, CoreClock_C, MinCoreClock, MaxCoreClock,
              CurrentCoreClock, StepCoreClock, MemoryClock_C, MinMemoryClock, MaxMemoryClock,
              CurrentMemoryClock, StepMemoryClock);
            _SFeatures = new SFeature[1] { OverDrive };

            supportProfile = true;
        }

        public SOverDrive3(IAspect iAspect, SOverDrive3 sOverdrive3) :
            base("Overdrive3", iAspect)
        {
            OverDrive = sOverdrive3.OverDrive;
            // The array reference is shared, not copied, so changes to its entries show in both
            // instances.
            _SFeatures = sOverdrive3._SFeatures;

            supportProfile = true;
        }
    }
}
