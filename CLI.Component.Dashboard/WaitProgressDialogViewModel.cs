/*
 * Text and timing settings for a wait-progress dialog. Title and label start from localized
 * dashboard resources, first in the field initializers and again in the constructor through the
 * properties, which raise change notifications. AutoCloseDuration and WaitFormDelay are plain
 * integers with no notification that default to zero; no unit is set here.
 */
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.Localization.Foundation.Private;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Component.Client.Shared;

namespace VELVIVEX.CLI.Component.Dashboard
{
    public class WaitProgressDialogViewModel : BaseViewModel
    {
        private string Title_ = VELVIVEX.Localization.Foundation.Private.Dashboard.WaitProgressFormTitleText;
        public string TitleText
        {
            get { return Title_; }
            set
            {
                Title_ = value;
                base.OnPropertyChanged("TitleText");
            }
        }

        private string Label_ = VELVIVEX.Localization.Foundation.Private.Dashboard.WaitProgressFormMessageText;

        public string LabelText
        {
            get { return Label_; }
            set
            {
                Label_ = value;
                base.OnPropertyChanged("LabelText");
            }
        }

        int AutoCloseDuration_;
        public int AutoCloseDuration
        {
            get { return AutoCloseDuration_; }
            set
            {
                AutoCloseDuration_ = value;
            }
        }

        int WaitFormDelay_;

        public int WaitFormDelay
        {
            get { return WaitFormDelay_; }
            set
            {
                WaitFormDelay_ = value;
            }
        }

        internal WaitProgressDialogViewModel(string name) : base(name)
        {
            // Any exception while reading the resources is swallowed, which leaves the values from
            // the field initializers.
            try
            {
                TitleText = VELVIVEX.Localization.Foundation.Private.Dashboard.WaitProgressFormTitleText;
                LabelText = VELVIVEX.Localization.Foundation.Private.Dashboard.WaitProgressFormMessageText;
            }
            catch (System.Exception)
            {
            }
        }

        #region MVVM Event
        public override void Destroy() { }
        #endregion
    }
}
