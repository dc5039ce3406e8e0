/*
 * Wraps one boolean restore-to-factory control as a feature under the name in MyName. The feature
 * and its control are built together in one of three ways: from new change trackers, from a cousin
 * feature, or as a copy of an old instance.
 */
using System;

using VELVIVEX.CLI.Foundation;
namespace VELVIVEX.CLI.Aspect.BrateVan.Platform.Shared
{
  [Serializable()]
  public sealed partial class RestoreFactory_Feature : Feature
  {
    public static readonly string MyName;
    public readonly RestoreFactory_Control Control;

#region Core
#region General

    static RestoreFactory_Feature()
    {
      MyName = "RestoreFactory";
    }

    /// <summary>
    /// The feature and its control get the same hasChanges and hasUpdated trackers. The caller gets
    /// back the usability handle and the current-value and default-value handles through the out
    /// parameters.
    /// </summary>
    internal RestoreFactory_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
      : base(MyName, hasChanges, hasUpdated, out usability)
    {
      this.Control = new RestoreFactory_Control(hasChanges, hasUpdated, out currentValue, out defaultValue);
      // Writeables holds only the control, so that control is the one writeable item this feature
      // exposes.
      this.Writeables = new IWriteable[] { this.Control };
    }

    internal RestoreFactory_Feature(RestoreFactory_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
      : base(cousin, out usability)
    {
      this.Control = new RestoreFactory_Control(cousin.Control, out currentValue, out defaultValue);
      this.Writeables = new IWriteable[] { this.Control };
    }

    internal RestoreFactory_Feature(RestoreFactory_Feature old)
      : base(old)
    {
      this.Control = new RestoreFactory_Control(old.Control);
      this.Writeables = new IWriteable[] { this.Control };
    }

#endregion
#endregion
  }
}
