/*
 * Abstract read-only bool status that exposes the wrapped SProperty_Bool value as R and, through
 * Value, as "True" or "False"; it offers no way to write, and AtDefault always returns true.
 */
using	System;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
	[Serializable]
	public	abstract class SPropertyStatus_Bool : SProperty
	{
		protected SPropertyStatus_Bool (
					SProperty_Bool R,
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
		
		private	SProperty_Bool	_R = null;
		
		public		virtual	bool	R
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
