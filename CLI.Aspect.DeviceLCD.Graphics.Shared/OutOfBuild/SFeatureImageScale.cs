/*
 * Wraps a single image-scale setting control as a named feature, so it can be handled through the
 * SFeature base. Each constructor builds Control in the matching mode (fresh, sharing a cousin's
 * values, or copying an old instance) and makes it the only entry of _SProperties.
 */
using System;

using VELVIVEX.CLI.Foundation;
using LOG = VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Shared
{
  [Serializable]
  // Can be CLI.Model.Type
  //
  public sealed class SFeatureImageScale : SFeature
  {
    public readonly SLCDImageScale_Control Control;

    public SFeatureImageScale(out _LCDImageScale_ Current_, out _LCDImageScale_ Default_, out _Usability_ usability_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
      : base(name_, out usability_, hasChanges_, hasUpdated_)
    {
      // Current_ and Default_ come straight from the control's wrappers, so the caller can write
      // into the same objects the control reads.
      Control = new SLCDImageScale_Control(out Current_, out Default_, hasChanges_, hasUpdated_, name_);
      _SProperties = new SProperty[]{Control};
    }

    public SFeatureImageScale(out _LCDImageScale_ Current_, out _LCDImageScale_ Default_, out _Usability_ usability_, SFeatureImageScale cousin_)
      : base(out usability_, cousin_)
    {
      Control = new SLCDImageScale_Control(out Current_, out Default_, cousin_.Control);
      _SProperties = new SProperty[]{Control};
    }

    public SFeatureImageScale(SFeatureImageScale old_)
      : base(old_)
    {
      Control = new SLCDImageScale_Control(old_.Control);
      _SProperties = new SProperty[]{Control};
    }

    public static readonly string FeatureName = "Image Scale";
  }
}
