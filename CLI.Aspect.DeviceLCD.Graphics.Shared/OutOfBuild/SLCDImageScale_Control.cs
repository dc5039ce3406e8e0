/*
 * Sealed image-scale setting whose three internal constructors only forward to
 * SPropertySetting_LCDImageScale: one builds a fresh setting, one shares a cousin's stored values
 * and one copies an old instance, so all behaviour lives in that base.
 */
using System;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Shared
{
  // If there are no derivations we don't have to
  // make these classes abstract anymore.
  //
  [Serializable]
  public sealed class SLCDImageScale_Control : SPropertySetting_LCDImageScale
  {
    internal SLCDImageScale_Control(out _LCDImageScale_ Current_, out _LCDImageScale_ Default_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
      : base(out Current_, out Default_, hasChanges_, hasUpdated_, name_)
    { }

    internal SLCDImageScale_Control(out _LCDImageScale_ Current_, out _LCDImageScale_ Default_, SLCDImageScale_Control cousin_)
      : base(out Current_, out Default_, cousin_)
    { }

    internal SLCDImageScale_Control(SLCDImageScale_Control old_)
      : base(old_)
    { }
  }
}
