/*
 * Sealed string holder; the V setter routes through IAccess with DoSet, which uses as, so a
 * non-string value stores null yet is returned unchanged.
 */
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
	public sealed class SProperty_String :RProperty
	{
		private readonly AccessCallBack CallDoSet;
		
		public SProperty_String (
					IAccess		inIAccess) : base (inIAccess)
		{
			CallDoSet	= new AccessCallBack (DoSet);
		}
		
		public object DoSet (
					object	Value)
		{
			_V = Value as string;
			
			return Value;
		}
		
		private		string	_V;
		public		string	V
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
