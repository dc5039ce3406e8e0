using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Shared
{
    /// <summary>
    /// TV Info Format is a class that is used to report TV signal Format Range characteristics.
    /// </summary>
    [Serializable]
    public sealed class TVInfoFormat
    {
        /// <summary>
        /// Raw range value with no bounds check; zero after the default constructor or a failed
        /// parse.
        /// </summary>
        private int _SupportedSignalFormatRange;
        /// <remarks>An int value that specifies the TV Signal Format Range.</remarks>
        public int SupportedSignalFormatRange
        {
            get { return _SupportedSignalFormatRange; }
            set { _SupportedSignalFormatRange = value; }
        }
        /// <summary>
        /// Initializes a new instance of the newly created TV Info Format object.
        /// </summary>
        public TVInfoFormat()
        {
           // Zero is also what TryParse leaves when no "SupportedSignalFormatRange" line is found.
           _SupportedSignalFormatRange = 0;
        }
        /// <summary>
        /// Initializes a new instance of the newly created TV Info Format object
        /// initialising its properties with the given values.
        /// </summary>
        /// <param name="iSignalFormatRange_">SupportedSignalFormatRange</param>
        public TVInfoFormat( int iSignalFormatRange_)
        {
            _SupportedSignalFormatRange = iSignalFormatRange_;
        }
        /// <summary>
        /// Initializes a new instance of the newly created TV Info Format object from another
        /// TV Info Format object, copying its current properties.
        /// </summary>
        /// <param name="tvInfoFormat_">The TV Info Format source.</param>
        public TVInfoFormat( TVInfoFormat tvInfoFormat_ )
        {
            // Throws NullReferenceException when the source is null; no null check is made.
            _SupportedSignalFormatRange = tvInfoFormat_._SupportedSignalFormatRange;
        }
        /// <summary>
        /// Clones the specified TV Information format.
        /// </summary>
        /// <param name="tvInfoFormat_">The TV Information Format.</param>
        public void CloneInfo( TVInfoFormat tvInfoFormat_ )
        {
            // Copies the value into this instance rather than replacing the reference, so holders
            // of this object see the change.
            _SupportedSignalFormatRange = tvInfoFormat_._SupportedSignalFormatRange;
        }
        /// <summary>
        /// Determines whether the specified object equals this TV Info Format.
        /// </summary>
        /// <param name="obj_">The object to compare.</param>
        /// <returns></returns>
        public override bool Equals( object obj_ )
        {
            // The exact type is compared rather than using "is", so only a TVInfoFormat can be
            // equal.
            if ( obj_ == null || obj_.GetType() != typeof(TVInfoFormat) )
            {
                return false;
            }
            TVInfoFormat tvinfo = (TVInfoFormat)obj_;
            return _SupportedSignalFormatRange == tvinfo.SupportedSignalFormatRange;
        }
        /// <summary>
        /// Gets the hash code.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            return _SupportedSignalFormatRange;
        }
        /// <summary>
        /// Overridden. Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            return "SupportedSignalFormatRange = " + _SupportedSignalFormatRange.ToString();
        }
        /// <summary>
        /// Converts the string representation of a TV Info Format to its TV Info Format equivalent.
        /// </summary>
        /// <param name="s_">A string specifying one SupportedSignalFormatRange </param>
        /// <param name="result_">When this method returns, contains the TV Info Format equivalent to the TV Info Format specified by s.</param>
        /// <returns>true if s_ was converted successfully, otherwise, false.</returns>
        static public bool TryParse( string s_, out TVInfoFormat result_ )
        {
            // initialise default
            result_ = new TVInfoFormat();
            // Any exception, including a null s_ or a non-numeric value, turns into a false return
            // instead of propagating.
            try
            {
                // Splits on '\n' only, so a "\r\n" input leaves '\r' on each value; int.Parse
                // tolerates the trailing whitespace.
                string[] lines = s_.Split( '\n' );
                foreach ( string line in lines )
                {
                    string[] settings = line.Split( '=' );
                    // Lines without exactly one '=' are ignored, so "a=b=c" is skipped rather than
                    // rejected.
                    if ( settings.Length == 2 )
                    {
                        // Spaces around the key are ignored. Unknown keys are
                        // ignored, so the empty string parses as success with a zero range.
                        switch ( settings[0].Trim() )
                        {
                            case "SupportedSignalFormatRange":
                                result_.SupportedSignalFormatRange = int.Parse( settings[1] );
                                break;
                        }
                    }
                }
                // A repeated key leaves the last value parsed, e.g.
                // "SupportedSignalFormatRange=3\nSupportedSignalFormatRange=5" gives 5.
                return true;
            }
            catch {}
            // result_ may already hold values parsed before the failing line.
            return false;
        }
        public static bool operator ==(TVInfoFormat ti1_, TVInfoFormat ti2_)
        {
            // Two null operands are equal; a single null operand yields false.
            return ReferenceEquals(ti1_, null) ? ReferenceEquals(ti2_, null) : ti1_.Equals(ti2_);
        }
        public static bool operator !=(TVInfoFormat ti1_, TVInfoFormat ti2_)
        {
            return !(ti1_ == ti2_);
        }
    }

    /// <summary>
    /// Wraps a TVInfoFormat and raises a shared dirty flag whenever a new value is assigned.
    /// </summary>
    [Serializable]
    public sealed class _TVInfoFormat_
        : _value_
    {
        private TVInfoFormat _W;

        public _TVInfoFormat_( _boolean_ dirty_ )
            : base( dirty_ )
        {
            // Checks the base-class dirty member after base(dirty_) has stored it, so a null
            // dirty_ is reported and thrown.
            if (dirty == null)
            {
                Services.ReportNullArgumentAndThrowException("dirty");
            }
            _W = new TVInfoFormat();
        }
        public _TVInfoFormat_()
            : base((_boolean_)null)
        {
            _W = new TVInfoFormat();
        }
        public _TVInfoFormat_(_TVInfoFormat_ old_)
            : base(old_)
        {
             // Gets its own copy of the value, so later edits to old_ do not leak into this
             // wrapper.
             _W = new TVInfoFormat(old_.W);
        }

        public TVInfoFormat W
        {
            get
            {
                return _W;
            }
            set
            {
                // The wrapped instance is kept and overwritten in place, so references handed out
                // by the getter stay live.
                _W.CloneInfo(value);
                // The parameterless constructor passes a null flag, so marking dirty is skipped
                // for such wrappers.
                if (dirty != null) dirty.W = true;
            }
        }

        public override sealed string ToString()
        {
            return W.ToString();
        }

        static public bool TryParse(string s_, out TVInfoFormat result_)
        {
            return TVInfoFormat.TryParse(s_, out result_);
        }
    }
    /// <summary>
    /// A TV Info Format is a class used to report the information of the essentials features of TV, supported properties.
    /// </summary>
    [Serializable]
    public abstract class SPropertySetting_TVInfoFormat
        : SProperty
    {
        /// <summary>
        /// Current and Default report into HasUpdated, while Requested reports into HasChanges.
        /// </summary>
        private _TVInfoFormat_ _Current;
        private _TVInfoFormat_ _Default;
        private TVInfoFormat _Client;
        private _TVInfoFormat_ _Requested;
 
        /// <summary>
        /// Hands the Current and Default wrappers out to the caller, which fills them; Requested
        /// and Client stay private.
        /// </summary>
        protected SPropertySetting_TVInfoFormat( out _TVInfoFormat_ current_, out _TVInfoFormat_ default_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
            : base( name_, hasChanges_, hasUpdated_ )
        {
            _Current = new _TVInfoFormat_( HasUpdated );
            current_ = _Current;
            _Default = new _TVInfoFormat_( HasUpdated );
            default_ = _Default;
            _Requested = new _TVInfoFormat_( HasChanges );
            _Client = new TVInfoFormat();
        }

        protected SPropertySetting_TVInfoFormat( out _TVInfoFormat_ current_, out _TVInfoFormat_ default_, SPropertySetting_TVInfoFormat cousin_ )
            : base( cousin_, true )
        {
            // Shares the cousin's wrappers, so a change made through either object is seen by
            // both; only Client is new.
            _Current = cousin_._Current;
            current_ = _Current;
            _Default = cousin_._Default;
            default_ = _Default;
            _Requested = cousin_._Requested;
            _Client = new TVInfoFormat();
        }

        protected SPropertySetting_TVInfoFormat( SPropertySetting_TVInfoFormat old_ )
            : base( old_, false)
        {
            // Deep copies, giving a snapshot independent of old_; Client starts empty rather than
            // copied.
            _Current = new _TVInfoFormat_( old_._Current );
            _Default = new _TVInfoFormat_( old_._Default );
            _Requested = new _TVInfoFormat_( old_._Requested );
            _Client = new TVInfoFormat();
        }

        /// <summary>
        /// Accepts every value, so Client and Requested take any input, null included, which then
        /// throws in CloneInfo.
        /// </summary>
        bool Validate(TVInfoFormat Source)
        {
            return true;
        }

        public virtual TVInfoFormat Current { get { return _Current.W; } }
        public virtual TVInfoFormat Default { get { return _Default.W; } }
        public virtual TVInfoFormat Client
        {
            get { return _Client; }
            set
            {
                if (Validate(value))
                {
                    // Copied in place; Client is not tied to any dirty flag.
                    _Client.CloneInfo(value);
                }
            }
        }
        public virtual TVInfoFormat Requested
        {
            get { return _Requested.W; }
            set
            {
                if (Validate(value))
                {
                    _Requested.W = value;
                }
            }
        }

        /// <summary>
        /// True while a requested value has not yet reached Current.
        /// </summary>
        public override bool UnApplied()
        {
            return Current != Requested;
        }
        public override bool AtDefault()
        {
            // True when Requested equals Default.
            return Default == Requested;
        }

        public override string CurrentValue{ get{return Current.ToString(); }}
        public override string DefaultValue{ get{return Default.ToString(); }}
        public override string ClientValue{ get{return Client.ToString(); }}
        public sealed override string RequestedValue
        {
            // Formats as "SupportedSignalFormatRange = n", with spaces, which TryParse
            // accepts.
            get { return _Requested.ToString(); }
            set
            {
                TVInfoFormat temp;
                // A string that fails to parse leaves Requested unchanged, with no error reported.
                if (_TVInfoFormat_.TryParse(value, out temp))
                {
                    Requested = temp;
                }
            }
        }

        public override string Value
        {
            // Requested text again, so Value and RequestedValue read and write the same state.
            get { return RequestedValue.ToString(); }
            set
            {
                TVInfoFormat temp;
                if (_TVInfoFormat_.TryParse(value, out temp))
                {
                    Requested = temp;
                }
            }
        }

    }
    #region // SPropertySetting_TVInfoFormat concrete classes

/// <summary>
/// Typed Property TV Information Format class
/// </summary>
    [Serializable]
    public sealed class STVInfoFormat_Control
        : SPropertySetting_TVInfoFormat
    {
        /// <summary>
        /// Every constructor forwards to the matching base constructor and adds no state.
        /// </summary>
        internal STVInfoFormat_Control( out _TVInfoFormat_ current_, out _TVInfoFormat_ default_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_ )
            : base( out current_, out default_, hasChanges_, hasUpdated_, name_)
        {
        }

        internal STVInfoFormat_Control( out _TVInfoFormat_ current_, out _TVInfoFormat_ default_, STVInfoFormat_Control cousin_ )
            : base( out current_, out default_, cousin_)
        {
        }

        internal STVInfoFormat_Control(STVInfoFormat_Control old_)
            : base(old_)
        {
        }
    }
    #endregion // SPropertySetting_TVInfoFormat concrete classes
}
