/*
 * Abstract long setting holding local C, D and L values beside T, which reads and writes a wrapped
 * SProperty_Long. UnApplied is true when C differs from T, AtDefault when D equals T, and each
 * setter asks Validate first.
 */
using	System;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
	[Serializable]
	public abstract class SPropertySetting_Long : SProperty
	{
		protected SPropertySetting_Long (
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
		
		protected	virtual bool	Validate (
					long	Source)
		{
			return true;
		}
	
		private		long	_C;
		public		virtual	long	C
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
	
		private		long	_D;
		public		virtual long	D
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
		
		private		long	_L;
		public		virtual	long	L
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
		
		public		virtual long	T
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
		
		public		virtual long	TT
		{
			set
			{
				// Calls DoSet directly, so this write skips IAccess.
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
					// Text beyond the long range, such as "9223372036854775808", throws
					// OverflowException; it and format errors are logged below, leaving T
					// unchanged.
					T = long.Parse (value);
				}
				catch	(Exception e)
				{
					Services.Exception (e);
				}
			}
		}
	}
}
