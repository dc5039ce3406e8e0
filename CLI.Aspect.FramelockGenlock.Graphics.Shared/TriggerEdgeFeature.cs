using VELVIVEX.CLI.Foundation;
using System;
using System.Linq;

namespace VELVIVEX.CLI.Aspect.FramelockGenlock.Graphics.Shared
{
	/// <summary>
	/// The Trigger Edge Feature
	/// </summary>
	[Serializable]
	public sealed class TriggerEdgeFeature : Feature
	{
		/// <summary>
		/// The single writable trigger edge setting, with a current value and a default value.
		/// </summary>
		public readonly TriggerEdgeProperty Want;

		/// <summary>
		/// Internal constructor for creating/reading the feature from ADLX.
		/// </summary>
		internal TriggerEdgeFeature(Tracking hasChanges, Tracking hasUpdated,
								out Secured<Usability, Value_Usability> usability,
								out Secured<TriggerEdge, Value_TriggerEdge> currentValue,
								out Secured<TriggerEdge, Value_TriggerEdge> defaultValue,
								string myName, string groupName, string persistenceName)
			: base(myName, groupName, hasChanges, hasUpdated, out usability)
		{
			// The property takes the feature's own name as its name.
			this.Want = new TriggerEdgeProperty(hasChanges, hasUpdated, out currentValue, out defaultValue, myName);
			Writeables = new IWriteable[1] { Want };

			// In profiles this setting is reopened and then written and read through the default
			// virtual adapter.
			ProfileControlling_ = ProfileControllingOptions.REOPEN_AND_DEFAULT_VIRTUAL_ADAPTER_WRITE_AND_READ;
		}

		/// <summary>
		/// Internal copy constructor, copies the References form the cousin
		/// </summary>
		/// <param name="cousin">Cousin instance</param>
		/// <param name="usability">Usability of the feature</param>
		/// <param name="currentValue">Current Value</param>
		/// <param name="defaultValue">Default Value</param>
		internal TriggerEdgeFeature(TriggerEdgeFeature cousin, out Secured<Usability, Value_Usability> usability, out Secured<TriggerEdge, Value_TriggerEdge> currentValue, out Secured<TriggerEdge, Value_TriggerEdge> defaultValue)
			: base(cousin, out usability)
		{
			// Shares references with the cousin's property and returns fresh current and default
			// handles.
			this.Want = new TriggerEdgeProperty(cousin.Want, out currentValue, out defaultValue);
			Writeables = new IWriteable[1] { Want };

			ProfileControlling_ = ProfileControllingOptions.REOPEN_AND_DEFAULT_VIRTUAL_ADAPTER_WRITE_AND_READ;
		}

		/// <summary>
		/// Copy constructor.
		/// </summary>
		/// <param name="old">Old instance</param>
		internal TriggerEdgeFeature(TriggerEdgeFeature old)
			: base(old)
		{
			Want = new TriggerEdgeProperty(old.Want);
			Writeables = new IWriteable[1] { Want };

			ProfileControlling_ = ProfileControllingOptions.REOPEN_AND_DEFAULT_VIRTUAL_ADAPTER_WRITE_AND_READ;
		}

	}
}
