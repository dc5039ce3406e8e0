/*
 * Holds a PowerXpressLinkMethods value that can only be one of three accepted values, and parses
 * those values from their names. The property setter checks each value with TryValidating and
 * stores it through GetClone. If a value is rejected, the stored value stays as it was.
 */
using System;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
	[Serializable]
	public struct Value_PowerXpressLinkMethods : CLI.Foundation.IValue<PowerXpressLinkMethods>, IEquatable<PowerXpressLinkMethods>
	{
		PowerXpressLinkMethods Value_;
		public override String ToString() { return Value_.ToString(); }
		/// <summary>
		/// The field is set to NotAvailable first so that it is assigned before the property is
		/// used. An invalid argument then leaves NotAvailable in place.
		/// </summary>
		public Value_PowerXpressLinkMethods(PowerXpressLinkMethods value) { Value_ = PowerXpressLinkMethods.NotAvailable; Value = value; }
		
		public PowerXpressLinkMethods Value
		{
			get { return Value_; }
			set { if (TryValidating(value)) Value_ = GetClone(value); }
		}

		public static	bool TryParse(string s, out PowerXpressLinkMethods result)
		{
			result = PowerXpressLinkMethods.NotAvailable;
			PowerXpressLinkMethods _result = PowerXpressLinkMethods.NotAvailable;

			// Names are matched without regard to case, so "fixedgpu" or "DYNAMIC" parse. Null or
			// unknown text returns false, with result set to NotAvailable.
			if (String.Equals(PowerXpressLinkMethods.NotAvailable.ToString(), s, StringComparison.InvariantCultureIgnoreCase)) { _result = PowerXpressLinkMethods.NotAvailable; }
			else if (String.Equals(PowerXpressLinkMethods.FixedGPU.ToString(), s, StringComparison.InvariantCultureIgnoreCase)) { _result = PowerXpressLinkMethods.FixedGPU; }
			else if (String.Equals(PowerXpressLinkMethods.Dynamic.ToString(), s, StringComparison.InvariantCultureIgnoreCase)) { _result = PowerXpressLinkMethods.Dynamic; }
			else { return false; }

			result = _result;
			return true;
		}

		public bool TryParsing(String s, out PowerXpressLinkMethods result) { return TryParse(s, out result); }

		public bool Equals(PowerXpressLinkMethods other) { return Value_ == other; }

		public override bool Equals(Object obj)
		{
			bool result = false;
			// Equality needs the exact same runtime type. A boxed PowerXpressLinkMethods enum
			// passed here therefore never equals this wrapper.
			if (obj != null && GetType() == obj.GetType()) { PowerXpressLinkMethods other = ((Value_PowerXpressLinkMethods)obj).Value_; result = Equals(other); }
			return result;
		}

		/// <summary>
		/// The hash is the enum's integer value, so equal values always produce equal hashes.
		/// </summary>
		public override int GetHashCode() { return (int)Value_; }
			
		public static bool TryValidate(PowerXpressLinkMethods value)
		{
			// Accepts any value whose integer is zero, plus FixedGPU and Dynamic. Any other value
			// is rejected, and the setter then ignores it.
			return 
				((int)value == 0) ||
				(PowerXpressLinkMethods.FixedGPU == value) ||
				(PowerXpressLinkMethods.Dynamic == value) 
			;
		}

		public bool TryValidating(PowerXpressLinkMethods value) { return TryValidate(value); }

		public PowerXpressLinkMethods GetClone(PowerXpressLinkMethods value) { return value; }	}
}
