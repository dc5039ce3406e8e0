/*
 * Sealed long holder: reads of V return the private field, while writes go to IAccess with DoSet,
 * the only place that assigns the field.
 */
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
	public sealed class SProperty_Long :RProperty
	{
		private readonly AccessCallBack CallDoSet;
		
		public SProperty_Long (
					IAccess		inIAccess) : base (inIAccess)
		{
			CallDoSet	= new AccessCallBack (DoSet);
		}
		
		public object DoSet (
					object	Value)
		{
			_V = (long)Value;
			
			return Value;
		}
		
		private		long	_V;
		public		long	V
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
