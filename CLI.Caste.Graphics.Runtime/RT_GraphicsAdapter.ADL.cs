using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using VELVIVEX.ADL;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;

namespace VELVIVEX.CLI.Caste.Graphics.Runtime
{
    /// <summary>
    /// The adapter's calls into the display library ADL: its displays, desktops (display maps), modes and
    /// display caps, and the conversion between ADL modes and the caste's ModeInfo. A missing entry point or
    /// a failed call is logged and leaves the output empty.
    /// </summary>
    public abstract partial class RT_GraphicsAdapter
    {
        /// <summary>
        /// ADL map values of the desktop manners (DisplayMapValue); an extended desktop is a single desktop
        /// on each of two adapters.
        /// </summary>
        private const int MapValueSingle = 4;
        private const int MapValueClone = 8;
        private const int MapValueStretchH = 32;
        private const int MapValueStretchV = 64;
        private const int MapValuePanning = 128;
        /// <summary>ADLMode.ModeValue bits of the rotations a mode can be shown at.</summary>
        private const int ModeValueRotations = 8 | 16 | 32;

        /// <summary>
        /// The adapter's displays; with forceDetection the driver looks for newly connected ones first.
        /// </summary>
        internal bool GetDisplayInfo(int adapterIndex, bool forceDetection, ref int numDisplays, ref List<ADLDisplayInfo> displayInfos)
        {
            IntPtr buffer = IntPtr.Zero;
            displayInfos.Clear();
            numDisplays = 0;
            try
            {
                if (ADL.ADL.ADL_Display_DisplayInfo_Get == null ||
                    ADL.ADL.ADL_Display_DisplayInfo_Get(adapterIndex, ref numDisplays, out buffer, forceDetection ? 1 : 0) != ADL.ADL.ADL_OK)
                {
                    LogMessages.LogError("FAILED: ADL_Display_DisplayInfo_Get");
                    numDisplays = 0;
                    return false;
                }
                displayInfos.AddRange(FromADLBuffer<ADLDisplayInfo>(buffer, numDisplays));
                return true;
            }
            finally
            {
                ADL.ADL.ADL_Main_Memory_Free(buffer);
            }
        }

        /// <summary>
        /// The adapter's desktops (maps) and the displays showing them (targets).
        /// </summary>
        internal bool GetDisplayMapInfo(int adapterIndex, ref int numMaps, ref List<ADLDisplayMap> maps, ref int numTargets, ref List<ADLDisplayTarget> targets, bool gpuInfo)
        {
            IntPtr mapBuffer = IntPtr.Zero;
            IntPtr targetBuffer = IntPtr.Zero;
            maps.Clear();
            targets.Clear();
            try
            {
                if (ADL.ADL.ADL_Display_DisplayMapConfig_Get == null ||
                    ADL.ADL.ADL_Display_DisplayMapConfig_Get(adapterIndex, ref numMaps, out mapBuffer, ref numTargets, out targetBuffer, gpuInfo ? 1 : 0) != ADL.ADL.ADL_OK)
                {
                    LogMessages.LogError("FAILED: ADL_Display_DisplayMapConfig_Get");
                    numMaps = 0;
                    numTargets = 0;
                    return false;
                }
                maps.AddRange(FromADLBuffer<ADLDisplayMap>(mapBuffer, numMaps));
                targets.AddRange(FromADLBuffer<ADLDisplayTarget>(targetBuffer, numTargets));
                return true;
            }
            finally
            {
                ADL.ADL.ADL_Main_Memory_Free(mapBuffer);
                ADL.ADL.ADL_Main_Memory_Free(targetBuffer);
            }
        }

        internal bool SetDisplayMapInfo(int adapterIndex, int numMaps, ADLDisplayMap[] maps, int numTargets, ADLDisplayTarget[] targets)
        {
            if (ADL.ADL.ADL_Display_DisplayMapConfig_Set == null ||
                ADL.ADL.ADL_Display_DisplayMapConfig_Set(adapterIndex, numMaps, maps, numTargets, targets) != ADL.ADL.ADL_OK)
            {
                LogMessages.LogError("FAILED: ADL_Display_DisplayMapConfig_Set");
                return false;
            }
            return true;
        }

        /// <summary>
        /// The map of one desktop in the given manner; numMaps is how many desktops that manner takes.
        /// </summary>
        internal ADLDisplayMap GetDisplayMap(Mannerism manner, ref int numMaps)
        {
            ADLDisplayMap map = new ADLDisplayMap();
            numMaps = 1;
            switch (manner)
            {
                case Mannerism.CLONE:
                    map.DisplayMapValue = MapValueClone;
                    break;
                case Mannerism.STRETCH_H:
                    map.DisplayMapValue = MapValueStretchH;
                    break;
                case Mannerism.STRETCH_V:
                    map.DisplayMapValue = MapValueStretchV;
                    break;
                case Mannerism.PANNING_MODE:
                    map.DisplayMapValue = MapValuePanning;
                    break;
                case Mannerism.EXTENDED:
                    map.DisplayMapValue = MapValueSingle;
                    numMaps = 2;
                    break;
                default:
                    map.DisplayMapValue = MapValueSingle;
                    break;
            }
            return map;
        }

        /// <summary>
        /// The requested mode of the adapter that drives a controller, as the desktop's ADL mode; the mode
        /// of another adapter sets onlyChangeMode, for that adapter is to be refreshed after the change.
        /// </summary>
        internal ADLMode GetModeInfo(Mannerism manner, int adapterIndex, ref int onlyChangeMode)
        {
            ADLMode mode = new ADLMode();
            RT_GraphicsAdapter adapter = this;
            if (adapterIndex != S.Index && RT_GraphicsCaste.IsAdapterIndexValid(adapterIndex))
            {
                adapter = RT_GraphicsCaste.AdapterList[adapterIndex] as RT_GraphicsAdapter;
                onlyChangeMode = 1;
            }
            CopyToADL(adapter.S.DisplaysManagerInfo.Mode.Control.Requested, ref mode, adapter.S.Index);
            return mode;
        }

        /// <summary>
        /// The mode of each desktop of the adapter, its first desktop first.
        /// </summary>
        internal bool GetADLModeArray(int adapterIndex, ref List<ADLMode> modes)
        {
            IntPtr buffer = IntPtr.Zero;
            int numModes = 0;
            modes.Clear();
            try
            {
                if (ADL.ADL.ADL_Display_Modes_Get == null ||
                    ADL.ADL.ADL_Display_Modes_Get(adapterIndex, -1, ref numModes, out buffer) != ADL.ADL.ADL_OK)
                {
                    LogMessages.LogError("FAILED: ADL_Display_Modes_Get");
                    return false;
                }
                modes.AddRange(FromADLBuffer<ADLMode>(buffer, numModes));
                return true;
            }
            finally
            {
                ADL.ADL.ADL_Main_Memory_Free(buffer);
            }
        }

        /// <summary>
        /// Sets the mode of the adapter's desktop.
        /// </summary>
        internal bool SetADLMode(int adapterIndex, ADLMode mode)
        {
            if (ADL.ADL.ADL_Display_Modes_Set == null ||
                ADL.ADL.ADL_Display_Modes_Set(adapterIndex, -1, 1, new[] { mode }) != ADL.ADL.ADL_OK)
            {
                LogMessages.LogError("FAILED: ADL_Display_Modes_Set");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Every mode the adapter's displays can show.
        /// </summary>
        internal bool GetADLAllPossibleModes(int adapterIndex, ref int numModes, ref List<ADLMode> modes)
        {
            IntPtr buffer = IntPtr.Zero;
            numModes = 0;
            if (modes == null)
            {
                modes = new List<ADLMode>();
            }
            modes.Clear();
            try
            {
                if (ADL.ADL.ADL_Display_PossibleMode_Get == null ||
                    ADL.ADL.ADL_Display_PossibleMode_Get(adapterIndex, ref numModes, out buffer) != ADL.ADL.ADL_OK)
                {
                    LogMessages.LogError("FAILED: ADL_Display_PossibleMode_Get");
                    numModes = 0;
                    return false;
                }
                modes.AddRange(FromADLBuffer<ADLMode>(buffer, numModes));
                return true;
            }
            finally
            {
                ADL.ADL.ADL_Main_Memory_Free(buffer);
            }
        }

        /// <summary>
        /// On Windows XP: the modes the given displays can show together, as one desktop or (largeDesktop)
        /// as a stretched one, under the panning mode.
        /// </summary>
        internal bool GetADLXPAllPossibleModes(int adapterIndex, ADLDisplayTarget[] targets, int numTargets, int largeDesktop, int panningMode, ref List<ADLMode> modes)
        {
            IntPtr buffer = IntPtr.Zero;
            int numModes = 0;
            if (modes == null)
            {
                modes = new List<ADLMode>();
            }
            modes.Clear();
            try
            {
                if (ADL.ADL.ADL_Display_PossibleMode_WinXP_Get == null ||
                    ADL.ADL.ADL_Display_PossibleMode_WinXP_Get(adapterIndex, numTargets, targets, largeDesktop, panningMode, ref numModes, out buffer) != ADL.ADL.ADL_OK)
                {
                    LogMessages.LogError("FAILED: ADL_Display_PossibleMode_WinXP_Get");
                    return false;
                }
                modes.AddRange(FromADLBuffer<ADLMode>(buffer, numModes));
                return true;
            }
            finally
            {
                ADL.ADL.ADL_Main_Memory_Free(buffer);
            }
        }

        internal bool GetDisplayCaps(int adapterIndex, ref int numDisplayCaps, ref List<ADLAdapterDisplayCap> displayCaps)
        {
            IntPtr buffer = IntPtr.Zero;
            numDisplayCaps = 0;
            displayCaps.Clear();
            try
            {
                if (ADL.ADL.ADL_Adapter_Display_Caps == null ||
                    ADL.ADL.ADL_Adapter_Display_Caps(adapterIndex, ref numDisplayCaps, out buffer) != ADL.ADL.ADL_OK)
                {
                    LogMessages.LogError("FAILED: ADL_Adapter_Display_Caps");
                    numDisplayCaps = 0;
                    return false;
                }
                displayCaps.AddRange(FromADLBuffer<ADLAdapterDisplayCap>(buffer, numDisplayCaps));
                return true;
            }
            finally
            {
                ADL.ADL.ADL_Main_Memory_Free(buffer);
            }
        }

        /// <summary>
        /// Whether the desktop can be rotated: some mode the driver lists can be shown rotated.
        /// </summary>
        internal bool IsGDIRotationSupported(int adapterIndex)
        {
            int numModes = 0;
            List<ADLMode> modes = new List<ADLMode>();
            return GetADLAllPossibleModes(adapterIndex, ref numModes, ref modes) && modes.Exists(m => 0 != (m.ModeValue & ModeValueRotations));
        }

        /// <summary>
        /// Whether the user hid the resolution xRes x yRes: the setting HideModes of the Displays Manager
        /// lists hidden resolutions as "1024x768;800x600".
        /// </summary>
        internal bool isInHideModeList(int xRes, int yRes)
        {
            string hidden = Settings.ReadSetting(GraphicsDisplaysManagerRegistryPrefixes, HideModes_Name);
            if (string.IsNullOrEmpty(hidden))
            {
                return false;
            }
            return Array.IndexOf(hidden.Replace(" ", string.Empty).Split(';'), xRes + "x" + yRes) >= 0;
        }

        private const string HideModes_Name = "HideModes";

        /// <summary>
        /// Puts the display into the controller's slot of the mapping; -1 empties the slot.
        /// </summary>
        internal void SetDisplayIDList(int controllerIndex, int displayIndex, ref MapInfo mapping)
        {
            DisplayIDInfo id = new DisplayIDInfo();
            id.DisplayIndex = displayIndex;
            DisplayInfo display = AvailableDisplays.Find(d => d.DisplayIndex == displayIndex);
            if (-1 != displayIndex && display.DisplayName != null)
            {
                id.EDID = display.DisplayName.Replace(" ", string.Empty);
            }
            id.BDFInfo = BDFInfo;
            while (mapping.DisplayIDList.Count <= controllerIndex)
            {
                DisplayIDInfo empty = new DisplayIDInfo();
                empty.DisplayIndex = -1;
                mapping.DisplayIDList.Add(empty);
            }
            mapping.DisplayIDList[controllerIndex] = id;
        }

        internal static void CopyFromADL(ref ModeInfo modeInfo, ADLMode mode)
        {
            modeInfo.XRes = mode.XRes;
            modeInfo.YRes = mode.YRes;
            modeInfo.ColourDepth = (Bpp)mode.ColourDepth;
            modeInfo.RefreshRate = (int)Math.Round(mode.RefreshRate);
            modeInfo.Orientation = (Angle)mode.Orientation;
            modeInfo.XPos = mode.XPos;
            modeInfo.YPos = mode.YPos;
            modeInfo.ModeFlag = mode.ModeFlag;
        }

        /// <summary>
        /// The mode of the adapter's desktop (display -1).
        /// </summary>
        internal static void CopyToADL(ModeInfo modeInfo, ref ADLMode mode, int adapterIndex)
        {
            mode.AdapterIndex = adapterIndex;
            mode.DisplayID.DisplayLogicalIndex = -1;
            mode.DisplayID.DisplayPhysicalIndex = -1;
            mode.DisplayID.DisplayLogicalAdapterIndex = adapterIndex;
            mode.DisplayID.DisplayPhysicalAdapterIndex = adapterIndex;
            mode.XRes = modeInfo.XRes;
            mode.YRes = modeInfo.YRes;
            mode.ColourDepth = (int)modeInfo.ColourDepth;
            mode.RefreshRate = modeInfo.RefreshRate;
            mode.Orientation = (int)modeInfo.Orientation;
            mode.XPos = modeInfo.XPos;
            mode.YPos = modeInfo.YPos;
            mode.ModeFlag = modeInfo.ModeFlag;
        }

        /// <summary>
        /// The displays on the DisplayPort 1.2 multi-stream (MST) branches of the adapter's connectors: their place in
        /// the topology and their share of the link's bandwidth. The feature is there where the driver reports any.
        /// </summary>
        internal void RefreshDPMSTInfo()
        {
            IntPtr buffer = IntPtr.Zero;
            int count = 0;
            List<DisplayDPMSTInfo> infos = new List<DisplayDPMSTInfo>();
            try
            {
                if (ADL.ADL.ADL_Display_DPMSTInfo_Get == null || ADL.ADL.ADL_Display_DPMSTInfo_Get(Index, ref count, out buffer) != ADL.ADL.ADL_OK)
                {
                    LogMessages.LogError("FAILED: ADL_Display_DPMSTInfo_Get");
                    count = 0;
                }
                foreach (ADLDisplayDPMSTInfo info in FromADLBuffer<ADLDisplayDPMSTInfo>(buffer, count))
                {
                    infos.Add(new DisplayDPMSTInfo
                    {
                        DisplayID = new DisplayIDInfo { DisplayIndex = info.DisplayID.DisplayLogicalIndex },
                        TotalAvailableBandwidthInMpbs = info.TotalAvailableBandwidthInMbps,
                        AllocatedBandwidthInMbps = info.AllocatedBandwidthInMbps,
                        GlobalUniqueIdentifier = info.GlobalUniqueIdentifier,
                        RADLinkCount = info.RADLinkCount,
                        PhysicalConnectorID = info.PhysicalConnectorID,
                        RAD = info.RAD
                    });
                }
            }
            finally
            {
                ADL.ADL.ADL_Main_Memory_Free(buffer);
            }
            DisplayDPMSTInfoList_.SetValue(new DisplayDPMSTInfoList(infos));
            UsabilityDisplayDPMSTInfoList.SetValue(new CLI.Foundation.Usability(infos.Count > 0));
        }

        private static List<T> FromADLBuffer<T>(IntPtr buffer, int count)
        {
            List<T> items = new List<T>();
            int size = Marshal.SizeOf(typeof(T));
            for (int i = 0; buffer != IntPtr.Zero && i < count; i++)
            {
                items.Add((T)Marshal.PtrToStructure(new IntPtr(buffer.ToInt64() + i * size), typeof(T)));
            }
            return items;
        }
    }
}
