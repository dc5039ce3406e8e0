// Stand-in for the TV settings of ATIDEMOS.DLL: the image quality, video (multimedia pass-through) mode and
// signal format of the simulated adapter's TV, its screen position and size, and its limits. The TV keeps its
// values in its own store (SimulatedDevice.Display.Settings). A set takes only the values whose Adjustable flag
// the caller raised; the others keep theirs.
using SimulatedDevice;
using VELVIVEX.DEM.Graphics;

namespace VELVIVEX.DEM.OS
{
    public sealed partial class ATIDEMOS : IDEMDeviceTV2Settings_0601, IDEMDeviceTVSettings_0601
    {
        /// <summary>
        /// Contrast, saturation and flicker removal are levels; the composite sharpness (less, standard, more, maximum,
        /// black and white), the S-video sharpness (less, standard, more, black and white) and the dot crawl (standard,
        /// frozen) are choices by index. The signal format is one bit of the formats the TV's encoder sends.
        /// </summary>
        static TV2InfoStruct InitialTv()
        {
            TV2InfoStruct info = new TV2InfoStruct();
            info.Contrast = Adjustment(0, 200, 1, 100);
            info.Saturation = Adjustment(0, 200, 1, 100);
            info.LumaFlickerRemoval = Adjustment(0, 100, 1, 50);
            info.DotCrawl = Adjustment(0, 1, 1, 0);
            info.FilterControlComp = Adjustment(0, 4, 1, 1);
            info.FilterControlSVideo = Adjustment(0, 3, 1, 1);
            info.MultimediaPassThru = Switch(false);
            info.VideoFormat.Adjustable = true;
            info.VideoFormat.SuppportedRangeBitVector = Device.TvSignalFormats;
            info.VideoFormat.DefaultValue = info.VideoFormat.CurrentValue = Device.TvDefaultSignalFormat;
            return info;
        }

        public int GetTV2DisplayDataAndInfo(int adapterIndex, int displayIndex, ref TV2InfoStruct info)
        {
            Display display = FindDisplay(adapterIndex, displayIndex, DisplayKind.Tv);
            if (display == null)
            {
                return Missing(adapterIndex, displayIndex);
            }
            info = Load(display.Settings, "TV2Info", InitialTv());
            return Ok;
        }

        /// <summary>
        /// Keeps the flagged values when all of them lie in their ranges and a flagged signal format is one format the
        /// TV sends; otherwise nothing changes.
        /// </summary>
        public int SetTV2DisplayDataAndInfo(int adapterIndex, int displayIndex, TV2InfoStruct info)
        {
            Display display = FindDisplay(adapterIndex, displayIndex, DisplayKind.Tv);
            if (display == null)
            {
                return Missing(adapterIndex, displayIndex);
            }
            lock (Device.Sync)
            {
                TV2InfoStruct kept = Load(display.Settings, "TV2Info", InitialTv());
                Take(ref kept.Contrast, info.Contrast);
                Take(ref kept.Saturation, info.Saturation);
                Take(ref kept.LumaFlickerRemoval, info.LumaFlickerRemoval);
                Take(ref kept.DotCrawl, info.DotCrawl);
                Take(ref kept.FilterControlComp, info.FilterControlComp);
                Take(ref kept.FilterControlSVideo, info.FilterControlSVideo);
                if (info.MultimediaPassThru.Adjustable)
                {
                    kept.MultimediaPassThru.CurrentValue = info.MultimediaPassThru.CurrentValue;
                }
                int format = info.VideoFormat.CurrentValue;
                if (info.VideoFormat.Adjustable)
                {
                    if (format <= 0 || (format & (format - 1)) != 0 || (format & kept.VideoFormat.SuppportedRangeBitVector) == 0)
                    {
                        return BadParameter;
                    }
                    kept.VideoFormat.CurrentValue = format;
                }
                if (!InRange(kept.Contrast, kept.Saturation, kept.LumaFlickerRemoval, kept.DotCrawl, kept.FilterControlComp, kept.FilterControlSVideo))
                {
                    return BadParameter;
                }
                Keep(display.Settings, "TV2Info", kept);
            }
            return Ok;
        }

        public int GetTV2DisplayLimitsInfo(int adapterIndex, int displayIndex, ref TV2DisplayLimitsInfoStruct limits)
        {
            Display display = FindDisplay(adapterIndex, displayIndex, DisplayKind.Tv);
            if (display == null)
            {
                return Missing(adapterIndex, displayIndex);
            }
            Largest(display, out limits.MaxResolutionX, out limits.MaxResolutionY, out limits.MaxRefreshRate);
            return Ok;
        }

        public int GetTVDisplayLimitsInfo(int adapterIndex, int displayIndex, out TVDisplayLimitsInfoStruct limits)
        {
            limits = new TVDisplayLimitsInfoStruct();
            Display display = FindDisplay(adapterIndex, displayIndex, DisplayKind.Tv);
            if (display == null)
            {
                return Missing(adapterIndex, displayIndex);
            }
            Largest(display, out limits.MaxResolutionX, out limits.MaxResolutionY, out limits.MaxRefreshRate);
            return Ok;
        }

        /// <summary>The picture's size and its offset from the TV's top left edge, in hundredths of the TV's width and height.</summary>
        const int TvScreen = 100;

        static TV2InfoSizeAndPosStruct InitialTvSizeAndPosition()
        {
            TV2InfoSizeAndPosStruct info = new TV2InfoSizeAndPosStruct();
            info.ScreenPosHorizontal = Adjustment(0, TvScreen / 2, 1, 10);
            info.ScreenPosVertical = Adjustment(0, TvScreen / 2, 1, 10);
            info.ScreenSizeHorizontal = Adjustment(TvScreen / 2, TvScreen, 1, 80);
            info.ScreenSizeVertical = Adjustment(TvScreen / 2, TvScreen, 1, 80);
            return info;
        }

        public int GetTV2DisplaySizeAndPosition(int adapterIndex, int displayIndex, ref TV2InfoSizeAndPosStruct info)
        {
            Display display = FindDisplay(adapterIndex, displayIndex, DisplayKind.Tv);
            if (display == null)
            {
                return Missing(adapterIndex, displayIndex);
            }
            info = Load(display.Settings, "TV2SizeAndPosition", InitialTvSizeAndPosition());
            return Ok;
        }

        /// <summary>Keeps a size and position in their ranges whose picture stays on the TV.</summary>
        public int SetTV2DisplaySizeAndPosition(int adapterIndex, int displayIndex, TV2InfoSizeAndPosStruct info)
        {
            Display display = FindDisplay(adapterIndex, displayIndex, DisplayKind.Tv);
            if (display == null)
            {
                return Missing(adapterIndex, displayIndex);
            }
            TV2InfoSizeAndPosStruct kept = Load(display.Settings, "TV2SizeAndPosition", InitialTvSizeAndPosition());
            kept.ScreenPosHorizontal.CurrentValue = info.ScreenPosHorizontal.CurrentValue;
            kept.ScreenPosVertical.CurrentValue = info.ScreenPosVertical.CurrentValue;
            kept.ScreenSizeHorizontal.CurrentValue = info.ScreenSizeHorizontal.CurrentValue;
            kept.ScreenSizeVertical.CurrentValue = info.ScreenSizeVertical.CurrentValue;
            if (!InRange(kept.ScreenPosHorizontal, kept.ScreenPosVertical, kept.ScreenSizeHorizontal, kept.ScreenSizeVertical)
                || kept.ScreenPosHorizontal.CurrentValue + kept.ScreenSizeHorizontal.CurrentValue > TvScreen
                || kept.ScreenPosVertical.CurrentValue + kept.ScreenSizeVertical.CurrentValue > TvScreen)
            {
                return BadParameter;
            }
            Keep(display.Settings, "TV2SizeAndPosition", kept);
            return Ok;
        }
    }
}
