/*
 * Abstract read-only byte status: R returns the wrapped SProperty_Byte value, Value gives its
 * decimal text such as "200", nothing here writes it, and AtDefault always returns true.
 */
using	System;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
	[Serializable]
	public	abstract class SPropertyStatus_Byte : SProperty
	{
		protected SPropertyStatus_Byte (
					SProperty_Byte R,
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
		
		private	SProperty_Byte	_R = null;
		
		public		virtual	byte	R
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
