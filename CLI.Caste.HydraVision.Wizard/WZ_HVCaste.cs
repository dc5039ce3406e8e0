/*
 * Builds the wizard-side adapter list for the caste named by SHVCaste.CasteName.
 * WZ_HVCaste.Initialize looks up the caste's runtime object and walks each adapter index its
 * ICaste reports. For each adapter that is an SSampleAdapter with a non-blank name, it creates a
 * WZ_SampleAdapter holding that index. That adapter fetches its own backing adapter by index in
 * Initialize, and it is added to AdapterList only if that succeeds.
 */
using System;

using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.HydraVision.Shared;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.LOG.Foundation;

/* SAMPLE WIZARD CASTE */
namespace VELVIVEX.CLI.Caste.HydraVision.Wizard
{
	/// <summary>
	/// Sample Adapter extended by this Wizard Caste
	/// </summary>
	internal sealed class WZ_SampleAdapter : WZAdapter
	{
		#region Private Fields
			/// <summary>
			/// Position of the backing adapter in the caste's ICaste adapter list, used by
			/// Initialize to fetch that adapter again.
			/// </summary>
			private int							AdapterIndex;
		#endregion Private Fields

		#region Constructors
			internal WZ_SampleAdapter(string name, int index, HCaste caste) : base(name, caste)
			{
				AdapterIndex = index;
			}
		#endregion Constructors
		#region Public methods
			internal bool Initialize()
			{
				bool					rc = false;

				try
				{
					// The as cast leaves SAdapter null when the adapter at this index is not an
					// SSampleAdapter, so Initialize returns false. Caught exceptions are logged
					// and also give false.
					SAdapter = Caste.SCaste.ICaste.GetSAdapter(AdapterIndex) as SSampleAdapter;

					if (null != SAdapter)
					{
						rc = true;
					}				
				}
				catch (Exception e)
				{
					LogMessages.Exception(e);		
				}

				return rc;
			}
		#endregion Public methods

		#region WZAdapter Overrides
			/// <summary>
			///  Perform Wizard Adapter Destruction.
			/// </summary>
			public override void Destroy()
			{

			}

			/// <summary>
			/// Clear Wizard Adaper data
			/// </summary>
			public sealed override void Cleanup()
			{
			}

			/// <summary>
			/// Does this Wizard Caste suppor the Named Aspect?
			/// </summary>
			/// <param name="aspectName">Name of Aspect to check</param>
			public override bool Supports(string aspectName)
			{
				// Answers true for any aspect name, including null or empty.
				return true;
			}

			public sealed override void Initialize_Client()
			{
			}

			public sealed override void Destroy_Client()
			{

			}
		#endregion WZAdapter Overrides
	}
	
	internal sealed class WZ_HVCaste : WZCaste
	{
		#region Constructors
			public WZ_HVCaste(HComponent comp) : base(SHVCaste.CasteName, comp)
			{
			}
		#endregion Constructors

		#region WZCaste Overrides
			public override bool Initialize()
			{
				bool				rc = true;
				int					numAdapters;
				string				adapterName;

				try
				{
					SCaste = IWZ_.IRuntime.GetSCaste(InstanceName);

					if (null != SCaste)
					{
						ICaste icaste = SCaste.ICaste;
						if (null != icaste)
						{
							// Find the Adapers
							numAdapters = icaste.GetNumberOfAdapters();

							// A count of zero or less is the only case here that sets rc to false.
							// Adapters that fail below are logged and skipped while rc stays true.
							if (0 < numAdapters)
							{
								for (int i = 0; i < numAdapters; i++)
								{
									// Get the Sample Adapter
									SAdapter	saptr = icaste.GetSAdapter(i);

									if (null != saptr)
									{
										SSampleAdapter		ssptr = saptr as SSampleAdapter;

										if (null != ssptr)
										{
											adapterName = ssptr.InstanceName;
											// Rejects null, empty or whitespace-only names; for
											// example "  " trims to length 0.
											if (null != adapterName && 0 < adapterName.Trim().Length)
											{
												// Passing the loop index lets the new adapter look
												// up the same backing adapter: index 2 gives a
												// WZ_SampleAdapter whose Initialize calls
												// GetSAdapter(2).
												WZ_SampleAdapter	wzhvptr = new WZ_SampleAdapter(adapterName, i, this);

												if (wzhvptr.Initialize())
												{
													AdapterList.Add(wzhvptr);
												}
												else
												{
													LogMessages.LogError("Could not Initialize adapter " + i + " named " + adapterName + " in Caste " + InstanceName);
												}
											}
											else
											{
												LogMessages.LogError("Adapter " + i + " has no name in Caste " + InstanceName);
											}
										}
										else
										{
											LogMessages.LogError("Could not get SSampleAdpater for adapter " + i + " in Caste " + InstanceName);
										}
									}
									else
									{
										LogMessages.LogError("Could not get SAdpater for adapter " + i + " in Caste " + InstanceName);
									}
								}
							}
							else
							{
								rc = false;
								LogMessages.LogError("No adapters for Runtime " + InstanceName);
							}
						}
						else
						{
							LogMessages.ReportNullObjectAndThrowException("SCaste.ICaste");
						}
					}
				}
				catch (Exception e)
				{
					LogMessages.Exception(e);
				}

				return rc;
			}

			/// <summary>
			///  Perform additional cleanup, if required, before recieving new Adapter data
			/// </summary>
			public sealed override void Cleanup()
			{
            }

			public override void Initialize_Client()
			{
			}

			public override void Destroy_Client()
			{
				// Unlike the other empty overrides here, this one forwards to the base class.
				base.Destroy_Client();
			}
		#endregion WZCaste Overrides
	}
}
