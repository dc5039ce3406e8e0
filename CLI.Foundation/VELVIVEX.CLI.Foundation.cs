using System;
using VELVIVEX.LOG.Foundation;
namespace VELVIVEX.CLI.Foundation { /// <summary>
  /// Abstract CCAA base class to implement the <code>HCCAA</code> interface. It also
  /// implements the <code>INamed</code> interface through the <code>NamedMBRO</code> base class.
  /// </summary>
  /// <remarks>
  /// <p><strong>Class Invariant</strong></p>
  /// <p>Because subclasses are implementation specific, attributes such as <code>_SCCAA</code>
  /// and <code>LockCCAA</code> really have no meaning in this layer. Instead, they are available as <code>protected</code> attributes
  /// for subclasses to use as needed.</p>
  /// <p>This abstract class does, in fact, declare an abstract method - <code>Destroy()</code>
  /// owing to the problem of loading DLLs and their program identifiers (PIDs) for class instances on the
  /// Microsoft Windows platform.</p>
  /// <p>Consumers of Chip Configuration And Access API (CCAA) shall create a subclass of
  /// <code>CCAA</code> in their plugging technology to provide concrete instantiations of the
  /// <code>HCCAA</code> interface.</p>
  /// </remarks>
  public abstract class CCAA : NamedMBRO, HCCAA 
  {	
    /// <summary>
    /// Left unset here; subclasses assign it and the SCCAA property returns it as is.
    /// </summary>
    protected SCCAA _SCCAA;
    /// <summary>
    /// Readonly object to allows implementations of the CCAA interface family to obtain locks
    /// at run-time, for instance <code>lock(LockCCAA) {...}</code>.
    /// <remarks>
    /// A lock on <c>LockCCAA</c>
    /// can be used to serialize accesses to the CCAA interfaces supplied by this class, and its significant derivatives,
    /// in a condition of concurrent use by multiple, asynchronous threads.
    /// </remarks>
    /// </summary>
    protected readonly object LockCCAA;
    /// <summary>
    /// Disposable objects implementing the this interface must be destroy using instance method Destroy() instead of relying on its destructor (C#) or finalize (VB.Net) implementation to actually destroy its underlying object.
    /// </summary>
    public abstract void Destroy();

    /// <summary>
    /// The <c>CCAA</c> constructor.
    /// </summary>
    /// <remarks>
    /// <p><strong>Functional Specifications:</strong></p>
    /// <p><ol start="24">
    /// <li>The base class interface is supereseded by the derived class interface.</li>
    /// <li>The protected attribute <c>LockCCAA</c> can be used to serialize threads accesses
    /// using the statement: <br /><code>lock( LockCCAA ) { ... }</code></li>
    /// </ol></p>
    /// </remarks>
    /// <param name="name_">isq-NamedMBRO: Instance name</param>
    protected CCAA(string name_)
      : base(name_) 
    { LockCCAA = new object();
    }
    /// <summary>
    /// The <c>CCAA</c> constructor.
    /// </summary>
    /// <remarks>
    /// <p><strong>Functional Specifications:</strong></p>
    /// <p><ol start="24">
    /// <li>The base class interface is supereseded by the derived class interface.</li>
    /// <li>The protected attribute <c>LockCCAA</c> can be used to serialize threads accesses
    /// using the statement: <br /><code>lock( LockCCAA ) { ... }</code></li>
    /// </ol></p>
    /// </remarks>
    /// <param name="name_">isq-MBRO: Class instance name.</param>
    /// <param name="lockCCAA_">isq-MBRO: The LockCCAA property for the class.</param>
    protected CCAA(string name_, object lockCCAA_)
      : base(name_) 
    { LockCCAA = lockCCAA_;
    }
    /// <returns>
    /// osq-CCAA: The SCCAA property for the class.
    /// </returns>
    public SCCAA SCCAA { get { return _SCCAA; } }
  }
  /// <summary>
  /// Initializes Services for a non-default application domain when constructed, and Destroy tears
  /// them down again.
  /// </summary>
  public sealed class DomainLoader : MBRO
  {
    /// <summary>
    /// prefix for the loaded assembly namespace.
    /// </summary>
    private const string DEM_NAMESPACE = "VELVIVEX.DEM.";
    /// <summary>
    /// Both arguments go straight to Services; the null passed in the middle is kept as given.
    /// </summary>
    public DomainLoader( Services refServices, ShellType inServicesType )
    { Services.NondefaultDomainInitialize( refServices, null, inServicesType );
    }
    /// <summary>
    /// Call this before the domain is unloaded; nothing here does it automatically.
    /// </summary>
    public void Destroy()
    { Services.Destroy();
    }
    /// <summary>
    /// Returns null when loading fails; the exception is reported through Services and not
    /// rethrown.
    /// </summary>
    public static Type LoadAspectType( string fileName, string aspectName )
    { 
      Type result = null;
      try
      {
        // The class name is built from the file name, e.g. file "X" and aspect "Y" give
        // "VELVIVEX.X.Y". With no instance requested, the result is cast to Type and is null
        // if it is not one.
        result = DomainLoader.LoadAssembly( fileName, "VELVIVEX." + fileName + "." + aspectName, false ) as Type;
      }
      catch( Exception e )
      { Services.Exception( e );
      }
      return result;
    }
    /// <summary>
    /// The ".dll" extension is always appended, so pass the file name without it.
    /// </summary>
    public static object LoadAssembly( string fileName, string className, bool fCreateInstance )
    { return Services.LoadAssembly( fileName, ".dll", className, fCreateInstance );
    }
    public static object LoadAssemblyFrom( string fileName, string className, bool fCreateInstance )
    { return Services.LoadAssemblyFrom( fileName, ".dll", className, fCreateInstance );
    }
  }
} // VELVIVEX.CLI.Foundation
