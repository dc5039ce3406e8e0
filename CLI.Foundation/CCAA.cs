using System.Xml;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
    public interface ICCAAFP : VELVIVEX.LOG.Foundation.IMBRO
    {
        /// <summary>
        /// True while a requested value has not yet been applied.
        /// </summary>
        bool UnApplied();
    }
    public interface IImmutable : INamed
    {
        string GetCurrentValue();
    }
    /// <summary>
    /// A setting that can be requested, compared with its default, and applied later.
    /// </summary>
    public interface IWriteable : IImmutable, INamed
    {
        string GetDefaultValue();
        string GetRequestedValue();
        /// <summary>
        /// Takes the value as text; it becomes current only once applied.
        /// </summary>
        void SetRequestedValue(string s);
        bool UnApplied();
        bool AtDefault();
        ProfileControllingOptions ProfileControlling { get; }
        XmlElement PropertyXmlElement { set; }
    }
    public interface IObserveLanguageChanged
    {
        void NotifyeeLanguageChanged(Tongue newTranslation);
    }
    /// <summary>
    /// Takes its arguments as an untyped array, so the callee must know their order and types.
    /// </summary>
    public delegate void RuntimeInvokeRoutine(object [] arguments);
    /// <summary>
    /// you have to know not only what level of privilege you have, but also how deep you are in.
    /// </summary>
    public enum Privilege { Everyone, AllExceptPRIRETIA, Nobody,
        // The names the video pages use for no access,
        Locked = Nobody, NoAccess = Nobody, Disabled = Nobody, Hidden = Nobody, None = Nobody, unavailable = Nobody, NotAccessible = Nobody,
        // and for access by anyone.
        Full = Everyone, Accessible = Everyone, Enabled = Everyone,
        // the license evaluation's names:
        Unavailable = Nobody, Inconsistent = Nobody,
        // the OverDrive 5 page's name for a value that can't be set:
        ReadOnly = Nobody };
    
    /// <summary>
    /// Who does the handling of persitence
    /// </summary>
    public enum PutType { Client, Profile, Restore };
    /// <summary>
    /// What kind of operation are we doing
    /// </summary>
    public enum OperationType { None, Cancel, Factory, Apply, Refresh, Detect, /*auto triggered:*/ AutoDetect, Revert, Reconstruct, Invoke, StartendUI };
    /// <summary>
    /// Where in the operation are we
    /// </summary>
    public enum OperationStage { None, Starting, Done };
    /// <summary>
    /// Picks how change notices are delivered to the UI layer.
    /// </summary>
    public enum NotifyType { Direct, Winform, WPF, WPF_CacheMode }
    public delegate void NotifyLanguage(Tongue newTranslation);
}
