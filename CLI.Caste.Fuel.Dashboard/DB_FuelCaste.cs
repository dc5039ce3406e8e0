/*
 * Builds the Fuel caste's dashboard side. Initialize looks up the shared caste from the runtime
 * and wraps each of its adapters in a DB_FuelAdapter. It keeps only the adapters whose own
 * initialization succeeds. Adapters call back through the two internal methods to process or
 * destroy aspects by adapter index.
 */
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Caste.Fuel.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation.Private;

namespace VELVIVEX.CLI.Caste.Fuel.Dashboard
{
	internal sealed class DB_FuelCaste : DBCaste
	{
		public DB_FuelCaste(HComponent comp)
			: base(SFuelCaste.CasteName, comp)
		{
		}

		public override bool Initialize()
		{
			// Ends true if at least one adapter initialized, and false if none did or either
			// lookup failed.
			bool result = false;
			base.SCaste = _IDB.IRuntime.GetSCaste(base.InstanceName);
			if (base.SCaste != null)
			{
				ICaste iCaste = base.SCaste.ICaste;
				if (iCaste != null)
				{
					SFuelAdapter sFuelAdapter;
					DB_FuelAdapter dB_FuelAdapter;
					foreach (SAdapter elem in iCaste.GetSAdapters())
					{
						// A direct cast, so an adapter of another type throws
						// InvalidCastException.
						sFuelAdapter = (SFuelAdapter)elem;
						dB_FuelAdapter = new DB_FuelAdapter(sFuelAdapter, this);
						if (dB_FuelAdapter.Initialize())
						{
							base.AdapterList.Add(dB_FuelAdapter);
							result = true;
						}
						else
						{
							LogMessages.LogError("Failed to initialize dashboard Fuel adapter");
						}
					}
				}
				else
				{
					LogMessages.LogError("Failed to retrieve Fuel runtime caste");
				}
			}
			else
			{
				LogMessages.LogError("Failed to retrieve Fuel shared caste");
			}
			return result;
		}

		public override void Cleanup()
		{
		}

		internal void AdapterProcessAspects(int adapterIndex)
		{
			base.ProcessAspects(adapterIndex);
		}

		internal void AdapterDestroyAspects(int adapterIndex)
		{
			base.DestroyAspects(adapterIndex);
		}
	}
}
