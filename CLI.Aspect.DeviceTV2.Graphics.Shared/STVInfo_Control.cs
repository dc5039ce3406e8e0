/*
 * Sealed TV-info control with no members of its own. Its internal fresh, cousin and copy
 * constructors forward straight to SPropertySetting_TVInfo, and SScreenAdjustment builds it as
 * TVInfoCtrl in each of its constructors.
 */
using System;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Shared
{
	[Serializable]
    public sealed class STVInfo_Control : SPropertySetting_TVInfo
    {
        #region Constructors/destructors

        internal STVInfo_Control(out _TVInfo_ current_, out _TVInfo_ default_,
            _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_) :
            base(out current_, out default_, hasChanges_, hasUpdated_, name_ )
        {
        }

        internal STVInfo_Control(out _TVInfo_ current_, out _TVInfo_ default_, STVInfo_Control cousin_) :
            base(out current_, out default_, cousin_)
        {
        }

        internal STVInfo_Control(STVInfo_Control old_) :
            base(old_)
        {
        }
        #endregion Constructors/destructors
    }
}
