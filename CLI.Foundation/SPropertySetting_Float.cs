/*
 * Abstract float setting holding local C, D and L values beside T, which reads and writes a
 * wrapped SProperty_Float. UnApplied is true when C differs from T, AtDefault when D equals T, and
 * each setter asks Validate first.
 */
using	System;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
	[Serializable]
	public abstract class SPropertySetting_Float : SProperty
	{
		protected SPropertySetting_Float (
					SProperty_Float R,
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
		
		private	SProperty_Float	_R = null;
		
		protected	virtual bool	Validate (
					float	Source)
		{
			return true;
		}
	
		private		float	_C;
		public		virtual	float	C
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
	
		private		float	_D;
		public		virtual float	D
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
		
		private		float	_L;
		public		virtual	float	L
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
		
		public		virtual float	T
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
		
		public		virtual float	TT
		{
			set
			{
				// Bypasses IAccess by calling DoSet directly.
				if (Validate (value))
					_R.DoSet (value);
			}
		}
		
		public		override bool	UnApplied ()
		{
			// A NaN on both sides still counts as unapplied, since NaN never equals itself.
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
					// Culture-dependent parse; "abc" throws FormatException, which is logged below
					// while T keeps its value.
					T = float.Parse (value);
				}
				catch	(Exception e)
				{
					Services.Exception (e);
				}
			}
		}
	}
}
