namespace VELVIVEX.CLI.Aspect.PowerPlay3.Graphics.Shared
{
	using System;
	using VELVIVEX.CLI.Foundation;

	/// <summary>
	/// A derived class from SPropertyStatus_Bool for Power Play testing.
	/// </summary>
	[Serializable]
	public sealed class SPowerPlayPropertyStatus_Bool : SPropertyStatus_Bool
	{
		/// <summary>
		/// Initializes a new instance of SPowerPlayPropertyStatus_Bool.
		/// </summary>
		/// <param name="R">The value of the property.</param>
		/// <param name="Name">The name of the property.</param>
		public SPowerPlayPropertyStatus_Bool(SProperty_Bool R, string Name) : base(R, Name)
		{
		}

		/// <summary>
		/// Gets whether the property is unapplied.
		/// </summary>
		/// <returns>Always false.</returns>
		public override bool UnApplied()
		{
			// The yes/no setting is likewise never reported as unapplied, regardless of its value
			// or of how the base class would judge it, so pending-change checks always pass it
			// over.
			return false;
		}

	};

}
