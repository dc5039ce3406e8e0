/*
 * Declares a writeable Boolean property for the audio dismissible message check box. Its
 * constructor returns the current and default value holders through out parameters, and its
 * validation defers to Value_bool.TryValidate.
 */
namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
	using System;
	using VELVIVEX.CLI.Foundation;

	[Serializable]
	public sealed class AudioDismissibleMessageCheckBox_Property :
		Writeable<Boolean, Value_bool>
	{
		/// <summary>
		/// This string reads Disable rather than Dismissible, and it, not the class name, is the
		/// name the base receives.
		/// </summary>
		public static readonly String MyName = "AudioDisableMessageCheckBox_Property";

		internal AudioDismissibleMessageCheckBox_Property(Tracking hasChanges, Tracking hasUpdated,
									out Secured<Boolean, Value_bool> currentValue,
									out Secured<Boolean, Value_bool> defaultValue)
			: base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
		{
		}

		internal AudioDismissibleMessageCheckBox_Property(AudioDismissibleMessageCheckBox_Property old)
			: base(old)
		{ }

		protected override Boolean Validate(Boolean value)
		{
			return Value_bool.TryValidate(value);
		}
	}
}
