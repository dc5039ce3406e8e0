using System;
using System.Reflection;
using System.Collections;
using System.Collections.Specialized;
using System.Threading;
using System.Windows.Forms;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.AEM.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.EXE
{
	#region Sub-Classes

	internal class DomainRefs
	{
		public DomainLoader d = null;
		public AppDomain a = null;
	}

	#endregion  Sub-Classes

	/// <summary>
	/// A non-singleton class that instantiates a bash shell,
	///	using a managed runtime environment known as the process space.
	///	A application-specific component embedded into the bash shell
	///	is instantiated in its own domain.
	///	This app-specific component is required;
	///	an exception will be generated if not present.
	///
	/// USING - Add to TOP of shell file
	///		using PRIRETIA.CLI.EXE;
	///
	/// Usage[command line]:
	///		VELVIVEX.CLI.Server
	///		VELVIVEX.CLI.Client
	///
	///		fIsServer
	///
	///	Interfaces:
	///		IShell
	///
	/// </summary>
	public abstract class Shell : MBRO, IShell
    {
	#region Constants

		const string DOMAIN_LOADER = "DomainLoader";
		const string COMPONENT_NAMESPACE = "VELVIVEX.CLI.Component.";
		const string PRIRETIA_NAMESPACE = "VELVIVEX.";

	#endregion Constants

	#region  Attributes

		private object Component = null;				// a ComponentsI of the older generation, or an HComponent
		private DomainRefs componentDR = null;
		protected ListDictionary casteList = new ListDictionary();
		private ResManager _ACEResourceManager;			// with current static idea of delegation, the Component should only access this
		private XComponent _configTree;					// full configuration tree
		public ArrayList startupOptions;				// options that were used for startup
		protected bool fServerShell = false;			// configures to request AppDomains for Plugins

	#endregion  Attributes

	#region  Constructors

		/// <summary>
		/// Inherits from library LOG.Foundation constructor
		/// </summary>
        protected Shell()
        {
		}

		/// <summary>
		/// Manager (un)synchronized startup and shutdown of all ACE
		///	components
		/// </summary>
		/// <param name="componentName"></param>
		/// <param name="xc"></param>
		/// <param name="Options"></param>
		internal bool Initialize(string componentName, XComponent xc, ArrayList Options )
		{
			if (null == Options)
			{
				startupOptions = new ArrayList();
			}
			else
			{
				// The options are copied, so later changes to the caller's list do not affect
				// startupOptions.
				startupOptions = new ArrayList(Options);
			}
			//	INITIALIZE
			bool fInitResult = false;

			//	Create the ACE Resource Manager
			_ACEResourceManager = new ResManager();

			// save local reference to the configuration tree
			_configTree = xc;

			//	Create our COMPONENT, loading up one or more CASTES
			Component = LoadComponent(componentName);
			if (Component != null)
			{
				// Initialize needs a non-null configuration tree here, and GetComponentFileName
				// needs one during LoadComponent as well.
				ComponentsI componentsI = Component as ComponentsI;
				HComponent hComponent = Component as HComponent;
				if (componentsI != null ? componentsI.Initialize(xc.Castes as XCastes) : hComponent != null && hComponent.Initialize(xc.Castes))
				{
					fInitResult = true;
				}
			}

			if (!fInitResult)
			{
				Services.LogError("Component failed to load or initialize");
			}

			return fInitResult;
		}

	#endregion  Constructors

	#region  Component Control

		/// <summary>
		/// This method runs in the default domain
		/// </summary>
		/// <param name="args"></param>
		internal bool Run(string[] args, string componentName)
		{
			if (Component != null)
			{
				try
				{
					// Run blocks until the component returns. Destroy is called only after a
					// normal return. An exception skips both Destroy calls and is reported, yet
					// Run still returns true.
					if (Component is ComponentsI) ((ComponentsI)Component).Run(); else ((HComponent)Component).Run();
					((HCCAA)Component).Destroy();

					// destroy the foreign domain and return this thread to the work of the OS.
					if (componentDR != null)
					{
						if (componentDR.d != null)
						{
							componentDR.d.Destroy();
						}
					}
				}
				catch (Exception e)
				{
					Services.Exception(e);
				}
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// This Method instantiates something within an execution
		///	environment known as an AppDomain.
		///	The "bash shell" is an AppDomain.  All loaded components are
		///	an AppDomain.
		///	Use the client application name as the DomainName.
		/// </summary>
		/// <param name="componentName"></param>
		/// <returns></returns>
		private object LoadComponent(string componentName)
		{
			object newComponent = null;
			try
			{
				// In a client shell this returns the current domain with a null loader. The
				// component then loads into the host domain, and Run skips the loader Destroy.
				componentDR = CreateNewDomain("Component", componentName);
				if (componentDR == null)
				{
					Services.LogError(
						"Unable to create Component Domain for[" + componentName + "]");
				}
				else
				{
					AppDomain appDomain = componentDR.a;

					// The component file comes from the configuration tree's File, not from
					// componentName. The type name is derived, for example "Editor" becomes
					// VELVIVEX.CLI.Component.Editor.Editor.
					string fileName = GetComponentFileName(componentName) + ".dll";
					string className= COMPONENT_NAMESPACE + componentName
						+ "." + componentName;
					string[] options = (string[])startupOptions.ToArray(typeof(string));
					// A component of the newest generation is built from its arguments and its host's event,
					// an older one from this shell and its arguments.
					bool fromArgs = null != Assembly.LoadFrom(fileName).GetType(className, true).GetConstructor(new Type[] { typeof(string[]), typeof(AutoResetEvent) });
					// The shell is passed to the component constructor. Shell derives from MBRO,
					// so a component in another domain can call back into the shell.
					newComponent = appDomain.CreateInstanceFromAndUnwrap(
						fileName,										// assembly
						className,										// class
						false,						 	// ignoreCase
						BindingFlags.Default,			// bindingFlags
						null,							// Binder
						fromArgs ? new object[] { options, new AutoResetEvent(false) } : new object[] { this, options },	// args	- call constructor
						null,							// culture
						null,							// activationAttributes
						null							// securityInfo
					);
				}
			}
			catch ( Exception e )
			{
				Services.LogError(
					"LoadComponent [" + componentName + "] failed:" + e.Message);
			}
			return newComponent;
		}

		/// <summary>
		///	This Method instantiates a CASTE into another
		///	AppDomain
		///			override signature: (HCaste outCaste, string casteName)
		/// </summary>
		/// <param name="casteName"></param>
		/// <returns></returns>
		public virtual HCaste LoadCaste(string casteName)
		{
			IHK theHK = null;

			AppDomain castesAppDomain;
			HCaste newCaste = null;

			// NON-ASM-QUALIFIED NAME - <file> </file><
			string fileName = GetCasteFileName(casteName);
			string className = PRIRETIA_NAMESPACE + fileName + "." + casteName;
			// </file><

			if (null == casteList[className])
			{
				try
				{
					if (fServerShell)
					{
						DomainRefs dr = CreateNewDomain("Caste", casteName);
						// CreateNewDomain either throws or returns an AppDomain, so this fallback
						// is reached only if that changes. A throw lands in the catch below and
						// yields a null caste.
						if (dr.a == null)
						{
							Services.LogError(
								"Unable to create Caste Domain for[" + casteName + "]");
							castesAppDomain = AppDomain.CurrentDomain;
						}
						else
						{
							casteList[className] = dr;
							castesAppDomain = dr.a;
						}
					}
					else
					{
						castesAppDomain = AppDomain.CurrentDomain;
					}

					// load THE SELECTED CASTE
					string sFile = fileName + ".dll";
					string sName = PRIRETIA_NAMESPACE + fileName + "." + casteName;
					// Every caste gets the same Component as its constructor argument. The
					// constructor is looked up by a matching signature, so each caste type needs a
					// public constructor taking an HComponent argument.
					newCaste = castesAppDomain.CreateInstanceFromAndUnwrap(
						sFile,											// assembly
						sName,											// typename
						false,											// ignorecase
						BindingFlags.CreateInstance,					// bindingFlags
						null,											// binder
						new object[] { Component },						// use the same Component for each Caste
						null,											// culture
						null,											// activationAttributes
						null											// securityAttributes
					) as HCaste;

					// register hotkey actions
					Type type = newCaste.GetType();
					// Only public methods taking no parameters and returning void can back a
					// HotKeyActionHandler. Other signatures carrying the attribute are logged and
					// skipped without stopping the load.
					foreach (MethodInfo mi in type.GetMethods())
					{
						HotKeyActionAttribute hkah = 
							Attribute.GetCustomAttribute(mi, typeof(HotKeyActionAttribute))
								as HotKeyActionAttribute;
						if (hkah != null)
						{
							if (mi.ReturnType == typeof(void) &&
								mi.GetParameters().Length == 0)
							{
								Delegate hkad = System.Delegate.CreateDelegate(
									typeof(HotKeyActionHandler), 
									newCaste, 
									mi.Name) as HotKeyActionHandler;
								if (hkad != null)
								{
									if (hkah.ActionName.Length < 1)
									{
										Services.LogError(
											"No HotKey Action Name specified for Method[" +
											mi.Name + "] in [" + type.Name + "]");
									}
									else
									{
										HotKeyActionCaste hkac =
											new HotKeyActionCaste(
												newCaste.name, 
												hkah.ActionName, Keys.None, 
												HotKeyConstants.HotKeyModifiers.None, 
												hkad);
										// The HotKeyManager connection is made lazily, at most
										// once per LoadCaste call, and only when a valid action
										// exists.
										if (null == theHK)
										{
											theHK = Services.ConnectToObject(
												"HotKeyManager") as IHK;
										}
										if (theHK != null)
										{
											if (!theHK.RegisterHotKeyAction(hkac))
											{
												Services.LogError(
													"Failed to register HotKey Caste Action[" + 
													hkah.ActionName + "]");
											}
										}
										else
										{
											Services.LogError(
												"Unable to connect to HotKeyManager");
										}
									}
								}
								else
								{
									Services.LogError(
										"Failed to create HotKeyActionHandler Delegate[" + 
										hkah.ActionName + "]");
								}
							}
							else
							{
								Services.LogError(
									"HotKeyAction Method[" + mi.Name + 
									"] has incorrect signature [" +
									hkah.ActionName + "]");
							}
						}
					}
				}
				catch ( Exception e )
				{
					Services.LogError(
						"LoadCaste[" + casteName + "] failed:" + e.Message);
				}
			}
			else
			{
				Services.LogError("Caste[" + casteName + "] already loaded");
			}
			return newCaste;
		}

		/// <summary>
		/// Unloads a Caste by
		///	(a) unregistering its hotkeys;
		///	(b) destroy the object;
		///	(c) unloading the AppDomain
		/// </summary>
		///	<param name="outCaste"></param>
        public virtual void UnloadCaste(HCaste outCaste)
		{
			// The lookup key is the caste's ToString(). LoadCaste stores entries under
			// PRIRETIA_NAMESPACE + file + "." + casteName, so the caste must return that full type
			// name for the entry to be found.
			string key = outCaste.ToString();
			if (0 < casteList.Count)
			{
				// A missing key is logged as an error and leaves casteList unchanged.
				object handle = casteList[key];
				if (handle != null)
				{
					casteList.Remove(key);  // remove entry
					DomainRefs dr = handle as DomainRefs;	// cast to right wrapper
					if (handle != null)
					{
						AppDomain castesAppDomain = dr.a;
						if (castesAppDomain != null &&
							!castesAppDomain.Equals(AppDomain.CurrentDomain))
						{
							// destroy the CasteLoader and Unload the AppDomain
							try
							{
								if (dr.d != null)
								{
									// destroy the Assembly in the ghost appdomain
									// set up so that can call destroy on client POA class as well
									dr.d.Destroy();
								}

								// bye, bye baby...
								if (Services.Debugging)
									Services.LogDebug("Destroyed AppDomain for " + key);
								// Unload runs only after Destroy has been called on the
								// DomainLoader inside that domain. Any remoted reference into the
								// domain is unusable afterwards.
								AppDomain.Unload(castesAppDomain);
							}
							catch ( Exception e )
							{
								Services.Exception(e);
							}
						}
						else
						{
							Services.LogError("UnloadCaste request ignored");
						}
					}
					else
					{
						Services.LogError("Unexpected entry in casteList searching for " +
							outCaste.name);
					}
				}
				else
				{
					Services.LogError("Null entry in casteList searching for " +
						outCaste.name);
				}
			}
		}

	#endregion  Component Control Interface

	#region  IShell Interface


		/// <summary>
		/// Gets this components ACE Resource manager
		/// </summary>
		public ResManager ACEResourceManager
		{
			get { return _ACEResourceManager; }
		}

		/// <summary>
		/// Creates an ACE event model that executes in the default domain
		/// The fIsServer switch is on;
		///	From traditional Microsoft COM+ technology brokering,
		///		roll Microsoft DCOM, COM+,  and ACE's foundations into one concept;
		///	CreateNewDomain = Add others like Activate, Connect, Create
		///			all events to do with brokering an ACE object so its
		///			services can be used elsewhere
		/// For future include in LOG.Foundation?
		/// </summary>
		private DomainRefs CreateNewDomain(string DomainType, string domainName)
		{
			AppDomain appDomain = null;
			DomainLoader loader = null;

			if (fServerShell)
			{
				// The domain name is built as name + "." + type, for example "Editor.Component".
				// One domain is created per call and is never reused.
				appDomain = AppDomain.CreateDomain(domainName + "." + DomainType);
            
				// The DomainLoader is created inside the new domain and receives the services
				// object, so logging there reaches this process's Services.
				loader = appDomain.CreateInstanceFromAndUnwrap(
					"CLI.Foundation.dll",									// assembly
					"VELVIVEX.CLI.Foundation.DomainLoader",					// typename
					false,													// ignorecase
					BindingFlags.CreateInstance,							// bindingFlags
					null,													// binder
					new object[] { Services.thisServices, Services.shellType },					// args
					null,													// culture
					null,													// activationAttributes
					null													// securityAttributes
				) as DomainLoader;
			}
			else
			{
				appDomain = AppDomain.CurrentDomain;
			}

			DomainRefs rVal = new DomainRefs();
			rVal.a = appDomain;
			rVal.d = loader;

			return rVal;
		}

		/// <summary>
		/// Returns a component file name for an XML format
		///	a) section name corresponds to the component's class name
		/// </summary>
		private string GetComponentFileName(string componentName)
		{
			return _configTree.Location.File;
		}

		/// <summary>
		/// Returns a caste file name for an XML format
		///	a) section name corresponds to the component's class name
		/// </summary>
		private string GetCasteFileName(string casteName)
		{
			XCaste xcaste;
			string strResult = "";

			// An unknown caste yields an empty file name. The assembly path then becomes ".dll"
			// and loading fails inside LoadCaste's catch.
			xcaste = _configTree.Castes.Find(casteName) as XCaste;
			if (xcaste != null)
			{
				strResult = xcaste.Location.File;
			}
			return strResult;
		}

		/// <summary>
		/// Returns the Startup options that were used this period
		/// </summary>
		/// <returns></returns>
		public ArrayList GetStartupOptions()
		{
			return startupOptions;
		}

		/// <summary>
		/// Returns True if the sOption is one of the startup options
		/// </summary>
		/// <returns></returns>
		public bool IsStartupOption(string sOption)
		{
			// Lookup lowercases only the query, so a match requires the stored options to be
			// lowercase already. A null sOption throws.
			string St = sOption.ToLower();
			return startupOptions.Contains(St);
		}

	#endregion  IShell Interface

    }

    /// <summary>
    /// Server CLI
    /// </summary>
    public sealed class Server : Shell
	{
		const string MyName = "ServerShell";

		public Server() : base()
        {
			// A server shell gives the component and each caste its own AppDomain.
			fServerShell = true;
        }
	}

    /// <summary>
    /// Client CLI
    /// </summary>
    public sealed class Client : Shell
	{
		const string MyName = "ClientShell";

        public Client() : base()
		{
			// A client shell loads the component and all castes into the current domain.
			fServerShell = false;
        }
	}

	/// <summary>
	/// Utility class that takes a named mutex to guarantee single instancing.  
	/// </summary>
	internal sealed class CLISingleInstance: IDisposable
	{
		// Fields 
		System.Threading.Mutex _processSync;
		bool _owned = false;

		public CLISingleInstance( string componentName )
        {
			// The mutex is requested as initially owned. _owned is true only when this call
			// created it, so a second process with the same assembly name and component name sees
			// false.
			_processSync = new System.Threading.Mutex( 
				true, 
				Assembly.GetExecutingAssembly().GetName().Name + componentName,
				out _owned);

			if (Services.Debugging)
				Services.LogDebug("Did " + (_processSync == null ? "not " : "") + 
					" get the mutex, _owned==" + _owned.ToString());
        }

        /// <summary>
        /// The finalizer may run on a thread other than the owner, where ReleaseMutex throws.
        /// Dispose should be called from the owning thread.
        /// </summary>
        ~CLISingleInstance()
        {
            Release();
        }

        /// <summary>
        /// Determines if the application is owned by this process (EXE)
        /// </summary>
        public bool IsSingleInstance
        {
            get
            {
				if (Services.Debugging)
					Services.LogDebug("Owned " + _owned.ToString());
				return _owned;
            }
        }

		/// <summary>
		/// Waits for ownership...
		/// </summary>
		public bool Wait(int msecs)
		{
			// WaitOne can acquire the mutex, but _owned is not updated. Release and Dispose
			// therefore will not release a mutex gained this way.
			return _processSync.WaitOne(msecs, false);
		}

		private void Release()
        {
            if (_owned)
            {
                // ReleaseMutex happens once, and _owned is cleared so that Dispose followed by a
                // finalizer cannot release twice.
                _processSync.ReleaseMutex();
                _owned = false;
            }
        }

		#region Dispose

		/// <summary>
		/// Releases resources owned by this object
		/// </summary>
		public void Dispose()
		{
			this.Release();
			GC.SuppressFinalize(this);
		}

		#endregion
	}
}
