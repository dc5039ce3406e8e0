using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Component.Client.Shared
{
    /// <summary>
    /// A component with a user interface: it holds the connection to the Runtime and passes the Runtime's
    /// notices on to the windows that subscribe to it.
    /// </summary>
    public interface HClientComponent : HComponent, IObserveComponentChanges, IObserveComponentExiting,
        IObserveComponentUpdated, IObserveLanguageChanged, IObserveSkinMolting
    {
        IComponent IRuntime { get; }
        bool SessionEnding { get; }
        void RestartClientWhenClosed();
        Flesh Skin { get; }
        Tongue[] Languages { get; }
        Tongue Language { get; }
        event NotifyComponentVoid ComponentExiting;
        event NotifyComponent ComponentChanges;
        event NotifyComponent ComponentUpdated;
        event NotifyLanguage LanguageChanged;
        event NotifySkin SkinMolting;
    }
}
