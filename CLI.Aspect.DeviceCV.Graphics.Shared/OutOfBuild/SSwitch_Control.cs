/*
 * Gives the boolean property setting a sealed concrete type whose three constructors (fresh,
 * cousin and copy) each pass their arguments unchanged to the matching base constructor, adding no
 * state or checks of their own.
 */
using System;

using LOG_Foundation = VELVIVEX.LOG.Foundation;
using ACE_Foundation = VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared
{
  /// <summary>
  /// Defines the <see cref="SSwitch_Control"/> class.
  /// </summary>
  [Serializable]
  public sealed class SSwitch_Control : ACE_Foundation.SPropertySetting_bool
  {
    public SSwitch_Control(out ACE_Foundation._bool_ current_, out ACE_Foundation._bool_ default_, ACE_Foundation._boolean_ hasChanges_, ACE_Foundation._boolean_ hasUpdated_, string name_)
        : base(out current_, out default_, hasChanges_, hasUpdated_, name_)
    {
    }

    public SSwitch_Control(out ACE_Foundation._bool_ current_, out ACE_Foundation._bool_ default_, SSwitch_Control cousin_)
        : base(out current_, out default_, cousin_)
    {
    }

    public SSwitch_Control(SSwitch_Control old_)
        : base(old_)
    {
    }
  }

}//end of namespace CLI.Aspect.DeviceCV.Graphics.Shared
