/*
 * Sealed bool status entry that forwards both arguments to its base and always reports no
 * unapplied change and being at default, whatever the wrapped value holds.
 */
using	System;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
	[Serializable]
	public sealed class SPBool : SPropertyStatus_Bool
	{
		public	SPBool (
					SProperty_Bool	FlagIn,
					string			propertyName) : base (FlagIn, propertyName)
		{
		}
		
		public		override bool	UnApplied()
		{
			return false;
		}
		
		public		override bool	AtDefault()
		{
			return true;
		}
	}
}
