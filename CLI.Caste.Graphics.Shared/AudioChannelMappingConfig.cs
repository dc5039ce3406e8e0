/*
 * Declares two enums with fixed integer values: the names of audio channels, where values 9 to 14
 * are unused, and the kinds of action applied to a channel mapping configuration.
 */
namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
	using VELVIVEX.LOG.Foundation;

	public enum ChannelName
	{
		Channel_L = 0,
		Channel_R = 1,
		Channel_C = 2,
		Channel_Sub = 3,
		Channel_RL = 4,
		Channel_RR = 5,
		Channel_SL = 6,
		Channel_SR = 7,
		Channel_Silent = 8,
		Channel_No_Association = 15
	}

	public enum AudioChannelMappingConfigApplyType
	{
		NoAction = 0,
		Enable = 1,
		SaveProfile = 2,
		Disable = 3,
		TestProfile = 4,
		AdjustDelay = 5,
		SaveDelay = 6
	}
}
