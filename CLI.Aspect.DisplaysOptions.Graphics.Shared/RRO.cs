/*
 * Holds a refresh-rate override, a rate plus a mode, and wraps it as a setting.
 * SProperty_RefreshRateOverride keeps the target value, and writes to it go through an IAccess
 * callback. SPropertySetting_RefreshRateOverride adds current (C), default (D) and working (L)
 * copies, all checked by Validate. Text in the form "rate-Mode" is parsed into L and then written
 * to the target. UnApplied and AtDefault compare these copies by field.
 */
using System;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DisplaysOptions.Graphics.Shared
{
	#region SProperty Classes
	
	public sealed class SProperty_RefreshRateOverride : RProperty
	{
		CRefreshRateOverride _V;
		public CRefreshRateOverride V
		{
			get { return _V;}
			// Hands the value and the DoSet callback to iAccess.Access; _V changes only when DoSet
			// runs.
			set {iAccess.Access(CallDoSet, value);}
		}

		readonly AccessCallBack CallDoSet;

		public SProperty_RefreshRateOverride(IAccess inIAccess)
			: base(inIAccess)
		{
			_V = new CRefreshRateOverride();

			CallDoSet = DoSet;
		}

		public object DoSet(Object Value)
		{
			// Throws InvalidCastException if Value is not a CRefreshRateOverride.
			_V = (CRefreshRateOverride)Value;

			return Value;
		}
	}

	#endregion
	#region SSetting Classes

	[Serializable]
	public abstract class SPropertySetting_RefreshRateOverride : SProperty
	{
		CRefreshRateOverride _C;
		public virtual CRefreshRateOverride C
		{
			get { return _C;}
			set
			{
				// A value that fails Validate is dropped silently and the old value stays; a null
				// value throws inside Validate.
				if (Validate(value))
				{
					_C = value;
				}
			}
		}

		CRefreshRateOverride _D;
		public virtual CRefreshRateOverride D
		{
			get { return _D;}
			set
			{
				if (Validate(value))
				{
					_D = value;
				}
			}
		}

		CRefreshRateOverride _L;
		public virtual CRefreshRateOverride L
		{
			get { return _L;}
			set
			{
				if (Validate(value))
				{
					_L = value;
				}
			}
		}

		SProperty_RefreshRateOverride _R;
		public virtual CRefreshRateOverride T
		{
			// T has no field of its own; it reads and writes the shared property object passed to
			// the constructor.
			get {return _R.V;}
			set
			{
				if (Validate(value))
				{
					_R.V = value;
				}
			}
		}

		public override String Value
		{
			get {return T.ToString();}
			set
			{
				try
				{
					String val = value;
					// For "60-SelectedValue", iIndex is 2, the rate is "60" and the mode is
					// "SelectedValue"; text with no dash, or starting with one, is ignored.
					int iIndex = val.IndexOf("-");
                    if (iIndex > 0)
                    {
						String sEncoding = val.Substring(iIndex+1);

						String sRefreshRate = val.Substring(0, iIndex);
						// If the parse fails, the exception is logged and L is left unchanged; a
						// mode name that matches no case keeps L's previous mode.
						L.RefreshRate = Int32.Parse(sRefreshRate);

						if (RefreshRateOvrType.Disabled.ToString() == sEncoding)
						{
							L.RefreshRateType = RefreshRateOvrType.Disabled;
						}
						else if (RefreshRateOvrType.SameAsDesktop.ToString() == sEncoding)
						{
							L.RefreshRateType = RefreshRateOvrType.SameAsDesktop;
						}
						else if (RefreshRateOvrType.SelectedValue.ToString() == sEncoding)
						{
							L.RefreshRateType = RefreshRateOvrType.SelectedValue;
						}

						// Passes the L instance itself to T, not a copy.
						T = L;
					}
				}
				catch (Exception Error)
				{
					Services.Exception(Error);
				}
			}
		}

		public override Boolean UnApplied() 
		{
			return !C.CheckEqual(T);
		}

		public override Boolean AtDefault() 
		{
			return C.CheckEqual(D);
		}

		#region Support
		
		protected SPropertySetting_RefreshRateOverride(SProperty_RefreshRateOverride R, String Name) : base(Name)
        {
			if (R == null)
			{
				Services.LogError("Null Parameters: ");
				// Fails here because T reads and writes through R.
				throw(new Exception("Null Parameters: "));
			}

			_R = R; 
			_C = new CRefreshRateOverride();
			_D = new CRefreshRateOverride();
			_L = new CRefreshRateOverride();
		}

		protected virtual Boolean Validate(CRefreshRateOverride source)
		{
			return ((source.RefreshRate >= 0) && ((RefreshRateOvrType.Disabled == source.RefreshRateType)
				|| (RefreshRateOvrType.SameAsDesktop == source.RefreshRateType) || (RefreshRateOvrType.SelectedValue == source.RefreshRateType)));
		}
		#endregion
	}
	#endregion
	#region Setting Controls

	[Serializable]
	public sealed class SBool_Control : SPropertySetting_Bool
	{
		public SBool_Control(SProperty_Bool R) : base(R, "SBool_Control"){}
	}
	#endregion

	#region Complex Types

	[Serializable]
	public sealed class CRefreshRateOverride
	{
		public int RefreshRate;
		public RefreshRateOvrType RefreshRateType;
		public CRefreshRateOverride()
		{
			RefreshRate = 0;
			RefreshRateType = RefreshRateOvrType.Disabled;
		}
		public CRefreshRateOverride(CRefreshRateOverride cRIn)
		{
			RefreshRate = cRIn.RefreshRate;
			RefreshRateType = cRIn.RefreshRateType;
		}
		public Boolean CheckEqual(CRefreshRateOverride rro2)
		{
			return RefreshRate == rro2.RefreshRate && RefreshRateType == rro2.RefreshRateType;
		}
		public override String ToString()
		{
			// Gives the "rate-Mode" text that the Value setter parses.
			return RefreshRate.ToString() + "-" + RefreshRateType.ToString();
		}
	}



	#endregion
}
