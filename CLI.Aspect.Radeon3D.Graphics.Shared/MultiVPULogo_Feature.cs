/*
 * Wraps a single boolean switch as a Feature registered under the name DisplayCrossfireLogo. Each
 * constructor builds a new BooleanWriteableProperty from its matching source: the tracking
 * objects, a cousin's Control, or an old Control. It then lists that property as the feature's
 * only writeable, so the Writeables array always points at this instance's own Control.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared
{
  [Serializable]
  public sealed class MultiVPULogo_Feature : Feature
  {
    public static readonly string MyName = "DisplayCrossfireLogo";
    public readonly BooleanWriteableProperty Control;

    internal MultiVPULogo_Feature(Tracking hasChanges, Tracking hasUpdated,
      out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
      : base(MyName, hasChanges, hasUpdated, out usability)
    {
      Control = new BooleanWriteableProperty(hasChanges, hasUpdated, out currentValue, out defaultValue);
      Writeables = new IWriteable[] { Control };
    }

    internal MultiVPULogo_Feature(MultiVPULogo_Feature cousin,
      out Secured<Usability, Value_Usability> usability,
      out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
      : base(cousin, out usability)
    {
      Control = new BooleanWriteableProperty(cousin.Control, out currentValue, out defaultValue);
      Writeables = new IWriteable[] { Control };
    }

    internal MultiVPULogo_Feature(MultiVPULogo_Feature old)
      : base(old)
    {
      Control = new BooleanWriteableProperty(old.Control);

      Writeables = new IWriteable[] { Control };
    }
  }
}
