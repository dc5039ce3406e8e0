/*
 * Abstract int setting holding local C, D and L values beside T, which reads and writes a wrapped
 * SProperty_Int. UnApplied is true when C differs from T, AtDefault when D equals T, and each
 * setter asks Validate first.
 */
using	System;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
	[Serializable]
	public abstract class SPropertySetting_Int : SProperty
	{
		protected SPropertySetting_Int (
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
		
		protected	virtual bool	Validate (
					int	Source)
		{
			return true;
		}
	
		private		int	_C;
		public		virtual	int	C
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
	
		private		int	_D;
		public		virtual int	D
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
		
		private		int	_L;
		public		virtual	int	L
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
		
		public		virtual int	T
		{
			get
			{
				return _R.V;
			}
			
			set
			{
				// Assigning SProperty_Int.V passes the value to IAccess instead of storing it
				// directly.
				if (Validate (value))
					_R.V = value;
			}
		}
		
		public		virtual int	TT
		{
			set
			{
				// Calls DoSet directly, skipping IAccess.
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
					// int.Parse takes only whole numbers: "12.0" throws FormatException and
					// "2147483648" throws OverflowException; both are logged below and T is
					// unchanged.
					T = int.Parse (value);
				}
				catch	(Exception e)
				{
					Services.Exception (e);
				}
			}
		}
	}
}
