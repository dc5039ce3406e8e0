/*
 * Groups the overdrive table of the CPUOverDrive aspect into one feature. The clocks and voltages
 * are read-only lists, the count of settings is a read-only integer, and the target clock index is
 * a single writeable value stored as a double. The fresh constructor ties every property to the
 * update tracker, but ties only the target index to the change tracker as well. All secured
 * handles go back through out parameters, and the master cousin constructor does the same starting
 * from an existing instance. The copy constructor clones each property from an older one.
 */
namespace VELVIVEX.CLI.Aspect.CPUOverDrive.Fuel.Shared
{
    using VELVIVEX.CLI.Foundation;
    using System;
    using System.Collections.Generic;

    [Serializable]
    public sealed class Overdrive_Feature : Feature
    {
        public readonly DoubleListImmutableProperty Clocks;
        public readonly DoubleListImmutableProperty Voltages;

        public readonly IntegerImmutableProperty CountOfOverdrivedSettings;
        public readonly DoubleWriteableProperty TargetClockIndex;

        /// <summary>
        /// A plain field kept outside the property lists, so it is in neither Immutables nor
        /// Writeables. Only the copy constructor sets it, to true; after the other two constructors
        /// it keeps the default false.
        /// </summary>
        public bool EnableOC;

        /// <summary>
        /// Property names for the four properties. Only the fresh constructor passes them
        /// explicitly.
        /// </summary>
        public static readonly string PropertyName_SetOfClocks = "SetOfClocks";
        public static readonly string PropertyName_SetOfVoltages = "SetOfVoltages";

        public static readonly string PropertyName_CountOfOverdrivedSettings = "CountOfOverdrivedSettings";
        public static readonly string PropertyName_TargetClockIndex = "TargetClockIndex";

        /// <summary>
        /// Unlike the other features of this aspect, this base call passes no aspect name and no
        /// change tracker, and this constructor sets neither PersistentID nor ProfileControlling_.
        /// </summary>
        internal Overdrive_Feature (
            Tracking hasChanges,
            Tracking hasUpdated,
            out Secured<Usability, Value_Usability> usability,
            out Secured<List<double>, Value_doubleList> clocks,
            out Secured<List<double>, Value_doubleList> voltages,
            out Secured<int, Value_int> count,
            out Secured<double, Value_double> TargetClockIndex_C,
            out Secured<double, Value_double> TargetClockIndex_D,
            string MyName
        )
            : base (MyName, hasUpdated, out usability)
        {
            Clocks = new DoubleListImmutableProperty (hasUpdated, out clocks, PropertyName_SetOfClocks);
            Voltages = new DoubleListImmutableProperty (hasUpdated, out voltages, PropertyName_SetOfVoltages);
            CountOfOverdrivedSettings = new IntegerImmutableProperty (hasUpdated, out count, PropertyName_CountOfOverdrivedSettings);
            // Only this property receives hasChanges, and only it returns both a current and a
            // default handle.
            TargetClockIndex = new DoubleWriteableProperty (hasChanges, hasUpdated, out TargetClockIndex_C, out TargetClockIndex_D, PropertyName_TargetClockIndex);
            // The three read-only properties go to Immutables and the target index alone goes to
            // Writeables. Each constructor repeats the same split, so every instance exposes the
            // same shape.
            Immutables = new IImmutable[] { Clocks, Voltages, CountOfOverdrivedSettings };
            Writeables = new IWriteable[] { TargetClockIndex };
        }

        /// <summary>
        /// Master side of the cousin.
        /// </summary>
        internal Overdrive_Feature (
            Overdrive_Feature cousin,
            out Secured<Usability, Value_Usability> usability,
            out Secured<List<double>, Value_doubleList> clocks,
            out Secured<List<double>, Value_doubleList> voltages,
            out Secured<int, Value_int> count,
            out Secured<double, Value_double> TargetClockIndex_C,
            out Secured<double, Value_double> TargetClockIndex_D
            )
            : base (cousin, out usability)
        {
            Clocks = new DoubleListImmutableProperty (cousin.Clocks, out clocks);
            Voltages = new DoubleListImmutableProperty (cousin.Voltages, out voltages);
            CountOfOverdrivedSettings = new IntegerImmutableProperty (cousin.CountOfOverdrivedSettings, out count);
            TargetClockIndex = new DoubleWriteableProperty (cousin.TargetClockIndex, out TargetClockIndex_C, out TargetClockIndex_D);
            Immutables = new IImmutable[] { Clocks, Voltages, CountOfOverdrivedSettings };
            Writeables = new IWriteable[] { TargetClockIndex };
        }

        internal Overdrive_Feature (Overdrive_Feature old)
            :
            base (old)
        {
            // Set to true no matter what old.EnableOC holds.
            EnableOC = true;
            Clocks = new DoubleListImmutableProperty (old.Clocks);
            Voltages = new DoubleListImmutableProperty (old.Voltages);
            CountOfOverdrivedSettings = new IntegerImmutableProperty (old.CountOfOverdrivedSettings);
            TargetClockIndex = new DoubleWriteableProperty (old.TargetClockIndex);
            Immutables = new IImmutable[] { Clocks, Voltages, CountOfOverdrivedSettings };
            Writeables = new IWriteable[] { TargetClockIndex };
        }
    }
}
