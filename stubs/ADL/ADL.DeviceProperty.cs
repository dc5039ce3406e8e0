// Stand-in for the GPU scaling and split display functions of the vendor's display library VELVIVEX.ADL
// (see ADL.cs). GPU scaling of the flat panel behaves as the driver of Windows 8 and later: full panel
// (image expansion), kept aspect ratio and centred are one choice, so turning image expansion on drops
// the kept aspect ratio and keeping the aspect ratio turns expansion on. The digital flat panel can be
// split into the two halves of its one split mode (mode value 1); its state and mode are kept with the
// display, the other displays report no split support.
namespace VELVIVEX.ADL
{
    using System;
    using SimulatedDevice;
    using Result = VELVIVEX.ADL.ADLStatus;

    public static partial class ADL
    {
        // ADLSplitDisplayCaps.SplitDisplayCapsValue bits: supported, available, the split mode offered.
        private const int SplitCapsSupported = 1;
        private const int SplitCapsAvailable = 2;
        private const int SplitCapsMode = 4;
        // ADLSplitDisplayType.SplitDisplayTypeValue of a split panel: its halves are stretched (expansion).
        private const int SplitTypeExpansion = 1;

        private static int ImageExpansionSet(int adapterIndex, int displayIndex, int value)
        {
            int status = ScalingSet(adapterIndex, displayIndex, "ImageExpansion", value);
            return status == Result.ADL_OK && value == ADL_TRUE ? ScalingSet(adapterIndex, displayIndex, "PreservedAspectRatio", ADL_FALSE) : status;
        }

        private static int PreservedAspectRatioSet(int adapterIndex, int displayIndex, int value)
        {
            int status = ScalingSet(adapterIndex, displayIndex, "PreservedAspectRatio", value);
            return status == Result.ADL_OK && value == ADL_TRUE ? ScalingSet(adapterIndex, displayIndex, "ImageExpansion", ADL_TRUE) : status;
        }

        private static int SplitDisplayGet(int adapterIndex, ADLDisplayID displayID, ref ADLSplitDisplayCaps caps, ref ADLSplitDisplayState state,
            ref ADLSplitDisplayMode mode, ref ADLSplitDisplayType type, ref int numSiblingTypes, out IntPtr siblingTypes,
            ref ADLSplitDisplayState defaultState, ref ADLSplitDisplayMode defaultMode)
        {
            siblingTypes = IntPtr.Zero;
            int status;
            Display display = FindDisplay(adapterIndex, displayID.DisplayLogicalIndex, out status);
            if (display == null)
            {
                return status;
            }
            if (display.Kind != DisplayKind.DigitalFlatPanel)
            {
                return Result.ADL_ERR_NOT_SUPPORTED;
            }
            int on = Device.Get(display.Settings, "SplitDisplay.State", 0);
            caps.SplitDisplayCapsValue = SplitCapsSupported | (IsConnected(display) ? SplitCapsAvailable : 0) | SplitCapsMode;
            state.SplitDisplayStateValue = on;
            mode.SplitDisplayModeValue = Device.Get(display.Settings, "SplitDisplay.Mode", 0);
            type.SplitDisplayTypeValue = on == 1 ? SplitTypeExpansion : 0;
            numSiblingTypes = 0;
            defaultState.SplitDisplayStateValue = 0;
            defaultMode.SplitDisplayModeValue = 0;
            return Result.ADL_OK;
        }

        /// <summary>Keeps state (0 off, 1 on) and mode (0 none, 1 the split mode); on needs the split mode.</summary>
        private static int SplitDisplaySet(int adapterIndex, ADLDisplayID displayID, ADLSplitDisplayState state, ADLSplitDisplayMode mode)
        {
            int status;
            Display display = FindDisplay(adapterIndex, displayID.DisplayLogicalIndex, out status);
            if (display == null)
            {
                return status;
            }
            if (display.Kind != DisplayKind.DigitalFlatPanel)
            {
                return Result.ADL_ERR_NOT_SUPPORTED;
            }
            int on = state.SplitDisplayStateValue, split = mode.SplitDisplayModeValue;
            if ((on != 0 && on != 1) || (split != 0 && split != 1) || (on == 1 && split == 0))
            {
                return Result.ADL_ERR_INVALID_PARAM;
            }
            lock (Device.Sync)
            {
                Device.Set(display.Settings, "SplitDisplay.State", on);
                Device.Set(display.Settings, "SplitDisplay.Mode", split);
            }
            return Result.ADL_OK;
        }
    }
}
