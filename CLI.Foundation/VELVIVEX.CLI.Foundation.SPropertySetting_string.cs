/*
 * Holds four string values of one property. Current and Default can only be written by the derived
 * class, through the wrappers it receives in the out parameters. Client and Requested are set
 * through Validate. A cousin shares the current, default and requested wrappers; a copy made from
 * an old object gets its own copies of them.
 */
using System;
namespace VELVIVEX.CLI.Foundation
{
  /// <summary>
  /// The string member of the SPropertySetting_bool ... _float family: current, default, client and
  /// requested values of one text property.
  /// </summary>
  [System.Serializable]
  public abstract class SPropertySetting_string : SProperty
  {
    private _string_ _Current;
    public string Current { get { return _Current.W; } }
    private _string_ _Default;
    public string Default { get { return _Default.W; } }
    /// <summary>
    /// Only Client is created without a flag, and neither the cousin nor the copy constructor
    /// carries it over.
    /// </summary>
    private _string_ _Client = new _string_();
    public string Client
    { get { return _Client.W; }
      // A string that Validate rejects, possibly null, is dropped without notice; the base
      // Validate accepts all, null included.
      set { if( Validate( value ) ) _Client.W = value; }
    }
    private _string_ _Requested;
    public string Requested
    { get { return _Requested.W; }
      set { if( Validate( value ) ) _Requested.W = value; }
    }
    /// <summary>
    /// The out parameters hand the subclass write access to Current and Default, which are
    /// read-only to everyone else.
    /// </summary>
    protected SPropertySetting_string( out _string_ current_, out _string_ default_, _boolean_ HasChanges, _boolean_ HasUpdated, string name )
      : base( name, HasChanges, HasUpdated )
    { _Current = new _string_( HasUpdated );
      current_ = _Current;
      _Default = new _string_( HasUpdated );
      default_ = _Default;
      _Requested = new _string_( HasChanges );
    }
    protected SPropertySetting_string( out _string_ current_, out _string_ default_, SPropertySetting_string cousin )
      : base( cousin, true )
    { _Current = cousin._Current;
      current_ = _Current;
      _Default = cousin._Default;
      default_ = _Default;
      _Requested = cousin._Requested;
    }
    protected SPropertySetting_string( SPropertySetting_string old )
      : base( old, false )
    { _Current = new _string_( old._Current );
      _Default = new _string_( old._Default );
      _Requested = new _string_( old._Requested );
    }
    protected virtual bool Validate( string Source )
    { return true;
    }
    public sealed override bool UnApplied()
    {
      // Uses ordinal string equality.
      return ( Current == Requested ? false : true );
    }
    public sealed override bool AtDefault()
    {
      // Equality is ordinal, so "On" and "on" differ from the default.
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
      { string tmp;
        // Text that does not parse leaves Requested unchanged.
        if( _string_.TryParse( value, out tmp ) )
          Requested = tmp;
      }
    }
	}
} // VELVIVEX.CLI.Foundation
