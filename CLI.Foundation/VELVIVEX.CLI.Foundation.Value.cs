/*
 * Common base for value wrappers that report a real change by setting a shared dirty flag, plus
 * the wrapper for a feature's usability record.
 */
using System;
using VELVIVEX.LOG.Foundation;
namespace VELVIVEX.CLI.Foundation { [Serializable]
  public abstract class _value_
  { 
    /// <summary>
    /// Null for unbound wrappers and for every copy, so their writes mark nothing.
    /// </summary>
    protected readonly _boolean_ dirty;
    public _value_( _boolean_ dirty )
    {
      this.dirty = dirty;
    }
		public _value_( _value_ old )
		{
			if( old == null ) Services.ReportNullArgumentAndThrowException( "old" );
			dirty = null;
		}
	}
  [System.Serializable]
  public sealed class _Usability_ : _value_
  {
    private Usability _W;
    public Usability W
    {
      get
      { return _W;
      }
      set
      {
        // Only a value that Equals reports as different is stored and flags dirty; assigning an
        // equal record is a no-op.
        if( !this.W.Equals( ( object ) value ) ) {
          _W = value;
          if( dirty != null ) dirty.W = true;
        }
      }
    }
    public _Usability_( _boolean_ dirty )
      : base( dirty )
    {
      if( dirty == null ) Services.ReportNullArgumentAndThrowException( "dirty" );
      // Every new usability starts supported, available and accessible to everyone.
      _W = new Usability();
      _W.Supported = true;
      _W.Available = true;
      _W.Accessible = Privilege.Everyone;
    }
    public _Usability_()
      : base( ( _boolean_ ) null )
    { 
      _W = new Usability();
      _W.Supported = true;
      _W.Available = true;
      _W.Accessible = Privilege.Everyone;
    }
    public _Usability_( _Usability_ old ) : base(old)
    { 
      // Copies the three fields into a new record, and the copy stays unbound.
      _W = new Usability();
      _W.Supported = old._W.Supported;
      _W.Available = old._W.Available;
      _W.Accessible = old._W.Accessible;
    }
  }
} // VELVIVEX.CLI.Foundation
