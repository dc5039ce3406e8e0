/*
 * Typed value wrappers for bool, numbers, char, string and two enable/disable enums, plus
 * _boolean_, a reference-type holder that lets many wrappers share one flag. Each wrapper can be
 * bound to a non-null flag, left unbound, or copied from another wrapper's value without its flag.
 * Writing W stores the value and sets the flag to true only when the value actually differs;
 * nothing here ever resets a flag. Each static TryParse converts text, catches any exception and
 * returns false, leaving result at a fixed value for that type.
 */
using System;
using VELVIVEX.LOG.Foundation;
namespace VELVIVEX.CLI.Foundation { [System.Serializable]
  public sealed class _boolean_
  { public bool W;
  }
  [System.Serializable]
  public sealed class _bool_ : _value_
  { private bool _W;
    /// <summary>
    /// A bound wrapper needs its flag, and a null flag is reported through Services rather than
    /// accepted.
    /// </summary>
    public _bool_( _boolean_ dirty ) : base(dirty)
    { if( dirty == null ) Services.ReportNullArgumentAndThrowException( "dirty" );
    }
    public _bool_() : base( ( _boolean_ ) null )
    { }
    /// <summary>
    /// Copies only the value; the source's flag is not carried over.
    /// </summary>
    public _bool_( _bool_ old ) : base(old)
    { if( old != null ) _W = old._W;
    }
    public bool W
    { get{ return _W; }
      // Example: writing true over false sets dirty.W, while writing false over false does
      // nothing.
      set
        { if( _W != value )
          { _W = value;
            if( dirty != null ) dirty.W = true;
    }	}	}
    public sealed override string ToString()
    {	return W.ToString();
    }
    public static bool TryParse( string s, out bool result )
    {	result = false;
      try
      { bool T = 0 == string.Compare( bool.TrueString, s, true );
        bool F = 0 == string.Compare( bool.FalseString, s, true );
        if( T || F )
        {	result = T || !F;
	        return true;
      }	}
      catch{} // swallow, not an error
      return false;
  }	}
  [System.Serializable]
  public sealed class _byte_ : _value_
  { private byte _W;
    public _byte_( _boolean_ dirty ) : base( dirty )
    { if( dirty == null ) Services.ReportNullArgumentAndThrowException( "dirty" );
    }
    public _byte_() : base( ( _boolean_ ) null )
    { }
    public _byte_( _byte_ old ) : base(old)
    { if( old != null ) _W = old._W;
    }
    public byte W
    { get{ return _W; }
      set
        { if( _W != value )
          { _W = value;
            if( dirty != null ) dirty.W = true;
    }	}	}
    public sealed override string ToString()
    {	return W.ToString();
    }
    public static bool TryParse( string s, out byte result )
    {	result = 0;
      try
      {	result = byte.Parse( s );
	      return true;
      }
      catch{} // swallow, not an error
      return false;
  }	}
  [System.Serializable]
  public sealed class _char_ : _value_
  { private char _W;
    public _char_( _boolean_ dirty ) : base( dirty )
    { if( dirty == null ) Services.ReportNullArgumentAndThrowException( "dirty" );
    }
    public _char_() : base( ( _boolean_ ) null )
    { }
    public _char_( _char_ old ) : base(old)
    { if( old != null ) _W = old._W;
    }
    public char W
    { get{ return _W; }
      set
        { if( _W != value )
          { _W = value;
            if( dirty != null ) dirty.W = true;
    }	}	}
    public sealed override string ToString()
    {	return W.ToString();
    }
    public static bool TryParse( string s, out char result )
    {	result = '\0';
      try
      {	result = char.Parse( s );
	      return true;
      }
      catch{} // swallow, not an error
      return false;
  }	}
  [System.Serializable]
  public sealed class _double_ : _value_
  { private double _W;
    public _double_( _boolean_ dirty ) : base( dirty )
    { if( dirty == null ) Services.ReportNullArgumentAndThrowException( "dirty" );
    }
    public _double_() : base( ( _boolean_ ) null )
    { }
    public _double_( _double_ old ) : base(old)
    { if( old != null ) _W = old._W;
    }
    public double W
    { get{ return _W; }
      // NaN != NaN holds, so writing NaN flags dirty even when NaN is already stored.
      set
        { if( _W != value )
          { _W = value;
            if( dirty != null ) dirty.W = true;
	    }	}	}
    public sealed override string ToString()
    {	return W.ToString();
    }
    public static bool TryParse( string s, out double result )
    {	result = double.MinValue;
      try
      {	result = double.Parse( s );
	      return true;
      }
      catch{} // swallow, not an error
      return false;
  }	}
  [System.Serializable]
  public sealed class _float_ : _value_
  { private float _W;
    public _float_( _boolean_ dirty ) : base( dirty )
    { if( dirty == null ) Services.ReportNullArgumentAndThrowException( "dirty" );
    }
    public _float_() : base( ( _boolean_ ) null )
    { }
    public _float_( _float_ old ) : base(old)
    { if( old != null ) _W = old._W;
    }
    public float W
    { get{ return _W; }
      set
        { if( _W != value )
          { _W = value;
            if( dirty != null ) dirty.W = true;
	    }	}	}
    public sealed override string ToString()
    {	return W.ToString();
    }
    public static bool TryParse( string s, out float result )
    {	result = float.MinValue;
      try
      {	result = float.Parse( s );
	      return true;
      }
      catch{} // swallow, not an error
      return false;
  }	}
  [System.Serializable]
  public sealed class _int_ : _value_
  { private int _W;
    public _int_( _boolean_ dirty ) : base( dirty )
    { if( dirty == null ) Services.ReportNullArgumentAndThrowException( "dirty" );
    }
    public _int_() : base( ( _boolean_ ) null )
    { }
    public _int_( _int_ old ) : base(old)
    { if( old != null ) _W = old._W;
    }
    public int W
    { get{ return _W; }
      set
        { if( _W != value )
          { _W = value;
            if( dirty != null ) dirty.W = true;
	    }	}	}
    public sealed override string ToString()
    {	return W.ToString();
    }
    public static bool TryParse( string s, out int result )
    {	result = int.MinValue;
      try
      {	result = int.Parse( s );
	      return true;
      }
      catch{} // swallow, not an error
      return false;
  }	}
  [System.Serializable]
  public sealed class _long_ : _value_
  { private long _W;
    public _long_( _boolean_ dirty ) : base( dirty )
    { if( dirty == null ) Services.ReportNullArgumentAndThrowException( "dirty" );
    }
    public _long_() : base( ( _boolean_ ) null )
    { }
    public _long_( _long_ old ) : base(old)
    { if( old != null ) _W = old._W;
    }
    public long W
    { get{ return _W; }
      set
        { if( _W != value )
          { _W = value;
            if( dirty != null ) dirty.W = true;
	    }	}	}
    public sealed override string ToString()
    {	return W.ToString();
    }
    public static bool TryParse( string s, out long result )
    {	result = long.MinValue;
      try
      {	result = long.Parse( s );
	      return true;
      }
      catch{} // swallow, not an error
      return false;
  }	}
  [System.Serializable]
  public sealed class _short_ : _value_
  { private short _W;
    public _short_( _boolean_ dirty ) : base( dirty )
    { if( dirty == null ) Services.ReportNullArgumentAndThrowException( "dirty" );
    }
    public _short_() : base( ( _boolean_ ) null )
    { }
    public _short_( _short_ old ) : base(old)
    { if( old != null ) _W = old._W;
    }
    public short W
    { get{ return _W; }
      set
        { if( _W != value )
          { _W = value;
            if( dirty != null ) dirty.W = true;
	    }	}	}
    public sealed override string ToString()
    {	return W.ToString();
    }
    public static bool TryParse( string s, out short result )
    {	result = short.MinValue;
      try
      {	result = short.Parse( s );
	      return true;
      }
      catch{} // swallow, not an error
      return false;
  }	}
  [System.Serializable]
  public sealed class _string_ : _value_
  { private string _W = string.Empty;
    public _string_( _boolean_ dirty ) : base( dirty )
    { if( dirty == null ) Services.ReportNullArgumentAndThrowException( "dirty" );
    }
    public _string_() : base( ( _boolean_ ) null )
    { }
    public _string_( _string_ old ) : base(old)
    { if( old != null ) _W = old._W;
    }
    public string W
    { get{ return _W; }
      set
        { if( _W != value )
          { _W = value;
            if( dirty != null ) dirty.W = true;
	    }	}	}
    public sealed override string ToString()
    {	return W.ToString();
    }
    public static bool TryParse( string s, out string result )
    {	result = string.Empty;
      try
      {	if( s != null )
        { result = s;
	        return true;
      }	}
      catch{} // swallow, not an error
      return false;
  }	}
  [System.Serializable]
  public sealed class _DE_ : _value_
  { private DE _W;
    public _DE_( _boolean_ dirty ) : base( dirty )
    { if( dirty == null ) Services.ReportNullArgumentAndThrowException( "dirty" );
    }
    public _DE_() : base( ( _boolean_ ) null )
    { }
    public _DE_( _DE_ old ) : base( old )
    { _W = old._W;
    }
    public DE W
    { get{ return _W; }
      set
        { if( _W != value )
          { // legal stuff:
		        // Any other DE value, such as one cast from an integer, is ignored without setting
		        // the flag.
		        if( value == DE.Disable || value == DE.Enable )
		        { _W = value;
              if( dirty != null ) dirty.W = true;
    }	}	}	}
    public sealed override string ToString()
    { return W.ToString();
    }
    public static bool TryParse( string s, out DE result )
    {
      // On failure, result stays at Disable.
      result = DE.Disable;
      try
      { bool fRetVal = false;
        DE de = DE.Disable;
        // trim leading stuff
        int e = s.IndexOf( '=' );
        // Keeps only the text after the first '=', so "mode=enable" becomes "enable" and matches
        // Enable regardless of case. A null s throws on IndexOf and ends as false.
        if( e >= 0 ) s = s.Substring( e + 1 );
        // case insignificant comparison
		    if( 0 == string.Compare( DE.Disable.ToString(), s, true ) )
		    { fRetVal = true;
		      de = DE.Disable;
		    }
		    if( 0 == string.Compare( DE.Enable.ToString(), s, true ) )
		    { fRetVal = true;
		      de = DE.Enable;
		    }
		    if( fRetVal )
		    { result = de;
		      return true;
      }	}
      catch{} // swallow, not an error
      return false;
  }	}
  [System.Serializable]
  public sealed class _ED_ : _value_
  { private ED _W = ED.Disable;
    public _ED_(_boolean_ dirty) : base(dirty)
    { if( dirty == null ) Services.ReportNullArgumentAndThrowException( "dirty" );
    }
    public _ED_()
      : base( ( _boolean_ ) null )
    { }
    public _ED_( _ED_ old ) : base(old)
    { _W = old._W;
    }
    public ED W
    { get{ return _W; }
      set
        { if( _W != value )
          { // legal stuff:
            // Same rule as DE: values other than Disable and Enable are dropped.
            if( value == ED.Disable || value == ED.Enable )
            { _W = value;
              if( dirty != null ) dirty.W = true;
    }	}	}	}
    public sealed override string ToString()
    { return W.ToString();
    }
    public static bool TryParse( string s, out ED result )
    {
      result = ED.Disable;
      try
      { bool fRetVal = false;
        ED de = ED.Disable;
        // trim leading stuff
        int e = s.IndexOf( '=' );
        // Same trimming as DE, so "x=DISABLE" parses as Disable.
        if( e >= 0 ) s = s.Substring( e + 1 );
        // case insignificant comparison
        if( 0 == string.Compare( ED.Disable.ToString(), s, true ) )
        { fRetVal = true;
          de = ED.Disable;
        }
        if( 0 == string.Compare( ED.Enable.ToString(), s, true ) )
        { fRetVal = true;
          de = ED.Enable;
        }
        if( fRetVal )
        { result = de;
          return true;
      }	}
      catch{} // swallow, not an error
      return false;
  }	}
} // VELVIVEX.CLI.Foundation
