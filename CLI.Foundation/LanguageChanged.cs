using System;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
    /// <summary>
    /// Forwards language changes to a single observer. When a control is supplied, the call is moved
    /// onto that control's thread.
    /// </summary>
    public sealed class LanguageChanged : SMBRO
    {
        private readonly IObserveLanguageChanged Client_;
        private readonly System.Windows.Forms.Control ThreadSwitch_;
        private readonly NotifyLanguage LanguageChangedDelegate;

        public LanguageChanged(IObserveLanguageChanged client)
        {
            if (null == client)
            {
                string str = "<client>";
                LogMessages.LogError("Null Parameters: " + str);
                throw new ArgumentNullException(str);
            }
            Client_ = client;
            LanguageChangedDelegate = new NotifyLanguage(NotifyLanguageChanged_);
        }

        public LanguageChanged(IObserveLanguageChanged client, System.Windows.Forms.Control threadSwitch)
            : this(client)
        {
            if (null == threadSwitch)
            {
                string str = "<threadSwitch>";
                LogMessages.LogError("Null Parameters: " + str);
                throw new ArgumentNullException(str);
            }
            ThreadSwitch_ = threadSwitch;
        }

        /// <summary>
        /// A disposed or disposing control drops the notification; otherwise the observer is called on the
        /// control's thread, and the caller waits for it.
        /// </summary>
        public void NotifyLanguageChanged(Tongue newTranslation)
        {
            if (null != ThreadSwitch_)
            {
                if (ThreadSwitch_.IsDisposed || ThreadSwitch_.Disposing) { return; }
                if (ThreadSwitch_.InvokeRequired)
                {
                    ThreadSwitch_.Invoke(LanguageChangedDelegate, new object[] { newTranslation });
                    return;
                }
            }
            NotifyLanguageChanged_(newTranslation);
        }

        private void NotifyLanguageChanged_(Tongue newTranslation)
        {
            Client_.NotifyeeLanguageChanged(newTranslation);
        }
    }
}
