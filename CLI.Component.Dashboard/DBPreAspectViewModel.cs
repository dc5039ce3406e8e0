/*
 * Holds what an aspect page area shows: a main page panel, an optional selector page, and a
 * related-links list with its visibility. Setting the selector page also re-notifies
 * AspectPageMargin, which pushes the page down 60 units while a selector is present. Setting the
 * page panel chooses the scroll bar mode. It is Hidden for a DBPageWinformHostViewModel and Auto
 * for anything else.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.Localization.Foundation.Private;

namespace VELVIVEX.CLI.Component.Dashboard
{
    public class DBPreAspectViewModel : BaseViewModel
    {
        #region member variable
        private object PagePanelContent_;
        private object SelectorPageContent_;

        #endregion

        public object SelectorPageContent
        {
            get { return SelectorPageContent_; }
            set
            {
                SelectorPageContent_ = value;
                OnPropertyChanged("SelectorPageContent");
                // AspectPageMargin has no backing field and is computed from SelectorPageContent.
                // Its notification is raised here so bindings read it again.
                OnPropertyChanged("AspectPageMargin");
            }
        }

        /// <summary>
        /// Example: a null selector gives Thickness(0), and any non-null selector gives left 0, top
        /// 60, right 0, bottom 0.
        /// </summary>
        public Thickness AspectPageMargin
        {
            get
            {
                if (SelectorPageContent == null)
                {
                    return new Thickness(0);
                }
                return new Thickness(0, 60, 0, 0);
            }
        }

        private ScrollBarVisibility preAspectAreaScrollBarVisibility_ = ScrollBarVisibility.Auto;
        public ScrollBarVisibility ContentScrollBarState
        {
            get { return preAspectAreaScrollBarVisibility_; }
            set
            {
                preAspectAreaScrollBarVisibility_ = value;
                OnPropertyChanged("ContentScrollBarState");
            }
        }

        /// <summary>
        /// Gets/Set Aspect Page Panel Content
        /// </summary>
        public object PagePanelContent
        {
            get { return PagePanelContent_; }
            set
            {
                PagePanelContent_ = value;
                OnPropertyChanged("PagePanelContent");
                // This runs after the content notification. Any other content, including null,
                // sets Auto, which itself raises ContentScrollBarState's notification.
                if (PagePanelContent_ is DBPageWinformHostViewModel)
                {
                    ContentScrollBarState = ScrollBarVisibility.Hidden;
                }
                else
                {
                    ContentScrollBarState = ScrollBarVisibility.Auto;
                }
            }
        }

        private Visibility RelatedLinksVisibility_ = Visibility.Collapsed;
        public Visibility RelatedLinksVisibility
        {
            get { return RelatedLinksVisibility_; }
            set
            {
                RelatedLinksVisibility_ = value;
                OnPropertyChanged("RelatedLinksVisibility");
            }
        }

        /// <summary>
        /// Null until assigned from outside.
        /// </summary>
        private ObservableCollection<DBRelatedNodeViewModel> _relatedLinks;
        public ObservableCollection<DBRelatedNodeViewModel> RelatedLinksContent
        {
            get
            {
                return _relatedLinks;
            }
            set {
                _relatedLinks = value;
                OnPropertyChanged("RelatedLinksContent");
            }
        }

        /// <summary>
        /// The constructor is internal, so only this assembly creates the view model.
        /// </summary>
        internal DBPreAspectViewModel(string name) : base(name)
        {
        }

        #region MVVM Event

        public override void Destroy()
        {
        }
        #endregion
    }
}
