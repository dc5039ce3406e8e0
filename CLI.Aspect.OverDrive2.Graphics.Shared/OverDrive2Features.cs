/*
 * Defines the shared OverDrive2 state: a validated value type for the processor kind, a read-only
 * Reported wrapper, an OverDrive switch feature, a temperature feature and a processor-info
 * feature, all gathered in SOverDrive2. The first SOverDrive2 constructor creates each feature and
 * passes every Secured value out, so the runtime writes the figures the features show. The copy
 * constructor rebuilds every feature from the old one for a client. Only the switch is writeable;
 * every other value is reported and is tied to hasUpdated alone.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.OverDrive2.Graphics.Shared
{
    /// <summary>
    /// The kinds of graphics processor OverDrive2 tells apart: desktop and mobile parts show their core clock
    /// as a gear level (1, 2, ...), Barts parts show clocks (10 kHz) within their limits, and Strobe parts have
    /// no memory clock status.
    /// </summary>
    public enum ASICTYPE { Desktop, Mobile, Strobe, Barts }

    /// <summary>
    /// Wraps an ASICTYPE so it can be validated, parsed, compared and cloned through IValue like
    /// the other value types.
    /// </summary>
    [Serializable]
    public struct Value_ASICTYPE : IValue<ASICTYPE>
    {
        private ASICTYPE Value_;

        /// <summary>
        /// The field must be assigned before the property setter can run in a struct constructor,
        /// so Value_ starts as Desktop; an undefined value such as (ASICTYPE)7 then fails
        /// validation and Desktop stays.
        /// </summary>
        public Value_ASICTYPE(ASICTYPE value) { Value_ = ASICTYPE.Desktop; Value = value; }
        /// <summary>
        /// The setter ignores undefined values and keeps the old one.
        /// </summary>
        public ASICTYPE Value { get { return Value_; } set { if (TryValidating(value)) Value_ = value; } }
        /// <summary>
        /// Accepts only the four named members, numbered 0 to 3 by default.
        /// </summary>
        public static bool TryValidate(ASICTYPE value) { return Enum.IsDefined(typeof(ASICTYPE), value); }
        public bool TryValidating(ASICTYPE value) { return TryValidate(value); }
        /// <summary>
        /// Matching ignores case, so "barts" gives Barts; Enum.TryParse also accepts numbers, and
        /// "9" parses but fails TryValidate, so the result is false.
        /// </summary>
        public bool TryParsing(string s, out ASICTYPE result) { return Enum.TryParse(s, true, out result) && TryValidate(result); }
        /// <summary>
        /// An enum is a value type, so returning it already gives a copy.
        /// </summary>
        public ASICTYPE GetClone(ASICTYPE value) { return value; }
        public bool Equals(ASICTYPE other) { return Value_ == other; }
        /// <summary>
        /// Equal only to another boxed Value_ASICTYPE holding the same member; a boxed ASICTYPE
        /// doesn't compare equal.
        /// </summary>
        public override bool Equals(object obj) { return obj is Value_ASICTYPE && Equals(((Value_ASICTYPE)obj).Value_); }
        /// <summary>
        /// The member's number is the hash, so Barts hashes to 3.
        /// </summary>
        public override int GetHashCode() { return (int)Value_; }
        public override string ToString() { return Value_.ToString(); }
    }

    /// <summary>A value the card reports and no one sets.</summary>
    [Serializable]
    public sealed class Reported<Range, IValue> : Immutable<Range, IValue> where IValue : Foundation.IValue<Range>, new()
    {
        /// <summary>
        /// Only hasUpdated reaches the base; a reported value is given no hasChanges.
        /// </summary>
        internal Reported(string name, Tracking hasUpdated, out Secured<Range, IValue> currentValue) : base(name, hasUpdated, out currentValue) { }
        internal Reported(Reported<Range, IValue> old) : base(old) { }
    }

    /// <summary>The on/off switch of OverDrive.</summary>
    [Serializable]
    public sealed class OverDrive_Control : Writeable<bool, Value_bool>
    {
        /// <summary>
        /// The name is fixed, and the current and default values are handed out for the runtime to
        /// set.
        /// </summary>
        internal OverDrive_Control(Tracking hasChanges, Tracking hasUpdated, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
            : base("OverDrive_Control", hasChanges, hasUpdated, out currentValue, out defaultValue) { }
        internal OverDrive_Control(OverDrive_Control old) : base(old) { }
        /// <summary>
        /// Delegating means the control accepts exactly what Value_bool.TryValidate accepts.
        /// </summary>
        protected override bool Validate(bool value) { return Value_bool.TryValidate(value); }
    }

    [Serializable]
    public sealed class OverDrive_Feature : Feature
    {
        public readonly OverDrive_Control Control;

        internal OverDrive_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
            : base("OverDrive", hasChanges, hasUpdated, out usability)
        {
            // Both constructors create the control first and then list it as the only writeable.
            Control = new OverDrive_Control(hasChanges, hasUpdated, out currentValue, out defaultValue);
            Writeables = new IWriteable[] { Control };
        }

        internal OverDrive_Feature(OverDrive_Feature old) : base(old)
        {
            Control = new OverDrive_Control(old.Control);
            Writeables = new IWriteable[] { Control };
        }
    }

    /// <summary>The core temperature in degrees Celsius.</summary>
    [Serializable]
    public sealed class Temperature_Feature : Feature
    {
        public readonly Reported<int, Value_int> Control;

        internal Temperature_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<int, Value_int> currentValue)
            : base("Temperature", hasChanges, hasUpdated, out usability)
        {
            // The reported temperature is tied to hasUpdated only and handed out as currentValue
            // for the runtime to write.
            Control = new Reported<int, Value_int>("Temperature_Control", hasUpdated, out currentValue);
            // Listed as an immutable rather than a writeable, so the temperature has no request.
            Immutables = new IImmutable[] { Control };
        }

        internal Temperature_Feature(Temperature_Feature old) : base(old)
        {
            Control = new Reported<int, Value_int>(old.Control);
            Immutables = new IImmutable[] { Control };
        }
    }

    /// <summary>What the processor is and the clocks it runs, with their limits (a gear level for desktop and mobile parts).</summary>
    [Serializable]
    public sealed class AsicInfo_Feature : Feature
    {
        public readonly Reported<ASICTYPE, Value_ASICTYPE> AsicType;
        public readonly Reported<int, Value_int> CoreClock, CoreClock_MinLimit, CoreClock_MaxLimit, MemoryClock, MemoryClock_MinLimit, MemoryClock_MaxLimit;

        /// <summary>
        /// The seven reported values are handed out in the order AsicType, core clock, its minimum
        /// and maximum, memory clock, its minimum and maximum, and the runtime passes its fields in
        /// that order.
        /// </summary>
        internal AsicInfo_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<ASICTYPE, Value_ASICTYPE> asicType,
            out Secured<int, Value_int> coreClock, out Secured<int, Value_int> coreClockMin, out Secured<int, Value_int> coreClockMax,
            out Secured<int, Value_int> memoryClock, out Secured<int, Value_int> memoryClockMin, out Secured<int, Value_int> memoryClockMax)
            : base("AsicInfo", hasChanges, hasUpdated, out usability)
        {
            AsicType = new Reported<ASICTYPE, Value_ASICTYPE>("AsicType", hasUpdated, out asicType);
            CoreClock = new Reported<int, Value_int>("CoreClock", hasUpdated, out coreClock);
            CoreClock_MinLimit = new Reported<int, Value_int>("CoreClock_MinLimit", hasUpdated, out coreClockMin);
            CoreClock_MaxLimit = new Reported<int, Value_int>("CoreClock_MaxLimit", hasUpdated, out coreClockMax);
            MemoryClock = new Reported<int, Value_int>("MemoryClock", hasUpdated, out memoryClock);
            MemoryClock_MinLimit = new Reported<int, Value_int>("MemoryClock_MinLimit", hasUpdated, out memoryClockMin);
            MemoryClock_MaxLimit = new Reported<int, Value_int>("MemoryClock_MaxLimit", hasUpdated, out memoryClockMax);
            // Immutables keeps the same order in both constructors.
            Immutables = new IImmutable[] { AsicType, CoreClock, CoreClock_MinLimit, CoreClock_MaxLimit, MemoryClock, MemoryClock_MinLimit, MemoryClock_MaxLimit };
        }

        internal AsicInfo_Feature(AsicInfo_Feature old) : base(old)
        {
            // Each reported value is rebuilt from the old one, so the copy holds its own wrappers.
            AsicType = new Reported<ASICTYPE, Value_ASICTYPE>(old.AsicType);
            CoreClock = new Reported<int, Value_int>(old.CoreClock);
            CoreClock_MinLimit = new Reported<int, Value_int>(old.CoreClock_MinLimit);
            CoreClock_MaxLimit = new Reported<int, Value_int>(old.CoreClock_MaxLimit);
            MemoryClock = new Reported<int, Value_int>(old.MemoryClock);
            MemoryClock_MinLimit = new Reported<int, Value_int>(old.MemoryClock_MinLimit);
            MemoryClock_MaxLimit = new Reported<int, Value_int>(old.MemoryClock_MaxLimit);
            Immutables = new IImmutable[] { AsicType, CoreClock, CoreClock_MinLimit, CoreClock_MaxLimit, MemoryClock, MemoryClock_MinLimit, MemoryClock_MaxLimit };
        }
    }

    /// <summary>
    /// The OverDrive2 aspect's state: the OverDrive switch, the core temperature and what the processor is and
    /// runs. The runtime aspect keeps it; the page gets a copy, changes the switch and puts it back.
    /// </summary>
    [Serializable]
    public sealed class SOverDrive2 : SAspect
    {
        /// <summary>
        /// Name passed to the base here and used by the runtime's base and Belongs check.
        /// </summary>
        public static readonly string AspectName = "Overdrive2";

        public readonly OverDrive_Feature OverDrive;
        public readonly Temperature_Feature Temperature;
        public readonly AsicInfo_Feature AsicInfo;

        /// <summary>
        /// Every out parameter is set by one of the three features, and the runtime's constructor
        /// passes its fields in this same order.
        /// </summary>
        public SOverDrive2(IAspect iAspect, out Secured<Usability, Value_Usability> usability, out Tracking hasChanges, out Tracking hasUpdated,
            ProfileControllingOptions profileOptions, bool nulldriver,
            out Secured<Usability, Value_Usability> overDriveUsability, out Secured<bool, Value_bool> overDriveCurrent, out Secured<bool, Value_bool> overDriveDefault,
            out Secured<Usability, Value_Usability> temperatureUsability, out Secured<int, Value_int> temperature,
            out Secured<Usability, Value_Usability> asicUsability, out Secured<ASICTYPE, Value_ASICTYPE> asicType,
            out Secured<int, Value_int> coreClock, out Secured<int, Value_int> coreClockMin, out Secured<int, Value_int> coreClockMax,
            out Secured<int, Value_int> memoryClock, out Secured<int, Value_int> memoryClockMin, out Secured<int, Value_int> memoryClockMax)
            : base(AspectName, iAspect, out usability, out hasChanges, out hasUpdated, profileOptions, nulldriver)
        {
            OverDrive = new OverDrive_Feature(hasChanges, hasUpdated, out overDriveUsability, out overDriveCurrent, out overDriveDefault);
            Temperature = new Temperature_Feature(hasChanges, hasUpdated, out temperatureUsability, out temperature);
            AsicInfo = new AsicInfo_Feature(hasChanges, hasUpdated, out asicUsability, out asicType, out coreClock, out coreClockMin, out coreClockMax, out memoryClock, out memoryClockMin, out memoryClockMax);
            // Features are listed switch first, then temperature, then processor info.
            Features = new Feature[] { OverDrive, Temperature, AsicInfo };
        }

        /// <summary>
        /// Client copy: each feature is built from its old counterpart, in the same order as the
        /// first constructor.
        /// </summary>
        public SOverDrive2(SOverDrive2 old) : base(old)
        {
            OverDrive = new OverDrive_Feature(old.OverDrive);
            Temperature = new Temperature_Feature(old.Temperature);
            AsicInfo = new AsicInfo_Feature(old.AsicInfo);
            Features = new Feature[] { OverDrive, Temperature, AsicInfo };
        }
    }
}
