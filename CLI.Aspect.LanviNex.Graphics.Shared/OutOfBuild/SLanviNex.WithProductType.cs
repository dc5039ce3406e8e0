using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.LanviNex.Graphics.Shared
{
	/// <summary>Snapshot of the Home page Aspect.</summary>
	[Serializable]
	public sealed partial class SLanviNex : SAspect
	{
		#region Properties
		/// <summary>Allow Web Content values</summary>
		/// <value>Allow Web Content values</value>
		public readonly AllowWebContent_Feature AllowWebContent;

		/// <summary>Show Page On Startup values</summary>
		/// <value>Show Page On Startup values</value>
		public readonly ShowPageOnStartup_Feature ShowPageOnStartup;

		/// <summary>Product Type values</summary>
		/// <value>Product Type values</value>
		public readonly ProductType_Feature ProductType;
		#endregion

		#region Variables
		/// <summary>This is the name of this aspect that goes into various outputs</summary>
		public readonly static String AspectName = "LanviNex";
		#endregion

		#region Constructors

		#pragma warning disable 1571

		/// <summary>Create a Home page snapshot from the given parameters</summary>
		/// <param name="iAspect">Support for Aspect-level publishing, reading, writing etc.</param>
		/// <param name="isAspectUsable">What is the usability status of this Aspect-level.</param>
		/// <param name="hasChanges">Used if this snapshot has been changed from the upstream version.</param>
		/// <param name="hasUpdated">Used when a downstream version has been updated with new information.</param>
		/// <param name="profileOptions">Used when writing a profile.</param>
		/// <param name="nulldriver">True when part of null driver; false otherwise.</param>
		/// <param name="usabilityAllowWebContent">Whether Allow Web Content is good to go or not</param>
		/// <param name="usabilityShowPageOnStartup">Whether Show Page On Startup are good to go or not</param>
		/// <param name="usabilityProductType">Whether Product Type Number values are  good to go or not</param>
		/// <param name="currentAllowWebContent">Current Allow Web Content values</param>
		/// <param name="defaultAllowWebContent">Default Allow Web Content values</param>
		/// <param name="currentShowPageOnStartup">Current Show Page On Startup values</param>
		/// <param name="defaultShowPageOnStartup">Default Show Page On Startup values</param>
		/// <param name="currentSystemProductType">Current Product Type Number values</param>
		public SLanviNex(IAspect iAspect, out Secured<Usability, Value_Usability> usabilityAspect, out Tracking hasChanges, out Tracking hasUpdated,
		                         ProfileControllingOptions profileOptions, bool nulldriver, out Secured<Usability, Value_Usability> usabilityAllowWebContent,
		                         out Secured<Usability, Value_Usability> usabilityShowPageOnStartup, out Secured<Usability, Value_Usability> usabilityProductType,
		                         out Secured<bool, Value_bool> currentAllowWebContent, out Secured<bool, Value_bool> defaultAllowWebContent,
		                         out Secured<bool, Value_bool> currentShowPageOnStartup, out Secured<bool, Value_bool> defaultShowPageOnStartup,
		                         out Secured<CCCProductType, Value_ProductType> currentSystemProductType)
			: base(AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, nulldriver)
		{
			// The base constructor must run first, because it assigns hasChanges and hasUpdated as
			// out parameters; every feature here then shares those same trackers, so a change in
			// any one of them marks the whole snapshot.
			AllowWebContent = new AllowWebContent_Feature(hasChanges, hasUpdated, out usabilityAllowWebContent, out currentAllowWebContent, out defaultAllowWebContent);
			// Each feature returns its own usability, current and default holders through separate
			// out parameters, so the caller receives one holder per value it must fill.
			ShowPageOnStartup = new ShowPageOnStartup_Feature(hasChanges, hasUpdated, out usabilityShowPageOnStartup, out currentShowPageOnStartup, out defaultShowPageOnStartup);
			// The product type takes no default holder, because its value is immutable and has
			// only a current value.
			ProductType = new ProductType_Feature(hasChanges, hasUpdated, out usabilityProductType, out currentSystemProductType);
			// The order here, with AllowWebContent, ShowPageOnStartup and then ProductType, is the
			// order the three features are listed in; it must hold the same instances as the
			// fields so work done through the list and through the fields stays in step.
			Features = new Feature[3] { AllowWebContent, ShowPageOnStartup, ProductType };
		}

		/// <summary>Create a Home page snapshot based on its own type</summary>
		/// <param name="cousin">Create new one based on this one</param>
		/// <param name="usabilityAllowWebContent">Whether Allow Web Content is good to go or not</param>
		/// <param name="usabilityShowPageOnStartup">Whether Show Page On Startup are good to go or not</param>
		/// <param name="usabilityProductType">Whether Product Type Number values are  good to go or not</param>
		/// <param name="currentAllowWebContent">Current Allow Web Content values</param>
		/// <param name="defaultAllowWebContent">Default Allow Web Content values</param>
		/// <param name="currentShowPageOnStartup">Current Show Page On Startup values</param>
		/// <param name="defaultShowPageOnStartup">Default Show Page On Startup values</param>
		/// <param name="currentSystemProductType">Current Product Type Number values</param>
		public SLanviNex(IAspect iAspect, out Secured<Usability, Value_Usability> usabilityAspect, out Tracking hasChanges, out Tracking hasUpdated,
								 ProfileControllingOptions profileOptions, out Secured<Usability, Value_Usability> usabilityAllowWebContent,
								 out Secured<Usability, Value_Usability> usabilityShowPageOnStartup, out Secured<Usability, Value_Usability> usabilityProductType,
								 out Secured<bool, Value_bool> currentAllowWebContent, out Secured<bool, Value_bool> defaultAllowWebContent,
								 out Secured<bool, Value_bool> currentShowPageOnStartup, out Secured<bool, Value_bool> defaultShowPageOnStartup,
								 out Secured<CCCProductType, Value_ProductType> currentSystemProductType, SLanviNex cousin)
			: base(AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, cousin) {
			// Each feature is built from the matching feature of the cousin, while the usability,
			// current and default holders returned through the out parameters belong to this new
			// snapshot.
			AllowWebContent = new AllowWebContent_Feature(cousin.AllowWebContent, out usabilityAllowWebContent, out currentAllowWebContent, out defaultAllowWebContent);
			// The cousin is also passed to the base constructor, so the aspect level and the
			// feature level are both based on the same source.
			ShowPageOnStartup = new ShowPageOnStartup_Feature(cousin.ShowPageOnStartup, out usabilityShowPageOnStartup, out currentShowPageOnStartup, out defaultShowPageOnStartup);
			// Only the current holder is returned for the product type, since it is immutable and
			// has no default.
			ProductType = new ProductType_Feature(cousin.ProductType, out usabilityProductType, out currentSystemProductType);
			// Rebuilt so the list refers to this snapshot's features, not the cousin's.
			Features = new Feature[3] { AllowWebContent, ShowPageOnStartup, ProductType };
		}

		#pragma warning restore 1571

		/// <summary>Create a new instance from the old one</summary>
		/// <param name="old">The one we are basing this one on</param>
		public SLanviNex(SLanviNex old)
			: base(old)
		{
			// Each feature is copied into a new object, so this snapshot and the old one do not
			// share feature instances.
			AllowWebContent = new AllowWebContent_Feature(old.AllowWebContent);
			ShowPageOnStartup = new ShowPageOnStartup_Feature(old.ShowPageOnStartup);
			ProductType = new ProductType_Feature(old.ProductType);
			// Assigned last, after all three fields are set, so the array never captures an unset
			// feature.
			Features = new Feature[3] { AllowWebContent, ShowPageOnStartup, ProductType };
		}
		#endregion
	}
}
