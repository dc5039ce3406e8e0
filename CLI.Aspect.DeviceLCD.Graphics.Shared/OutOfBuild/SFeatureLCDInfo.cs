/*
 * Wraps one LCD info setting control as a named feature handled through the SFeature base; every
 * constructor builds Control in the matching mode and stores it as the sole entry of _SProperties.
 */
using System;

using VELVIVEX.CLI.Foundation;
using LOG = VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Shared
{
  [Serializable]
  // Can be CLI.Model.Type
  //
  public sealed class SFeatureLCDInfo : SFeature
  {
    public readonly SLCDInfo_Control Control;

    public SFeatureLCDInfo(out _LCDInfo_ Current_, out _LCDInfo_ Default_, out _Usability_ usability_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
      : base(name_, out usability_, hasChanges_, hasUpdated_)
    {
      Control = new SLCDInfo_Control(out Current_, out Default_, hasChanges_, hasUpdated_, name_);
      _SProperties = new SProperty[]{Control};
    }

    public SFeatureLCDInfo(out _LCDInfo_ Current_, out _LCDInfo_ Default_, out _Usability_ usability_, SFeatureLCDInfo cousin_)
      : base(out usability_, cousin_)
    {
      // The control reuses the cousin control's Current, Default and Requested wrappers, so a
      // value written through either feature is seen by both.
      Control = new SLCDInfo_Control(out Current_, out Default_, cousin_.Control);
      _SProperties = new SProperty[]{Control};
    }

    public SFeatureLCDInfo(SFeatureLCDInfo old_)
      : base(old_)
    {
      Control = new SLCDInfo_Control(old_.Control);
      _SProperties = new SProperty[]{Control};
    }

    public static readonly string FeatureName = "LCD Info";
  }
}
