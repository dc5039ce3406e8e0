/*
 * Typed bases for settings that each hold four values. Current and Default can be written only by
 * the subclass, through the wrappers its constructor hands out. Requested is set by callers
 * directly or as text, and Client is a local value with no flag. Current and Default are bound to
 * HasUpdated and Requested to HasChanges, so any real change marks the matching flag. UnApplied
 * and AtDefault compare Requested against Current and Default, and every text setter parses, runs
 * the Validate hook, and silently keeps the old value on failure. The five classes differ only in
 * value type and parser.
 */
using System;
namespace VELVIVEX.CLI.Foundation 
{ [System.Serializable]
  public abstract class SPropertySetting_bool : SProperty
  {
    /// <summary>
    /// Bound to HasUpdated by the first constructor, shared with a cousin, or an unbound copy in a
    /// snapshot.
    /// </summary>
    private _bool_ _Current;
    public bool Current { get { return _Current.W; } }
    private _bool_ _Default;
    public bool Default { get { return _Default.W; } }
    /// <summary>
    /// Created fresh for every instance, a cousin included, and never tied to a flag, so setting
    /// Client marks nothing as changed.
    /// </summary>
    private _bool_ _Client = new _bool_();
    public bool Client
    { get { return _Client.W; }
      // A value that Validate rejects is dropped without any error.
      set { if( Validate( value ) ) _Client.W = value; }
    }
    /// <summary>
    /// Tied to HasChanges. For example, moving Requested from false to true sets HasChanges.W,
    /// while writing the same value again leaves it alone.
    /// </summary>
    private _bool_ _Requested;
    public bool Requested
    { get { return _Requested.W; }
      set { if( Validate( value ) ) _Requested.W = value; }
    }
    /// <summary>
    /// Hands the Current and Default wrappers back to the subclass. This is the only way to write
    /// them, since their public properties have getters only.
    /// </summary>
    protected SPropertySetting_bool( out _bool_ current_, out _bool_ default_, _boolean_ HasChanges, _boolean_ HasUpdated, string name )
      : base( name, HasChanges, HasUpdated )
    { _Current = new _bool_( HasUpdated );
      current_ = _Current;
      _Default = new _bool_( HasUpdated );
      default_ = _Default;
      _Requested = new _bool_( HasChanges );
    }
    /// <summary>
    /// Reuses the cousin's Current, Default and Requested wrappers, so both objects read and write
    /// the same values and flags.
    /// </summary>
    protected SPropertySetting_bool( out _bool_ current_, out _bool_ default_, SPropertySetting_bool cousin )
      : base( cousin, true )
    { _Current = cousin._Current;
      current_ = _Current;
      _Default = cousin._Default;
      default_ = _Default;
      _Requested = cousin._Requested;
    }
    /// <summary>
    /// Copies the three values into new unbound wrappers, so later edits to the copy touch neither
    /// the original nor any flag.
    /// </summary>
    protected SPropertySetting_bool( SPropertySetting_bool old )
      : base( old, false )
    { _Current = new _bool_( old._Current );
      _Default = new _bool_( old._Default );
      _Requested = new _bool_( old._Requested );
    }
    /// <summary>
    /// Override to restrict values; the default accepts everything. It guards Client and Requested
    /// but not Current or Default.
    /// </summary>
    protected virtual bool Validate( bool Source )
    { return true;
    }
    public sealed override bool UnApplied()
    {
      // Example: with Current false and Requested true this returns true until the subclass writes
      // true into Current.
      return ( Current == Requested ? false : true );
    }
    public sealed override bool AtDefault()
    {
      return ( Default == Requested ? true : false );
    }
    /// <summary>
    /// The generic text view maps onto the requested value in both directions.
    /// </summary>
    public sealed override string Value
    { get { return RequestedValue; }
      set { RequestedValue = value; }
    }
    public sealed override string CurrentValue
    { get { return _Current.ToString(); }
    }
    public sealed override string DefaultValue
    { get { return _Default.ToString(); }
    }
    public sealed override string ClientValue
    { get { return _Client.ToString(); }
    }
    public sealed override string RequestedValue
    {
      get{ return _Requested.ToString(); }
      // Parsing ignores case, so "TRUE" sets Requested to true. Input such as "yes" or null fails
      // to parse and leaves Requested unchanged.
      set
      { bool tmp;
        if( _bool_.TryParse( value, out tmp ) )
          Requested = tmp;
      }
    }
	}
  [System.Serializable]
  public abstract class SPropertySetting_byte : SProperty
  {
    private _byte_ _Current;
    public byte Current { get { return _Current.W; } }
    private _byte_ _Default;
    public byte Default { get { return _Default.W; } }
    private _byte_ _Client = new _byte_();
    public byte Client
    { get { return _Client.W; }
      // For example, if a subclass's Validate rejects 0, assigning 0 here is a silent no-op.
      set { if( Validate( value ) ) _Client.W = value; }
    }
    private _byte_ _Requested;
    public byte Requested
    { get { return _Requested.W; }
      set { if( Validate( value ) ) _Requested.W = value; }
    }
    protected SPropertySetting_byte( out _byte_ current_, out _byte_ default_, _boolean_ HasChanges, _boolean_ HasUpdated, string name )
      : base( name, HasChanges, HasUpdated )
    { _Current = new _byte_( HasUpdated );
      current_ = _Current;
      _Default = new _byte_( HasUpdated );
      default_ = _Default;
      _Requested = new _byte_( HasChanges );
    }
    protected SPropertySetting_byte( out _byte_ current_, out _byte_ default_, SPropertySetting_byte cousin )
      : base( cousin, true )
    { _Current = cousin._Current;
      current_ = _Current;
      _Default = cousin._Default;
      default_ = _Default;
      // The cousin shares every wrapper except Client.
      _Requested = cousin._Requested;
    }
    protected SPropertySetting_byte( SPropertySetting_byte old )
      : base( old, false )
    { _Current = new _byte_( old._Current );
      _Default = new _byte_( old._Default );
      _Requested = new _byte_( old._Requested );
    }
    protected virtual bool Validate( byte Source )
    { return true;
    }
    public sealed override bool UnApplied()
    {
      // Compares raw bytes: Current 10 and Requested 10 count as applied.
      return ( Current == Requested ? false : true );
    }
    public sealed override bool AtDefault()
    {
      return ( Default == Requested ? true : false );
    }
    public sealed override string Value
    { get { return RequestedValue; }
      set { RequestedValue = value; }
    }
    public sealed override string CurrentValue
    { get { return _Current.ToString(); }
    }
    public sealed override string DefaultValue
    { get { return _Default.ToString(); }
    }
    public sealed override string ClientValue
    { get { return _Client.ToString(); }
    }
    public sealed override string RequestedValue
    {
      get{ return _Requested.ToString(); }
      set
      { byte tmp;
        // byte.Parse rejects text outside 0 to 255, so "300" or "-1" leaves Requested unchanged.
        if( _byte_.TryParse( value, out tmp ) )
          Requested = tmp;
      }
    }
	}
  [System.Serializable]
  public abstract class SPropertySetting_char : SProperty
  {
    private _char_ _Current;
    public char Current { get { return _Current.W; } }
    private _char_ _Default;
    public char Default { get { return _Default.W; } }
    private _char_ _Client = new _char_();
    public char Client
    { get { return _Client.W; }
      set { if( Validate( value ) ) _Client.W = value; }
    }
    private _char_ _Requested;
    public char Requested
    { get { return _Requested.W; }
      set { if( Validate( value ) ) _Requested.W = value; }
    }
    protected SPropertySetting_char( out _char_ current_, out _char_ default_, _boolean_ HasChanges, _boolean_ HasUpdated, string name )
      : base( name, HasChanges, HasUpdated )
    { _Current = new _char_( HasUpdated );
      current_ = _Current;
      _Default = new _char_( HasUpdated );
      default_ = _Default;
      _Requested = new _char_( HasChanges );
    }
    protected SPropertySetting_char( out _char_ current_, out _char_ default_, SPropertySetting_char cousin )
      : base( cousin, true )
    { _Current = cousin._Current;
      current_ = _Current;
      _Default = cousin._Default;
      default_ = _Default;
      _Requested = cousin._Requested;
    }
    protected SPropertySetting_char( SPropertySetting_char old )
      : base( old, false )
    { _Current = new _char_( old._Current );
      _Default = new _char_( old._Default );
      _Requested = new _char_( old._Requested );
    }
    protected virtual bool Validate( char Source )
    { return true;
    }
    public sealed override bool UnApplied()
    {
      return ( Current == Requested ? false : true );
    }
    public sealed override bool AtDefault()
    {
      return ( Default == Requested ? true : false );
    }
    public sealed override string Value
    { get { return RequestedValue; }
      set { RequestedValue = value; }
    }
    public sealed override string CurrentValue
    { get { return _Current.ToString(); }
    }
    public sealed override string DefaultValue
    { get { return _Default.ToString(); }
    }
    public sealed override string ClientValue
    { get { return _Client.ToString(); }
    }
    public sealed override string RequestedValue
    {
      get{ return _Requested.ToString(); }
      set
      { char tmp;
        // Only a one-character string parses. "x" becomes 'x', while "xy" or an empty string is
        // ignored.
        if( _char_.TryParse( value, out tmp ) )
          Requested = tmp;
      }
    }
	}
  [System.Serializable]
  public abstract class SPropertySetting_double : SProperty
  {
    private _double_ _Current;
    public double Current { get { return _Current.W; } }
    private _double_ _Default;
    public double Default { get { return _Default.W; } }
    private _double_ _Client = new _double_();
    public double Client
    { get { return _Client.W; }
      set { if( Validate( value ) ) _Client.W = value; }
    }
    private _double_ _Requested;
    public double Requested
    { get { return _Requested.W; }
      set { if( Validate( value ) ) _Requested.W = value; }
    }
    protected SPropertySetting_double( out _double_ current_, out _double_ default_, _boolean_ HasChanges, _boolean_ HasUpdated, string name )
      : base( name, HasChanges, HasUpdated )
    { _Current = new _double_( HasUpdated );
      current_ = _Current;
      _Default = new _double_( HasUpdated );
      default_ = _Default;
      _Requested = new _double_( HasChanges );
    }
    protected SPropertySetting_double( out _double_ current_, out _double_ default_, SPropertySetting_double cousin )
      : base( cousin, true )
    { _Current = cousin._Current;
      current_ = _Current;
      _Default = cousin._Default;
      default_ = _Default;
      _Requested = cousin._Requested;
    }
    protected SPropertySetting_double( SPropertySetting_double old )
      : base( old, false )
    { _Current = new _double_( old._Current );
      _Default = new _double_( old._Default );
      _Requested = new _double_( old._Requested );
    }
    protected virtual bool Validate( double Source )
    { return true;
    }
    public sealed override bool UnApplied()
    {
      // NaN never equals itself, so a requested NaN always counts as unapplied, and AtDefault
      // never reports it as the default.
      return ( Current == Requested ? false : true );
    }
    public sealed override bool AtDefault()
    {
      return ( Default == Requested ? true : false );
    }
    public sealed override string Value
    { get { return RequestedValue; }
      set { RequestedValue = value; }
    }
    public sealed override string CurrentValue
    { get { return _Current.ToString(); }
    }
    public sealed override string DefaultValue
    { get { return _Default.ToString(); }
    }
    public sealed override string ClientValue
    { get { return _Client.ToString(); }
    }
    public sealed override string RequestedValue
    {
      get{ return _Requested.ToString(); }
      set
      { double tmp;
        // double.Parse follows the current culture's number format, so whether "1.5" or "1,5" is
        // accepted depends on that culture.
        if( _double_.TryParse( value, out tmp ) )
          Requested = tmp;
      }
    }
	}
  [System.Serializable]
  public abstract class SPropertySetting_float : SProperty
  {
    private _float_ _Current;
    public float Current { get { return _Current.W; } }
    private _float_ _Default;
    public float Default { get { return _Default.W; } }
    private _float_ _Client = new _float_();
    public float Client
    { get { return _Client.W; }
      set { if( Validate( value ) ) _Client.W = value; }
    }
    private _float_ _Requested;
    public float Requested
    { get { return _Requested.W; }
      set { if( Validate( value ) ) _Requested.W = value; }
    }
    protected SPropertySetting_float( out _float_ current_, out _float_ default_, _boolean_ HasChanges, _boolean_ HasUpdated, string name )
      : base( name, HasChanges, HasUpdated )
    { _Current = new _float_( HasUpdated );
      current_ = _Current;
      _Default = new _float_( HasUpdated );
      default_ = _Default;
      _Requested = new _float_( HasChanges );
    }
    protected SPropertySetting_float( out _float_ current_, out _float_ default_, SPropertySetting_float cousin )
      : base( cousin, true )
    { _Current = cousin._Current;
      current_ = _Current;
      _Default = cousin._Default;
      default_ = _Default;
      _Requested = cousin._Requested;
    }
    protected SPropertySetting_float( SPropertySetting_float old )
      : base( old, false )
    { _Current = new _float_( old._Current );
      _Default = new _float_( old._Default );
      _Requested = new _float_( old._Requested );
    }
    protected virtual bool Validate( float Source )
    { return true;
    }
    public sealed override bool UnApplied()
    {
      // This is exact float equality, so values differing only in the last bit still count as
      // unapplied, and NaN always does.
      return ( Current == Requested ? false : true );
    }
    public sealed override bool AtDefault()
    {
      return ( Default == Requested ? true : false );
    }
    public sealed override string Value
    { get { return RequestedValue; }
      set { RequestedValue = value; }
    }
    public sealed override string CurrentValue
    { get { return _Current.ToString(); }
    }
    public sealed override string DefaultValue
    { get { return _Default.ToString(); }
    }
    public sealed override string ClientValue
    { get { return _Client.ToString(); }
    }
    public sealed override string RequestedValue
    {
      get{ return _Requested.ToString(); }
      set
      { float tmp;
        // Culture-dependent parsing, as in the double class; text that fails to parse is ignored.
        if( _float_.TryParse( value, out tmp ) )
          Requested = tmp;
      }
    }
	}
} // VELVIVEX.CLI.Foundation
