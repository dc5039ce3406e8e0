/*
 * Holds a PowerXpressLinkMethods value through the shared Immutable base. The three internal
 * constructors add no logic and pass their arguments straight to the base; two of them hand the
 * base's Secured holder back through currentValue.
 */
using System;
using VELVIVEX.CLI.Foundation;


namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
	[System.Serializable]
	public sealed class LinkMethodImmutableProperty : Immutable<PowerXpressLinkMethods, Value_PowerXpressLinkMethods>
	{
		#region Constructor Region

		internal LinkMethodImmutableProperty(Tracking hasUpdated, out Secured<PowerXpressLinkMethods, Value_PowerXpressLinkMethods> currentValue, string myName)
			: base(myName, hasUpdated, out currentValue)
		{
		}

		internal LinkMethodImmutableProperty(LinkMethodImmutableProperty cousin, out Secured<PowerXpressLinkMethods, Value_PowerXpressLinkMethods> currentValue)
			: base(cousin, out currentValue)
		{
		}

		/// <summary>
		/// Builds from old without handing out a Secured holder.
		/// </summary>
		internal LinkMethodImmutableProperty(LinkMethodImmutableProperty old)
			: base(old)
		{
		}
		#endregion
	}
}
