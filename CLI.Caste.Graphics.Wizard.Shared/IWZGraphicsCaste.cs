using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;

namespace VELVIVEX.CLI.Caste.Graphics.Wizard.Shared
{
    /// <summary>
    /// The Graphics caste of the wizard, as its aspects and tasks see it: the runtime Graphics caste's
    /// notices, passed on on the wizard window's thread.
    /// </summary>
    public interface IWZGraphicsCaste : IWZCaste
    {
        event NotifyGraphicsCaste GraphicsCasteValueChanges;
        event NotifyGraphicsCaste GraphicsCasteValueUpdated;
    }
}
