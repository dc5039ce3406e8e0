/*
 * Abstract read-only long status: R returns the wrapped SProperty_Long value and Value gives its
 * decimal text; there is no setter here, and AtDefault always returns true.
 */
using	System;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
	[Serializable]
	public	abstract class SPropertyStatus_Long : SProperty
	{
		protected SPropertyStatus_Long (
					SProperty_Long R,
					string	Name) : base (Name)
		{
			if (R == null)
			{
				string iiMessage = "<R>";
			
				Services.LogError ("Null Parameters: " + iiMessage);
				
				throw new ArgumentNullException (iiMessage);
			}
			
			_R = R;
		}
		
		private	SProperty_Long	_R = null;
		
		public		virtual	long	R
		{
			get
			{
				return _R.V;
			}
		}
		
		public		override string	Value
		{
			get
			{
				return R.ToString();
			}
		}
		
		public		override bool	AtDefault()
		{
			return true;
		}
 	}
}
