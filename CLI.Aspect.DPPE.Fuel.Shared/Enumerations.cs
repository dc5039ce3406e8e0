/*
 * Models a settings aspect as a tree of typed property objects: eight integer settings, each a
 * writeable value with three read-only bounds, and one power-plan feature with a read-only name
 * and two writeable strings. Each constructor passes the Secured handles its base classes create
 * back out through out parameters, so whoever builds an SFuelDPPE receives one handle per current,
 * default, bound and usability value. The two Tracking objects from the aspect's base class are
 * passed down to every feature and property, so they all report into the same pair. Copy
 * constructors rebuild the whole tree, and each level rebuilds its Features, Writeables or
 * Immutables array so it refers to the new objects rather than the source's.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DPPE.Fuel.Shared
{
    /// <summary>
    /// Read-only string property whose constructors only forward to Immutable. The base supplies,
    /// through currentValue, the handle used to set the value this property exposes.
    /// </summary>
    [Serializable]
    public sealed class StringImmutableProperty : Immutable<string, Value_string>
    {
        /// <summary>
        /// Only the hasUpdated tracker is passed, because the Immutable base constructor takes no
        /// hasChanges tracker.
        /// </summary>
        internal StringImmutableProperty(Tracking hasUpdated, out Secured<string, Value_string> currentValue, string myName) : base(myName, hasUpdated, out currentValue) { }

        /// <summary>
        /// Builds from another instance and also hands back a fresh current-value handle through
        /// currentValue, which the single-argument copy constructor below does not.
        /// </summary>
        internal StringImmutableProperty(StringImmutableProperty cousin, out Secured<string, Value_string> currentValue) : base(cousin, out currentValue) { }

        /// <summary>
        /// Used by DPPESettingsPowerPlanFeature's copy constructor to copy PowerPlanName.
        /// </summary>
        internal StringImmutableProperty(StringImmutableProperty old) : base(old) { }
    }

    /// <summary>
    /// Writeable string property with current and default handles, used for both GUID properties of
    /// the power-plan feature.
    /// </summary>
    [Serializable]
    public sealed class StringWriteableProperty : Writeable<string, Value_string>
    {
        internal StringWriteableProperty(Tracking hasChanges, Tracking hasUpdated, out Secured<string, Value_string> currentValue, out Secured<string, Value_string> defaultValue, string myName) : base(myName, hasChanges, hasUpdated, out currentValue, out defaultValue) { }

        internal StringWriteableProperty(StringWriteableProperty old) : base(old) { }

        /// <summary>
        /// Returns true for every argument, including null and the empty string, so this override
        /// rejects no value.
        /// </summary>
        protected override bool Validate(string value) { return true; }
    }

    /// <summary>
    /// Read-only integer property, used for the Min, Max and Step bounds of each
    /// DPPESettingsFeature.
    /// </summary>
    [Serializable]
    public sealed class IntegerImmutableProperty : Immutable<int, Value_int>
    {
        internal IntegerImmutableProperty(Tracking hasUpdated, out Secured<int, Value_int> currentValue, string myName) : base(myName, hasUpdated, out currentValue) { }

        internal IntegerImmutableProperty(IntegerImmutableProperty old) : base(old) { }
    }

    /// <summary>
    /// Writeable integer property whose Validate checks a candidate against three bound properties
    /// it holds by reference.
    /// </summary>
    [Serializable]
    public sealed class IntegerStepsProperty : Writeable<int, Value_int>
    {
        /// <summary>
        /// Min, Max and Step refer to the same objects the owning DPPESettingsFeature lists in
        /// Immutables. Validate reads their Current at call time, so an update to a bound changes
        /// which values pass without rebuilding this property.
        /// </summary>
        private readonly IntegerImmutableProperty Min;
        private readonly IntegerImmutableProperty Max;
        private readonly IntegerImmutableProperty Step;

        /// <summary>
        /// Min, Max and Step are assigned in the body, after the base constructor has run.
        /// </summary>
        internal IntegerStepsProperty(Tracking hasChanges, Tracking hasUpdated, out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue, IntegerImmutableProperty min, IntegerImmutableProperty max, IntegerImmutableProperty step, string myName) : base(myName, hasChanges, hasUpdated, out currentValue, out defaultValue) { Min = min; Max = max; Step = step; }

        /// <summary>
        /// The copy keeps references to the given Min, Max and Step objects (the copied feature's),
        /// not the original's.
        /// </summary>
        internal IntegerStepsProperty(IntegerStepsProperty old, IntegerImmutableProperty min, IntegerImmutableProperty max, IntegerImmutableProperty step) : base(old) { Min = min; Max = max; Step = step; }

        /// <summary>
        /// Example with Min 0, Max 100 and Step 5: 50 passes and 101 fails. With Step 0, 101
        /// passes. With Step -1, every value fails.
        /// </summary>
        protected override bool Validate(int value)
        {
            // A Step of zero skips the Min and Max checks, so any integer is accepted.
            if (0 == Step.Current) return true; // special case of no knobs
            // Both bounds are inclusive and Step must be positive. Only the range is tested: with
            // Min 0, Max 100 and Step 5, the value 7 passes.
            return value >= Min.Current && value <= Max.Current && 0 < Step.Current;
        }
    }

    /// <summary>
    /// Power-plan feature with one read-only string and two writeable strings. Unlike
    /// DPPESettingsFeature, it hands its base only hasUpdated.
    /// </summary>
    [Serializable]
    public class DPPESettingsPowerPlanFeature : Feature
    {

        /// <summary>
        /// Readonly, so Immutables always holds the same object as this field.
        /// </summary>
        public readonly StringImmutableProperty PowerPlanName;
        /// <summary>
        /// PowerPlanGUID and BasedOnMSPowerPlanGUID are not readonly, but Writeables is filled once
        /// per constructor. Assigning a new object to either field later would leave Writeables
        /// pointing at the old one.
        /// </summary>
        public StringWriteableProperty PowerPlanGUID;
        public StringWriteableProperty BasedOnMSPowerPlanGUID;

        /// <summary>
        /// hasChanges reaches only the two writeable properties, while hasUpdated goes to the base
        /// and to all three properties. The out parameters come back in name, GUID current and
        /// default, then based-on current and default order.
        /// </summary>
        internal DPPESettingsPowerPlanFeature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<string, Value_string> powerPlanName_currValue, out Secured<string, Value_string> powerPlanGUID_currValue, out Secured<string, Value_string> powerPlanGUID_defValue, out Secured<string, Value_string> basedOnMSPowerPlanGUID_currValue, out Secured<string, Value_string> basedOnMSPowerPlanGUID_defValue, string myName) : base(myName, hasUpdated, out usability)
        {
            // Each property is given its matching PropertyName_ constant as its name.
            PowerPlanName = new StringImmutableProperty(hasUpdated, out powerPlanName_currValue, PropertyName_PowerPlanName);
            PowerPlanGUID = new StringWriteableProperty(hasChanges, hasUpdated, out powerPlanGUID_currValue, out powerPlanGUID_defValue, PropertyName_PowerPlanGUID);
            BasedOnMSPowerPlanGUID = new StringWriteableProperty(hasChanges, hasUpdated, out basedOnMSPowerPlanGUID_currValue, out basedOnMSPowerPlanGUID_defValue, PropertyName_BasedOnMSPowerPlanGUID);
            // Writeables and Immutables must be filled after the fields are created so that they
            // hold the new objects, not nulls.
            Writeables = new IWriteable[] { PowerPlanGUID, BasedOnMSPowerPlanGUID };
            Immutables = new IImmutable[] { PowerPlanName };
        }

        /// <summary>
        /// Copies each property from the source, then rebuilds both arrays around the copies.
        /// Without that rebuild, the arrays would be left unassigned or would refer to the source's
        /// properties.
        /// </summary>
        internal DPPESettingsPowerPlanFeature(DPPESettingsPowerPlanFeature old) : base(old)
        {
            PowerPlanName = new StringImmutableProperty(old.PowerPlanName);
            PowerPlanGUID = new StringWriteableProperty(old.PowerPlanGUID);
            BasedOnMSPowerPlanGUID = new StringWriteableProperty(old.BasedOnMSPowerPlanGUID);
            Writeables = new IWriteable[] { PowerPlanGUID, BasedOnMSPowerPlanGUID };
            Immutables = new IImmutable[] { PowerPlanName };
        }

        
        /// <summary>
        /// Static readonly names given to the three properties. A maintainer who renames one
        /// changes the name that property is constructed with.
        /// </summary>
        public static readonly string PropertyName_PowerPlanName = "PowerPlanName";
        public static readonly string PropertyName_PowerPlanGUID = "PowerPlanGUID";
        public static readonly string PropertyName_BasedOnMSPowerPlanGUID = "BasedOnMSPowerPlanGUID";
    }

    /// <summary>
    /// One bounded integer setting: three read-only bounds plus the writeable Want, which validates
    /// against them.
    /// </summary>
    [Serializable]
    public class DPPESettingsFeature : Feature
    {
        public readonly IntegerImmutableProperty Min;
        public readonly IntegerImmutableProperty Max;
        public readonly IntegerImmutableProperty Step;
        /// <summary>
        /// Want is the only writeable property. Its reference to Min, Max and Step ties its
        /// validation to this feature's bounds.
        /// </summary>
        public IntegerStepsProperty Want; // writeable

	    /// <summary>
	    /// Passes both trackers to the base. The out parameters return current, default, min, max
	    /// and step handles, in that order after usability.
	    /// </summary>
	    internal DPPESettingsFeature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue, out Secured<int, Value_int> minValue, out Secured<int, Value_int> maxValue, out Secured<int, Value_int> stepValue, string myName) : base(myName, hasChanges, hasUpdated, out usability)
        {
            // The three bounds must exist before Want is built, because Want's constructor stores
            // references to them. Creating Want first would hand it nulls.
            Step = new IntegerImmutableProperty(hasUpdated, out stepValue, PropertyName_Step);
            Min = new IntegerImmutableProperty(hasUpdated, out minValue, PropertyName_Mininum);
            Max = new IntegerImmutableProperty(hasUpdated, out maxValue, PropertyName_Maximum);
            Want = new IntegerStepsProperty(hasChanges, hasUpdated, out currentValue, out defaultValue, Min, Max, Step, PropertyName_Want);
            // The same Min, Max and Step objects appear both here and inside Want.
            Immutables = new IImmutable[] { Min, Max, Step };
            Writeables = new IWriteable[] { Want };
        }

        internal DPPESettingsFeature(DPPESettingsFeature old) : base(old)
        {
            // Bounds are copied first so that the copied Want can be handed the new bound objects.
            Step = new IntegerImmutableProperty(old.Step);
            Min = new IntegerImmutableProperty(old.Min);
            Max = new IntegerImmutableProperty(old.Max);
            // The copied Want validates against the fresh copies of Min, Max and Step made just
            // above.
            Want = new IntegerStepsProperty(old.Want, Min, Max, Step);
            Immutables = new IImmutable[] { Min, Max, Step};
            Writeables = new IWriteable[] { Want };
        }

        /// <summary>
        /// Names passed to the bound and Want properties. The field name PropertyName_Mininum is
        /// used as it stands, and its value is "Min".
        /// </summary>
        public static readonly string PropertyName_Mininum = "Min";
        public static readonly string PropertyName_Maximum = "Max";
        public static readonly string PropertyName_Step = "Step";
        public static readonly string PropertyName_Want = "Want";
    }

    /// <summary>
    /// Aspect holding eight bounded integer settings, indexed by DPPESettingsEnum, plus the active
    /// power plan.
    /// </summary>
    [Serializable]
    public sealed class SFuelDPPE : SAspect
    {
        /// <summary>
        /// Has NUMBER_OF_DPPESETTINGS slots, one per real enum member, each filled by the
        /// constructors below.
        /// </summary>
        public readonly DPPESettingsFeature[] DPPESettings;
        /// <summary>
        /// The power-plan feature, kept apart from DPPESettings because it holds strings rather
        /// than bounded integers.
        /// </summary>
        public readonly DPPESettingsPowerPlanFeature ActivePowerPlan;

        /// <summary>
        /// Name passed to the SAspect base constructor.
        /// </summary>
        public static readonly string AspectName = "FuelDPPE";
        /// <summary>
        /// The FName_ constants are the feature names given to each DPPESettingsFeature and to
        /// ActivePowerPlan.
        /// </summary>
        public static readonly string FName_DisplayDimTimeoutAC = "DisplayDimTimeoutAC";
        public static readonly string FName_DisplayDimTimeoutDC = "DisplayDimTimeoutDC";
        public static readonly string FName_DisplayIdleTimeoutAC = "DisplayIdleTimeoutAC";
        public static readonly string FName_DisplayIdleTimeoutDC = "DisplayIdleTimeoutDC";
        public static readonly string FName_SleepIdleTimeoutAC = "SleepIdleTimeoutAC";
        public static readonly string FName_SleepIdleTimeoutDC = "SleepIdleTimeoutDC";
        public static readonly string FName_DisplayBrightnessAC = "DisplayBrightnessAC";
        public static readonly string FName_DisplayBrightnessDC = "DisplayBrightnessDC";
        public static readonly string FName_DPPESettingsPowerPlan = "PowerPlan";
        

        /// <summary>
        /// The base initializer runs before the body and assigns hasChanges and hasUpdated, which
        /// is why the body can pass them to every feature. Each integer setting contributes six out
        /// handles (current, default, min, max, step, usability). Each handle is assigned by
        /// exactly one feature constructor call below.
        /// </summary>
        public SFuelDPPE(IAspect iAspect, out Secured<Usability, Value_Usability> usabilityAspect, out Tracking hasChanges, out Tracking hasUpdated, ProfileControllingOptions profileOptions, bool nulldriver,
            out Secured<int, Value_int> displayDimTimeoutAC_Current, out Secured<int, Value_int> displayDimTimeoutAC_Default, out Secured<int, Value_int> displayDimTimeoutAC_Min, out Secured<int, Value_int> displayDimTimeoutAC_Max, out Secured<int, Value_int> displayDimTimeoutAC_Step, out Secured<Usability, Value_Usability> displayDimTimeoutACUsability,
            out Secured<int, Value_int> displayDimTimeoutDC_Current, out Secured<int, Value_int> displayDimTimeoutDC_Default, out Secured<int, Value_int> displayDimTimeoutDC_Min, out Secured<int, Value_int> displayDimTimeoutDC_Max, out Secured<int, Value_int> displayDimTimeoutDC_Step, out Secured<Usability, Value_Usability> displayDimTimeoutDCUsability,
            out Secured<int, Value_int> displayIdleTimeoutAC_Current, out Secured<int, Value_int> displayIdleTimeoutAC_Default, out Secured<int, Value_int> displayIdleTimeoutAC_Min, out Secured<int, Value_int> displayIdleTimeoutAC_Max, out Secured<int, Value_int> displayIdleTimeoutAC_Step, out Secured<Usability, Value_Usability> displayIdleTimeoutACUsability,
            out Secured<int, Value_int> displayIdleTimeoutDC_Current, out Secured<int, Value_int> displayIdleTimeoutDC_Default, out Secured<int, Value_int> displayIdleTimeoutDC_Min, out Secured<int, Value_int> displayIdleTimeoutDC_Max, out Secured<int, Value_int> displayIdleTimeoutDC_Step, out Secured<Usability, Value_Usability> displayIdleTimeoutDCUsability,
            out Secured<int, Value_int> sleepIdleTimeoutAC_Current, out Secured<int, Value_int> sleepIdleTimeoutAC_Default, out Secured<int, Value_int> sleepIdleTimeoutAC_Min, out Secured<int, Value_int> sleepIdleTimeoutAC_Max, out Secured<int, Value_int> sleepIdleTimeoutAC_Step, out Secured<Usability, Value_Usability> sleepIdleTimeoutACUsability,
            out Secured<int, Value_int> sleepIdleTimeoutDC_Current, out Secured<int, Value_int> sleepIdleTimeoutDC_Default, out Secured<int, Value_int> sleepIdleTimeoutDC_Min, out Secured<int, Value_int> sleepIdleTimeoutDC_Max, out Secured<int, Value_int> sleepIdleTimeoutDC_Step, out Secured<Usability, Value_Usability> sleepIdleTimeoutDCUsability,
            out Secured<int, Value_int> displayBrightnessAC_Current, out Secured<int, Value_int> displayBrightnessAC_Default, out Secured<int, Value_int> displayBrightnessAC_Min, out Secured<int, Value_int> displayBrightnessAC_Max, out Secured<int, Value_int> displayBrightnessAC_Step, out Secured<Usability, Value_Usability> displayBrightnessACUsability,
            out Secured<int, Value_int> displayBrightnessDC_Current, out Secured<int, Value_int> displayBrightnessDC_Default, out Secured<int, Value_int> displayBrightnessDC_Min, out Secured<int, Value_int> displayBrightnessDC_Max, out Secured<int, Value_int> displayBrightnessDC_Step, out Secured<Usability, Value_Usability> displayBrightnessDCUsability,
            out Secured<string, Value_string> powerPlanName_Current, out Secured<string, Value_string> powerPlanGUID_Current, out Secured<string, Value_string> powerPlanGUID_Default, out Secured<string, Value_string> basedOnMSPowerPlanGUID_Current, out Secured<string, Value_string> basedOnMSPowerPlanGUID_Default, out Secured<Usability, Value_Usability> powerPlanUsability
            ) : base(AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, nulldriver)
        {
            // The array length comes from the enum sentinel. A setting added to the enum needs a
            // matching assignment here, or its slot stays null.
            DPPESettings = new DPPESettingsFeature[(int)DPPESettingsEnum.NUMBER_OF_DPPESETTINGS];
            // Each call pairs one enum slot with its own group of out handles and its FName_
            // constant. Mixing these up would route a caller's handle to a different setting.
            DPPESettings[(int)DPPESettingsEnum.DISPLAY_DIM_TIMEOUT_AC] = new DPPESettingsFeature(hasChanges, hasUpdated, out displayDimTimeoutACUsability, out displayDimTimeoutAC_Current, out displayDimTimeoutAC_Default, out displayDimTimeoutAC_Min, out displayDimTimeoutAC_Max, out displayDimTimeoutAC_Step, FName_DisplayDimTimeoutAC);
            DPPESettings[(int)DPPESettingsEnum.DISPLAY_DIM_TIMEOUT_DC] = new DPPESettingsFeature(hasChanges, hasUpdated, out displayDimTimeoutDCUsability, out displayDimTimeoutDC_Current, out displayDimTimeoutDC_Default, out displayDimTimeoutDC_Min, out displayDimTimeoutDC_Max, out displayDimTimeoutDC_Step, FName_DisplayDimTimeoutDC);
            DPPESettings[(int)DPPESettingsEnum.DISPLAY_IDLE_TIMEOUT_AC] = new DPPESettingsFeature(hasChanges, hasUpdated, out displayIdleTimeoutACUsability, out displayIdleTimeoutAC_Current, out displayIdleTimeoutAC_Default, out displayIdleTimeoutAC_Min, out displayIdleTimeoutAC_Max, out displayIdleTimeoutAC_Step, FName_DisplayIdleTimeoutAC);
            DPPESettings[(int)DPPESettingsEnum.DISPLAY_IDLE_TIMEOUT_DC] = new DPPESettingsFeature(hasChanges, hasUpdated, out displayIdleTimeoutDCUsability, out displayIdleTimeoutDC_Current, out displayIdleTimeoutDC_Default, out displayIdleTimeoutDC_Min, out displayIdleTimeoutDC_Max, out displayIdleTimeoutDC_Step, FName_DisplayIdleTimeoutDC);
            DPPESettings[(int)DPPESettingsEnum.SLEEP_IDLE_TIMEOUT_AC] = new DPPESettingsFeature(hasChanges, hasUpdated, out sleepIdleTimeoutACUsability, out sleepIdleTimeoutAC_Current, out sleepIdleTimeoutAC_Default, out sleepIdleTimeoutAC_Min, out sleepIdleTimeoutAC_Max, out sleepIdleTimeoutAC_Step, FName_SleepIdleTimeoutAC);
            DPPESettings[(int)DPPESettingsEnum.SLEEP_IDLE_TIMEOUT_DC] = new DPPESettingsFeature(hasChanges, hasUpdated, out sleepIdleTimeoutDCUsability, out sleepIdleTimeoutDC_Current, out sleepIdleTimeoutDC_Default, out sleepIdleTimeoutDC_Min, out sleepIdleTimeoutDC_Max, out sleepIdleTimeoutDC_Step, FName_SleepIdleTimeoutDC);
            DPPESettings[(int)DPPESettingsEnum.DISPLAY_BRIGHTNESS_AC] = new DPPESettingsFeature(hasChanges, hasUpdated, out displayBrightnessACUsability, out displayBrightnessAC_Current, out displayBrightnessAC_Default, out displayBrightnessAC_Min, out displayBrightnessAC_Max, out displayBrightnessAC_Step, FName_DisplayBrightnessAC);
            DPPESettings[(int)DPPESettingsEnum.DISPLAY_BRIGHTNESS_DC] = new DPPESettingsFeature(hasChanges, hasUpdated, out displayBrightnessDCUsability, out displayBrightnessDC_Current, out displayBrightnessDC_Default, out displayBrightnessDC_Min, out displayBrightnessDC_Max, out displayBrightnessDC_Step, FName_DisplayBrightnessDC);
            // Shares the same two trackers as the integer settings.
            ActivePowerPlan = new DPPESettingsPowerPlanFeature(hasChanges, hasUpdated, out powerPlanUsability, out powerPlanName_Current, out powerPlanGUID_Current, out powerPlanGUID_Default, out basedOnMSPowerPlanGUID_Current, out basedOnMSPowerPlanGUID_Default, FName_DPPESettingsPowerPlan);
            // Lists the eight settings in enum order, followed by ActivePowerPlan, for nine
            // entries. It has to come after all features are built, since it copies references
            // rather than creating them.
            Features = new Feature[] {DPPESettings[(int)DPPESettingsEnum.DISPLAY_DIM_TIMEOUT_AC], DPPESettings[(int)DPPESettingsEnum.DISPLAY_DIM_TIMEOUT_DC], DPPESettings[(int)DPPESettingsEnum.DISPLAY_IDLE_TIMEOUT_AC],
                DPPESettings[(int)DPPESettingsEnum.DISPLAY_IDLE_TIMEOUT_DC], DPPESettings[(int)DPPESettingsEnum.SLEEP_IDLE_TIMEOUT_AC], DPPESettings[(int)DPPESettingsEnum.SLEEP_IDLE_TIMEOUT_DC],
                DPPESettings[(int)DPPESettingsEnum.DISPLAY_BRIGHTNESS_AC], DPPESettings[(int)DPPESettingsEnum.DISPLAY_BRIGHTNESS_DC], ActivePowerPlan};
        }

        /// <summary>
        /// Deep copy: every feature is rebuilt through its own copy constructor, so the new aspect
        /// shares no feature objects with old.
        /// </summary>
        public SFuelDPPE(SFuelDPPE old) : base(old)
        {
            // Sized and filled slot by slot in the same way as the main constructor, so a new enum
            // member needs a line here too.
            DPPESettings = new DPPESettingsFeature[(int)DPPESettingsEnum.NUMBER_OF_DPPESETTINGS];
            DPPESettings[(int)DPPESettingsEnum.DISPLAY_DIM_TIMEOUT_AC] = new DPPESettingsFeature(old.DPPESettings[(int)DPPESettingsEnum.DISPLAY_DIM_TIMEOUT_AC]);
            DPPESettings[(int)DPPESettingsEnum.DISPLAY_DIM_TIMEOUT_DC] = new DPPESettingsFeature(old.DPPESettings[(int)DPPESettingsEnum.DISPLAY_DIM_TIMEOUT_DC]);
            DPPESettings[(int)DPPESettingsEnum.DISPLAY_IDLE_TIMEOUT_AC] = new DPPESettingsFeature(old.DPPESettings[(int)DPPESettingsEnum.DISPLAY_IDLE_TIMEOUT_AC]);
            DPPESettings[(int)DPPESettingsEnum.DISPLAY_IDLE_TIMEOUT_DC] = new DPPESettingsFeature(old.DPPESettings[(int)DPPESettingsEnum.DISPLAY_IDLE_TIMEOUT_DC]);
            DPPESettings[(int)DPPESettingsEnum.SLEEP_IDLE_TIMEOUT_AC] = new DPPESettingsFeature(old.DPPESettings[(int)DPPESettingsEnum.SLEEP_IDLE_TIMEOUT_AC]);
            DPPESettings[(int)DPPESettingsEnum.SLEEP_IDLE_TIMEOUT_DC] = new DPPESettingsFeature(old.DPPESettings[(int)DPPESettingsEnum.SLEEP_IDLE_TIMEOUT_DC]);
            DPPESettings[(int)DPPESettingsEnum.DISPLAY_BRIGHTNESS_AC] = new DPPESettingsFeature(old.DPPESettings[(int)DPPESettingsEnum.DISPLAY_BRIGHTNESS_AC]);
            DPPESettings[(int)DPPESettingsEnum.DISPLAY_BRIGHTNESS_DC] = new DPPESettingsFeature(old.DPPESettings[(int)DPPESettingsEnum.DISPLAY_BRIGHTNESS_DC]);
            // Copied by its own copy constructor, which rebuilds its arrays around the copied
            // properties.
            ActivePowerPlan = new DPPESettingsPowerPlanFeature(old.ActivePowerPlan);

            // Rebuilt from the copies so that Features refers to this aspect's features rather
            // than those of old.
            Features = new Feature[] {DPPESettings[(int)DPPESettingsEnum.DISPLAY_DIM_TIMEOUT_AC], DPPESettings[(int)DPPESettingsEnum.DISPLAY_DIM_TIMEOUT_DC], DPPESettings[(int)DPPESettingsEnum.DISPLAY_IDLE_TIMEOUT_AC],
                DPPESettings[(int)DPPESettingsEnum.DISPLAY_IDLE_TIMEOUT_DC], DPPESettings[(int)DPPESettingsEnum.SLEEP_IDLE_TIMEOUT_AC], DPPESettings[(int)DPPESettingsEnum.SLEEP_IDLE_TIMEOUT_DC],
                DPPESettings[(int)DPPESettingsEnum.DISPLAY_BRIGHTNESS_AC], DPPESettings[(int)DPPESettingsEnum.DISPLAY_BRIGHTNESS_DC], ActivePowerPlan};
        }
    }

    /// <summary>
    /// Indexes DPPESettings. The members run from zero in declaration order, so
    /// DISPLAY_DIM_TIMEOUT_AC is 0 and DISPLAY_BRIGHTNESS_DC is 7.
    /// </summary>
    public enum DPPESettingsEnum
    {
        DISPLAY_DIM_TIMEOUT_AC,
        DISPLAY_DIM_TIMEOUT_DC,
        DISPLAY_IDLE_TIMEOUT_AC,
        DISPLAY_IDLE_TIMEOUT_DC,
        SLEEP_IDLE_TIMEOUT_AC,
        SLEEP_IDLE_TIMEOUT_DC,
        DISPLAY_BRIGHTNESS_AC,
        DISPLAY_BRIGHTNESS_DC,
        /// <summary>
        /// Count sentinel, equal to 8, used only for the array length. New settings belong above
        /// it, so that it keeps counting the real members.
        /// </summary>
        NUMBER_OF_DPPESETTINGS
    }

}
