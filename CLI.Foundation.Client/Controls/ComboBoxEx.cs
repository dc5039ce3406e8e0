using System;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Foundation.Client.Controls
{
    /// <summary>
    /// Avoid mouse wheel value change 
    /// </summary>
    public class ComboBoxEx : ComboBox, IMessageFilter
    {
        #region Variables

        bool Disposed_ = false;       

        private bool AllowMouseScrolling = true;

        #endregion // Variables

        #region Public Methods

        // https://learn.microsoft.com/en-us/dotnet/api/system.windows.forms.application.addmessagefilter

        /// <summary>
        /// Constructor
        /// </summary>
        public ComboBoxEx()
        {
            // The filter is process-wide, seeing messages for every window of the application, so
            // it must be removed in Dispose or the instance stays referenced and keeps filtering.
            Application.AddMessageFilter(this);

            DropDown += ComboBoxEx_DropDown;
            DropDownClosed += ComboBoxEx_DropDownClosed;
        }

        /// <summary>
        /// Releases the message filter and the control's resources
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Guards against a second Dispose trying to remove the filter twice and re-running
            // base disposal.
            if (!Disposed_)
            {
                Disposed_ = true;

                // https://learn.microsoft.com/en-us/troubleshoot/developer/visualstudio/csharp/language-compilers/disposepattern

                try
                {
                    if (disposing)
                    {
                        Application.RemoveMessageFilter(this);
                    }
                }
                finally
                {                   
                    // Base disposal runs even if removing the filter throws.
                    base.Dispose(disposing);
                }
            }
        }

        /// <summary>
        /// Intercept Mouse Wheel messages
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        public bool PreFilterMessage(ref Message m)
        {
            const int WM_MOUSEWHEEL = 0x20A;

            // Returning true drops the wheel message for the whole application while the list is
            // open, not just for this combo box, so no other control scrolls either.
            if (m.Msg == WM_MOUSEWHEEL && !AllowMouseScrolling)
            {
                //Discard the Mouse Wheel Message
                return true;
            }

            return false;
        }

        #endregion // Public Methods

        #region Private Methods

        /// <summary>
        /// De-Activate Mouse Scrolling
        /// </summary>
        private void ComboBoxEx_DropDown(object sender, EventArgs e)
        {
            // Any open drop-down blocks the wheel until DropDownClosed fires.
            AllowMouseScrolling = false;
        }

        /// <summary>
        /// Activate Mouse scrolling
        /// </summary>
        private void ComboBoxEx_DropDownClosed(object sender, EventArgs e)
        {
            AllowMouseScrolling = true;
        }

        #endregion // Private Methods

    }
}
