using System.Collections.Generic;

namespace VELVIVEX.CLI.Aspect.IntegratedUMAFrameBuffer.Graphics.Shared
{
	/// <summary>
	/// Implementation of IAspect. SERIALIZABLE
	/// </summary>
    [System.Serializable]
	public sealed partial class SIntegratedUMAFrameBuffer : VELVIVEX.CLI.Foundation.SAspect
	{
		/// <summary>
		/// The underlying mutable UMA list as an array, everything must go through this! for Value_int[] serialization issues
		/// </summary>
		public int[] UMAList
		{
			get
			{
				int[] uMAList = null;
				if (this._UMAList != null)
				{
					// ToArray returns a new array on every call, so callers can modify the result
					// without touching the stored list.
					uMAList = this._UMAList.ToArray();
				}
				// When no list is set this returns null rather than an empty array, so callers
				// must check for null.
				return uMAList;
			}
		}

		/// <summary>
		/// Constructs from calling code with Aspect's initial values.
		/// </summary>
        public SIntegratedUMAFrameBuffer(VELVIVEX.CLI.Foundation.IAspect iAspect, out Foundation.Secured<VELVIVEX.CLI.Foundation.Usability, VELVIVEX.CLI.Foundation.Value_Usability> aspectUsability, out Foundation.Secured<int, VELVIVEX.CLI.Foundation.Value_int> umaCurrentValue, out Foundation.Secured<int, VELVIVEX.CLI.Foundation.Value_int> umaDefaultValue, out Foundation.Secured<VELVIVEX.CLI.Foundation.Usability, VELVIVEX.CLI.Foundation.Value_Usability> umaUsability, out Foundation.Tracking hasChanges, out Foundation.Tracking hasUpdated, out Foundation.Secured<bool, VELVIVEX.CLI.Foundation.Value_bool> supportProfile, out List<int> UMAList)
			: base(AspectName, iAspect, out aspectUsability, out hasChanges, out hasUpdated, out supportProfile)
		{
            // The feature is built from the same tracking objects as the aspect, so changes to the
            // feature are recorded in the aspect's tracking.
            this.UMAFeature = new VELVIVEX.CLI.Aspect.IntegratedUMAFrameBuffer.Graphics.Shared.UMA_Feature(VELVIVEX.CLI.Aspect.IntegratedUMAFrameBuffer.Graphics.Shared.UMA_Feature.MyName, hasChanges, hasUpdated, out umaUsability, out umaCurrentValue, out umaDefaultValue);
			// The caller receives the same list instance the aspect stores, so items it adds later
			// show up in UMAList.
			this._UMAList = UMAList = new List<int>();
			
            base.Features = new VELVIVEX.CLI.Foundation.Feature[] { this.UMAFeature };
		}

		/// <summary>
		/// Construct from another SIntegratedUMAFrameBuffer. Used for serialization only.
		/// </summary>
        public SIntegratedUMAFrameBuffer(VELVIVEX.CLI.Foundation.IAspect iAspect, out Foundation.Secured<VELVIVEX.CLI.Foundation.Usability, VELVIVEX.CLI.Foundation.Value_Usability> aspectUsability, out Foundation.Secured<int, VELVIVEX.CLI.Foundation.Value_int> umaCurrentValue, out Foundation.Secured<int, VELVIVEX.CLI.Foundation.Value_int> umaDefaultValue, out Foundation.Secured<VELVIVEX.CLI.Foundation.Usability, VELVIVEX.CLI.Foundation.Value_Usability> umaUsability, out Foundation.Tracking hasChanges, out Foundation.Tracking hasUpdated, out Foundation.Secured<bool, VELVIVEX.CLI.Foundation.Value_bool> supportProfile, out List<int> UMAList, VELVIVEX.CLI.Aspect.IntegratedUMAFrameBuffer.Graphics.Shared.SIntegratedUMAFrameBuffer cousin)
            : base(AspectName, iAspect, out aspectUsability, out hasChanges, out hasUpdated, out supportProfile, cousin)
		{
			this.UMAFeature = new VELVIVEX.CLI.Aspect.IntegratedUMAFrameBuffer.Graphics.Shared.UMA_Feature(cousin.UMAFeature, out umaUsability, out umaCurrentValue, out umaDefaultValue);
            // The list is shared with the cousin and not copied, so later changes through either
            // object show up in both.
            this._UMAList = UMAList = cousin._UMAList;

            // Features must be set after UMAFeature is created, or the array would hold null.
            base.Features = new VELVIVEX.CLI.Foundation.Feature[] { this.UMAFeature };
		}

		/// <summary>
		/// Copy constructor, uses given SIntegratedUMAFrameBuffer as the source.
		/// </summary>
		public SIntegratedUMAFrameBuffer(VELVIVEX.CLI.Aspect.IntegratedUMAFrameBuffer.Graphics.Shared.SIntegratedUMAFrameBuffer old)
            : base(old)
		{
            // The feature is deep-copied, but the list assigned below is shared with the source
            // object.
            this.UMAFeature = new VELVIVEX.CLI.Aspect.IntegratedUMAFrameBuffer.Graphics.Shared.UMA_Feature(old.UMAFeature);
            base.Features = new VELVIVEX.CLI.Foundation.Feature[] { this.UMAFeature };

            this._UMAList = old._UMAList; //everthing must go through the UMAList property for Value_int[] serialization issues
		}

		/// <summary>
		/// Name of this Aspect
		/// </summary>
		static SIntegratedUMAFrameBuffer()
		{
            // AspectName is set in the static constructor, so it is ready before any instance
            // constructor passes it to the base class.
            AspectName = "IntegratedUMAFrameBuffer";
		}
	}
}
