/*
 * Holds one named video preset: its index in a list and its brightness, contrast, saturation,
 * gamma and hue values. The constructor sets all of these once and does no range checking.
 */
namespace VELVIVEX.CLI.Aspect.VideoOverlay.Graphics.Dashboard
{
	public sealed class VideoPreset
	{
		internal string name;

		internal int listIndex;

		internal int brightness;

		internal int contrast;

		internal int saturation;

		internal int gamma;

		internal int hue;

		internal VideoPreset(string name, int index, int brightness, int contrast, int saturation, int gamma, int hue)
		{
			this.name = name;
			listIndex = index;
			this.brightness = brightness;
			this.contrast = contrast;
			this.saturation = saturation;
			this.gamma = gamma;
			this.hue = hue;
		}
	}
}
