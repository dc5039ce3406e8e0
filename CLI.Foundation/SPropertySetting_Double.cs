/*
 * Abstract double setting holding local C, D and L values beside T, which reads and writes a
 * wrapped SProperty_Double. Comparisons use ==, and every setter writes only when Validate accepts
 * the value.
 */
using	System;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
	[Serializable]
	public abstract class SPropertySetting_Double : SProperty
	{
		protected SPropertySetting_Double (
					SProperty_Double R,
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
		
		private	SProperty_Double	_R = null;
		
		protected	virtual bool	Validate (
					double	Source)
		{
			return true;
		}
	
		private		double	_C;
		public		virtual	double	C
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
	
		private		double	_D;
		public		virtual double	D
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
		
		private		double	_L;
		public		virtual	double	L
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
		
		public		virtual double	T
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
		
		public		virtual double	TT
		{
			set
			{
				// Writes through DoSet directly, skipping IAccess.
				if (Validate (value))
					_R.DoSet (value);
			}
		}
		
		public		override bool	UnApplied ()
		{
			// NaN never equals NaN, so with C and T both NaN this reports an unapplied change, and
			// AtDefault likewise returns false.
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
					// Uses the current culture: under en-US "1,5" reads as 15 because the comma is
					// a group separator; unparsable text is logged below.
					T = double.Parse (value);
				}
				catch	(Exception e)
				{
					Services.Exception (e);
				}
			}
		}
	}
}
