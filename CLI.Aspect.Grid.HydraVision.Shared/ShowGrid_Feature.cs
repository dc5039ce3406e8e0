/*
 * Wraps the show-grid control in a feature. The feature and its control are built from the same
 * two tracking objects, and the feature exposes the control as its only writeable.
 */
using VELVIVEX.CLI.Foundation;
using System;

namespace VELVIVEX.CLI.Aspect.Grid.HydraVision.Shared {
  [Serializable]
  public sealed class ShowGrid_Feature : Feature {
    public static readonly string MyName = "ShowGrid_Feature";
    public readonly ShowGrid_Control Control;
    internal ShowGrid_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue) : base( MyName, hasChanges, hasUpdated, out usability ) {
      Control = new ShowGrid_Control( hasChanges, hasUpdated, out currentValue, out defaultValue );
      Writeables = new IWriteable[] { Control };
    }
    /// <summary>
    /// Copying builds a new control from the old one, so the copy holds its own control instance.
    /// </summary>
    internal ShowGrid_Feature(ShowGrid_Feature old) : base( old ) {
      Control = new ShowGrid_Control( old.Control );
      Writeables = new IWriteable[] { Control };
    }
  } // class ShowGrid_Feature
} // namespace VELVIVEX.CLI.Aspect.Grid.HydraVision.Shared
