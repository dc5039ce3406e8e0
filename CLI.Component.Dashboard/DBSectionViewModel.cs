/*
 * Base for dashboard sections. It adds bindable header text, image, persistent name, and hideable
 * and expanded flags to DBViewModel. Each public setter raises a change notification, and
 * IsExpanded raises it only on a real change.
 */
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.LOG.Foundation;
using System;
using System.Windows;

namespace VELVIVEX.CLI.Component.Dashboard
{
    public abstract class DBSectionViewModel : DBViewModel
    {
        /// <summary>
        /// Both flags start false. They are protected, like ImageUri_, so subclasses can assign
        /// them without raising a notification.
        /// </summary>
        protected bool IsHideable_ = false;
        protected bool IsExpanded_ = false;        
        private string HeaderText_;        
        private string PersistentName_;
        
        #region Property Binding
        
        protected System.Uri ImageUri_;
        public System.Uri ImageUri
        {
            get { return ImageUri_; }
            set
            {
                ImageUri_ = value;
                OnPropertyChanged("ImageUri");
            }
        }

        public string PersistentName
        {
            get { return PersistentName_; }
            set
            {
                PersistentName_ = value;
                OnPropertyChanged("PersistentName");
            }
        }

        public string HeaderText
        {
            get { return HeaderText_; }
            set
            {
                HeaderText_ = value;
                OnPropertyChanged("HeaderText");
            }
        }

        public bool IsHideable
        {
            get { return IsHideable_; }
            set
            {
                IsHideable_ = value;
                OnPropertyChanged("IsHideable");
            }
        }

        /// <summary>
        /// Setting the same value again raises nothing, so repeated expand requests notify only
        /// once.
        /// </summary>
        public bool IsExpanded
        {
            get { return IsExpanded_; }
            set
            {
                if (value != IsExpanded_)
                {
                    IsExpanded_ = value;
                    OnPropertyChanged("IsExpanded");
                }
            }
        }
        #endregion
        
        #region MVVM Event
        public override void Destroy()
        {
        }
        #endregion

        public DBSectionViewModel(string name) :base(name)
        {
        }
        public DBSectionViewModel(string name, bool isHiddeable) : base(name)
        {
        }
    }
}
