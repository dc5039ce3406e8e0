/*
 * Holds a PowerXpressMode value that can only be one of three accepted values, and parses those
 * values from their names. The property setter checks each value with TryValidating and stores it
 * through GetClone. If a value is rejected, the stored value stays as it was.
 */
using System;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
	[Serializable]
	public struct Value_PowerXpressMode : CLI.Foundation.IValue<PowerXpressMode>, IEquatable<PowerXpressMode>
	{
		PowerXpressMode Value_;
		public override String ToString() { return Value_.ToString(); }
		/// <summary>
		/// The field is set to None first so that it is assigned before the property is used. An
		/// invalid argument then leaves None.
		/// </summary>
		public Value_PowerXpressMode(PowerXpressMode value) { Value_ = PowerXpressMode.None; Value = value; }
		
		public PowerXpressMode Value
		{
			get { return Value_; }
			set { if (TryValidating(value)) Value_ = GetClone(value); }
		}

		public static bool TryParse(string s, out PowerXpressMode result)
		{
			result = PowerXpressMode.None;
			PowerXpressMode _result = PowerXpressMode.None;

			// Matches enum names ignoring case, so "lanletrabrand" parses; null or any other text
			// returns false with result None.
			if (String.Equals(PowerXpressMode.None.ToString(), s, StringComparison.InvariantCultureIgnoreCase)) { _result = PowerXpressMode.None; }
			else if (String.Equals(PowerXpressMode.LANLETRABrand.ToString(), s, StringComparison.InvariantCultureIgnoreCase)) { _result = PowerXpressMode.LANLETRABrand; }
			else if (String.Equals(PowerXpressMode.OtherBrand.ToString(), s, StringComparison.InvariantCultureIgnoreCase)) { _result = PowerXpressMode.OtherBrand; }
			else { return false; }

			result = _result;
			return true;
		}

		public bool TryParsing(String s, out PowerXpressMode result) { return TryParse(s, out result); }

		public bool Equals(PowerXpressMode other) { return Value_ == other; }

		public override bool Equals(Object obj)
		{
			bool result = false;
			// Only another boxed Value_PowerXpressMode can compare equal. A boxed PowerXpressMode
			// enum has a different type and returns false.
			if (obj != null && GetType() == obj.GetType()) { PowerXpressMode other = ((Value_PowerXpressMode)obj).Value_; result = Equals(other); }
			return result;
		}

		/// <summary>
		/// The hash is the enum's integer value, which keeps it consistent with Equals.
		/// </summary>
		public override int GetHashCode() { return (int)Value_; }
			
		public static bool TryValidate(PowerXpressMode value)
		{
			// Accepts any value whose integer is zero, plus LANLETRABrand and OtherBrand. Any
			// other integer cast to the enum fails, and the setter then keeps the previous value.
			return 
				((int)value == 0) ||
				(PowerXpressMode.LANLETRABrand == value) ||
				(PowerXpressMode.OtherBrand == value) 
			;
		}

		public bool TryValidating(PowerXpressMode value) { return TryValidate(value); }

		public PowerXpressMode GetClone(PowerXpressMode value) { return value; }	}
}
