/*
 * Declares the contract for a component that also takes on ICCAAFP and IMBRO: it returns an
 * SComponent, looks up castes by name, exposes apply, refresh, revert and invoke operations,
 * selects languages and skins with change events, and shows or removes a splash screen.
 */
namespace VELVIVEX.CLI.Foundation
{
    using VELVIVEX.LOG.Foundation;
    using System.Collections.Generic;

    public interface IComponent : ICCAAFP, IMBRO
    {
        SComponent Get();

        SCaste GetSCaste(string casteName);
        string[] GetSCasteNames();

        void Apply();
        void Apply(ApplyType applyType);
        void Apply(ApplyType applyType, bool logonProfile);
        void Apply(Dictionary<string, object> data);

        void Refresh();
        void Refresh(object[] arguments);
        void Reconstruct();
        void Factory();
        void Cancel();
        void Detect();
        void AutoDetect();
        void Revert();
        void Revert(string casteName, string aspectName, string[] arguments);
        void Accept();
        /// <summary>
        /// Names its target by caste name, adapter index and aspect name, and passes a routine
        /// along with a params array of arguments.
        /// </summary>
        void Invoke(string casteName, int adapterIndex, string aspectName, RuntimeInvokeRoutine runtimeInvokeRoutine, params object[] runtimeInvokeArguments);
        void Invoke(bool lockUI, string casteName, int adapterIndex, string aspectName, RuntimeInvokeRoutine runtimeInvokeRoutine, params object[] runtimeInvokeArguments);

        bool UseOSLanguage { get; }
        Tongue[] Languages { get; }
        /// <summary>
        /// Read-write, while Languages and UseOSLanguage are read-only.
        /// </summary>
        Tongue Language { get; set; }
        event NotifyLanguage LanguageChanged;

        Flesh[] Skins { get; }
        /// <summary>
        /// Read-write, while Skins is read-only.
        /// </summary>
        Flesh Skin { get; set; }
        event NotifySkin SkinMolting;

        event NotifyComponentVoid ComponentExiting;
        event NotifyComponent ComponentChanges;
        event NotifyComponent ComponentUpdated;

        bool NoRevertApply { get; }
        bool Reverting { get; }

        bool AtLogon { get; }
        void ShowSplashScreen(string componentName);
        void RemoveSplashScreen();
    }
}
