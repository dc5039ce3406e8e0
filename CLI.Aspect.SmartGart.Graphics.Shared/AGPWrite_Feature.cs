/*
 * Packages the AGPWrite control as a Feature named "AGPWrite". The feature and control receive the
 * same trackers, and each constructor puts the control into Writeables as its only entry.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.SmartGart.Graphics.Shared
{
	[Serializable]
	public sealed class AGPWrite_Feature : Feature
	{
		public static readonly System.String MyName = "AGPWrite";

		public AGPWrite_Control Control;

		public AGPWrite_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<OffOn, Value_OffOn> currentValue, out Secured<OffOn, Value_OffOn> defaultValue)
			: base(MyName, hasChanges, hasUpdated, out usability)
		{
			Control = new AGPWrite_Control(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue);

			Writeables = new IWriteable[] { Control };
		}

		/// <summary>
		/// Starts from the cousin's control and returns the usability, current and default holders
		/// to the caller through the out parameters.
		/// </summary>
		public AGPWrite_Feature(AGPWrite_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<OffOn, Value_OffOn> currentValue, out Secured<OffOn, Value_OffOn> defaultValue)
			: base(cousin, out usability)
		{
			Control = new AGPWrite_Control(cousin.Control, out currentValue, out defaultValue);

			Writeables = new IWriteable[] { Control };
		}

		public AGPWrite_Feature(AGPWrite_Feature old)
			: base(old)
		{
			Control = new AGPWrite_Control(old.Control);

			Writeables = new IWriteable[] { Control };
		}
	}
}
