/*
 * Groups the OverDrive2 settings into one feature: an enabled flag plus temperature, core clock
 * and memory clock controls, each bounded by the min and max passed in. The constructor wraps each
 * incoming property in its control and lists all four in _SProperties in that fixed order.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.OverDrive2.Graphics.Shared
{
    [Serializable]
    public sealed partial class SOverDriveFeature : SFeature
    {
        #region Construction
        public SOverDriveFeature
            (
                SProperty_Bool   Enabled_C, 
                SProperty_Int    Temperature_C,
                int              MinTemperature,
                int              MaxTemperature, 
                SProperty_Int    CoreClock_C,
                int              MinCoreClock,
                int              MaxCoreClock,
                SProperty_Int    MemoryClock_C,
                int              MinMemoryClock,
                int              MaxMemoryClock

            )
            : base("OverDrive2")
        {
            #region Initialize Properties

            //Creating Property Objects
            Enabled      = new SEnabled_Control(Enabled_C);         //Enabled
            // Limits are stored per control, so MinTemperature and MaxTemperature become only this
            // control's MinLimit and MaxLimit and do not affect the clock controls below.
            Temperature  = new SOverDrive_Control(Temperature_C,  MinTemperature,  MaxTemperature,  "Temperature");  //Temperature
            CoreClock    = new SOverDrive_Control(CoreClock_C,    MinCoreClock,    MaxCoreClock,    "CoreClock");    //CoreClock
            MemoryClock  = new SOverDrive_Control(MemoryClock_C,  MinMemoryClock,  MaxMemoryClock,  "MemoryClock");  //MemoryClock
   
            //And makeing an array of them (Required by SFeature)
            _SProperties = new SProperty[] {Enabled, Temperature, CoreClock, MemoryClock};
            #endregion 
        }
        #endregion
    }
}
