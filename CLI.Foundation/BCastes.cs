/*
 * Keeps a component's adapters and the aspect types configured for them, and drives their setup
 * and teardown. Create loads each listed aspect type by file and name through DomainLoader, then
 * runs ProcessAspects on every adapter. For each active adapter, every loaded type's static Check
 * is called with that adapter, and any hotkey methods on the adapter's aspect objects are
 * registered. Destroy reverses this: it destroys each adapter's aspects, then calls every type's
 * static Cleanup. Failures are logged per entry and the loops go on.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Foundation
{
	/// <summary>
	/// Implementation for ICastes
	/// </summary>
	public abstract class BCastes : CCAA, CastesI
	{
		public const string NullAspectList = "Null aspectList";

		/// <summary>
		/// Looked up by name in the constructor and may be null. When null, each active adapter
		/// that holds aspects logs "Unable to connect to HotKeyManager" instead of registering
		/// hotkeys.
		/// </summary>
		protected VELVIVEX.AEM.Foundation.IHK hkManager = null;

		private System.DateTime startTime = System.DateTime.Now;
		/// <summary>
		/// Reset after the type-loading pass and after each successful Check call, so it marks the
		/// last step that finished.
		/// </summary>
		private System.DateTime lastTime = System.DateTime.Now;

		#region BCastes Interface synthesis
		/// <summary>
		/// Property accessor:
		/// - returns a reference to  the caste's parent component.
		/// </summary>
		private ComponentsI _component = null;
		public ComponentsI component
		{
			get { return _component; }
		}
		/// <summary>
		/// Property accessor:
		/// - returns a reference to the caste's adapter list list.
		/// </summary>
		private ArrayList _adapterList = null;
		public ArrayList adapterList
		{
			get { return _adapterList; }
		}

		private SCaste _sCaste = null;
		public SCaste sCaste
		{
			get { return _sCaste; }
			set { _sCaste = value; }
		}
        #endregion
		// Working Collections:
		protected XAspects aspectList = null;

		// Constructor
		protected BCastes(string inName, ComponentsI inComponent)
			: base(inName)
		{
			// A caste cannot exist without its parent component, so a null one is logged and
			// throws before any field is set.
			if (inComponent == null)
			{
				LOG.Foundation.Services.LogError("Null Parameters: ");
				throw new System.Exception("Null Parameters: ");
			}
			_component = inComponent;
			// Construct empty working collections
			_adapterList = new ArrayList();

			// Connect hotkey manager if present
			this.hkManager = LOG.Foundation.Services.ConnectToObject("HotKeyManager") as VELVIVEX.AEM.Foundation.IHK;
		}

		/// <summary>
		/// A null aspectNodes is only logged. In that case aspectList and the adapters are left as
		/// they were, so a later Destroy logs NullAspectList.
		/// </summary>
		public void Create(XAspects aspectNodes)
		{
			if (aspectNodes != null)
			{
				// Store in objects for reference
				aspectList = aspectNodes;

				// Construct each Type listed in the command line for each Aspect listed:
				int iMax = aspectList.Count;
				for (int j = 0; j < iMax; j++)
				{
					XAspect aspect = aspectList.Get(j);
					if (aspect != null)
					{
						// An entry with no file or name is skipped here and RefType is not
						// assigned. The Check loop in ProcessAspects still visits it, and any
						// exception there is caught and logged with the entry's index.
						if (aspect.Location.File != null && aspect.Name != null)
						{
							try
							{
								// A load failure is logged with index j, and the remaining entries
								// are still loaded.
								aspect.RefType = DomainLoader.LoadAspectType(aspect.Location.File, aspect.Name);
							}
							catch (Exception e)
							{
								LOG.Foundation.Services.Exception(e, j.ToString());
							}
						}
						else
						{
							LOG.Foundation.Services.LogError("Null File or Name in aspectList entry " + j);
						}
					}
					else
					{
						LOG.Foundation.Services.LogError("Null entry at aspectList " + j);
					}
				}
				lastTime = System.DateTime.Now;

				// Construct each Aspect on each Adapter referenced:
				int i = adapterList.Count;
				for (int x = 0; x < i; x++)
				{
					ProcessAspects(x);
				}
			}
			else
			{
				LOG.Foundation.Services.LogError("Null Parameters: ");
			}
		}
		/// <summary>
		/// Skips adapters that are not AdaptersI, have no sAdapter, or are not Active. For an
		/// active adapter it runs two passes in order: first each aspect type's Check, then hotkey
		/// registration over the aspect objects the adapter then holds.
		/// </summary>
		protected void ProcessAspects(int adapterIndex)
		{
			AdaptersI ai = (adapterList[adapterIndex] as AdaptersI);
			if (ai != null)
			{
				SAdapter sa = ai.sAdapter;
				if (sa != null)
				{
					if (sa.Active)
					{
						int iMax = aspectList.Count;
						for (int i = 0; i < iMax; i++)
						{
							XAspect aspect = aspectList.Get(i);
							if (aspect != null)
							{
								object oai = adapterList[adapterIndex];
								if (oai != null)
								{
									AdaptersI a = (oai as AdaptersI);
									// Connect each one to its adapter
									try
									{
										// Invoked as a public static method with a null target and
										// the adapter as its only argument. BAspects.Check itself
										// logs and throws AmbiguousMatchException, so each aspect
										// type must provide its own Check.
										aspect.RefType.InvokeMember("Check",
										BindingFlags.InvokeMethod |
										BindingFlags.Public |
										BindingFlags.Static,
										null,
										null,
										new object[] { a }
										);
										lastTime = System.DateTime.Now;
									}
									catch (Exception e)
									{
										LOG.Foundation.Services.Exception(e, i.ToString());
									}
								}
								else
								{
									LOG.Foundation.Services.LogError("adapterList entry " + adapterIndex + " is not of Type Adapters");
								}
							}
							else
							{
								LOG.Foundation.Services.LogError("aspectList entry " + i + " is null for adapter " + adapterIndex);
							}
						}
						if (ai != null)
						{
							if (ai.aspectList != null)
							{
								// An adapter whose aspectList is empty is skipped entirely, so it
								// never reaches the hotkey manager check or its error log.
								if (0 < ai.aspectList.Count)
								{
									try
									{
										if (hkManager != null)
										{
											foreach (object aspect in ai.aspectList)
											{
												Type aspectType = aspect.GetType();

												// GetMethods returns all public methods of the
												// aspect's runtime type, including inherited ones.
												// Only those carrying HotKeyActionAttribute are
												// considered.
												foreach (MethodInfo methodInfo in aspectType.GetMethods())
												{
													AEM.Foundation.HotKeyActionAttribute hkAttribute = Attribute.GetCustomAttribute(methodInfo, typeof(AEM.Foundation.HotKeyActionAttribute)) as AEM.Foundation.HotKeyActionAttribute;

													if (hkAttribute != null)
													{
														// Only parameterless void methods fit
														// HotKeyActionHandler. Any other attributed method
														// is logged as having an incorrect signature.
														if ((typeof(void) == methodInfo.ReturnType && methodInfo.GetParameters().Length == 0))
														{
															AEM.Foundation.HotKeyActionHandler hkHandler =
															Delegate.CreateDelegate(typeof(AEM.Foundation.HotKeyActionHandler), aspect, methodInfo.Name)
															as AEM.Foundation.HotKeyActionHandler;

															if (hkHandler != null)
															{
																// An empty ActionName cannot identify the action, so
																// that method is logged and not registered.
																if (hkAttribute.ActionName.Length < 1)
																{
																	LOG.Foundation.Services.LogError("No HotKey Action Name specified for Method[" + methodInfo.Name + "] in [" + aspectType.Name + "]");
																}
																else
																{
																	BAspects aspectReference = (aspect as BAspects);
																	// The action is registered with no key and no
																	// modifiers (Keys.None, HotKeyModifiers.None). It is
																	// identified by the caste, adapter and aspect names
																	// plus the action name.
																	AEM.Foundation.HotKeyActionAspect hkActionAspect = new AEM.Foundation.HotKeyActionAspect(this.name, ai.name, aspectReference.name, hkAttribute.ActionName, Keys.None, AEM.Foundation.HotKeyConstants.HotKeyModifiers.None, hkHandler);
																	if (!hkManager.RegisterHotKeyAction(hkActionAspect))
																	{
																		LOG.Foundation.Services.LogError("Failed to register HotKey Aspect Action[" + hkAttribute.ActionName + "] for Aspect[" + aspectReference.name + "] on Adapter[" + ai.name + "]");
																	}
																}
															}
															else
															{
																LOG.Foundation.Services.LogError("Failed to create HotKeyActionHandler Delegate[" + hkAttribute.ActionName + "]");
															}
														}
														else
														{
															LOG.Foundation.Services.LogError("HotKeyAction Method[" + methodInfo.Name + "] has incorrect signature [" + hkAttribute.ActionName + "]");
														}
													}
												}
											}
										}
										else
										{
											LOG.Foundation.Services.LogError("Unable to connect to HotKeyManager");
										}
									}
									catch (System.Exception e)
									{
										// Any exception here ends registration for the rest of
										// this adapter's aspects. Other adapters are still
										// processed by later ProcessAspects calls.
										LOG.Foundation.Services.Exception(e, "Exception while registering HotKey Actions");
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// First every adapter's aspect instances are destroyed and its list cleared, then each
		/// type's static Cleanup runs. Setting aspectList to null means a second Destroy logs
		/// NullAspectList instead of calling Cleanup again.
		/// </summary>
		public override void Destroy()
		{
			// Destroy all the aspect referenced objects through the adapter
			int iMax = adapterList.Count;
			for (int i = 0; i < iMax; i++)
			{
				DestroyAspects(i);
				(adapterList[i] as BAdapters).aspectList.Clear();
			}
			if (aspectList != null)
			{
				iMax = aspectList.Count;
				// Call each Type's Static Cleanup:
				for (int i = 0; i < iMax; i++)
				{
					XAspect aspect = aspectList.Get(i);
					if (aspect != null)
					{
						try
						{
							// Called as a public static method with no arguments. A failure logs
							// the aspect's name and the exception, and the next type is still
							// cleaned up.
							aspect.RefType.InvokeMember("Cleanup",
							  BindingFlags.InvokeMethod |
							  BindingFlags.Public |
							  BindingFlags.Static,
							  null,
							  null,
							  null
							);
						}
						catch (Exception e)
						{
							LOG.Foundation.Services.LogError("The Aspect -->" + aspect.Name + "<-- needs to implement method Cleanup()");
							LOG.Foundation.Services.Exception(e, i.ToString());
						}
					}
				}
				// ...And release the reference
				aspectList = null;
			}
			else
			{
				LOG.Foundation.Services.LogError(NullAspectList);
			}
		}

		/// <summary>
		/// Copies the adapter's aspect list, clears the original, then destroys from the copy. If
		/// an aspect's Destroy removes itself from the adapter, the list being iterated does not
		/// change. For example, aspects [A, B, C] are copied, the original is emptied, and A, B and
		/// C are destroyed in that order.
		/// </summary>
		protected void DestroyAspects(int adapterIndex)
		{
			object oai = adapterList[adapterIndex];
			if (oai != null)
			{
				AdaptersI a = (oai as AdaptersI);
				if (a != null)
				{
					// to prevent changes to the active collection, work on a clone
					ArrayList ar = new ArrayList(a.aspectList);
					// Clear the collection,
					// so as we destroy each aspect, it gets removed from the collection on the adapter
					a.aspectList.Clear();
					int iMax = ar.Count;
					for (int i = 0; i < iMax; i++)
					{
						object aspectItem = ar[i];
						if (aspectItem != null)
						{
							AspectsI aspect = aspectItem as AspectsI;
							if (aspect != null)
							{
								aspect.Destroy();
							}
							else
							{
								LOG.Foundation.Services.LogError("aspectList entry " + i + " is not of Type Aspect for adapter " + adapterIndex);
							}
						}
						else
						{
							LOG.Foundation.Services.LogError("aspectList entry " + i + " is null for adapter " + adapterIndex);
						}
					}
				}
				else
				{
					LOG.Foundation.Services.LogError("adapterList entry at " + adapterIndex + " is not Type Adapters");
				}
			}
			else
			{
				LOG.Foundation.Services.LogError("adapterList entry is null at " + adapterIndex);
			}
		}
		/// <summary>
		/// Counts every entry in adapterList, including null or non-adapter entries.
		/// </summary>
		public int GetSAdapterCount()
		{
			return adapterList.Count;
		}

		#region Common Aspects Members:
		/// <summary>
		/// Initialize the Castes, adapters, etc.
		/// </summary>
		/// <returns>
		/// True: success
		/// False: Error occured
		/// </returns>
		public abstract bool Initialize();
		/// <summary>
		/// BComponents.Destroy calls this right after the caste's Destroy and before unloading the
		/// caste.
		/// </summary>
		public abstract void Cleanup();
		#endregion
	}
}
