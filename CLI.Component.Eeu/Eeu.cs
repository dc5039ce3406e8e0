using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;

namespace VELVIVEX.CLI.Component.Eeu
{
    /// <summary>
    /// End-user event prompts. The Runtime starts it as {"Start","Eeu",message,args...}; each message is one
    /// request, shown once per instance: "ace10" asks for multi-display or CrossDisplay on the adapter that
    /// offers it and applies the choice; every other message is a warning that can be dismissed for good.
    /// </summary>
    public sealed class Eeu : ClientNonUIComponent, IEEU
    {
        public const string MyName = "Eeu";
        public static Object Locker = new Object();

        internal const string ACE10_NAME = "ace10";
        private const string RUNTIME_NAME = "Runtime";

        /// <summary>Where the runtime's graphics caste reads the two driver warnings' dismissal (ace6, ace7).</summary>
        internal static readonly string[] RuntimeGraphicsRegistryPrefixes = { "Runtime", SGraphicsCaste.CasteName };
        /// <summary>Where the other messages' dismissal is kept, under their message name.</summary>
        internal static readonly string[] EEURegLocation = { "EEU" };

        private readonly List<string[]> requests_ = new List<string[]>();
        private readonly List<string> requestKeys_ = new List<string>();
        private bool PleaseExitWasCalled = false;

        public Eeu(string[] args, AutoResetEvent cccContext)
            : base(MyName, args, Locker, cccContext)
        {
            AddRequest(args);
        }

        /// <summary>
        /// Queues args unless they are empty, exit was asked for, or the same message (compared lowercased)
        /// was queued before by this instance.
        /// </summary>
        public bool AddRequest(string[] args)
        {
            if (PleaseExitWasCalled || null == args || 0 == args.Length)
            {
                return false;
            }
            string key = string.Join(" ", args).ToLower(CultureInfo.InvariantCulture);
            lock (requests_)
            {
                if (requestKeys_.Contains(key))
                {
                    return false;
                }
                requestKeys_.Add(key);
                requests_.Add(args);
            }
            return true;
        }

        /// <summary>
        /// Handles the queued requests in arrival order, including those that arrive while a prompt is open.
        /// </summary>
        protected sealed override bool DerivedRun()
        {
            while (!PleaseExitWasCalled)
            {
                string[] request;
                lock (requests_)
                {
                    if (0 == requests_.Count)
                    {
                        break;
                    }
                    request = requests_[0];
                    requests_.RemoveAt(0);
                }
                try
                {
                    Run(request);
                }
                catch (Exception e)
                {
                    LogMessages.Exception(e);
                }
            }
            return false;
        }

        /// <summary>
        /// Dispatches one request by its message name (its first argument).
        /// </summary>
        internal void Run(string[] request)
        {
            string message = request[0].ToLower(CultureInfo.InvariantCulture);
            switch (message)
            {
                case ACE10_NAME:
                    ChooseCrossDisplay();
                    break;
                case "ace6":
                    Warn(RuntimeGraphicsRegistryPrefixes, "HideNoPRIRETIASpecificDriverWarning", message);
                    break;
                case "ace7":
                    Warn(RuntimeGraphicsRegistryPrefixes, "HideNoPRIRETIADriverWarning", message);
                    break;
                default:
                    Warn(EEURegLocation, message, message);
                    break;
            }
        }

        /// <summary>
        /// Shows the warning unless it was dismissed; "don't show again" is written back to the same place.
        /// </summary>
        private void Warn(string[] location, string dismissName, string message)
        {
            if (Settings.ReadDismissable(location, dismissName))
            {
                return;
            }
            using (WarningDlg_Discardable_OK_Cancel dlg = new WarningDlg_Discardable_OK_Cancel(MyName, message))
            {
                dlg.ShowDialog();
                if (dlg.HideMessage)
                {
                    Settings.WriteDismissable(location, dismissName, true);
                }
            }
        }

        /// <summary>
        /// The first active PRIRETIA adapter that shows CrossDisplay gets the mode the user picks; nothing is
        /// put when the pick is the current mode or no adapter offers it.
        /// </summary>
        private void ChooseCrossDisplay()
        {
            IComponent runtime = Communications.ConnectToObject(RUNTIME_NAME) as IComponent;
            SGraphicsCaste caste = null == runtime ? null : runtime.GetSCaste(SGraphicsCaste.CasteName) as SGraphicsCaste;
            if (null == caste)
            {
                LogMessages.LogError("Eeu: no graphics caste for " + ACE10_NAME);
                return;
            }
            IGraphicsCaste iCaste = caste.ICaste as IGraphicsCaste;
            int count = iCaste.GetNumberOfAdapters();
            for (int i = 0; i < count; ++i)
            {
                SGraphicsAdapter adapter = iCaste.GetSAdapter(i) as SGraphicsAdapter;
                if (null != adapter && adapter.PRIRETIASpecific && adapter.Active && adapter.DisplaysManagerInfo.CrossDisplay.VisibleToAnyone)
                {
                    XDMode current = adapter.DisplaysManagerInfo.CrossDisplay.XDMode.Requested;
                    XDMode chosen = AskCrossDisplayMode(caste.Platform.Platform.Current, current);
                    if (chosen != current)
                    {
                        adapter.DisplaysManagerInfo.CrossDisplay.XDMode.Requested = chosen;
                        adapter.IAdapter.Put(adapter);
                        runtime.Apply();
                    }
                    return;
                }
            }
            LogMessages.LogError("Eeu: no adapter offers CrossDisplay");
        }

        /// <summary>
        /// The WPF prompt (EEU_43); where WPF cannot be loaded, its WinForms form asks.
        /// </summary>
        private static XDMode AskCrossDisplayMode(Platform platform, XDMode current)
        {
            try
            {
                return ShowEEU_43(platform, current);
            }
            catch (Exception e)
            {
                LogMessages.Exception(e, "Eeu: the WPF CrossDisplay prompt cannot be shown");
                using (ConfirmationDlg_OK_Cancel_Discardable dlg = new ConfirmationDlg_OK_Cancel_Discardable(platform, current, MyName, ACE10_NAME, ACE10_NAME))
                {
                    dlg.ShowDialog();
                    return dlg.CurrentUserAction;
                }
            }
        }

        private static XDMode ShowEEU_43(Platform platform, XDMode current)
        {
            EEU_43_Dialog dialog = new EEU_43_Dialog(platform, current);
            dialog.ShowDialog(null);
            return dialog.CurrentUserAction;
        }

        public override void Cleanup()
        {
            lock (requests_)
            {
                requests_.Clear();
            }
        }

        public sealed override void PleaseExit()
        {
            PleaseExitWasCalled = true;
        }

        public sealed override void Show(string[] args)
        {
            AddRequest(args);
        }

        public sealed override void ShowMinimize()
        {
        }

        public sealed override void ShowNormal()
        {
        }
    }
}
