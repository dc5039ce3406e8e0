/*
 * Defines two writeable properties of the overclock process, one holding a Result and one a flag
 * for automatic overclocking. Each has a fixed MyName and fresh, cousin and copy constructors.
 * Their Validate overrides defer to the static TryValidate of Value_result and Value_bool.
 */
using System;
using VELVIVEX.CLI.Foundation;

// ReSharper disable CheckNamespace
namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Shared
// ReSharper restore CheckNamespace
{
  /// <summary>
  /// Compute the result of the overclock process
  /// </summary>
  [Serializable]
  public sealed class ResultProperty : Writeable<Result, Value_result>
  {
    /// <summary>
    /// Fixed name given to the base by both non-copy constructors.
    /// </summary>
    public static readonly string MyName = "ResultProperty";
    internal ResultProperty(Tracking hasChanges, Tracking hasUpdated, out Secured<Result, Value_result> currentValue, out Secured<Result, Value_result> defaultValue) :
      base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
    {
    }
    internal ResultProperty(ResultProperty cousin, out Secured<Result, Value_result> currentValue, out Secured<Result, Value_result> defaultValue) :
      base(cousin, out currentValue, out defaultValue)
    {
    }
    internal ResultProperty(ResultProperty old)
      : base(old)
    {
    }

    protected override bool Validate(Result value)
    {
      // Passed, Failed, FailedOnPowerUnplug and UnKnown pass; only a Result value outside those
      // four is rejected.
      return Value_result.TryValidate(value);
    }
  }

  /// <summary>
  /// Compute the OverclockAuto Enabled property
  /// </summary>
  [Serializable]
  public sealed class AutoOverclockEnabledProperty : Writeable<bool, Value_bool>
  {
    /// <summary>
    /// Fixed name given to the base by both non-copy constructors, so every instance built that way
    /// shares it.
    /// </summary>
    public static readonly string MyName = "AutoOverclockEnabledProperty";
    internal AutoOverclockEnabledProperty(Tracking hasChanges, Tracking hasUpdated, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue) :
      base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
    {
    }
    internal AutoOverclockEnabledProperty(AutoOverclockEnabledProperty cousin, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue) :
      base(cousin, out currentValue, out defaultValue)
    {
    }
    internal AutoOverclockEnabledProperty(AutoOverclockEnabledProperty old)
      : base(old)
    {
    }

    protected override bool Validate(bool value)
    {
      return Value_bool.TryValidate(value);
    }
  }
}
