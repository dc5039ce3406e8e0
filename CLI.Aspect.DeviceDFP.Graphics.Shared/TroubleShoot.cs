/*
 * Keeps eighteen HDTV-forcing flags in a value struct and moves them as one ordered array through
 * the private Flags property, which the constructors, copying, equality, hashing, ToString and
 * TryParse all go through. ToString writes name-value lines that TryParse reads back into the same
 * positions by looking names up in FlagNames, so the property order, the Flags array order and
 * FlagNames must stay aligned. Value_TroubleShoot wraps one instance for IValue<TroubleShoot>,
 * storing a copy on each accepted assignment and passing text, equality and hashing to the wrapped
 * struct.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared
{
    /// <summary>
    /// The HDTV modes that can be forced on a flat panel: for each of nine formats, whether forcing
    /// it is offered (…Enabled) and whether it is forced.
    /// </summary>
    [Serializable]
    public struct TroubleShoot : IEquatable<TroubleShoot>
    {
        public bool Force720p60TroubleShootEnabled { get; set; }
        public bool Force720p50TroubleShootEnabled { get; set; }
        public bool Force1080i30TroubleShootEnabled { get; set; }
        public bool Force1080i25TroubleShootEnabled { get; set; }
        public bool Force1080p60TroubleShootEnabled { get; set; }
        public bool Force1080p24TroubleShootEnabled { get; set; }
        public bool Force1080p30TroubleShootEnabled { get; set; }
        public bool Force1080p25TroubleShootEnabled { get; set; }
        public bool Force1080p50TroubleShootEnabled { get; set; }
        public bool Force720p60TroubleShoot { get; set; }
        public bool Force720p50TroubleShoot { get; set; }
        public bool Force1080i30TroubleShoot { get; set; }
        public bool Force1080i25TroubleShoot { get; set; }
        public bool Force1080p60TroubleShoot { get; set; }
        public bool Force1080p24TroubleShoot { get; set; }
        public bool Force1080p30TroubleShoot { get; set; }
        public bool Force1080p25TroubleShoot { get; set; }
        public bool Force1080p50TroubleShoot { get; set; }

        /// <summary>
        /// The nine "offered" flags, then the nine "forced" flags, each in the order 720p60, 720p50,
        /// 1080i30, 1080i25, 1080p60, 1080p24, 1080p30, 1080p25, 1080p50.
        /// </summary>
        public TroubleShoot(bool enabled720p60, bool enabled720p50, bool enabled1080i30, bool enabled1080i25, bool enabled1080p60,
            bool enabled1080p24, bool enabled1080p30, bool enabled1080p25, bool enabled1080p50,
            bool force720p60, bool force720p50, bool force1080i30, bool force1080i25, bool force1080p60,
            bool force1080p24, bool force1080p30, bool force1080p25, bool force1080p50)
            : this()
        {
            // The chained this() is needed because a struct constructor must assign every
            // auto-property's backing field before it may call a property setter such as Flags.
            Flags = new bool[] { enabled720p60, enabled720p50, enabled1080i30, enabled1080i25, enabled1080p60, enabled1080p24, enabled1080p30, enabled1080p25, enabled1080p50,
                                 force720p60, force720p50, force1080i30, force1080i25, force1080p60, force1080p24, force1080p30, force1080p25, force1080p50 };
        }

        public TroubleShoot(TroubleShoot other)
            : this()
        {
            // The Flags getter builds a new array from the other instance's properties, so this
            // copies values and leaves no shared array between the two structs.
            Flags = other.Flags;
        }

        public void CloneInfo(TroubleShoot other)
        {
            // This overwrites all eighteen flags at once. Because it runs on a struct, it only
            // changes the variable it is called on, not copies taken earlier.
            Flags = other.Flags;
        }

        /// <summary>
        /// Index i names the flag at position i of the Flags array. ToString and TryParse depend on
        /// this, so the three orderings must change together.
        /// </summary>
        private static readonly string[] FlagNames =
        {
            "Force720p60TroubleShootEnabled", "Force720p50TroubleShootEnabled", "Force1080i30TroubleShootEnabled",
            "Force1080i25TroubleShootEnabled", "Force1080p60TroubleShootEnabled", "Force1080p24TroubleShootEnabled",
            "Force1080p30TroubleShootEnabled", "Force1080p25TroubleShootEnabled", "Force1080p50TroubleShootEnabled",
            "Force720p60TroubleShoot", "Force720p50TroubleShoot", "Force1080i30TroubleShoot", "Force1080i25TroubleShoot",
            "Force1080p60TroubleShoot", "Force1080p24TroubleShoot", "Force1080p30TroubleShoot", "Force1080p25TroubleShoot",
            "Force1080p50TroubleShoot"
        };

        /// <summary>
        /// All eighteen flags in FlagNames order.
        /// </summary>
        private bool[] Flags
        {
            // Each read allocates a fresh array, so changing the returned array never alters the
            // struct.
            get
            {
                return new bool[] { Force720p60TroubleShootEnabled, Force720p50TroubleShootEnabled, Force1080i30TroubleShootEnabled,
                    Force1080i25TroubleShootEnabled, Force1080p60TroubleShootEnabled, Force1080p24TroubleShootEnabled,
                    Force1080p30TroubleShootEnabled, Force1080p25TroubleShootEnabled, Force1080p50TroubleShootEnabled,
                    Force720p60TroubleShoot, Force720p50TroubleShoot, Force1080i30TroubleShoot, Force1080i25TroubleShoot,
                    Force1080p60TroubleShoot, Force1080p24TroubleShoot, Force1080p30TroubleShoot, Force1080p25TroubleShoot,
                    Force1080p50TroubleShoot };
            }
            // The setter reads indexes 0 to 17 by position, so the array must hold at least
            // eighteen elements. A shorter array throws IndexOutOfRangeException partway through,
            // after the earlier flags are already set.
            set
            {
                Force720p60TroubleShootEnabled = value[0]; Force720p50TroubleShootEnabled = value[1];
                Force1080i30TroubleShootEnabled = value[2]; Force1080i25TroubleShootEnabled = value[3];
                Force1080p60TroubleShootEnabled = value[4]; Force1080p24TroubleShootEnabled = value[5];
                Force1080p30TroubleShootEnabled = value[6]; Force1080p25TroubleShootEnabled = value[7];
                Force1080p50TroubleShootEnabled = value[8];
                Force720p60TroubleShoot = value[9]; Force720p50TroubleShoot = value[10];
                Force1080i30TroubleShoot = value[11]; Force1080i25TroubleShoot = value[12];
                Force1080p60TroubleShoot = value[13]; Force1080p24TroubleShoot = value[14];
                Force1080p30TroubleShoot = value[15]; Force1080p25TroubleShoot = value[16];
                Force1080p50TroubleShoot = value[17];
            }
        }

        public bool Equals(TroubleShoot other)
        {
            bool[] mine = Flags, others = other.Flags;
            // Both arrays come from the Flags getter and always have eighteen elements, so
            // indexing others by mine's length stays in range.
            for (int i = 0; i < mine.Length; i++)
            {
                if (mine[i] != others[i]) return false;
            }
            return true;
        }

        public override bool Equals(object obj)
        {
            // A boxed TroubleShoot is unboxed and compared flag by flag. Any other type, or null,
            // gives false.
            return obj is TroubleShoot && Equals((TroubleShoot)obj);
        }

        public override int GetHashCode()
        {
            int hash = 0;
            // Each flag is shifted in as one bit, so the first flag lands in bit 17 and the last
            // in bit 0. With only Force1080p50TroubleShoot set the hash is 1, and with only
            // Force720p60TroubleShootEnabled set it is 131072. Eighteen bits fit in an int, so
            // unequal values never share a hash.
            foreach (bool flag in Flags) hash = (hash << 1) | (flag ? 1 : 0);
            return hash;
        }

        public static bool operator ==(TroubleShoot t1, TroubleShoot t2) { return t1.Equals(t2); }
        public static bool operator !=(TroubleShoot t1, TroubleShoot t2) { return !t1.Equals(t2); }

        /// <summary>
        /// One "Name = True|False" line per flag, the form TryParse reads back.
        /// </summary>
        public override string ToString()
        {
            bool[] flags = Flags;
            string[] lines = new string[flags.Length];
            for (int i = 0; i < flags.Length; i++)
            {
                // bool.TrueString and bool.FalseString are "True" and "False", the exact spellings
                // TryParse compares against.
                lines[i] = FlagNames[i] + " = " + (flags[i] ? bool.TrueString : bool.FalseString);
            }
            return string.Join("\n", lines);
        }

        public static bool TryParse(string s, out TroubleShoot result)
        {
            // On the null path the caller still receives a default instance with every flag false.
            result = new TroubleShoot();
            if (s == null)
            {
                LogMessages.LogError("Error in TroubleShoot - cannot parse null string");
                return false;
            }
            bool[] flags = new bool[FlagNames.Length];
            // All spaces are removed first, so "Name = True" matches the FlagNames entry. Lines
            // are split only on '\n', so a trailing '\r' stays on the value and that flag reads as
            // false.
            foreach (string item in s.Replace(" ", string.Empty).Split('\n'))
            {
                string[] values = item.Split('=');
                // Lines without exactly one '=' or with an unknown name are skipped. When a name
                // repeats, the later line wins.
                int index = values.Length == 2 ? Array.IndexOf(FlagNames, values[0]) : -1;
                // Only the exact text "True" sets a flag, so "true" or any other text leaves it
                // false. Flags never mentioned also stay false, and any non-null input returns
                // true.
                if (index >= 0) flags[index] = values[1] == bool.TrueString;
            }
            result.Flags = flags;
            return true;
        }
    }

    [Serializable]
    public struct Value_TroubleShoot : IValue<TroubleShoot>, IEquatable<TroubleShoot>
    {
        private TroubleShoot Value_;

        public Value_TroubleShoot(TroubleShoot value)
        {
            // Value_ must be assigned before the Value setter can be called inside a struct
            // constructor.
            Value_ = default(TroubleShoot);
            Value = value;
        }

        public TroubleShoot Value
        {
            get { return Value_; }
            // TryValidate always accepts, so every assignment stores a fresh copy made by
            // GetClone.
            set { if (TryValidating(value)) Value_ = GetClone(value); }
        }

        public override string ToString() { return Value_.ToString(); }
        public bool TryParsing(string s, out TroubleShoot result) { return TroubleShoot.TryParse(s, out result); }
        /// <summary>
        /// This compares the wrapped value with a bare TroubleShoot, not with another
        /// Value_TroubleShoot.
        /// </summary>
        public bool Equals(TroubleShoot other) { return Value_.Equals(other); }
        public override int GetHashCode() { return Value_.GetHashCode(); }
        public static bool TryValidate(TroubleShoot value) { return true; }
        public bool TryValidating(TroubleShoot value) { return TryValidate(value); }
        public TroubleShoot GetClone(TroubleShoot value) { return new TroubleShoot(value); }
    }
}
