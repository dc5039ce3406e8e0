/*
 * Abstract read-only short status: R returns the wrapped SProperty_Short value and Value gives its
 * decimal text, such as "-7"; nothing writes it here, and AtDefault always returns true.
 */
using	System;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
	[Serializable]
	public	abstract class SPropertyStatus_Short : SProperty
	{
		protected SPropertyStatus_Short (
					SProperty_Short R,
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
		
		private	SProperty_Short	_R = null;
		
		public		virtual	short	R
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
