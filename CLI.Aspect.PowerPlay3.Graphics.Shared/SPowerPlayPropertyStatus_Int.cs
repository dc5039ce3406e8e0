namespace VELVIVEX.CLI.Aspect.PowerPlay3.Graphics.Shared
{
	using System;
	using VELVIVEX.CLI.Foundation;

	/// <summary>
	/// A derived class from SPropertyStatus_Int for Power Play testing.
	/// </summary>
	[Serializable]
	public sealed class SPowerPlayPropertyStatus_Int : SPropertyStatus_Int
	{
		/// <summary>
		/// Initializes a new instance of SPowerPlayPropertyStatus_Int.
		/// </summary>
		/// <param name="R">The value of the property.</param>
		/// <param name="Name">The name of the property.</param>
		public SPowerPlayPropertyStatus_Int(SProperty_Int R, string Name) : base(R, Name)
		{
		}

		/// <summary>
		/// Gets whether the property is unapplied.
		/// </summary>
		/// <returns>Always false.</returns>
		public override bool UnApplied()
		{
			// Whatever the wrapped integer property holds, this status never reports it as
			// unapplied, so callers checking for pending changes always skip this setting.
			// Existing doc already states the false result.
			return false;
		}

	};

}
