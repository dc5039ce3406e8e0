/*
 * Runs a modal window that hosts one settings page. Show wires the close and dashboard commands,
 * creates the window, queues content loading and then blocks in ShowDialog. Content loading starts
 * on a worker thread but re-enters itself on the window's dispatcher. There it builds a page
 * controller from the held caste, puts its content and description on the shared view model, and
 * makes that view model the window's DataContext. Close can be called from any thread and destroys
 * the page controller before closing the window. The dashboard command sends a start request
 * before closing.
 */
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.Localization.Foundation.Private;
using System;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using VELVIVEX.CLI.Caste.A4.Shared;
using VELVIVEX.CLI.Aspect.A4.A4.Shared;
using VELVIVEX.CLI.Foundation;
using System.Security.Principal;

namespace VELVIVEX.CLI.Component.StartNow
{
    class AS4MainViewModelController : BaseViewModelController<MainViewModel>
    {
        #region Members
        /// <summary>
        /// Created in Show; while it is null, content loading only logs an error and Close does
        /// nothing.
        /// </summary>
        MainView MainView_;
        /// <summary>
        /// Replaced on each content load; Close destroys whichever one is held at that time.
        /// </summary>
        AS4PageViewModelController AS4PageViewModelController_;
        SA4Caste SA4Caste_;
        #endregion

        #region Constructors
        public AS4MainViewModelController(SA4Caste sA4Caste)
            : base(new MainViewModel(), nameof(AS4MainViewModelController), null)
        {
            SA4Caste_ = sA4Caste;
        }
        #endregion

        #region Public Methods
        public void UpdateContent()
        {
            Thread t = new Thread(UpdateContentWorker);
            t.Start();
        }

        void UpdateContentWorker()
        {
            if (MainView_ != null)
            {

                // When reached from UpdateContent's thread this is false, so the call is queued at
                // Normal priority and runs once the dispatcher is pumping, which during Show
                // happens inside ShowDialog.
                if (!MainView_.Dispatcher.CheckAccess())
                {
                    MainView_.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        UpdateContentWorker();
                    }),
                           DispatcherPriority.Normal);
                    return;
                }

                // A fresh page controller is built on each pass, so the page reflects the caste's
                // current values rather than those of an earlier page.
                AS4PageViewModelController_ = new AS4PageViewModelController(SA4Caste_);
                ViewModel.PageContent = AS4PageViewModelController_.Create();
                ViewModel.PageDescription = AS4PageViewModelController_.PageDescription;

                // Assigned after the page properties are filled, so the window binds to a complete
                // view model.
                MainView_.DataContext = ViewModel;

            }
            else
            {
                LogMessages.LogError("MainView is NULL");
            }
        }

        public void Show()
        {
            // Commands
            ViewModel.Close_Command = new RelayCommand((o) => { Close_Command_Execute(o); });
            ViewModel.Goto_CCC_Command = new RelayCommand((o) => { Goto_CCC_Command_Execute(o); });

            MainView_ = new MainView();

            UpdateContent();

            // Blocks until the window closes; the queued content load runs within this call's
            // message loop.
            MainView_.ShowDialog();

        }

        public void Close()
        {
            if (MainView_ != null && MainView_.Dispatcher != null && !MainView_.Dispatcher.CheckAccess())
            {
                // Invoke waits for the UI thread, so a background caller returns only after the
                // close has finished.
                MainView_.Dispatcher.Invoke(new Action(() =>
                {
                    Close();
                }));
                return;
            }

            if (MainView_ != null)
            {
                if (AS4PageViewModelController_ != null)
                {
                    AS4PageViewModelController_.Destroy();
                }

                MainView_.Close();
            }
        }
        #endregion Public Methods

        #region Commands

        public void Close_Command_Execute(object param)
        {
            Close();
        }
        public void Goto_CCC_Command_Execute(object param)
        {
            // The three strings are passed in the order their trailing comments label them, and
            // the window closes as soon as the call returns.
            Communications.CallMOM(new String[]{"Start",                 //VRFTarget_
                                    "Dashboard",                 //VRFAction_
                                    "LeafName=Leaf_A4;CasteName=A4" //VRFResource_
                                   });
            Close();
        }
        #endregion Commands
    }
}
