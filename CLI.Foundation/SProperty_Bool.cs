/*
 * Sealed bool holder: only DoSet assigns the private field, and the V setter hands DoSet and the
 * value to IAccess rather than calling it.
 */
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
	public sealed class SProperty_Bool :RProperty
	{
		private readonly AccessCallBack CallDoSet;
		
		public SProperty_Bool (
					IAccess		inIAccess) : base (inIAccess)
		{
			CallDoSet	= new AccessCallBack (DoSet);
		}
		
		public object DoSet (
					object	Value)
		{
			_V = (bool)Value;
			
			return Value;
		}
		
		private		bool	_V;
		public		bool	V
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
