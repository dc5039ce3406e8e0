/*
 * Holds four int values of one property. Current and Default have no public setters and are
 * written by the derived class through the wrappers handed back in the out parameters. Client and
 * Requested are set through Validate. The name constructor creates fresh wrappers; the cousin
 * constructor shares the cousin's current, default and requested wrappers; the copy constructor
 * copies them.
 */
using System;
namespace VELVIVEX.CLI.Foundation
{
  /// <summary>
  /// The int member of the SPropertySetting_bool ... _float family: current, default, client and
  /// requested values of one integer property.
  /// </summary>
  [System.Serializable]
  public abstract class SPropertySetting_int : SProperty
  {
    private _int_ _Current;
    public int Current { get { return _Current.W; } }
    private _int_ _Default;
    public int Default { get { return _Default.W; } }
    /// <summary>
    /// Client is created here without a flag and is never taken from a cousin or an old object, so
    /// every instance starts with its own Client.
    /// </summary>
    private _int_ _Client = new _int_();
    public int Client
    { get { return _Client.W; }
      // A value that Validate rejects is dropped without notice; the base Validate accepts every
      // value.
      set { if( Validate( value ) ) _Client.W = value; }
    }
    private _int_ _Requested;
    public int Requested
    { get { return _Requested.W; }
      set { if( Validate( value ) ) _Requested.W = value; }
    }
    /// <summary>
    /// current_ and default_ are the subclass's only handles for writing Current and Default.
    /// </summary>
    protected SPropertySetting_int( out _int_ current_, out _int_ default_, _boolean_ HasChanges, _boolean_ HasUpdated, string name )
      : base( name, HasChanges, HasUpdated )
    { _Current = new _int_( HasUpdated );
      current_ = _Current;
      _Default = new _int_( HasUpdated );
      default_ = _Default;
      _Requested = new _int_( HasChanges );
    }
    protected SPropertySetting_int( out _int_ current_, out _int_ default_, SPropertySetting_int cousin )
      : base( cousin, true )
    { _Current = cousin._Current;
      current_ = _Current;
      _Default = cousin._Default;
      default_ = _Default;
      _Requested = cousin._Requested;
    }
    protected SPropertySetting_int( SPropertySetting_int old )
      : base( old, false )
    { _Current = new _int_( old._Current );
      _Default = new _int_( old._Default );
      _Requested = new _int_( old._Requested );
    }
    protected virtual bool Validate( int Source )
    { return true;
    }
    public sealed override bool UnApplied()
    {
      // Uses exact int equality, so values that differ only by rounding count as unapplied.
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
      { int tmp;
        // Text that does not parse leaves Requested unchanged.
        if( _int_.TryParse( value, out tmp ) )
          Requested = tmp;
      }
    }
	}
} // VELVIVEX.CLI.Foundation
