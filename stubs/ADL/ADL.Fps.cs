// Stand-in for the frame-rate-target functions of the vendor's display library VELVIVEX.ADL (see
// ADL.cs): the simulated card limits the frame rate to a target, separately on mains (AC) and battery
// (DC) power; 0 means no limit. The targets are kept in SimulatedDevice.Device.Settings.
namespace VELVIVEX.ADL
{
    using SimulatedDevice;
    using Result = VELVIVEX.ADL.ADLStatus;

    public static partial class ADL
    {
        public static ADL2_FPS_Caps_Delegate ADL2_FPS_Caps = FpsCaps;
        public static ADL2_FPS_Settings_Get_Delegate ADL2_FPS_Settings_Get = FpsSettingsGet;
        public static ADL2_FPS_Settings_Set_Delegate ADL2_FPS_Settings_Set = FpsSettingsSet;
        public static ADL2_FPS_Settings_Reset_Delegate ADL2_FPS_Settings_Reset = FpsSettingsReset;

        private const int FpsVersion = 1;
        private const int FpsMinimum = 30;
        private const int FpsMaximum = 200;

        private static int FpsCaps(int adapterIndex, ref int supported, ref int version)
        {
            if (!IsAdapter(adapterIndex))
            {
                return Result.ADL_ERR_INVALID_ADL_IDX;
            }
            supported = ADL_TRUE;
            version = FpsVersion;
            return Result.ADL_OK;
        }

        private static int FpsSettingsGet(int adapterIndex, ref ADLFPSSettingsOutput settings)
        {
            if (!IsAdapter(adapterIndex))
            {
                return Result.ADL_ERR_INVALID_ADL_IDX;
            }
            settings.iACFPSCurrent = AdapterValue("FPS.AC", 0);
            settings.iDCFPSCurrent = AdapterValue("FPS.DC", 0);
            settings.iACFPSEnabled = settings.iACFPSCurrent > 0 ? ADL_TRUE : ADL_FALSE;
            settings.iDCFPSEnabled = settings.iDCFPSCurrent > 0 ? ADL_TRUE : ADL_FALSE;
            settings.iACFPSMinimum = FpsMinimum;
            settings.iACFPSMaximum = FpsMaximum;
            settings.iDCFPSMinimum = FpsMinimum;
            settings.iDCFPSMaximum = FpsMaximum;
            return Result.ADL_OK;
        }

        /// <summary>Sets both targets; only global settings exist on the card.</summary>
        private static int FpsSettingsSet(int adapterIndex, ADLFPSSettingsInput settings)
        {
            if (!IsAdapter(adapterIndex))
            {
                return Result.ADL_ERR_INVALID_ADL_IDX;
            }
            if (settings.iGlobalSettings != ADL_TRUE || !FpsTargetValid(settings.iACFPSCurrent) || !FpsTargetValid(settings.iDCFPSCurrent))
            {
                return Result.ADL_ERR_INVALID_PARAM;
            }
            lock (Device.Sync)
            {
                Device.Settings["FPS.AC"] = settings.iACFPSCurrent;
                Device.Settings["FPS.DC"] = settings.iDCFPSCurrent;
            }
            return Result.ADL_OK;
        }

        private static int FpsSettingsReset(int adapterIndex)
        {
            if (!IsAdapter(adapterIndex))
            {
                return Result.ADL_ERR_INVALID_ADL_IDX;
            }
            lock (Device.Sync)
            {
                Device.Settings.Remove("FPS.AC");
                Device.Settings.Remove("FPS.DC");
            }
            return Result.ADL_OK;
        }

        private static bool FpsTargetValid(int target)
        {
            return target == 0 || (target >= FpsMinimum && target <= FpsMaximum);
        }
    }
}
