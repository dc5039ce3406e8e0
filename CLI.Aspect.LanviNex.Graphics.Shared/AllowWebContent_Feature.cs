using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.LanviNex.Graphics.Shared
{
	/// <summary>Whether this is usable on this system or not</summary>
	[Serializable]
	public sealed partial class AllowWebContent_Feature : Feature
	{
		#region Properties


		/// <summary>Whether web content is allowed</summary>
		/// <value>Whether web content is allowed</value>
		public readonly BooleanWriteableProperty AllowWebContent;
		#endregion

		#region Variables
		/// <summary>This is the name of this feature that goes into various outputs</summary>
		public readonly static String MyName = "AllowWebContent";
		#endregion

		#region Constructors

		/// <summary>Create new if valid feature wouldn't it?</summary>
		/// <param name="hasChanges">Uses an out parameter so can't go straight to base</param>
		/// <param name="hasUpdated">Uses an out parameter so can't go straight to base</param>
		/// <param name="usability">Uses an out parameter so can't go straight to base</param>
		/// <param name="currentAllowWebContent">Current Usable value</param>
		/// <param name="defaultAllowWebContent">Default Usable value</param>
		public AllowWebContent_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> currentAllowWebContent,
									   out Secured<bool, Value_bool> defaultAllowWebContent)
			: base(MyName, hasChanges, hasUpdated, out usability) {
			// The property shares the feature's own change and update trackers, so edits to the
			// value flag the same feature and snapshot; the out parameters hand back the current
			// and default holders that only the constructor can fill.
			AllowWebContent = new BooleanWriteableProperty(hasChanges, hasUpdated, out currentAllowWebContent, out defaultAllowWebContent);
			// The single-entry array is the list of writeable properties this feature exposes; it
			// must hold the same instance as the field, or writes through the list would not reach
			// AllowWebContent.
			Writeables = new IWriteable[1] { AllowWebContent };
		}

		/// <summary>Create new based on parameter inputs</summary>
		/// <param name="cousin">The one we are basing this one on</param>
		/// <param name="usability">Under the covers versions fill this in.</param>
		/// <param name="currentAllowWebContent">Under the covers versions fill this in.</param>
		/// <param name="defaultAllowWebContent">Under the covers versions fill this in.</param>
		public AllowWebContent_Feature(AllowWebContent_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> currentAllowWebContent,
										out Secured<bool, Value_bool> defaultAllowWebContent)
			: base(cousin, out usability) {
			// Built from the cousin's property, so it takes its values from that one while the
			// holders passed back through the out parameters belong to this new copy.
			AllowWebContent = new BooleanWriteableProperty(cousin.AllowWebContent, out currentAllowWebContent, out defaultAllowWebContent);
			// Rebuilt so the list points at this copy's property and not at the cousin's.
			Writeables = new IWriteable[1] { AllowWebContent };
		}

		/// <summary>Create a new one based on existing</summary>
		/// <param name="old">One we are basing this one on</param>
		public AllowWebContent_Feature(AllowWebContent_Feature old)
			: base(old)
		{
			// A separate property object, so the copy and the old feature do not share one
			// instance.
			AllowWebContent = new BooleanWriteableProperty(old.AllowWebContent);
			// Must be set after the field, since the array captures the field's value at this
			// point.
			Writeables = new IWriteable[1] { AllowWebContent };
		}
		#endregion
	}
}
