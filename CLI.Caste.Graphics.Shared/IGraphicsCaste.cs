using System.Collections;
using System.Collections.Generic;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.DEM.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    /// <summary>
    /// The Graphics caste as the runtime serves it to the clients and the aspects: the adapters
    /// and their cousins (the adapters that share displays with them), the display-layout
    /// requests that are carried out at the next apply, and the graphics-wide notifications.
    /// </summary>
    public interface IGraphicsCaste : ICaste, IMBRO
    {
        /// <summary>
        /// Raised with the caste and every adapter when a graphics value was changed.
        /// </summary>
        event NotifyGraphicsCaste GraphicsCasteValueChanges;

        /// <summary>
        /// Raised with the caste and every adapter when the runtime read new values.
        /// </summary>
        event NotifyGraphicsCaste GraphicsCasteValueUpdated;

        SAspect GetSAspect(int adapterIndex, string aspectName);

        /// <summary>
        /// Index of the adapter that drives the primary display; -1 when none does.
        /// </summary>
        int GetPrimary();

        bool SetToPrimaryAvailable(int adapterIndex);

        /// <summary>
        /// The other adapters of the same card, active or not; returns their number.
        /// </summary>
        int GetAllCousins(int adapterIndex, out List<int> cousins);

        /// <summary>
        /// The active other adapters of the same card; returns their number.
        /// </summary>
        int GetEnabledCousins(int adapterIndex, out List<int> cousins);

        int GetNumberOfEnabledCousins(int adapterIndex);

        bool IsOSTypeVistaOrAbove();
        bool IsOSTypeBelowXP();

        GraphicsCasteVersions GetGraphicsCasteVersions();

        /// <summary>
        /// A value the display driver keeps for the adapter, read from the driver's registry key.
        /// </summary>
        string ReadRegistryFromDriverPath(int adapterIndex, string valueName);

        IDEM GetIDEM();

        /// <summary>
        /// Reads how a PowerXpress platform links its two GPUs; true when the GPUs are linked.
        /// </summary>
        bool GetPxLinkInfo(ref PowerXpressLinkMethods linkMethod, ref BDF integratedGpu, ref BDF discreteGpu, ref bool dynamicMode);

        void UpdateLinkedAdapters();
        void SetAdaptersLinkStatus(List<int> adapterList, bool isMaster, bool sendNotification);

        bool IsAdapterSupportsVideoAspect(int adapterIndex);

        void RequestForceValueChangesNotification(bool forceChangesNotification);

        // Display-layout requests, carried out at the next apply.
        void RequestSetPrimaryLater(int adapterIndex);
        void RequestActivateLater(int adapterIndex);
        void RequestDeactivateLater(int adapterIndex);
        void RequestRefreshAdapterLater(int adapterIndex);
        void RequestRefreshAdapterModeLater(int adapterIndex);
        void RequestRefreshAndCancelAdapterLater(int adapterIndex);
        void RequestNoRevertApplyLater();

        /// <summary>
        /// Sets the requested layout of several adapters at once (DMInfo per adapter).
        /// </summary>
        void RequestDisplaysManagerMultipleAssign(List<DMInfo> dmModeInfoIn);

        /// <summary>
        /// Works out desktop positions for the given layout; false when it cannot be arranged.
        /// With changeRequestedValue the result becomes the adapters' requested layout.
        /// </summary>
        bool RequestRecalculateDisplayArrangement(List<DMInfo> dmModeInfoIn, out List<DMInfo> dmModeInfoOut, bool changeRequestedValue);

        bool GetAllPossibleModes(int adapterIndex, bool validateTemp);
        void GetControllerAllPossibleMapping(int adapterIndex, int targetControllerIndex, int currentControllerIndex, int mappedController, out List<int> mappingList);
        int GetNativeResolution(ref int nativeResX, ref int nativeResY);
        bool CleanUpSLSMapIndex(int adapterIndex);
    }
}
