/*
 * Defines the writeable boolean control that Samplefeature2_Feature owns. Its three internal
 * constructors forward to the Writeable base: one builds a fresh control on the given trackers,
 * one seeds the control from a cousin control, and one copies an existing control.
 */
namespace VELVIVEX.CLI.Caste.HydraVision.Shared
{
  using VELVIVEX.CLI.Foundation;
  using System;
  
  [Serializable]
  public sealed class Samplefeature2_Control : Writeable<bool, Value_bool>
  {
    public static readonly string MyName;

    static Samplefeature2_Control()
    {
      MyName = "Samplefeature2_Control";
    }

    internal Samplefeature2_Control(Tracking hasChanges, Tracking hasUpdated, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue) : base(Samplefeature2_Control.MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
    {
    }

    internal Samplefeature2_Control(Samplefeature2_Control cousin, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue) : base(cousin, out currentValue, out defaultValue)
    {
    }
    
    internal Samplefeature2_Control(Samplefeature2_Control old) : base(old) {}

    /// <summary>
    /// Whether a new value is accepted depends only on the result of Value_bool.TryValidate.
    /// </summary>
    protected override bool Validate(bool value)
    {
      return Value_bool.TryValidate(value);
    }
  }
}
