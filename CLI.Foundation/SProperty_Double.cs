/*
 * Sealed double holder; the V setter routes the value through IAccess with DoSet as callback, and
 * the cast in DoSet needs a boxed double, not a boxed float.
 */
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
	public sealed class SProperty_Double :RProperty
	{
		private readonly AccessCallBack CallDoSet;
		
		public SProperty_Double (
					IAccess		inIAccess) : base (inIAccess)
		{
			CallDoSet	= new AccessCallBack (DoSet);
		}
		
		public object DoSet (
					object	Value)
		{
			_V = (double)Value;
			
			return Value;
		}
		
		private		double	_V;
		public		double	V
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
