/*
 * Groups the audio properties into one feature: a read-only device list, two writeable device
 * choices for the default and communication devices, and a writeable check-box flag. The first
 * constructor creates each property from the shared hasChanges and hasUpdated trackers. It hands
 * each property's Secured value holders back through its out parameters, so the caller ends up
 * with the holders for usability and every property value. The copy constructor instead builds
 * each property from the old feature's. Both constructors then fill the Immutables and Writeables
 * arrays with these instances.
 */
namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
	using System;
	using VELVIVEX.CLI.Foundation;

	[Serializable]
	public sealed class Audio_Feature : Feature
	{
		public static readonly String MyName = "Audio";

		/// <summary>
		/// List of available audio devices.
		/// </summary>
		public readonly AudioDeviceInfoList_Property AudioDevicesInfoList;

		/// <summary>
		/// Unlike the list, these three fields are not readonly. If one is replaced later, the
		/// Writeables array still points to the instance set in the constructor.
		/// </summary>
		public AudioDeviceInfo_Property DefaultAudioDevice;
		public AudioDeviceInfo_Property DefaultCommunicationDevice;
		public AudioDismissibleMessageCheckBox_Property AudioDismissibleMessageCheckBoxState;

		#region Construction
		public Audio_Feature(Tracking hasChanges, Tracking hasUpdated,
							 out Secured<Usability, Value_Usability> usability,
							 out Secured<AudioDeviceInfoList, Value_AudioDeviceInfoList> currentAudioDevicesList,
							 out Secured<AudioDeviceInfo, Value_AudioDeviceInfo> currentDefaultAudioDevice,
							 out Secured<AudioDeviceInfo, Value_AudioDeviceInfo> defaultDefaultAudioDevice,
							 out Secured<AudioDeviceInfo, Value_AudioDeviceInfo> currentDefaultCommunicationDevice,
							 out Secured<AudioDeviceInfo, Value_AudioDeviceInfo> defaultDefaultCommunicationDevice,
							 out Secured<bool, Value_bool> audioDismissibleMessageCheckBoxCurrent,
							 out Secured<bool, Value_bool> audioDismissibleMessageCheckBoxDefault)
			: base(MyName, hasChanges, hasUpdated, out usability)
		{
			// The list property receives only hasUpdated, because the Immutable base constructor
			// takes no change tracker; the writeable properties receive both trackers.
			AudioDevicesInfoList = new AudioDeviceInfoList_Property(hasUpdated, out currentAudioDevicesList);

			DefaultAudioDevice = new AudioDeviceInfo_Property(hasChanges, hasUpdated, out currentDefaultAudioDevice, out defaultDefaultAudioDevice);
			DefaultCommunicationDevice = new AudioDeviceInfo_Property(hasChanges, hasUpdated, out currentDefaultCommunicationDevice, out defaultDefaultCommunicationDevice);
			AudioDismissibleMessageCheckBoxState = new AudioDismissibleMessageCheckBox_Property(hasChanges, hasUpdated, out audioDismissibleMessageCheckBoxCurrent, out audioDismissibleMessageCheckBoxDefault);

			// We need the immutable properties to be updated before the writeable properties.
			Immutables = new IImmutable[] { AudioDevicesInfoList };
			Writeables = new IWriteable[] { DefaultAudioDevice, DefaultCommunicationDevice, AudioDismissibleMessageCheckBoxState };
			// The copy constructor does not assign this field.
			ProfileControlling_ = ProfileControllingOptions.None;
		}

		public Audio_Feature(Audio_Feature old)
			: base(old)
		{
			// Each property is rebuilt through its own copy constructor, so the new feature holds
			// new property objects, and the arrays below reference these rather than the old ones.
			AudioDevicesInfoList = new AudioDeviceInfoList_Property(old.AudioDevicesInfoList);
			DefaultAudioDevice = new AudioDeviceInfo_Property(old.DefaultAudioDevice);
			DefaultCommunicationDevice = new AudioDeviceInfo_Property(old.DefaultCommunicationDevice);
			AudioDismissibleMessageCheckBoxState = new AudioDismissibleMessageCheckBox_Property(old.AudioDismissibleMessageCheckBoxState);

			// We need the immutable properties to be updated before the writeable properties.
			Immutables = new IImmutable[] { AudioDevicesInfoList };
			Writeables = new IWriteable[] { DefaultAudioDevice, DefaultCommunicationDevice, AudioDismissibleMessageCheckBoxState };
		}
		#endregion
	}
}
