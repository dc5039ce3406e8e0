// Stand-in for the display library's custom resolutions of a digital panel or a CRT (see ADL.cs): the timings of a
// size and refresh rate are computed (a reduced blanking: short porches, at least 460 us of vertical blank) or, for a
// user's own timing (standard 8), checked for agreement; the display takes progressive modes from 200 pixels a side up
// to its largest listed size at 24 to 75 Hz (or up to its highest listed rate) and up to 330 MHz, limits it reports
// with each timing. A custom resolution added is kept by the simulated display and becomes one of its modes; deleting
// it removes both, unless the display shows it.
namespace VELVIVEX.ADL
{
    using System;
    using System.Collections.Generic;
    using SimulatedDevice;
    using Result = VELVIVEX.ADL.ADLStatus;

    public struct ADLCustomResolution
    {
        public int iWidth;
        public int iHeight;
        public int iRefreshRate;
        public int iInterlaced;
        public int iTimingStandard;
        public int iHTotal;
        public int iHFrontPorch;
        public int iHSyncWidth;
        public int iHPolarity;
        public int iVTotal;
        public int iVFrontPorch;
        public int iVSyncWidth;
        public int iVPolarity;
        /// <summary>In kHz.</summary>
        public int iPixelClock;
        public int iMinResolution;
        public int iMaxResolution;
        public int iMinRefreshRate;
        public int iMaxRefreshRate;
        public int iMaxPixelClock;
    }

    public delegate int ADL_Display_CustomResolutions_Get_Delegate(int adapterIndex, int displayIndex, out ADLCustomResolution[] resolutions);
    public delegate int ADL_Display_CustomResolution_Compute_Delegate(int adapterIndex, int displayIndex, ref ADLCustomResolution resolution);
    public delegate int ADL_Display_CustomResolution_Set_Delegate(int adapterIndex, int displayIndex, ADLCustomResolution resolution);

    public static partial class ADL
    {
        public const int ADL_CUSTOM_TIMING_STANDARD = 8;
        private const int CustomColourDepth = 32;
        private const int MinimumSize = 200;
        private const int MinimumRefreshRate = 24;
        private const int MaximumRefreshRate = 75;
        private const int MaximumPixelClock = 330000;

        public static ADL_Display_CustomResolutions_Get_Delegate ADL_Display_CustomResolutions_Get = CustomResolutionsGet;
        public static ADL_Display_CustomResolution_Compute_Delegate ADL_Display_CustomResolution_Compute = CustomResolutionCompute;
        public static ADL_Display_CustomResolution_Set_Delegate ADL_Display_CustomResolution_Add = CustomResolutionAdd;
        public static ADL_Display_CustomResolution_Set_Delegate ADL_Display_CustomResolution_Delete = CustomResolutionDelete;

        private static Display TimedDisplay(int adapterIndex, int displayIndex, out int status)
        {
            Display display = FindDisplay(adapterIndex, displayIndex, out status);
            if (display != null && display.Kind != DisplayKind.DigitalFlatPanel && display.Kind != DisplayKind.Crt)
            {
                status = Result.ADL_ERR_NOT_SUPPORTED;
                return null;
            }
            return display;
        }

        private static int CustomResolutionsGet(int adapterIndex, int displayIndex, out ADLCustomResolution[] resolutions)
        {
            int status;
            Display display = TimedDisplay(adapterIndex, displayIndex, out status);
            resolutions = new ADLCustomResolution[0];
            if (display != null)
            {
                lock (Device.Sync)
                {
                    resolutions = Device.CustomTimings(display).ConvertAll(ToADL).ToArray();
                    for (int i = 0; i < resolutions.Length; i++)
                    {
                        Limit(display, ref resolutions[i]);
                    }
                }
            }
            return status;
        }

        private static int CustomResolutionCompute(int adapterIndex, int displayIndex, ref ADLCustomResolution resolution)
        {
            int status;
            Display display = TimedDisplay(adapterIndex, displayIndex, out status);
            if (display == null)
            {
                return status;
            }
            CustomTiming timing = FromADL(resolution);
            if (timing.Standard != ADL_CUSTOM_TIMING_STANDARD)
            {
                timing.HFrontPorch = 48;
                timing.HSyncWidth = 32;
                timing.HTotal = timing.Width + 160;
                timing.HPositive = true;
                timing.VFrontPorch = 3;
                timing.VSyncWidth = 6;
                double linePeriod = (1.0 / Math.Max(1, timing.RefreshRate) - 460e-6) / Math.Max(1, timing.Height);
                timing.VTotal = timing.Height + Math.Max(15, (int)Math.Ceiling(460e-6 / linePeriod));
                timing.VPositive = false;
                timing.PixelClock = (int)Math.Round((double)timing.HTotal * timing.VTotal * timing.RefreshRate / 250000.0) * 250;
            }
            double refresh = timing.HTotal * (double)timing.VTotal == 0 ? 0 : timing.PixelClock * 1000.0 / ((double)timing.HTotal * timing.VTotal);
            bool interlaced = resolution.iInterlaced != 0;
            resolution = ToADL(timing);
            Limit(display, ref resolution);
            bool fits = !interlaced
                && timing.Width >= MinimumSize && timing.Height >= MinimumSize && Math.Max(timing.Width, timing.Height) <= resolution.iMaxResolution
                && timing.RefreshRate >= MinimumRefreshRate && timing.RefreshRate <= resolution.iMaxRefreshRate && timing.PixelClock <= MaximumPixelClock
                && timing.HTotal >= timing.Width + timing.HFrontPorch + timing.HSyncWidth && timing.HFrontPorch > 0 && timing.HSyncWidth > 0
                && timing.VTotal >= timing.Height + timing.VFrontPorch + timing.VSyncWidth && timing.VFrontPorch > 0 && timing.VSyncWidth > 0
                && Math.Abs(refresh - timing.RefreshRate) < 1.0;
            return fits ? Result.ADL_OK : Result.ADL_ERR_INVALID_PARAM;
        }

        /// <summary>The display's limits: its largest listed size and refresh rate.</summary>
        private static void Limit(Display display, ref ADLCustomResolution resolution)
        {
            lock (Device.Sync)
            {
                resolution.iMaxResolution = 0;
                resolution.iMaxRefreshRate = MaximumRefreshRate;
                foreach (Mode mode in display.Modes)
                {
                    resolution.iMaxResolution = Math.Max(resolution.iMaxResolution, Math.Max(mode.Width, mode.Height));
                    resolution.iMaxRefreshRate = Math.Max(resolution.iMaxRefreshRate, mode.RefreshRate);
                }
            }
            resolution.iMinResolution = MinimumSize;
            resolution.iMinRefreshRate = MinimumRefreshRate;
            resolution.iMaxPixelClock = MaximumPixelClock;
        }

        /// <summary>Keeps the custom resolution (in place of one of the same size and rate) and makes it a mode.</summary>
        private static int CustomResolutionAdd(int adapterIndex, int displayIndex, ADLCustomResolution resolution)
        {
            int status = CustomResolutionCompute(adapterIndex, displayIndex, ref resolution);
            if (status != Result.ADL_OK)
            {
                return status;
            }
            Display display = Device.FindDisplay(displayIndex);
            CustomTiming timing = FromADL(resolution);
            lock (Device.Sync)
            {
                List<CustomTiming> kept = Device.CustomTimings(display);
                kept.RemoveAll(t => t.SameMode(timing));
                kept.Add(timing);
                Mode mode = new Mode(timing.Width, timing.Height, CustomColourDepth, timing.RefreshRate);
                if (!display.Modes.Exists(m => m.SameAs(mode)))
                {
                    display.Modes.Add(mode);
                }
            }
            return Result.ADL_OK;
        }

        private static int CustomResolutionDelete(int adapterIndex, int displayIndex, ADLCustomResolution resolution)
        {
            int status;
            Display display = TimedDisplay(adapterIndex, displayIndex, out status);
            if (display == null)
            {
                return status;
            }
            CustomTiming timing = FromADL(resolution);
            Mode mode = new Mode(timing.Width, timing.Height, CustomColourDepth, timing.RefreshRate);
            lock (Device.Sync)
            {
                List<CustomTiming> kept = Device.CustomTimings(display);
                if (!kept.Exists(t => t.SameMode(timing)))
                {
                    return Result.ADL_ERR_INVALID_PARAM;
                }
                if (mode.SameAs(display.Current))
                {
                    return Result.ADL_ERR;
                }
                kept.RemoveAll(t => t.SameMode(timing));
                display.Modes.RemoveAll(m => m.SameAs(mode));
            }
            return Result.ADL_OK;
        }

        private static ADLCustomResolution ToADL(CustomTiming timing)
        {
            return new ADLCustomResolution
            {
                iWidth = timing.Width, iHeight = timing.Height, iRefreshRate = timing.RefreshRate, iTimingStandard = timing.Standard,
                iHTotal = timing.HTotal, iHFrontPorch = timing.HFrontPorch, iHSyncWidth = timing.HSyncWidth, iHPolarity = timing.HPositive ? 0 : 1,
                iVTotal = timing.VTotal, iVFrontPorch = timing.VFrontPorch, iVSyncWidth = timing.VSyncWidth, iVPolarity = timing.VPositive ? 0 : 1,
                iPixelClock = timing.PixelClock,
            };
        }

        private static CustomTiming FromADL(ADLCustomResolution resolution)
        {
            return new CustomTiming
            {
                Width = resolution.iWidth, Height = resolution.iHeight, RefreshRate = resolution.iRefreshRate, Standard = resolution.iTimingStandard,
                HTotal = resolution.iHTotal, HFrontPorch = resolution.iHFrontPorch, HSyncWidth = resolution.iHSyncWidth, HPositive = resolution.iHPolarity == 0,
                VTotal = resolution.iVTotal, VFrontPorch = resolution.iVFrontPorch, VSyncWidth = resolution.iVSyncWidth, VPositive = resolution.iVPolarity == 0,
                PixelClock = resolution.iPixelClock,
            };
        }
    }
}
