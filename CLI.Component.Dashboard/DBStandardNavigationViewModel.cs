/*
 * Holds a navigation node's bindable state. Each setter stores its value and raises a change
 * notification under the property's name, even when the value is unchanged. The three node lists
 * start empty and can be replaced whole, which also notifies. The one exception is LastUIWidth,
 * which has no setter: it changes only as a side effect of setting UIWidth.
 */
using System.Collections.ObjectModel;
using VELVIVEX.CLI.Component.Dashboard.Shared;

namespace VELVIVEX.CLI.Component.Dashboard
{
    /// <summary>
    /// One node of the navigation column (DBStandardNavigationVMController): its title, its place in the
    /// tree, the sections and leaves below it, and the bread crumbs from the root down to it; the
    /// controller's own model mirrors the node at the current location.
    /// </summary>
    public class DBStandardNavigationViewModel : DBViewModel
    {
        private int Depth_;
        private int ZIndex_;
        private bool IsCollapsed_;
        private IDBTreeLocation Location_;
        private string Title_;
        private string Description_;
        private string PersistentName_;
        private bool IsRootNode_;
        private bool IsHeaderSectionVisible_;
        private double TotalPanelWidth_;
        private double UIWidth_;
        /// <summary>
        /// Written only by the UIWidth setter, which copies the old width here before storing the
        /// new one.
        /// </summary>
        private double LastUIWidth_;
        /// <summary>
        /// Each list starts as an empty collection rather than null, so a reader can enumerate it
        /// before anything is assigned. The setters below may still replace it with any value,
        /// including null.
        /// </summary>
        private ObservableCollection<DBStandardNavigationViewModel> BreadCrumbs_ = new ObservableCollection<DBStandardNavigationViewModel>();
        private ObservableCollection<DBStandardNavigationViewModel> SubNodes_ = new ObservableCollection<DBStandardNavigationViewModel>();
        private ObservableCollection<DBStandardNavigationViewModel> LeafNodes_ = new ObservableCollection<DBStandardNavigationViewModel>();

        public DBStandardNavigationViewModel(string name)
            : base(name)
        {
        }

        public int Depth
        {
            get { return Depth_; }
            set { Depth_ = value; OnPropertyChanged("Depth"); }
        }

        public int ZIndex
        {
            get { return ZIndex_; }
            set { ZIndex_ = value; OnPropertyChanged("ZIndex"); }
        }

        public bool IsCollapsed
        {
            get { return IsCollapsed_; }
            set { IsCollapsed_ = value; OnPropertyChanged("IsCollapsed"); }
        }

        public IDBTreeLocation Location
        {
            get { return Location_; }
            set { Location_ = value; OnPropertyChanged("Location"); }
        }

        public string Title
        {
            get { return Title_; }
            set { Title_ = value; OnPropertyChanged("Title"); }
        }

        public string Description
        {
            get { return Description_; }
            set { Description_ = value; OnPropertyChanged("Description"); }
        }

        public string PersistentName
        {
            get { return PersistentName_; }
            set { PersistentName_ = value; OnPropertyChanged("PersistentName"); }
        }

        public bool IsRootNode
        {
            get { return IsRootNode_; }
            set { IsRootNode_ = value; OnPropertyChanged("IsRootNode"); }
        }

        public bool IsHeaderSectionVisible
        {
            get { return IsHeaderSectionVisible_; }
            set { IsHeaderSectionVisible_ = value; OnPropertyChanged("IsHeaderSectionVisible"); }
        }

        /// <summary>
        /// The width of the bread crumb bar, as the view measures it (CollapsibleStackPanel).
        /// </summary>
        public double TotalPanelWidth
        {
            get { return TotalPanelWidth_; }
            set { TotalPanelWidth_ = value; OnPropertyChanged("TotalPanelWidth"); }
        }

        /// <summary>
        /// The width of this node's bread crumb, as the view measures it (CollapsibleButton); the width
        /// it had before stays in LastUIWidth.
        /// </summary>
        public double UIWidth
        {
            get { return UIWidth_; }
            // Trace: setting 80 and then 120 leaves UIWidth at 120 and LastUIWidth at 80. Setting
            // 120 once more makes both 120, so a repeated measurement erases the earlier width.
            set
            {
                LastUIWidth_ = UIWidth_;
                UIWidth_ = value;
                OnPropertyChanged("UIWidth");
            }
        }

        /// <summary>
        /// No notification is raised for this value. A binder sees its new value only when it reads
        /// it again, for example after UIWidth's notification.
        /// </summary>
        public double LastUIWidth
        {
            get { return LastUIWidth_; }
        }

        /// <summary>
        /// Replacing the collection raises BreadCrumbs. Adding or removing crumbs in place is
        /// signalled only by the collection's own events, and the same holds for SubNodes and
        /// LeafNodes.
        /// </summary>
        public ObservableCollection<DBStandardNavigationViewModel> BreadCrumbs
        {
            get { return BreadCrumbs_; }
            set { BreadCrumbs_ = value; OnPropertyChanged("BreadCrumbs"); }
        }

        public ObservableCollection<DBStandardNavigationViewModel> SubNodes
        {
            get { return SubNodes_; }
            set { SubNodes_ = value; OnPropertyChanged("SubNodes"); }
        }

        public ObservableCollection<DBStandardNavigationViewModel> LeafNodes
        {
            get { return LeafNodes_; }
            set { LeafNodes_ = value; OnPropertyChanged("LeafNodes"); }
        }
    }
}
