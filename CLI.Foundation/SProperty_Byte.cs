/*
 * Sealed byte holder whose V setter passes the value and DoSet to IAccess; DoSet unboxes to byte,
 * so a boxed int throws InvalidCastException.
 */
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
	public sealed class SProperty_Byte :RProperty
	{
		private readonly AccessCallBack CallDoSet;
		
		public SProperty_Byte (
					IAccess		inIAccess) : base (inIAccess)
		{
			CallDoSet	= new AccessCallBack (DoSet);
		}
		
		public object DoSet (
					object	Value)
		{
			_V = (byte)Value;
			
			return Value;
		}
		
		private		byte	_V;
		public		byte	V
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
