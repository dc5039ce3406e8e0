/*
 * Abstract string setting holding local C, D and L strings beside T, which reads and writes a
 * wrapped SProperty_String. Every setter writes only when Validate accepts the value, and Value
 * passes T through without conversion.
 */
using	System;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
	[Serializable]
	public abstract class SPropertySetting_String : SProperty
	{
		protected SPropertySetting_String (
					SProperty_String R,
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
		
		private	SProperty_String	_R = null;
		
		protected	virtual bool	Validate (
					string	Source)
		{
			return true;
		}
	
		private		string	_C;
		public		virtual	string	C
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
	
		private		string	_D;
		public		virtual string	D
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
		
		private		string	_L;
		public		virtual	string	L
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
		
		public		virtual string	T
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
		
		public		virtual string	TT
		{
			set
			{
				// Calls DoSet directly, bypassing the IAccess route used by the T setter.
				if (Validate (value))
					_R.DoSet (value);
			}
		}
		
		public		override bool	UnApplied ()
		{
			// String == compares text case-sensitively, so separate strings with the same content
			// match, and two nulls match as well.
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
				return T;
			}
			set
			{
				try
				{
					// No conversion is needed, so null or any text reaches T as given.
					T = value;
				}
				catch	(Exception e)
				{
					Services.Exception (e);
				}
			}
		}
	}
}
