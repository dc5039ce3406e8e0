/*
 * Sealed int holder; the V setter calls IAccess with DoSet and the value, and DoSet needs a boxed
 * int, so a boxed long or null throws.
 */
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
	public sealed class SProperty_Int :RProperty
	{
		private readonly AccessCallBack CallDoSet;
		
		public SProperty_Int (
					IAccess		inIAccess) : base (inIAccess)
		{
			CallDoSet	= new AccessCallBack (DoSet);
		}
		
		public object DoSet (
					object	Value)
		{
			_V = (int)Value;
			
			return Value;
		}
		
		private		int	_V;
		public		int	V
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
