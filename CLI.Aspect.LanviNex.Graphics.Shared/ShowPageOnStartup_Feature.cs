using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.LanviNex.Graphics.Shared
{
	/// <summary>Whether this is usable on this system or not</summary>
	[Serializable]
	public sealed class ShowPageOnStartup_Feature : Feature
	{
		#region Properties

		/// <summary>Whether the page is shown on startup</summary>
		/// <value>Whether the page is shown on startup</value>
		public readonly BooleanWriteableProperty ShowPageOnStartup;
		#endregion

		#region Variables
		/// <summary>This is the name of this feature that goes into various outputs</summary>
		public readonly static String MyName = "ShowPageOnStartup";
		#endregion

		#region Constructors

		/// <summary>Create new if valid feature wouldn't it?</summary>
		/// <param name="hasChanges">Uses an out parameter so can't go straight to base</param>
		/// <param name="hasUpdated">Uses an out parameter so can't go straight to base</param>
		/// <param name="usability">Uses an out parameter so can't go straight to base</param>
		/// <param name="currentShowPageOnStartup">Current Usable value</param>
		/// <param name="defaultShowPageOnStartup">Default Usable value</param>
		public ShowPageOnStartup_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> currentShowPageOnStartup,
									   out Secured<bool, Value_bool> defaultShowPageOnStartup)
			: base(MyName, hasChanges, hasUpdated, out usability) {
			// The property shares the feature's change and update trackers, so edits to
			// ShowPageOnStartup mark the same feature and snapshot; the out parameters return the
			// current and default holders that are filled only here.
			ShowPageOnStartup = new BooleanWriteableProperty(hasChanges, hasUpdated, out currentShowPageOnStartup, out defaultShowPageOnStartup);
			// The single-entry array is what exposes the writeable property; it must reference the
			// same instance as the field so writes through the list reach ShowPageOnStartup.
			Writeables = new IWriteable[1] { ShowPageOnStartup };
		}

		/// <summary>Create new based on parameter inputs</summary>
		/// <param name="cousin">The one we are basing this one on</param>
		/// <param name="usability">Under the covers versions fill this in.</param>
		/// <param name="currentShowPageOnStartup">Under the covers versions fill this in.</param>
		/// <param name="defaultShowPageOnStartup">Under the covers versions fill this in.</param>
		public ShowPageOnStartup_Feature(ShowPageOnStartup_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> currentShowPageOnStartup,
										out Secured<bool, Value_bool> defaultShowPageOnStartup)
			: base(cousin, out usability) {
			// Built from the cousin's property, while the current and default holders returned
			// through the out parameters belong to this new copy.
			ShowPageOnStartup = new BooleanWriteableProperty(cousin.ShowPageOnStartup, out currentShowPageOnStartup, out defaultShowPageOnStartup);
			// Rebuilt so the list points at this copy's property, not the cousin's.
			Writeables = new IWriteable[1] { ShowPageOnStartup };
		}

		/// <summary>Create a new one based on existing</summary>
		/// <param name="old">One we are basing this one on</param>
		public ShowPageOnStartup_Feature(ShowPageOnStartup_Feature old)
			: base(old) {
			// A separate property object, so this copy and the old feature do not share one
			// instance.
			ShowPageOnStartup = new BooleanWriteableProperty(old.ShowPageOnStartup);
			// Set after the field, since the array captures the field's value at this point.
			Writeables = new IWriteable[1] { ShowPageOnStartup };
		}
		#endregion
	}
}
