/*
 * Defines the data and property types for an adapter-grouping aspect. SlaveInfoStruct holds one
 * slave entry: a list of adapter integers plus State, ErrorCode and Support.
 * PossibleSlaveInfoListStruct holds an ordered list of those entries. Both structs create their
 * lists lazily, compare by content, and convert to and from '=' and ';' separated text through
 * ToString and TryParse. The Value_ wrappers adapt each struct to IValue and store a copy on every
 * set, and typed Writeable and Immutable property classes wrap those values. ALICrossfire_Feature
 * registers two writable and two immutable properties, and SALICrossfire puts that feature in an
 * aspect together with a master adapter index and a table of state bit flags.
 */
using System;  
using System.Linq;
using System.Collections.Generic; 

using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.ALICrossfire.Graphics.Shared
{
#region Main Structures

    /// <summary>
    /// The constructors set Initialized_ themselves, so the lazy path only applies to a default
    /// value. Every property getter calls InitializeIfNeeded first, so reads never return a null
    /// list.
    /// </summary>
    [Serializable]
    public struct SlaveInfoStruct 
    {

        /// <summary>
        /// Null until a constructor or InitializeIfNeeded assigns it.
        /// </summary>
        private  List<int>   SlaveAdapterList_;
        private  bool        State_;
        private  int         ErrorCode_;
        private  bool        Support_;
        /// <summary>
        /// False only for a value made by default(SlaveInfoStruct) or new SlaveInfoStruct(), whose
        /// list has not been created yet.
        /// </summary>
        private  bool        Initialized_;

        public List<int> SlaveAdapterList { get { InitializeIfNeeded(); return SlaveAdapterList_; } set { SlaveAdapterList_ = value; } }
        public bool      State            { get { InitializeIfNeeded(); return State_;            } set { State_            = value; } }
        public int       ErrorCode        { get { InitializeIfNeeded(); return ErrorCode_;        } set { ErrorCode_        = value; } }
        public bool      Support          { get { InitializeIfNeeded(); return Support_;          } set { Support_          = value; } }

        /// <summary>
        /// Because this is a struct, the list is created in the instance the call runs on; a getter
        /// called on a temporary copy initializes only that copy.
        /// </summary>
        private void InitializeIfNeeded()
        {
            if( Initialized_ == false )
            {
                SlaveAdapterList_ = new List<int>();
                Initialized_ = true;
            }
        }

        /// <summary>
        /// Copies the incoming list, so later changes to the caller's list do not reach this value;
        /// a null list becomes an empty one.
        /// </summary>
        public SlaveInfoStruct( List<int> slaveAdpaterListInput, bool MVPUStateInput, int errorCodeInput, bool supportInput )
        {
            if( slaveAdpaterListInput != null )
            {
                SlaveAdapterList_ = new List<int>( slaveAdpaterListInput );
            }
            else
            {
                SlaveAdapterList_ = new List<int>();
            }

            State_            = MVPUStateInput;
            ErrorCode_        = errorCodeInput;
            Support_          = supportInput;
            Initialized_      = true;
        }

        public SlaveInfoStruct( SlaveInfoStruct input)
        {
            // input is a by-value copy, so this call only guarantees a non-null list to copy from
            // and leaves the caller's value untouched.
            input.InitializeIfNeeded(); 

            // A new list is made so the two values never share one List<int>; the three scalars
            // are plain copies.
            SlaveAdapterList_ = new List<int>(input.SlaveAdapterList_);
            State_ = input.State_;
            ErrorCode_ = input.ErrorCode_;
            Support_ = input.Support_;
            Initialized_ = true;
        }

        /// <summary>
        /// Overwrites this value with the input's content and returns true; any exception is logged
        /// and reported as false.
        /// </summary>
        public bool CloneInfo( SlaveInfoStruct slaveInfoStructInput )
        {
            bool result = false;

            InitializeIfNeeded();

            try
            {
                // Reading through the input's getter gives an empty list for a default input, and
                // new List copies it so the values stay independent.
                SlaveAdapterList = new List<int>( slaveInfoStructInput.SlaveAdapterList );
                State            = slaveInfoStructInput.State;
                ErrorCode        = slaveInfoStructInput.ErrorCode;
                Support          = slaveInfoStructInput.Support;
                result           = true;
            }
            catch( Exception e )
            {
                LogMessages.Exception( e );
            }
            return result;
        }

        public override bool Equals(object obj)
        {

            InitializeIfNeeded();

            bool result = false;
            // Only another boxed SlaveInfoStruct can match; null or any other type gives false.
            if (obj != null && GetType() == obj.GetType())
            {
                SlaveInfoStruct a = (SlaveInfoStruct)obj;
                result = Equals(a);
            }
            return result;
        }

        /// <summary>
        /// Equal means the same adapter integers in the same order and matching State, ErrorCode
        /// and Support; the input's list is read through its getter, so a default input compares as
        /// an empty list.
        /// </summary>
        public bool Equals(SlaveInfoStruct slaveInfoStructInput)
        {
            InitializeIfNeeded();

            bool result = false;

            try
            {
                result =
                        IntListEqual( slaveInfoStructInput.SlaveAdapterList, SlaveAdapterList_ )  &&
                        slaveInfoStructInput.State_   == State_ &&
                        slaveInfoStructInput.ErrorCode == ErrorCode_ &&
                        slaveInfoStructInput.Support == Support_;
            }
            catch( Exception e )
            {
                LogMessages.Exception( e );
            }
            return result;
        }

        /// <summary>
        /// Returns false when either list is null; otherwise true only for equal counts and equal
        /// elements at every index, so two empty lists are equal, while {1, 2} against {2, 1} stops
        /// at index 0 with false.
        /// </summary>
        private bool IntListEqual( List<int> A, List<int> B )
        {
            bool result = false;
            if (A!= null && B!= null)
            {
                result = (A.Count == B.Count);

                if (result == true)
                {
                    for (int i = 0; i < A.Count; i++)
                    {
                        result =  (A[i] == B[i]);
                        if (result == false)
                        {
                            break;
                        }
                    }
                }
            }

            return result;
        }

        public override int GetHashCode()
        {
            InitializeIfNeeded();
            // Only the list length goes into the hash, so values that Equals treats as equal
            // always hash alike, while values that differ only in order, State, ErrorCode or
            // Support collide.
            return SlaveAdapterList_.Count; 
        }

        /// <summary>
        /// Writes the form TryParse reads back: list {1, 2}, State true, ErrorCode 0 and Support
        /// false give "SlaveAdapterList=1;2;State=True;ErrorCode=0;Support=False;".
        /// </summary>
        public override string ToString()
        {
            InitializeIfNeeded();

            string result = string.Empty;

            result = "SlaveAdapterList=";
            for (int i = 0; i < SlaveAdapterList_.Count; i++)
            {
                result += SlaveAdapterList_[i].ToString() + ";";
            }
            result += "State=";
            result += State_.ToString() + ";";
            result += "ErrorCode=";
            result += ErrorCode_.ToString() + ";";
            result += "Support=";
            result += Support_.ToString() + ";";

            return result;
        }

        /// <summary>
        /// Reads the adapter list, State, ErrorCode and Support back. It
        /// returns false only when the first token is not "SlaveAdapterList", and even then the
        /// list is still filled. A null str throws.
        /// </summary>
        public static bool TryParse( string str, out SlaveInfoStruct result )
        {
            bool retVal = true;
            // result starts as a default value, so any field whose key is missing stays false or
            // 0, and the list is created by the first read of SlaveAdapterList in the loop.
            result = new SlaveInfoStruct();
            
            char[] charSeparator = new char[] { '=', ';' };
            // Splitting on both separators turns "SlaveAdapterList=1;State=True;" into
            // "SlaveAdapterList", "1", "State", "True" and a trailing empty token, so keys and
            // values alternate after the list entries.
            string[] strList = str.Split(charSeparator);

            // Only token 0 is checked as the header. A mismatch sets the return value to false,
            // but the loop below still runs.
            if( !strList[0].Equals("SlaveAdapterList") )
            {
                retVal = false;
            }

            // The token after a "State", "ErrorCode" or "Support" key sets that field; every other
            // token that parses as an integer is added to the list. For example,
            // "SlaveAdapterList=1;2;" splits into "SlaveAdapterList", "1", "2" and "" and gives
            // the list {1, 2}. Other tokens that are not integers are skipped.
            for (int i = 1; i < strList.Length; i++ )
            {
                int val;
                bool flag;
                
                // The i++ consumes the value token so it is not examined again. When the value
                // after a key fails to parse, only the key is skipped, and the value token is
                // tested next on its own, so an integer there is added to the list.
                if( strList[i].Equals("State") && i + 1 < strList.Length && Boolean.TryParse( strList[i + 1], out flag ) )
                {
                    result.State = flag;
                    i++;
                }
                else if( strList[i].Equals("ErrorCode") && i + 1 < strList.Length && Int32.TryParse( strList[i + 1], out val ) )
                {
                    result.ErrorCode = val;
                    i++;
                }
                else if( strList[i].Equals("Support") && i + 1 < strList.Length && Boolean.TryParse( strList[i + 1], out flag ) )
                {
                    result.Support = flag;
                    i++;
                }
                else if( Int32.TryParse( strList[i], out val ) )
                {
                    // Because result was default-constructed, the getter creates the list on the
                    // first addition.
                    result.SlaveAdapterList.Add( val );
                }
            }            

            return retVal;
        }
    }

    /// <summary>
    /// Adapts SlaveInfoStruct to the IValue contract. TryValidate accepts every value, so the Value
    /// setter always stores.
    /// </summary>
    [Serializable]
    public struct Value_SlaveInfoStruct : IValue<SlaveInfoStruct>, IEquatable<SlaveInfoStruct>
    {
        #region attributes
            private SlaveInfoStruct Value_;
        #endregion

        #region properties
            /// <summary>
            /// The setter stores a copy made by the copy constructor, so the caller's list is not
            /// kept. The getter returns the struct by value, but that copy still refers to the same
            /// list object as Value_.
            /// </summary>
            public SlaveInfoStruct Value
            {
                get
                {
                    return( Value_ );
                }
                set
                {
                    if( TryValidating(value) )
                    {
                        Value_ = GetClone( value );
                    }
                }
            }
        #endregion

        #region methods
        public bool TryValidating(SlaveInfoStruct value)
        {
            return( TryValidate(value) );
        }

        /// <summary>
        /// Accepts every value; the rule that an entry needs at least one adapter is enforced by
        /// SelectedSlaveInfoWriteableProperty.Validate instead.
        /// </summary>
        public static bool TryValidate(SlaveInfoStruct value)
        {
            return( true );
        }

        public bool TryParsing( string s, out SlaveInfoStruct result )
        {
            return( TryParse(s, out result) );
        }

        /// <summary>
        /// Delegates to SlaveInfoStruct.TryParse and keeps its behaviour on a wrong header and on a
        /// null string.
        /// </summary>
        public static bool TryParse( string s, out SlaveInfoStruct result )
        {
            return( SlaveInfoStruct.TryParse( s, out result) );
        }
 
        public SlaveInfoStruct GetClone( SlaveInfoStruct value )
        {
            return( new SlaveInfoStruct(value) );
        }

        public override string ToString()
        {
            return( Value_.ToString() );
        }

        /// <summary>
        /// Compares the stored value with a bare SlaveInfoStruct, not with another wrapper.
        /// </summary>
        public bool Equals(SlaveInfoStruct value)
        {
            return ( Value_ . Equals( value ) );
        }

        /// <summary>
        /// Delegates, so the hash is the length of the stored adapter list.
        /// </summary>
        public override int GetHashCode()
        {
            return ( Value_ . GetHashCode() );
        }
        #endregion
    }

#endregion

#region PossibleSlave Info struct
    /// <summary>
    /// Holds the candidate slave entries in order. It uses the same lazy creation as
    /// SlaveInfoStruct, so a default value reads as an empty list.
    /// </summary>
    [Serializable]
    public struct PossibleSlaveInfoListStruct
    {
        private bool Initialized_;
        private List<SlaveInfoStruct>  PossibleSlaveInfo_;
        public List<SlaveInfoStruct> PossibleSlaveInfo { get { InitializeIfNeeded(); return PossibleSlaveInfo_; } set { PossibleSlaveInfo_ = value;} }

        private void InitializeIfNeeded()
        {
            if( Initialized_ == false )
            {
                PossibleSlaveInfo_ = new List<SlaveInfoStruct>();
                Initialized_ = true;
            }
        }

        /// <summary>
        /// Copies only the outer list. Each SlaveInfoStruct entry is copied by value, but its
        /// SlaveAdapterList still refers to the same List&lt;int&gt; as the input's entry.
        /// </summary>
        public PossibleSlaveInfoListStruct(PossibleSlaveInfoListStruct SlaveInfoListInput)
        {
            PossibleSlaveInfo_ = new List<SlaveInfoStruct>( SlaveInfoListInput.PossibleSlaveInfo );
            Initialized_ = true;
        }

        public bool CloneInfo( PossibleSlaveInfoListStruct PossibleSlaveInfoListStructInput )
        {
            InitializeIfNeeded();

            bool result = false;

            try
            {
                // As in the copy constructor, the new outer list shares each entry's inner adapter
                // list with the input.
                PossibleSlaveInfo_ = new List<SlaveInfoStruct>(PossibleSlaveInfoListStructInput.PossibleSlaveInfo);
                result             = true;
            }
            catch( Exception e )
            {
                LogMessages.Exception( e );
            }
            return result;
        }

        public override bool Equals(object obj)
        {

            InitializeIfNeeded();

            bool result = false;
            // Only another boxed PossibleSlaveInfoListStruct can match; null or any other type
            // gives false.
            if (obj != null && GetType() == obj.GetType())
            {
                PossibleSlaveInfoListStruct a = (PossibleSlaveInfoListStruct)obj;
                result = Equals(a);
            }
            return result;
        }

        /// <summary>
        /// The lists are compared entry by entry and in order, so two lists built separately with
        /// the same entries compare equal.
        /// </summary>
        public bool Equals(PossibleSlaveInfoListStruct PossibleSlaveInfoListStructInput)
        {
            InitializeIfNeeded();

            bool result = false;

            try
            {
                // SlaveInfoStruct does not implement IEquatable, so SequenceEqual's default
                // comparer calls its Equals(object) override and compares entry contents; a
                // different length gives false.
                result =PossibleSlaveInfoListStructInput.PossibleSlaveInfo.SequenceEqual(PossibleSlaveInfo_);
            }
            catch( Exception e )
            {
                LogMessages.Exception( e );
            }
            return result;
        }

        public override int GetHashCode()
        {
            InitializeIfNeeded();

            // Only the number of entries goes into the hash, which stays consistent with Equals.
            return PossibleSlaveInfo.Count; 
        }

        /// <summary>
        /// One entry with list {1} and default scalars gives
        /// "PossibleSlaveAdapterList=SlaveAdapterList=1;State=False;ErrorCode=0;Support=False;;".
        /// The entry's own trailing ';' is followed by the separator added here.
        /// </summary>
        public override string ToString()
        {
            InitializeIfNeeded();
            
            string result = string.Empty;

            result = "PossibleSlaveAdapterList=";
            for (int i = 0; i < PossibleSlaveInfo_.Count; i++)
            {
                result += PossibleSlaveInfo_[i].ToString()  + ";";
            }

            return result;
        }

        /// <summary>
        /// Each run of tokens starting at a "SlaveAdapterList" key, up to the next such key, is
        /// handed to SlaveInfoStruct.TryParse as one candidate. The method always returns true,
        /// and a null str throws.
        /// </summary>
        public static bool TryParse(string str, out PossibleSlaveInfoListStruct result)
        {
            result = new PossibleSlaveInfoListStruct();

            char[] charSeparator = new char[] { '=', ';' };
            string[] strList = str.Split(charSeparator);

            // Token 0 is taken as the header and never examined, so the input must begin with a
            // header as ToString writes it. A string that starts directly with a SlaveAdapterList
            // key parses to an empty list, and tokens before the first key are ignored.
            for (int i = 1; i < strList.Length; i++)
            {
                if (strList[i].Equals("SlaveAdapterList"))
                {
                    // end stops at the next SlaveAdapterList key or at the last token, so tokens i
                    // up to end - 1 form this entry.
                    int end = i + 1;
                    while (end < strList.Length && !strList[end].Equals("SlaveAdapterList"))
                    {
                        end++;
                    }
                    SlaveInfoStruct slaveInfoStructResult = new SlaveInfoStruct();
                    // Rejoining with ';' in place of '=' still parses, because
                    // SlaveInfoStruct.TryParse splits on both. Every segment starts with the key,
                    // so that call returns true and each segment is added. In the ToString example
                    // above, the 11 tokens give one segment from index 1 with count 10, which
                    // yields list {1}.
                    if (SlaveInfoStruct.TryParse(string.Join(";", strList, i, end - i), out slaveInfoStructResult))
                    {
                        result.PossibleSlaveInfo.Add(slaveInfoStructResult);
                    }
                    // Setting i to end - 1 lets the loop's i++ land on the next key without
                    // rescanning the segment.
                    i = end - 1;
                }
            }

            return true;
        }
    }

    /// <summary>
    /// Same wrapper pattern as Value_SlaveInfoStruct. Because GetClone uses the copy constructor,
    /// the stored value shares each entry's adapter list with the value that was set.
    /// </summary>
    [Serializable]
    public struct Value_PossibleSlaveInfoListStruct : IValue<PossibleSlaveInfoListStruct>, IEquatable<PossibleSlaveInfoListStruct>
    {
        #region attributes
            private PossibleSlaveInfoListStruct Value_;
        #endregion

        #region properties
            public PossibleSlaveInfoListStruct Value
            {
                get
                {
                    return( Value_ );
                }
                set
                {
                    if( TryValidating(value) )
                    {
                        Value_ = GetClone( value );
                    }
                }
            }
        #endregion

        #region methods
        public bool TryValidating(PossibleSlaveInfoListStruct value)
        {
            return( TryValidate(value) );
        }

        public static bool TryValidate(PossibleSlaveInfoListStruct value)
        {
            return( true );
        }

        public bool TryParsing( string s, out PossibleSlaveInfoListStruct result )
        {
            return( TryParse(s, out result) );
        }

        public static bool TryParse( string s, out PossibleSlaveInfoListStruct result )
        {
            return( PossibleSlaveInfoListStruct.TryParse( s, out result) );
        }
 
        public PossibleSlaveInfoListStruct GetClone( PossibleSlaveInfoListStruct value )
        {
            return( new PossibleSlaveInfoListStruct(value) );
        }

        public override string ToString()
        {
            return( Value_.ToString() );
        }

        public bool Equals(PossibleSlaveInfoListStruct value)
        {
            return ( Value_ . Equals( value ) );
        }

        public override int GetHashCode()
        {
            return ( Value_ . GetHashCode() );
        }
        #endregion
    }
#endregion

#region writable properties
    [Serializable]
    public sealed class SelectedSlaveInfoWriteableProperty : Writeable<SlaveInfoStruct, Value_SlaveInfoStruct>
    {
        #pragma warning disable 1591
        public static readonly string MyName = "SelectedSlaveInfoWriteableProperty";
        #pragma warning restore 1591
        /// <summary>
        /// The constructors only forward to the base class, which assigns the out holders for the
        /// current and default values.
        /// </summary>
        public SelectedSlaveInfoWriteableProperty(Tracking hasChanges, Tracking hasUpdated, out Secured<SlaveInfoStruct, Value_SlaveInfoStruct> currentValue, out Secured<SlaveInfoStruct, Value_SlaveInfoStruct> defaultValue) : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue) { }
        public SelectedSlaveInfoWriteableProperty(SelectedSlaveInfoWriteableProperty cousin, out Secured<SlaveInfoStruct, Value_SlaveInfoStruct> currentValue, out Secured<SlaveInfoStruct, Value_SlaveInfoStruct> defaultValue) : base(cousin, out currentValue, out defaultValue) { }
        public SelectedSlaveInfoWriteableProperty(SelectedSlaveInfoWriteableProperty old) : base(old) { }

        protected override bool  Validate(SlaveInfoStruct value) 
        {
            // Rejects an entry with no adapters. A default SlaveInfoStruct reads as an empty list
            // here, so it fails.
            return value.SlaveAdapterList.Count > 0;
        }
    }
    
    [Serializable]
    public sealed class BooleanWriteableProperty : Writeable<bool, Value_bool>
    {
        #pragma warning disable 1591
        public static readonly string MyName = "BooleanWriteableProperty";
        #pragma warning restore 1591
        internal BooleanWriteableProperty(Tracking hasChanges, Tracking hasUpdated, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue) : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue) { }
        internal BooleanWriteableProperty(BooleanWriteableProperty cousin, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue) : base(cousin, out currentValue, out defaultValue) { }
        internal BooleanWriteableProperty(BooleanWriteableProperty old) : base(old) { }
        /// <summary>
        /// Uses the static validator of Value_bool.
        /// </summary>
        protected override bool Validate(bool value) { return Value_bool.TryValidate(value); }
    }

    [Serializable]
    public sealed class BooleanImmutableProperty : Immutable<bool, Value_bool>
    {
        #pragma warning disable 1591
        public static readonly string MyName = "BooleanImmutableProperty";
        #pragma warning restore 1591
        /// <summary>
        /// Takes only the update tracker and a single current-value holder; unlike the writable
        /// properties, it has no change tracker or default holder.
        /// </summary>
        internal BooleanImmutableProperty(Tracking hasUpdated, out Secured<bool, Value_bool> currentValue) : base(MyName, hasUpdated, out currentValue) { }
        internal BooleanImmutableProperty(BooleanImmutableProperty cousin, out Secured<bool, Value_bool> currentValue ) : base(cousin, out currentValue) { }
        internal BooleanImmutableProperty(BooleanImmutableProperty old) : base(old) { }
    }

    [Serializable]
    public sealed class PossibleSlaveInfoImmutableProperty : Immutable<PossibleSlaveInfoListStruct, Value_PossibleSlaveInfoListStruct>
    {
        #pragma warning disable 1591
        public static readonly string MyName = "PossibleSlaveInfoImmutableProperty";
        #pragma warning restore 1591
        /// <summary>
        /// Same constructor shape as BooleanImmutableProperty, for the list of candidate entries.
        /// </summary>
        internal PossibleSlaveInfoImmutableProperty(Tracking hasUpdated, out Secured<PossibleSlaveInfoListStruct, Value_PossibleSlaveInfoListStruct> currentValue) : base(MyName, hasUpdated, out currentValue) { }
        internal PossibleSlaveInfoImmutableProperty(PossibleSlaveInfoImmutableProperty cousin, out Secured<PossibleSlaveInfoListStruct, Value_PossibleSlaveInfoListStruct> currentValue) : base(cousin, out currentValue) { }
        internal PossibleSlaveInfoImmutableProperty(PossibleSlaveInfoImmutableProperty old) : base(old) { }
    }


#endregion

#region ALICrossfire Feature

    /// <summary>
    /// SelectedSlaveInfoList and CrossfireDesiredState are writable; CrossfireActualState and
    /// PossibleSlaveInfoList are immutable.
    /// </summary>
    [Serializable]
    public sealed class ALICrossfire_Feature : Feature
    {    
        #pragma warning disable 1591
        public readonly SelectedSlaveInfoWriteableProperty   SelectedSlaveInfoList;
        public readonly BooleanWriteableProperty       CrossfireDesiredState;
        public readonly BooleanImmutableProperty             CrossfireActualState;
        public readonly PossibleSlaveInfoImmutableProperty   PossibleSlaveInfoList;
        public static readonly string MyName = "ALICrossfireFeature";
        #pragma warning restore 1591

        /// <summary>
        /// Writable properties receive both trackers and immutable ones only hasUpdated. Each out
        /// parameter is assigned by the property constructor it is passed to, which is how the
        /// caller gets the holders.
        /// </summary>
        internal ALICrossfire_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<SlaveInfoStruct, Value_SlaveInfoStruct> currentSelectedSlaveInfoList, out Secured<SlaveInfoStruct, Value_SlaveInfoStruct> defaultSelectedSlaveInfoList, out Secured<bool, Value_bool> currentCrossfireDesiredState, out Secured<bool, Value_bool> defaultCrossfireDesiredState, out Secured<bool, Value_bool> currentCrossfireActualState, out Secured<PossibleSlaveInfoListStruct, Value_PossibleSlaveInfoListStruct> currentPossibleSlaveInfoList) : base(MyName, hasChanges, hasUpdated, out usability)
        {
            this.SelectedSlaveInfoList  = new SelectedSlaveInfoWriteableProperty(hasChanges, hasUpdated, out currentSelectedSlaveInfoList, out defaultSelectedSlaveInfoList);
            this.CrossfireDesiredState = new BooleanWriteableProperty(hasChanges, hasUpdated, out currentCrossfireDesiredState, out defaultCrossfireDesiredState);
            this.CrossfireActualState  = new BooleanImmutableProperty( hasUpdated, out currentCrossfireActualState);
            this.PossibleSlaveInfoList = new PossibleSlaveInfoImmutableProperty(hasUpdated, out currentPossibleSlaveInfoList);
                   
            // The arrays are filled after the properties exist because they capture the field
            // values at that moment; building them first would store null entries.
            Writeables                 = new IWriteable[2] {SelectedSlaveInfoList, CrossfireDesiredState};
            Immutables                 = new IImmutable[2] {CrossfireActualState, PossibleSlaveInfoList};
        }
        internal ALICrossfire_Feature(ALICrossfire_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<SlaveInfoStruct, Value_SlaveInfoStruct> currentSelectedSlaveInfoList, out Secured<SlaveInfoStruct, Value_SlaveInfoStruct> defaultSelectedSlaveInfoList, out Secured<bool, Value_bool> currentCrossfireDesiredState, out Secured<bool, Value_bool> defaultCrossfireDesiredState, out Secured<bool, Value_bool> currentCrossfireActualState, out Secured<PossibleSlaveInfoListStruct, Value_PossibleSlaveInfoListStruct> currentPossibleSlaveInfoList) : base(cousin, out usability)
        {
            // Each property is built from the matching property of cousin, and the holders are
            // handed back through the out parameters.
            this.SelectedSlaveInfoList  = new SelectedSlaveInfoWriteableProperty(cousin.SelectedSlaveInfoList, out currentSelectedSlaveInfoList, out defaultSelectedSlaveInfoList);
            this.CrossfireDesiredState = new BooleanWriteableProperty(cousin.CrossfireDesiredState,out currentCrossfireDesiredState,out  defaultCrossfireDesiredState);
            this.CrossfireActualState  = new BooleanImmutableProperty( cousin.CrossfireActualState ,out  currentCrossfireActualState );
            this.PossibleSlaveInfoList = new PossibleSlaveInfoImmutableProperty(cousin.PossibleSlaveInfoList, out currentPossibleSlaveInfoList);
                                    
            Writeables                 = new IWriteable[2] {SelectedSlaveInfoList, CrossfireDesiredState}; 
            Immutables                 = new IImmutable[2] {CrossfireActualState, PossibleSlaveInfoList};
        } 
        internal ALICrossfire_Feature(ALICrossfire_Feature old) : base(old)
        {
            // Copies each property from old through the single-argument constructors, which return
            // no holders.
            this.SelectedSlaveInfoList  = new SelectedSlaveInfoWriteableProperty(old.SelectedSlaveInfoList);
            this.CrossfireDesiredState = new BooleanWriteableProperty( old.CrossfireDesiredState);
            this.CrossfireActualState  = new BooleanImmutableProperty( old.CrossfireActualState );
            this.PossibleSlaveInfoList = new PossibleSlaveInfoImmutableProperty(old.PossibleSlaveInfoList);

            // The registration order matches the other two constructors.
            Writeables                 = new IWriteable[2] { SelectedSlaveInfoList, CrossfireDesiredState };
            Immutables                 = new IImmutable[2] { CrossfireActualState, PossibleSlaveInfoList };
        } 
    }
#endregion ALICrossfire Feature

#region Aspect

// Keep in alphabetic order please
/// <summary>
/// MVPU State
/// </summary>
/// <remarks>[synchronized with Driver definition]</remarks>
   
    [Serializable]
    public sealed class SALICrossfire : SAspect
    {
    #pragma warning disable 1591
    /// <summary>
    /// Passed to the base constructor as the aspect's name.
    /// </summary>
    public static readonly string AspectName = "ALICrossfire";   
    /// <summary>
    /// Apart from MVPUSTATE_OK, which is zero, these values are distinct single-bit masks, so
    /// several can be combined with | and tested with &amp;.
    /// </summary>
    public static readonly long MVPUSTATE_OK = 0x00000000;                           //! OK
    public static readonly long MVPUSTATE_NOINTERCONNECT = 0x00000001;                   //! Halved memory/pipes because no interconnect
    public static readonly long MVPUSTATE_DOWNGRADEPIPES = 0x00000002;                   //! Halved memory/pipes for noisy card
    public static readonly long MVPUSTATE_DOWNGRADEMEM = 0x00000004;                     //! Halved memory/pipes for small memory card
    public static readonly long MVPUSTATE_3DACTIVE = 0x00000010;                     //! 3d is active
    public static readonly long MVPUSTATE_NODISPLAYCONNECT = 0x00000040;                 //! no display is connected to the card
    public static readonly long MVPUSTATE_NOPRIMARYVIEW = 0x00000080;                    //! Current adapter does not drive the primary view
    public static readonly long MVPUSTATE_MEMISDOWNGRADED = 0x00010000;
    public static readonly long MVPUSTATE_PIPESDOWNGRADED = 0x00020000;
    /// <summary>
    /// Declared as long, so this value is positive rather than a negative int.
    /// </summary>
    public static readonly long MVPUSTATE_ERRORGETTINGSTATUS = 0x80000000;                 // cannot be read
    public static readonly long MVPUSTATE_DOWNGRADEVISMEM = 0x00000100;                    //! Visible memory halved
    public static readonly long MVPUSTATE_LESSTHAN8LANE_MASTER = 0x00000200;                       //! Lane number between 4 and 8 
    public static readonly long MVPUSTATE_LESSTHAN8LANE_SLAVE = 0x00000400;                  //! Lane number between 4 and 8
    public static readonly long MVPUSTATE_PEERTOPEERFAILED = 0x00000800;                      //! Peer to Peer test failed so fall back to copies
    public static readonly long MVPUSTATE_VISMEMISDOWNGRADED = 0x00080000;
    public static readonly long MVPUSTATE_INVALIDINTERCONNECTION = 0x00100000;
    public static readonly long CIMVPUSTATE_DOWNGRADEMEMBANKS     = 0x00400000;           /// < Color banks adjust for no interconnect dynamically
    public static readonly long CIMVPUSTATE_MEMBANKSDOWNGRADED    = 0x00800000;           /// < Color banks adjust for no interconnect
    public static readonly long CIMVPUSTATE_DUALDISPLAYSALLOWED = 0x01000000;
    #pragma warning restore 1591

#region properties
// Keep in alphabetic order please

        private   readonly Secured<int,Value_int>    MasterAdapterIndex_;        public int           MasterAdapterIndex              { get { return MasterAdapterIndex_  .Value.Value; } } 
        #pragma warning disable 1591
        /// <summary>
        /// The aspect's only feature, which is also placed in Features.
        /// </summary>
        public    readonly ALICrossfire_Feature      ALICrossfire;
        #pragma warning restore 1591
#endregion

        /// <summary>
        /// The base constructor runs first and assigns hasChanges and hasUpdated, which the feature
        /// then uses. nulldriver is only forwarded to the base.
        /// </summary>
        public SALICrossfire(
            IAspect                                         iAspect                     , out Secured<Usability, Value_Usability>        usabilityAspect,
            out Tracking hasChanges, out Tracking           hasUpdated                  ,
            ProfileControllingOptions               profileOptions              ,
            bool nulldriver,
            out Secured <Usability, Value_Usability>         usabilityALICrossfire       , out Secured<SlaveInfoStruct, Value_SlaveInfoStruct>  currentSelectedSlaveInfoList, out Secured<SlaveInfoStruct, Value_SlaveInfoStruct>  defaultSelectedSlaveInfoList,
            out Secured<bool, Value_bool> currentCrossfireDesiredState, out Secured<bool, Value_bool> defaultCrossfireDesiredState, out Secured<bool, Value_bool>  currentCrossfireActualState , out Secured<PossibleSlaveInfoListStruct, Value_PossibleSlaveInfoListStruct>  currentPossibleSlaveInfoList,
            out Secured<int, Value_int> currentMasterAdapterIndex   
            ) : base( AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, nulldriver)        
            {   
                this.ALICrossfire				 =                  new ALICrossfire_Feature(hasChanges, hasUpdated, out usabilityALICrossfire, out currentSelectedSlaveInfoList, out defaultSelectedSlaveInfoList, out currentCrossfireDesiredState, out defaultCrossfireDesiredState, out currentCrossfireActualState, out currentPossibleSlaveInfoList);
                Features                         = new Feature[1] { this.ALICrossfire };
                // The same new holder is assigned both to the field read by MasterAdapterIndex and
                // to the out parameter.
                MasterAdapterIndex_				 = currentMasterAdapterIndex		                    = new Secured<int, Value_int>();
                
            }
            public SALICrossfire(
            IAspect                                         iAspect                     , out Secured<Usability, Value_Usability>        usabilityAspect,
            out Tracking hasChanges, out Tracking           hasUpdated                  ,
            ProfileControllingOptions               profileOptions              ,
            out Secured <Usability, Value_Usability>         usabilityALICrossfire       , out Secured<SlaveInfoStruct, Value_SlaveInfoStruct>  currentSelectedSlaveInfoList, out Secured<SlaveInfoStruct, Value_SlaveInfoStruct>  defaultSelectedSlaveInfoList,
            out Secured<bool, Value_bool> currentCrossfireDesiredState, out Secured<bool, Value_bool> defaultCrossfireDesiredState, out Secured<bool, Value_bool>  currentCrossfireActualState , out Secured<PossibleSlaveInfoListStruct, Value_PossibleSlaveInfoListStruct>  currentPossibleSlaveInfoList,
            out Secured<int, Value_int> currentMasterAdapterIndex   ,
            SALICrossfire cousin) : base( AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, cousin)        
            {
                // The feature is built from the cousin's feature, so its holders come from the
                // cousin's properties.
                this.ALICrossfire                   = new ALICrossfire_Feature(cousin.ALICrossfire, out usabilityALICrossfire , out currentSelectedSlaveInfoList , out defaultSelectedSlaveInfoList, out currentCrossfireDesiredState, out defaultCrossfireDesiredState, out currentCrossfireActualState, out currentPossibleSlaveInfoList);
                Features                            = new Feature[1] { this.ALICrossfire };
                // Unlike the other two constructors, this one takes the cousin's existing holder
                // instead of creating a new one, and passes it out as well.
                MasterAdapterIndex_                 = currentMasterAdapterIndex       = cousin.MasterAdapterIndex_;
            }

            public SALICrossfire(SALICrossfire old) : base(old)
            {
                this.ALICrossfire                   = new ALICrossfire_Feature(old.ALICrossfire);
               
                MasterAdapterIndex_                = new Secured<int,Value_int>();
                
                Features                            = new Feature[1] { this.ALICrossfire };
                MasterAdapterIndex_.SetValue(old.MasterAdapterIndex_.Value.Value);
            }
    }
#endregion Aspect
}
