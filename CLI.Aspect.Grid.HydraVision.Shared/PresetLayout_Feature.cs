/*
 * Wraps the preset-layout control in a feature. The feature shares its two tracking objects with
 * the control and lists the control as its only writeable.
 */
using VELVIVEX.CLI.Foundation;
using System;

namespace VELVIVEX.CLI.Aspect.Grid.HydraVision.Shared {
  [Serializable]
  public sealed class PresetLayout_Feature : Feature {
    public static readonly string MyName = "PresetLayout_Feature";
    public readonly PresetLayout_Control Control;
    internal PresetLayout_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue) : base( MyName, hasChanges, hasUpdated, out usability ) {
      Control = new PresetLayout_Control( hasChanges, hasUpdated, out currentValue, out defaultValue );
      Writeables = new IWriteable[] { Control };
    }
    /// <summary>
    /// The copy gets a new control built from the old feature's control rather than the same
    /// instance.
    /// </summary>
    internal PresetLayout_Feature(PresetLayout_Feature old) : base( old ) {
      Control = new PresetLayout_Control( old.Control );
      Writeables = new IWriteable[] { Control };
    }
  } // class PresetLayout_Feature
} // namespace VELVIVEX.CLI.Aspect.Grid.HydraVision.Shared
