/*
 * Wraps a SplitDisplayType enum value so that only declared members are stored. The Value setter
 * runs TryValidating, which checks the value against Enum.GetValues, and keeps the previous value
 * when the check fails. TryParse maps a name back to a member, and the instance methods forward to
 * the static ones.
 */
using System;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;


namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared
{
	[Serializable]
	public struct Value_SplitDisplayType : IValue<SplitDisplayType>, IEquatable<SplitDisplayType>
	{
		SplitDisplayType Value_;

        public Value_SplitDisplayType(SplitDisplayType value)
		{
			// A struct constructor must assign every field before a property is used, so Value_
			// starts at 0 and stays 0 if value is not a declared member.
			Value_ = 0;
			Value = value;
		}

		public SplitDisplayType Value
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

		public override String ToString()
		{
			return Value_.ToString();
		}

		public static bool TryParse(String s, out SplitDisplayType result)
		{
			bool r = false;
			result = 0;
			SplitDisplayType resultValue = 0;

            foreach (SplitDisplayType value in Enum.GetValues(typeof(SplitDisplayType)))
			{
                // s must be non-null. Only member names are compared, ignoring case, so "1" fails
                // even for a member whose value is 1, and result is 0 on failure.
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

		public bool TryParsing(String s, out SplitDisplayType result)
		{
			return TryParse(s, out result);
		}

		public bool Equals(SplitDisplayType other)
		{
			return Value_.Equals(other);
		}

		public override int GetHashCode()
		{
			return Value.GetHashCode();
		}

        public static bool TryValidate(SplitDisplayType value)
		{
			bool r = false;
            foreach (object testValue in Enum.GetValues(typeof(SplitDisplayType)))
			{
                // A value cast from an integer that matches no declared member fails here.
                if ((SplitDisplayType)testValue == value)
				{
					r = true;
					break;
				}
			}
			return r;
		}

		public bool TryValidating(SplitDisplayType value)
		{
			return TryValidate(value);
		}

		public SplitDisplayType GetClone(SplitDisplayType value)
		{
			return value;
		}
	}
}
