using System;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Shared
{
  // If there are no derivations we don't have to
  // make these classes abstract anymore.
  //
  [Serializable]
  public sealed class SLCDInfo_Control : SPropertySetting_LCDInfo
  {
    /// <summary>
    /// Constructors are internal, so instances are built through the feature classes. This one
    /// makes new wrappers tied to the given flags.
    /// </summary>
    internal SLCDInfo_Control(out _LCDInfo_ Current_, out _LCDInfo_ Default_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
      : base(out Current_, out Default_, hasChanges_, hasUpdated_, name_)
    { }

    /// <summary>
    /// Shares the cousin's stored values.
    /// </summary>
    internal SLCDInfo_Control(out _LCDInfo_ Current_, out _LCDInfo_ Default_, SLCDInfo_Control cousin_)
      : base(out Current_, out Default_, cousin_)
    { }

    /// <summary>
    /// Makes an independent deep copy.
    /// </summary>
    internal SLCDInfo_Control(SLCDInfo_Control old_)
      : base(old_)
    { }
  }
}
