/*
 * Wraps one Fuel adapter for the dashboard. It keeps the adapter's shared state and a cached list
 * of its aspect names, and reacts to state updates in two steps. The pre-process step accepts an
 * update only if it is newer and records whether the active flag changed. If the adapter became
 * active, it has the owning caste process aspects. The post-process step has the caste destroy
 * aspects and clears local lists if the adapter became inactive.
 */
using System;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Caste.Fuel.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation.Private;

namespace VELVIVEX.CLI.Caste.Fuel.Dashboard
{
	internal sealed class DB_FuelAdapter : DBAdapter
	{
		/// <summary>
		/// Null until an adapter interface supplies names, and reset whenever an update arrives or
		/// the adapter deactivates.
		/// </summary>
		private string[] AllAspectsNamesList;

		/// <summary>
		/// Written in the pre-process step and read in the post-process step; true only when a
		/// newer update flips Active.
		/// </summary>
		private bool NewState;

		internal DB_FuelAdapter(SFuelAdapter sAdapter, HCaste caste)
			: base(sAdapter.InstanceName, caste)
		{
			base.SAdapter = sAdapter;
		}

		public override bool Supports(string aspectName)
		{
			return true;
		}

		public override void Destroy_Client()
		{
		}

		public override void Destroy()
		{
		}

		public bool Initialize()
		{
			bool result = false;
			try
			{
				if (base.SAdapter != null)
				{
					// Success needs only a non-null shared adapter, so a missing IAdapter still
					// returns true with no cached names.
					result = true;
					if (base.SAdapter.IAdapter != null)
					{
						this.AllAspectsNamesList = base.SAdapter.IAdapter.GetAspectsNames();
					}
				}
			}
			catch (Exception ex)
			{
				LogMessages.Exception(ex);
			}
			return result;
		}

		public override void Initialize_Client()
		{
			base.Initialize_Client();
			IDBForm iDB = DBUI.IDBForm;
			iDB.AddLocalisation(Localisations.NewILocalisationKey(new string[1]
			{
				base.SAdapter.InstanceName
			}), base.SAdapter.FriendlyName);
		}

		protected override void ValueUpdatedPreProcessEvent(SCCAA newSCCAA)
		{
			SAdapter sAdapter;
			lock (base.LockCCAA)
			{
				// Cleared before the newer-check so a stale or interface-less update leaves no old
				// names behind.
				this.AllAspectsNamesList = null;
				sAdapter = (newSCCAA as SAdapter);
				if (sAdapter.IsNewerThan(base.SAdapter))
				{
					// For example, stored Active false and incoming true gives true, and equal
					// flags give false.
					this.NewState = (sAdapter.Active != base.SAdapter.Active);
					base.SAdapter = sAdapter;
					if (base.SAdapter.IAdapter != null)
					{
						this.AllAspectsNamesList = base.SAdapter.IAdapter.GetAspectsNames();
					}
				}
				else
				{
					this.NewState = false;
				}
			}
			try
			{
				// Runs outside the lock, using the state just stored.
				if (this.NewState && base.SAdapter.Active)
				{
					(base.Caste as DB_FuelCaste).AdapterProcessAspects(base.SAdapter.Index);
				}
			}
			catch (Exception ex)
			{
				LogMessages.ReportExceptionAndThrowException(ex);
			}
		}

		protected override void ValueUpdatedPostProcessEvent(SCCAA newSCCAA)
		{
			try
			{
				if (this.NewState && !base.SAdapter.Active)
				{
					(base.Caste as DB_FuelCaste).AdapterDestroyAspects(base.SAdapter.Index);
					base.AspectList.Clear();
					this.AllAspectsNamesList = null;
				}
			}
			catch (Exception ex)
			{
				LogMessages.ReportExceptionAndThrowException(ex);
			}
		}
	}
}
