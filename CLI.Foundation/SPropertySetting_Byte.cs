/*
 * Abstract byte setting that holds local C, D and L values beside T, which reads and writes a
 * wrapped SProperty_Byte. UnApplied is true when C differs from T, AtDefault when D equals T, and
 * each setter writes only if Validate accepts the value.
 */
using	System;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
	[Serializable]
	public abstract class SPropertySetting_Byte : SProperty
	{
		protected SPropertySetting_Byte (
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
		
		protected	virtual bool	Validate (
					byte	Source)
		{
			return true;
		}
	
		private		byte	_C;
		public		virtual	byte	C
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
	
		private		byte	_D;
		public		virtual byte	D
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
		
		private		byte	_L;
		public		virtual	byte	L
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
		
		public		virtual byte	T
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
		
		public		virtual byte	TT
		{
			set
			{
				// Calls DoSet directly, bypassing the IAccess route the T setter takes.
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
					// Parses with the current culture; "256" throws OverflowException and "x"
					// throws FormatException, both logged below with T left unchanged.
					T = byte.Parse (value);
				}
				catch	(Exception e)
				{
					Services.Exception (e);
				}
			}
		}
	}
}
