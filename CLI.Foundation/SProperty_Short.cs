/*
 * Sealed short holder; the V setter routes through IAccess with DoSet as callback, and a boxed int
 * passed straight to DoSet throws InvalidCastException.
 */
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
	public sealed class SProperty_Short :RProperty
	{
		private readonly AccessCallBack CallDoSet;
		
		public SProperty_Short (
					IAccess		inIAccess) : base (inIAccess)
		{
			CallDoSet	= new AccessCallBack (DoSet);
		}
		
		public object DoSet (
					object	Value)
		{
			_V = (short)Value;
			
			return Value;
		}
		
		private		short	_V;
		public		short	V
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
