/*
 * Abstract read-only int status: R returns the wrapped SProperty_Int value and Value gives its
 * decimal text, such as "-42"; nothing here writes it, and AtDefault always returns true.
 */
using	System;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
	[Serializable]
	public	abstract class SPropertyStatus_Int : SProperty
	{
		protected SPropertyStatus_Int (
					SProperty_Int R,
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
		
		private	SProperty_Int	_R = null;
		
		public		virtual	int	R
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
