/*
 * Base for a named feature that groups SProperty settings under a usability record, whose
 * Supported flag gates the aggregate checks. The usability wrapper is bound to HasUpdated, and the
 * same two flag objects can be passed to the feature's properties so that one flag reflects them
 * all.
 */
using System;
using VELVIVEX.LOG.Foundation;
namespace VELVIVEX.CLI.Foundation 
{ [System.Serializable]
  public abstract class SFeature : NamedO
  { protected readonly _boolean_ HasChanges;
    protected readonly _boolean_ HasUpdated;
    private _Usability_ _Usability;
    public bool VisibleToPRIRETIA { get { return _Usability.W.VisibleToPRIRETIA; } }
    public bool VisibleToAnyone { get { return _Usability.W.VisibleToAnyone; } }
    public bool Active { get { return _Usability.W.Active; } }
    protected SProperty[] _SProperties;
    public SProperty[] SProperties { get { return _SProperties; } }
    /// <summary>
    /// Both flags must be non-null. usability_ hands back the wrapper so the subclass can write
    /// what callers can only read.
    /// </summary>
    protected SFeature( string name_, out _Usability_ usability_, _boolean_ hasChanges_, _boolean_ hasUpdated_ )
      : base(name_)
    { if( hasChanges_ == null ) Services.ReportNullArgumentAndThrowException( "hasChanges_" );
      if( hasUpdated_ == null ) Services.ReportNullArgumentAndThrowException( "hasUpdated_" );
      HasChanges = hasChanges_; // readonly
      HasUpdated = hasUpdated_; // readonly
      _Usability = usability_ = new _Usability_( HasUpdated );
    }
    protected SFeature( string name_ )
      : this( name_, out _Usability_ usability_, new _boolean_(), new _boolean_() )
    {
    }
    /// <summary>
    /// Shares the cousin's flags and its very usability object, so a change made through either
    /// feature shows in both.
    /// </summary>
    protected SFeature( out _Usability_ usability_, SFeature cousin_ )
      : base(cousin_)
    { HasChanges = cousin_.HasChanges;// readonly
      HasUpdated = cousin_.HasUpdated;// readonly
      _Usability = usability_ = cousin_._Usability;
    }
    /// <summary>
    /// Builds a detached snapshot with no flags and a copied usability that raises nothing when
    /// written.
    /// </summary>
    protected SFeature( SFeature old_ )
      : base(old_)
    { HasChanges = null;// readonly
      HasUpdated = null;// readonly
      _Usability = new _Usability_( old_._Usability );
    }
    /// <summary>
    /// True if any non-null property is unapplied. An unsupported feature, or a null array (which
    /// is logged), gives false.
    /// </summary>
    public bool UnApplied()
    {
      if( _Usability.W.Supported ) { if( SProperties != null )
        { for( int i = 0; i < SProperties.Length; i++ )
          { SProperty s = SProperties[i];
            if( s != null && s.UnApplied() ) return true;
        } }
        else Services.LogError( "SProperties is null" );
      }
      return false;
    }
		/// <summary>
		/// False as soon as one non-null property differs from its default; otherwise true,
		/// including when the feature is unsupported.
		/// </summary>
		public bool AtDefault()
		{
			if( _Usability.W.Supported ) { if( SProperties != null )
				{ for( int i = 0; i < SProperties.Length; i++ )
					{ SProperty s = SProperties[i];
						if( s != null && s.AtDefault() == false ) return false;
				} }
				else Services.LogError( "SProperties is null" );
			}
			return true;
		}
  }
} // VELVIVEX.CLI.Foundation
