using System.Collections;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
    /// <summary>
    /// A component, caste, adapter or aspect of the older generation, known by its name.
    /// </summary>
    public interface CCAAI : INamed
    {
    }

    /// <summary>
    /// The shell that hosts a component: it loads the component's castes and keeps the startup options.
    /// </summary>
    public interface IShell
    {
        ResManager ACEResourceManager { get; }
        HCaste LoadCaste(string casteName);
        void UnloadCaste(HCaste outCaste);
        ArrayList GetStartupOptions();
        bool IsStartupOption(string sOption);
    }
}
