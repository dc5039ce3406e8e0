/*
 * Defines integer properties: one read-only, and two writeable ones whose Validate checks a
 * candidate against other properties' current values. IntegerWriteableProperty accepts a value
 * within the inclusive range from Min to Max. IntegerStepsProperty also requires that an
 * UnlockedProperty reads true and that Step is positive, unless Step is zero. The limit properties
 * are held by reference, so their values are read when validation runs, not at construction.
 */
using System;
using VELVIVEX.CLI.Foundation;

// ReSharper disable CheckNamespace
namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Shared
// ReSharper restore CheckNamespace
{
  /// <summary>
  /// Foundation logic for generic IntegerImmutableProperty
  /// </summary>
  [Serializable]
  public sealed class IntegerImmutableProperty : Immutable<int, Value_int>
  {
    internal IntegerImmutableProperty(Tracking hasUpdated, out Secured<int, Value_int> currentValue, string myName)
      : base(myName, hasUpdated, out currentValue)
    {
    }

    internal IntegerImmutableProperty(IntegerImmutableProperty cousin, out Secured<int, Value_int> currentValue)
      : base(cousin, out currentValue)
    {
    }

    internal IntegerImmutableProperty(IntegerImmutableProperty old)
      : base(old)
    {
    }
  }

	/// <summary>
	/// Foundation logic for generic IntegerStepsProperty
	/// </summary>
	[Serializable]
	public sealed class IntegerStepsProperty : Writeable<int, Value_int>
	{
    /// <summary>
    /// These are references to sibling properties, not copies; their Current values are read on
    /// each Validate call.
    /// </summary>
    private readonly IntegerImmutableProperty Min;
    private readonly IntegerImmutableProperty Max;
    private readonly IntegerImmutableProperty Step;
    private readonly UnlockedProperty UnLocked;

    internal IntegerStepsProperty(Tracking hasChanges, Tracking hasUpdated, out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue, IntegerImmutableProperty min, IntegerImmutableProperty max, IntegerImmutableProperty step, UnlockedProperty unLocked, string myName)
      : base(myName, hasChanges, hasUpdated, out currentValue, out defaultValue)
    {
      Min = min;
      Max = max;
      Step = step;
      UnLocked = unLocked;
    }

    /// <summary>
    /// Shares the cousin's Min, Max, Step and UnLocked objects, so both instances validate against
    /// the same limits.
    /// </summary>
    internal IntegerStepsProperty(IntegerStepsProperty cousin, out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue)
      : base(cousin, out currentValue, out defaultValue)
    {
      Min = cousin.Min;
      Max = cousin.Max;
      Step = cousin.Step;
      UnLocked = cousin.UnLocked;
    }

    /// <summary>
    /// The copy path takes new limit properties from the caller but keeps old's UnLocked object.
    /// </summary>
    internal IntegerStepsProperty(IntegerStepsProperty old, IntegerImmutableProperty min, IntegerImmutableProperty max, IntegerImmutableProperty step)
      : base(old)
    {
      Min = min;
      Max = max;
      Step = step;
      UnLocked = old.UnLocked;
    }

    protected override bool Validate(int value)
    {
      // A zero step accepts every value and skips the lock and range checks. For example, with
      // Step 0, Min 0 and Max 10, a value of 50 passes.
      if (0 == Step.Current)
        return true;

      // Example: with UnLocked true, Min 0, Max 100 and Step 5, the values 0, 3 and 100 pass and
      // 101 fails, because only the range is checked against the value. A negative Step, or
      // UnLocked false, rejects every value.
      return (UnLocked.Current && (value >= Min.Current) && (value <= Max.Current) && (0 < Step.Current));
    }
  }

  /// <summary>
  /// Foundation logic for generic IntegerWriteableProperty
  /// </summary>
  [Serializable]
  public sealed class IntegerWriteableProperty : Writeable<int, Value_int>
  {
    private readonly IntegerImmutableProperty Min;
    private readonly IntegerImmutableProperty Max;

    internal IntegerWriteableProperty(Tracking hasChanges, Tracking hasUpdated, out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue, IntegerImmutableProperty min, IntegerImmutableProperty max, string myName)
      : base(myName, hasChanges, hasUpdated, out currentValue, out defaultValue)
    {
      Min = min;
      Max = max;
    }

    internal IntegerWriteableProperty(IntegerWriteableProperty cousin, out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue)
      : base(cousin, out currentValue, out defaultValue)
    {
      Min = cousin.Min;
      Max = cousin.Max;
    }

    internal IntegerWriteableProperty(IntegerWriteableProperty old)
      : base(old)
    {
      Min = old.Min;
      Max = old.Max;
    }

    protected override bool Validate(int value)
    {
      // Both bounds are inclusive: with Min 0 and Max 100, 100 passes and 101 fails. If Min
      // exceeds Max, nothing passes.
      return ((value >= Min.Current) && (value <= Max.Current));
    }
  }
}
