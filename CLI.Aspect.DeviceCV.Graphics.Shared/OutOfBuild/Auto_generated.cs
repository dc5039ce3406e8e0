/*
 * Defines serializable value types for video output format settings: an enum of named formats and
 * a struct holding ten requested-format flags alongside ten matching supported-format flags.
 * FormatsInfo turns its flags into text through ToString and reads them back through TryParse,
 * using one "Name = True/False" line per flag, and compares all twenty flags for equality.
 * Value_FormatsInfo and Value_JapaneseFormats wrap a FormatsInfo or JapaneseFormats behind the
 * IValue interface. Each assignment to their Value property runs a validate step, which accepts
 * everything, then stores a clone. Parsing on the wrappers does not change the stored value and
 * only fills the out parameter.
 */
#region Using directives

using VELVIVEX.CLI.Foundation;
using System;
using VELVIVEX.LOG.Foundation;

#endregion

// ReSharper disable once CheckNamespace
namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared
{
    /// <summary>
    /// Named formats plus a NotSelected marker; D1 has the underlying value 0, so
    /// default(JapaneseFormats) and a zeroed field read as D1, not NotSelected.
    /// </summary>
    public enum JapaneseFormats
    {
        D1,
        D2,
        D3,
        D4,
        D5,
        NotSelected
    };

    /// <summary>
    ///     struct to hold indication for valid video tile formats. The indication of if a
    ///     given format is supported should be determined by the
    ///     DeviceProperty_VideoOutputSupportedFormats device property NOT this struct.
    ///     The purpose of this is to indicate the requested formats by the user. To
    ///     determine what is actually supported read the Graphics_VideoFormatsActive device
    ///     property
    ///     The Graphics_VideoFormats device property can be written and read to.
    ///     The equals method is used to check if the value to write is already the same as the current value.
    ///     This is necessary because the hardware has side effects with certain options and writing the same value
    ///     twice would have
    ///     a destructive impact on the tiles.
    /// </summary>
    [Serializable]
    public struct FormatsInfo
    {
        /// <summary>
        /// The ten requested-format flags, one per format plus the aspect flag;
        /// SetAllFormatsDisabled clears only this group.
        /// </summary>
        private bool _F_480i30;
        private bool _F_480p60;
        private bool _F_540p60;
        private bool _F_576i25;
        private bool _F_576p50;
        private bool _F_720p60;
        private bool _F_720p50;
        private bool _F_1080i30;
        private bool _F_1080i25;
        private bool _F_16by9;

        /// <summary>
        /// The ten supported flags mirror the requested group name for name;
        /// SetAllFormatsUnSupported clears only this group, and equality, cloning and ToString
        /// cover both groups.
        /// </summary>
        private bool _F_480i30_supported;
        private bool _F_480p60_supported;
        private bool _F_540p60_supported;
        private bool _F_576i25_supported;
        private bool _F_576p50_supported;
        private bool _F_720p60_supported;
        private bool _F_720p50_supported;
        private bool _F_1080i30_supported;
        private bool _F_1080i25_supported;
        private bool _F_16by9_supported;

        /// <summary>
        /// Plain accessors with no validation or side effects; TryParse sets flags through these
        /// properties, so any logic added here would also run during parsing.
        /// </summary>
        public bool F_480i30
        {
            get { return _F_480i30; }
            set { _F_480i30 = value; }
        }

        public bool F_480p60
        {
            get { return _F_480p60; }
            set { _F_480p60 = value; }
        }

        public bool F_540p60
        {
            get { return _F_540p60; }
            set { _F_540p60 = value; }
        }

        public bool F_576i25
        {
            get { return _F_576i25; }
            set { _F_576i25 = value; }
        }

        public bool F_576p50
        {
            get { return _F_576p50; }
            set { _F_576p50 = value; }
        }

        public bool F_720p60
        {
            get { return _F_720p60; }
            set { _F_720p60 = value; }
        }

        public bool F_720p50
        {
            get { return _F_720p50; }
            set { _F_720p50 = value; }
        }

        public bool F_1080i30
        {
            get { return _F_1080i30; }
            set { _F_1080i30 = value; }
        }

        public bool F_1080i25
        {
            get { return _F_1080i25; }
            set { _F_1080i25 = value; }
        }

        public bool F_16by9
        {
            get { return _F_16by9; }
            set { _F_16by9 = value; }
        }

        /// <summary>
        /// Supported-group accessors, written directly from the matching "_supported" keys in
        /// TryParse.
        /// </summary>
        public bool F_480i30_supported
        {
            get { return _F_480i30_supported; }
            set { _F_480i30_supported = value; }
        }

        public bool F_480p60_supported
        {
            get { return _F_480p60_supported; }
            set { _F_480p60_supported = value; }
        }

        public bool F_540p60_supported
        {
            get { return _F_540p60_supported; }
            set { _F_540p60_supported = value; }
        }

        public bool F_576i25_supported
        {
            get { return _F_576i25_supported; }
            set { _F_576i25_supported = value; }
        }

        public bool F_576p50_supported
        {
            get { return _F_576p50_supported; }
            set { _F_576p50_supported = value; }
        }

        public bool F_720p60_supported
        {
            get { return _F_720p60_supported; }
            set { _F_720p60_supported = value; }
        }

        public bool F_720p50_supported
        {
            get { return _F_720p50_supported; }
            set { _F_720p50_supported = value; }
        }

        public bool F_1080i30_supported
        {
            get { return _F_1080i30_supported; }
            set { _F_1080i30_supported = value; }
        }

        public bool F_1080i25_supported
        {
            get { return _F_1080i25_supported; }
            set { _F_1080i25_supported = value; }
        }

        public bool F_16by9_supported
        {
            get { return _F_16by9_supported; }
            set { _F_16by9_supported = value; }
        }


        /// <summary>
        /// Takes the ten requested flags first, then the ten supported flags, in the same format
        /// order in both groups; every parameter is a bool, so swapping two arguments still
        /// compiles and goes unnoticed.
        /// </summary>
        public FormatsInfo(bool f_480i30, bool f_480p60, bool f_540p60, bool f_576i25, bool f_576p50, bool f_720p60,
            bool f_720p50, bool f_1080i30, bool f_1080i25, bool f_16by9,
            bool f_480i30_supported, bool f_480p60_supported, bool f_540p60_supported, bool f_576i25_supported,
            bool f_576p50_supported, bool f_720p60_supported, bool f_720p50_supported,
            bool f_1080i30_supported, bool f_1080i25_supported, bool f_16by9_supported)
        {
            _F_480i30 = f_480i30;
            _F_480p60 = f_480p60;
            _F_540p60 = f_540p60;
            _F_576i25 = f_576i25;
            _F_576p50 = f_576p50;
            _F_720p60 = f_720p60;
            _F_720p50 = f_720p50;
            _F_1080i30 = f_1080i30;
            _F_1080i25 = f_1080i25;
            _F_16by9 = f_16by9;

            _F_480i30_supported = f_480i30_supported;
            _F_480p60_supported = f_480p60_supported;
            _F_540p60_supported = f_540p60_supported;
            _F_576i25_supported = f_576i25_supported;
            _F_576p50_supported = f_576p50_supported;
            _F_720p60_supported = f_720p60_supported;
            _F_720p50_supported = f_720p50_supported;
            _F_1080i30_supported = f_1080i30_supported;
            _F_1080i25_supported = f_1080i25_supported;
            _F_16by9_supported = f_16by9_supported;
        }

        /// <summary>
        /// Copy constructor: a struct constructor must assign every field before it may call an
        /// instance method such as CloneInfo, which is why all twenty fields are first set to false
        /// and then overwritten.
        /// </summary>
        public FormatsInfo(FormatsInfo formatsInfo)
        {
            _F_480i30 = false;
            _F_480p60 = false;
            _F_540p60 = false;
            _F_576i25 = false;
            _F_576p50 = false;
            _F_720p60 = false;
            _F_720p50 = false;
            _F_1080i30 = false;
            _F_1080i25 = false;
            _F_16by9 = false;

            _F_480i30_supported = false;
            _F_480p60_supported = false;
            _F_540p60_supported = false;
            _F_576i25_supported = false;
            _F_576p50_supported = false;
            _F_720p60_supported = false;
            _F_720p50_supported = false;
            _F_1080i30_supported = false;
            _F_1080i25_supported = false;
            _F_16by9_supported = false;
            CloneInfo(formatsInfo);
        }

        /// <summary>
        /// Copies all twenty flags from the argument into this instance, overwriting both groups; a
        /// new field added to the struct must also be added here, or copies will silently keep
        /// false for it.
        /// </summary>
        public void CloneInfo(FormatsInfo formatsInfo)
        {
            _F_1080i30 = formatsInfo._F_1080i30;
            _F_1080i25 = formatsInfo._F_1080i25;
            _F_16by9 = formatsInfo._F_16by9;
            _F_480i30 = formatsInfo._F_480i30;
            _F_480p60 = formatsInfo._F_480p60;
            _F_540p60 = formatsInfo._F_540p60;
            _F_576i25 = formatsInfo._F_576i25;
            _F_576p50 = formatsInfo._F_576p50;
            _F_720p60 = formatsInfo._F_720p60;
            _F_720p50 = formatsInfo._F_720p50;

            _F_1080i30_supported = formatsInfo._F_1080i30_supported;
            _F_1080i25_supported = formatsInfo._F_1080i25_supported;
            _F_16by9_supported = formatsInfo._F_16by9_supported;
            _F_480i30_supported = formatsInfo._F_480i30_supported;
            _F_480p60_supported = formatsInfo._F_480p60_supported;
            _F_540p60_supported = formatsInfo._F_540p60_supported;
            _F_576i25_supported = formatsInfo._F_576i25_supported;
            _F_576p50_supported = formatsInfo._F_576p50_supported;
            _F_720p60_supported = formatsInfo._F_720p60_supported;
            _F_720p50_supported = formatsInfo._F_720p50_supported;
        }

        /// <summary>
        /// Clears the ten requested flags and leaves the supported flags as they were, e.g.
        /// requested 720p60=True with supported 720p60=True becomes requested False, supported
        /// True.
        /// </summary>
        public void SetAllFormatsDisabled()
        {
            _F_480i30 = false;
            _F_480p60 = false;
            _F_540p60 = false;
            _F_576i25 = false;
            _F_576p50 = false;
            _F_720p60 = false;
            _F_720p50 = false;
            _F_1080i30 = false;
            _F_1080i25 = false;
            _F_16by9 = false;
        }

        /// <summary>
        /// Counterpart of SetAllFormatsDisabled: clears only the supported flags and keeps the
        /// requested ones.
        /// </summary>
        public void SetAllFormatsUnSupported()
        {
            _F_480i30_supported = false;
            _F_480p60_supported = false;
            _F_540p60_supported = false;
            _F_576i25_supported = false;
            _F_576p50_supported = false;
            _F_720p60_supported = false;
            _F_720p50_supported = false;
            _F_1080i30_supported = false;
            _F_1080i25_supported = false;
            _F_16by9_supported = false;
        }

        /// <summary>
        /// Accepts only a boxed FormatsInfo of exactly this type; null or any other type, including
        /// a Value_FormatsInfo wrapper, returns false before any flag is compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || obj.GetType() != typeof (FormatsInfo))
            {
                return false;
            }
            // Unboxing makes a copy, so the comparison below reads a snapshot of the argument.
            var item = (FormatsInfo) obj;

            // Equal only when all twenty flags match, so two values that request the same formats
            // but report different support are not equal.
            return
                (_F_480i30 == item._F_480i30 &&
                 _F_480p60 == item._F_480p60 &&
                 _F_540p60 == item._F_540p60 &&
                 _F_576i25 == item._F_576i25 &&
                 _F_576p50 == item._F_576p50 &&
                 _F_720p60 == item._F_720p60 &&
                 _F_720p50 == item._F_720p50 &&
                 _F_1080i30 == item._F_1080i30 &&
                 _F_1080i25 == item._F_1080i25 &&
                 _F_16by9 == item._F_16by9 &&

                 _F_480i30_supported == item._F_480i30_supported &&
                 _F_480p60_supported == item._F_480p60_supported &&
                 _F_540p60_supported == item._F_540p60_supported &&
                 _F_576i25_supported == item._F_576i25_supported &&
                 _F_576p50_supported == item._F_576p50_supported &&
                 _F_720p60_supported == item._F_720p60_supported &&
                 _F_720p50_supported == item._F_720p50_supported &&
                 _F_1080i30_supported == item._F_1080i30_supported &&
                 _F_1080i25_supported == item._F_1080i25_supported &&
                 _F_16by9_supported == item._F_16by9_supported);
        }

        /// <summary>
        /// Typed overload, which the == and != operators use; it avoids boxing and performs the
        /// same twenty-flag comparison as the object overload.
        /// </summary>
        public bool Equals(FormatsInfo fi)
        {
            return
                (_F_480i30 == fi._F_480i30 &&
                 _F_480p60 == fi._F_480p60 &&
                 _F_540p60 == fi._F_540p60 &&
                 _F_576i25 == fi._F_576i25 &&
                 _F_576p50 == fi._F_576p50 &&
                 _F_720p60 == fi._F_720p60 &&
                 _F_720p50 == fi._F_720p50 &&
                 _F_1080i30 == fi._F_1080i30 &&
                 _F_1080i25 == fi._F_1080i25 &&
                 _F_16by9 == fi._F_16by9 &&

                 _F_480i30_supported == fi._F_480i30_supported &&
                 _F_480p60_supported == fi._F_480p60_supported &&
                 _F_540p60_supported == fi._F_540p60_supported &&
                 _F_576i25_supported == fi._F_576i25_supported &&
                 _F_576p50_supported == fi._F_576p50_supported &&
                 _F_720p60_supported == fi._F_720p60_supported &&
                 _F_720p50_supported == fi._F_720p50_supported &&
                 _F_1080i30_supported == fi._F_1080i30_supported &&
                 _F_1080i25_supported == fi._F_1080i25_supported &&
                 _F_16by9_supported == fi._F_16by9_supported);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Builds twenty lines of the form "F_480i30 = True", separated by '\n' with no trailing
        /// newline, using bool.TrueString and bool.FalseString; this is the text layout TryParse
        /// expects, so renaming a label here breaks round-tripping unless the matching case label
        /// changes too.
        /// </summary>
        public override string ToString()
        {
            return ("F_480i30 = " + (_F_480i30 ? bool.TrueString : bool.FalseString) +
                    "\nF_480p60 = " + (_F_480p60 ? bool.TrueString : bool.FalseString) +
                    "\nF_540p60 = " + (_F_540p60 ? bool.TrueString : bool.FalseString) +
                    "\nF_576i25 = " + (_F_576i25 ? bool.TrueString : bool.FalseString) +
                    "\nF_576p50 = " + (_F_576p50 ? bool.TrueString : bool.FalseString) +
                    "\nF_720p60 = " + (_F_720p60 ? bool.TrueString : bool.FalseString) +
                    "\nF_720p50 = " + (_F_720p50 ? bool.TrueString : bool.FalseString) +
                    "\nF_1080i30 = " + (_F_1080i30 ? bool.TrueString : bool.FalseString) +
                    "\nF_1080i25 = " + (_F_1080i25 ? bool.TrueString : bool.FalseString) +
                    "\nF_16by9 = " + (_F_16by9 ? bool.TrueString : bool.FalseString) +
                    "\nF_480i30_supported = " + (_F_480i30_supported ? bool.TrueString : bool.FalseString) +
                    "\nF_480p60_supported = " + (_F_480p60_supported ? bool.TrueString : bool.FalseString) +
                    "\nF_540p60_supported = " + (_F_540p60_supported ? bool.TrueString : bool.FalseString) +
                    "\nF_576i25_supported = " + (F_576i25_supported ? bool.TrueString : bool.FalseString) +
                    "\nF_576p50_supported = " + (F_576p50_supported ? bool.TrueString : bool.FalseString) +
                    "\nF_720p60_supported = " + (_F_720p60_supported ? bool.TrueString : bool.FalseString) +
                    "\nF_720p50_supported = " + (_F_720p50_supported ? bool.TrueString : bool.FalseString) +
                    "\nF_1080i30_supported = " + (_F_1080i30_supported ? bool.TrueString : bool.FalseString) +
                    "\nF_1080i25_supported = " + (_F_1080i25_supported ? bool.TrueString : bool.FalseString) +
                    "\nF_16by9_supported = " + (_F_16by9_supported ? bool.TrueString : bool.FalseString));
        }

        /// <summary>
        /// Instance method that ignores this instance's flags: it starts from an all-false result
        /// and sets only the flags whose keys appear in the text.
        /// </summary>
        public bool TryParse(string s, out FormatsInfo result)
        {
            // Assigned before the try block so the out parameter holds all-false flags on every
            // return path, including the failure path.
            result = new FormatsInfo();
            try
            {
                // Removes every space, so "F_16by9 = True" becomes "F_16by9=True", then splits on
                // '\n' only; a line ending in '\r' keeps that character in its value, which then
                // fails the "True" comparison and reads as false.
                var lines = s.Replace(" ", String.Empty).Split('\n');
                foreach (var line in lines)
                {
                    // Lines with no '=' or more than one '=' produce a word count other than two
                    // and are skipped without error.
                    var words = line.Split('=');
                    // Keys are matched case-sensitively against exact names; an unknown key falls
                    // through the switch and is ignored, so the flag keeps its false default.
                    if (words.Length == 2)
                        switch (words[0])
                        {
                            case "F_480i30":
                                // Only the exact text of bool.TrueString sets a flag; "true", "1"
                                // or any other value stores false, e.g. "F_480i30=true" leaves
                                // F_480i30 false.
                                result.F_480i30 = (words[1] == bool.TrueString) ? true : false;
                                break;
                            case "F_480p60":
                                result.F_480p60 = (words[1] == bool.TrueString) ? true : false;
                                break;
                            case "F_540p60":
                                result.F_540p60 = (words[1] == bool.TrueString) ? true : false;
                                break;
                            case "F_576i25":
                                result.F_576i25 = (words[1] == bool.TrueString) ? true : false;
                                break;
                            case "F_576p50":
                                result.F_576p50 = (words[1] == bool.TrueString) ? true : false;
                                break;
                            case "F_720p60":
                                result.F_720p60 = (words[1] == bool.TrueString) ? true : false;
                                break;
                            case "F_720p50":
                                result.F_720p50 = (words[1] == bool.TrueString) ? true : false;
                                break;
                            case "F_1080i30":
                                result.F_1080i30 = (words[1] == bool.TrueString) ? true : false;
                                break;
                            case "F_1080i25":
                                result.F_1080i25 = (words[1] == bool.TrueString) ? true : false;
                                break;
                            case "F_16by9":
                                result.F_16by9 = (words[1] == bool.TrueString) ? true : false;
                                break;
                            case "F_480i30_supported":
                                result.F_480i30_supported = (words[1] == bool.TrueString) ? true : false;
                                break;
                            case "F_480p60_supported":
                                result.F_480p60_supported = (words[1] == bool.TrueString) ? true : false;
                                break;
                            case "F_540p60_supported":
                                result.F_540p60_supported = (words[1] == bool.TrueString) ? true : false;
                                break;
                            case "F_576i25_supported":
                                result.F_576i25_supported = (words[1] == bool.TrueString) ? true : false;
                                break;
                            case "F_576p50_supported":
                                result.F_576p50_supported = (words[1] == bool.TrueString) ? true : false;
                                break;
                            case "F_720p60_supported":
                                result.F_720p60_supported = (words[1] == bool.TrueString) ? true : false;
                                break;
                            case "F_720p50_supported":
                                result.F_720p50_supported = (words[1] == bool.TrueString) ? true : false;
                                break;
                            case "F_1080i30_supported":
                                result.F_1080i30_supported = (words[1] == bool.TrueString) ? true : false;
                                break;
                            case "F_1080i25_supported":
                                result.F_1080i25_supported = (words[1] == bool.TrueString) ? true : false;
                                break;
                            case "F_16by9_supported":
                                result.F_16by9_supported = (words[1] == bool.TrueString) ? true : false;
                                break;
                        }
                }
                // Reached for any non-null input, even text with no recognised lines, which
                // returns true with every flag false.
                return true;
            }
            catch (NullReferenceException ex)
            {
                LogMessages.Exception(ex, "Error in FormatsInfo - cannot parse null string");
            }
            catch (ArgumentException argEx)
            {
                LogMessages.Exception(argEx, "Error splitting FormatsInfo string: " + s);
            }
            catch (FormatException fEx)
            {
                LogMessages.Exception(fEx, "Error parsing Int in FormatsInfo string: " + s);
            }
            catch (OverflowException oEx)
            {
                LogMessages.Exception(oEx, "Error parsing Int in FormatsInfo string: " + s);
            }
            return false;
        }

        /// <summary>
        /// Compares by value through the typed Equals, so == on two FormatsInfo values is true only
        /// when all twenty flags match.
        /// </summary>
        public static bool operator ==(FormatsInfo fi1, FormatsInfo fi2)
        {
            return fi1.Equals(fi2);
        }

        public static bool operator !=(FormatsInfo fi1, FormatsInfo fi2)
        {
            return !fi1.Equals(fi2);
        }
    }

    /// <summary>
    /// Holds a FormatsInfo for the IValue interface; because both this wrapper and FormatsInfo are
    /// structs, reading Value returns a copy, and calling SetAllFormatsDisabled on that copy does
    /// not change the stored value.
    /// </summary>
    [Serializable]
    public struct Value_FormatsInfo : IValue<FormatsInfo>, IEquatable<FormatsInfo>
    {
        private FormatsInfo Value_;

        /// <summary>
        /// Value_ must be assigned before the Value setter can run inside a struct constructor; the
        /// all-false placeholder is then replaced by a clone of the argument.
        /// </summary>
        public Value_FormatsInfo(FormatsInfo value)
        {
            Value_ = new FormatsInfo();
            Value = value;
        }

        public FormatsInfo Value
        {
            get { return Value_; }
            // TryValidate always returns true, so every assignment stores a copy made by GetClone;
            // a stricter TryValidate would make rejected values leave the previous value in place
            // with no error.
            set
            {
                if (TryValidating(value))
                {
                    Value_ = GetClone(value);
                }
            }
        }

        public override string ToString()
        {
            return Value_.ToString();
        }

        /// <summary>
        /// Delegates to FormatsInfo.TryParse, which ignores the stored value; the parsed result
        /// comes back only through the out parameter and Value_ stays unchanged.
        /// </summary>
        public bool TryParsing(string s, out FormatsInfo result)
        {
            return Value_.TryParse(s, out result);
        }

        /// <summary>
        /// Compares the stored value with a bare FormatsInfo over all twenty flags.
        /// </summary>
        public bool Equals(FormatsInfo other)
        {
            return Value_.Equals(other);
        }

        /// <summary>
        /// Hashes through the wrapped FormatsInfo.
        /// </summary>
        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        /// <summary>
        /// Accepts every value; TryValidating and the Value setter both route through this method.
        /// </summary>
        public static bool TryValidate(FormatsInfo value)
        {
            return true;
        }

        public bool TryValidating(FormatsInfo value)
        {
            return TryValidate(value);
        }

        /// <summary>
        /// Uses the FormatsInfo copy constructor, so the stored value is built field by field from
        /// the argument.
        /// </summary>
        public FormatsInfo GetClone(FormatsInfo value)
        {
            return new FormatsInfo(value);
        }
    }

    /// <summary>
    /// Wrapper for JapaneseFormats with the same validate-then-clone assignment path as
    /// Value_FormatsInfo.
    /// </summary>
    [Serializable]
    public struct Value_JapaneseFormats : IValue<JapaneseFormats>, IEquatable<JapaneseFormats>
    {
        private JapaneseFormats Value_;

        /// <summary>
        /// D1 is a placeholder so the struct is fully assigned before the Value setter runs, and
        /// the setter then overwrites it.
        /// </summary>
        public Value_JapaneseFormats(JapaneseFormats value)
        {
            Value_ = JapaneseFormats.D1;
            Value = value;
        }

        public JapaneseFormats Value
        {
            get { return Value_; }
            set
            {
                if (TryValidating(value))
                {
                    Value_ = GetClone(value);
                }
            }
        }

        public override string ToString()
        {
            return Value_.ToString();
        }

        /// <summary>
        /// Compares s case-insensitively with each member's name in declaration order and returns
        /// the first match; e.g. "d3" gives D3 and true, while "D6" gives false with result left as
        /// NotSelected.
        /// </summary>
        public static bool TryParse(string s, out JapaneseFormats result)
        {
            // result starts as NotSelected, so a caller that ignores the return value still gets
            // NotSelected on a failed parse, never a stale value.
            result = JapaneseFormats.NotSelected;
            JapaneseFormats success = JapaneseFormats.NotSelected;
            // The comparison uses the current culture with case ignored; a null s compares unequal
            // to every name, so it reaches the final else and returns false.
            if (string.Compare(JapaneseFormats.D1.ToString(), s, true) == 0)
            {
                success = JapaneseFormats.D1;
            }
            else if (string.Compare(JapaneseFormats.D2.ToString(), s, true) == 0)
            {
                success = JapaneseFormats.D2;
            }
            else if (string.Compare(JapaneseFormats.D3.ToString(), s, true) == 0)
            {
                success = JapaneseFormats.D3;
            }
            else if (string.Compare(JapaneseFormats.D4.ToString(), s, true) == 0)
            {
                success = JapaneseFormats.D4;
            }
            else if (string.Compare(JapaneseFormats.D5.ToString(), s, true) == 0)
            {
                success = JapaneseFormats.D5;
            }
            else if (string.Compare(JapaneseFormats.NotSelected.ToString(), s, true) == 0)
            {
                success = JapaneseFormats.NotSelected;
            }
            else
            {
                // Numeric text such as "0" is not accepted, because only member names are
                // compared.
                return false;
            }
            // A successful parse of "NotSelected" also returns true, so callers must check the
            // result rather than the return value to detect that no format was chosen.
            result = success;
            return true;
        }

        /// <summary>
        /// Instance form of TryParse required by the interface; it neither reads nor changes the
        /// stored value.
        /// </summary>
        public bool TryParsing(string s, out JapaneseFormats result)
        {
            return TryParse(s, out result);
        }

        /// <summary>
        /// Compares the stored enum value with other directly.
        /// </summary>
        public bool Equals(JapaneseFormats other)
        {
            return Value_.Equals(other);
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        /// <summary>
        /// Accepts every value, including NotSelected and any out-of-range cast integer, so the
        /// Value setter always stores what it is given.
        /// </summary>
        public static bool TryValidate(JapaneseFormats value)
        {
            return true;
        }

        public bool TryValidating(JapaneseFormats value)
        {
            return TryValidate(value);
        }

        /// <summary>
        /// Enum values are copied on assignment, so returning the argument is enough for a clone.
        /// </summary>
        public JapaneseFormats GetClone(JapaneseFormats value)
        {
            return value;
        }
    }
}
