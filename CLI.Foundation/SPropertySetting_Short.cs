/*
 * Abstract short setting holding local C, D and L values beside T, which reads and writes a
 * wrapped SProperty_Short. UnApplied is true when C differs from T, AtDefault when D equals T, and
 * each setter asks Validate first.
 */
using	System;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
	[Serializable]
	public abstract class SPropertySetting_Short : SProperty
	{
		protected SPropertySetting_Short (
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
		
		protected	virtual bool	Validate (
					short	Source)
		{
			return true;
		}
	
		private		short	_C;
		public		virtual	short	C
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
	
		private		short	_D;
		public		virtual short	D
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
		
		private		short	_L;
		public		virtual	short	L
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
		
		public		virtual short	T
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
		
		public		virtual short	TT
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
					// "32768" exceeds short.MaxValue and throws OverflowException; this and any
					// other parse failure are logged below with T unchanged.
					T = short.Parse (value);
				}
				catch	(Exception e)
				{
					Services.Exception (e);
				}
			}
		}
	}
}
