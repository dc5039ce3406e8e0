/*
 * Sealed screen-size control with no state of its own. Each internal constructor forwards
 * unchanged to the matching SPropertySetting_ScreenSize constructor, and SScreenAdjustment uses
 * all three: fresh, from a cousin and as a copy.
 */
using System;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Shared
{
    [Serializable]
    public sealed class SScreenSize_Control : SPropertySetting_ScreenSize
    {
        internal SScreenSize_Control(out _ScreenSize_ current_, out _ScreenSize_ default_,
            _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_) :
            base(out current_, out default_, hasChanges_, hasUpdated_, name_)
        {
        }

        internal SScreenSize_Control(out _ScreenSize_ current_, out _ScreenSize_ default_, SScreenSize_Control cousin_) :
            base(out current_, out default_, cousin_)
        {
        }

        internal SScreenSize_Control(SScreenSize_Control old_) :
            base(old_)
        {
        }
    }
}
