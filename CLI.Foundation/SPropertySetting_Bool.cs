/*
 * Abstract bool setting that keeps three local values, C, D and L, beside T, which reads and
 * writes a wrapped SProperty_Bool. UnApplied is true when C differs from T, and AtDefault when D
 * equals T, so both follow whatever the wrapped value holds. Every setter writes only when
 * Validate accepts the value, and Value maps T to and from Boolean strings.
 */
using	System;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
	[Serializable]
	public abstract class SPropertySetting_Bool : SProperty
	{
		protected SPropertySetting_Bool (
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
		
		protected	virtual bool	Validate (
					bool	Source)
		{
			return true;
		}
	
		private		bool	_C;
		public		virtual	bool	C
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
	
		private		bool	_D;
		public		virtual bool	D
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
		
		private		bool	_L;
		public		virtual	bool	L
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
		
		public		virtual bool	T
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
		
		public		virtual bool	TT
		{
			set
			{
				// Calls DoSet directly, so unlike the T setter this write does not go through
				// IAccess.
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
				string	BrkPoint = "";
				
				if (T)
					BrkPoint = Boolean.TrueString;
				else
					BrkPoint = Boolean.FalseString;
				
				return BrkPoint;
			}
			set
			{
				try
				{
					// Only the exact string "True" gives true; "true", null or any other text
					// gives false.
					if (Boolean.TrueString == value)
						T = true;
					else
						T = false;
				}
				catch	(Exception e)
				{
					Services.Exception (e);
				}
			}
		}
	}
}
