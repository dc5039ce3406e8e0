/*
 * Sealed serializable boolean setting used as an on/off control; each constructor only forwards to
 * the base setting, building it from fresh values and a name, from a cousin control, or as a copy.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.OverDrive2.Graphics.Shared
{
      [Serializable]
	public sealed class SEnabled_Control : SPropertySetting_bool
	{
    	internal SEnabled_Control(out _bool_ current_, out _bool_ default_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
			: base(out current_, out default_, hasChanges_, hasUpdated_, name_)
		{
			return;
		}


		internal SEnabled_Control(out _bool_ current_, out _bool_ default_, SEnabled_Control cousin_)
			: base(out current_, out default_, cousin_)
		{
			return;
		}


		internal SEnabled_Control(SEnabled_Control old_)
			: base(old_)
		{
			return;
		}
	}
}
