/*
 * Graphics caste contract that extends IDBCaste with two NotifyGraphicsCaste events,
 * GraphicsCasteValueChanges and GraphicsCasteValueUpdated, for subscribers.
 */
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;

namespace VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared
{
    public interface IDBGraphicsCaste : IDBCaste
    {
        #region "Events"

        event NotifyGraphicsCaste GraphicsCasteValueChanges;
        event NotifyGraphicsCaste GraphicsCasteValueUpdated;

        #endregion
    }
}
