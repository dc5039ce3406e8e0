// Stand-in for the PowerXpress (switchable graphics) functions of the vendor's display library
// VELVIVEX.ADL (see ADL.cs). The simulated card is PowerXpress when SimulatedDevice.Device.PowerXpress is
// set: a muxed laptop whose desktop is shown by the discrete or the integrated GPU, switched as a whole
// (the fixed scheme), or, where Device.PowerXpressDynamic offers it, one where each application runs on the
// GPU assigned to it (the dynamic scheme, in which it then starts). The scheme and the active GPU are kept in
// SimulatedDevice.Device.Settings.
namespace VELVIVEX.ADL
{
    using SimulatedDevice;
    using Result = VELVIVEX.ADL.ADLStatus;

    public static partial class ADL
    {
        public const int ADL_PX_SCHEME_INVALID = 0;
        public const int ADL_PX_SCHEME_FIXED = 1;
        public const int ADL_PX_SCHEME_DYNAMIC = 2;
        public const int ADL_PX_SCHEMEMASK_FIXED = 1;
        public const int ADL_PX_SCHEMEMASK_DYNAMIC = 2;
        public const int ADL_DL_POWERXPRESS_GPU_INTEGRATED = 1;
        public const int ADL_DL_POWERXPRESS_GPU_DISCRETE = 2;

        public static ADL_PowerXpress_Scheme_Get_Delegate ADL_PowerXpress_Scheme_Get = PowerXpressSchemeGet;
        public static ADL_PowerXpress_Scheme_Set_Delegate ADL_PowerXpress_Scheme_Set = PowerXpressSchemeSet;
        public static ADL_PowerXpress_ActiveGPU_Get_Delegate ADL_PowerXpress_ActiveGPU_Get = PowerXpressActiveGPUGet;
        public static ADL_PowerXpress_ActiveGPU_Set_Delegate ADL_PowerXpress_ActiveGPU_Set = PowerXpressActiveGPUSet;

        private const string PXSchemeKey = "PowerXpress\\Scheme";
        private const string PXActiveGPUKey = "PowerXpress\\ActiveGPU";

        /// <summary>ADL_OK for the adapter of a PowerXpress platform, else the error to return.</summary>
        private static int PowerXpressStatus(int adapterIndex)
        {
            return !IsAdapter(adapterIndex) ? Result.ADL_ERR_INVALID_ADL_IDX : !Device.PowerXpress ? Result.ADL_ERR_NOT_SUPPORTED : Result.ADL_OK;
        }

        private static int PowerXpressSchemeGet(int adapterIndex, ref int schemeRange, ref int schemeCurrent, ref int schemeDefault)
        {
            int status = PowerXpressStatus(adapterIndex);
            if (status == Result.ADL_OK)
            {
                schemeRange = ADL_PX_SCHEMEMASK_FIXED | (Device.PowerXpressDynamic ? ADL_PX_SCHEMEMASK_DYNAMIC : 0);
                schemeDefault = Device.PowerXpressDynamic ? ADL_PX_SCHEME_DYNAMIC : ADL_PX_SCHEME_FIXED;
                schemeCurrent = AdapterValue(PXSchemeKey, schemeDefault);
            }
            return status;
        }

        /// <summary>Only a scheme in the platform's range is taken.</summary>
        private static int PowerXpressSchemeSet(int adapterIndex, int scheme)
        {
            int status = PowerXpressStatus(adapterIndex);
            if (status == Result.ADL_OK)
            {
                if (scheme != ADL_PX_SCHEME_FIXED && (scheme != ADL_PX_SCHEME_DYNAMIC || !Device.PowerXpressDynamic))
                {
                    return Result.ADL_ERR_INVALID_PARAM;
                }
                Device.Set(Device.Settings, PXSchemeKey, scheme);
            }
            return status;
        }

        private static int PowerXpressActiveGPUGet(int adapterIndex, ref int activeGPU)
        {
            int status = PowerXpressStatus(adapterIndex);
            if (status == Result.ADL_OK)
            {
                activeGPU = AdapterValue(PXActiveGPUKey, ADL_DL_POWERXPRESS_GPU_DISCRETE);
            }
            return status;
        }

        /// <summary>Switches the desktop to the given GPU; operationResult is 1 when it changed, 0 when that GPU was already active.</summary>
        private static int PowerXpressActiveGPUSet(int adapterIndex, int activeGPU, ref int operationResult)
        {
            int status = PowerXpressStatus(adapterIndex);
            if (status == Result.ADL_OK)
            {
                if (activeGPU != ADL_DL_POWERXPRESS_GPU_INTEGRATED && activeGPU != ADL_DL_POWERXPRESS_GPU_DISCRETE)
                {
                    return Result.ADL_ERR_INVALID_PARAM;
                }
                operationResult = AdapterValue(PXActiveGPUKey, ADL_DL_POWERXPRESS_GPU_DISCRETE) == activeGPU ? 0 : 1;
                Device.Set(Device.Settings, PXActiveGPUKey, activeGPU);
            }
            return status;
        }
    }
}
