using System;
using System.Windows.Forms;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.PCKGHLP.Foundation.Private;

namespace VELVIVEX.CLI.Component.Dashboard
{
    /// <summary>
    /// The controller of the dashboard's window: it holds the tree of pages and the location on show,
    /// and moves to the location of a clicked menu entry, search result or related link when every
    /// controller below it agrees (CanNavigate), telling them where it went (LocationChanged). It is the
    /// dashboard's form (DBUI.IDBForm) for the pages, window or not: what is on show, and the services of
    /// the window.
    /// </summary>
    public sealed class DBDashboardDialogController : DBVMController<DBDashboardDialogViewModel>, IDBForm, IWPFWindow
    {
        private readonly DBStandardNavigationVMController Navigation_;
        private readonly DBSearchVMController Search_;
        private readonly DBPreferencesMenuVMController Preferences_;
        private DBAspectAreaVMController AspectArea_;
        private IDBTreeNodeRoot Tree_;
        private IDBTreeLocation Location_;
        private readonly Control FormHandle_;
        private readonly ToolTip ToolTip_ = new ToolTip();

        public event RequestRebootDialog RebootAfterComponentUpdated;
        public event RequestRevertDialog RevertAfterComponentUpdated;

        /// <summary>
        /// The event brokers (EventBrokerManager) must be there first. formHandle is the Windows Forms
        /// form that stands for the window as the owner of the pages' Windows Forms dialogs.
        /// </summary>
        public DBDashboardDialogController(Control formHandle)
            : base(new DBDashboardDialogViewModel("DBDashboardDialogViewModel"), "DBDashboardDialogController", null)
        {
            FormHandle_ = formHandle;
            Navigation_ = new DBStandardNavigationVMController(this);
            Search_ = new DBSearchVMController(this);
            Preferences_ = new DBPreferencesMenuVMController(this);
            ViewModel.Navigation = Navigation_.Create();
            ViewModel.Search = Search_.Create();
            ViewModel.Preferences = Preferences_.Create();
            ServiceLocator.Instance.GetService<IMenuItemEvent>().MenuItemClicked += MenuItemClicked;
        }

        internal DBStandardNavigationVMController Navigation { get { return Navigation_; } }
        internal DBSearchVMController Search { get { return Search_; } }
        internal DBPreferencesMenuVMController Preferences { get { return Preferences_; } }
        internal DBAspectAreaVMController AspectArea { get { return AspectArea_; } }

        public IDBTreeNodeRoot Tree
        {
            get { return Tree_; }
        }

        /// <summary>
        /// Where the dashboard is: the root, a section, or a page.
        /// </summary>
        public IDBTreeLocation Location
        {
            get { return Location_; }
        }

        /// <summary>
        /// The location as a page; null where it is none.
        /// </summary>
        public IDBTreePage Page
        {
            get { return Location_ as IDBTreePage; }
        }

        /// <summary>
        /// Adds the aspect area, whose model the window makes.
        /// </summary>
        internal void SetAspectArea(DBAspectAreaViewModel viewModel)
        {
            AspectArea_ = new DBAspectAreaVMController(this, viewModel);
            ViewModel.AspectArea = AspectArea_.Create();
        }

        /// <summary>
        /// Makes a section of menu entries for each showable section under the root.
        /// </summary>
        internal void BuildSections()
        {
            ViewModel.Sections.Clear();
            if (null != Tree_)
            {
                foreach (IDBTreeNodeSub sub in Tree_.SubNodes)
                {
                    if (sub.Showable)
                    {
                        ViewModel.Sections.Add(new DBAdvancedSectionVMController(this, sub).Create());
                    }
                }
            }
        }

        protected override void DoSetTree(IDBTreeNodeRoot tree)
        {
            Tree_ = tree;
            Location_ = tree;
        }

        /// <summary>
        /// Moves to the location; a leaf stands for its first visible page. Nothing moves while the
        /// window is modal, when the location is the present one or hidden, or when a controller says
        /// no. True when the dashboard moved.
        /// </summary>
        public bool Navigate(IDBTreeLocation newLocation)
        {
            IDBTreeNodeLeaf leaf = newLocation as IDBTreeNodeLeaf;
            if (null != leaf)
            {
                newLocation = null;
                foreach (IDBTreePage page in leaf.IDBTreePages)
                {
                    if (page.Visible)
                    {
                        newLocation = page;
                        break;
                    }
                }
            }
            if (null == newLocation || ModalState || newLocation == Location_ || !newLocation.Showable
                || !CanNavigate(newLocation, false))
            {
                return false;
            }
            IDBTreeLocation oldLocation = Location_;
            Location_ = newLocation;
            LocationChanged(oldLocation, newLocation);
            return true;
        }

        /// <summary>
        /// Moves to the first page whose leaf, aspect, adapter and caste have the names given and that it can show; a null
        /// name matches any, and so does an empty leaf or aspect name (the aspect's first page). True when the dashboard moved.
        /// </summary>
        public bool SelectCurrentView(string casteName, string adapterName, string aspectName, string leafName)
        {
            DBTreeNodeRoot root = Tree_ as DBTreeNodeRoot;
            if (null != root)
            {
                foreach (IDBTreePage page in root.Pages)
                {
                    PagePersistentData data = page.PersistentData;
                    if ((string.IsNullOrEmpty(leafName) || leafName == data.LeafName) && (string.IsNullOrEmpty(aspectName) || aspectName == data.AspectName)
                        && (null == adapterName || adapterName == data.AdapterName) && (null == casteName || casteName == data.CasteName)
                        && Navigate(page))
                    {
                        return true;
                    }
                }
            }
            LogMessages.LogError("No page " + leafName + " of " + aspectName + " on " + adapterName + " in " + casteName);
            return false;
        }

        protected override void DoDestroy()
        {
            ServiceLocator.Instance.GetService<IMenuItemEvent>().MenuItemClicked -= MenuItemClicked;
            Tree_ = null;
            Location_ = null;
        }

        /// <summary>
        /// After an apply, each page may have its change kept or reverted, and each page whose change takes effect only
        /// at the next start asks whether to restart now (DBFormQuestions); what a page restored on its keep question,
        /// such as the earlier displays, is requested again and applied here, with no new revert.
        /// </summary>
        internal void AskAfterApply()
        {
            DBFormQuestions.AskAfterApply(RevertAfterComponentUpdated, RebootAfterComponentUpdated, "Dashboard", () => DBUI.Runtime.Apply(ApplyType.NoRevert));
        }

        #region IDBForm

        /// <summary>
        /// The window's Windows Forms side (FormHandle), on whose thread the pages get their notices.
        /// </summary>
        public Form Form
        {
            get { return FormHandle_ as Form; }
        }

        public UserType UserType
        {
            get { return null == Tree_ ? DBTreeNodes.USER_ADVANCED : Tree_.UserType; }
        }

        public string CasteName
        {
            get { return null == Page ? null : Page.PersistentData.CasteName; }
        }

        public string AdapterName
        {
            get { return null == Page ? null : Page.PersistentData.AdapterName; }
        }

        public string AspectName
        {
            get { return null == Page ? null : Page.PersistentData.AspectName; }
        }

        public string LeafName
        {
            get { return null == Page ? null : Page.PersistentData.LeafName; }
        }

        public DockStyle AspectUIDockStyle
        {
            get { return DockStyle.Fill; }
        }

        public void SelectCurrentView(UserType user, string newCasteName, string newAdapterName, string newAspectName, string newLeafName)
        {
            SelectCurrentView(newCasteName, newAdapterName, newAspectName, newLeafName);
        }

        public void AddLocalisation(ILocalisationKey key, string entry)
        {
        }

        public void AddToolTip(Control control, string tip)
        {
            ToolTip_.SetToolTip(control, tip);
        }

        public void ReSkinPictureBox(PictureBox pictureBox)
        {
        }

        /// <summary>
        /// The help of the leaf's first page, in the Runtime's language.
        /// </summary>
        public void ShowHelp(IDBTreeNodeLeaf leafNode)
        {
            string helpURL = string.Empty;
            foreach (IDBTreePage page in leafNode.IDBTreePages)
            {
                helpURL = ((DBTreePage)page).HelpRelativeURL;
                break;
            }
            PckgWorker.ShowHelp(helpURL, DBUI.Runtime.Language.Code, true, FormHandle_);
        }

        public void LaunchHotkeyManager(string groupName, string subGroupName)
        {
            LogMessages.LogError("The Dashboard has no hotkey manager to show " + groupName + "/" + subGroupName);
        }

        #endregion

        #region IWPFWindow

        public Control FormHandle
        {
            get { return FormHandle_; }
        }

        /// <summary>
        /// The window's device-independent points in screen pixels.
        /// </summary>
        public int PointsToPixels(double points)
        {
            return (int)(points * DashboardView.DeviceScale());
        }

        public double PixelsToPoints(int pixels)
        {
            return pixels / DashboardView.DeviceScale();
        }

        #endregion

        private void MenuItemClicked(object sender, MenuEventArgs e)
        {
            IDBTreeLocation location = e.MenuItemClicked.Tag as IDBTreeLocation;
            if (null != location)
            {
                Navigate(location);
            }
        }
    }
}
