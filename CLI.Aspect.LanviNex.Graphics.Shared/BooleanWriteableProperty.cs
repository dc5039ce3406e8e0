using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.LanviNex.Graphics.Shared
{
	/// <summary>Since we can't have variables or functions with the same name as a type BooleanWriteableProperty is also a type.</summary>
	[Serializable]
	public sealed partial class BooleanWriteableProperty : Writeable<bool, Value_bool>
	{
		#region Variables
		/// <summary>This is the name of this property</summary>
		#if MONODROID
		public readonly new static String MyName = "BooleanWriteableProperty";
		#else
		public static readonly new String MyName = "BooleanWriteableProperty";
		#endif
		#endregion

		#region Constructors

		/// <summary>Create new number based on input</summary>
		/// <param name="hasChanges">Uses an out parameter so can't go straight to base</param>
		/// <param name="hasUpdated">Uses an out parameter so can't go straight to base</param>
		/// <param name="currentValue">Uses an out parameter so can't go straight to base</param>
		/// <param name="defaultValue">Uses an out parameter so can't go straight to base</param>
		internal BooleanWriteableProperty(Tracking hasChanges, Tracking hasUpdated, out Secured<bool, Value_bool> currentValue,
										out Secured<bool, Value_bool> defaultValue)
			: base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue) { }

		/// <summary>Create new number based on parameters</summary>
		/// <param name="cousin">The number we're making new based on</param>
		/// <param name="currentValue">Under the covers versions fill these in.</param>
		/// <param name="defaultValue">Under the covers versions fill these in.</param>
		internal BooleanWriteableProperty(BooleanWriteableProperty cousin, out Secured<bool, Value_bool> currentValue,
										  out Secured<bool, Value_bool> defaultValue) : base(cousin, out currentValue, out defaultValue) { }

		/// <summary>Create a new BooleanWriteableProperty based on the old one</summary>
		/// <param name="old">The number we are making new</param>
		internal BooleanWriteableProperty(BooleanWriteableProperty old)
			: base(old) { }
		#endregion

		#region Methods

		/// <summary>Can this property contain this value</summary>
		/// <param name="value">Value to check for validity</param>
		/// <returns>True if valid.  Validity depends on the 'value'</returns>
		protected override bool Validate(bool value)
		{
			return Value_bool.TryValidate(value);
		}
		#endregion
	}
}
