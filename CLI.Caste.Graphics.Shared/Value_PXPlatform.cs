/*
 * Holds a PowerXpressPlatform value that can only be one of three accepted values, and parses
 * those values from their names. The property setter checks each value with TryValidating and
 * stores it through GetClone. If a value is rejected, the stored value stays as it was.
 */
using System;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
	[Serializable]
	public struct Value_PXPlatform : CLI.Foundation.IValue<PowerXpressPlatform>, IEquatable<PowerXpressPlatform>
	{
		PowerXpressPlatform Value_;
		public override String ToString() { return Value_.ToString(); }
		/// <summary>
		/// The field is set to None first because a struct constructor must assign its fields
		/// before it uses the property. An invalid argument therefore leaves None.
		/// </summary>
		public Value_PXPlatform(PowerXpressPlatform value) { Value_ = PowerXpressPlatform.None; Value = value; }
		
		public PowerXpressPlatform Value
		{
			get { return Value_; }
			set { if (TryValidating(value)) Value_ = GetClone(value); }
		}

		public static	bool TryParse(string s, out PowerXpressPlatform result)
		{
			result = PowerXpressPlatform.None;
			PowerXpressPlatform _result = PowerXpressPlatform.None;

			// Names are matched without regard to case, so "muxless" parses. Null or unknown text
			// returns false, with result set to None.
			if (String.Equals(PowerXpressPlatform.None.ToString(), s, StringComparison.InvariantCultureIgnoreCase)) { _result = PowerXpressPlatform.None; }
			else if (String.Equals(PowerXpressPlatform.Muxed.ToString(), s, StringComparison.InvariantCultureIgnoreCase)) { _result = PowerXpressPlatform.Muxed; }
			else if (String.Equals(PowerXpressPlatform.Muxless.ToString(), s, StringComparison.InvariantCultureIgnoreCase)) { _result = PowerXpressPlatform.Muxless; }
			else { return false; }

			result = _result;
			return true;
		}

		public bool TryParsing(String s, out PowerXpressPlatform result) { return TryParse(s, out result); }

		public bool Equals(PowerXpressPlatform other) { return Value_ == other; }

		public override bool Equals(Object obj)
		{
			bool result = false;
			// Only another boxed Value_PXPlatform can compare equal. A boxed PowerXpressPlatform
			// is a different type, so it gives false.
			if (obj != null && GetType() == obj.GetType()) { PowerXpressPlatform other = ((Value_PXPlatform)obj).Value_; result = Equals(other); }
			return result;
		}

		public override int GetHashCode() { return (int)Value_; }
			
		public static bool TryValidate(PowerXpressPlatform value)
		{
			// Accepts any value whose integer is zero, plus Muxed and Muxless. Any other integer
			// cast to the enum is rejected.
			return 
				((int)value == 0) ||
				(PowerXpressPlatform.Muxed == value) ||
				(PowerXpressPlatform.Muxless == value) 
			;
		}

		public bool TryValidating(PowerXpressPlatform value) { return TryValidate(value); }

		public PowerXpressPlatform GetClone(PowerXpressPlatform value) { return value; }	}
}
