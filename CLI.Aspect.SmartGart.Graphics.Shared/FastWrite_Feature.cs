/*
 * Exposes the FastWrite control as a Feature named "FastWrite". Feature and control share the name
 * and both trackers, and every constructor sets Writeables to a one-item array holding the
 * control.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.SmartGart.Graphics.Shared
{
	[Serializable]
	public sealed class FastWrite_Feature : Feature
	{
		public static readonly System.String MyName = "FastWrite";

		public FastWrite_Control Control;

		public FastWrite_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<OffOn, Value_OffOn> currentValue, out Secured<OffOn, Value_OffOn> defaultValue)
			: base(MyName, hasChanges, hasUpdated, out usability)
		{
			Control = new FastWrite_Control(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue);

			Writeables = new IWriteable[] { Control };
		}

		/// <summary>
		/// The control is built from the cousin's control. The usability, current and default
		/// holders are passed back through the out parameters.
		/// </summary>
		public FastWrite_Feature(FastWrite_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<OffOn, Value_OffOn> currentValue, out Secured<OffOn, Value_OffOn> defaultValue)
			: base(cousin, out usability)
		{
			Control = new FastWrite_Control(cousin.Control, out currentValue, out defaultValue);

			Writeables = new IWriteable[] { Control };
		}

		public FastWrite_Feature(FastWrite_Feature old)
			: base(old)
		{
			Control = new FastWrite_Control(old.Control);

			Writeables = new IWriteable[] { Control };
		}
	}
}
