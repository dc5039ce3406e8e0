/*
 * Acts as the binding source for the dialog window: size limits, the dismiss checkbox and its
 * text, the countdown text, the title bar, the content view model and the button collection. Some
 * properties raise PropertyChanged through BaseViewModel, but the size limits and the two
 * Visibility properties are plain auto-properties. CCCMessageBox therefore sets those before the
 * window is shown. Buttons live in an ObservableCollection, so buttons added to it are reported to
 * the view.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using VELVIVEX.CLI.Component.CCCMessageBox.Base;
using System.Windows.Media;
using VELVIVEX.Localization.Foundation.Private;

namespace VELVIVEX.CLI.Component.CCCMessageBox.ViewModels
{
    public class MainWindowViewModel : BaseViewModel
    {
        public int MaxHeight { get; set; }
        public int MaxWidth { get; set; }
        public int MinHeight { get; set; }
        public int MinWidth { get; set; }
        public bool isDismissable
        {
            get { return isDismissable_; }
            set
            {
                isDismissable_ = value;
                OnPropertyChanged("isDismissable");
            }
        }

        /// <summary>
        /// Raises no change notification; ShowDialog assigns it before the window is shown.
        /// </summary>
        public Visibility isDismissableVisible { get; set; }

        public string DismissableText
        {
            get { return DismissableText_; }
            set
            {
                DismissableText_ = value;
                OnPropertyChanged("DismissableText");
            }
        }

        /// <summary>
        /// Raises no change notification; ShowDialog assigns it before the window is shown.
        /// </summary>
        public Visibility IsAutoCloseVisible { get; set; }
        public string AutoCloseText
        {
            get { return AutoCloseText_; }
            set
            {
                AutoCloseText_ = value;
                OnPropertyChanged("AutoCloseText");
            }
        }

        public BaseViewModel DialogContent
        {
            get { return DialogContent_; }
            set
            {
                DialogContent_ = value;
                OnPropertyChanged("DialogContent");
            }
        }


        public string TitleBarText
        {
            get { return TitleBarText_; }
            set
            {
                TitleBarText_ = value;
                OnPropertyChanged("TitleBarText");
            }
        }

        public ImageSource TitleBarIcon
        {
            get { return TitleBarIcon_; }
            set
            {
                TitleBarIcon_ = value;
                OnPropertyChanged("TitleBarIcon");
            }
        }

        /// <summary>
        /// Read-only reference: the collection is created once in the constructor, and callers add
        /// buttons to it rather than replacing it.
        /// </summary>
        public ObservableCollection<DlgButtonViewModel> DialogButtons
        {
            get { return DialogButtons_; }
        }
        private string TitleBarText_;
        private ImageSource TitleBarIcon_;
        private BaseViewModel DialogContent_;


        private readonly ObservableCollection<DlgButtonViewModel> DialogButtons_;
        private bool isDismissable_;
        private string DismissableText_;
        private string AutoCloseText_;

        public MainWindowViewModel()
        {
            this.DialogButtons_ = new ObservableCollection<DlgButtonViewModel>();

            // Localized defaults. CCCMessageBox replaces DismissableText through its own property
            // and overwrites AutoCloseText only when auto-close is active.
            this.DismissableText = Common.Alt_Dismissable;
            this.AutoCloseText = Common.Closing_Timered;
        }

        public override Image DialogCaptionImage
        {
            get { throw new System.Exception("Method not implemented"); }
            set { throw new System.Exception("Method not implemented"); }
        }

        public override string DialogCaptionText
        {
            get { throw new System.Exception("Method not implemented"); }
            set { throw new System.Exception("Method not implemented"); }
        }
    }
}
