/*
 * Builds the Overdrive2 aspect from the properties and limits it receives. The string property
 * becomes an AsicType status control, while the enabled flag and the three integer properties with
 * their min/max pairs go straight through to one SOverDriveFeature. Only that feature is placed in
 * _SFeatures, and the aspect is marked as supporting profiles.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.OverDrive2.Graphics.Shared
{
    [Serializable]
    public sealed partial class SOverDrive2 : SAspect
    {
        #region Construction
        public SOverDrive2
            (
                IAspect            iAspect,
                SProperty_String   AsicType_C,
                SProperty_Bool     Enabled_C, 
                SProperty_Int      Temperature_C,
                int                MinTemperature,
                int                MaxTemperature, 
                SProperty_Int      CoreClock_C,
                int                MinCoreClock,
                int                MaxCoreClock,
                SProperty_Int      MemoryClock_C,
                int                MinMemoryClock,
                int                MaxMemoryClock
            )

            : base("Overdrive2", iAspect)
        {
            #region Initialize Features

            AsicType  = new SAsicType_Control(AsicType_C);
            // Each integer property is followed by its own min and max, for example Temperature_C
            // then MinTemperature and MaxTemperature, in the same order as the SOverDriveFeature
            // constructor; since all limits are int, swapped pairs would still compile but attach
            // the wrong range.
            OverDrive = new SOverDriveFeature
                (
                    Enabled_C,
                    Temperature_C,
                     MinTemperature, MaxTemperature,
                    CoreClock_C,
                     MinCoreClock,MaxCoreClock,
                    MemoryClock_C,
                    MinMemoryClock,MaxMemoryClock
                );


            //And makeing an array of them (Required by SAspect)
            _SFeatures = new SFeature[] { OverDrive };

            #endregion

            #region Profiling

            //We need to set this property to true, so that OCAL knows that this component support
            //Profiling
            this.supportProfile = true;

            #endregion
        }
        #endregion
    }
}
