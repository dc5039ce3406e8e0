/*
 * Sealed overscan control whose three internal constructors only forward to
 * SPropertySetting_ScreenOverscan, which holds all of its state and behaviour. Being internal,
 * they can be called only from the same assembly, as SScreenAdjustment does.
 */
using System;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Shared
{
    [Serializable]
    public sealed class SScreenOverscan_Control : SPropertySetting_ScreenOverscan
    {
        internal SScreenOverscan_Control(out _ScreenOverscan_ current_, out _ScreenOverscan_ default_,
           _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_) :
           base(out current_, out default_, hasChanges_, hasUpdated_, name_)
        {
        }

        internal SScreenOverscan_Control(out _ScreenOverscan_ current_, out _ScreenOverscan_ default_, SScreenOverscan_Control cousin_) :
           base(out current_, out default_, cousin_)
        {
        }

        internal SScreenOverscan_Control(SScreenOverscan_Control old_) :
           base(old_)
        {
        }
    }
}
