using System;

namespace VELVIVEX.CLI.Foundation
{
	/// <summary>
	/// The abstract description of the IComponent.
	/// </summary>
	/// <remarks>No default implementation of IComponents so will remain abstract.
	/// Any class derived from IComponents should change the Type, not use the interface.</remarks>
	public abstract class BComponents : CCAA, ComponentsI
	{
		/// <summary>
		/// the arguments that were passed to the main entry of the application
		/// </summary>
		protected readonly string[] args;

		private readonly System.DateTime startTime = System.DateTime.Now;
		private System.DateTime lastTime = System.DateTime.Now;

		public const string NullCasteList = "Null casteList";

		/// <summary>
		/// Property allowing access to the casteList extension to the configuration.
		/// </summary>
		private XCastes _casteList = null;
		public XCastes casteList
		{
			get { return _casteList; }
			set { _casteList = value; }
		}
		private readonly IShell _shellReference = null;
		public IShell shellReference
		{
			get { return _shellReference; }
		}

		/// <summary>
		/// Both arguments are required; the args array is cloned, so later changes to the caller's
		/// array are not seen here.
		/// </summary>
		protected BComponents(string inName, IShell inIShell, string[] inArgs)
			: base(inName)
		{
			if (inIShell == null)
			{
				LOG.Foundation.Services.ReportNullArgumentAndThrowException("inIShell");
			}
			if (inArgs == null)
			{
				LOG.Foundation.Services.ReportNullArgumentAndThrowException("inArgs");
			}
			_shellReference = inIShell;
			args = (inArgs.Clone() as string[]);
		}

		/// <summary>
		/// default implmentation of IComponents.Initialize
		/// </summary>
		public bool Initialize(XCastes castes)
		{
			// The result is true if at least one caste initialized, or if the list is empty; a
			// null list returns false.
			bool bRetVal = false;
			if (castes != null)
			{
				casteList = castes;
				int iMax = casteList.Count;
				if (0 < iMax)
				{
					for (int i = 0; i < iMax; i++)
					{
						// Each entry is guarded separately, so one failing caste is logged by
						// index and the loop moves on to the rest.
						try
						{
							XCaste caste = casteList.Get(i) as XCaste;
							if (caste != null)
							{
								string sName = caste.Name;
								if (sName != null)
								{
									CastesI iCaste = shellReference.LoadCaste(caste.Name) as CastesI;
									if (iCaste != null)
									{
										// The caste is recorded in refCaste before Create runs, so
										// Destroy can still find it and tear it down even if
										// Create throws part way.
										if (iCaste.Initialize())
										{
											lastTime = System.DateTime.Now;

											bRetVal = true;
											caste.refCaste = iCaste; // Adding to registry of Castes

											caste.refCaste.Create(caste.aspects);
											lastTime = System.DateTime.Now;
										}
										else
										{
											// A caste whose Initialize fails is unloaded at once
											// and never gets a refCaste.
											shellReference.UnloadCaste(iCaste as HCaste);
										}
									}
									else
									{
										LOG.Foundation.Services.LogError("Shell cannot load casteList entry " + i + " called " + sName);
									}
								}
								else
								{
									LOG.Foundation.Services.LogError("Null entry in casteList at " + i);
								}
							}
						}
						catch (Exception e)
						{
							LOG.Foundation.Services.Exception(e, i.ToString());
						}
					}
				}
				else
				{
					bRetVal = true;
				}
			}
			else
			{
				LOG.Foundation.Services.LogError("Null Parameters: ");
			}
			// Something must be published, if only on entry, else no one can connect to us
			LOG.Foundation.Services.PublishObject(this, "Component." + this._name);
			return bRetVal;
		}

		/// <summary>
		/// default implmentation of IComponents.Destroy
		/// </summary>
		public override void Destroy()
		{
			if (casteList != null)
			{
				// Runs in list order; refCaste is cleared before the teardown steps, so a caste
				// that throws is not torn down a second time.
				for (int i = casteList.Count, j = 0; j < i; j++)
				{
					// Names the current step so a logged exception shows whether Destroy, Cleanup
					// or Unload failed.
					string sStep = "";
					try
					{
						XCaste caste = casteList.Get(j) as XCaste;
						if (caste != null)
						{
							CastesI iCaste = caste.refCaste;
							if (iCaste != null)
							{
								caste.refCaste = null;
								sStep = "Destroy";
								iCaste.Destroy();
								sStep = "Cleanup";
								iCaste.Cleanup();
								sStep = "Unload";
								shellReference.UnloadCaste(iCaste as HCaste);
							}
						}
						else
						{
							LOG.Foundation.Services.LogError("Null entry in casteList at " + j);
						}
					}
					catch (Exception e)
					{
						LOG.Foundation.Services.Exception(e, sStep);
					}
				}
			}
			else
			{
				LOG.Foundation.Services.LogError(NullCasteList);
			}
			Cleanup();
		}

		/// <summary>
		/// Calls Cleanup from the Castes using CastesI interface
		/// </summary>
		public abstract void Cleanup();

		/// <summary>
		/// IComponents.Run, implemented by descendents
		/// </summary>
		public abstract bool Run();

		/// <summary>
		/// The result has one slot per list entry; a slot stays null where the entry or its caste
		/// is missing. Returns null when there is no list.
		/// </summary>
		public string[] GetSCasteNames()
		{
			if (casteList != null)
			{
				int iMax = casteList.Count;
				string[] sStates = new string[iMax];
				for (int i = 0; i < iMax; i++)
				{
					XCaste caste = casteList.Get(i) as XCaste;
					if (caste != null)
					{
						CastesI iCaste = caste.refCaste;
						if (iCaste != null)
						{
							sStates[i] = iCaste.name;
						}
					}
				}
				return sStates;
			}
			return null;
		}

		/// <summary>
		/// Returns the negated count, for example 5 gives -5, so the caller can tell an answer from
		/// an echo.
		/// </summary>
		public int Ping(int nPingCnt)
		{
			return (0-nPingCnt);
		}

		/// <summary>
		/// Gets called when exiting the Die state
		/// Descendents need to implement their behavior
		/// </summary>
		public abstract void PleaseExit();

	}
}
