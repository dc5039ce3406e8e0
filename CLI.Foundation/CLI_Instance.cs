using System;
using VELVIVEX.LOG.Foundation;
using System.Xml;
using System.Collections.Generic;
using s = System.String;

namespace VELVIVEX.CLI.Foundation
{
    /// <summary>
    /// Disable/Enable (with defualt to disable)
    /// </summary>
    [Serializable]
    public enum DE : int { Disable, Enable,
        // The workstation aspects' names (dual screen: a spanned desktop or clones).
        Disabled = Disable, Enabled = Enable, DE_DEACTIVATE = Disable, DE_ACTIVATE = Enable, CloneMode = Disable, SpannedMode = Enable }
    /// <summary>
    /// Enable/Disable (with default to enable)
    /// </summary>
    [Serializable]
    public enum ED : int { Enable, Disable }

    /// <summary>
    /// A group of cards, reached by a zero-based-style index through GetSAdapter.
    /// </summary>
    public interface ICaste : ICCAAFP, ICCAA
    {
        SAdapter GetSAdapter(int adapterIndex);
        SAdapter[] GetSAdapters();
        int GetNumberOfAdapters();
        Privilege Accessible(string aspectName);
        Privilege Accessible(string aspectName, string featureName);
        /// <summary>
        /// Adapts a stored profile to this group; retryNextStart tells the caller whether to try
        /// again on the next start.
        /// </summary>
        XmlElement ResolveProfileXml(XmlElement casteXmlToResolve, out bool retryNextStart);
    }

    /// <summary>
    /// Everything but where its at
    /// </summary>
    public interface HCCAA : INamed
    {
        void Destroy();
    }
    public interface HCaste : HCCAA
    {
        HComponent Component { get; }
        List<HAdapter> AdapterList { get; }
        SCaste SCaste { get; set;}
        /// <summary>
        /// Must run before Create so the group is ready to build its areas.
        /// </summary>
        bool Initialize();
        void Create(XAspectsBase aspectNodes);
        void Cleanup();
        int GetSAdapterCount();
    }
    public interface HComponent : HCCAA
    {
        string[] Args { get; }
        XCastesBase CasteList { get; }
        bool Initialize(XCastesBase castes);
        bool Run();
        void Cleanup();
        string[] GetSCasteNames();
        /// <summary>
        /// Takes a ping count and returns an int, letting a caller check the component still
        /// responds.
        /// </summary>
        int Ping(int pingCnt);
        /// <summary>
        /// Asks the component to stop rather than ending it directly.
        /// </summary>
        void PleaseExit();
        // these can be called while we are running as a seperate thread (note the IApplyWindow is NOT prepared for this concurrency)
        bool ResumeNeeded();
        void Show(string[] args);
        void Hide();
        void ShowMinimize();
        void ShowNormal();
    }
    // Handles everything except for requiring WinForm, Win32, etc
    public interface HAdapter : HCCAA
    {
        HCaste Caste { get; }
        string FriendlyName {get;set;}
        List<HAspect> AspectList { get; }
        SAdapter SAdapter { get; set;}
        void Cleanup();
        string[] GetSAspectNames();
        bool Supports(string aspectName);
    }
    public interface HAspect : HCCAA
    {
        HAdapter Adapter { get; }
        SAspect SAspect { get; set; }
    }
}
