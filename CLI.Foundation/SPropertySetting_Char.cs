/*
 * Abstract char setting that holds local C, D and L values beside T, which reads and writes a
 * wrapped SProperty_Char. UnApplied is true when C differs from T, AtDefault when D equals T, and
 * each setter first asks Validate.
 */
using	System;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
	[Serializable]
	public abstract class SPropertySetting_Char : SProperty
	{
		protected SPropertySetting_Char (
					SProperty_Char R,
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
		
		private	SProperty_Char	_R = null;
		
		protected	virtual bool	Validate (
					char	Source)
		{
			return true;
		}
	
		private		char	_C;
		public		virtual	char	C
		{
			get
			{
				return _C;
			}
			
			set
			{
				if (Validate (value))
					_C = value;
			}
		}
	
		private		char	_D;
		public		virtual char	D
		{
			get
			{
				return _D;
			}
			
			set
			{
				if (Validate (value))
					_D = value;
			}
		}
		
		private		char	_L;
		public		virtual	char	L
		{
			get
			{
				return _L;
			}
			
			set
			{
				if (Validate (value))
					_L = value;
			}
		}
		
		public		virtual char	T
		{
			get
			{
				return _R.V;
			}
			
			set
			{
				if (Validate (value))
					_R.V = value;
			}
		}
		
		public		virtual char	TT
		{
			set
			{
				// Goes to DoSet directly instead of through IAccess as the T setter does.
				if (Validate (value))
					_R.DoSet (value);
			}
		}
		
		public		override bool	UnApplied ()
		{
			return !(C == T);
		}
		
		public		override bool	AtDefault()
		{
			return D == T;
		}

		public		override string	Value
		{
			get
			{
				return T.ToString();
			}
			set
			{
				try
				{
					// char.Parse needs exactly one character: "ab" or an empty string throws
					// FormatException, and null throws ArgumentNullException; each is logged below
					// and T stays unchanged.
					T = char.Parse (value);
				}
				catch	(Exception e)
				{
					Services.Exception (e);
				}
			}
		}
	}
}
