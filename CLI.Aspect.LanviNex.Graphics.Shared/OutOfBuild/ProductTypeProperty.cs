using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.LanviNex.Graphics.Shared
{
	/// <summary>Since we can't have variables or functions with the same name as a type ProductTypeProperty is also a type.</summary>
	[Serializable]
	public sealed class ProductTypeProperty : Immutable<CCCProductType, Value_ProductType>
	{
		#region Variables
		/// <summary>This is the name of this property</summary>
		#if MONODROID
		public readonly new static String MyName = "ProductTypeProperty";
		#else
		public static readonly new String MyName = "ProductTypeProperty";
		#endif
		#endregion

		#region Constructors

		/// <summary>Create new number based on input</summary>
		/// <param name="hasUpdated">Uses an out parameter so can't go straight to base</param>
		/// <param name="currentValue">Uses an out parameter so can't go straight to base</param>
		internal ProductTypeProperty(Tracking hasUpdated, out Secured<CCCProductType, Value_ProductType> currentValue)
			: base(MyName, hasUpdated, out currentValue) { }

		/// <summary>Create new number based on parameters</summary>
		/// <param name="cousin">The number we're making new based on</param>
		/// <param name="currentValue">Under the covers versions fill this in.</param>
		internal ProductTypeProperty(ProductTypeProperty cousin, out Secured<CCCProductType, Value_ProductType> currentValue) : base(cousin, out currentValue) { }

		/// <summary>Create a new number based on the old one</summary>
		/// <param name="old">The number we are making new</param>
		internal ProductTypeProperty(ProductTypeProperty old)
			: base(old) { }
		#endregion
	}
}
