/*
 * Drives a modal Start Now dialog that combines an AS4 page and a graphics page. Show wires the
 * dialog's commands, creates the window, queues a content build and then blocks in ShowDialog.
 * UpdateContent builds on a background thread that immediately re-posts the work to the window's
 * dispatcher, where the two child controllers are created from castes fetched from the runtime.
 * Close marshals onto the UI thread, destroys both child controllers and drops the window, so a
 * later Show starts fresh. MainView_ is the shared state that every path checks first.
 */
using System;
using System.Windows;
using VELVIVEX.CLI.Caste.A4.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.Localization.Foundation.Private;

namespace VELVIVEX.CLI.Component.StartNow
{
    [Serializable]
    internal class StartNowMainViewModelController : BaseViewModelController<StartNowMainViewModel>
    {
        const string KeyAlwaysStartCCC = "AlwaysStartCCC";

        /// <summary>
        /// Settings path read by IsCCCInstalled, which looks beneath it for an entry named
        /// Dashboard.
        /// </summary>
        static readonly string[] DASHBOARD_COMPONENT_PREFIX = new string[2] { "MOM", "Components" };
        static readonly string DASHBOARD = "Dashboard"; 
        /// <summary>
        /// Location where the AlwaysStartCCC flag is written by Always_Goto_CCC_Command_Execute.
        /// </summary>
        readonly string[] RegLocation = new[] { "StartNow" };

        IComponent iRuntime_;
        [NonSerialized]
        StartNowMainView MainView_;

        private AS4ViewModelController AS4ViewModelController_;
        private GraphicsViewModelController GraphicsViewModelController_;

        /// <summary>
        /// Checks to see if Start Now is supported
        /// </summary>
        public static bool Supported(IComponent iRuntime)
        {
            // True when at least one page is supported; a false result from both means there is
            // nothing to show.
            return AS4ViewModelController.Supported(iRuntime) || GraphicsViewModelController.Supported(iRuntime);
        }

        public StartNowMainViewModelController(IComponent iRuntime) : base(new StartNowMainViewModel(), "StartNowMainViewModelController", null)
        {
            iRuntime_ = iRuntime;
        }

        public void UpdateContent()
        {
            // Returns at once; all UI work happens later, after the worker posts itself to the
            // dispatcher.
            var ListenerThread = new System.Threading.Thread(UpdateContentWorker);
            ListenerThread.Start();
        }

        private void UpdateContentWorker()
        {
            if (MainView_ != null)
            {
                // From the background thread the check fails, so the method queues itself
                // asynchronously; the second call runs on the UI thread and takes the else branch.
                if (!MainView_.Dispatcher.CheckAccess())
                {
                    MainView_.Dispatcher.BeginInvoke((Action) (() =>
                    {
                        UpdateContentWorker();
                    }));
                }
                else
                {
                    // The as casts give null when the runtime returns a caste of a different type,
                    // and that null is what the controllers receive.
                    AS4ViewModelController_ = new AS4ViewModelController(iRuntime_.GetSCaste(SA4Caste.CasteName) as SA4Caste);
                    GraphicsViewModelController_ = new GraphicsViewModelController(this, iRuntime_.GetSCaste(SGraphicsCaste.CasteName) as SGraphicsCaste);

                    var viewModels = new System.Collections.ObjectModel.ObservableCollection<BaseViewModel>();

                    // Insertion order sets page order: AS4 first, then graphics.
                    viewModels.Add(AS4ViewModelController_.ViewModel);
                    viewModels.Add(GraphicsViewModelController_.ViewModel);
                    ViewModel.PageItems = viewModels;
                    MainView_.DataContext = ViewModel;

                    // The error panel is shown only when neither page is supported; for example,
                    // an unsupported AS4 with supported graphics leaves settings enabled and the
                    // error hidden.
                    if (!AS4ViewModelController_.IsSupported && !GraphicsViewModelController_.IsSupported)
                    {
                        ViewModel.MainSettings_IsEnabled = false;
                        ViewModel.ErrorVisibility = Visibility.Visible;
                    }
                    else
                    {
                        ViewModel.MainSettings_IsEnabled = true;
                        ViewModel.ErrorVisibility = Visibility.Hidden;
                    }
                }
            }
            else
                LogMessages.LogError("MainView is NULL");
        }

        public void Show()
        {
            // Only the first call builds a window; while one is open, later calls just bring it
            // forward.
            if (MainView_ == null)
            {
                ViewModel.Close_Command = new RelayCommand(Close_Command_Execute);
                ViewModel.Goto_CCC_Command = new RelayCommand(Goto_CCC_Command_Execute);
                ViewModel.RestoreDefaults_Command = new RelayCommand(RestoreDefaults_Command_Execute);
                ViewModel.Always_Goto_CCC_Command = new RelayCommand(Always_Goto_CCC_Command_Execute);
                ViewModel.IsCCCLinkVisible = IsCCCInstalled() ? Visibility.Visible : Visibility.Collapsed;
                MainView_ = new StartNowMainView();
                MainView_.ContentRendered += MainView_ContentRendered;
                MainView_.ErrorPanel.Visibility = Visibility.Hidden;
                UpdateContent();
                // ShowDialog blocks until the window closes, and the queued content build runs
                // inside its message loop.
                MainView_.ShowDialog();
            }
            else
            {
                // BeginInvoke lets Show be called from a thread other than the window's.
                MainView_.Dispatcher.BeginInvoke((Action)(() =>
                {
                    MainView_.Activate();
                }));
            }
        }

        public void Close()
        {
            if ((MainView_ != null) && (MainView_.Dispatcher != null) && (!MainView_.Dispatcher.CheckAccess()))
            {
                // Invoke is synchronous, so Close returns only after the window has actually
                // closed on its own thread.
                MainView_.Dispatcher.Invoke(() =>
                {
                    Close();
                });
            }
            else
                if (MainView_ != null)
                {
                    if (AS4ViewModelController_ != null)
                        AS4ViewModelController_.Destroy();
                    if (GraphicsViewModelController_!=null)
                        GraphicsViewModelController_.Destroy();
                    MainView_.Close();
                    // Clearing the reference lets the next Show create a new window.
                    MainView_ = null;
                }
        }

        bool IsCCCInstalled()
        {
            var reg = Settings.ReadSettings(DASHBOARD_COMPONENT_PREFIX);

            // A null or empty result counts as not installed.
            if ((null != reg) && (reg.Length > 0))
            {
                foreach (RegistrySetting r in reg)
                {
                    if (r.Name.Equals(DASHBOARD, StringComparison.InvariantCultureIgnoreCase))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public void Close_Command_Execute(object param)
        {
            Close();
        }

        public void Goto_CCC_Command_Execute(object param)
        {
            // Sends a Start Dashboard request through Communications.CallMOM, then dismisses this
            // dialog.
            Communications.CallMOM(new[] { "Start", "Dashboard" });
            Close();
        }
        public void RestoreDefaults_Command_Execute(object param)
        {
            // Before the content build has run, both controllers are null and restoring defaults
            // does nothing; afterwards, only supported pages are reset.
            if (AS4ViewModelController_ != null)
            {
                if (AS4ViewModelController_.IsSupported)
                    AS4ViewModelController_.SetDefaults();
            }
            if (GraphicsViewModelController_!= null)
            {
                if (GraphicsViewModelController_.IsSupported)
                    GraphicsViewModelController_.SetDefaults();
            }
        }

        public void Always_Goto_CCC_Command_Execute(object param)
        {
            // The flag is persisted before navigating, so it is stored even though the dialog
            // closes right after.
            Settings.WriteDismissable(RegLocation, KeyAlwaysStartCCC, true);
            Goto_CCC_Command_Execute(param);
        }

        /// <summary>
        /// Resolve graphical isseu : App stuck at splashscreen if user double clicks AMDRS
        /// As Main View is a dialog view splash is removed only when ContentRendered event is triggered.
        /// Model View go on loading
        /// </summary>
        /// <param name="sender">Contains data related to this event.</param>
        /// <param name="arg">The event data.</param>
        public void MainView_ContentRendered(object sender, EventArgs arg)
        {
            // Background priority lets pending higher-priority dispatcher work finish before the
            // splash screen is removed.
            MainView_.Dispatcher.BeginInvoke((Action)(() =>
            {
                iRuntime_.RemoveSplashScreen();
            }), System.Windows.Threading.DispatcherPriority.Background);
        }
    }
}
