/*
 * Sealed screen-position control that adds nothing to SPropertySetting_ScreenPosition: its fresh,
 * cousin and copy constructors pass their arguments straight to the matching base constructors.
 * Internal access limits creation to the same assembly, where SScreenAdjustment builds it.
 */
using System;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Shared
{
    [Serializable]
    public sealed class SScreenPosition_Control : SPropertySetting_ScreenPosition
    {
        internal SScreenPosition_Control(out _ScreenPosition_ current_, out _ScreenPosition_ default_,
            _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_ ) :
            base(out current_, out default_, hasChanges_, hasUpdated_, name_)
        {
        }

        internal SScreenPosition_Control(out _ScreenPosition_ current_, out _ScreenPosition_ default_, SScreenPosition_Control cousin_) :
            base(out current_, out default_, cousin_)
        {
        }

        internal SScreenPosition_Control(SScreenPosition_Control old_) :
            base(old_)
        {
        }
    }
}
