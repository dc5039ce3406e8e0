/*
 * Declares a named read-only property holding an AudioDeviceInfoList on the Immutable base; one
 * constructor returns its value holder through currentValue, and the other copies an existing
 * property.
 */
namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
	using System;
	using VELVIVEX.CLI.Foundation;

	[Serializable]
	public sealed class AudioDeviceInfoList_Property : Immutable<AudioDeviceInfoList, Value_AudioDeviceInfoList>
	{
		public static readonly String MyName = "AudioDeviceInfoList_Property";

		internal AudioDeviceInfoList_Property(Tracking hasUpdated, out Secured<AudioDeviceInfoList, Value_AudioDeviceInfoList> currentValue)
			: base(MyName, hasUpdated, out currentValue)
		{ }

		internal AudioDeviceInfoList_Property(AudioDeviceInfoList_Property old)
			: base(old)
		{ }
	}
}
