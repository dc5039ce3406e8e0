using System.Collections.Generic;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Shared.DMContext
{
    /// <summary>
    /// Defines a interface expected to be implemented by
    /// private iRuntimeConnector within the Graphics iRunTime module.
    /// </summary>
    public interface IRuntimeConnector
    {
        /// <summary>
        /// Updates the context with latest caste and adapter(s) information.
        /// </summary>
        /// <param name="sCaste">The SCaste.</param>
        /// <param name="sAdapters">The collection of SGraphicAdapter.</param>
        /// <param name="iGraphicsCaste">The iRunTime graphic caste.</param>
        void Update(SCaste sCaste, List<SGraphicsAdapter> sAdapters, IGraphicsCaste iGraphicsCaste);

        /// <summary>
        /// Resets information from any previous updates.
        /// </summary>
        void Reset();

        /// <summary>
        /// Sends a message to IRuntime to notify that GraphicsCasteValue changed.
        /// This could be from an import method being called that actually changed something, the display count was changed,
        /// or something external to this DLL outside the scope of the import/export methods occured that influence the information
        /// within this GraphicsCaste.
        /// 
        /// Ways in which this could be called from this dll could be import methods like importDisplayConfig, or Reset, or Update.
        /// If any information that has been communicated to UIG from this iRunTime dll has been changed, this methods should be called.
        /// For example, a Topology undo/redo would change the caste and adapter information, and therefore invoke this method.
        /// </summary>
        void SendGraphicsCasteValueChanged();
    }
}
