using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.LanviNex.Graphics.Shared
{
	/// <summary>Whether this is usable on this system or not</summary>
	[Serializable]
	public sealed class ProductType_Feature : Feature
	{
		#region Properties


		/// <summary>Product type of the system</summary>
		/// <value>Product type of the system</value>
		public readonly ProductTypeProperty SystemProductType;
		#endregion

		#region Variables
		/// <summary>This is the name of this feature that goes into various outputs</summary>
		public readonly static String MyName = "ProductType";
		#endregion

		#region Constructors

		/// <summary>Create new if valid feature wouldn't it?</summary>
		/// <param name="hasChanges">Uses an out parameter so can't go straight to base</param>
		/// <param name="hasUpdated">Uses an out parameter so can't go straight to base</param>
		/// <param name="usability">Uses an out parameter so can't go straight to base</param>
		/// <param name="currentSystemProductType">Current Usable value</param>
		public ProductType_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<CCCProductType, Value_ProductType> currentSystemProductType)
			: base(MyName, hasChanges, hasUpdated, out usability) {
			// Only the update tracker is passed: the product type is immutable, so it never marks
			// the feature as changed, and it has no default holder, only a current one.
			SystemProductType = new ProductTypeProperty(hasUpdated, out currentSystemProductType);
			// Listed under Immutables rather than Writeables, which keeps the product type out of
			// the set of values this feature lets callers write.
			Immutables = new IImmutable[1] { SystemProductType };
		}

		/// <summary>Create new based on parameter inputs</summary>
		/// <param name="cousin">The one we are basing this one on</param>
		/// <param name="usability">Under the covers versions fill this in.</param>
		/// <param name="currentSystemProductType">Under the covers versions fill this in.</param>
		public ProductType_Feature(ProductType_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<CCCProductType, Value_ProductType> currentSystemProductType)
			: base(cousin, out usability) {
			// Built from the cousin's property; the current holder returned through the out
			// parameter belongs to this new copy.
			SystemProductType = new ProductTypeProperty(cousin.SystemProductType, out currentSystemProductType);
			// Rebuilt so the list points at this copy's property, not the cousin's.
			Immutables = new IImmutable[1] { SystemProductType };
		}

		/// <summary>Create a new one based on existing</summary>
		/// <param name="old">One we are basing this one on</param>
		public ProductType_Feature(ProductType_Feature old)
			: base(old) {
			// A separate property object, so the copy does not share its instance with the old
			// feature.
			SystemProductType = new ProductTypeProperty(old.SystemProductType);
			// Set after the field, since the array captures the field's value at this point.
			Immutables = new IImmutable[1] { SystemProductType };
		}
		#endregion
	}
}
