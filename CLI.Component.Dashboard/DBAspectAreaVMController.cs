using System.Collections.ObjectModel;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Component.Dashboard
{
    /// <summary>
    /// The controller of the aspect area (DBAspectAreaViewModel): it shows the page at the current
    /// location, with its title, its pin and its related links, and carries out Apply, Discard and Help.
    /// Apply and Discard are enabled while the page's aspect holds changes that are not applied.
    /// </summary>
    public sealed class DBAspectAreaVMController : DBVMController<DBAspectAreaViewModel>, IDBAspectAreaVMController
    {
        private IDBTreePage Page_;
        private readonly NotifyCCAA AspectValueChanges_;

        public DBAspectAreaVMController(BaseViewModelController parent, DBAspectAreaViewModel viewModel)
            : base(viewModel, "DBAspectAreaVMController", parent)
        {
            AspectValueChanges_ = AspectValueChanges;
        }

        /// <summary>
        /// The page on show; null where the location is a section or the root.
        /// </summary>
        internal IDBTreePage Page
        {
            get { return Page_; }
        }

        /// <summary>
        /// Whether the leaf of the page on show is pinned.
        /// </summary>
        public bool isFavorite
        {
            get { return null != Page_ && Page_.LeafNode.Favourite; }
            set
            {
                if (null != Page_)
                {
                    Page_.LeafNode.Favourite = value;
                }
            }
        }

        /// <summary>
        /// Lets the page's controller finish its edits, applies what every page changed, then lets the pages ask
        /// to keep or revert it, or to restart.
        /// </summary>
        public void Apply()
        {
            if (null != Page_)
            {
                Page_.IDBAspectViewModelController.PreApply();
            }
            DBUI.Runtime.Apply();
            ((DBDashboardDialogController)Parent_).AskAfterApply();
        }

        /// <summary>
        /// Lets the page's controller drop its edits, then discards what was not applied.
        /// </summary>
        public void Cancel()
        {
            if (null != Page_)
            {
                Page_.IDBAspectViewModelController.PreCancel();
            }
            DBUI.Runtime.Cancel();
        }

        public void RequestHelp()
        {
            ServiceLocator.Instance.GetService<IWindowEvents>().RequestingHelp();
        }

        /// <summary>
        /// A page whose controller says No keeps the dashboard on it, unless the move is forced.
        /// </summary>
        protected override bool DoCanNavigate(IDBTreeLocation newLocation, bool mustNavigate)
        {
            return mustNavigate || null == Page_ || CanNavigateResult.No != Page_.IDBAspectViewModelController.CanNavigate;
        }

        protected override void DoLocationChanged(IDBTreeLocation oldLocation, IDBTreeLocation newLocation)
        {
            IDBTreePage oldPage = Page_;
            IDBTreePage newPage = newLocation as IDBTreePage;
            if (null != oldPage)
            {
                oldPage.IDBAspect.ValueChanges -= AspectValueChanges_;
                oldPage.IDBAspectViewModelController.Hide(oldPage, newPage);
            }
            Page_ = newPage;
            if (null != newPage)
            {
                newPage.IDBAspectViewModelController.Show(newPage, oldPage);
                newPage.IDBAspect.ValueChanges += AspectValueChanges_;
            }
            ShowPage(newLocation as IDBTreeNode ?? (null == newPage ? null : newPage.LeafNode));
        }

        protected override void DoDestroy()
        {
            if (null != Page_)
            {
                Page_.IDBAspect.ValueChanges -= AspectValueChanges_;
                Page_.IDBAspectViewModelController.Hide(Page_);
                Page_ = null;
            }
        }

        /// <summary>
        /// Puts the node's title and description, the page's content and its related links in the
        /// view model.
        /// </summary>
        private void ShowPage(IDBTreeNode node)
        {
            ViewModel.Title = null == node ? string.Empty : node.Title;
            ViewModel.Description = null == node ? string.Empty : node.Description;
            ViewModel.IsFavorite = isFavorite;
            ViewModel.Apply_IsEnabled = false;
            ViewModel.Discard_IsEnabled = false;
            if (null == ViewModel.DBPreAspectViewModel)
            {
                ViewModel.DBPreAspectViewModel = new DBPreAspectViewModel("DBPreAspectViewModel");
                ViewModel.PanelContent = ViewModel.DBPreAspectViewModel;
            }
            DBPreAspectViewModel preAspect = ViewModel.DBPreAspectViewModel;
            preAspect.PagePanelContent = null == Page_ ? null : Page_.IDBAspectViewModelController.Create();
            ObservableCollection<DBRelatedNodeViewModel> relatedLinks = new ObservableCollection<DBRelatedNodeViewModel>();
            DBTreePage treePage = Page_ as DBTreePage;
            if (null != treePage)
            {
                foreach (IDBTreeNodeLeaf leaf in treePage.RelatedLeafNodes)
                {
                    if (leaf.Showable)
                    {
                        relatedLinks.Add(new DBRelatedNodeViewModel(leaf.PersistentID) { Location = leaf, PersistentName = leaf.PersistentID, Title = leaf.Title, Description = leaf.Description });
                    }
                }
            }
            preAspect.RelatedLinksContent = relatedLinks;
            preAspect.RelatedLinksVisibility = 0 < relatedLinks.Count ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// Apply and Discard follow whether the aspect holds changes that are not applied.
        /// </summary>
        private void AspectValueChanges(INamed sender, SCCAA newSCCAA)
        {
            bool unApplied = newSCCAA.UnApplied();
            ViewModel.Apply_IsEnabled = unApplied;
            ViewModel.Discard_IsEnabled = unApplied;
        }
    }
}
