/*
 * Declares what a PowerPlay DPPE aspect must offer: power-state queries for one adapter index, an
 * event power-mode check, and calls to reset, refresh and test defaults.
 */
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.PowerPlayDPPE.Graphics.Shared
{
    public interface IPowerPlayDPPEAspect : IAspect, ICCAAFP
    {
        bool GetPowerStateSettings(int demAdapterIndex, ref int noOfPowerState, ref bool powerPlayPgaeRemoved, ref bool powerPlayPageDisabled);
        bool CheckEventPowerMode(int demAdapterIndex);
        void SetDefaults();
        void RequestRefresh();
        bool AtDefaults();
    }
}
