using System.Collections;
using System.Collections.Generic;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    /// <summary>
    /// One graphics adapter as the runtime serves it: its state (GetSAdapter), which aspects and
    /// features its driver offers, its cousins and mode switches.
    /// </summary>
    public interface IGraphicsAdapter : IAdapter, IMBRO
    {
        /// <summary>
        /// The adapter's state; an SGraphicsAdapter.
        /// </summary>
        SAdapter GetSAdapter();

        /// <summary>
        /// True when the driver reports the aspect or feature of this name for the adapter.
        /// </summary>
        bool Supported(string name);

        /// <summary>
        /// True when the manifest offers the aspect on this adapter.
        /// </summary>
        bool Available(string aspectName);

        /// <summary>
        /// True when the manifest offers the aspect on this adapter to a shell of this type.
        /// </summary>
        bool Available(string aspectName, ShellType shellType);

        /// <summary>
        /// The same for the adapter of that index, and for the GPU at that bus address.
        /// </summary>
        bool Supported(int adapterIndex, string name);
        bool Supported(int adapterIndex, BDF bdf, string name);
        bool Available(int adapterIndex, string aspectName);

        /// <summary>
        /// True when the aspect is loaded on this adapter.
        /// </summary>
        bool Find(string aspectName);

        GraphicsAdapterVersions GetGraphicsAdapterVersions();
        GraphicsAdapterVersions GetGraphicsAdapterVersions(int adapterIndex, bool refresh);

        /// <summary>
        /// True when the mode is one of the adapter's modes.
        /// </summary>
        bool ValidateModeInList(ModeInfo modeInfo);

        void RequestForceValueChangesNotification(bool forceChangesNotification);

        List<int> GetEnabledCousins();
        ArrayList GetCousins();

        /// <summary>
        /// The adapter's modes as the driver lists them.
        /// </summary>
        List<ModeInfo> GetModeList();

        void RequestModeSwitchNow();
        void RequestModeSwitchLater();
    }
}
