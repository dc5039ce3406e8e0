/*
 * Sealed float holder: setting V gives IAccess the value plus DoSet, which alone stores it and
 * returns the value it was handed.
 */
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
	public sealed class SProperty_Float :RProperty
	{
		private readonly AccessCallBack CallDoSet;
		
		public SProperty_Float (
					IAccess		inIAccess) : base (inIAccess)
		{
			CallDoSet	= new AccessCallBack (DoSet);
		}
		
		public object DoSet (
					object	Value)
		{
			_V = (float)Value;
			
			return Value;
		}
		
		private		float	_V;
		public		float	V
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
