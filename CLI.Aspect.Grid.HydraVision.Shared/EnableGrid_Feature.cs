/*
 * Wraps the enable-grid control in a feature. The feature and its control are built from the same
 * two tracking objects, and the feature exposes the control as its only writeable.
 */
using VELVIVEX.CLI.Foundation;
using System;

namespace VELVIVEX.CLI.Aspect.Grid.HydraVision.Shared {
  [Serializable]
  public sealed class EnableGrid_Feature : Feature {
    public static readonly string MyName = "EnableGrid_Feature";
    public readonly EnableGrid_Control Control;
    internal EnableGrid_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue) : base( MyName, hasChanges, hasUpdated, out usability ) {
      Control = new EnableGrid_Control( hasChanges, hasUpdated, out currentValue, out defaultValue );
      Writeables = new IWriteable[] { Control };
    }
    /// <summary>
    /// Copying builds a new control from the old one, so the copy holds its own control instance.
    /// </summary>
    internal EnableGrid_Feature(EnableGrid_Feature old) : base( old ) {
      Control = new EnableGrid_Control( old.Control );
      Writeables = new IWriteable[] { Control };
    }
  } // class EnableGrid_Feature
} // namespace VELVIVEX.CLI.Aspect.Grid.HydraVision.Shared
