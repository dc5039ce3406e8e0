/*
 * Defines the writeable boolean control that Samplefeature1_Feature owns. Its three internal
 * constructors pass straight to the Writeable base: one builds a fresh control on the given
 * trackers, one seeds the control from a cousin control, and one copies an existing control.
 */
namespace VELVIVEX.CLI.Caste.HydraVision.Shared
{
  using VELVIVEX.CLI.Foundation;
  using System;
  
  [Serializable]
  public sealed class Samplefeature1_Control : Writeable<bool, Value_bool>
  {
    public static readonly string MyName;

    static Samplefeature1_Control()
    {
      MyName = "Samplefeature1_Control";
    }

    internal Samplefeature1_Control(Tracking hasChanges, Tracking hasUpdated, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue) : base(Samplefeature1_Control.MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
    {
    }

    internal Samplefeature1_Control(Samplefeature1_Control cousin, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue) : base(cousin, out currentValue, out defaultValue)
    {
    }
    
    internal Samplefeature1_Control(Samplefeature1_Control old) : base(old) {}

    /// <summary>
    /// Whether a new value is accepted depends only on the result of Value_bool.TryValidate.
    /// </summary>
    protected override bool Validate(bool value)
    {
      return Value_bool.TryValidate(value);
    }
  }
}
