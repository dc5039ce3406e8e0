/*
 * SProperty is the abstract named base for a feature's properties: derived classes decide the
 * change and default comparisons and override the string accessors, while the base only holds two
 * shared flag objects. A constructor takes the flags from the caller and rejects null ones, leaves
 * them null, or takes them from another property.
 */
using System;
using System.Reflection;
using VELVIVEX.LOG.Foundation;
namespace VELVIVEX.CLI.Foundation 
{	
  [System.Serializable]
  public abstract class SProperty : NamedO
	{ public static readonly string noDerivedGet = "Derived has not overriden the .get method";
    public static readonly string noDerivedSet = "Derived has not overriden the .set method";
    protected readonly _boolean_ HasChanges;
    protected readonly _boolean_ HasUpdated;
    protected SProperty( string name_, _boolean_ hasChanges_, _boolean_ hasUpdated_ )
      : base( name_ )
    { if( hasChanges_ == null ) Services.ReportNullArgumentAndThrowException( "HasChanges" );
      if( hasUpdated_ == null ) Services.ReportNullArgumentAndThrowException( "HasUpdated" );
      HasChanges = hasChanges_;
      HasUpdated = hasUpdated_;
    }
    /// <summary>
    /// With this constructor both flags stay null.
    /// </summary>
    protected SProperty( string name_ )
      : base( name_ )
    {
    }
    /// <summary>
    /// With cousin_ true the new property holds the same flag objects as other_, so a change to a
    /// flag is seen through both; otherwise both flags are null.
    /// </summary>
    protected SProperty( SProperty other_, bool cousin_ )
      : base( other_ )
    { HasChanges = ( cousin_ ? other_.HasChanges : null );
      HasUpdated = ( cousin_ ? other_.HasUpdated : null );
    }
    /// <summary>
    /// Derived classes decide how current, requested and default values compare.
    /// </summary>
    public abstract bool UnApplied();
    /// <summary>
    /// SFeature.AtDefault returns false at the first property whose result here is false.
    /// </summary>
    public abstract bool AtDefault();
    /// <summary>
    /// Every string accessor throws until a derived class overrides it, so callers must not rely on
    /// these base versions.
    /// </summary>
    public virtual string Value
    { get
      { Services.LogError( noDerivedGet );
        // The error is logged before the throw, so it is recorded even when a caller catches the
        // exception.
        throw new AmbiguousMatchException( noDerivedGet );
      }
      set
      { Services.LogError( noDerivedSet );
        throw new AmbiguousMatchException( noDerivedSet );
      }
    }
    public virtual string CurrentValue
    { get
      { Services.LogError( noDerivedGet );
        throw new AmbiguousMatchException( noDerivedGet );
    }   }
    public virtual string DefaultValue
    { get
      { Services.LogError( noDerivedGet );
        throw new AmbiguousMatchException( noDerivedGet );
    }   }
    public virtual string ClientValue
    { get
      { Services.LogError( noDerivedGet );
        throw new AmbiguousMatchException( noDerivedGet );
    }   }
    public virtual string RequestedValue
    { get
      { Services.LogError( noDerivedGet );
        throw new AmbiguousMatchException( noDerivedGet );
      }
      set
      { Services.LogError( noDerivedSet );
        throw new AmbiguousMatchException( noDerivedSet );
    }   }
	}
} // VELVIVEX.CLI.Foundation
