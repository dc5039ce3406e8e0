// Stand-in for the video settings of ATIDEMOS.DLL: overlay colour, theater mode, video colour and quality
// items, de-interlacing and video capabilities of the simulated adapter, kept in SimulatedDevice.Device.Settings.
// The adapter has every video capability; its items are the 23 video items the program knows (0 brightness,
// 1 contrast, 2 hue, 3 saturation, 4 gamma, in the video pages' ranges, then the quality items) and its five
// de-interlacing methods.
using System;
using SimulatedDevice;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.DEM.Graphics.Device.I0706;

namespace VELVIVEX.DEM.OS
{
    public sealed partial class ATIDEMOS :
        IDEMVideoOverlaySettings_0600, IDEMVideoTheaterModeSettings_0601, IDEMMMVideoSettings_0804, IDEMMMVideoSettings_1010,
        IDEMMMDeIntLacingSettings_0601, IDEMMMDeIntLacingSettings_1010, IDEMGraphicsVideoCaps_0906, IDEMGraphicsVideoCaps_1010, IDEMMMPlayback_0601
    {
        /// <summary>Overlay items in order: brightness, contrast, hue, saturation, gamma (minimum, maximum, default).</summary>
        static readonly int[,] OverlayRanges = { { -100, 100, 0 }, { 0, 200, 100 }, { -180, 180, 0 }, { 0, 200, 100 }, { 50, 250, 100 } };
        const int VideoItems = 23;
        const int ColourItems = 5;
        const int DemoModeItem = 19;
        const int DeinterlacingMethods = 5;
        const uint EnabledByDefault = (uint)VideoDataStruct.flagList.FLAG_DEF;
        const uint EnabledNow = (uint)VideoDataStruct.flagList.FLAG_CUR;

        public int GetVideoOverlayAdjustDataAndInfo(int adapterIndex, out OverlayDataStruct[] data)
        {
            data = new OverlayDataStruct[0];
            if (!IsAdapter(adapterIndex))
            {
                return BadParameter;
            }
            data = new OverlayDataStruct[OverlayRanges.GetLength(0)];
            for (int i = 0; i < data.Length; i++)
            {
                data[i].OverlayItemIndex = i;
                data[i].OverlayAdjustable = true;
                data[i].MinValue = OverlayRanges[i, 0];
                data[i].MaxValue = OverlayRanges[i, 1];
                data[i].DefaultValue = OverlayRanges[i, 2];
                data[i].CurrentValue = Load(Device.Settings, "Overlay." + i, OverlayRanges[i, 2]);
            }
            return Ok;
        }

        public int SetVideoOverlayAdjustData(int adapterIndex, int item, int value)
        {
            if (!IsAdapter(adapterIndex) || item < 0 || item >= OverlayRanges.GetLength(0)
                || value < OverlayRanges[item, 0] || value > OverlayRanges[item, 1])
            {
                return BadParameter;
            }
            Keep(Device.Settings, "Overlay." + item, value);
            return Ok;
        }

        public int GetVideoOverlayTheaterModeInfo(int adapterIndex, ref int displayMode, ref int theaterSettings)
        {
            return GetVideoTheaterModeInfo(adapterIndex, ref displayMode, ref theaterSettings);
        }

        public int SetVideoOverlayTheaterModeInfo(int adapterIndex, int displayMode, int theaterSettings)
        {
            return SetVideoTheaterModeInfo(adapterIndex, displayMode, theaterSettings);
        }

        public int GetVideoTheaterModeInfo(int adapterIndex, ref int displayMode, ref int theaterSettings)
        {
            if (!IsAdapter(adapterIndex))
            {
                return BadParameter;
            }
            displayMode = Load(Device.Settings, "TheaterMode.DisplayMode", 0);
            // (the low nibble is the scale ratio; a card starts with 1, the video's own size)
            theaterSettings = Load(Device.Settings, "TheaterMode.Settings", 1);
            return Ok;
        }

        public int SetVideoTheaterModeInfo(int adapterIndex, int displayMode, int theaterSettings)
        {
            if (!IsAdapter(adapterIndex))
            {
                return BadParameter;
            }
            Keep(Device.Settings, "TheaterMode.DisplayMode", displayMode);
            Keep(Device.Settings, "TheaterMode.Settings", theaterSettings);
            return Ok;
        }

        /// <summary>Video colour items in order: brightness, contrast, hue, saturation, gamma (minimum, maximum, step, default).</summary>
        static readonly float[,] ColourRanges = { { -100, 100, 1, 0 }, { 0, 2, 0.01f, 1 }, { -30, 30, 0.5f, 0 }, { 0, 2, 0.01f, 1 }, { -1, 6, 1, 0 } };

        /// <summary>The colour items (0 to 4) are on by default; demo mode (19) is a mode from 0 (off) to 3; the quality items go from 0 to 100.</summary>
        static MMVideoDataStruct InitialVideoItem(int item)
        {
            MMVideoDataStruct data = new MMVideoDataStruct();
            data.VideoItemIndex = item;
            data.VideoAdjustable = true;
            data.Step = 1;
            if (item < ColourItems)
            {
                data.MinValue = ColourRanges[item, 0];
                data.MaxValue = ColourRanges[item, 1];
                data.Step = ColourRanges[item, 2];
                data.DefaultValue = ColourRanges[item, 3];
                data.Enable = EnabledByDefault | EnabledNow;
            }
            else if (item == DemoModeItem)
            {
                // Off, split screen, enhanced video on, enhanced video off.
                data.MaxValue = 3;
            }
            else
            {
                data.MaxValue = 100;
                data.DefaultValue = 50;
            }
            data.CurrentValue = data.DefaultValue;
            return data;
        }

        public int GetMMVideoAdjustInfo(int adapterIndex, out MMVideoDataStruct[] data, ref bool applicationDecides)
        {
            data = new MMVideoDataStruct[0];
            if (!IsAdapter(adapterIndex))
            {
                return BadParameter;
            }
            data = new MMVideoDataStruct[VideoItems];
            for (int i = 0; i < VideoItems; i++)
            {
                data[i] = Load(Device.Settings, "Video." + i, InitialVideoItem(i));
            }
            applicationDecides = Load(Device.Settings, "Video.ApplicationDecides", false);
            return Ok;
        }

        public int GetMMVideoAdjustInfo(int adapterIndex, BDFDataStruct bdf, out MMVideoDataStruct[] data, ref bool applicationDecides)
        {
            return GetMMVideoAdjustInfo(adapterIndex, out data, ref applicationDecides);
        }

        public int SetMMVideoAdjustData(int adapterIndex, MMVideoSetDataStruct[] data, bool commit)
        {
            return SetMMVideoAdjustData(adapterIndex, data, commit, Load(Device.Settings, "Video.ApplicationDecides", false));
        }

        /// <summary>Keeps each item's value and whether it is on; all of them or, when one is wrong, none.</summary>
        public int SetMMVideoAdjustData(int adapterIndex, MMVideoSetDataStruct[] data, bool commit, bool applicationDecides)
        {
            if (!IsAdapter(adapterIndex) || data == null)
            {
                return BadParameter;
            }
            lock (Device.Sync)
            {
                MMVideoDataStruct[] items = new MMVideoDataStruct[data.Length];
                for (int i = 0; i < data.Length; i++)
                {
                    int item = data[i].VideoItemIndex;
                    if (item < 0 || item >= VideoItems)
                    {
                        return BadParameter;
                    }
                    items[i] = Load(Device.Settings, "Video." + item, InitialVideoItem(item));
                    if (data[i].CurrentValue < items[i].MinValue || data[i].CurrentValue > items[i].MaxValue)
                    {
                        return BadParameter;
                    }
                    items[i].CurrentValue = data[i].CurrentValue;
                    items[i].Enable = data[i].Enabled ? items[i].Enable | EnabledNow : items[i].Enable & ~EnabledNow;
                }
                foreach (MMVideoDataStruct item in items)
                {
                    Keep(Device.Settings, "Video." + item.VideoItemIndex, item);
                }
                Keep(Device.Settings, "Video.ApplicationDecides", applicationDecides);
            }
            return Ok;
        }

        public int SetMMVideoAdjustData(int adapterIndex, BDFDataStruct bdf, MMVideoSetDataStruct[] data, bool commit)
        {
            return SetMMVideoAdjustData(adapterIndex, data, commit);
        }

        public int SetMMVideoAdjustData(int adapterIndex, BDFDataStruct bdf, MMVideoSetDataStruct[] data, bool commit, bool applicationDecides)
        {
            return SetMMVideoAdjustData(adapterIndex, data, commit, applicationDecides);
        }

        /// <summary>The methods the adapter has, the one in use, and whether the driver (not the application) chooses.</summary>
        public int GetMMDeIntLacingInfo(int adapterIndex, out MMDeIntLacingDataStruct data, ref bool enabled)
        {
            data = new MMDeIntLacingDataStruct();
            if (!IsAdapter(adapterIndex))
            {
                return BadParameter;
            }
            data.NoOfProperties = DeinterlacingMethods;
            data.DeIntLacingProperties = new MMDeIntLacingPropertyStruct[DeinterlacingMethods];
            for (int i = 0; i < DeinterlacingMethods; i++)
            {
                data.DeIntLacingProperties[i].DeIntMethod = i;
                data.DeIntLacingProperties[i].Supported = true;
            }
            data.CurrentMethod = Load(Device.Settings, "Deinterlacing.Method", 0);
            enabled = !Load(Device.Settings, "Deinterlacing.ApplicationDecides", false);
            return Ok;
        }

        public int GetMMDeIntLacingInfo(int adapterIndex, BDFDataStruct bdf, ref MMDeIntLacingDataStruct data, ref bool enabled)
        {
            return GetMMDeIntLacingInfo(adapterIndex, out data, ref enabled);
        }

        public int SetMMDeIntLacingData(int adapterIndex, int mode, bool commit)
        {
            if (!IsAdapter(adapterIndex) || mode < 0 || mode >= DeinterlacingMethods)
            {
                return BadParameter;
            }
            Keep(Device.Settings, "Deinterlacing.Method", mode);
            Keep(Device.Settings, "Deinterlacing.ApplicationDecides", false);
            return Ok;
        }

        public int SetMMDeIntLacingData(int adapterIndex, BDFDataStruct bdf, int mode, bool commit)
        {
            return SetMMDeIntLacingData(adapterIndex, mode, commit);
        }

        public int EnableLetApplicationDecideForDeIntLacing(int adapterIndex)
        {
            if (!IsAdapter(adapterIndex))
            {
                return BadParameter;
            }
            Keep(Device.Settings, "Deinterlacing.ApplicationDecides", true);
            return Ok;
        }

        public int EnableLetApplicationDecideForDeIntLacing(int adapterIndex, BDFDataStruct bdf)
        {
            return EnableLetApplicationDecideForDeIntLacing(adapterIndex);
        }

        /// <summary>Every capability field is valid and set; the de-interlacing caps hold one bit per method.</summary>
        public int GetVideoCapability(int adapterIndex, int videoWidth, int videoHeight, ref MMVideoCapsStruct sdCaps, ref MMVideoCapsStruct hdCaps, ref MMVideoGenericCapsStruct genericCaps)
        {
            if (!IsAdapter(adapterIndex))
            {
                return BadParameter;
            }
            sdCaps = hdCaps = new MMVideoCapsStruct
            {
                ValidFields = 0x3F,
                DeinterlaceCaps = (1u << DeinterlacingMethods) - 1,
                PostProcessingCaps = uint.MaxValue,
                ColorManagementCaps = uint.MaxValue,
                CSCCaps = uint.MaxValue,
                OTMCaps = uint.MaxValue,
            };
            genericCaps = new MMVideoGenericCapsStruct { ValidFields = 0x1, GenericCaps = uint.MaxValue };
            return Ok;
        }

        public int GetVideoCapability(int adapterIndex, BDFDataStruct bdf, int videoWidth, int videoHeight, ref MMVideoCapsStruct sdCaps, ref MMVideoCapsStruct hdCaps, ref MMVideoGenericCapsStruct genericCaps)
        {
            return GetVideoCapability(adapterIndex, videoWidth, videoHeight, ref sdCaps, ref hdCaps, ref genericCaps);
        }
    }
}
