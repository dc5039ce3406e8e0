/*
 * Wraps a SplitDisplayMode enum value so that only declared members are stored, through a
 * validate-then-store setter. Two wrappers are equal when their enum values match, and the hash
 * code is the enum's integer value.
 */
using System;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;


namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared
{
	[Serializable]
	public struct Value_SplitDisplayMode : IValue<SplitDisplayMode>, IEquatable<SplitDisplayMode>
	{
		SplitDisplayMode Value_;

		public override string ToString()
		{
            return Value_.ToString();
		}

        public Value_SplitDisplayMode(SplitDisplayMode value)
		{
			// Zero is assigned first because a struct constructor must set every field before the
			// Value property is used; it remains if value is rejected.
			Value_ = 0;
			Value = value;
		}

		public SplitDisplayMode Value
		{
			get { return Value_; }

			set
			{
				if (TryValidating(value))
				{
					Value_ = GetClone(value);
				}
			}
		}

        /// <summary>
        /// Matches s against member names, ignoring case. "1" fails even for a member whose value
        /// is 1, and result is 0 on failure.
        /// </summary>
        public static bool TryParse(String s, out SplitDisplayMode result)
		{
			bool r = false;
			result = 0;
			SplitDisplayMode resultValue = 0;

            foreach (SplitDisplayMode value in Enum.GetValues(typeof(SplitDisplayMode)))
			{
                if (s.Equals(value.ToString(), System.StringComparison.InvariantCultureIgnoreCase))
				{
					resultValue = value;
					r=true;
					break;
				}
			}

			result = resultValue;
			
			return r;
		}

		public bool TryParsing(String s, out SplitDisplayMode result)
		{
			return TryParse(s, out result);
		}


		public bool Equals(SplitDisplayMode other)
		{
			return Value_ == other;
		}

		/// <summary>
		/// Only another Value_SplitDisplayMode can be equal; a bare SplitDisplayMode boxed as
		/// object gives false because its type differs.
		/// </summary>
		public override bool Equals(object obj)
		{
			bool r = false;
            if ((obj != null) && (GetType() == obj.GetType()))
			{
                SplitDisplayMode value = ((Value_SplitDisplayMode)obj).Value_;
				r = Equals(value);
			}
			return r;
		}

		public override int GetHashCode()
		{
			return (int) Value_;
		}

        public static bool TryValidate(SplitDisplayMode value)
		{
			bool r = false;
            foreach (object testValue in Enum.GetValues(typeof(SplitDisplayMode)))
			{
                if ((SplitDisplayMode)testValue == value)
				{
					r = true;
					break;
				}
			}
			return r;
		}

		public bool TryValidating(SplitDisplayMode value)
		{
			return TryValidate(value);
		}

		public SplitDisplayMode GetClone(SplitDisplayMode value)
		{
			return value;
		}
	}
}
