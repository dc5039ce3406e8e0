/*
 * Builds the data behind the DP page for a graphics adapter: the physical ports found in the
 * adapter's current DPMST info, and, for the selected port, a tree of splitter and display nodes
 * with bandwidth figures. PopulateAspect stores the adapter and calls GetDPMSTData, which rebuilds
 * the port list and then calls GetDPMSTDataForPort for the selected port; setting
 * PortSelectedIndex rebuilds for another port. The tree is first assembled from plain DisplayDPMST
 * nodes, with later displays placed through the recursive SetParent, then wrapped in
 * DisplayDPMSTInfoViewModel objects for binding. Change notices for all bound names follow each
 * rebuild.
 */
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.Localization.Foundation.Private;
using System.Linq;
using VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared;
using DFPStrings = VELVIVEX.Localization.Foundation.Private.DeviceDFP;

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Dashboard
{
    /// <summary>
    /// DB_DP page view model
    /// </summary>
    public class DB_DPPageViewModel : DBPageViewModel
    {
        /// <summary>
        /// Aspect name passed to FindSAspects; the display index of each returned aspect is matched
        /// against each DPMST entry to get its name and maximum resolution.
        /// </summary>
        const String DFPAspectName = "DeviceDFP";
        private SGraphicsAdapter sGraphicsAdapter_;
        /// <summary>
        /// Every bound property name; after a rebuild each one gets a change notice, since
        /// PortItemsList and Root are replaced by new objects rather than changed in place.
        /// </summary>
        static readonly string[] BindingLists = new string[] { "PortItemsList", "PortSelectedIndex", "TotalBandwidth", "BandwidthUtilization", "Root", "IsExpanded", "IsSelected" };
               
        private ObservableCollection<string> PortItemsList_;
        String TotalBandwidth_ = string.Empty;
        int BandwidthUtilization_ = 0;
        int PortSelectedIndex_ = 0;
        /// <summary>
        /// Distinct physical connector IDs above zero, in the order first seen; PortSelectedIndex
        /// indexes this list and PortItemsList holds one label per entry.
        /// </summary>
        List<int> Portlist = new List<int>();

        internal DB_DPPageViewModel(string name)
            : base(name)
        {
        }

        public ObservableCollection<string> PortItemsList
        {
            get
            {
                return PortItemsList_;
            }
        }

        public int PortSelectedIndex
        {
            get
            {
                return PortSelectedIndex_;
            }
            set
            {
                // Negative values and the current index are ignored. The tree is rebuilt for the
                // new port before the index is stored, and Portlist[value] needs value below the
                // port count whenever any port exists.
                if (value >= 0 && PortSelectedIndex_ != value)
                {
                    if (Portlist.Count > 0 && value >= 0)
                    {
                        GetDPMSTDataForPort(Portlist[value]);
                    }
                    PortSelectedIndex_ = value;

                    foreach (string bindingList in BindingLists)
                    {
                        OnPropertyChanged(bindingList);
                    }
                }
            }
        }

        public string TotalBandwidth
        {
            get
            {
                // The unit label is appended to the stored figure, so with no ports only the label
                // is returned.
                return TotalBandwidth_ + DFPStrings.lblTotalBandWidthMeasureText;
            }
        }

        public int BandwidthUtilization
        {
            get
            {
                return BandwidthUtilization_;
            }
        }

        /// <summary>
        /// Holds the single root view model in a collection so a tree view can bind to it; null
        /// when the adapter reports no ports.
        /// </summary>
        private ReadOnlyCollection<DisplayDPMSTInfoViewModel> _root;

        public ReadOnlyCollection<DisplayDPMSTInfoViewModel> Root
        {
            get { return _root; }
        }

        DisplayDPMSTInfoViewModel _rootDPMST;

        bool _isExpanded;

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

        bool _isSelected;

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
        /// Destroy base
        /// </summary>
        public sealed override void Destroy()
        {
        }

        //Update Data from backend to frontend 
        internal void PopulateAspect(SGraphicsAdapter newSCCAA)
        {
            // A null adapter is stored but triggers no rebuild and no notices, so the old values
            // stay bound; any exception is logged and not rethrown.
            try
            {
                sGraphicsAdapter_ = newSCCAA;

                // If adapter is not null, populate the GPU data
                if (sGraphicsAdapter_ != null)
                {
                    GetDPMSTData();

                    foreach (string bindingList in BindingLists)
                    {
                        OnPropertyChanged(bindingList);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.LogError(ex.Message);
            }

        }

        //Populate DPMST data from the adapter
        void GetDPMSTData()
        {
            try
            {
                if (sGraphicsAdapter_ != null)
                {
                    DisplayDPMSTInfoList dpmstInfoList = sGraphicsAdapter_.DisplayDPMSTInfoList.DPMSTInfoList.Current;
                    Portlist.Clear();
                    // Entries with connector ID zero or below are skipped, and duplicates are kept
                    // once. Example: IDs 3, 3, 5 and 0 give Portlist [3, 5].
                    foreach (DisplayDPMSTInfo dpmstInfo in dpmstInfoList.DisplayDPMSTInfosList)
                    {
                        if (dpmstInfo.PhysicalConnectorID > 0 && !Portlist.Contains(dpmstInfo.PhysicalConnectorID))
                        {
                            Portlist.Add(dpmstInfo.PhysicalConnectorID);
                        }
                    }

                    PortItemsList_ = new ObservableCollection<string>();
                    // Labels are numbered from 1 by position, not by connector ID, so [3, 5]
                    // becomes the port label plus "1" and plus "2".
                    for (int cnt = 1; cnt <= Portlist.Count; cnt++)
                    {
                        PortItemsList_.Add(DFPStrings.lblPort + cnt.ToString());
                    }

                    // Keeps a previous selection across updates but resets it to the first port if
                    // the new list is shorter.
                    if (PortSelectedIndex_ >= Portlist.Count)
                    {
                        PortSelectedIndex_ = 0;
                    }
                    if (Portlist.Count > 0)
                    {
                        // PortSelectedIndex_ is kept across updates. If the new list has fewer
                        // ports, the selection goes back to the first port.
                        GetDPMSTDataForPort(Portlist[PortSelectedIndex_]);
                    }
                    else
                    {
                        // With no ports, all figures and the tree are cleared.
                        TotalBandwidth_ = string.Empty;
                        BandwidthUtilization_ = 0;
                        _rootDPMST = null;
                        _root = null;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Rebuilds the tree and bandwidth totals for one connector from the adapter's current
        /// DPMST list, visiting that connector's entries in list order. The first matching display
        /// builds a chain of splitters under the root down to itself. Each later display is added
        /// to the root when its link count equals a root child's, or is otherwise placed by
        /// SetParent. Totals and the tree are assigned only at the end, so an exception, logged
        /// here, leaves the previous values in place.
        /// </summary>
        private void GetDPMSTDataForPort(int physicalConnectorID)
        {
            try
            {
                int bandwidthUtilization = 0;
                int totalPortBandwidthAvailable = 0;
                int displayNumber = 0;

                if (sGraphicsAdapter_ != null)
                {
                    DisplayDPMSTInfoList dpmstInfoList = sGraphicsAdapter_.DisplayDPMSTInfoList.DPMSTInfoList.Current;
                    SAspect[] dfpAspects = sGraphicsAdapter_.IAdapter.FindSAspects(DFPAspectName);

                    // Root node whose children are splitters or displays; its RAD is unset and its
                    // link count stays 0.
                    DisplayDPMST root = new DisplayDPMST();
                    root.ItemType = ITEMTYPE.ROOT;
                    root.AutomationID = "Root";
                    // Fallback text used until a matching device aspect is found; it is declared
                    // outside the loop, so a display with no match reuses the value set for an
                    // earlier one.
                    String maxResolution = "1900 X 1080";
                    foreach (DisplayDPMSTInfo dpmstInfo in dpmstInfoList.DisplayDPMSTInfosList)
                    {
                        if (physicalConnectorID == dpmstInfo.PhysicalConnectorID)
                        {
                            displayNumber = displayNumber + 1;
                            // Displays on this connector are numbered from 1 in list order for the
                            // default name and the automation ID.
                            DisplayDPMST child = new DisplayDPMST()
                            {
                                DisplayName = DFPStrings.lblDisplay + displayNumber.ToString(),
                                AutomationID = "Display " + displayNumber.ToString(),
                                LinkCount = dpmstInfo.RADLinkCount,
                                RAD = dpmstInfo.RAD,
                                PhysicalConnectorID = physicalConnectorID
                            };
                            // The first DFP aspect with the same display index supplies the
                            // resolution text and replaces the default display name.
                            foreach (SAspect aspect in dfpAspects)
                            {
                                SDeviceDFP deviceDFP = aspect as SDeviceDFP;
                                if (deviceDFP != null)
                                {
                                    if (deviceDFP.DeviceInfo.DisplayIndex == dpmstInfo.DisplayID.DisplayIndex)
                                    {
                                        maxResolution = deviceDFP.DFPInfoText.Control.Default.MaxReportedResolution + " (" + deviceDFP.DFPInfoText.Control.Default.MaxReportedRefreshRate + "Hz)";
                                        child.DisplayName = deviceDFP.DFPInfoText.Control.Default.DisplayName;
                                        break;
                                    }
                                }
                            }

                            // Display index -1 marks a display as off; it gets the off type and
                            // adds no bandwidth.
                            if (dpmstInfo.DisplayID.DisplayIndex != -1)
                            {
                                if (dpmstInfo.AllocatedBandwidthInMbps != 0)
                                {
                                    // Allocated bandwidth in Mbps is divided by 1000 and rounded
                                    // to two places, e.g. 5400 gives "5.4" plus the unit label.
                                    child.AllocatedBandWidth = Math.Round(dpmstInfo.AllocatedBandwidthInMbps / 1000.0, 2) + " " + DFPStrings.lblTotalBandWidthMeasureText;
                                    // Share of the port's total as a rounded percentage, e.g. 5400
                                    // of 21600 gives 25; these percentages are summed into
                                    // BandwidthUtilization.
                                    child.BandWidth = (Int32)Math.Round((dpmstInfo.AllocatedBandwidthInMbps) * 100.0 / dpmstInfo.TotalAvailableBandwidthInMpbs);
                                    bandwidthUtilization += child.BandWidth;
                                }
                                child.ItemType = ITEMTYPE.ON;
                            }
                            else
                            {
                                child.DisplaySettings = DFPStrings.lblDisplayOff;
                                child.ItemType = ITEMTYPE.OFF;
                            }

                            {



                                // The last character of the RAD is read as a digit, and 8 or more
                                // selects the internal hub branch. Example: RAD "1.2.9" with link
                                // count 3 is trimmed at the last dot to "1.2" with link count 2,
                                // so the node sits one level higher and is flagged for
                                // checkChildConnecedtoInternalHub.
                                if (Convert.ToInt16(child.RAD[child.RAD.Length - 1].ToString()) >= 8)
                                {
                                    if (dpmstInfo.DisplayID.DisplayIndex != -1)
                                    {
                                        child.DisplaySettings = DFPStrings.lblInternalhub.Replace("%s", maxResolution);
                                        child.Tooltip = DFPStrings.lblInternalhubTT.Replace("%s", maxResolution);
                                    }
                                    child.LinkCount--;
                                    child.RAD = child.RAD.Substring(0, child.RAD.LastIndexOf('.'));
                                    child.isHavinginternalHub = true;
                                }
                                else
                                {
                                    child.DisplaySettings = DFPStrings.lblMax.Replace("%s", maxResolution);
                                    child.Tooltip = DFPStrings.lblMaxTT.Replace("%s", maxResolution);
                                }
                                // For the first display, one splitter is added per level from 1 to
                                // LinkCount-1, each with a RAD prefix two characters longer.
                                // Example: RAD "1.2.3" with link count 3 gives root, then splitter
                                // "1.", then splitter "1.2.", then the display.
                                if (root.Children.Count == 0)
                                {
                                    DisplayDPMST itemDpmst = root;
                                    for (int i = 1; i < child.LinkCount; i++)
                                    {
                                        DisplayDPMST temp = new DisplayDPMST()
                                        {
                                            ItemType = ITEMTYPE.SPLITTER,
                                            AutomationID = "Splitter " + (i - 1).ToString(),
                                            RAD = child.RAD.Substring(0, i * 2),
                                            LinkCount = i
                                        };
                                        itemDpmst.Children.Add(temp);
                                        itemDpmst = temp;
                                    }
                                    itemDpmst.Children.Add(child);
                                    // The port's total bandwidth is taken only from this first
                                    // display's entry.
                                    totalPortBandwidthAvailable = dpmstInfo.TotalAvailableBandwidthInMpbs;
                                }
                                else
                                {
                                    // The loop breaks right after adding to root.Children, so the
                                    // list is not enumerated after it changes. A display that
                                    // matches no root child's link count and that SetParent cannot
                                    // place is left out of the tree.
                                    foreach (DisplayDPMST parent in root.Children)
                                    {
                                        if (parent.LinkCount == child.LinkCount)
                                        {
                                            root.Children.Add(child);
                                            break;
                                        }
                                        else
                                        {
                                            if (SetParent(parent, child))
                                            {
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    {
                        // Uses the same scaling as AllocatedBandWidth, Mbps divided by 1000 to two
                        // decimals, e.g. 21600 gives "21.6".
                        TotalBandwidth_ = Math.Round(totalPortBandwidthAvailable / 1000.0, 2).ToString();
                    }

                    BandwidthUtilization_ = bandwidthUtilization;

                    // Wrapping the root builds view models for the whole tree at once.
                    _rootDPMST = new DisplayDPMSTInfoViewModel(root);
                    _root = new ReadOnlyCollection<DisplayDPMSTInfoViewModel>(
                        new DisplayDPMSTInfoViewModel[] { _rootDPMST });
                }
            }
            catch (Exception ex)
            {
                LogMessages.LogError(ex.Message);
            }
        }

        // recursive function to generate tree
        private bool SetParent(DisplayDPMST Parent, DisplayDPMST Child)
        {
            // Tries to attach Child under Parent, adding splitter nodes on the way, and returns
            // true once Child is added. When Parent sits one level above Child, Child goes below
            // that node (or its first child, or a new splitter) if that node's RAD equals Child's
            // RAD minus its last character. Otherwise a splitter for the next level may be added.
            // The method then tries every child of Parent in turn. Exceptions are logged and count
            // as not placed.
            try
            {
                if (Parent.LinkCount == Child.LinkCount - 1)
                {
                    if (Parent.ItemType != ITEMTYPE.SPLITTER)
                    {
                        if (Parent.Children.Count == 0)
                        {
                            // A hub check result of exactly 1 attaches Child directly under this
                            // node, with no splitter in between.
                            if (checkChildConnecedtoInternalHub(Parent, Child) == 1)
                            {
                                Parent.Children.Add(Child);
                                return true;
                            }
                            // A childless non-splitter one level above Child gets a splitter with
                            // the same link count and the RAD prefix of length LinkCount*2, and
                            // the search continues from that splitter.
                            DisplayDPMST tempChild = new DisplayDPMST()
                            {
                                ItemType = ITEMTYPE.SPLITTER,
                                AutomationID = "Splitter " + Parent.LinkCount,
                                RAD = Child.RAD.Substring(0, Parent.LinkCount * 2),
                                LinkCount = Parent.LinkCount
                            };
                            Parent.Children.Add(tempChild);
                            Parent = tempChild;
                        }
                        else
                        {
                            // Otherwise the search continues from the node's first child only.
                            Parent = Parent.Children[0];
                        }
                    }
                    // Example: Child RAD "1.2.3" is attached where Parent.RAD is "1.2.".
                    if (Parent.RAD == Child.RAD.Substring(0, Child.RAD.Length - 1))
                    {
                        Parent.Children.Add(Child);
                        return true;
                    }
                }
                else
                {
                    // Candidate splitter one level below Parent, with the prefix of Child's RAD of
                    // length (LinkCount+1)*2 as its RAD.
                    DisplayDPMST tempParent = new DisplayDPMST()
                    {
                        ItemType = ITEMTYPE.SPLITTER,
                        AutomationID = "Splitter " + Parent.LinkCount,
                        RAD = Child.RAD.Substring(0, (Parent.LinkCount + 1) * 2),
                        LinkCount = Parent.LinkCount + 1
                    };
                    bool flag = false;
                    bool internalhubFlag = false;
                    // flag records whether a child already has the candidate's RAD.
                    // internalhubFlag records whether any child gives a hub check result other
                    // than 1, which includes every child without an internal hub.
                    foreach (DisplayDPMST child in Parent.Children)
                    {
                        if (checkChildConnecedtoInternalHub(child, Child) != 1)
                        {
                            internalhubFlag = true;
                        }
                        if (string.Equals(tempParent.RAD, child.RAD))
                        {
                            flag = true;
                        }
                    }
                    // The candidate is added when no child has its RAD and some child failed the
                    // hub check, or when Parent has no children; otherwise it is dropped.
                    if ((!flag && internalhubFlag) || Parent.Children.Count == 0)
                    {
                        Parent.Children.Add(tempParent);
                    }

                }
                // Recursion visits the children in order, including a splitter just added, and
                // stops at the first success.
                if (Parent.Children.Count > 0)
                {
                    foreach (DisplayDPMST tempParent in Parent.Children)
                    {
                        if (SetParent(tempParent, Child))
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.LogError(ex.Message);
            }
            // Reached when no node under Parent accepted Child.
            return false;
        }

        //CheckChild connected to internal Hub
        private int checkChildConnecedtoInternalHub(DisplayDPMST Parent, DisplayDPMST Child)
        {
            // Returns 0 when Parent has no internal hub. Otherwise it counts entries in the
            // adapter's current DPMST list that are on Child's connector and whose RAD, with any
            // hub suffix trimmed, has the same length as Child's RAD. Counting stops at 2, so the
            // result is 0, 1 or 2.
            int count = 0;
            if (Parent.isHavinginternalHub)
            {
                DisplayDPMSTInfoList dpmstInfoList = sGraphicsAdapter_.DisplayDPMSTInfoList.DPMSTInfoList.Current;
                foreach (DisplayDPMSTInfo dpmstInfo in dpmstInfoList.DisplayDPMSTInfosList)
                {
                    string radString = "";
                    // Same trimming rule as in GetDPMSTDataForPort: a last character of 8 or more
                    // drops everything from the last dot.
                    if (Convert.ToInt16(dpmstInfo.RAD[dpmstInfo.RAD.Length - 1].ToString()) >= 8)
                    {
                        radString = dpmstInfo.RAD.Substring(0, dpmstInfo.RAD.LastIndexOf('.'));
                    }
                    else
                    {
                        radString = dpmstInfo.RAD;
                    }
                    if (dpmstInfo.PhysicalConnectorID == Child.PhysicalConnectorID && radString.Length == Child.RAD.Length)
                    {
                        count = count + 1;
                        if (count > 1)
                        {
                            break;
                        }
                    }
                }

            }
            return count;
        }
    }



    /// <summary>
    /// Read-only view model wrapping one DisplayDPMST node; building one for the root builds the
    /// whole subtree, and each node keeps a reference to its parent.
    /// </summary>
    public class DisplayDPMSTInfoViewModel : DBPageViewModel
    {
        readonly ReadOnlyCollection<DisplayDPMSTInfoViewModel> _children;
        readonly DisplayDPMSTInfoViewModel _parent;
        readonly DisplayDPMST _displayDPMSTInfo;


        public DisplayDPMSTInfoViewModel(DisplayDPMST displayDPMSTInfo)
            : this(displayDPMSTInfo, null)
        {
        }


        private DisplayDPMSTInfoViewModel(DisplayDPMST displayDPMSTInfo, DisplayDPMSTInfoViewModel parent)
            :base("DisplayDPMSTInfoViewModel")
        {
            _displayDPMSTInfo = displayDPMSTInfo;
            _parent = parent;

            // Children are wrapped eagerly into a fixed list, so later changes to the DisplayDPMST
            // tree are not reflected; a new wrapper has to be built, as GetDPMSTDataForPort does.
            _children = new ReadOnlyCollection<DisplayDPMSTInfoViewModel>(
                    (from child in _displayDPMSTInfo.Children
                     select new DisplayDPMSTInfoViewModel(child, this))
                     .ToList<DisplayDPMSTInfoViewModel>());
        }

        /// <summary>
        /// Gets the child items of the view model.
        /// </summary>
        public ReadOnlyCollection<DisplayDPMSTInfoViewModel> Children
        {
            get { return _children; }
        }

        /// <summary>
        /// Gets the parent item.  This may be null.
        /// </summary>
        public DisplayDPMSTInfoViewModel Parent
        {
            get { return _parent; }
        }

        /// <summary>
        /// Gets the Display Name of the view model.
        /// </summary>
        public string DisplayName
        {
            get
            {
                // Empty or missing text comes back as null, here and in AutomationID and
                // AllocatedBandWidth.
                if (_displayDPMSTInfo != null)
                {
                    if (!string.IsNullOrEmpty(_displayDPMSTInfo.DisplayName))
                    {
                        return _displayDPMSTInfo.DisplayName;
                    }
                }
                return null;
            }
        }
        
        /// <summary>
        /// Gets the AutomationID of the view model.
        /// </summary>
        public string AutomationID
        {
            get
            {
                if (_displayDPMSTInfo != null)
                {
                    if (!string.IsNullOrEmpty(_displayDPMSTInfo.AutomationID))
                    {
                        return _displayDPMSTInfo.AutomationID;
                    }
                }
                return null;
            }
        }


        /// <summary>
        /// Gets the AllocatedBandWidth of the view model.
        /// </summary>
        public string AllocatedBandWidth
        {
            get
            {
                if (_displayDPMSTInfo != null)
                {
                    if (!string.IsNullOrEmpty(_displayDPMSTInfo.AllocatedBandWidth))
                    {
                        return _displayDPMSTInfo.AllocatedBandWidth;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Gets the BandWidth of the view model.
        /// </summary>
        public int BandWidth
        {
            get
            {
                return _displayDPMSTInfo.BandWidth;
            }
        }

        /// <summary>
        /// Gets the DisplaySettings of the view model.
        /// </summary>
        public string DisplaySettings
        {
            get
            {
                return _displayDPMSTInfo.DisplaySettings;
            }
        }

        /// <summary>
        /// Gets the Tooltip of the view model.
        /// </summary>
        public string Tooltip
        {
            get
            {
                return _displayDPMSTInfo.Tooltip;
            }
        }

        public ITEMTYPE ItemTYPE
        {
            get
            {
                return _displayDPMSTInfo.ItemType;
            }
        }
        /// <summary>
        /// Destroy base
        /// </summary>
        public sealed override void Destroy()
        {
        }
    }

    // simple class used to build tree data
    public class DisplayDPMST
    {
        public DisplayDPMST()
        {
        }

        /// <summary>
        /// Copies only LinkCount and RAD; children, names, bandwidth and item type keep their
        /// defaults.
        /// </summary>
        public DisplayDPMST(DisplayDPMST old)
        {
            LinkCount = old.LinkCount;
            RAD = old.RAD;
        }

        readonly List<DisplayDPMST> _children = new List<DisplayDPMST>();

        public IList<DisplayDPMST> Children
        {
            get { return _children; }
        }

        public string DisplayName
        {
            get;
            set;
        }
        /// <summary>
        /// The attribute does not set the value: a new node's BandWidth is 0 until assigned, and
        /// off displays and splitters keep 0.
        /// </summary>
        [DefaultValue(-1)]
        public int BandWidth
        {
            get;
            set;
        }
        public string AllocatedBandWidth
        {
            get;
            set;
        }
        public string AutomationID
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
        public bool isHavinginternalHub
        {
            get;
            set;
        }
        public Int32 PhysicalConnectorID
        {
            get;
            set;
        }

        public ITEMTYPE ItemType
        {
            get; set;

        }


    }

    /// <summary>
    /// Node kinds: ROOT for the top of the tree, SPLITTER for nodes inserted between levels, ON for
    /// a display with a valid display index, and OFF for one with index -1.
    /// </summary>
    public enum ITEMTYPE
    {
        ON,
        OFF,
        ROOT,
        SPLITTER
    }
}
