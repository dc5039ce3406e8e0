/*
 * Declares a contract that receives a caste, its adapter list and a graphics caste on update, plus
 * a reset and a value-changed notification.
 */
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using System.Collections.Generic;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    internal interface IRuntimeConnector
    {
        /// <summary>
        /// Update.
        /// </summary>
        void Update(SCaste sCaste, List<SGraphicsAdapter> sAdapters, IGraphicsCaste iGraphicsCaste);

        void Reset();

        void SendGraphicsCasteValueChanged();
    }
}
