using System;
using System.Windows;

namespace VELVIVEX.CLI.Component.Dashboard
{
    /// <summary>
    /// The wait dialog of WaitProgressDialog: a title and a message over a running progress bar.
    /// </summary>
    public partial class WaitProgressDialogView : Window, IDisposable
    {
        private WaitProgressDialogViewModel ViewModel_;

        /// <summary>
        /// A null title or message keeps the dashboard's own wait texts.
        /// </summary>
        public WaitProgressDialogView(string title, string message, int autoCloseTime, int waitToShowTime)
        {
            ViewModel_ = new WaitProgressDialogViewModel("WaitProgressDialogViewModel");
            if (null != title)
            {
                ViewModel_.TitleText = title;
            }
            if (null != message)
            {
                ViewModel_.LabelText = message;
            }
            ViewModel_.AutoCloseDuration = autoCloseTime;
            ViewModel_.WaitFormDelay = waitToShowTime;
            InitializeComponent();
            DataContext = ViewModel_;
        }

        public void Dispose()
        {
            DataContext = null;
            ViewModel_ = null;
        }
    }
}
