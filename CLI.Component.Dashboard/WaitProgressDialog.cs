using System;
using System.Windows;
using System.Windows.Threading;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Component.Dashboard
{
    public class WaitProgressDialog
    {
        private readonly string Title_;
        private readonly string Message_;
        private readonly int AutoCloseTime_;
        private readonly int WaitToShowTime_;
        /// <summary>
        /// When the dialog is not yet meant to be visible, it is parked at these coordinates while
        /// still shown modally.
        /// </summary>
        private readonly int OffScreenPosLeft = -50000; // use this value far off into the negative directions ... moving the dialog offscreen is known to cause issues in dev unless we do it this way
        private readonly int OffScreenPosTop = -50000;  // same here ... alternate is to exist on one of plural, extended desktops ... but that is hardware/SW setup dependent and hence unreliable
        private readonly int TimerInterval = 250;       // no need for this to be configurable, and runs frequently, so lock it in
        private WaitProgressDialogView WaitProgressDialogView_;
        private bool ShowCurrentDialog_;
        private bool CurrentDialogEnded_;
        private Window DialogOwner_;
        private int Elapsed_;
        private DispatcherTimer MyTimer_;

        /// <summary>
        /// By default the dialog appears at once and closes itself after 9000 ms.
        /// </summary>
        public WaitProgressDialog(string title, string message) : this(title, message, 9000, 0)
        {

        }

        public WaitProgressDialog(string title, string message, int autoCloseTime, int showTime)
        {
            Title_ = title;
            Message_ = message;
            AutoCloseTime_ = autoCloseTime;
            WaitToShowTime_ = showTime;

            if (0 < showTime)
            {
                // if the input was non-zero, we have to wait before showing the dialog ...
                ShowCurrentDialog_ = false;
            }
            else
            {
                // otherwise,t we showing it right, ah right, away
                ShowCurrentDialog_ = true;
            }

            CurrentDialogEnded_ = false;
        }

        /// <summary>
        /// Initial, setup point of entry to start the process to display the current window.
        /// </summary>
        /// <param name="owner"></param>
        internal void ShowWaitProgressDialog(Window owner)
        {
            // hold onto the for later in-case we have to applyit when the controlling timer expires
            DialogOwner_ = owner;
            HandleShowWaitProgressDialog();
        }

        /// <summary>
        /// Given the startup parameters, setup/initiate whether the current dialog gets shown, or, if we have to wait for a time once a timer duration is met.
        /// </summary>
        private void HandleShowWaitProgressDialog()
        {
            try
            {
                if (!CurrentDialogEnded_)
                {   
                    // If the dialog view is not ready for display, start the idle timer
                    // When the timer is up, show the progress view if it is not done.
                    CreateDispatcherTimer();                    
                    // Show the progress view
                    ShowProgressDialog(DialogOwner_);
                }
            }
            catch (Exception ex)
            {
                // log instead of throwing exception
                LogMessages.LogError("HandleShowWaitProgressDialog failed: " + ex.Message);
            }
        }


        /// <summary>
        /// Show the progress view on the parent/owner window
        /// </summary>
        /// <param name="owner"></param>
        internal void ShowProgressDialog(Window owner)
        {
            // Create the progress dialog 
            if (WaitProgressDialogView_ == null)
            {
                WaitProgressDialogView_ = new WaitProgressDialogView(Title_, Message_, AutoCloseTime_, WaitToShowTime_);
            }
            if (WaitProgressDialogView_ != null)
            {
                // assign the owner of current dialog
                WaitProgressDialogView_.Owner = owner;

                // Update dialog view position
                UpdateDialogPosition(owner);

                // Show the dialog
                WaitProgressDialogView_.ShowDialog();
            }
        }

        /// <summary>
        /// If we are visually displaying the wait/progress dialog, and, if it's in the correcrt state, set it up, given the given paramaters, to display with the proper boundaries on screen
        /// </summary>
        /// <param name="owner">Parent window, or if null, we'll use the windows screen</param>
        private void UpdateDialogPosition(Window owner)
        {
            // The else branch is also taken when the view is null, and it then dereferences that
            // null view.
            if (ShowCurrentDialog_ && WaitProgressDialogView_ != null)
            {
                if (owner != null)
                {
                    // Centerlize the Wait Progress Dialog to the owner window
                    WaitProgressDialogView_.WindowStartupLocation = WindowStartupLocation.Manual;
                    WaitProgressDialogView_.Left = owner.Left + owner.Width / 2 - WaitProgressDialogView_.Width / 2;
                    WaitProgressDialogView_.Top = owner.Top + owner.Height / 2 - WaitProgressDialogView_.Height / 2;
                }
                else
                {
                    // or just center it by default on the one and only screen that is being displayed.
                    WaitProgressDialogView_.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                    if (WaitProgressDialogView_.IsVisible)
                    {
                        WaitProgressDialogView_.Left = SystemParameters.WorkArea.Left + (SystemParameters.WorkArea.Width - WaitProgressDialogView_.ActualWidth) / 2;
                        WaitProgressDialogView_.Top = SystemParameters.WorkArea.Top + (SystemParameters.WorkArea.Height - WaitProgressDialogView_.ActualHeight) / 2;
                    }
                }
            }
            else
            {
                // Without an owner, or, when not displaying the current dialog ... push it off the screen to keep it out of the way ...
                WaitProgressDialogView_.WindowStartupLocation = WindowStartupLocation.Manual;
                WaitProgressDialogView_.Left = OffScreenPosLeft;
                WaitProgressDialogView_.Top = OffScreenPosTop;
            }
        }

        internal void CloseWaitProgressDialog()
        {
            // Close the current dialog
            CleanUp();
        }

        /// <summary>
        /// Final, public shutdown point for the Wait/Progress Dialog singleton object
        /// </summary>
        internal void Dispose()
        {
            // cancel the current dialog
            CleanUp();
        }

        /// <summary>
        /// Common cleanup leading to the dialog's end-of-life that other mechanisms, dependent upon the state of the dialog, can use other than just public implementations
        /// </summary>
        private void CleanUp()
        {
            // mark the current dialog as finished
            CurrentDialogEnded_ = true;

            // shut down the timer
            DestroyDispatcherTimer();

            // dispose of the wait/progress dialog
            CleanupWaitProgressDialogView();
        }

        /// <summary>
        /// If there is a wait/progress dialog window that's being referenced, this method closes and cleans it up ... ready for full destruction as we exit this object
        /// </summary>
        private void CleanupWaitProgressDialogView()
        {
            // close the progress dialog and release memory
            if (WaitProgressDialogView_ != null)
            {
                WaitProgressDialogView_.Close();
                // The view is closed before it is disposed, and the reference is always cleared so
                // that a later show creates a new view.
                WaitProgressDialogView_.Dispose();
            }
            
            // release the progress dialog
            WaitProgressDialogView_ = null;
        }

        /// <summary>
        /// This timer has two responsibilities ... first, check for the time to display the current wait/progress dialog, once that is done, we continue on with the timer that (after a specified duration) 
        /// shutsdown/closes the dialog as being superceded.
        /// </summary>
        private void CreateDispatcherTimer()
        {
            // check to see if our timer has been started yet (if so, stop it so we can reset it)
            // and/or, if we have to create it, or, start it after already stopping it ...
            if (MyTimer_ == null)
            {
                MyTimer_ = new DispatcherTimer();
            }
            else
            {
                MyTimer_.Stop();
            }

            if (MyTimer_ != null)
            {
                // Setup processing receiver for the timer expiration
                MyTimer_.Tick += new EventHandler(TimerEventProcessor);
                // Set the initial timer length and start the timer
                MyTimer_.Interval  = TimeSpan.FromMilliseconds(ShowCurrentDialog_ ? TimerInterval : WaitToShowTime_); // this is the second entry point into this timer
                MyTimer_.Start();
            }
        }


        /// <summary>
        /// The second of the two processing models supported by this single timer mechanism ... that is, the timer that runs after (if any) delay set after which this process times out and closes the current dialog.
        /// </summary>
        /// <param name="myOb">not used</param>
        /// <param name="myArgs">not used</param>
        private void TimerEventProcessor(object myOb, EventArgs myArgs)
        {
            try 
            {
                if (MyTimer_ != null)
                {
                    // stop the timer until we've finished our work here
                    MyTimer_.Stop();

                    // accumulate the time, assume that the timer interval will 
                    Elapsed_ += (int)MyTimer_.Interval.TotalMilliseconds;

                    // if we are using a one-time pause before the wait/progress dialog gets displayed, and we are currently before that amount of time ... then there's more 
                    // work to do here as far as waiting goes ..
                    if (!ShowCurrentDialog_ && (Elapsed_ >= WaitToShowTime_))
                    {
                        // here is the second timer duration for this process being reset for the second phase of the timer
                        MyTimer_.Interval = TimeSpan.FromMilliseconds(TimerInterval);

                        // set the flag that allows the wait/progress dialog to be shown, and put the window associated with the dialog where it should be that it's associated with
                        ShowCurrentDialog_ = true;
                        UpdateDialogPosition( DialogOwner_ );
                    }

                    // if the accumulated time has expired, shutdown the wait/progress dialog

                    if (Elapsed_ >= AutoCloseTime_)
                    {
                        CloseWaitProgressDialog();
                    }
                    else
                    {
                        // restart the timer for another wait cycle
                        MyTimer_.Start();
                    }
                }
            }
            catch (Exception ex)
            {
                // log instaed of throwing exception becaue the service might be killed at this moment
                LogMessages.LogError("TimerEventProcessor failed: " + ex.Message);
            }
        }

        /// <summary>
        /// If we are completely closing down our instance of a wait/progress dialog, shutdown down the timer (which should already be in a stopped state) and then release all references to it.
        /// </summary>
        private void DestroyDispatcherTimer()
        {
            if (MyTimer_ != null)
            {
                // The Tick handler is not removed here, but with the reference set to null a late
                // tick does nothing because of the null check.
                MyTimer_.Stop();     //make sure the timer is stopped
                MyTimer_ = null;
            }
        }
    }
}
