/*
 * Stores a caption image and caption text for dialog content and raises PropertyChanged with the
 * property's name on every set, even when the value is unchanged, so that WPF bindings refresh.
 * Both properties are virtual so that a derived view model can replace them, and subclasses call
 * OnPropertyChanged for their own properties.
 */
using System.ComponentModel;
using System.Windows.Controls;

namespace VELVIVEX.CLI.Component.CCCMessageBox.Base
{
    public class BaseViewModel : INotifyPropertyChanged
    {
        public virtual Image DialogCaptionImage
        {
            get { return DialogCaptionImage_; }
            set
            {
                DialogCaptionImage_ = value;
                OnPropertyChanged("DialogCaptionImage");
            }
        }

        public virtual string DialogCaptionText
        {
            get { return DialogCaptionText_; }
            set
            {
                DialogCaptionText_ = value;
                OnPropertyChanged("DialogCaptionText");
            }
        }

        protected virtual void OnPropertyChanged(string name)
        {
            // Copying the event to a local before the null check means a handler removed on
            // another thread in between cannot make the call hit null.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                var e = new PropertyChangedEventArgs(name);
                handler(this, e);
            }
        }

        private Image DialogCaptionImage_;
        private string DialogCaptionText_;
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
