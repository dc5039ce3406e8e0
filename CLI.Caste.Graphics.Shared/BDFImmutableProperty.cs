using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
	/// <summary>
	/// In conjunction with the Immutable base class, describes the BDFAdapter state of a particular
	/// GPU state.
	/// </summary>
	[Serializable]
	public sealed class BDFImmutableProperty : Immutable<BDFAdapter, Value_BDFAdapter>
	{
		#region Constructor Region

		/// <summary>
		/// The secured slot returned through currentValue is the only way given here to set the
		/// adapter value; changes are reported through hasUpdated.
		/// </summary>
		internal BDFImmutableProperty(Tracking hasUpdated, out Secured<BDFAdapter, Value_BDFAdapter> currentValue, string myName)
			: base(myName, hasUpdated, out currentValue)
		{
		}

		internal BDFImmutableProperty(BDFImmutableProperty cousin, out Secured<BDFAdapter, Value_BDFAdapter> currentValue)
			: base(cousin, out currentValue)
		{
		}

		/// <summary>
		/// Builds a holder from old without returning a secured slot.
		/// </summary>
		internal BDFImmutableProperty(BDFImmutableProperty old)
			: base(old)
		{
		}
		#endregion
	}
}
