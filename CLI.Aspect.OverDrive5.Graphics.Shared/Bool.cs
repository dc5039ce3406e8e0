/*
 * Defines the boolean, string, protocol and algorithm property types of the aspect, each a thin
 * sealed subclass of the Foundation Immutable or Writeable base. Every type offers three
 * constructors. A fresh one takes trackers and a name. A cousin one builds from a sibling
 * instance. A copy one builds from an old instance. The first two hand back Secured value holders
 * through out parameters, and UnlockedProperty shows their use by calling SetValue on both right
 * after the base returns. Each writeable type overrides Validate by deferring to the static
 * TryValidate of its value struct.
 */
using System;
using VELVIVEX.CLI.Foundation;

// ReSharper disable CheckNamespace
namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Shared
// ReSharper restore CheckNamespace
{
  /// <summary>
  /// Foundation logic for generic boolean properties
  /// </summary>
	[Serializable]
	public sealed class BooleanImmutableProperty : Immutable<Boolean, Value_bool>
	{
		/// <summary>
		/// Takes its name from the caller, unlike the types further down, which pass their own
		/// static MyName to the base.
		/// </summary>
		internal BooleanImmutableProperty(Tracking hasUpdated, out Secured<Boolean, Value_bool> currentValue, string myName)
			: base(myName, hasUpdated, out currentValue)
		{
		}
    /// <summary>
    /// Builds from a sibling instance and hands back, through currentValue, the holder assigned by
    /// the base constructor.
    /// </summary>
    internal BooleanImmutableProperty(BooleanImmutableProperty cousin, out Secured<Boolean, Value_bool> currentValue)
			: base(cousin, out currentValue)
		{
		}
    /// <summary>
    /// The copy constructor hands out no holder, so the caller gets no Secured handle to the copy's
    /// value.
    /// </summary>
    internal BooleanImmutableProperty(BooleanImmutableProperty old)
			: base(old)
		{
		}
  }
  /// <summary>
  /// Foundation logic for generic boolean properties
  /// </summary>
	[Serializable]
	public sealed class BooleanWriteableProperty : Writeable<bool, Value_bool>
	{
		/// <summary>
		/// Unlike the immutable variant, this needs a change tracker as well as an update tracker,
		/// and it exposes both a current-value holder and a default-value holder.
		/// </summary>
		internal BooleanWriteableProperty(Tracking hasChanges, Tracking hasUpdated, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue, string myName)
		  : base(myName, hasChanges, hasUpdated, out currentValue, out defaultValue)
    {
    }

		internal BooleanWriteableProperty(BooleanWriteableProperty cousin, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
		  : base(cousin, out currentValue, out defaultValue)
		{
		}

		internal BooleanWriteableProperty(BooleanWriteableProperty old)
		  : base(old)
		{
		}

    /// <summary>
    /// Accepts exactly what Value_bool.TryValidate accepts; this property adds no rule of its own.
    /// </summary>
    protected override bool Validate(bool value)
    {
      return Value_bool.TryValidate(value);
    }
  }

  /// <summary>
  /// Foundation logic for generic boolean properties
  /// </summary>
	[Serializable]
	public sealed class UnlockedProperty : Writeable<bool, Value_bool>
	{
    /// <summary>
    /// Fixed name given to the base by both non-copy constructors, so every UnlockedProperty built
    /// that way carries the same name.
    /// </summary>
    public static readonly string MyName = "UnlockedProperty";
    internal UnlockedProperty(Tracking hasChanges, Tracking hasUpdated, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
		  : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
    {
      // The out holders are only assigned once the base constructor has run, so these calls must
      // come after it. Default is set before current, and both end up true whatever the base
      // assigned.
      defaultValue.SetValue(true);
      currentValue.SetValue(true);
    }

		internal UnlockedProperty(UnlockedProperty cousin, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
		  : base(cousin, out currentValue, out defaultValue)
    {
      // The cousin path also forces both values to true after the base has built them from the
      // cousin.
      defaultValue.SetValue(true);
      currentValue.SetValue(true);
    }

		/// <summary>
		/// Unlike the other two constructors, this one does not force the values to true.
		/// </summary>
		internal UnlockedProperty(UnlockedProperty old)
		  : base(old)
		{
		}

    protected override bool Validate(bool value)
    {
      return Value_bool.TryValidate(value);
    }

  }

  /// <summary>
  /// Foundation logic for generic time unlocked properties
  /// </summary>
  [Serializable]
  public sealed class TimeUnlockedProperty : Immutable<String, Value_string>
  {
    /// <summary>
    /// Fixed name for an immutable property that holds its value as a string rather than a bool.
    /// </summary>
    public static readonly string MyName = "TimeUnlockedProperty";
    internal TimeUnlockedProperty(Tracking hasUpdated, out Secured<string, Value_string> currentValue)
      : base(MyName, hasUpdated, out currentValue)
    {
    }

    internal TimeUnlockedProperty(TimeUnlockedProperty cousin, out Secured<string, Value_string> currentValue)
      : base(cousin, out currentValue)
    {
    }

    internal TimeUnlockedProperty(TimeUnlockedProperty old)
      : base(old)
    {
    }
  }

	[Serializable]
	public sealed class OverclockEnabledProperty : Writeable<bool, Value_bool>
	{
		/// <summary>
		/// Fixed name given to the base by both non-copy constructors.
		/// </summary>
		public static readonly string MyName = "OverclockEnabledProperty";
		internal OverclockEnabledProperty(Tracking hasChanges, Tracking hasUpdated, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
			: base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
		{
		}

		internal OverclockEnabledProperty(OverclockEnabledProperty cousin, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
			: base(cousin, out currentValue, out defaultValue)
		{
		}

		internal OverclockEnabledProperty(OverclockEnabledProperty old)
			: base(old)
		{
		}

		protected override bool Validate(bool value)
		{
			return Value_bool.TryValidate(value);
		}
	}

  /// <summary>
  /// Protocol that will be used
  /// </summary>
	[Serializable]
	public sealed class FanSpeedProtocol : Writeable<Protocol, Value_protocol>
  {
    public static readonly string MyName = "FanSpeedProtocolProperty";
    /// <summary>
    /// Unlike most types above, this one has public constructors; the fixed name it passes ends in
    /// Property although the class name does not.
    /// </summary>
    public FanSpeedProtocol(Tracking hasChanges, Tracking hasUpdated, out Secured<Protocol, Value_protocol> currentValue, out Secured<Protocol, Value_protocol> defaultValue)
		  : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
    {
    }

    public FanSpeedProtocol(FanSpeedProtocol cousin, out Secured<Protocol, Value_protocol> currentValue, out Secured<Protocol, Value_protocol> defaultValue)
		  : base(cousin, out currentValue, out defaultValue)
    {
    }

    public FanSpeedProtocol(FanSpeedProtocol old)
		  : base(old)
    {
    }

    /// <summary>
    /// Only RPM and Percent pass, per Value_protocol.TryValidate; any other Protocol value, such as
    /// one cast from an unlisted int, is rejected.
    /// </summary>
    protected override bool Validate(Protocol value)
    {
      return Value_protocol.TryValidate(value);
    }
  }

  /// <summary>
  /// Algorithm that will be used
  /// </summary>
	[Serializable]
	public sealed class FanSpeedAlgorithm : Writeable<Algorithm, Value_algorithm>
	{
		public static readonly string MyName = "FanSpeedAlgorithm";
    public FanSpeedAlgorithm(Tracking hasChanges, Tracking hasUpdated, out Secured<Algorithm, Value_algorithm> currentValue, out Secured<Algorithm, Value_algorithm> defaultValue)
		  : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
    {
    }

    public FanSpeedAlgorithm(FanSpeedAlgorithm cousin, out Secured<Algorithm, Value_algorithm> currentValue, out Secured<Algorithm, Value_algorithm> defaultValue)
		  : base(cousin, out currentValue, out defaultValue)
    {
    }

    public FanSpeedAlgorithm(FanSpeedAlgorithm old)
		  : base(old)
    {
    }

    /// <summary>
    /// Only Automatic and Manual pass; any other Algorithm value is rejected.
    /// </summary>
    protected override bool Validate(Algorithm value)
    {
      return Value_algorithm.TryValidate(value);
    }
  }



}
