namespace VELVIVEX.CLI.Component.Dashboard.Shared.Private
{
    /// <summary>
    /// Page model of a page drawn by a Windows Forms form: the dashboard hosts IDBPageForm, and
    /// Show and Hide pass the tree pages on to it.
    /// </summary>
    public class DBPageWinformHostViewModel : DBPageViewModel
    {
        private IDBPageForm IDBPageForm_;

        public DBPageWinformHostViewModel(string name)
            : base(name)
        {
        }

        public IDBPageForm IDBPageForm
        {
            get { return IDBPageForm_; }
            set
            {
                IDBPageForm_ = value;
                OnPropertyChanged("IDBPageForm");
            }
        }

        public void Show(IDBTreePage pageToShow)
        {
            IDBPageForm_.Show(pageToShow);
        }

        public void Hide(IDBTreePage pageToHide)
        {
            IDBPageForm_.Hide(pageToHide);
        }

        public void Show(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            IDBPageForm_.Show(pageToShow, pageToHide);
        }

        public void Hide(IDBTreePage pageToHide, IDBTreePage pageToShow)
        {
            IDBPageForm_.Hide(pageToHide, pageToShow);
        }

        /// <summary>
        /// Lets go of the form; the form itself belongs to the page controller that made it.
        /// </summary>
        public override void Destroy()
        {
            IDBPageForm = null;
        }
    }
}
