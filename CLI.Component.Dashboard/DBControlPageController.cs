using System.Windows.Forms;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;

namespace VELVIVEX.CLI.Component.Dashboard
{
    /// <summary>
    /// The page of an aspect that draws with Windows Forms (IDBTreeNodeRoot.Add with an IDBControl): the
    /// control shows and hides the page's leaf in the panel the aspect was given (Initialize_Client).
    /// Such a page never holds the dashboard back.
    /// </summary>
    internal sealed class DBControlPageController : IDBAspectViewModelController
    {
        private readonly IDBControl Control_;
        private readonly DBControlPageViewModel ViewModel_;

        internal DBControlPageController(IDBControl control, Panel panel)
        {
            Control_ = control;
            ViewModel_ = new DBControlPageViewModel("DBControlPageViewModel", panel);
        }

        internal IDBControl Control { get { return Control_; } }
        public AdapterStateChangeOption AdapterStateChangePolicy { get { return AdapterStateChangeOption.Default; } }
        public AllowRenavigateResult AllowReNavigate { get { return AllowRenavigateResult.Yes; } }
        public bool AllowShowWhenDirty { get { return true; } }
        public CanNavigateResult CanNavigate { get { return CanNavigateResult.Yes; } }
        public bool Persistable { get { return true; } }
        public bool AvailableForRecommendedLinks { get { return false; } }

        public IViewModel Create()
        {
            return ViewModel_;
        }

        /// <summary>
        /// Windows Forms pages share a leaf with each other only.
        /// </summary>
        public bool PageScopeLevelCompare(IDBAspectViewModelController pageIDBAspectViewModelController)
        {
            return pageIDBAspectViewModelController is DBControlPageController;
        }

        /// <summary>
        /// Such a page finds its aspect as its root's (IDBTreeNodeRoot.IDBAspect).
        /// </summary>
        public void Show(IDBTreePage pageToShow)
        {
            ((DBTreeNodeRoot)pageToShow.Root).IDBAspect = pageToShow.IDBAspect;
            Control_.Show(pageToShow.LeafNode);
        }

        public void Hide(IDBTreePage pageToHide)
        {
            Control_.Hide(pageToHide.LeafNode);
        }

        public void Show(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            ((DBTreeNodeRoot)pageToShow.Root).IDBAspect = pageToShow.IDBAspect;
            Control_.Show(pageToShow.LeafNode, null == pageToHide ? null : pageToHide.LeafNode);
        }

        public void Hide(IDBTreePage pageToHide, IDBTreePage pageToShow)
        {
            Control_.Hide(pageToHide.LeafNode, null == pageToShow ? null : pageToShow.LeafNode);
        }

        public void SetAnchor(IDBTreePageAnchor anchor)
        {
        }

        public void PreApply()
        {
        }

        public void PreCancel()
        {
        }

        public void DashboardClosing()
        {
        }
    }
}
