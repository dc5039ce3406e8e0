/*
 * Groups one boolean on/off control into a feature. Each constructor builds the base feature in a
 * matching way (from fresh values, from a cousin feature or as a copy of an old one), then creates
 * Enabled the same way and lists it as the single entry of _SProperties.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.OverDrive2.Graphics.Shared
{
      [Serializable]
	public sealed class SOverDrive2Feature : SFeature
	{
          public static readonly string FeatureName = "OverDrive2";
          public SEnabled_Control Enabled;

		internal SOverDrive2Feature(out _bool_ current_, out _bool_ default_, out _Usability_ usability_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
			: base(name_, out usability_, hasChanges_, hasUpdated_)
		{
          // current_ and default_ are assigned through the control's constructor, which passes
          // them on to the base setting.
          Enabled = new SEnabled_Control(out current_, out default_, hasChanges_, hasUpdated_, "Enable/Disable OverDrive2");
          // The array must be built after Enabled exists; otherwise it would hold a null entry.
          _SProperties = new SProperty[] { Enabled };
		}


		internal SOverDrive2Feature(out _bool_ current_, out _bool_ default_, out _Usability_ usability_, SOverDrive2Feature cousin_)
			: base(out usability_, cousin_)
		{
          // Reads cousin_.Enabled, so cousin_ must not be null.
          Enabled = new SEnabled_Control(out current_, out default_, cousin_.Enabled);
          _SProperties = new SProperty[] { Enabled };
		}

		internal SOverDrive2Feature(SOverDrive2Feature old_)
			: base(old_)
		{
          Enabled = new SEnabled_Control(old_.Enabled);
          _SProperties = new SProperty[] { Enabled };
		}

    }
}
