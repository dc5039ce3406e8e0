/*
 * Defines the property wrappers for the CrossFire mode setting: a writeable
 * PredefinedCrossFireMode value, a writeable string value, and a read-only CrossFireModeSet. Each
 * class mirrors its base with three constructors. The first is a fresh one that takes a name and
 * the shared Tracking objects. The second builds from a cousin instance. The third copies an old
 * instance. The first two return the Secured value slots to the caller through out parameters.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared
{
  [Serializable]
  public sealed class CrossFireMode_Property : Writeable<PredefinedCrossFireMode, Value_PredefinedCrossFireMode>
  {
    /// <summary>
    /// Availability flag kept beside the value. The base never sees this field, so the cousin and
    /// copy constructors assign it themselves, and the fresh constructor leaves it false.
    /// </summary>
    public bool isAvailable;
    internal CrossFireMode_Property(out Secured<PredefinedCrossFireMode, Value_PredefinedCrossFireMode> currentValue, out Secured<PredefinedCrossFireMode, Value_PredefinedCrossFireMode> defaultValue,
                         Tracking hasChanges, Tracking hasUpdated, string name)
      : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue) { }
    internal CrossFireMode_Property(out Secured<PredefinedCrossFireMode, Value_PredefinedCrossFireMode> currentValue, out Secured<PredefinedCrossFireMode, Value_PredefinedCrossFireMode> defaultValue,
                         CrossFireMode_Property cousin_)
      : base(cousin_, out currentValue, out defaultValue)
    {
      isAvailable = cousin_.isAvailable;
    }
    internal CrossFireMode_Property(CrossFireMode_Property old_)
      : base(old_)
    {
      isAvailable = old_.isAvailable;
    }
    /// <summary>
    /// Accepts every PredefinedCrossFireMode, so any assignment passes validation here.
    /// </summary>
    protected override bool Validate(PredefinedCrossFireMode value)
    {
      return true;
    }
  }

  [Serializable]
  public sealed class CrossFireMode_AsOtherApp_Property : Writeable<string, Value_string>
  {
    public bool isAvailable;
    internal CrossFireMode_AsOtherApp_Property(out Secured<string, Value_string> currentValue, out Secured<string, Value_string> defaultValue,
                         Tracking hasChanges, Tracking hasUpdated, string name)
      : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue) { }
    internal CrossFireMode_AsOtherApp_Property(out Secured<string, Value_string> currentValue, out Secured<string, Value_string> defaultValue,
                         CrossFireMode_AsOtherApp_Property cousin_)
      : base(cousin_, out currentValue, out defaultValue)
    {
      isAvailable = cousin_.isAvailable;
    }
    internal CrossFireMode_AsOtherApp_Property(CrossFireMode_AsOtherApp_Property old_)
      : base(old_)
    {
      isAvailable = old_.isAvailable;
    }
    protected override bool Validate(string value)
    {
      return true;
    }
    /// <summary>
    /// Always reports the property as at its default, whatever its current value.
    /// </summary>
    public override bool AtDefault() { return true; }
  }

  [Serializable]
  public sealed class CrossFireMode_PredefinedModes_Property : Immutable<CrossFireModeSet, Value_CrossFireModeSet>
  {
    internal CrossFireMode_PredefinedModes_Property(out Secured<CrossFireModeSet, Value_CrossFireModeSet> currentValue, Tracking hasUpdated, string name) :
      base(name, hasUpdated, out currentValue) { }
    internal CrossFireMode_PredefinedModes_Property(out Secured<CrossFireModeSet, Value_CrossFireModeSet> currentValue, CrossFireMode_PredefinedModes_Property cousin_) :
      base(cousin_, out currentValue) { }
    internal CrossFireMode_PredefinedModes_Property(CrossFireMode_PredefinedModes_Property old_) :
      base(old_) { }
  }
}
