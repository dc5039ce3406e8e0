/*
 * Extends the base power-play feature with one extra read-only integer, BatteryLevel, and sets the
 * feature's Writeables and Immutables lists so that BatteryLevel is listed with the other
 * immutables. The three constructors follow the base constructors. One builds the feature from a
 * name and two Tracking objects, one builds it from a cousin, and one copies an old instance. The
 * first two return a Secured handle for every value through out parameters, while the copy returns
 * none.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.PowerPlayDPPE.Graphics.Shared
{

    [Serializable]
    public sealed class SPowerPlayBatteryFeature : SPowerPlayFeature
    {
        /// <summary>
        /// Read-only battery level. It is built with hasUpdated but not hasChanges, and it goes in
        /// the immutables list rather than the writeables.
        /// </summary>
        public readonly SPowerPlayPropertySetting_ImmutableInt BatteryLevel;

        public SPowerPlayBatteryFeature(
            string name, Tracking hasChanges, Tracking hasUpdated,
            out Secured<bool, Value_bool> enabled_C, out Secured<bool, Value_bool> enabled_D,
            out Secured<bool, Value_bool> activePowerSource_C,
            out Secured<int, Value_int> numOfStatesEnabled_C,
            out Secured<int, Value_int> preferredSliderPos_Max, out Secured<int, Value_int> preferredSliderPos_C, out Secured<int, Value_int> preferredSliderPos_D,
            out Secured<int, Value_int> BatteryLevel_C_,
            out Secured<Usability, Value_Usability> usability)
            : base(
            name, hasChanges, hasUpdated,
            out enabled_C, out enabled_D,
            out activePowerSource_C, out numOfStatesEnabled_C,
            out preferredSliderPos_Max, out preferredSliderPos_C, out preferredSliderPos_D,
            out usability)
        {
            // The label is the feature name plus a suffix, so the feature that SPowerPlayDPPE
            // builds under the name "Battery" gets the label "Battery Battery Level".
            BatteryLevel = new SPowerPlayPropertySetting_ImmutableInt(name + " Battery Level", hasUpdated, out BatteryLevel_C_);

            // Assigned after BatteryLevel exists, because an array initializer reads each field
            // when it runs. Building the list any earlier would store null in the BatteryLevel
            // slot. Only Enabled and PreferredSetting are writeable.
            this.Writeables = new IWriteable[]
            {
                this.Enabled,
                this.PreferredSetting,
            };

            this.Immutables = new IImmutable[]
            {
                this.NumOfStatesEnabled,
                this.ActivePowerSource,
                this.BatteryLevel
            };
        }

        public SPowerPlayBatteryFeature(
            SPowerPlayBatteryFeature cousin,
            out Secured<bool, Value_bool> enabled_C, out Secured<bool, Value_bool> enabled_D,
            out Secured<bool, Value_bool> activePowerSource_C,
            out Secured<int, Value_int> numOfStatesEnabled_C,
            out Secured<int, Value_int> preferredSliderPos_Max, out Secured<int, Value_int> preferredSliderPos_C, out Secured<int, Value_int> preferredSliderPos_D,
            out Secured<int, Value_int> BatteryLevel_C_,
            out Secured<Usability, Value_Usability> usability)
            : base(cousin, out enabled_C, out enabled_D,
            out activePowerSource_C, out numOfStatesEnabled_C,
            out preferredSliderPos_Max, out preferredSliderPos_C, out preferredSliderPos_D,
            out usability)
        {
            // Uses the cousin's BatteryLevel as its source and gives the caller a new handle
            // through BatteryLevel_C_.
            BatteryLevel = new SPowerPlayPropertySetting_ImmutableInt(cousin.BatteryLevel, out BatteryLevel_C_);

            this.Writeables = new IWriteable[]
                    {
                        this.Enabled,
                        this.PreferredSetting,
                    };

            this.Immutables = new IImmutable[]
                    {
                        this.NumOfStatesEnabled,
                        this.ActivePowerSource,
                        this.BatteryLevel
                    };

        }

        /// <summary>
        /// Copy constructor. Unlike the other two constructors, it returns no Secured handles.
        /// </summary>
        public SPowerPlayBatteryFeature(SPowerPlayBatteryFeature old)
            : base(old)
        {
            BatteryLevel = new SPowerPlayPropertySetting_ImmutableInt(old.BatteryLevel);

            // Rebuilt here so that both lists point at this instance's members and not at old's.
            this.Writeables = new IWriteable[]
                      {
                        this.Enabled,
                        this.PreferredSetting,
                      };

            this.Immutables = new IImmutable[]
                      {
                        this.NumOfStatesEnabled,
                        this.ActivePowerSource,
                        this.BatteryLevel
                      };
        }
    }
}
