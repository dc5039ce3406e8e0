using System;
using System.Drawing;
using System.Windows.Forms;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
    /// <summary>
    /// SWDEV - 103341 : An UserControl to display Instruction Notification
    /// To communicate common instructions and messages to users
    /// </summary>
    internal class CanvasInstructionArea : UserControl
    {
        /// <summary>
        /// These flags only store what callers set; nothing in this class reads them to change a
        /// button, so they are plain state for the getters.
        /// </summary>
        bool EnableNextButton_;
        bool EnableFinishArrangeBtnAction_;
        bool EnableArrangeBtnAction_;


        string ArrangeActionBtnText_;

        string FinishArrangeActionBtnText_;
        /// <summary>
        /// Stays null until the StringHolder setter is called, and ShowDefaultText does nothing
        /// while it is null.
        /// </summary>
        StringHolder1 StringHolder_ = null;
        public StringHolder1 StringHolder
        {
            set { StringHolder_ = value; }
        }

        // Event associated with AbortPressed event
        public delegate void AbortPressedDelegate();
        /// <summary>
        /// The private backing event is kept separate from the public accessor so the click
        /// handlers can walk its invocation list directly.
        /// </summary>
        private event AbortPressedDelegate AbortPressed_;
        /// <summary>
        /// Event to trigger if Abort button clicked
        /// </summary>
        public event AbortPressedDelegate AbortPressed
        {
            add { AbortPressed_ += value; }
            remove { AbortPressed_ -= value; }
        }
        // Event associated with  NextPressed event
        public delegate void NextPressedDelegate();
        private event NextPressedDelegate NextPressed_;
        /// <summary>
        /// Event to trigger if Next button clicked
        /// </summary>
        public event NextPressedDelegate NextPressed
        {
            add { NextPressed_ += value; }
            remove { NextPressed_ -= value; }
        }

        // Event associated with Finish Arrange action  button event
        public delegate void FinishArrangeActionPressedDelegate();
        private event FinishArrangeActionPressedDelegate FinishArrangeActionPressed_;
        /// <summary>
        /// Event to trigger if Finish Arrange Action button clicked
        /// </summary>
        public event FinishArrangeActionPressedDelegate FinishArrangeACtionPressed
        {
            add { FinishArrangeActionPressed_ += value; }
            remove { FinishArrangeActionPressed_ -= value; }
        }
        // Event associated with Arrange Action button event
        public delegate void ArrangeActionPressedDelegate();
        private event ArrangeActionPressedDelegate ArrangeActionPressed_;
        /// <summary>
        /// Event to trigger if Arrange Action button Clicked
        /// </summary>
        public event ArrangeActionPressedDelegate ArrangeActionPressed
        {
            add { ArrangeActionPressed_ += value; }
            remove { ArrangeActionPressed_ -= value; }
        }


        /// <summary>
        /// Shows or sets availability Abort button
        /// </summary>
        public bool ShowAbortButton
        {   // Intentionally left blank
            // Assignments are accepted and discarded, so setting this has no visible effect and
            // there is no getter to read it back.
            set { }
        }

        /// <summary>
        /// shows or set availability of Next button
        /// </summary>
        public bool ShowNextButton
        {   // Intentionally left blank
            set { }
        }
        /// <summary>
        /// sets or gets Next button enable state
        /// </summary>
        public bool EnableNextButton
        {
            // Returns only the last value assigned; it defaults to false until a caller sets it.
            get { return EnableNextButton_; }
            set { EnableNextButton_ = value; }
        }

        /// <summary>
        /// shows or set availability of Finish Arrange Action button
        /// </summary>
        public bool ShowFinishArrangeActionButton
        {   // Intentionally left blank
            set { }
        }
        /// <summary>
        /// sets or gets Finish Arrange Action button enable state
        /// </summary>
        public bool EnableFinishArrangeActionButton
        {
            // Returns only the last value assigned; it defaults to false until a caller sets it.
            get { return EnableFinishArrangeBtnAction_; }
            set { EnableFinishArrangeBtnAction_ = value; }
        }

        /// <summary>
        /// shows or sets availability of Arrange Action button
        /// </summary>
        public bool ShowArrangeActionButton
        {   // Intentionally left blank
            set { }
        }
        /// <summary>
        /// sets or gets Arrange Action button enable state
        /// </summary>
        public bool EnableArrangeActionButton
        {
            get { return EnableArrangeBtnAction_; }
            set { EnableArrangeBtnAction_ = value; }
        }
        /// <summary>
        /// sets or gets Arrange Action button text to be displayed
        /// </summary>
        public string ArrangeActionButtonText
        {
            // Null until assigned, since the field has no initializer and the constructor leaves
            // it untouched.
            get { return ArrangeActionBtnText_; }
            set { ArrangeActionBtnText_ = value; }
        }

        /// <summary>
        /// sets or gets Finish Arrange action button text to be displayed
        /// </summary>
        public string FinishArrangeActionButtonText
        {
            get { return FinishArrangeActionBtnText_; }
            set { FinishArrangeActionBtnText_ = value; }
        }

        /// <summary>
        /// shows or set availability of notofication
        /// </summary>
        public bool ShowNotification
        {   // Intentionally left blank
            // Assignments are accepted and discarded, so the notification is not shown or hidden
            // by this property.
            set {  }
        }

        /// <summary>
        /// default constructor which instantiates and configures a CanvasInstructionArea object
        /// </summary>
        public CanvasInstructionArea()
        {  }

        /// <summary>
        ///  event handler invoked when abort button is clicked
        /// </summary>
        /// <param name="sender">object contains the source of the event. In this case it is the object on which the event occurred.</param>
        /// <param name="e">provides information specific to an event</param>
        private void btnCIAAbort_Click(object sender, EventArgs e)
        {
            // The null check covers the case where no handler was ever added, or all were removed,
            // so the click does nothing.
            if (AbortPressed_ != null)
            {
                // Each subscriber is called separately so that one throwing handler is logged and
                // the remaining handlers still run, which a single multicast call would not do.
                foreach (Delegate del in AbortPressed_.GetInvocationList())
                {
                    AbortPressedDelegate method = (AbortPressedDelegate)del;
                    try
                    {
                        method();
                    }
                    catch (Exception lException)
                    {
                        // Exceptions are only logged and never rethrown, so the click always
                        // completes and callers are never told a handler failed.
                        LogMessages.Exception(lException);
                    }
                }
            }
        }
        /// <summary>
        ///  event handler invoked when next button is clicked
        /// </summary>
        /// <param name="sender">object contains the source of the event. In this case it is the object on which the event occurred.</param>
        /// <param name="e">provides information specific to an event</param>        
        private void btnCIANext_Click(object sender, EventArgs e)
        {
            if (NextPressed_ != null)
            {
                // As with Abort, handlers run one by one so a failure in one does not stop the
                // others.
                foreach (Delegate del in NextPressed_.GetInvocationList())
                {
                    NextPressedDelegate method = (NextPressedDelegate)del;
                    try
                    {
                        method();
                    }
                    catch (Exception lException)
                    {
                        LogMessages.Exception(lException);
                    }
                }
            }
        }
        /// <summary>
        ///  event handler invoked when finish arrange action button is clicked
        /// </summary>
        /// <param name="sender">object contains the source of the event. In this case it is the object on which the event occurred.</param>
        /// <param name="e">provides information specific to an event</param>        
        private void btnCIAFinishArrangeAction_Click(object sender, EventArgs e)
        {
            if (FinishArrangeActionPressed_ != null)
            {
                // As with Abort, handlers run one by one so a failure in one does not stop the
                // others.
                foreach (Delegate del in FinishArrangeActionPressed_.GetInvocationList())
                {
                    FinishArrangeActionPressedDelegate method = (FinishArrangeActionPressedDelegate)del;
                    try
                    {
                        method();
                    }
                    catch (Exception lException)
                    {
                        LogMessages.Exception(lException);
                    }
                }
            }
        }

        /// <summary>
        ///  event handler invoked when Arrange Action button is clicked
        /// </summary>
        /// <param name="sender">object contains the source of the event. In this case it is the object on which the event occurred.</param>
        /// <param name="e">provides information specific to an event</param>        
        private void btnCIAArrangeAction_Click(object sender, EventArgs e)
        {
            if (ArrangeActionPressed_ != null)
            {
                // As with Abort, handlers run one by one so a failure in one does not stop the
                // others.
                foreach (Delegate del in ArrangeActionPressed_.GetInvocationList())
                {
                    ArrangeActionPressedDelegate method = (ArrangeActionPressedDelegate)del;
                    try
                    {
                        method();
                    }
                    catch (Exception lException)
                    {
                        LogMessages.Exception(lException);
                    }
                }
            }
        }
        
       /// <summary>
        /// user method to show the text
        /// </summary>
        /// <param name="text">string containing text to be shown</param>
        public void ShowText(string text)
        {
        }

        /// <summary>
        /// Shows the default text if the dashboard tells them to do so
        /// </summary>
        public void ShowDefaultText()
        {
            // With no string holder assigned the call is skipped instead of throwing, so it is
            // safe to call before setup.
            if(StringHolder_ != null)
            {
                ShowText(StringHolder_.lblCIADefaultText.Text);
            }
        }
    }

}
