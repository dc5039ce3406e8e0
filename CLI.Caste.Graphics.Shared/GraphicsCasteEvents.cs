/*
 * Two relays pass the caste's new SCaste and adapter states to a client interface, one for change
 * notices and one for update notices. When a window control is given, each notice is moved onto
 * that control's thread through Invoke before the client runs. Without one, the client runs on the
 * caller's thread.
 */
using System.Windows.Forms;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    /// <summary>
    /// Passes the Graphics caste's change notices to an observer in another process, on the thread of the
    /// observer's window (a disposed window drops them).
    /// </summary>
    public sealed class GraphicsCasteValueChanges : SMBRO
    {
        private readonly IObserveGraphicsCasteValueChanges Client_;
        private readonly Control ThreadSwitch_;

        public GraphicsCasteValueChanges(IObserveGraphicsCasteValueChanges client, Control threadSwitch)
        {
            // A null client goes to LogMessages.ReportNullArgumentAndThrowException. threadSwitch
            // may be null, and then the relay calls the client directly.
            if (null == client)
            {
                LogMessages.ReportNullArgumentAndThrowException("client");
            }
            Client_ = client;
            ThreadSwitch_ = threadSwitch;
        }

        public void NotifyGraphicsCasteValueChanges(SCaste newSCaste, SAdapter[] newSAdapters)
        {
            if (null != ThreadSwitch_)
            {
                if (ThreadSwitch_.IsDisposed || ThreadSwitch_.Disposing)
                {
                    return;
                }
                if (ThreadSwitch_.InvokeRequired)
                {
                    // Invoke runs this same method on the window's thread and blocks until it
                    // returns. There InvokeRequired is false, so the second pass reaches the
                    // client.
                    ThreadSwitch_.Invoke(new NotifyGraphicsCaste(NotifyGraphicsCasteValueChanges), newSCaste, newSAdapters);
                    return;
                }
            }
            // Reached on the window's thread, or on the caller's thread when no window was given.
            Client_.NotifyeeGraphicsCasteValueChanges(newSCaste, newSAdapters);
        }
    }

    /// <summary>
    /// The same for the Graphics caste's update notices.
    /// </summary>
    public sealed class GraphicsCasteValueUpdated : SMBRO
    {
        private readonly IObserveGraphicsCasteValueUpdated Client_;
        private readonly Control ThreadSwitch_;

        public GraphicsCasteValueUpdated(IObserveGraphicsCasteValueUpdated client, Control threadSwitch)
        {
            if (null == client)
            {
                LogMessages.ReportNullArgumentAndThrowException("client");
            }
            Client_ = client;
            ThreadSwitch_ = threadSwitch;
        }

        public void NotifyGraphicsCasteValueUpdated(SCaste newSCaste, SAdapter[] newSAdapters)
        {
            if (null != ThreadSwitch_)
            {
                if (ThreadSwitch_.IsDisposed || ThreadSwitch_.Disposing)
                {
                    return;
                }
                if (ThreadSwitch_.InvokeRequired)
                {
                    // Same re-entry through Invoke as the change relay above.
                    ThreadSwitch_.Invoke(new NotifyGraphicsCaste(NotifyGraphicsCasteValueUpdated), newSCaste, newSAdapters);
                    return;
                }
            }
            Client_.NotifyeeGraphicsCasteValueUpdated(newSCaste, newSAdapters);
        }
    }
}
