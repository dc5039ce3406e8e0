/*
 * Defines value structs for the Protocol, Algorithm and Result enums, which the properties use to
 * validate, parse, print and compare. Each struct keeps the enum in a private field and guards the
 * Value setter with TryValidate, so an unlisted value leaves the previous value in place instead
 * of throwing. TryParse matches the enum member names case-insensitively under the invariant
 * culture. ToString maps a stored valid value back to one of those names, so it parses back to the
 * same member. GetClone returns its argument unchanged.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Shared
{
	[Serializable]
    // ReSharper disable InconsistentNaming
	public struct Value_protocol : IValue<Protocol>, IEquatable<Protocol>
    // ReSharper restore InconsistentNaming
	{
		private Protocol Value_;

		/// <summary>
		/// A struct constructor must assign every field before the Value setter can run, so Value_
		/// starts at RPM. If value is neither RPM nor Percent, the struct stays at RPM.
		/// </summary>
		public Value_protocol(Protocol value)
		{
			Value_ = Protocol.RPM;
			Value = value;
		}

		public Protocol Value
		{
			get { return Value_; }

			set
			{
				// Invalid input is dropped silently, so the setter gives no sign of whether the
				// assignment took.
				if (TryValidating(value))
					Value_ = GetClone(value);
			}
		}

		#region IValue

		public override string ToString()
		{
			// Anything not equal to RPM prints as Percent.
			if (Value_.Equals(Protocol.RPM))
				return Protocol.RPM.ToString();
			return Protocol.Percent.ToString();
		}

		public static bool TryParse(string s, out Protocol result)
		{
			// result is set to RPM up front so it is assigned on every path. Example: "percent"
			// gives Percent and true, while "Percentage" gives RPM and false. s must not be null,
			// because Equals is called on it.
			result = Protocol.RPM;

			Protocol tempresult = Protocol.RPM;

			if (s.Equals(Protocol.RPM.ToString(), StringComparison.InvariantCultureIgnoreCase))
				tempresult = Protocol.RPM;

			else if (s.Equals(Protocol.Percent.ToString(), StringComparison.InvariantCultureIgnoreCase))
				tempresult = Protocol.Percent;

			else
				return false;

			result = tempresult;

			return true;
		}

		public bool TryParsing(string s, out Protocol result)
		{
			return TryParse(s, out result);
		}

		#endregion

		#region IEquatable

		public bool Equals(Protocol other)
		{
			return Value_.Equals(other);
		}

		public override int GetHashCode()
		{
			return Value.GetHashCode();
		}
		#endregion

		#region IValidateable

		public static bool TryValidate(Protocol value)
		{
			return ((Protocol.Percent == value) || (Protocol.RPM == value));
		}

		public bool TryValidating(Protocol value)
		{
			return TryValidate(value);
		}

		#endregion

		#region IClonable

		public Protocol GetClone(Protocol value)
		{
			return value;
		}
		#endregion
	}

	[Serializable]
    // ReSharper disable InconsistentNaming
	public struct Value_algorithm : IValue<Algorithm>, IEquatable<Algorithm>
    // ReSharper restore InconsistentNaming

	{
		private Algorithm Value_;

		public Value_algorithm(Algorithm value)
		{
			// As in Value_protocol, the field must be set before the setter runs, and an invalid
			// argument leaves Automatic in place.
			Value_ = Algorithm.Automatic;
			Value = value;
		}

		public Algorithm Value
		{
			get { return Value_; }

			set
			{
				if (TryValidating(value))
					Value_ = GetClone(value);
			}
		}

		#region IValue

		public override string ToString()
		{
			// Anything not equal to Automatic prints as Manual.
			if (Value_.Equals(Algorithm.Automatic))
				return Algorithm.Automatic.ToString();
			return Algorithm.Manual.ToString();
		}

		public static bool TryParse(string s, out Algorithm result)
		{
			// On no match the out value stays Automatic and false is returned; "MANUAL" gives
			// Manual and true.
			result = Algorithm.Automatic;

			Algorithm tempresult = Algorithm.Automatic;

			if (s.Equals(Algorithm.Automatic.ToString(), StringComparison.InvariantCultureIgnoreCase))
				tempresult = Algorithm.Automatic;

			else if (s.Equals(Algorithm.Manual.ToString(), StringComparison.InvariantCultureIgnoreCase))
				tempresult = Algorithm.Manual;

			else
				return false;

			result = tempresult;

			return true;
		}

		public bool TryParsing(string s, out Algorithm result)
		{
			return TryParse(s, out result);
		}

		#endregion

		#region IEquatable<T> Members
		public bool Equals(Algorithm other)
		{
			return (Value_.Equals(other));
		}
		public override int GetHashCode()
		{
			return Value.GetHashCode();
		}
		#endregion

		#region IValidateable

		public static bool TryValidate(Algorithm value)
		{
			return ((Algorithm.Automatic == value) || (Algorithm.Manual == value));
		}

		public bool TryValidating(Algorithm value)
		{
			return TryValidate(value);
		}

		#endregion

		#region IClonable

		public Algorithm GetClone(Algorithm value)
		{
			return value;
		}

		#endregion
	}

  /// <summary>
  /// Result of overclock process
  /// </summary>
  [Serializable]
  // ReSharper disable InconsistentNaming
  public struct Value_result : IValue<Result>, IEquatable<Result>
    // ReSharper restore InconsistentNaming

  {
    private Result Value_;

    public Value_result(Result value)
    {
      // Starts at UnKnown, which is also what remains if the argument fails validation.
      Value_ = Result.UnKnown;
      Value = value;
    }

    public Result Value
    {
      get { return Value_; }

      set
      {
        if (TryValidating(value))
          Value_ = GetClone(value);
      }
    }

    #region IValue

    public override string ToString()
    {
      // Any value outside the four listed members falls to the default branch and prints as
      // UnKnown.
      switch (Value_)
      {
        case Result.Passed:
          return Result.Passed.ToString();

        case Result.Failed:
          return Result.Failed.ToString();

        case Result.FailedOnPowerUnplug:
          return Result.FailedOnPowerUnplug.ToString();

        case Result.UnKnown:
        default:
          return Result.UnKnown.ToString();
      }
    }

    public static bool TryParse(string s, out Result result)
    {
      // Each name is compared as a whole string, so "Failed" does not match "FailedOnPowerUnplug".
      // The last branch makes "unknown" a successful parse, so true with UnKnown means the text
      // named it, while false with UnKnown means nothing matched, as with "Fail".
      result = Result.UnKnown;

      var tempresult = Result.UnKnown;

      if (s.Equals(Result.Passed.ToString(), StringComparison.InvariantCultureIgnoreCase))
        tempresult = Result.Passed;

      else if (s.Equals(Result.Failed.ToString(), StringComparison.InvariantCultureIgnoreCase))
        tempresult = Result.Failed;

      else if (s.Equals(Result.FailedOnPowerUnplug.ToString(), StringComparison.InvariantCultureIgnoreCase))
        tempresult = Result.FailedOnPowerUnplug;

      else if (0 == string.Compare(Result.UnKnown.ToString(), s, true, CultureInfo.InvariantCulture))
        tempresult = Result.UnKnown;

      else
        return false;

      result = tempresult;

      return true;
    }

    public bool TryParsing(string s, out Result result)
    {
      return TryParse(s, out result);
    }

    #endregion

    #region IEquatable<T> Members
    public bool Equals(Result other)
    {
      return (Value_.Equals(other));
    }

    public override int GetHashCode()
    {
      return Value.GetHashCode();
    }
    #endregion

    #region IValidateable

    public static bool TryValidate(Result value)
    {
      // All four members pass; only a value outside them, such as one cast from an unlisted int,
      // fails.
      return ((Result.Failed == value) || (Result.FailedOnPowerUnplug == value) || (Result.Passed == value) || (Result.UnKnown == value));
    }

    public bool TryValidating(Result value)
    {
      return TryValidate(value);
    }

    #endregion

    #region IClonable

    public Result GetClone(Result value)
    {
      return value;
    }

    #endregion
  }

}
