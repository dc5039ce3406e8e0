/*
 * Abstract read-only string status: R returns the wrapped SProperty_String value and Value returns
 * R itself, so it is null whenever the wrapped value is null; AtDefault always returns true.
 */
using	System;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
	[Serializable]
	public	abstract class SPropertyStatus_String : SProperty
	{
		protected SPropertyStatus_String (
					SProperty_String R,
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
		
		private	SProperty_String	_R = null;
		
		public		virtual	string	R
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
				return R;
			}
		}
		
		public		override bool	AtDefault()
		{
			return true;
		}
 	}
}
