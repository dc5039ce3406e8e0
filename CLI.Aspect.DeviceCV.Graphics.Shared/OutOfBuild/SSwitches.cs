/*
 * Defines two on/off features, SCenterTimingSupport and SUseCustomSettings, built the same way:
 * each wraps one SSwitch_Control named after the feature and lists it as the only entry in
 * _SProperties. The fresh constructor returns the control's Current and Default holders through
 * out parameters. The cousin constructor builds the control from the cousin's control. The copy
 * constructor builds a new control from old_'s through its copy constructor.
 */
using System;

using LOG_Foundation = VELVIVEX.LOG.Foundation;
using ACE_Foundation = VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared
{
  [Serializable]
  public sealed class SCenterTimingSupport : ACE_Foundation.SFeature
  {
    public static readonly string FeatureName = "Center Timing Support";

    public SCenterTimingSupport(out ACE_Foundation._bool_ current_, out ACE_Foundation._bool_ default_, out ACE_Foundation._Usability_ usability_, ACE_Foundation._boolean_ hasChanges_, ACE_Foundation._boolean_ hasUpdated_)
      : base(FeatureName, out usability_, hasChanges_, hasUpdated_)
    {
      // The control takes the feature name unchanged, so the feature and its single property carry
      // the same name.
      Control = new SSwitch_Control(out current_, out default_, hasChanges_, hasUpdated_, FeatureName);
      _SProperties = new ACE_Foundation.SProperty[] { Control };
    }

    public SCenterTimingSupport(out ACE_Foundation._bool_ current_, out ACE_Foundation._bool_ default_, out ACE_Foundation._Usability_ usability_, SCenterTimingSupport cousin_)
      : base(out usability_, cousin_)
    {
      // The out values come from the control's cousin constructor applied to the cousin's control,
      // so both features build on the same source control.
      Control = new SSwitch_Control(out current_, out default_, cousin_.Control);
      _SProperties = new ACE_Foundation.SProperty[] { Control };
    }

    public SCenterTimingSupport(SCenterTimingSupport old_)
      : base(old_)
    {
      // Builds a new control from old_'s through the SSwitch_Control copy constructor and lists it
      // again as the only property.
      Control = new SSwitch_Control(old_.Control);
      _SProperties = new ACE_Foundation.SProperty[] { Control };
    }

    public readonly SSwitch_Control Control;
  }

  [Serializable]
  public sealed class SUseCustomSettings : ACE_Foundation.SFeature
  {
    public static readonly string FeatureName = "Use Custom Settings";

    public SUseCustomSettings(out ACE_Foundation._bool_ current_, out ACE_Foundation._bool_ default_, out ACE_Foundation._Usability_ usability_, ACE_Foundation._boolean_ hasChanges_, ACE_Foundation._boolean_ hasUpdated_)
      : base(FeatureName, out usability_, hasChanges_, hasUpdated_)
    {
      // Same layout as SCenterTimingSupport, differing only in the feature name given to the
      // feature and its control.
      Control = new SSwitch_Control(out current_, out default_, hasChanges_, hasUpdated_, FeatureName);
      _SProperties = new ACE_Foundation.SProperty[] { Control };
    }

    public SUseCustomSettings(out ACE_Foundation._bool_ current_, out ACE_Foundation._bool_ default_, out ACE_Foundation._Usability_ usability_, SUseCustomSettings cousin_)
      : base(out usability_, cousin_)
    {
      Control = new SSwitch_Control(out current_, out default_, cousin_.Control);
      _SProperties = new ACE_Foundation.SProperty[] { Control };
    }

    public SUseCustomSettings(SUseCustomSettings old_)
      : base(old_)
    {
      Control = new SSwitch_Control(old_.Control);
      _SProperties = new ACE_Foundation.SProperty[] { Control };
    }

    public readonly SSwitch_Control Control;
  }

}//end of namespace CLI.Aspect.DeviceCV.Graphics.Shared
