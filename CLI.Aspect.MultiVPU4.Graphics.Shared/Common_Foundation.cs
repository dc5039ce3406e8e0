/*
 * Defines serializable value types for multi-adapter graphics groupings and wraps them as named
 * properties of the foundation framework. SlaveAdapterComboStruct holds one group (adapter
 * indices, detection state, error code, support flag and four local display values).
 * SlaveAdapterComboListStruct holds an ordered list of those groups. MVPUAdapterListStruct holds
 * adapter indices, UDID strings and a state flag. Each of these three structs creates its lists
 * lazily behind a private Initialized_ flag and offers CloneInfo, value equality, and a text form
 * that ToString writes and a static TryParse reads. Value_ wrappers validate and clone values for
 * IValue, and the sealed property classes pass their constructor arguments, with a fixed name, to
 * Immutable or Writeable bases.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.MultiVPU4.Graphics.Shared
{
    #region Slave Adapter combo
    /// <summary>
    /// One adapter group with its detection outcome and local display values. A default instance
    /// has every field zeroed, including Initialized_, so each getter calls InitializeIfNeeded
    /// first. Reading SlaveAdpaterList on such an instance therefore returns a new empty list
    /// instead of null.
    /// </summary>
    [Serializable]
    public struct SlaveAdapterComboStruct
    {
        // Adapter List need to be write after Edge detect success
        private List<Int32> SlaveAdpaterList_;
        /// <summary>
        /// The setter stores the given reference without copying it, so later changes made through
        /// the caller's list are seen here.
        /// </summary>
        public List<Int32> SlaveAdpaterList
        {
            get 
            {
                this.InitializeIfNeeded();
                return SlaveAdpaterList_;
            }
            set
            {
                SlaveAdpaterList_ = value;
            }
        }

        // The state is detect success
        private bool State_;
        public bool State
        {
            get 
            {
                this.InitializeIfNeeded();
                return State_;
            }
            set
            {
                State_ = value;
            }
        }

        // return the error report from GPU detection
        private int ErrorCode_;
        public int ErrorCode
        {
            get 
            {
                this.InitializeIfNeeded();
                return ErrorCode_;
            }
            set
            {
                ErrorCode_ = value;
            }
        }

        private bool Support_;
        public bool Support
        {
            get
            {
                this.InitializeIfNeeded();
                return Support_;
            }
            set
            {
                Support_ = value;
            }
        }

        /// <summary>
        /// False in any default instance; the explicit constructor sets it so that lazy
        /// initialization never overwrites a list it copied.
        /// </summary>
        private bool Initialized_;
        /// <summary>
        /// Runs its body at most once per instance: it allocates an empty adapter list and sets the
        /// flag, and every later call does nothing. Because the struct is a value type, calling it
        /// on a copy initializes only that copy.
        /// </summary>
        private void InitializeIfNeeded()
        {
            if(Initialized_ == false)
            {
                SlaveAdpaterList_ = new List<int>();
                Initialized_ = true;
            }
        }

        /// <summary>
        /// The four LocalDisplaySupport values are stored as given; nothing in this struct checks
        /// that Min, Default, Current and Max are ordered or in range.
        /// </summary>
        private int LocalDisplaySupport_Current_;
        public int LocalDisplaySupport_Current
        {
            get 
            {
                this.InitializeIfNeeded();
                return LocalDisplaySupport_Current_;
            }
            set 
            {
                LocalDisplaySupport_Current_ = value;
            }
        }

        private int LocalDisplaySupport_Default_;
        public int LocalDisplaySupport_Default
        {
            get 
            {
                this.InitializeIfNeeded(); 
                return LocalDisplaySupport_Default_;  
            }
            set 
            {
                LocalDisplaySupport_Default_ = value;
            }
        }

        private int LocalDisplaySupport_Max_;
        public int LocalDisplaySupport_Max
        {
            get 
            {
                this.InitializeIfNeeded(); 
                return LocalDisplaySupport_Max_;
            }
            set 
            {
                LocalDisplaySupport_Max_ = value;
            }
        }

        private int LocalDisplaySupport_Min_;
        public int LocalDisplaySupport_Min
        {
            get 
            {
                this.InitializeIfNeeded(); 
                return LocalDisplaySupport_Min_; 
            }
            set 
            {
                LocalDisplaySupport_Min_ = value; 
            }
        }

        // constructor
        public SlaveAdapterComboStruct(List<Int32> slaveAdpaterListInput, bool MVPUStateInput, int errorCodeInput,
            bool supportInput,
            int localDisplaySupport_Current, int localDisplaySupport_Default, int localDisplaySupport_Min, int localDisplaySupport_Max)
        {
            // Copies the caller's list so later edits to it do not change this instance; a null
            // list makes the List constructor throw ArgumentNullException.
            SlaveAdpaterList_ = new List<int>(slaveAdpaterListInput);
            State_ = MVPUStateInput;
            ErrorCode_ = errorCodeInput;
            Support_ = supportInput;
            // Setting the flag here keeps the first getter call from replacing the copied list
            // with an empty one.
            Initialized_ = true;
            LocalDisplaySupport_Current_ = localDisplaySupport_Current;
            LocalDisplaySupport_Default_ = localDisplaySupport_Default;
            LocalDisplaySupport_Min_ = localDisplaySupport_Min;
            LocalDisplaySupport_Max_ = localDisplaySupport_Max;
        }

        // function 
        public bool CloneInfo(SlaveAdapterComboStruct SlaveAdapterComboStructInput)
        {
            // CloneInfo copies every field of the input into this instance through the public
            // properties and returns true. If anything throws, the exception is logged and false
            // is returned, and any fields already assigned keep their new values.
            bool functionReturn = false;
            this.InitializeIfNeeded();

            try
            {
                // Reading the input's SlaveAdpaterList initializes the input copy first, so a
                // default input yields an empty list. Wrapping it in a new List keeps the two
                // instances from sharing one list.
                SlaveAdpaterList = new List<int>(SlaveAdapterComboStructInput.SlaveAdpaterList);
                State = SlaveAdapterComboStructInput.State;
                ErrorCode = SlaveAdapterComboStructInput.ErrorCode;
                Support = SlaveAdapterComboStructInput.Support;
                LocalDisplaySupport_Current = SlaveAdapterComboStructInput.LocalDisplaySupport_Current;
                LocalDisplaySupport_Default = SlaveAdapterComboStructInput.LocalDisplaySupport_Default;
                LocalDisplaySupport_Min = SlaveAdapterComboStructInput.LocalDisplaySupport_Min;
                LocalDisplaySupport_Max = SlaveAdapterComboStructInput.LocalDisplaySupport_Max;
                functionReturn = true;
            }
            catch (System.Exception exception)
            {
                LOG.Foundation.LogMessages.Exception(exception);
            }

            return functionReturn;
        }

        #region "End of comparision"
        /// <summary>
        /// Returns false for null or for any object whose runtime type is not exactly this struct;
        /// otherwise it unboxes a copy and defers to the typed Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            this.InitializeIfNeeded();

            bool functionReturn = false;

            if (null != obj)
            {
                if (this.GetType() == obj.GetType())
                {
                    SlaveAdapterComboStruct slaveAdapterComboStruct = (SlaveAdapterComboStruct)obj;
                    functionReturn = (this.Equals(slaveAdapterComboStruct));
                }
            }

            return functionReturn;
        }

        /// <summary>
        /// Two groups are equal when their adapter lists match element by element in the same order
        /// and all seven scalar values match. Example: lists [0, 1] and [1, 0] differ even with
        /// identical scalars. An exception during comparison is logged and reported as not equal.
        /// </summary>
        public bool Equals(SlaveAdapterComboStruct SlaveAdapterComboStructInput)
        {
            this.InitializeIfNeeded();

            bool functionReturn = false;

            try
            {
                // The input's list is read through its getter, so a default input is lazily
                // initialized before its list is compared.
                functionReturn = (IntListEqual(SlaveAdapterComboStructInput.SlaveAdpaterList, this.SlaveAdpaterList_))
                    && (SlaveAdapterComboStructInput.State_ == this.State_)
                    && (SlaveAdapterComboStructInput.ErrorCode == this.ErrorCode_)
                    && (SlaveAdapterComboStructInput.Support == this.Support_)
                    && (SlaveAdapterComboStructInput.LocalDisplaySupport_Current == this.LocalDisplaySupport_Current_)
                    && (SlaveAdapterComboStructInput.LocalDisplaySupport_Default == this.LocalDisplaySupport_Default_)
                    && (SlaveAdapterComboStructInput.LocalDisplaySupport_Max == this.LocalDisplaySupport_Max_)
                    && (SlaveAdapterComboStructInput.LocalDisplaySupport_Min == this.LocalDisplaySupport_Min_);
            }
            catch (System.Exception exception)
            {
                LOG.Foundation.LogMessages.Exception(exception);
            }
          
            return functionReturn;
        }

        /// <summary>
        /// Returns false if either list is null; otherwise true only when both have the same count
        /// and equal values at every index, so two empty lists are equal. Example: [2, 5] against
        /// [2, 6] passes the count check, then fails at index 1 and stops.
        /// </summary>
        private bool IntListEqual(List<int> A, List<int> B)
        {
            bool functionReturn = false;

            if ((null != A) && (null != B))
            {
                functionReturn = (A.Count == B.Count);
                if (functionReturn)
                {
                    for (int i = 0; i < A.Count; i++)
                    {
                        functionReturn = (A[i] == B[i]);
                        if (false == functionReturn)
                        {
                            break;
                        }
                    }
                }
            }

            return functionReturn;
        }

        /// <summary>
        /// Combines only fields that Equals also compares, so equal instances produce equal hashes.
        /// The hash is the list count, times the error code (or 1 when it is zero), times 1 or -1
        /// for State. Example: two adapters, ErrorCode 0 and State false give 2 * 1 * -1 = -2; any
        /// instance with an empty list hashes to 0.
        /// </summary>
        public override int GetHashCode()
        {
            this.InitializeIfNeeded();

            return (SlaveAdpaterList_.Count * ((ErrorCode_ != 0) ? ErrorCode : 1) * (State_ ? 1 : -1));
        }

        #endregion end of operator


        #region override ToString and TryParse
        /// <summary>
        /// Produces the text that TryParse reads: the adapter indices, then the same indices after
        /// AdapterList=, then a Key=Value; pair for each scalar, with bools written as True or
        /// False. Example: list [3], State true, ErrorCode 0, Support false and local values 1, 1,
        /// 0, 2 give
        /// 3;AdapterList=3;State=True;ErrorCode=0;Support=False;LocalDisplaySupport_Current=1;LocalDisplaySupport_Default=1;LocalDisplaySupport_Min=0;LocalDisplaySupport_Max=2;
        /// </summary>
        public override string ToString()
        {
            this.InitializeIfNeeded();

            string str = string.Empty;

            for (int i = 0; i < this.SlaveAdpaterList.Count; i++)
            {
                str += SlaveAdpaterList[i].ToString() + ';';
            }

            str += "AdapterList=";
            for (int i = 0; i < this.SlaveAdpaterList_.Count; i++)
            {
                str += this.SlaveAdpaterList_[i].ToString() + ';';
            }

            str += "State=";
            str += this.State_.ToString() + ';';

            str += "ErrorCode=";
            str += this.ErrorCode_.ToString() + ';';

            str += "Support=";
            str += this.Support_.ToString() + ';';

            str += "LocalDisplaySupport_Current=";
            str += LocalDisplaySupport_Current.ToString() + ';';

            str += "LocalDisplaySupport_Default=";
            str += LocalDisplaySupport_Default.ToString() + ';';
            str += "LocalDisplaySupport_Min=";
            str += LocalDisplaySupport_Min.ToString() + ';';
            str += "LocalDisplaySupport_Max=";
            str += LocalDisplaySupport_Max.ToString() + ';';
            return str;
        }

        /// <summary>
        /// Splits the text on ';' and '=' into a flat token list, records the position of each of
        /// the eight keys, then reads the token that follows each key. The return value becomes
        /// false when any key is missing, but reading still continues with the positions recorded.
        /// An exception during reading is caught and also gives false, with result holding whatever
        /// was filled in by then.
        /// </summary>
        public static bool TryParse(string str, out SlaveAdapterComboStruct result)
        {
            bool functionReturn = true;
            // Starts from a default instance, so the first Add below lazily creates the adapter
            // list.
            result = new SlaveAdapterComboStruct();
            char[] tokens = new char[2] { ';', '=' };
            // A null str throws here, outside the try block.
            string[] substrings = str.Split(tokens);
            // Slots 0 to 7 hold the positions of AdapterList, State, ErrorCode, Support and the
            // Current, Default, Min and Max display keys, with -1 meaning not found. A key that
            // appears twice keeps its last position.
            int[] locations = new int[8] { -1, -1, -1, -1, -1, -1, -1, -1 };



            try 
            {
                for (int i = 0; i < substrings.Length; i++)
                {
                    if(substrings[i] == "AdapterList")
                    {
                        locations[0] = i;
                    }
                    else if(substrings[i] == "State")
                    {
                        locations[1] = i;
                    }
                    else if(substrings[i] == "ErrorCode")
                    {
                        locations[2] = i;
                    }
                    else if(substrings[i] == "Support")
                    {
                        locations[3] = i;
                    }
                    else if( substrings[i] == "LocalDisplaySupport_Current" )
                    {
                        locations[4] = i;
                    }
                    else if ( substrings[i] == "LocalDisplaySupport_Default" )
                    {
                        locations[5] = i;
                    }
                    else if ( substrings[i] == "LocalDisplaySupport_Min" )
                    {
                        locations[6] = i;
                    }
                    else if ( substrings[i] == "LocalDisplaySupport_Max" )
                    {
                        locations[7] = i;
                    }
                }

                for (int j = 0; j < 8; j++ )
                {
                    if(locations[j] < 0)
                    {
                        functionReturn = false;
                        break;
                    }
                }

                // Adapter indices are the tokens strictly between the AdapterList and State keys.
                // In the ToString example the tokens begin 3, AdapterList, 3, State, True, so only
                // the 3 after AdapterList is read and the leading 3 is ignored. A token that is
                // not an integer adds 0, since Int32.TryParse sets its output to 0 on failure.
                for (int i = locations[0] + 1; i < locations[1]; i++)
                {
                    int adapterIndex;
                    Int32.TryParse(substrings[i], out adapterIndex);
                    result.SlaveAdpaterList.Add(adapterIndex);
                }

                // State is read only when at least one token lies between the State and ErrorCode
                // keys, so it depends on those keys appearing in that order. Any text other than
                // exactly True gives false.
                if (locations[1] < (locations[2] - 1))
                {
                    result.State_ = substrings[locations[1] + 1] == "True";
                }

                // ErrorCode is read the same way, from the token before the Support key. The out
                // argument writes straight into the private field of the local result, and a
                // failed parse leaves 0.
                if(locations[2] < (locations[3] - 1))
                {
                    Int32.TryParse(substrings[locations[2] + 1], out result.ErrorCode_);
                }

                // From Support onward, a value is read whenever any token follows its key,
                // whatever order the keys are in; an unparsable number leaves 0.
                if(substrings.Length > (locations[3] + 1))
                {
                    result.Support_ = substrings[locations[3] + 1] == "True";
                }

                if(substrings.Length > (locations[4] + 1))
                {
                    Int32.TryParse(substrings[locations[4] + 1], out result.LocalDisplaySupport_Current_);
                }

                if(substrings.Length > (locations[5] + 1))
                {
                    Int32.TryParse(substrings[locations[5] + 1], out result.LocalDisplaySupport_Default_);
                }

                if(substrings.Length > (locations[6] + 1))
                {
                    Int32.TryParse(substrings[locations[6] + 1], out result.LocalDisplaySupport_Min_);
                }

                if(substrings.Length > (locations[7] + 1))
                {
                    Int32.TryParse(substrings[locations[7] + 1], out result.LocalDisplaySupport_Max_);
                }

            }
            catch
            {
                functionReturn = false;
            }

            return functionReturn;
        }
        #endregion override ToString and TryParse

    }

    #region SlaveAdapterCombo List
    /// <summary>
    /// An ordered list of adapter groups with the same lazy initialization: a default instance gets
    /// an empty list on its first getter or method call.
    /// </summary>
    [Serializable]
    public struct SlaveAdapterComboListStruct
    {
        // List can only be set/get
        private List<SlaveAdapterComboStruct> SlaveAdapterCombo_;
        private bool Initialized_;
        public List<SlaveAdapterComboStruct> SlaveAdapterCombo
        {
            get 
            {
                InitializeIfNeeded();
                return SlaveAdapterCombo_;
            }
            set
            {
                SlaveAdapterCombo_ = value;
            }
        }

        private void InitializeIfNeeded()
        {
            if(false == Initialized_)
            {
                SlaveAdapterCombo_ = new List<SlaveAdapterComboStruct>();
                Initialized_ = true;
            }
        }

        // The constructure
        public SlaveAdapterComboListStruct(SlaveAdapterComboListStruct SlaveAdapterListInput)
        {
            // Copies the outer list, reading it through the input's getter so a default input
            // gives an empty list. Each element is a struct and is copied by value, but that
            // copies only the reference to its adapter list, so the inner lists stay shared with
            // the input.
            SlaveAdapterCombo_ = new List<SlaveAdapterComboStruct>(SlaveAdapterListInput.SlaveAdapterCombo);
            Initialized_ = true;
        }

        // Function
        public bool CloneInfo(SlaveAdapterComboListStruct SlaveAdapterComboListStructInput)
        {
            // Replaces the list with a copy of the input's list and returns true; an exception is
            // logged and false is returned. As in the copy constructor, the inner adapter lists
            // stay shared.
            InitializeIfNeeded();

            bool functionReturn = false;

            try
            {
                SlaveAdapterCombo_ = new List<SlaveAdapterComboStruct>(SlaveAdapterComboListStructInput.SlaveAdapterCombo);
                functionReturn = true;
            }
            catch (System.Exception exception)
            {
                LOG.Foundation.LogMessages.Exception(exception);
            }

            return functionReturn;
        }

        #region "End of comparision"
        /// <summary>
        /// Null or a different runtime type gives false; otherwise the unboxed copy is passed to
        /// the typed Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            InitializeIfNeeded();

            bool functionReturn = false;

            if (null != obj)
            {
                if (this.GetType() == obj.GetType())
                {
                    SlaveAdapterComboListStruct slaveAdapterListStruct = (SlaveAdapterComboListStruct)obj;
                    functionReturn = (this.Equals(slaveAdapterListStruct));
                }
            }

            return functionReturn;
        }

        public bool Equals(SlaveAdapterComboListStruct SlaveAdapterComboListStructInput)
        {
            InitializeIfNeeded();

            bool functionReturn = false;

            try
            {
                // SequenceEqual compares the lists pairwise in order and fails on differing
                // counts. The element struct does not implement IEquatable, so the default
                // comparer calls its Equals(object) override, which boxes the element and reaches
                // the typed field-by-field Equals.
                functionReturn = SlaveAdapterComboListStructInput.SlaveAdapterCombo.SequenceEqual(SlaveAdapterCombo_);
            }
            catch (System.Exception exception)
            {
                LOG.Foundation.LogMessages.Exception(exception);
            }

            return functionReturn;
        }

        public override int GetHashCode()
        {
            InitializeIfNeeded();

            // Hashes by element count only; Equals requires equal counts, so equal lists always
            // hash alike. Example: three groups hash to 3.
            return (SlaveAdapterCombo.Count);
        }

        #endregion end of operator

        #region override ToString and TryParse
        /// <summary>
        /// Writes SlaveAdapterList= followed by each group's text plus ';'. Since each group's text
        /// already ends with ';', consecutive groups end up separated by ';;', which TryParse
        /// splits on.
        /// </summary>
        public override string ToString()
        {
            InitializeIfNeeded();

            string str = string.Empty;

            str = "SlaveAdapterList=";

            for (int i = 0; i < SlaveAdapterCombo_.Count; i++)
            {
                str += SlaveAdapterCombo_[i].ToString() + ';';
            }

            return str;
        }

        public static bool TryParse(string str, out SlaveAdapterComboListStruct result)
        {

            result = new SlaveAdapterComboListStruct();
            char[] tokens = new char[2] { ';', '=' };
            // Splitting on the key and on ';;' separates the groups, and each separator also
            // removes a group's trailing ';'. For two groups the text reads
            // SlaveAdapterList=A;;B;; where A and B are group texts without their last ';', and
            // the split gives an empty string, A, B and a final empty string.
            String[] substrings = str.Split(new string[] { "SlaveAdapterList=", ";;" }, StringSplitOptions.None);

            SlaveAdapterComboStruct SlaveAdapterComboStructTemp;

            // Starts at 1 to skip the text before the "SlaveAdapterList=" key.
            for (int i = 1; i < substrings.Length; i++)
            {
                // Pieces that do not parse as a group, such as the final empty piece whose keys
                // are all missing, are skipped rather than failing the whole parse.
                if (SlaveAdapterComboStruct.TryParse(substrings[i], out SlaveAdapterComboStructTemp))
                {
                    result.SlaveAdapterCombo.Add(SlaveAdapterComboStructTemp);
                }
            }

            // Always returns true, even when no group was recognized; a null str throws at the
            // Split call.
            return true;
        }
        #endregion override ToString and TryParse
    }
    #endregion SlaveAdapterCombo List

    /// <summary>
    /// Adapts SlaveAdapterComboListStruct to the IValue contract. The Value setter stores a clone
    /// made by the copy constructor, so the wrapper never holds the caller's outer list, and
    /// TryValidate accepts every value.
    /// </summary>
    [Serializable]
    public struct Value_SlaveAdapterComboListStruct : IValue<SlaveAdapterComboListStruct>, IEquatable<SlaveAdapterComboListStruct>
    {
        private SlaveAdapterComboListStruct Value_;

        public SlaveAdapterComboListStruct Value
        {
            get
            { return Value_; }
            set
            {
                // A rejected value would leave the previous value in place without raising an
                // error.
                if (TryValidating(value))
                {
                    Value_ = GetClone(value);
                }
            }
        }

        #region IValue<SlaveAdapterListStruct> Members

        public bool TryValidating(SlaveAdapterComboListStruct value)
        {
            return (TryValidate(value));
        }

        public static bool TryValidate(SlaveAdapterComboListStruct value)
        {
            return true;
        }

        /// <summary>
        /// Both parse methods pass the work to SlaveAdapterComboListStruct.TryParse, which always
        /// reports success.
        /// </summary>
        public bool TryParsing(string s, out SlaveAdapterComboListStruct result)
        {
            return TryParse(s, out result);
        }

        public static bool TryParse(string s, out SlaveAdapterComboListStruct result)
        {
            return SlaveAdapterComboListStruct.TryParse(s, out result);
        }

        public SlaveAdapterComboListStruct GetClone(SlaveAdapterComboListStruct value)
        {
            return new SlaveAdapterComboListStruct(value);
        }

        #endregion IValue<SlaveAdapterListStruct> Members

        #region Overridden Object Methods

        public override string ToString()
        {
            return Value_.ToString();
        }

        #endregion Overridden Object Methods

        #region "Equals", "==" and "!=": Requires "GetHashCode" according to .NET docs

        /// <summary>
        /// Compares the wrapped value with the argument using the list struct's typed Equals.
        /// </summary>
        public bool Equals(SlaveAdapterComboListStruct value)
        {
            return (Value_.Equals(value));
        }

        /// <summary>
        /// Uniquely identifies an instance
        /// </summary>
        public override int GetHashCode()
        {
            // Uses the wrapped value's hash, which is its group count.
            return Value_.GetHashCode();
        }

        #endregion "Equals", "==" and "!="
    }

    /// <summary>
    /// Named property holding a SlaveAdapterComboListStruct through the Immutable base. Each
    /// constructor passes its arguments to the base unchanged: a new property with MyName and the
    /// update tracker, one built from a cousin, or a copy of an old instance. The base constructor
    /// must assign the currentValue out parameter.
    /// </summary>
    [Serializable]
    public sealed class SlaveAdapterComboProperty : Immutable<SlaveAdapterComboListStruct, Value_SlaveAdapterComboListStruct>
    {
        public static readonly string MyName = "SlaveAdapterComboListStructProperty";

        internal SlaveAdapterComboProperty(VELVIVEX.CLI.Foundation.Tracking hasUpdated, out VELVIVEX.CLI.Foundation.Secured<SlaveAdapterComboListStruct, Value_SlaveAdapterComboListStruct> currentValue)
            :
            base(MyName, hasUpdated, out currentValue) { }

        internal SlaveAdapterComboProperty(SlaveAdapterComboProperty cousin, out VELVIVEX.CLI.Foundation.Secured<SlaveAdapterComboListStruct, Value_SlaveAdapterComboListStruct> currentValue)
            :
            base(cousin, out currentValue) { }

        internal SlaveAdapterComboProperty(SlaveAdapterComboProperty old)
            :
            base(old) { }
    }
    #endregion Slave Adapter Combo

    #region MVPU adapter struct
    /// <summary>
    /// A group of adapters given both by index and by UDID string, plus a State flag, with both
    /// lists created lazily. AdapterUDIDList_ is a public field, so reading it directly skips
    /// InitializeIfNeed and gives null on a default instance.
    /// </summary>
    [Serializable]
    public struct MVPUAdapterListStruct
    {
        // List can only be set/get
        private List<Int32> AdapterIndexList_;
        public List<Int32> AdapterIndexList
        {
            get
            {
                InitializeIfNeed();
                return AdapterIndexList_;
            }
            set
            {
                AdapterIndexList_ = value;
            }
        }
        private bool State_;
        public List<string> AdapterUDIDList_;
        public List<string> AdapterUDIDList
        {
            get
            {
                InitializeIfNeed();
                return AdapterUDIDList_;
            }
            set
            {
                AdapterUDIDList_ = value;
            }
        }
        private bool Initialized_;

        /// <summary>
        /// Runs Initialize once per instance and then sets the flag.
        /// </summary>
        private void InitializeIfNeed()
        {
            if(false == Initialized_)
            {
                Initialize();
                Initialized_ = true;
            }
        }

        /// <summary>
        /// Public so callers can give an instance two new empty lists; each call discards any
        /// existing contents of both lists.
        /// </summary>
        public void Initialize()
        {
            AdapterIndexList_ = new List<Int32>();
            AdapterUDIDList_ = new List<string>();
        }

        // The constructure
        public MVPUAdapterListStruct(List<Int32> adapterListInput, List<string> adapterUDIDListInput, bool stateInput)
        {
            State_ = false;
            // Null inputs become empty lists; non-null inputs are copied so the caller's lists
            // stay separate from this instance.
            if (null != adapterListInput)
            {
                AdapterIndexList_ = new List<Int32>(adapterListInput);
            }
            else
            {
                AdapterIndexList_ = new List<Int32>();
            }

            if (null != adapterUDIDListInput)
            {
                AdapterUDIDList_ = new List<string>(adapterUDIDListInput);
            }
            else
            {
                AdapterUDIDList_ = new List<string>();
            }
            State_ = stateInput;
            Initialized_ = true;
        }

        public MVPUAdapterListStruct(MVPUAdapterListStruct input)
        {
            // Initializing the parameter copy first means a default input gives empty lists
            // instead of null ones, which the List constructors below would reject with
            // ArgumentNullException.
            input.InitializeIfNeed();
            AdapterIndexList_ = new List<Int32>(input.AdapterIndexList_);
            AdapterUDIDList_ = new List<string>(input.AdapterUDIDList_);
            State_ = input.State_;
            Initialized_ = true;
        }

        // Function
        public bool CloneInfo(MVPUAdapterListStruct adapterInfoInput)
        {
            // Replaces both lists with copies of the input's lists, read through its getters so a
            // default input yields empty lists; an exception is logged and false is returned.
            InitializeIfNeed();

            bool functionReturn = false;

            try
            {
                this.AdapterIndexList_ = new List<Int32>(adapterInfoInput.AdapterIndexList);
                this.AdapterUDIDList_ = new List<string>(adapterInfoInput.AdapterUDIDList);
                functionReturn = true;
            }
            catch (System.Exception exception)
            {
                LOG.Foundation.LogMessages.Exception(exception);
            }

            return functionReturn;
        }

        #region "End of comparision"
        /// <summary>
        /// Only an object of exactly this runtime type can compare equal; null or any other type
        /// gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            InitializeIfNeed();

            bool functionReturn = false;

            if (null != obj)
            {
                if (this.GetType() == obj.GetType())
                {
                    MVPUAdapterListStruct mvpuAdapterInfoStruct = (MVPUAdapterListStruct)obj;
                    functionReturn = (this.Equals(mvpuAdapterInfoStruct));
                }
            }

            return functionReturn;
        }

        /// <summary>
        /// Equality depends only on the adapter index lists, compared in order with IntListEqual;
        /// the UDID list and State take no part. Example: indices [1, 2] equal [1, 2] even when the
        /// UDIDs differ.
        /// </summary>
        public bool Equals(MVPUAdapterListStruct adapterInfoInput)
        {
            InitializeIfNeed();

            bool functionReturn = false;

            try
            {
                functionReturn = IntListEqual(this.AdapterIndexList, adapterInfoInput.AdapterIndexList);
            }
            catch (System.Exception exception)
            {
                LOG.Foundation.LogMessages.Exception(exception);
            }

            return functionReturn;
        }

        /// <summary>
        /// Same rule as the group struct's helper: null on either side gives false; otherwise the
        /// lists need equal counts and equal values at every index.
        /// </summary>
        private bool IntListEqual(List<int> A, List<int> B)
        {
            bool functionReturn = false;
            if ((null != A) && (null != B))
            {
                functionReturn = (A.Count == B.Count);
                if (functionReturn)
                {
                    for (int i = 0; i < A.Count; i++)
                    {
                        functionReturn = (A[i] == B[i]);
                        if (false == functionReturn)
                        {
                            break;
                        }
                    }
                }
            }

            return functionReturn;
        }

        /// <summary>
        /// Uniquely identifies an instance
        /// </summary>
        public override int GetHashCode()
        {
            InitializeIfNeed();

            // Index count times 1 when State is true, or times -1 when it is false. Example: three
            // indices give 3 with State true and -3 with State false.
            return (this.AdapterIndexList_.Count * (this.State_ ? 1 : -1));
        }

        #endregion end of operator

        #region override ToString and TryParse
        /// <summary>
        /// Writes the UDIDs after AdapterUDIDList=, then State; the index list is not written.
        /// Example: UDIDs U1 and U2 with State false give AdapterUDIDList=U1;U2;State=False;
        /// </summary>
        public override string ToString()
        {
            InitializeIfNeed();

            string str = string.Empty;

            str = "AdapterUDIDList=";

            for (int i = 0; i < AdapterUDIDList_.Count; i++)
            {
                str += AdapterUDIDList_[i].ToString() + ';';
            }

            str += "State=";
            str += this.State_.ToString() + ';';

            return str;
        }

        /// <summary>
        /// Splits on ';' and '=' and fills only the UDID list, from the tokens between the
        /// AdapterUDIDList and State keys; the index list stays empty and State stays false. It
        /// returns false, with nothing added, when either key is missing. Example: the text above
        /// splits into AdapterUDIDList, U1, U2, State, False and an empty token, so U1 and U2 are
        /// added. A UDID containing ';' or '=' would be split into several entries.
        /// </summary>
        public static bool TryParse(string str, out MVPUAdapterListStruct result)
        {

            bool functionReturn = true;
            result = new MVPUAdapterListStruct();
            char[] tokens = new char[2] { ';', '=' };
            string[] substrings = str.Split(tokens);
            int[] locations = new int[2] { -1, -1 };
            for (int i = 0; i < substrings.Length; i++)
            {
                if (substrings[i] == "AdapterUDIDList")
                {
                    locations[0] = i;
                }
                else if (substrings[i] == "State")
                {
                    locations[1] = i;
                }
            }

            for (int j = 0; j < 2; j++)
            {
                if (locations[j] < 0)
                {
                    functionReturn = false;
                    break;
                }
            }

            if (functionReturn)
            {
                for (int i = locations[0] + 1; i < locations[1]; i++)
                {
                  result.AdapterUDIDList.Add(substrings[i]);
                }
            }

            return functionReturn;
        }
        #endregion override ToString and TryParse
    }

    /// <summary>
    /// Adapts MVPUAdapterListStruct to IValue. The Value setter stores a copy with its own lists
    /// only when TryValidate accepts the value; otherwise the old value stays.
    /// </summary>
    [Serializable]
    public struct Value_MVPUAdapterListStruct : IValue<MVPUAdapterListStruct>, IEquatable<MVPUAdapterListStruct>
    {
        private MVPUAdapterListStruct Value_;

        public MVPUAdapterListStruct Value
        {
            get
            { return Value_; }
            set
            {
                if (TryValidating(value))
                {
                    Value_ = GetClone(value);
                }
            }
        }

        #region IValue<MVPUAdapterListStruct> Members

        public bool TryValidating(MVPUAdapterListStruct value)
        {
            return (TryValidate(value));
        }

        public static bool TryValidate(MVPUAdapterListStruct value)
        {
            // The getter on the parameter copy lazily creates a list, so a default value passes.
            // The check fails only when an already initialized instance had its index list set to
            // null.
            if(null == value.AdapterIndexList)
            {
                return false;
            }

            return true;
        }

        public bool TryParsing(string s, out MVPUAdapterListStruct result)
        {
            return TryParse(s, out result);
        }

        public static bool TryParse(string s, out MVPUAdapterListStruct result)
        {
            return MVPUAdapterListStruct.TryParse(s, out result);
        }

        public MVPUAdapterListStruct GetClone(MVPUAdapterListStruct value)
        {
            // Returns an instance with its own index and UDID lists, so later edits to the
            // argument's lists do not reach the stored value.
            return new MVPUAdapterListStruct(value);
        }

        #endregion IValue<MVPUAdapterListStruct> Members

        #region Overridden Object Methods

        public override string ToString()
        {
            return Value_.ToString();
        }

        #endregion Overridden Object Methods

        #region "Equals", "==" and "!=": Requires "GetHashCode" according to .NET docs

        /// <summary>
        /// Goes through the wrapped struct's typed Equals, so only the index lists count.
        /// </summary>
        public bool Equals(MVPUAdapterListStruct value)
        {
            return (Value_.Equals(value));
        }

        /// <summary>
        /// Uniquely identifies an instance
        /// </summary>
        public override int GetHashCode()
        {
            return Value_.GetHashCode();
        }

        #endregion "Equals", "==" and "!=
    }

    /// <summary>
    /// Writeable property holding an MVPUAdapterListStruct under MyName. The first two constructors
    /// hand change and update trackers, or a cousin, to the Writeable base, which must assign the
    /// current and default out parameters.
    /// </summary>
    [Serializable]
    public sealed class MVPUAdapterWriteableListProperty : Writeable<MVPUAdapterListStruct, Value_MVPUAdapterListStruct>
    {
        public static readonly string MyName = "MVPUAdapterWriteableListProperty";

        public MVPUAdapterWriteableListProperty(VELVIVEX.CLI.Foundation.Tracking hasChanges, VELVIVEX.CLI.Foundation.Tracking hasUpdated, 
            out VELVIVEX.CLI.Foundation.Secured<MVPUAdapterListStruct, Value_MVPUAdapterListStruct> currentValue, 
            out VELVIVEX.CLI.Foundation.Secured<MVPUAdapterListStruct, Value_MVPUAdapterListStruct> defaultValue)
            :
            base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue) { }

        public MVPUAdapterWriteableListProperty(MVPUAdapterWriteableListProperty cousin, 
            out VELVIVEX.CLI.Foundation.Secured<MVPUAdapterListStruct, Value_MVPUAdapterListStruct> currentValue, 
            out VELVIVEX.CLI.Foundation.Secured<MVPUAdapterListStruct, Value_MVPUAdapterListStruct> defaultValue)
            :
            base(cousin, out currentValue, out defaultValue) { }

        public MVPUAdapterWriteableListProperty(MVPUAdapterWriteableListProperty old)
            :
            base(old) 
        {
            ////the reason why put here is that when un-initialize slave graphics card , the argument from CCC for topology action is not appliable any more.
            MVPUAdapterListStruct empty_MVPU = new MVPUAdapterListStruct();
            // Initialize gives the empty value two allocated lists, so it is not a default
            // instance with null list fields.
            empty_MVPU.Initialize();
            this.Requested = empty_MVPU;
            this.Requested = old.Requested;
            this.Client = empty_MVPU;
            this.Client = old.Client;
        }

        /// <summary>
        /// Accepts only values with at least one adapter index. Reading the list through the getter
        /// initializes a default value first, so that value yields an empty list and is rejected.
        /// </summary>
        protected override bool Validate(MVPUAdapterListStruct value)
        {
            return (value.AdapterIndexList.Count > 0);
        }

       
    }
    #endregion MVPU adapter struct


    #region Immutable Property
    /// <summary>
    /// Named int property on the Immutable base. Its three internal constructors only forward their
    /// arguments, so creating one requires internal access.
    /// </summary>
    [Serializable] public sealed class IntegerImmutableProperty : VELVIVEX.CLI.Foundation.Immutable<int, VELVIVEX.CLI.Foundation.Value_int>
    {
        public static readonly string MyName = "IntegerImutableProperty";
        
        internal IntegerImmutableProperty(VELVIVEX.CLI.Foundation.Tracking hasUpdated, out VELVIVEX.CLI.Foundation.Secured<int, VELVIVEX.CLI.Foundation.Value_int> currentValue)
            :
        base(MyName, hasUpdated, out currentValue) {}

        internal IntegerImmutableProperty(IntegerImmutableProperty cousin, out VELVIVEX.CLI.Foundation.Secured<int, VELVIVEX.CLI.Foundation.Value_int> currentValue)
            :
        base(cousin, out currentValue) { }

        internal IntegerImmutableProperty(IntegerImmutableProperty old)
            :
        base(old) { }
    }

    #endregion Immutable Property
    #region Writeable Property
    /// <summary>
    /// Named writeable bool property whose Validate override passes the check to
    /// Value_bool.TryValidate; its internal constructors forward to the Writeable base.
    /// </summary>
    [Serializable]
    public sealed class BooleanWriteableProperty : VELVIVEX.CLI.Foundation.Writeable<Boolean, VELVIVEX.CLI.Foundation.Value_bool>
    {
        public static readonly string MyName = "BooleanWriteableProperty";

        internal BooleanWriteableProperty(VELVIVEX.CLI.Foundation.Tracking hasChanges, VELVIVEX.CLI.Foundation.Tracking hasUpdated, out VELVIVEX.CLI.Foundation.Secured<Boolean, VELVIVEX.CLI.Foundation.Value_bool> currentValue, out VELVIVEX.CLI.Foundation.Secured<Boolean, VELVIVEX.CLI.Foundation.Value_bool> defaultValue)
            :
        base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue) { }

        internal BooleanWriteableProperty(BooleanWriteableProperty cousin, out VELVIVEX.CLI.Foundation.Secured<Boolean, VELVIVEX.CLI.Foundation.Value_bool> currentValue, out VELVIVEX.CLI.Foundation.Secured<Boolean, VELVIVEX.CLI.Foundation.Value_bool> defaultValue)
            :
        base(cousin, out currentValue, out defaultValue) { }

        internal BooleanWriteableProperty(BooleanWriteableProperty old)
            :
        base(old) { }

        protected override bool Validate(bool value)
        {
            return VELVIVEX.CLI.Foundation.Value_bool.TryValidate(value);
        }
    }

     /// <summary>
     /// Same pattern for int values: internal constructors forward to the Writeable base, and
     /// Validate passes the check to Value_int.TryValidate.
     /// </summary>
     [Serializable] public sealed class IntegerWriteableProperty : VELVIVEX.CLI.Foundation.Writeable<int, VELVIVEX.CLI.Foundation.Value_int>
    {
        public static readonly string MyName = "IntegerWriteableProperty";
        
        internal IntegerWriteableProperty(VELVIVEX.CLI.Foundation.Tracking hasChanges, VELVIVEX.CLI.Foundation.Tracking hasUpdated, out VELVIVEX.CLI.Foundation.Secured<int, VELVIVEX.CLI.Foundation.Value_int> currentValue, out VELVIVEX.CLI.Foundation.Secured<int, VELVIVEX.CLI.Foundation.Value_int> defaultValue)
            :
        base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue) {}

        internal IntegerWriteableProperty(IntegerWriteableProperty cousin, out VELVIVEX.CLI.Foundation.Secured<int, VELVIVEX.CLI.Foundation.Value_int> currentValue, out VELVIVEX.CLI.Foundation.Secured<int, VELVIVEX.CLI.Foundation.Value_int> defaultValue)
            :
        base(cousin, out currentValue, out defaultValue) { }

        internal IntegerWriteableProperty(IntegerWriteableProperty old)
            :
        base(old) { }
        
        protected override bool Validate(int value)
        {
            return VELVIVEX.CLI.Foundation.Value_int.TryValidate(value);
        }
    }
    #endregion Writeable Property
}
