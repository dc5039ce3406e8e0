/*
 * Defines two serializable value types, Sync and TroubleShoot. Sync holds sync flags and
 * min/max/current ranges, and TroubleShoot holds pairs of forced-format flags. Each has
 * field-by-field equality, a text form with one line per field, and a parser that reads that text
 * back. Six sealed control classes place these and four other value types under the Writeable
 * base. Each one only forwards its constructors and sends Validate to the static TryValidate of
 * its matching Value_ type. MonitorInfo_Feature pairs one of those controls with a Feature under a
 * shared name and makes it the feature's only writeable. Controls and the feature each offer three
 * constructors: a fresh one built from a name and Tracking objects, a cousin one, and a copy from
 * an old instance. The fresh and cousin constructors hand Secured handles back through out
 * parameters.
 */
using System;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Shared
{
    /// <summary>
    /// Sync is a mutable struct whose every field has a public setter. Assigning it copies all ten
    /// fields, and later changes to the copy leave the source untouched.
    /// </summary>
    [Serializable]
    public struct Sync : IEquatable<Sync>
    {
        private bool _CompositeSyncEnabled;
        private bool _VerticalSyncEnabled;
        private bool _HorizontalSyncEnabled;
        private bool _CompositeSync;
        /// <summary>
        /// Each axis has a Max, Min and Current triple. Nothing in this struct checks that Min is
        /// not above Max or that Current lies between them, so any int is stored as given.
        /// </summary>
        private int _HorizontalMax;
        private int _HorizontalMin;
        private int _HorizontalCurrent;
        private int _VerticalMax;
        private int _VerticalMin;
        private int _VerticalCurrent;

        public bool CompositeSyncEnabled { get { return _CompositeSyncEnabled; } set { _CompositeSyncEnabled = value; } }

        public bool VerticalSyncEnabled { get { return _VerticalSyncEnabled; } set { _VerticalSyncEnabled = value; } }

        public bool HorizontalSyncEnabled { get { return _HorizontalSyncEnabled; } set { _HorizontalSyncEnabled = value; } }

        public bool CompositeSync { get { return _CompositeSync; } set { _CompositeSync = value; } }

        public int HorizontalMax { get { return _HorizontalMax; } set { _HorizontalMax = value; } }

        public int HorizontalMin { get { return _HorizontalMin; } set { _HorizontalMin = value; } }

        public int HorizontalCurrent { get { return _HorizontalCurrent; } set { _HorizontalCurrent = value; } }

        public int VerticalMax { get { return _VerticalMax; } set { _VerticalMax = value; } }

        public int VerticalMin { get { return _VerticalMin; } set { _VerticalMin = value; } }

        public int VerticalCurrent { get { return _VerticalCurrent; } set { _VerticalCurrent = value; } }

        /// <summary>
        /// Parameters follow the field declaration order: the four flags, then horizontal max, min
        /// and current, then vertical max, min and current.
        /// </summary>
        public Sync(bool compositeSyncEnabled,
                   bool verticalSyncEnabled,
                   bool horizontalSyncEnabled,
                   bool compositeSync,
                   int horizontalMax,
                   int horizontalMin,
                   int horizontalCurrent,
                   int verticalMax,
                   int verticalMin,
                   int verticalCurrent)
        {
            _CompositeSyncEnabled = compositeSyncEnabled;
            _VerticalSyncEnabled = verticalSyncEnabled;
            _HorizontalSyncEnabled = horizontalSyncEnabled;
            _CompositeSync = compositeSync;
            _HorizontalMax = horizontalMax;
            _HorizontalMin = horizontalMin;
            _HorizontalCurrent = horizontalCurrent;
            _VerticalMax = verticalMax;
            _VerticalMin = verticalMin;
            _VerticalCurrent = verticalCurrent;
        }

        /// <summary>
        /// Copies the ten fields one by one. For a struct this gives the same result as plain
        /// assignment, and the order of the assignments has no effect.
        /// </summary>
        public Sync(Sync sync)
        {
            _CompositeSyncEnabled = sync._CompositeSyncEnabled;
            _HorizontalSyncEnabled = sync._HorizontalSyncEnabled;
            _VerticalSyncEnabled = sync._VerticalSyncEnabled;
            _CompositeSync = sync._CompositeSync;
            _HorizontalCurrent = sync._HorizontalCurrent;
            _HorizontalMax = sync._HorizontalMax;
            _HorizontalMin = sync._HorizontalMin;
            _VerticalCurrent = sync._VerticalCurrent;
            _VerticalMax = sync._VerticalMax;
            _VerticalMin = sync._VerticalMin;
        }

        /// <summary>
        /// Overwrites every field of this instance with the values from sync. Called on a struct
        /// held in a variable, field or array element, it changes that storage. Called on a value
        /// returned by a property getter, it only changes a temporary copy.
        /// </summary>
        public void CloneInfo(Sync sync)
        {
            _CompositeSyncEnabled = sync._CompositeSyncEnabled;
            _HorizontalSyncEnabled = sync._HorizontalSyncEnabled;
            _VerticalSyncEnabled = sync._VerticalSyncEnabled;
            _CompositeSync = sync._CompositeSync;
            _HorizontalCurrent = sync._HorizontalCurrent;
            _HorizontalMax = sync._HorizontalMax;
            _HorizontalMin = sync._HorizontalMin;
            _VerticalCurrent = sync._VerticalCurrent;
            _VerticalMax = sync._VerticalMax;
            _VerticalMin = sync._VerticalMin;
        }

        /// <summary>
        /// Hashing is left to the ValueType base implementation, not built from the fields that
        /// Equals compares.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Writes one "Name = value" line per field, joined by '\n' with no trailing newline. Bools
        /// use bool.TrueString and bool.FalseString ("True" and "False"), so TryParse can read the
        /// text back. A default Sync starts "CompositeSyncEnabled = False" and ends
        /// "VerticalCurrent = 0".
        /// </summary>
        public override string ToString()
        {
            return "CompositeSyncEnabled = " + (_CompositeSyncEnabled ? bool.TrueString : bool.FalseString) + "\n"
                + "VerticalSyncEnabled = " + (_VerticalSyncEnabled ? bool.TrueString : bool.FalseString) + "\n"
                + "HorizontalSyncEnabled = " + (_HorizontalSyncEnabled ? bool.TrueString : bool.FalseString) + "\n"
                + "CompositeSync = " + (_CompositeSync ? bool.TrueString : bool.FalseString) + "\n"
                + "HorizontalMax = " + _HorizontalMax + "\n"
                + "HorizontalMin = " + _HorizontalMin + "\n"
                + "HorizontalCurrent = " + _HorizontalCurrent + "\n"
                + "VerticalMax = " + _VerticalMax + "\n"
                + "VerticalMin = " + _VerticalMin + "\n"
                + "VerticalCurrent = " + _VerticalCurrent;
        }

        /// <summary>
        /// Does not read or change this instance. result starts as default(Sync), so any field
        /// missing from s stays false or 0. The method returns false only after logging one of the
        /// three caught exception types.
        /// </summary>
        public bool TryParse(string s, out Sync result)
        {
            result = default(Sync);
            try
            {
                // Removing every space turns "HorizontalMax = 80" into "HorizontalMax=80". That is
                // what lets ToString's output match the case labels below exactly.
                string[] lines = s.Replace(" ", string.Empty).Split(new char[] { '\n' });
                foreach (string line in lines)
                {
                    // A line with no '=' splits into one piece, and a line with two splits into
                    // three. Either way it fails the length test below and is skipped silently, as
                    // are empty lines.
                    string[] fields = line.Split(new char[] { '=' });
                    if (fields.Length == 2)
                    {
                        // Keys match case-sensitively. An unknown key falls through the switch and
                        // is ignored, and when a key repeats, the later line's value wins.
                        switch (fields[0])
                        {
                            case "CompositeSyncEnabled":
                                // Only the exact text "True" sets the flag. "true", "1" or
                                // anything else gives false without failing the parse.
                                result.CompositeSyncEnabled = (fields[1] == bool.TrueString);
                                break;
                            case "VerticalSyncEnabled":
                                result.VerticalSyncEnabled = (fields[1] == bool.TrueString);
                                break;
                            case "HorizontalSyncEnabled":
                                result.HorizontalSyncEnabled = (fields[1] == bool.TrueString);
                                break;
                            case "CompositeSync":
                                result.CompositeSync = (fields[1] == bool.TrueString);
                                break;
                            case "HorizontalMax":
                                // int.Parse throws FormatException on text such as "80Hz" and
                                // OverflowException past the int range, and both are caught below.
                                // For example, "HorizontalMax=80\nVerticalMax=x" sets
                                // HorizontalMax to 80 and then fails on the second line, so the
                                // method returns false while result still holds 80.
                                result.HorizontalMax = int.Parse(fields[1]);
                                break;
                            case "HorizontalMin":
                                result.HorizontalMin = int.Parse(fields[1]);
                                break;
                            case "HorizontalCurrent":
                                result.HorizontalCurrent = int.Parse(fields[1]);
                                break;
                            case "VerticalMax":
                                result.VerticalMax = int.Parse(fields[1]);
                                break;
                            case "VerticalMin":
                                result.VerticalMin = int.Parse(fields[1]);
                                break;
                            case "VerticalCurrent":
                                result.VerticalCurrent = int.Parse(fields[1]);
                                break;
                        }
                    }
                }
                // Reached only when every recognised numeric value parsed. Skipped or unknown
                // lines do not make the method fail.
                return true;
            }
            catch (System.ArgumentException e)
            {
                // Each handler logs the exception together with the whole input string, then falls
                // through to return false rather than rethrowing.
                LogMessages.Exception(e, "Error splitting Sync string: " + s);
            }
            catch (System.FormatException e)
            {
                LogMessages.Exception(e, "Error parsing value in Sync string: " + s);
            }
            catch (System.OverflowException e)
            {
                LogMessages.Exception(e, "Error parsing value in Sync string: " + s);
            }
            return false;
        }

        /// <summary>
        /// Both operators call Equals(Sync), so they compare all ten fields by value, not by
        /// identity.
        /// </summary>
        public static bool operator ==(Sync lhs, Sync rhs)
        {
            return lhs.Equals(rhs);
        }

        public static bool operator !=(Sync lhs, Sync rhs)
        {
            return !lhs.Equals(rhs);
        }

        public override bool Equals(object obj)
        {
            // Uses an exact type test, so only a boxed Sync can compare equal. null and every
            // other type return false before the unboxing cast runs.
            if (obj == null || obj.GetType() != typeof(Sync))
                return false;

            return Equals((Sync)obj);
        }

        public bool Equals(Sync other)
        {
            // Stops at the first field that differs. The current positions must match as well as
            // the ranges and the flags.
            return ((_CompositeSyncEnabled == other._CompositeSyncEnabled) && (_VerticalSyncEnabled == other._VerticalSyncEnabled) &&
                (_HorizontalSyncEnabled == other._HorizontalSyncEnabled) && (_CompositeSync == other._CompositeSync) &&
                (_HorizontalMax == other._HorizontalMax) && (_HorizontalMin == other._HorizontalMin) &&
                (_HorizontalCurrent == other._HorizontalCurrent) && (_VerticalMax == other._VerticalMax) &&
                (_VerticalMin == other._VerticalMin) && (_VerticalCurrent == other._VerticalCurrent));
        }
    }

    /// <summary>
    /// TroubleShoot follows the same pattern as Sync, but all ten of its fields are bools, two for
    /// each of five formats.
    /// </summary>
    [Serializable]
    public struct TroubleShoot : IEquatable<TroubleShoot>
    {
        /// <summary>
        /// For each format there is an ...Enabled flag and a plain flag. Nothing in this struct
        /// ties one to the other, so each can be set on its own.
        /// </summary>
        private bool _Force720p60TroubleShootEnabled;
        private bool _Force720p50TroubleShootEnabled;
        private bool _Force1080i30TroubleShootEnabled;
        private bool _Force1080i25TroubleShootEnabled;
        private bool _Force1080p60TroubleShootEnabled;
        private bool _Force720p60TroubleShoot;
        private bool _Force720p50TroubleShoot;
        private bool _Force1080i30TroubleShoot;
        private bool _Force1080i25TroubleShoot;
        private bool _Force1080p60TroubleShoot;

        public bool Force720p60TroubleShootEnabled { get { return _Force720p60TroubleShootEnabled; } set { _Force720p60TroubleShootEnabled = value; } }

        public bool Force720p50TroubleShootEnabled { get { return _Force720p50TroubleShootEnabled; } set { _Force720p50TroubleShootEnabled = value; } }

        public bool Force1080i30TroubleShootEnabled { get { return _Force1080i30TroubleShootEnabled; } set { _Force1080i30TroubleShootEnabled = value; } }

        public bool Force1080i25TroubleShootEnabled { get { return _Force1080i25TroubleShootEnabled; } set { _Force1080i25TroubleShootEnabled = value; } }

        public bool Force1080p60TroubleShootEnabled { get { return _Force1080p60TroubleShootEnabled; } set { _Force1080p60TroubleShootEnabled = value; } }

        public bool Force720p60TroubleShoot { get { return _Force720p60TroubleShoot; } set { _Force720p60TroubleShoot = value; } }

        public bool Force720p50TroubleShoot { get { return _Force720p50TroubleShoot; } set { _Force720p50TroubleShoot = value; } }

        public bool Force1080i30TroubleShoot { get { return _Force1080i30TroubleShoot; } set { _Force1080i30TroubleShoot = value; } }

        public bool Force1080i25TroubleShoot { get { return _Force1080i25TroubleShoot; } set { _Force1080i25TroubleShoot = value; } }

        public bool Force1080p60TroubleShoot { get { return _Force1080p60TroubleShoot; } set { _Force1080p60TroubleShoot = value; } }

        /// <summary>
        /// Parameter order differs from the field and property order. Within each group of five it
        /// runs 720p60, 1080i30, 720p50, 1080i25, 1080p60, so positional callers must pass
        /// arguments in this order, not in declaration order.
        /// </summary>
        public TroubleShoot(bool force720p60TroubleShootEnabled,
                   bool force1080i30TroubleShootEnabled,
                   bool force720p50TroubleShootEnabled,
                   bool force1080i25TroubleShootEnabled,
                   bool force1080p60TroubleShootEnabled,
                   bool force720p60TroubleShoot,
                   bool force1080i30TroubleShoot,
                   bool force720p50TroubleShoot,
                   bool force1080i25TroubleShoot,
                   bool force1080p60TroubleShoot)
        {
            _Force720p60TroubleShootEnabled = force720p60TroubleShootEnabled;
            _Force1080i30TroubleShootEnabled = force1080i30TroubleShootEnabled;
            _Force720p50TroubleShootEnabled = force720p50TroubleShootEnabled;
            _Force1080i25TroubleShootEnabled = force1080i25TroubleShootEnabled;
            _Force1080p60TroubleShootEnabled = force1080p60TroubleShootEnabled;
            _Force720p60TroubleShoot = force720p60TroubleShoot;
            _Force1080i30TroubleShoot = force1080i30TroubleShoot;
            _Force720p50TroubleShoot = force720p50TroubleShoot;
            _Force1080i25TroubleShoot = force1080i25TroubleShoot;
            _Force1080p60TroubleShoot = force1080p60TroubleShoot;
        }

        /// <summary>
        /// Copies all ten flags in pairs. The order differs from declaration order but has no
        /// effect, since each assignment stands alone.
        /// </summary>
        public TroubleShoot(TroubleShoot troubleShoot)
        {
            _Force1080i30TroubleShoot = troubleShoot._Force1080i30TroubleShoot;
            _Force1080i30TroubleShootEnabled = troubleShoot._Force1080i30TroubleShootEnabled;
            _Force1080i25TroubleShoot = troubleShoot._Force1080i25TroubleShoot;
            _Force1080i25TroubleShootEnabled = troubleShoot._Force1080i25TroubleShootEnabled;
            _Force1080p60TroubleShoot = troubleShoot._Force1080p60TroubleShoot;
            _Force1080p60TroubleShootEnabled = troubleShoot._Force1080p60TroubleShootEnabled;
            _Force720p60TroubleShoot = troubleShoot._Force720p60TroubleShoot;
            _Force720p60TroubleShootEnabled = troubleShoot._Force720p60TroubleShootEnabled;
            _Force720p50TroubleShoot = troubleShoot._Force720p50TroubleShoot;
            _Force720p50TroubleShootEnabled = troubleShoot._Force720p50TroubleShootEnabled;
        }

        /// <summary>
        /// Overwrites this instance's ten flags in place, with the same struct-copy behaviour as
        /// Sync.CloneInfo.
        /// </summary>
        public void CloneInfo(TroubleShoot troubleShoot)
        {
            _Force1080i30TroubleShoot = troubleShoot._Force1080i30TroubleShoot;
            _Force1080i30TroubleShootEnabled = troubleShoot._Force1080i30TroubleShootEnabled;
            _Force1080i25TroubleShoot = troubleShoot._Force1080i25TroubleShoot;
            _Force1080i25TroubleShootEnabled = troubleShoot._Force1080i25TroubleShootEnabled;
            _Force1080p60TroubleShoot = troubleShoot._Force1080p60TroubleShoot;
            _Force1080p60TroubleShootEnabled = troubleShoot._Force1080p60TroubleShootEnabled;
            _Force720p60TroubleShoot = troubleShoot._Force720p60TroubleShoot;
            _Force720p60TroubleShootEnabled = troubleShoot._Force720p60TroubleShootEnabled;
            _Force720p50TroubleShoot = troubleShoot._Force720p50TroubleShoot;
            _Force720p50TroubleShootEnabled = troubleShoot._Force720p50TroubleShootEnabled;
        }

        /// <summary>
        /// Same exact-type check as Sync: null or any type other than a boxed TroubleShoot gives
        /// false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || obj.GetType() != typeof(TroubleShoot))
                return false;

            return Equals((TroubleShoot)obj);
        }

        /// <summary>
        /// Hashing is left to the ValueType base implementation, as in Sync.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Lists the five Enabled flags first, then the five plain flags, each in declaration
        /// order. TryParse matches by key, so line order does not matter when the text is read
        /// back.
        /// </summary>
        public override string ToString()
        {
            return "Force720p60TroubleShootEnabled = " + (_Force720p60TroubleShootEnabled ? bool.TrueString : bool.FalseString) + "\n"
                + "Force720p50TroubleShootEnabled = " + (_Force720p50TroubleShootEnabled ? bool.TrueString : bool.FalseString) + "\n"
                + "Force1080i30TroubleShootEnabled = " + (_Force1080i30TroubleShootEnabled ? bool.TrueString : bool.FalseString) + "\n"
                + "Force1080i25TroubleShootEnabled = " + (_Force1080i25TroubleShootEnabled ? bool.TrueString : bool.FalseString) + "\n"
                + "Force1080p60TroubleShootEnabled = " + (_Force1080p60TroubleShootEnabled ? bool.TrueString : bool.FalseString) + "\n"
                + "Force720p60TroubleShoot = " + (_Force720p60TroubleShoot ? bool.TrueString : bool.FalseString) + "\n"
                + "Force720p50TroubleShoot = " + (_Force720p50TroubleShoot ? bool.TrueString : bool.FalseString) + "\n"
                + "Force1080i30TroubleShoot = " + (_Force1080i30TroubleShoot ? bool.TrueString : bool.FalseString) + "\n"
                + "Force1080i25TroubleShoot = " + (_Force1080i25TroubleShoot ? bool.TrueString : bool.FalseString) + "\n"
                + "Force1080p60TroubleShoot = " + (_Force1080p60TroubleShoot ? bool.TrueString : bool.FalseString);
        }

        /// <summary>
        /// Works like Sync.TryParse: it starts from default(TroubleShoot), strips spaces, splits
        /// into lines and matches keys. Every field is a bool, so any value other than "True"
        /// becomes false instead of failing the parse.
        /// </summary>
        public bool TryParse(string s, out TroubleShoot result)
        {
            result = default(TroubleShoot);
            try
            {
                string[] lines = s.Replace(" ", string.Empty).Split(new char[] { '\n' });
                foreach (string line in lines)
                {
                    // Lines that do not split into exactly one key and one value on '=' are
                    // skipped, so malformed lines leave their fields false.
                    string[] fields = line.Split(new char[] { '=' });
                    if (fields.Length == 2)
                    {
                        // Unknown keys are ignored, and when a key repeats, the last line for it
                        // wins.
                        switch (fields[0])
                        {
                            case "Force720p60TroubleShootEnabled":
                                result.Force720p60TroubleShootEnabled = (fields[1] == bool.TrueString);
                                break;
                            case "Force720p50TroubleShootEnabled":
                                result.Force720p50TroubleShootEnabled = (fields[1] == bool.TrueString);
                                break;
                            case "Force1080i30TroubleShootEnabled":
                                result.Force1080i30TroubleShootEnabled = (fields[1] == bool.TrueString);
                                break;
                            case "Force1080i25TroubleShootEnabled":
                                result.Force1080i25TroubleShootEnabled = (fields[1] == bool.TrueString);
                                break;
                            case "Force1080p60TroubleShootEnabled":
                                result.Force1080p60TroubleShootEnabled = (fields[1] == bool.TrueString);
                                break;
                            case "Force720p60TroubleShoot":
                                result.Force720p60TroubleShoot = (fields[1] == bool.TrueString);
                                break;
                            case "Force720p50TroubleShoot":
                                result.Force720p50TroubleShoot = (fields[1] == bool.TrueString);
                                break;
                            case "Force1080i30TroubleShoot":
                                result.Force1080i30TroubleShoot = (fields[1] == bool.TrueString);
                                break;
                            case "Force1080i25TroubleShoot":
                                result.Force1080i25TroubleShoot = (fields[1] == bool.TrueString);
                                break;
                            case "Force1080p60TroubleShoot":
                                result.Force1080p60TroubleShoot = (fields[1] == bool.TrueString);
                                break;
                        }
                    }
                }
                // Missing keys leave their flags false, and the method still reports success.
                return true;
            }
            catch (System.ArgumentException e)
            {
                // Logs the exception with the full input string. Control then reaches return
                // false, as in Sync.
                LogMessages.Exception(e, "Error splitting TroubleShoot string: " + s);
            }
            catch (System.FormatException e)
            {
                LogMessages.Exception(e, "Error parsing value in TroubleShoot string: " + s);
            }
            catch (System.OverflowException e)
            {
                LogMessages.Exception(e, "Error parsing value in TroubleShoot string: " + s);
            }
            return false;
        }

        /// <summary>
        /// Both operators compare all ten flags through Equals(TroubleShoot).
        /// </summary>
        public static bool operator ==(TroubleShoot lhs, TroubleShoot rhs)
        {
            return lhs.Equals(rhs);
        }

        public static bool operator !=(TroubleShoot lhs, TroubleShoot rhs)
        {
            return !lhs.Equals(rhs);
        }

        public bool Equals(TroubleShoot other)
        {
            // Every Enabled flag and every plain flag must match for two values to be equal.
            return ((_Force720p60TroubleShootEnabled == other._Force720p60TroubleShootEnabled) && (_Force720p50TroubleShootEnabled == other._Force720p50TroubleShootEnabled) &&
                (_Force1080i30TroubleShootEnabled == other._Force1080i30TroubleShootEnabled) && (_Force1080i25TroubleShootEnabled == other._Force1080i25TroubleShootEnabled) &&
                (_Force1080p60TroubleShootEnabled == other._Force1080p60TroubleShootEnabled) && (_Force720p60TroubleShoot == other._Force720p60TroubleShoot) &&
                (_Force720p50TroubleShoot == other._Force720p50TroubleShoot) && (_Force1080i30TroubleShoot == other._Force1080i30TroubleShoot) &&
                (_Force1080i25TroubleShoot == other._Force1080i25TroubleShoot) && (_Force1080p60TroubleShoot == other._Force1080p60TroubleShoot));
        }
    }

    /// <summary>
    /// The control for MonitorInfo values. Its only behaviour of its own is the Validate override;
    /// everything else comes from Writeable.
    /// </summary>
    [Serializable]
    public sealed class MonitorInfo_Control : Writeable<MonitorInfo, Value_MonitorInfo>
    {
        /// <summary>
        /// Passes the name and both Tracking objects to the base and forwards the out parameters
        /// unchanged. The Secured handles the caller receives are whatever the base constructor
        /// assigns.
        /// </summary>
        internal MonitorInfo_Control(string name, Tracking hasChanges, Tracking hasUpdated,
            out Secured<MonitorInfo, Value_MonitorInfo> currentValue, out Secured<MonitorInfo, Value_MonitorInfo> defaultValue)
            : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        { }

        /// <summary>
        /// Builds from a cousin control, and the base again supplies the current and default
        /// Secured handles through the out parameters.
        /// </summary>
        internal MonitorInfo_Control(MonitorInfo_Control cousin, out Secured<MonitorInfo, Value_MonitorInfo> currentValue, out Secured<MonitorInfo, Value_MonitorInfo> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        { }

        /// <summary>
        /// Builds from an old control and leaves all copying to the base.
        /// </summary>
        internal MonitorInfo_Control(MonitorInfo_Control old)
            : base(old)
        { }

        /// <summary>
        /// Hands validation entirely to the static Value_MonitorInfo.TryValidate and returns its
        /// answer unchanged.
        /// </summary>
        protected override bool Validate(MonitorInfo value)
        {
            return Value_MonitorInfo.TryValidate(value);
        }
    }

    /// <summary>
    /// Same forwarding pattern as MonitorInfo_Control, here for MonitorAttr values.
    /// </summary>
    [Serializable]
    public sealed class MonitorAttr_Control : Writeable<MonitorAttr, Value_MonitorAttr>
    {
        internal MonitorAttr_Control(string name, Tracking hasChanges, Tracking hasUpdated,
            out Secured<MonitorAttr, Value_MonitorAttr> currentValue, out Secured<MonitorAttr, Value_MonitorAttr> defaultValue)
            : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        { }

        internal MonitorAttr_Control(MonitorAttr_Control cousin, out Secured<MonitorAttr, Value_MonitorAttr> currentValue, out Secured<MonitorAttr, Value_MonitorAttr> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        { }

        internal MonitorAttr_Control(MonitorAttr_Control old)
            : base(old)
        { }

        /// <summary>
        /// Accepts or rejects a value only by what Value_MonitorAttr.TryValidate returns.
        /// </summary>
        protected override bool Validate(MonitorAttr value)
        {
            return Value_MonitorAttr.TryValidate(value);
        }
    }

    /// <summary>
    /// Same forwarding pattern, here for ScreenPosition values.
    /// </summary>
    [Serializable]
    public sealed class ScreenPosition_Control : Writeable<ScreenPosition, Value_ScreenPosition>
    {
        internal ScreenPosition_Control(string name, Tracking hasChanges, Tracking hasUpdated,
            out Secured<ScreenPosition, Value_ScreenPosition> currentValue, out Secured<ScreenPosition, Value_ScreenPosition> defaultValue)
            : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        { }

        internal ScreenPosition_Control(ScreenPosition_Control cousin, out Secured<ScreenPosition, Value_ScreenPosition> currentValue, out Secured<ScreenPosition, Value_ScreenPosition> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        { }

        internal ScreenPosition_Control(ScreenPosition_Control old)
            : base(old)
        { }

        /// <summary>
        /// Validation rests wholly on Value_ScreenPosition.TryValidate.
        /// </summary>
        protected override bool Validate(ScreenPosition value)
        {
            return Value_ScreenPosition.TryValidate(value);
        }
    }

    /// <summary>
    /// Same forwarding pattern, here for ScreenSize values.
    /// </summary>
    [Serializable]
    public sealed class ScreenSize_Control : Writeable<ScreenSize, Value_ScreenSize>
    {
        internal ScreenSize_Control(string name, Tracking hasChanges, Tracking hasUpdated,
            out Secured<ScreenSize, Value_ScreenSize> currentValue, out Secured<ScreenSize, Value_ScreenSize> defaultValue)
            : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        { }

        internal ScreenSize_Control(ScreenSize_Control cousin, out Secured<ScreenSize, Value_ScreenSize> currentValue, out Secured<ScreenSize, Value_ScreenSize> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        { }

        internal ScreenSize_Control(ScreenSize_Control old)
            : base(old)
        { }

        /// <summary>
        /// Validation rests wholly on Value_ScreenSize.TryValidate.
        /// </summary>
        protected override bool Validate(ScreenSize value)
        {
            return Value_ScreenSize.TryValidate(value);
        }
    }

    /// <summary>
    /// The control for the Sync struct above, with Value_Sync as its paired value type.
    /// </summary>
    [Serializable]
    public sealed class Sync_Control : Writeable<Sync, Value_Sync>
    {
        internal Sync_Control(string name, Tracking hasChanges, Tracking hasUpdated,
            out Secured<Sync, Value_Sync> currentValue, out Secured<Sync, Value_Sync> defaultValue)
            : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        { }

        internal Sync_Control(Sync_Control cousin, out Secured<Sync, Value_Sync> currentValue, out Secured<Sync, Value_Sync> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        { }

        internal Sync_Control(Sync_Control old)
            : base(old)
        { }

        /// <summary>
        /// Sync values are checked only by Value_Sync.TryValidate. The struct itself enforces no
        /// range rules.
        /// </summary>
        protected override bool Validate(Sync value)
        {
            return Value_Sync.TryValidate(value);
        }
    }

    /// <summary>
    /// The control for the TroubleShoot struct above, with Value_TroubleShoot as its paired value
    /// type.
    /// </summary>
    [Serializable]
    public sealed class TroubleShoot_Control : Writeable<TroubleShoot, Value_TroubleShoot>
    {
        internal TroubleShoot_Control(string name, Tracking hasChanges, Tracking hasUpdated,
            out Secured<TroubleShoot, Value_TroubleShoot> currentValue, out Secured<TroubleShoot, Value_TroubleShoot> defaultValue)
            : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        { }

        internal TroubleShoot_Control(TroubleShoot_Control cousin, out Secured<TroubleShoot, Value_TroubleShoot> currentValue, out Secured<TroubleShoot, Value_TroubleShoot> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        { }

        internal TroubleShoot_Control(TroubleShoot_Control old)
            : base(old)
        { }

        /// <summary>
        /// Whether flag combinations are accepted is decided only by
        /// Value_TroubleShoot.TryValidate.
        /// </summary>
        protected override bool Validate(TroubleShoot value)
        {
            return Value_TroubleShoot.TryValidate(value);
        }
    }

    /// <summary>
    /// A Feature that owns exactly one MonitorInfo_Control and lists it as its only writeable.
    /// </summary>
    [Serializable]
    public sealed class MonitorInfo_Feature : Feature
    {
        /// <summary>
        /// This one name is given both to the Feature base and to the control, so the two share it.
        /// </summary>
        public static readonly string MyName = "MonitorInfo";

        /// <summary>
        /// Readonly, and assigned exactly once in each of the three constructors below.
        /// </summary>
        public readonly MonitorInfo_Control Control;

        internal MonitorInfo_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<MonitorInfo, Value_MonitorInfo> currentValue, out Secured<MonitorInfo, Value_MonitorInfo> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            // The control is created after the base constructor returns, using the same name and
            // the same Tracking instances. The usability handle comes from the base, while the
            // current and default handles come from the control.
            Control = new MonitorInfo_Control(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue);
            // Writeables is assigned here rather than in the base, so until this line runs, the
            // feature holds no reference to its control.
            Writeables = new IWriteable[] { Control };
        }

        internal MonitorInfo_Feature(MonitorInfo_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<MonitorInfo, Value_MonitorInfo> currentValue, out Secured<MonitorInfo, Value_MonitorInfo> defaultValue)
            : base(cousin, out usability)
        {
            // Builds the new control from the cousin's control, not from a name. The value handles
            // therefore come through the cousin constructor of MonitorInfo_Control.
            Control = new MonitorInfo_Control(cousin.Control, out currentValue, out defaultValue);
            // A new array is built so this feature lists its own new control, not the cousin's.
            Writeables = new IWriteable[] { Control };
        }

        internal MonitorInfo_Feature(MonitorInfo_Feature old_)
            : base(old_)
        {
            // Copies old_'s control through its copy constructor. The base copy runs first, and
            // only then is the control replaced.
            Control = new MonitorInfo_Control(old_.Control);
            // The array is rebuilt so this feature's Writeables refers to its own new control, not
            // to the control of old_.
            Writeables = new IWriteable[] { Control };
        }
    }
}
