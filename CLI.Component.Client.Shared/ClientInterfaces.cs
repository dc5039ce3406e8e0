using System.Windows.Forms;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Component.Client.Shared
{
    /// <summary>
    /// An aspect as its client component's window sees it: the aspect with its client set-up and tear-down.
    /// </summary>
    public interface IClientAspect : HAspect, IClientCCAA
    {
    }

    /// <summary>
    /// A client window made with Windows Forms.
    /// </summary>
    public interface IWinform
    {
        Form Form { get; }
    }

    /// <summary>
    /// The kind of window a client shows: a Windows Forms window, or one window that the component keeps
    /// for all its work.
    /// </summary>
    public enum ClientType
    {
        Winform,
        UniqueWindowClient
    }
}
