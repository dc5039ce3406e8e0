// Stand-in for the cross-display functions of the vendor's display library VELVIVEX.ADL (see ADL.cs): one GPU
// of the card renders the desktop that the GPU with the displays (SimulatedDevice.Device.AdapterIndex) shows.
// The other GPUs come from SIMULATED_GPUS (Device.MultiGPU.cs); one that CrossFire works with now can't render
// for a display of its own. The rendering GPU, or -1 while cross-display is off, is kept in Device.Settings
// under "CrossDisplay\Render"; with one GPU there is no partner and cross-display is not supported.
namespace VELVIVEX.ADL
{
    using System;
    using System.Collections.Generic;
    using SimulatedDevice;
    using Result = VELVIVEX.ADL.ADLStatus;

    public static partial class ADL
    {
        public static ADL_Adapter_CrossdisplayAdapterRole_Caps_Delegate ADL_Adapter_CrossdisplayAdapterRole_Caps = CrossdisplayRoleCaps;
        public static ADL_Adapter_CrossdisplayInfo_Get_Delegate ADL_Adapter_CrossdisplayInfo_Get = CrossdisplayInfoGet;
        public static ADL_Adapter_CrossdisplayInfo_Set_Delegate ADL_Adapter_CrossdisplayInfo_Set = CrossdisplayInfoSet;

        private const string CrossDisplayRenderKey = "CrossDisplay\\Render";

        /// <summary>The GPUs that can render for the displays' GPU: every other GPU that no CrossFire set holds now.</summary>
        private static List<int> CrossdisplayRenderers()
        {
            List<int> renderers = Device.PossibleSlaves();
            renderers.RemoveAll(gpu => Device.CrossFireSlaves.Contains(gpu));
            return renderers;
        }

        /// <summary>The GPU with the displays shows the desktop; another renders it.</summary>
        private static ADAPTER_ROLE CrossdisplayRole(int adapterIndex)
        {
            return IsAdapter(adapterIndex) ? ADAPTER_ROLE.DISPLAY : ADAPTER_ROLE.RENDER;
        }

        /// <summary>Hands out the adapter indexes as the library's array of them.</summary>
        private static IntPtr CrossdisplayAdapters(List<int> adapters, ref int count)
        {
            XDAdapterInfoArray array = new XDAdapterInfoArray { XDAdapterInfo = new int[ADL_MAX_ADAPTERS] };
            count = Math.Min(Math.Min(count, adapters.Count), ADL_MAX_ADAPTERS);
            adapters.CopyTo(0, array.XDAdapterInfo, 0, count);
            return ToBuffer(new[] { array });
        }

        /// <summary>Whether cross-display can be set up on the adapter, its role, the GPUs whose displays it can
        /// render for (compatible) and the GPUs that can render for its displays (indirect).</summary>
        private static int CrossdisplayRoleCaps(int adapterIndex, ref int supported, ref ADAPTER_ROLE role, ref int numCompatibleAdapters,
            out IntPtr compatibleAdapters, ref int numIndirectAdapters, out IntPtr indirectAdapters, ref int error)
        {
            compatibleAdapters = indirectAdapters = IntPtr.Zero;
            if (!Device.IsGPU(adapterIndex))
            {
                return error = Result.ADL_ERR_INVALID_ADL_IDX;
            }
            List<int> renderers = CrossdisplayRenderers();
            role = CrossdisplayRole(adapterIndex);
            List<int> displays = role == ADAPTER_ROLE.RENDER && renderers.Contains(adapterIndex) ? new List<int> { Device.AdapterIndex } : new List<int>();
            if (role == ADAPTER_ROLE.RENDER)
            {
                renderers.Clear();
            }
            supported = displays.Count + renderers.Count > 0 ? ADL_TRUE : ADL_FALSE;
            compatibleAdapters = CrossdisplayAdapters(displays, ref numCompatibleAdapters);
            indirectAdapters = CrossdisplayAdapters(renderers, ref numIndirectAdapters);
            return error = Result.ADL_OK;
        }

        /// <summary>Whether cross-display is on for the adapter, its role, and the displays' GPU and the rendering
        /// GPU it works with (while it is off, the GPUs it could work with).</summary>
        private static int CrossdisplayInfoGet(int adapterIndex, ref ADAPTER_ROLE role, ref CROSSDISPLAY_STATE state, ref int numDisplayAdapters,
            out IntPtr displayAdapters, ref int numRenderAdapters, out IntPtr renderAdapters, ref int error)
        {
            displayAdapters = renderAdapters = IntPtr.Zero;
            if (!Device.IsGPU(adapterIndex))
            {
                return error = Result.ADL_ERR_INVALID_ADL_IDX;
            }
            int render = AdapterValue(CrossDisplayRenderKey, -1);
            role = CrossdisplayRole(adapterIndex);
            bool enabled = render >= 0 && (role == ADAPTER_ROLE.DISPLAY || render == adapterIndex);
            state = enabled ? CROSSDISPLAY_STATE.ENABLED : CROSSDISPLAY_STATE.NONE;
            List<int> displays = role == ADAPTER_ROLE.RENDER ? new List<int> { Device.AdapterIndex } : new List<int>();
            List<int> renderers = enabled ? new List<int> { render } : role == ADAPTER_ROLE.DISPLAY ? CrossdisplayRenderers() : new List<int>();
            displayAdapters = CrossdisplayAdapters(displays, ref numDisplayAdapters);
            renderAdapters = CrossdisplayAdapters(renderers, ref numRenderAdapters);
            return error = Result.ADL_OK;
        }

        /// <summary>Switches cross-display on, the rendering GPU rendering for the displays' GPU, or off.</summary>
        private static int CrossdisplayInfoSet(int adapterIndex, int displayAdapterIndex, int renderAdapterIndex, CROSSDISPLAY_STATE state, ref int error)
        {
            if (!Device.IsGPU(adapterIndex))
            {
                return error = Result.ADL_ERR_INVALID_ADL_IDX;
            }
            if (state == CROSSDISPLAY_STATE.ENABLED && !(IsAdapter(displayAdapterIndex) && CrossdisplayRenderers().Contains(renderAdapterIndex)))
            {
                return error = CrossdisplayRenderers().Count == 0 ? Result.ADL_ERR_NOT_SUPPORTED : Result.ADL_ERR_INVALID_PARAM;
            }
            Device.Set(Device.Settings, CrossDisplayRenderKey, state == CROSSDISPLAY_STATE.ENABLED ? renderAdapterIndex : -1);
            return error = Result.ADL_OK;
        }
    }
}
