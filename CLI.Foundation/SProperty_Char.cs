/*
 * Sealed char holder: the field changes only in DoSet, which the V setter hands to IAccess
 * together with the value, ignoring the result of Access.
 */
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
	public sealed class SProperty_Char :RProperty
	{
		private readonly AccessCallBack CallDoSet;
		
		public SProperty_Char (
					IAccess		inIAccess) : base (inIAccess)
		{
			CallDoSet	= new AccessCallBack (DoSet);
		}
		
		public object DoSet (
					object	Value)
		{
			_V = (char)Value;
			
			return Value;
		}
		
		private		char	_V;
		public		char	V
		{
			get
			{
				return _V;
			}
			
			set
			{
				iAccess.Access (CallDoSet, value);
			}
		}
	}
}
