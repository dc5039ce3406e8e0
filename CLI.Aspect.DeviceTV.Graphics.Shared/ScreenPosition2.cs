/*
 * Holds four screen settings (position, size, overscan and underscan scaling) as mutable structs,
 * each with a Value_ wrapper that implements IValue<T> and IEquatable<T>. Each settings struct
 * writes itself with ToString as '\n'-separated "Name = value" lines, and its TryParse reads that
 * same form back into a fresh struct. Each wrapper sends assigned values through its static
 * TryValidate, which accepts every value, and then stores a copy. Control classes such as
 * ScreenPosition2_Control use the wrapper as their value type and reach the same TryValidate from
 * their Validate override.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;


namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Shared
{
    /// <summary>
    /// Each axis has a supported flag and a current value, but nothing here links them, so a
    /// current value is kept and compared even when its flag is false.
    /// </summary>
    [Serializable]
    public struct ScreenPosition2
    {

        #region Fields
        private bool _HorSupported;
        private bool _VerSupported;
        private int _HorCurrent;
        private int _VerCurrent;

        #endregion //Fields

        #region Properties

        public bool HorSupported
        {
            get
            {
                return _HorSupported;
            }
            set
            {
                _HorSupported = value;
            }
        }

        public bool VerSupported
        {
            get
            {
                return _VerSupported;
            }
            set
            {
                _VerSupported = value;
            }
        }

        public int HorCurrent
        {
            get
            {
                return _HorCurrent;
            }
            set
            {
                _HorCurrent = value;
            }
        }

        public int VerCurrent
        {
            get
            {
                return _VerCurrent;
            }
            set
            {
                _VerCurrent = value;
            }
        }

        #endregion //Properties

        #region Constructors

        /// <summary>
        /// The arguments go in the order horizontal flag, vertical flag, horizontal current,
        /// vertical current; swapping the two ints swaps the axes without any error.
        /// </summary>
        public ScreenPosition2(bool tHorSupported,
                              bool tVerSupported,
                              int tHorCurrent,
                              int tVerCurrent)
        {
            _HorSupported = tHorSupported;
            _VerSupported = tVerSupported;

            _HorCurrent = tHorCurrent;
            _VerCurrent = tVerCurrent;
        }

        /// <summary>
        /// Copies all four fields one by one; every field is a value type, so the result is the
        /// same as a plain struct assignment.
        /// </summary>
        public ScreenPosition2(ScreenPosition2 screenPosition)
        {
            _HorSupported = screenPosition._HorSupported;
            _VerSupported = screenPosition._VerSupported;

            _HorCurrent = screenPosition._HorCurrent;
            _VerCurrent = screenPosition._VerCurrent;
        }

        #endregion //Constructors

        #region Methods

        /// <summary>
        /// Overwrites this instance with the other's four fields and returns tSuccess, which is
        /// never set to anything but true. Because this is a struct, calling it on a copy (for
        /// example a value read from a property) changes only that copy.
        /// </summary>
        public Boolean CloneInfo(ScreenPosition2 screenPosition)
        {
            Boolean tSuccess = true;

            //make copy of state of object
            _HorSupported = screenPosition._HorSupported;
            _VerSupported = screenPosition._VerSupported;

            _HorCurrent = screenPosition._HorCurrent;
            _VerCurrent = screenPosition._VerCurrent;

            return tSuccess;
        }

        public override bool Equals(object obj)
        {
            // The runtime type must be exactly ScreenPosition2. A boxed Value_ScreenPosition2
            // holding an equal position therefore still compares unequal here.
            if (obj == null || obj.GetType() != typeof(ScreenPosition2))
            {
                return false;
            }
            else
            {
                ScreenPosition2 comparisonObject = (ScreenPosition2)obj;
                // Two positions are equal only when both flags and both current values match.
                return (_HorSupported == comparisonObject._HorSupported)
                    && (_VerSupported == comparisonObject._VerSupported)
                    && (_HorCurrent == comparisonObject._HorCurrent)
                    && (_VerCurrent == comparisonObject._VerCurrent);
            }
        }

        /// <summary>
        /// Uses the default ValueType hash rather than combining the four fields that Equals
        /// compares.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            // Produces exactly the text that TryParse reads back, with bools written as
            // bool.TrueString or bool.FalseString. For example, new ScreenPosition2(true, false,
            // 12, -3) gives "HorSupported = True\nVerSupported = False\nHorCurrent =
            // 12\nVerCurrent = -3".
            return ("HorSupported = " + (_HorSupported ? bool.TrueString : bool.FalseString)) + "\n"
                + ("VerSupported = " + (_VerSupported ? bool.TrueString : bool.FalseString)) + "\n"
                + ("HorCurrent = " + _HorCurrent.ToString()) + "\n"
                + ("VerCurrent = " + _VerCurrent.ToString());
        }

        /// <summary>
        /// Returns false only when one of the three caught exceptions occurs, and logs it first.
        /// Names it does not recognise are ignored, names that are missing keep false or 0, and
        /// when a name appears twice the later line wins. An empty string yields one empty line,
        /// which is skipped, so the call returns true with the default struct.
        /// </summary>
        public static bool TryParse(string s, out ScreenPosition2 result)
        {
            string[] lines;  // contains one line/entry to be parsed per index
            string[] fields;  // contains two values: field name and parameter value

            // An out parameter must be assigned on every path, including the catch paths, so this
            // is done before anything can throw; the default has both flags false and both
            // currents 0.
            result = default(ScreenPosition2);

            try
            {
                //remove blanks
                string modString = s.Replace(" ", string.Empty);

                // get name-value pair lines
                lines = modString.Split('\n');

                foreach (string line in lines)
                {
                    fields = line.Split('=');
                    // A line with no '=' gives one part, and "a=b=c" gives three; both are skipped
                    // without an error.
                    if (fields.Length == 2)
                    {

                        // Matching is exact and case-sensitive, so "horsupported" falls through
                        // and is ignored.
                        switch (fields[0])
                        {


                            case "HorSupported":
                                // Only an exact match with bool.TrueString ("True") gives true.
                                // "true", "1" or "True\r" (a line from "\r\n" input) all read as
                                // false, and none of them raise an error.
                                result.HorSupported = fields[1] == bool.TrueString ? true : false;
                                break;

                            case "VerSupported":
                                result.VerSupported = fields[1] == bool.TrueString ? true : false;
                                break;


                            case "HorCurrent":
                                // int.Parse throws FormatException for text such as "abc" and
                                // OverflowException for a value such as "99999999999". Both are
                                // caught below, and any fields already set on earlier lines stay
                                // in result.
                                result.HorCurrent = int.Parse(fields[1]);
                                break;

                            case "VerCurrent":
                                result.VerCurrent = int.Parse(fields[1]);
                                break;

                        }
                    }
                }
                // Returns true even when no line matched a known name.
                return true;
            }
            catch (ArgumentException argEx)
            {
                // This catch also handles every exception type derived from ArgumentException.
                LOG.Foundation.LogMessages.Exception(argEx, "Error splitting ScreenPosition2 string: " + s);
            }
            catch (FormatException formatEx)
            {
                LOG.Foundation.LogMessages.Exception(formatEx, "Error parsing value in ScreenPosition2 string: " + s);
            }
            catch (OverflowException formatEx)
            {
                LOG.Foundation.LogMessages.Exception(formatEx, "Error parsing value in ScreenPosition2 string: " + s);
            }
            // Reached only after a catch. Any other exception type is not caught and reaches the
            // caller, for example the NullReferenceException from calling Replace on a null s.
            return false;
        }

        /// <summary>
        /// Both operators go through Equals(object), which boxes sp2, so they follow the same
        /// exact-type, field-by-field rule.
        /// </summary>
        public static bool operator ==(ScreenPosition2 sp1, ScreenPosition2 sp2)
        {
            return sp1.Equals(sp2);
        }

        public static bool operator !=(ScreenPosition2 sp1, ScreenPosition2 sp2)
        {
            return !(sp1.Equals(sp2));
        }

        #endregion //Methods
    }

    // VALUE TYPES
 
    [Serializable]
    public struct Value_ScreenPosition2 : IValue<ScreenPosition2>, IEquatable<ScreenPosition2>
    {

        #region Fields

        /// <summary>
        /// This is the wrapper's only state. The Value setter writes it, and ToString, Equals and
        /// GetHashCode all read it.
        /// </summary>
        private ScreenPosition2 Value_;

        #endregion //Fields

        #region Constructors

        /// <summary>
        /// Value_ is assigned first because a struct constructor must assign every field before it
        /// can call an instance member such as the Value setter. If validation ever rejected the
        /// argument, Value_ would stay an all-default ScreenPosition2.
        /// </summary>
        public Value_ScreenPosition2(ScreenPosition2 value)
        {
            Value_ = new ScreenPosition2();
            Value = value;
        }

        #endregion //Constructors

        #region Properties

        public ScreenPosition2 Value
        {
            get
            {
                return Value_;
            }
            set
            {
                // The value is stored only when TryValidating passes; a rejected value would be
                // dropped with no error and the previous one kept. TryValidate currently accepts
                // everything, so every assignment is stored.
                if (this.TryValidating(value))
                {
                    // GetClone copies through the copy constructor; because every field is a value
                    // type, this matches a plain copy.
                    Value_ = GetClone(value);
                }
            }
        }

        #endregion //Properties

        #region Methods

        public override String ToString()
        {
            return Value_.ToString();
        }

        public bool Equals(ScreenPosition2 other)
        {
            // Compares the wrapped value with a bare ScreenPosition2, not with another wrapper;
            // other is boxed into ScreenPosition2.Equals(object).
            return Value_.Equals(other);
        }

        public override int GetHashCode()
        {
            return this.Value.GetHashCode();
        }

        /// <summary>
        /// Parses into result only; this wrapper's own Value is left unchanged.
        /// </summary>
        public bool TryParsing(String s, out ScreenPosition2 result) { return ScreenPosition2.TryParse(s, out result); }


        /// <summary>
        /// Accepts every value; both the Value setter and ScreenPosition2_Control.Validate depend
        /// on this result.
        /// </summary>
        public static bool TryValidate(ScreenPosition2 value)
        {
            return true;
        }

        public bool TryValidating(ScreenPosition2 value) { return TryValidate(value); }

        public ScreenPosition2 GetClone(ScreenPosition2 value) { return new ScreenPosition2(value); }

        #endregion //Methods
    }

    /// <summary>
    /// Adds a maximum and a minimum for each axis to the flag and current value. Nothing here
    /// checks that Min is at most Current and Current at most Max, so values out of range are
    /// stored and compared exactly as given.
    /// </summary>
    [Serializable]
    public struct ScreenSize
    {

        #region Fields
        private bool _HorSupported;
        private bool _VerSupported;
        private int _HorMax;
        private int _HorMin;
        private int _HorCurrent;
        private int _VerMax;
        private int _VerMin;
        private int _VerCurrent;

        #endregion //Fields

        #region Properties

        public bool HorSupported
        {
            get
            {
                return _HorSupported;
            }
            set
            {
                _HorSupported = value;
            }
        }

        public bool VerSupported
        {
            get
            {
                return _VerSupported;
            }
            set
            {
                _VerSupported = value;
            }
        }

        public int HorMax
        {
            get
            {
                return _HorMax;
            }
            set
            {
                _HorMax = value;
            }
        }

        public int HorMin
        {
            get
            {
                return _HorMin;
            }
            set
            {
                _HorMin = value;
            }
        }

        public int HorCurrent
        {
            get
            {
                return _HorCurrent;
            }

            set
            {
                _HorCurrent = value;
            }
        }

        public int VerMax
        {
            get
            {
                return _VerMax;
            }
            set
            {
                _VerMax = value;
            }
        }

        public int VerMin
        {
            get
            {
                return _VerMin;
            }
            set
            {
                _VerMin = value;
            }
        }

        public int VerCurrent
        {
            get
            {
                return _VerCurrent;
            }

            set
            {
                _VerCurrent = value;
            }
        }


        #endregion //Properties

        #region Constructors

        /// <summary>
        /// For each axis the ints come in the order Max, Min, Current, so passing them by position
        /// in any other order swaps bounds without an error.
        /// </summary>
        public ScreenSize(bool tHorSupported,
                                       bool tVerSupported,
                                       int tHorMax, int tHorMin, int tHorCurrent,
                                       int tVerMax, int tVerMin, int tVerCurrent)
        {
            _HorSupported = tHorSupported;
            _VerSupported = tVerSupported;

            _HorMax = tHorMax;
            _HorMin = tHorMin;
            _HorCurrent = tHorCurrent;

            _VerMax = tVerMax;
            _VerMin = tVerMin;
            _VerCurrent = tVerCurrent;


        }

        /// <summary>
        /// The fields are assigned in a different order from the constructor's parameters, but all
        /// eight are copied.
        /// </summary>
        public ScreenSize(ScreenSize screenSize)
        {
            _HorSupported = screenSize._HorSupported;
            _VerSupported = screenSize._VerSupported;

            _HorCurrent = screenSize._HorCurrent;
            _HorMax = screenSize._HorMax;
            _HorMin = screenSize._HorMin;

            _VerCurrent = screenSize._VerCurrent;
            _VerMax = screenSize._VerMax;
            _VerMin = screenSize._VerMin;

        }

        #endregion //Constructors

        #region Methods

        /// <summary>
        /// Copies the same eight fields as the copy constructor, in place, and returns nothing,
        /// unlike ScreenPosition2.CloneInfo.
        /// </summary>
        public void CloneInfo(ScreenSize screenSize)
        {
            _HorSupported = screenSize._HorSupported;
            _VerSupported = screenSize._VerSupported;

            _HorCurrent = screenSize._HorCurrent;
            _HorMax = screenSize._HorMax;
            _HorMin = screenSize._HorMin;

            _VerCurrent = screenSize._VerCurrent;
            _VerMax = screenSize._VerMax;
            _VerMin = screenSize._VerMin;

        }

        public override bool Equals(object obj)
        {
            if (obj == null || obj.GetType() != typeof(ScreenSize))
            {
                return false;
            }
            else
            {
                ScreenSize comparisonObject = (ScreenSize)obj;
                // Equal only when the runtime type is exactly ScreenSize and all eight fields
                // match.
                return (_HorSupported == comparisonObject._HorSupported)
                    && (_VerSupported == comparisonObject._VerSupported)
                    && (_HorMax == comparisonObject._HorMax)
                    && (_HorMin == comparisonObject._HorMin)
                    && (_HorCurrent == comparisonObject._HorCurrent)
                    && (_VerMax == comparisonObject._VerMax)
                    && (_VerMin == comparisonObject._VerMin)
                    && (_VerCurrent == comparisonObject._VerCurrent);
            }
        }

        /// <summary>
        /// Uses the default ValueType hash rather than combining the eight fields that Equals
        /// compares.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            // Writes eight lines in field order. TryParse matches lines by name, so the order of
            // lines in its input does not matter.
            return ("HorSupported = " + (_HorSupported ? bool.TrueString : bool.FalseString)) + "\n"
                + ("VerSupported = " + (_VerSupported ? bool.TrueString : bool.FalseString)) + "\n"
                + ("HorMax = " + _HorMax.ToString()) + "\n"
                + ("HorMin = " + _HorMin.ToString()) + "\n"
                + ("HorCurrent = " + _HorCurrent.ToString()) + "\n"
                + ("VerMax = " + _VerMax.ToString()) + "\n"
                + ("VerMin = " + _VerMin.ToString()) + "\n"
                + ("VerCurrent = " + _VerCurrent.ToString());
        }

        /// <summary>
        /// Works like ScreenPosition2.TryParse over eight names. For example, "HorMax =
        /// 1920\nHorMin = 0" returns true with HorMax 1920, HorMin 0, and every other field false
        /// or 0.
        /// </summary>
        public static bool TryParse(string s, out ScreenSize result)
        {
            string[] lines;  // contains one line/entry to be parsed per index
            string[] fields;  // contains two values: field name and parameter value

            result = default(ScreenSize);

            try
            {
                //remove blanks
                string modString = s.Replace(" ", string.Empty);

                // get name-value pair lines
                lines = modString.Split('\n');

                foreach (string line in lines)
                {
                    fields = line.Split('=');
                    if (fields.Length == 2)
                    {

                        switch (fields[0])
                        {

                            case "HorSupported":
                                // Only the exact text "True" sets the flag; any other text leaves
                                // it false without an error.
                                result.HorSupported = fields[1] == bool.TrueString ? true : false;
                                break;

                            case "VerSupported":
                                result.VerSupported = fields[1] == bool.TrueString ? true : false;
                                break;

                            case "HorMax":
                                // Spaces have already been removed, so "HorMax = 1 920" parses as
                                // 1920, while "1,920" throws FormatException and the call returns
                                // false.
                                result.HorMax = int.Parse(fields[1]);
                                break;

                            case "HorMin":
                                result.HorMin = int.Parse(fields[1]);
                                break;

                            case "HorCurrent":
                                result.HorCurrent = int.Parse(fields[1]);
                                break;

                            case "VerMax":
                                result.VerMax = int.Parse(fields[1]);
                                break;

                            case "VerMin":
                                result.VerMin = int.Parse(fields[1]);
                                break;

                            case "VerCurrent":
                                result.VerCurrent = int.Parse(fields[1]);
                                break;


                        }
                    }
                }
                // Returns true whether or not any known name was found.
                return true;
            }
            catch (ArgumentException argEx)
            {
                LOG.Foundation.LogMessages.Exception(argEx, "Error splitting ScreenSize string: " + s);
            }
            catch (FormatException formatEx)
            {
                LOG.Foundation.LogMessages.Exception(formatEx, "Error parsing value in ScreenSize string: " + s);
            }
            catch (OverflowException formatEx)
            {
                LOG.Foundation.LogMessages.Exception(formatEx, "Error parsing value in ScreenSize string: " + s);
            }
            // Reached only after a caught exception; result keeps whatever fields were set before
            // the failing line.
            return false;
        }

        /// <summary>
        /// Both operators box ss2 into Equals(object) and so follow its eight-field comparison.
        /// </summary>
        public static bool operator ==(ScreenSize ss1, ScreenSize ss2)
        {
            return ss1.Equals(ss2);
        }

        public static bool operator !=(ScreenSize ss1, ScreenSize ss2)
        {
            return !(ss1.Equals(ss2));
        }

        #endregion //Methods
    }

    // VALUE TYPES
   
    [Serializable]
    public struct Value_ScreenSize : IValue<ScreenSize>, IEquatable<ScreenSize>
    {
        #region Fields

        /// <summary>
        /// This is the wrapper's only state. It changes only through the Value setter.
        /// </summary>
        private ScreenSize Value_;

        #endregion //Fields

        #region Constructors

        /// <summary>
        /// Value_ must be assigned before the Value setter can be called from a struct constructor;
        /// the setter then validates and stores a copy.
        /// </summary>
        public Value_ScreenSize(ScreenSize value)
        {
            Value_ = new ScreenSize();
            Value = value;
        }

        #endregion //Constructors


        #region Properties

        public ScreenSize Value
        {
            get
            {
                return Value_;
            }
            set
            {
                // TryValidate accepts every ScreenSize, so ranges that do not fit, such as Min
                // above Max, are still stored.
                if (this.TryValidating(value))
                {
                    Value_ = GetClone(value);
                }
            }
        }

        #endregion //Properties

        #region Methods

        public override String ToString()
        {
            return Value_.ToString();
        }

        public bool Equals(ScreenSize other)
        {
            // Compares the wrapped value with a bare ScreenSize through ScreenSize.Equals(object).
            return Value_.Equals(other);
        }

        public override int GetHashCode()
        {
            return this.Value.GetHashCode();
        }

        public bool TryParsing(String s, out ScreenSize result) { return ScreenSize.TryParse(s, out result); }


        /// <summary>
        /// Accepts every value, whatever its bounds.
        /// </summary>
        public static bool TryValidate(ScreenSize value)
        {
            return true;
        }

        public bool TryValidating(ScreenSize value) { return TryValidate(value); }

        public ScreenSize GetClone(ScreenSize value) { return new ScreenSize(value); }

        #endregion //Methods
    }

    /// <summary>
    /// Holds one adjustable quantity, with a supported flag and Max, Min and Current values, and no
    /// check that Current lies between the bounds.
    /// </summary>
    [Serializable]
    public struct ScreenOverscan
    {

        #region Fields
        private bool _OverscanSupported;
        private int _OverscanMax;
        private int _OverscanMin;
        private int _OverscanCurrent;

        #endregion //Fields

        #region Properties

        public bool OverscanSupported
        {
            get
            {
                return _OverscanSupported;
            }
            set
            {
                _OverscanSupported = value;
            }
        }

        public int OverscanMax
        {
            get
            {
                return _OverscanMax;
            }
            set
            {
                _OverscanMax = value;
            }
        }

        public int OverscanMin
        {
            get
            {
                return _OverscanMin;
            }
            set
            {
                _OverscanMin = value;
            }
        }

        public int OverscanCurrent
        {
            get
            {
                return _OverscanCurrent;
            }

            set
            {
                _OverscanCurrent = value;
            }
        }

        #endregion //Properties

        #region Constructors

        /// <summary>
        /// The ints come in the order Max, Min, Current.
        /// </summary>
        public ScreenOverscan(bool tOverscanSupported,
                                       int tOverscanMax, int tOverscanMin, int tOverscanCurrent)
        {
            _OverscanSupported = tOverscanSupported;

            _OverscanMax = tOverscanMax;
            _OverscanMin = tOverscanMin;
            _OverscanCurrent = tOverscanCurrent;

        }

        /// <summary>
        /// Copies all four fields; the order of assignment does not matter because each field is
        /// independent.
        /// </summary>
        public ScreenOverscan(ScreenOverscan screenOverscan)
        {
            _OverscanSupported = screenOverscan._OverscanSupported;

            _OverscanCurrent = screenOverscan._OverscanCurrent;
            _OverscanMax = screenOverscan._OverscanMax;
            _OverscanMin = screenOverscan._OverscanMin;
        }

        #endregion //Constructors

        #region Methods

        /// <summary>
        /// Overwrites this instance in place; on a struct copy, only that copy changes.
        /// </summary>
        public void CloneInfo(ScreenOverscan screenOverscan)
        {
           
            _OverscanSupported = screenOverscan._OverscanSupported;

            _OverscanCurrent = screenOverscan._OverscanCurrent;
            _OverscanMax = screenOverscan._OverscanMax;
            _OverscanMin = screenOverscan._OverscanMin;

        }

        public override bool Equals(object obj)
        {
            if (obj == null || obj.GetType() != typeof(ScreenOverscan))
            {
                return false;
            }
            else
            {
                ScreenOverscan comparisonObject = (ScreenOverscan)obj;
                // Reads the other instance through its properties; those getters return the fields
                // directly, so this is the same as comparing the four fields.
                return (_OverscanSupported == comparisonObject.OverscanSupported)
                    && (_OverscanMax == comparisonObject.OverscanMax)
                    && (_OverscanMin == comparisonObject.OverscanMin)
                    && (_OverscanCurrent == comparisonObject.OverscanCurrent);
            }
        }

        /// <summary>
        /// Uses the default ValueType hash rather than combining the fields that Equals compares.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            // The names carry the Overscan prefix, and TryParse expects exactly these names.
            return ("OverscanSupported = " + (_OverscanSupported ? bool.TrueString : bool.FalseString)) + "\n"
                + ("OverscanMax = " + _OverscanMax.ToString()) + "\n"
                + ("OverscanMin = " + _OverscanMin.ToString()) + "\n"
                + ("OverscanCurrent = " + _OverscanCurrent.ToString());
        }

        /// <summary>
        /// Same scheme as the other TryParse methods. A line must use the full prefixed name, so
        /// "Max=5" is ignored while "OverscanMax=5" sets OverscanMax to 5.
        /// </summary>
        public static bool TryParse(string s, out ScreenOverscan result)
        {
            string[] lines;  // contains one line/entry to be parsed per index
            string[] fields;  // contains two values: field name and parameter value

            result = default(ScreenOverscan);

            try
            {
                //remove blanks
                string modString = s.Replace(" ", string.Empty);

                // get name-value pair lines
                lines = modString.Split('\n');

                foreach (string line in lines)
                {
                    fields = line.Split('=');
                    if (fields.Length == 2)
                    {

                        switch (fields[0])
                        {

                            case "OverscanSupported":
                                // Only the exact text "True" sets the flag; "true" or "yes" leave
                                // it false.
                                result.OverscanSupported = fields[1] == bool.TrueString ? true : false;
                                break;

                            case "OverscanMax":
                                // A bad or overflowing number ends the parse with false, and
                                // fields parsed from earlier lines stay in result.
                                result.OverscanMax = int.Parse(fields[1]);
                                break;

                            case "OverscanMin":
                                result.OverscanMin = int.Parse(fields[1]);
                                break;

                            case "OverscanCurrent":
                                result.OverscanCurrent = int.Parse(fields[1]);
                                break;
                        }
                    }
                }
                return true;
            }
            catch (ArgumentException argEx)
            {
                LOG.Foundation.LogMessages.Exception(argEx, "Error splitting ScreenOverscan string: " + s);
            }
            catch (FormatException formatEx)
            {
                LOG.Foundation.LogMessages.Exception(formatEx, "Error parsing value in ScreenOverscan string: " + s);
            }
            catch (OverflowException formatEx)
            {
                LOG.Foundation.LogMessages.Exception(formatEx, "Error parsing value in ScreenOverscan string: " + s);
            }
            // Reached only after a caught exception has been logged.
            return false;
        }

        /// <summary>
        /// Both operators go through Equals(object) and box so2.
        /// </summary>
        public static bool operator ==(ScreenOverscan so1, ScreenOverscan so2)
        {
            return so1.Equals(so2);
        }

        public static bool operator !=(ScreenOverscan so1, ScreenOverscan so2)
        {
            return !(so1.Equals(so2));
        }

        #endregion //Methods
    }

    // VALUE TYPES
   
    [Serializable]
    public struct Value_ScreenOverscan : IValue<ScreenOverscan>, IEquatable<ScreenOverscan>
    {
        #region Fields

        /// <summary>
        /// This is the wrapper's only state, written only by the Value setter.
        /// </summary>
        private ScreenOverscan Value_;

        #endregion //Fields

        #region Constructors

        /// <summary>
        /// Value_ is set before Value because a struct constructor must assign every field before
        /// calling an instance member.
        /// </summary>
        public Value_ScreenOverscan(ScreenOverscan value)
        {
            Value_ = new ScreenOverscan();
            Value = value;
        }

        #endregion //Constructors


        #region Properties

        public ScreenOverscan Value
        {
            get
            {
                return Value_;
            }
            set
            {
                // A rejected value would be dropped with no error. TryValidate currently accepts
                // all values, so every assignment is stored as a copy.
                if (this.TryValidating(value))
                {
                    Value_ = GetClone(value);
                }
            }
        }

        #endregion //Properties

        #region Methods

        public override String ToString()
        {
            return Value_.ToString();
        }

        public bool Equals(ScreenOverscan other)
        {
            return Value_.Equals(other);
        }

        public override int GetHashCode()
        {
            return this.Value.GetHashCode();
        }

        public bool TryParsing(String s, out ScreenOverscan result) { return ScreenOverscan.TryParse(s, out result); }


        /// <summary>
        /// Accepts every ScreenOverscan, including one whose flag is false or whose Current is
        /// outside Min and Max.
        /// </summary>
        public static bool TryValidate(ScreenOverscan value)
        {
            return true;
        }

        public bool TryValidating(ScreenOverscan value) { return TryValidate(value); }

        public ScreenOverscan GetClone(ScreenOverscan value) { return new ScreenOverscan(value); }

        #endregion //Methods
    }



    /// <summary>
    /// Like ScreenOverscan, but the flag is named UnderscanAdjustable and there is an extra Step
    /// value. Nothing here requires Current to lie on Min plus a whole number of Steps, or Step to
    /// be positive.
    /// </summary>
    [Serializable]
    public struct UnderscanScaling
    {

        #region Fields
        private bool _UnderscanAdjustable;
        private int _UnderscanMax;
        private int _UnderscanMin;
        private int _UnderscanCurrent;
        private int _UnderscanStep;

        #endregion //Fields

        #region Properties

        public bool UnderscanAdjustable
        {
            get
            {
                return _UnderscanAdjustable;
            }
            set
            {
                _UnderscanAdjustable = value;
            }
        }

        public int UnderscanMax
        {
            get
            {
                return _UnderscanMax;
            }
            set
            {
                _UnderscanMax = value;
            }
        }

        public int UnderscanMin
        {
            get
            {
                return _UnderscanMin;
            }
            set
            {
                _UnderscanMin = value;
            }
        }

        public int UnderscanCurrent
        {
            get
            {
                return _UnderscanCurrent;
            }

            set
            {
                _UnderscanCurrent = value;
            }
        }

        public int UnderscanStep
        {
            get
            {
                return _UnderscanStep;
            }

            set
            {
                _UnderscanStep = value;
            }
        }

        #endregion //Properties

        #region Constructors

        /// <summary>
        /// The ints come in the order Max, Min, Current, Step.
        /// </summary>
        public UnderscanScaling(bool tUnderscanAdjustable,
                                       int tUnderscanMax, int tUnderscanMin, int tUnderscanCurrent, int tUnderscanStep)
        {
            _UnderscanAdjustable = tUnderscanAdjustable;

            _UnderscanMax = tUnderscanMax;
            _UnderscanMin = tUnderscanMin;
            _UnderscanCurrent = tUnderscanCurrent;
            _UnderscanStep = tUnderscanStep;

        }

        /// <summary>
        /// Copies all five fields, including Step.
        /// </summary>
        public UnderscanScaling(UnderscanScaling underscanScaling)
        {
            _UnderscanAdjustable = underscanScaling._UnderscanAdjustable;

            _UnderscanCurrent = underscanScaling._UnderscanCurrent;
            _UnderscanMax = underscanScaling._UnderscanMax;
            _UnderscanMin = underscanScaling._UnderscanMin;
            _UnderscanStep = underscanScaling._UnderscanStep;

            
        }

        #endregion //Constructors

        #region Methods

        /// <summary>
        /// Overwrites all five fields in place and returns nothing.
        /// </summary>
        public void CloneInfo(UnderscanScaling underscanScaling)
        {

            _UnderscanAdjustable = underscanScaling._UnderscanAdjustable;

            _UnderscanCurrent = underscanScaling._UnderscanCurrent;
            _UnderscanMax = underscanScaling._UnderscanMax;
            _UnderscanMin = underscanScaling._UnderscanMin;
            _UnderscanStep = underscanScaling._UnderscanStep;

        }

        public override bool Equals(object obj)
        {
            if (obj == null || obj.GetType() != typeof(UnderscanScaling))
            {
                return false;
            }
            else
            {
                UnderscanScaling comparisonObject = (UnderscanScaling)obj;
                // Equal only when the runtime type is exactly UnderscanScaling and all five fields
                // match, including Step.
                return (_UnderscanAdjustable == comparisonObject._UnderscanAdjustable)
                    && (_UnderscanMax == comparisonObject.UnderscanMax)
                    && (_UnderscanMin == comparisonObject.UnderscanMin)
                    && (_UnderscanCurrent == comparisonObject.UnderscanCurrent)
                    && (_UnderscanStep == comparisonObject._UnderscanStep);
            }
        }

        /// <summary>
        /// Uses the default ValueType hash rather than combining the five fields that Equals
        /// compares.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            // Writes five lines; TryParse reads the same names back.
            return ("UnderscanAdjustable = " + (_UnderscanAdjustable ? bool.TrueString : bool.FalseString)) + "\n"
                + ("UnderscanMax = " + _UnderscanMax.ToString()) + "\n"
                + ("UnderscanMin = " + _UnderscanMin.ToString()) + "\n"
                + ("UnderscanCurrent = " + _UnderscanCurrent.ToString()) + "\n"
                + ("UnderscanStep = " + _UnderscanStep.ToString());
        }

        /// <summary>
        /// Same scheme as the other TryParse methods over five names. For example, "UnderscanStep =
        /// 2\nUnderscanMax = 10" gives Step 2 and Max 10, leaves the flag false and Min and Current
        /// at 0, and returns true.
        /// </summary>
        public static bool TryParse(string s, out UnderscanScaling result)
        {
            string[] lines;  // contains one line/entry to be parsed per index
            string[] fields;  // contains two values: field name and parameter value

            result = default(UnderscanScaling);

            try
            {
                //remove blanks
                string modString = s.Replace(" ", string.Empty);

                // get name-value pair lines
                lines = modString.Split('\n');

                foreach (string line in lines)
                {
                    fields = line.Split('=');
                    if (fields.Length == 2)
                    {

                        switch (fields[0])
                        {

                            case "UnderscanAdjustable":
                                // Only "True" sets the flag; any other value, including "true",
                                // leaves it false.
                                result.UnderscanAdjustable = fields[1] == bool.TrueString ? true : false;
                                break;

                            case "UnderscanMax":
                                result.UnderscanMax = int.Parse(fields[1]);
                                break;

                            case "UnderscanMin":
                                result.UnderscanMin = int.Parse(fields[1]);
                                break;

                            case "UnderscanCurrent":
                                result.UnderscanCurrent = int.Parse(fields[1]);
                                break;

                            case "UnderscanStep":
                                // A Step of 0 or below is accepted here just like any other int.
                                result.UnderscanStep = int.Parse(fields[1]);
                                break;

                        }
                    }
                }
                return true;
            }
            catch (ArgumentException argEx)
            {
                LOG.Foundation.LogMessages.Exception(argEx, "Error splitting UnderscanScaling string: " + s);
            }
            catch (FormatException formatEx)
            {
                LOG.Foundation.LogMessages.Exception(formatEx, "Error parsing value in UnderscanScaling string: " + s);
            }
            catch (OverflowException formatEx)
            {
                LOG.Foundation.LogMessages.Exception(formatEx, "Error parsing value in UnderscanScaling string: " + s);
            }
            // Reached only after a caught exception; fields set on earlier lines stay in result.
            return false;
        }

        /// <summary>
        /// Both operators box so2 into Equals(object), so all five fields must match.
        /// </summary>
        public static bool operator ==(UnderscanScaling so1, UnderscanScaling so2)
        {
            return so1.Equals(so2);
        }

        public static bool operator !=(UnderscanScaling so1, UnderscanScaling so2)
        {
            return !(so1.Equals(so2));
        }

        #endregion //Methods
    }

    // VALUE TYPES
   
    [Serializable]
    public struct Value_UnderscanScaling : IValue<UnderscanScaling>, IEquatable<UnderscanScaling>
    {
        #region Fields

        /// <summary>
        /// This is the wrapper's only state; it is written only through the Value setter.
        /// </summary>
        private UnderscanScaling Value_;

        #endregion //Fields

        #region Constructors

        /// <summary>
        /// Value_ is assigned before the setter runs, as a struct constructor requires; the setter
        /// then validates and stores a copy.
        /// </summary>
        public Value_UnderscanScaling(UnderscanScaling value)
        {
            Value_ = new UnderscanScaling();
            Value = value;
        }

        #endregion //Constructors


        #region Properties

        public UnderscanScaling Value
        {
            get
            {
                return Value_;
            }
            set
            {
                // Every value passes TryValidate, so each assignment replaces the stored value
                // with a copy.
                if (this.TryValidating(value))
                {
                    Value_ = GetClone(value);
                }
            }
        }

        #endregion //Properties

        #region Methods

        public override String ToString()
        {
            return Value_.ToString();
        }

        public bool Equals(UnderscanScaling other)
        {
            // Compares the wrapped value with a bare UnderscanScaling through
            // UnderscanScaling.Equals(object).
            return Value_.Equals(other);
        }

        public override int GetHashCode()
        {
            return this.Value.GetHashCode();
        }

        public bool TryParsing(String s, out UnderscanScaling result) { return UnderscanScaling.TryParse(s, out result); }


        /// <summary>
        /// Accepts every UnderscanScaling, including any Step and any Current.
        /// </summary>
        public static bool TryValidate(UnderscanScaling value)
        {
            return true;
        }

        public bool TryValidating(UnderscanScaling value) { return TryValidate(value); }

        public UnderscanScaling GetClone(UnderscanScaling value) { return new UnderscanScaling(value); }

        #endregion //Methods
    }
}
