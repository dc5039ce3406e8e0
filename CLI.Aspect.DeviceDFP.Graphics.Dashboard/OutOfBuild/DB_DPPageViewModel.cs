/*
 * Builds a dashboard page model from the adapter's current DPMST info list. Entries are grouped by
 * positive physical connector ID into selectable ports. The entries of the selected port become a
 * tree of DisplayDPMST nodes, with splitter nodes added for each dotted level of an entry's RAD.
 * That tree is wrapped recursively in DisplayDPMSTInfoViewModel objects and exposed through Root,
 * along with total bandwidth and utilization. PopulateAspect must run first to supply the adapter;
 * changing PortSelectedIndex afterwards rebuilds the tree for the chosen port.
 */
using System;
using System.Windows;
using System.Security.Permissions;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.Localization.Foundation.Private;


namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Dashboard
{
    using DeviceDFP = VELVIVEX.Localization.Foundation.Private.DeviceDFP;

    public class DB_DPPageViewModel : DBPageViewModel
    {
        #region Public properties
        /// <summary>
        /// Replaced by a new collection in GetDPMSTData, holding one label per Portlist entry in
        /// the same order, so an index here is also an index into Portlist.
        /// </summary>
        private ObservableCollection<string> PortItemsList_;
        public ObservableCollection<string> PortItemsList
        {
            get { return PortItemsList_; }
        }

        /// <summary>
        /// Integer percentage of allocated over total available bandwidth; keeps its previous value
        /// when the selected port reports no available bandwidth.
        /// </summary>
        private int BandwidthUtilization_;
        public int BandwidthUtilization
        {
            get { return BandwidthUtilization_; }
        }

        private int PortSelectedIndex_;
        public int PortSelectedIndex
        {
            get
            {
                return PortSelectedIndex_;
            }
            set
            {
                // Negative values and the current index are ignored. A new index rebuilds the tree
                // before the notifications, so bindings to Root, TotalBandwidth and
                // BandwidthUtilization reread fresh values. The value must be below
                // Portlist.Count, since it indexes Portlist directly.
                if (value >= 0 && PortSelectedIndex_ != value)
                {
                    if ((Portlist.Count > 0) && (value >= 0))
                    {
                        GetDPMSTDataForPort(Portlist[value]);
                    }
                    PortSelectedIndex_ = value;
                    OnPropertyChanged("PortSelectedIndex");
                    OnPropertyChanged("Root");
                    OnPropertyChanged("TotalBandwidth");
                    OnPropertyChanged("BandwidthUtilization");
                }
            }
        }

        /// <summary>
        /// A collection whose only item is the wrapped tree root, which is the form Root exposes.
        /// </summary>
        private ReadOnlyCollection<DisplayDPMSTInfoViewModel> _root;

        private DisplayDPMSTInfoViewModel _rootDPMST;

        /// <summary>
        /// IsExpanded and IsSelected only store and notify; nothing shown here reads them.
        /// </summary>
        private bool _isExpanded;
        public bool IsExpanded
        {
            get { return _isExpanded; }
            set
            {
                if (_isExpanded != value)
                {
                    _isExpanded = value;
                    OnPropertyChanged("IsExpanded");
                }
            }
        }

        private bool _isSelected;
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected != value)
                {
                    _isSelected = value;
                    OnPropertyChanged("IsSelected");
                }
            }
        }

        /// <summary>
        /// Total available bandwidth divided by 1024 and rounded to two decimals. It is empty until
        /// a tree is built, so the getter then returns just the unit label.
        /// </summary>
        private string TotalBandwidth_ = string.Empty;
        public string TotalBandwidth
        {
            get { return TotalBandwidth_ + DeviceDFP.lblTotalBandWidthMeasureText; }
        }
        public ReadOnlyCollection<DisplayDPMSTInfoViewModel> Root
        {
            get { return _root; }
        }

        #endregion

        /// <summary>
        /// Distinct positive connector IDs, in the order first seen in the adapter's list.
        /// </summary>
        List<int> Portlist = new List<int>();
        #region private members

        private SGraphicsAdapter sGraphicsAdapter_;


        #endregion
        #region internal constructor
        internal DB_DPPageViewModel( string name ) : base( name )
        {
        }
        #endregion
   
        #region public methods       
        public sealed override void Destroy()
        {
        }

        /// <summary>
        /// Stores the adapter and, when it is not null, rebuilds ports and tree, then notifies
        /// every name in BindingLists so all bindings reread. A null adapter replaces the stored
        /// one but leaves the previous ports and tree exposed. Exceptions are logged, not rethrown.
        /// </summary>
        internal void PopulateAspect( SGraphicsAdapter newSCCAA )
        {
            try
            {
                sGraphicsAdapter_ = newSCCAA;

                if( sGraphicsAdapter_ != null )
                {
                    GetDPMSTData();

                    foreach (var bindingProperty in BindingLists)
                    {
                        OnPropertyChanged(bindingProperty);
                    }
                }
            }
            catch( Exception e )
            {
                LogMessages.LogError( e.Message );
            }
        }

        /// <summary>
        /// Portlist is rebuilt from the adapter's current list on each call; port labels are
        /// numbered from 1 on each call.
        /// </summary>
        private void GetDPMSTData()
        {
            try
            {
                if( sGraphicsAdapter_ != null )
                {
                    DisplayDPMSTInfoList dpmstInfoList = sGraphicsAdapter_.DisplayDPMSTInfoList.DPMSTInfoList.Current;
                    Portlist.Clear();
                    foreach (DisplayDPMSTInfo dpmstInfo in dpmstInfoList.DisplayDPMSTInfosList)
                    {
                        // IDs of zero or less are skipped, and a repeated ID yields only one port.
                        if ((dpmstInfo.PhysicalConnectorID > 0) && (!Portlist.Contains(dpmstInfo.PhysicalConnectorID)))
                        {
                            Portlist.Add(dpmstInfo.PhysicalConnectorID);
                        }
                    }
                    PortItemsList_ = new ObservableCollection<string>();
                    for (int i = 1; i <= Portlist.Count; i++)
                    {
                        PortItemsList_.Add(DeviceDFP.lblPort + i);
                    }
                    // Keeps the selection while it is still in range; otherwise it falls back to
                    // the first port, e.g. index 2 with only two ports becomes 0.
                    if (PortSelectedIndex_ >= Portlist.Count)
                    {
                        PortSelectedIndex_ = 0;
                    }
                    if (Portlist.Count > 0)
                    {
                        GetDPMSTDataForPort(Portlist[PortSelectedIndex_]);
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.LogError(e.Message);
            }
        }

        /// <summary>
        /// Builds a fresh tree for one connector ID. Each matching entry becomes a node named by
        /// its running count (1, 2, ...). Active entries take settings, tooltip and bandwidth text
        /// from the DFP aspect with the same DisplayIndex, and their allocated bandwidth is summed.
        /// The first node gets a splitter chain from the root; later ones go through SetParent. An
        /// exception is logged and leaves the previous tree and totals in place.
        /// </summary>
        private void GetDPMSTDataForPort(int physicalConnectorID)
        {
            try
            {
                int AllocatedBandwidthInMbps = 0;
                int TotalAvailableBandwidthInMpbs = 0;
                int connectedDPMSTCount = 0;

                if (sGraphicsAdapter_ != null)
                {
                    DisplayDPMSTInfoList dpmstInfoList = sGraphicsAdapter_.DisplayDPMSTInfoList.DPMSTInfoList.Current;
                    // Only the aspects that cast to SDeviceDFP are matched below.
                    SAspect[] allDisplayAspects = sGraphicsAdapter_.IAdapter.FindSAspects(DFPAspectName);

                    DisplayDPMST root = new DisplayDPMST();
                    root.ItemType = ITEMTYPE.ROOT;

                    foreach (DisplayDPMSTInfo dpmstInfo in dpmstInfoList.DisplayDPMSTInfosList)
                    {
                        if (physicalConnectorID == dpmstInfo.PhysicalConnectorID)
                        {
                            connectedDPMSTCount++;


                            DisplayDPMST callerDisplayDPMST = new DisplayDPMST()
                            {
                                DisplayName = connectedDPMSTCount.ToString(),
                                LinkCount = dpmstInfo.RADLinkCount,
                                RAD = dpmstInfo.RAD

                            };
                            // A PhysicalDisplayIndex of -1 gives the off label and type. When no
                            // aspect matches, the node keeps ItemType ON, the enum default,
                            // without settings or bandwidth, and nothing is added to the sum.
                            if (dpmstInfo.DisplayID.PhysicalDisplayIndex != -1)
                            {
                                foreach (SAspect aspect in allDisplayAspects)
                                {
                                    SDeviceDFP dfp = aspect as SDeviceDFP;
                                    if (null != dfp)
                                    {
                                        if (dfp.DeviceInfo.DisplayIndex == dpmstInfo.DisplayID.DisplayIndex)
                                        {

                                          
                                            callerDisplayDPMST.DisplaySettings = dfp.DFPInfoText.Control.Default.MaxReportedResolution + " (" + dfp.DFPInfoText.Control.Default.MaxReportedRefreshRate + "Hz)" + DeviceDFP.lblMax;
                                            callerDisplayDPMST.Tooltip = dfp.DFPInfoText.Control.Default.DisplayName;
                                            if (dpmstInfo.AllocatedBandwidthInMbps != 0)
                                            {
                                                // Example: 5120 allocated of 17280 gives "5", the
                                                // unit, and "29%". 5120/1024 rounded to one decimal
                                                // is 5, and the integer 512000/17280 truncates to
                                                // 29.
                                                callerDisplayDPMST.BandWidth = Math.Round(((double)dpmstInfo.AllocatedBandwidthInMbps) / 1024, 1).ToString() + " " + DeviceDFP.lblTotalBandWidthMeasureText + " " + (dpmstInfo.AllocatedBandwidthInMbps * 100 / dpmstInfo.TotalAvailableBandwidthInMpbs).ToString() + "%";
                                            }

                                            AllocatedBandwidthInMbps += dpmstInfo.AllocatedBandwidthInMbps;
                                            callerDisplayDPMST.ItemType = ITEMTYPE.ON;
                                            break;
                                        }
                                    }
                                }

                            }
                            else
                            {
                                callerDisplayDPMST.DisplaySettings = DeviceDFP.lblDisplayOff;
                                callerDisplayDPMST.ItemType = ITEMTYPE.OFF;
                            }
                            // The last RAD character is read as a digit. An 8 or 9 drops the final
                            // level, e.g. "1.2.8" with LinkCount 3 becomes "1.2" with LinkCount 2,
                            // and active entries get the extra-ports label. A non-digit there
                            // throws and ends the build through the catch.
                            if (Convert.ToInt16(callerDisplayDPMST.RAD[callerDisplayDPMST.RAD.Length - 1].ToString()) >= 8)
                            {
                                if (dpmstInfo.DisplayID.PhysicalDisplayIndex != -1)
                                {
                                    callerDisplayDPMST.DisplaySettings += DeviceDFP.lblExtPorts;
                                }
                                callerDisplayDPMST.LinkCount -= 1;
                                callerDisplayDPMST.RAD = callerDisplayDPMST.RAD.Substring(0, callerDisplayDPMST.RAD.LastIndexOf('.'));
                            }
                            // For the first node, splitters are chained for levels 1 to
                            // LinkCount-1, each RAD being the first i*2 characters, and the node
                            // hangs at the bottom. E.g. "1.2.3" with LinkCount 3 gives root, "1.",
                            // "1.2.", then the node. Only this entry sets the total available
                            // bandwidth.
                            if (root.Children.Count == 0)
                            {
                                DisplayDPMST tempDPMST = root;
                                for (int i = 1; i < callerDisplayDPMST.LinkCount; i++)
                                {
                                    DisplayDPMST tempDPMST1 = new DisplayDPMST() { ItemType = ITEMTYPE.SPLITTER, RAD = callerDisplayDPMST.RAD.Substring(0, i * 2), LinkCount = i };
                                    tempDPMST.Children.Add(tempDPMST1);
                                    tempDPMST = tempDPMST1;

                                }
                                tempDPMST.Children.Add(callerDisplayDPMST);
                                TotalAvailableBandwidthInMpbs = dpmstInfo.TotalAvailableBandwidthInMpbs;
                            }

                            else
                            {
                                // A root child with the same LinkCount makes the node a direct
                                // root child; otherwise SetParent searches each root child's
                                // subtree. Breaking right after Add stops the loop before it
                                // enumerates the changed list. If no search succeeds, the node
                                // itself is not added.
                                foreach (DisplayDPMST tempDPMST in root.Children)
                                {
                                    if (tempDPMST.LinkCount == callerDisplayDPMST.LinkCount)
                                    {
                                        root.Children.Add(callerDisplayDPMST);
                                        break;
                                    }
                                    else
                                    {
                                        if (SetParent(tempDPMST, callerDisplayDPMST))
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }

                   // E.g. 17280 gives "16.88". The utilization division only runs when the total
                   // is positive.
                   TotalBandwidth_ = Math.Round(((double)TotalAvailableBandwidthInMpbs) / 1024, 2).ToString();
                    if (TotalAvailableBandwidthInMpbs > 0)
                        BandwidthUtilization_ = AllocatedBandwidthInMbps * 100 / TotalAvailableBandwidthInMpbs;

                    _rootDPMST = new DisplayDPMSTInfoViewModel(root);

                    _root = new ReadOnlyCollection<DisplayDPMSTInfoViewModel>(new[] { _rootDPMST });
                }
            }
            catch (Exception e)
            {
                LogMessages.LogError(e.Message);
            }




        }

        /// <summary>
        /// Recursively tries to attach Child below Parent and returns true once attached. One level
        /// above Child, a non-splitter Parent first gets a splitter at its own level, or reuses its
        /// first child. Child then attaches only if that node's RAD equals Child's RAD minus its
        /// last character. Otherwise a next-level splitter with Child's RAD prefix is added unless
        /// a child already has that RAD, and each child is searched in turn. Exceptions are logged
        /// and yield false.
        /// </summary>
        private bool SetParent(DisplayDPMST Parent, DisplayDPMST Child)
        {
            try
            {
                if (Parent.LinkCount == Child.LinkCount - 1)
                {
                    if (Parent.ItemType != ITEMTYPE.SPLITTER)
                    {
                        if (Parent.Children.Count == 0)
                        {
                            DisplayDPMST temp = new DisplayDPMST() { ItemType = ITEMTYPE.SPLITTER, RAD = Child.RAD.Substring(0, Parent.LinkCount * 2), LinkCount = Parent.LinkCount };
                            Parent.Children.Add(temp);
                            Parent = temp;
                        }
                        else
                        {
                            Parent = Parent.Children[0];
                        }
                    }
                    // E.g. Child RAD "1.2.3" attaches under a node whose RAD is "1.2.".
                    if (Parent.RAD == Child.RAD.Substring(0, Child.RAD.Length - 1))
                    {
                        Parent.Children.Add(Child);
                        return true;
                    }
                }
                else
                {
                    // E.g. Parent "1." at level 1 and Child "1.2.3" at level 3 add splitter "1.2."
                    // at level 2 if it is missing. The recursion below then reaches that splitter,
                    // where the branch above attaches Child.
                    DisplayDPMST temp = new DisplayDPMST() { ItemType = ITEMTYPE.SPLITTER, RAD = Child.RAD.Substring(0, (Parent.LinkCount + 1) * 2), LinkCount = Parent.LinkCount + 1 };
                    bool repeat = false;
                    foreach (DisplayDPMST item in Parent.Children)
                    {
                        if (string.Equals(temp.RAD, item.RAD))
                        {
                            repeat = true;
                        }
                    }
                    if (!repeat)
                        Parent.Children.Add(temp);

                }
                if (Parent.Children.Count > 0)
                {
                    foreach (DisplayDPMST tempDPMST in Parent.Children)
                    {
                        if (SetParent(tempDPMST, Child))
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.LogError(e.Message);
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Property names notified by PopulateAspect after a rebuild.
        /// </summary>
        static readonly string[] BindingLists = { "PortItemsList", "PortSelectedIndex", "TotalBandwidth", "BandwidthUtilization", "Root", "IsExpanded", "IsSelected"};
        /// <summary>
        /// Name passed to FindSAspects when collecting candidate display aspects.
        /// </summary>
        const string DFPAspectName = "DeviceDFP";
    }

    /// <summary>
    /// ON is the first member, so it is the ItemType of any DisplayDPMST not set otherwise.
    /// </summary>
    public enum ITEMTYPE
    {
        ON,
        OFF,
        ROOT,
        SPLITTER
    }
    /// <summary>
    /// Read-only wrapper over a DisplayDPMST tree. The constructor recurses through Children,
    /// creating one wrapper per node with a back reference to its parent, so the tree is captured
    /// as it stands at construction. Public construction yields a root whose Parent is null.
    /// </summary>
    public class DisplayDPMSTInfoViewModel : DBPageViewModel
    {
        private readonly ReadOnlyCollection<DisplayDPMSTInfoViewModel> _children;
        private readonly DisplayDPMSTInfoViewModel _parent;
        private readonly DisplayDPMST _displayDPMSTInfo;


        public DisplayDPMSTInfoViewModel(DisplayDPMST displayDPMSTInfo)
            : this(displayDPMSTInfo, null)
        {
        }

        private DisplayDPMSTInfoViewModel(DisplayDPMST displayDPMSTInfo, DisplayDPMSTInfoViewModel parent)
            : base("DisplayDPMSTInfoViewModel")
        {
            _displayDPMSTInfo = displayDPMSTInfo;
            _parent = parent;

            _children = new ReadOnlyCollection<DisplayDPMSTInfoViewModel>(
                    (from child in _displayDPMSTInfo.Children
                     select new DisplayDPMSTInfoViewModel(child, this))
                    .ToList());
        }          

        public ReadOnlyCollection<DisplayDPMSTInfoViewModel> Children
        {
            get { return _children; }
        }

        public DisplayDPMSTInfoViewModel Parent
        {
            get { return _parent; }
        }

        public string DisplayName
        {
            get
            {
                // Localized display label followed by the node's name; null when there is no name,
                // as with splitters and the root.
                if (_displayDPMSTInfo != null && !string.IsNullOrEmpty(_displayDPMSTInfo.DisplayName))
                {
                    return DeviceDFP.lblDisplay + _displayDPMSTInfo.DisplayName;
                }
                return null;
            }
        }

        public string BandWidth
        {
            get { return _displayDPMSTInfo.BandWidth; }
        }

        public string DisplaySettings
        {
            get { return _displayDPMSTInfo.DisplaySettings; }
        }

        public string Tooltip
        {
            get { return _displayDPMSTInfo.Tooltip; }
        }

        public ITEMTYPE ItemTYPE
        {

            get { return _displayDPMSTInfo.ItemType; }
        }
        public sealed override void Destroy()
        {

        }
    }
    /// <summary>
    /// Mutable tree node built by GetDPMSTDataForPort; LinkCount is the level the node is placed
    /// at, and RAD is its dotted path prefix.
    /// </summary>
    public class DisplayDPMST
    {
        private readonly List<DisplayDPMST> _children = new List<DisplayDPMST>();

        public DisplayDPMST()
        {
        }
        /// <summary>
        /// Copies only LinkCount and RAD; children, texts and ItemType keep their defaults.
        /// </summary>
        public DisplayDPMST(DisplayDPMST old)
        {
            this.LinkCount = old.LinkCount;
            this.RAD = old.RAD;
        }

        public IList<DisplayDPMST> Children
        {
            get { return _children; }
        }

        public string DisplayName
        {
            get;
            set;
        }

        public string BandWidth
        {
            get;
            set;
        }
        public string DisplaySettings
        {
            get;
            set;
        }
        public string Tooltip
        {
            get;
            set;
        }

        public int LinkCount
        {
            get;
            set;
        }

        public string RAD
        {
            get;
            set;
        }

        public ITEMTYPE ItemType
        {
            get;
            set;
        }
    }
}
