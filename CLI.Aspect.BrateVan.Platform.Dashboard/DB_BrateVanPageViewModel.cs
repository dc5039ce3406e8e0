/*
 * Drives one dashboard page that shows and edits three switches and two configuration entries held
 * in an SBrateVan structure, and handles the page's license acceptance and local-group access
 * commands. PopulateAspect stores the structure and raises change notices for every bound
 * property; the getters fall back to defaults while it is null, and each checkbox setter writes
 * into the structure and sends all of it back through Put. Related dashboard tree locations are
 * resolved by depth-first searches from the current location's root, first as a node path and then
 * as a page path. The static members add or remove the current user in a local group by running
 * "net localgroup", asking for credentials when the registry shows UAC off, and then offer to log
 * off.
 */
using System;
using System.Text;
using VELVIVEX.CLI.Aspect.BrateVan.Platform.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Foundation;
using System.Windows.Input;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation.Client;
using Localization = VELVIVEX.Localization.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using System.Windows;

using System.Runtime.InteropServices;
using System.Diagnostics;
using System.ServiceProcess;
using System.Security.Principal;
using Microsoft.Win32;
using System.Security;
using VELVIVEX.CLI.Component.CCCMessageBox;

namespace VELVIVEX.CLI.Aspect.BrateVan.Platform.Dashboard
{
    public class DB_BrateVanPageViewModel : DBPageViewModel
    {
        /// <summary>
        /// Property names raised by PopulateAspect so every binding rereads its value once new data
        /// arrives; a property added to the page and bound in a view must be listed here or it
        /// keeps showing its default.
        /// </summary>
        static readonly string[] Aspect_BindingLists = new string[]
        {
            "EnableAOD_IsEnabled",
            "EnableAOD_Visibility",
            "EnableAOD_IsChecked",

            "EnableCOD_IsEnabled",
            "EnableCOD_Visibility",
            "EnableCOD_IsChecked",

            "EnableGOD_IsEnabled",
            "EnableGOD_Visibility",
            "EnableGOD_IsChecked",

            "ConfigCOD_IsEnabled",
            "ConfigCOD_Visibility",

            "ConfigGOD_IsEnabled",
            "ConfigGOD_Visibility",

            "AOD_Enabled",
            "COD_Enabled",
            "GOD_Enabled"
        };

        /// <summary>
        /// Node names matched by the tree searches: the two leaf names are looked up by
        /// FindLocation, and the three sub node names decide which parent a matching leaf must
        /// have.
        /// </summary>
        private readonly string LEAF_CPUOverDrive = "Leaf_CPUOverDrive";
        private readonly string LEAF_GPUOverDrive = "Leaf_OverDrive5";
        private readonly string SUB_3D_Performance = "Sub_3D_Performance";
        private readonly string SUB_ClockControls = "Sub_ClockControls";
        private readonly string SUB_Performance = "Sub_Performance";
        /// <summary>
        /// Flag passed to the credential prompt, and the log-off flag passed to ExitWindowsEx.
        /// </summary>
        private const int CREDUIWIN_AUTHPACKAGE_ONLY = 0x00000010;
        private const int EWX_LOGOFF = 0;
        /// <summary>
        /// Button ids handed to CCCMessageBox and compared with what its ShowDialog returns.
        /// </summary>
        private const long MB_RESULT_OK = 1;
        private const long MB_RESULT_YES = 6;
        private const long MB_RESULT_NO = 7;
        /// <summary>
        /// Group that GrantFuelAccessCommand adds the user to or removes the user from, and the
        /// registry key, value and service name read to choose how that command is elevated.
        /// RUNNING is lower case because the service status text is lowered before comparison.
        /// </summary>
        private static readonly string FUEL_GROUP_NAME = "LANLETRA Fuel";
        private static readonly string UAC_REG_KEY = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Policies\System";
        private static readonly string UAC_STATUS_REG_VALUE = "EnableLUA";
        private static readonly string SECONDARY_LOGON_SERVICE_NAME = "SecLogon";
        private static readonly string RUNNING = "running";
        
        /// <summary>
        /// Null until PopulateAspect supplies data; every getter checks for null, but the checkbox
        /// setters dereference it directly.
        /// </summary>
        private SBrateVan SBrateVan;

        private ICommand EulaAcceptCommand_;
        private ICommand CODNavigateCommand_;
        private ICommand GODNavigateCommand_;

        /// <summary>
        /// The page's own tree location, given to the constructor; its Root is where every location
        /// search starts, and AcceptButtonClicked hides it when only one of the two linked pages
        /// exists.
        /// </summary>
        private IDBTreeLocation CurrentLocation_;

        /// <summary>
        /// Another name for CurrentLocation_, so reading or setting it changes the page's own
        /// location and the root that later searches use.
        /// </summary>
        public IDBTreeLocation AOD_Location
        {
            get { return CurrentLocation_; }
            set { CurrentLocation_ = value; }
        }

        public IDBTreeLocation COD_Location { get; set; }
        public IDBTreeLocation GOD_Location { get; set; }
        /// <summary>
        /// The leaf named LEAF_GPUOverDrive found under SUB_3D_Performance instead of under the
        /// clock or performance sub nodes; only its visibility is ever changed.
        /// </summary>
        private IDBTreeLocation OD5_Location;

        public ICommand EulaAcceptCommand
        {
            get { return EulaAcceptCommand_; }
        }

        public ICommand CODNavigateCommand
        {
            get { return CODNavigateCommand_; }
        }

        public ICommand GODNavigateCommand
        {
            get { return GODNavigateCommand_; }
        }

        #region BrateVanEnableAOD               (BrateVanEnableAOD)
        /// <summary>
        /// True when no data is loaded; otherwise follows the Active flag of the first switch.
        /// </summary>
        public bool EnableAOD_IsEnabled
        {
            get
            {
                bool EnableAOD_IsEnabled_ = true;

                if (
                    (null != SBrateVan) &&
                    !SBrateVan.BrateVanEnableAOD.Active
                   )
                {
                    EnableAOD_IsEnabled_ = false;
                }

                return EnableAOD_IsEnabled_;
            }
        }

        /// <summary>
        /// Collapsed only when data is loaded and VisibleToPRIRETIA is false for the first switch;
        /// the other four visibility properties follow the same rule for their own entries.
        /// </summary>
        public System.Windows.Visibility EnableAOD_Visibility
        {
            get
            {
                System.Windows.Visibility isVisible = System.Windows.Visibility.Visible;
                if (
                    (null != SBrateVan) &&
                    !SBrateVan.BrateVanEnableAOD.VisibleToPRIRETIA
                   )
                {
                    isVisible = System.Windows.Visibility.Collapsed;
                }
                return isVisible;
            }
        }

        /// <summary>
        /// Searches from the page's own location with no required parent name.
        /// </summary>
        private IDBTreeLocation FindLocation(string path)
        {
            return FindLocation(path, CurrentLocation_);
        }

        /// <summary>
        /// Reads path first as a node path and, if that form cannot be parsed, as a page path;
        /// returns null when the location or its root is null. For example
        /// "NodeName=Leaf_CPUOverDrive" is handled as a node path when NodePersistentData accepts
        /// it.
        /// </summary>
        private IDBTreeLocation FindLocation(string path, IDBTreeLocation searchLocation, string parentName = "")
        {
            if (null == searchLocation || null == searchLocation.Root)
                return null;

            IDBTreeLocation found = null;
            bool NotYetFound = true;

            // Single-pass loop: each break skips the format error below, so the error is reported
            // only when neither form could be built.
            do
            {
                try
                {
                    NodePersistentData nodePersistentData = new NodePersistentData(path);

                    // Cleared only after the constructor returns, so a path that
                    // NodePersistentData rejects falls through to the page form, while an
                    // exception thrown by the search itself still ends the loop with found left
                    // null.
                    NotYetFound = false;
                    found = FindNode(searchLocation.Root, nodePersistentData, parentName);
                }
                catch (Exception) { }

                if (!NotYetFound)
                    break;
                
                try
                {
                    PagePersistentData pagePersistentData = new PagePersistentData(path, null, null, null);

                    NotYetFound = false;
                    found = FindPage(searchLocation.Root, pagePersistentData);
                }
                catch (Exception) { }

                if (!NotYetFound)
                    break;

                // Reached only when both constructors threw, meaning the path fits neither format.
                LogMessages.ReportErrorAndThrowException("FindLocation: incorrect location path format");

            } while (false);

            return found;
        }
        
        /// <summary>
        /// Depth-first search under parent for the parent itself or a leaf whose PersistentData
        /// equals nodePersistentData. Nodes that are not Showable are skipped along with everything
        /// below them; a null parent or an empty key is reported through LogMessages.
        /// </summary>
        private IDBTreeNode FindNode(IDBTreeNodeParent parent, NodePersistentData nodePersistentData, string parentName = "")
        {
            // parent and NodePersistentData must be set
            if (null == parent)
                LogMessages.ReportNullArgumentAndThrowException("parent");
            if (NodePersistentData.Empty == nodePersistentData)
                LogMessages.ReportErrorAndThrowException("Empty nodePersistentData");

            IDBTreeNode found = null;

            if (parent.Showable)
            {
                if ((null == found) &&
                    (parent.PersistentData == nodePersistentData)
                   )
                {
                    found = parent;
                }

                if (null == found)
                {
                    foreach (IDBTreeNodeLeaf curLeaf in parent.LeafNodes)
                    {
                        if (curLeaf.PersistentData == nodePersistentData)
                        {
                            // With a parent name, a leaf matches only under the sub node of that
                            // name. This lets the constructor find two different leaves that share
                            // the name LEAF_GPUOverDrive: one under SUB_3D_Performance and one
                            // under the clock or performance sub node.
                            if (parentName != "")
                            {
                                NodePersistentData nodeData = curLeaf.Parent.PersistentData;
                                if (nodeData.NodeName == parentName)
                                {
                                    found = curLeaf;
                                    break;
                                }
                            }
                            else
                            {
                                NodePersistentData nodeData = curLeaf.Parent.PersistentData;
                                // Without a parent name, a matching leaf counts only when it sits
                                // under SUB_ClockControls or SUB_Performance; the same leaf name
                                // under any other sub node is passed over.
                                if (nodeData.NodeName == SUB_ClockControls || curLeaf.Parent.PersistentData.NodeName == SUB_Performance)
                                {
                                    found = curLeaf;
                                    break;
                                }
                            }
                        }
                    }
                }

                if (null == found)
                {
                    // Recurse into the sub nodes in order and stop at the first hit, so the first
                    // match in depth-first order wins.
                    foreach (IDBTreeNodeSub curParent in parent.SubNodes)
                    {
                        found = FindNode(curParent, nodePersistentData, parentName);
                        if (null != found)
                            break;
                    }
                }
           }

            return found;
        }

        /// <summary>
        /// Page search that relaxes the key when nothing matches. The filter starts with each field
        /// that is set; if the search fails, AdapterName is dropped first, then AspectName, and
        /// after that the search stops. For example, with all four fields set the page is tried
        /// with all four fields, then with caste, aspect and leaf, then with caste and leaf, and
        /// null is returned after those three tries.
        /// </summary>
        private IDBTreePage FindPage(IDBTreeNodeParent parent, PagePersistentData pagePersistentData)
        {
            // parent and PagePersistentData must be set
            if (null == parent)
                LogMessages.ReportNullArgumentAndThrowException("parent");
            if (PagePersistentData.Empty == pagePersistentData)
                LogMessages.ReportErrorAndThrowException("Empty pagePersistentData");

            IDBTreePage found = null;

            // Only fields that are not null are compared, so a key with just one field set matches
            // any page that has that value in that field.
            PagePersistentDataFields filter = 0;
            if (null != pagePersistentData.CasteName)
                filter |= PagePersistentDataFields.CasteName;
            if (null != pagePersistentData.AdapterName)
                filter |= PagePersistentDataFields.AdapterName;
            if (null != pagePersistentData.AspectName)
                filter |= PagePersistentDataFields.AspectName;
            if (null != pagePersistentData.LeafName)
                filter |= PagePersistentDataFields.LeafName;

            while (true)
            {
                if (0 == filter)
                    break;

                // When every field is null the filter starts at 0, the loop exits at once and null
                // is returned without searching.
                found = FindPage(parent, pagePersistentData, filter);
                if (null != found)
                    break;

                if (PagePersistentDataFields.AdapterName == (filter & PagePersistentDataFields.AdapterName))
                    filter &= ~PagePersistentDataFields.AdapterName;
                else if (PagePersistentDataFields.AspectName == (filter & PagePersistentDataFields.AspectName))
                    filter &= ~PagePersistentDataFields.AspectName;
                else
                    filter = 0;
            }

            return found;
        }

        /// <summary>
        /// Finds the first visible page, on a Showable leaf under a Showable node, whose data
        /// matches on every field in filter. Unlike the two-argument overload, a null parent or an
        /// empty key returns null instead of being reported.
        /// </summary>
        private IDBTreePage FindPage(IDBTreeNodeParent parent, PagePersistentData pagePersistentData, PagePersistentDataFields filter)
        {
            // parent and PagePersistentData must be set
            if (null == parent)
                return null;
            if (PagePersistentData.Empty == pagePersistentData)
                return null;

            IDBTreePage found = null;

            if (parent.Showable)
            {
                foreach (IDBTreeNodeLeaf curLeaf in parent.LeafNodes)
                {
                    if (curLeaf.Showable)
                    {
                        foreach (IDBTreePage curPage in curLeaf.IDBTreePages)
                        {
                            bool match = false;

                            if (curPage.Visible)
                            {
                                // With the full filter the whole PersistentData is compared with
                                // ==; otherwise each selected field is compared on its own, and
                                // the first difference rules the page out.
                                if (PagePersistentDataFields.All == filter)
                                {
                                    if (curPage.PersistentData == pagePersistentData)
                                        match = true;
                                }
                                else
                                {
                                    match = true;
                                    PagePersistentData curData = curPage.PersistentData;

                                    if (match && (PagePersistentDataFields.LeafName == (filter & PagePersistentDataFields.LeafName)))
                                    {
                                        if (curData.LeafName != pagePersistentData.LeafName)
                                            match = false;
                                    }

                                    if (match && (PagePersistentDataFields.AspectName == (filter & PagePersistentDataFields.AspectName)))
                                    {
                                        if (curData.AspectName != pagePersistentData.AspectName)
                                            match = false;
                                    }

                                    if (match && (PagePersistentDataFields.AdapterName == (filter & PagePersistentDataFields.AdapterName)))
                                    {
                                        if (curData.AdapterName != pagePersistentData.AdapterName)
                                            match = false;
                                    }

                                    if (match && (PagePersistentDataFields.CasteName == (filter & PagePersistentDataFields.CasteName)))
                                    {
                                        if (curData.CasteName != pagePersistentData.CasteName)
                                            match = false;
                                    }
                                }
                            }

                            if (match)
                            {
                                found = curPage;
                                break;
                            }
                        }
                    }

                    if (null != found)
                        break;
                }

                if (null == found)
                {
                    // Sub nodes are searched only after every leaf of this node, so a match
                    // directly under a node wins over one deeper down.
                    foreach (IDBTreeNodeSub curParent in parent.SubNodes)
                    {
                        found = FindPage(curParent, pagePersistentData, filter);
                        if (null != found)
                            break;
                    }
                }
            }

            return found;
        }

        #endregion

        #region BrateVanEnableAOD               (BrateVanEnableAOD)
        /// <summary>
        /// Defaults to true while no data has been populated. The setter requires PopulateAspect to
        /// have supplied data first, because it writes through SBrateVan directly.
        /// </summary>
        public bool EnableAOD_IsChecked
        {
            get
            {
                bool EnableAOD_IsChecked_ = true;

                if (null != SBrateVan)
                {
                    EnableAOD_IsChecked_ = SBrateVan.BrateVanEnableAOD.Control.Requested;
                }

                return EnableAOD_IsChecked_;
            }
            set
            {
                // Turning the first switch off also clears the enabled request of the second
                // switch, so the second switch's checkbox becomes disabled (see
                // EnableCOD_IsEnabled) in the same update.
                SBrateVan.BrateVanEnableAOD.Control.Requested = value;

                // When uncheck, uncheck COD
                if (!value)
                {
                    SBrateVan.BrateVanEnableCOD.IsEnabled.Requested = false;
                }

                // Hands the whole updated structure to the base page, not just the changed field.
                Put(SBrateVan);
            }
        }
        #endregion BrateVanEnableAOD

        #region BrateVanEnableCOD               (BrateVanEnableCOD)

        /// <summary>
        /// Localized text for the state of the first switch, taken from EnableAOD_IsChecked, so it
        /// reads as enabled while no data is loaded.
        /// </summary>
        public string AOD_Enabled
        {
            get
            {
                string status;
                if (EnableAOD_IsChecked)
                {
                    status = Localization.Foundation.Private.Platform.BrateVan.Enabled;
                }
                else
                {
                    status = Localization.Foundation.Private.Platform.BrateVan.Disabled;
                }

                return status;
            }
        }
        
        /// <summary>
        /// Starts at true, turns false when loaded data does not request the second switch as
        /// enabled, and turns false whenever the first switch is unchecked, even with no data
        /// loaded.
        /// </summary>
        public bool EnableCOD_IsEnabled
        {
            get
            {
                bool EnableCOD_IsEnabled_ = true;

                if (
                    (null != SBrateVan) &&
                    !SBrateVan.BrateVanEnableCOD.IsEnabled.Requested
                   )
                {
                    EnableCOD_IsEnabled_ = false;
                }

                if (!EnableAOD_IsChecked)
                {
                    EnableCOD_IsEnabled_ = false;
                }

                return EnableCOD_IsEnabled_;
            }
        }

        public System.Windows.Visibility EnableCOD_Visibility
        {
            get
            {
                System.Windows.Visibility isVisible = System.Windows.Visibility.Visible;
                if (
                    (null != SBrateVan) &&
                    !SBrateVan.BrateVanEnableCOD.VisibleToPRIRETIA
                   )
                {
                    isVisible = System.Windows.Visibility.Collapsed;
                }
                return isVisible;
            }
        }

        /// <summary>
        /// Reads the requested state of the second switch, true while no data is loaded; the setter
        /// writes it and sends the whole structure through Put, with no effect on the other
        /// switches.
        /// </summary>
        public bool EnableCOD_IsChecked
        {
            get
            {
                bool EnableCOD_IsChecked_ = true;

                if (null != SBrateVan)
                {
                    EnableCOD_IsChecked_ = SBrateVan.BrateVanEnableCOD.Control.Requested;
                }

                return EnableCOD_IsChecked_;
            }
            set
            {            
                SBrateVan.BrateVanEnableCOD.Control.Requested = value;
            
                Put(SBrateVan);
            }
        }

        // COD is enabled or not?
        public string COD_Enabled
        {
            get
            {
                string status;
                if (EnableCOD_IsChecked)
                {
                    status = Localization.Foundation.Private.Platform.BrateVan.Enabled;
                }
                else
                {
                    status = Localization.Foundation.Private.Platform.BrateVan.Disabled;
                }

                return status;
            }
        }

        /// <summary>
        /// Run by EulaAcceptCommand. It marks the license as accepted, has the controller's aspect
        /// build the advanced-view tree under the page's root, and then decides which linked pages
        /// to show.
        /// </summary>
        private void AcceptButtonClicked(Object param)
        {
            bEulaAccepted = true;

            // Expects the base controller to be a DB_BrateVanPageViewModelController; the aspect
            // taken from it must be set or an error is reported.
            DB_BrateVanPageViewModelController controller = base.ViewModelController as DB_BrateVanPageViewModelController;

            IDBAspect idbAspect = controller.IDBAspect_;
            if (null == idbAspect)
            {
                LogMessages.ReportErrorAndThrowException("Error occurs in AcceptButonClicked.");
            }
            else
            {
                // Build DBTree when Eula Accepted
                idbAspect.BuildTreeForAdvancedView(CurrentLocation_.Root);
            }

            // Check if feature supports
            bool bSupport = (COD_Location != null && GOD_Location != null);
            // When only one of the two linked leaves was found, the license page itself is hidden
            // and the found page is shown and navigated to at once; with neither found, the page
            // is hidden and nothing is shown.
            if (!bSupport)
            {
                // Hide the EULA page
                CurrentLocation_.Visible = false;

                // Show another page
                if (null != COD_Location)
                {
                    COD_Location.Visible = true;
                    CODItemClicked(this);//To enable the button
                }
                else if (null != GOD_Location)
                {
                    GOD_Location.Visible = true;
                    GODItemClicked(this);//To enable the button
                }
            }
            else
            {
                // With both leaves present they become visible alongside this page, and the 3D
                // performance leaf is shown too when it was found.
                COD_Location.Visible = true;
                GOD_Location.Visible = true;

                if (OD5_Location != null)
                    OD5_Location.Visible = true;
            }
        }
        #endregion BrateVanEnableCOD

        #region BrateVanEnableGOD               (BrateVanEnableGOD)
        /// <summary>
        /// True when no data is loaded; otherwise follows the Active flag of the third switch.
        /// </summary>
        public bool EnableGOD_IsEnabled
        {
            get
            {
                bool EnableGOD_IsEnabled_ = true;

                if (
                    (null != SBrateVan) &&
                    !SBrateVan.BrateVanEnableGOD.Active
                   )
                {
                    EnableGOD_IsEnabled_ = false;
                }

                return EnableGOD_IsEnabled_;
            }
        }

        public System.Windows.Visibility EnableGOD_Visibility
        {
            get
            {
                System.Windows.Visibility isVisible = System.Windows.Visibility.Visible;
                if (
                    (null != SBrateVan) &&
                    !SBrateVan.BrateVanEnableGOD.VisibleToPRIRETIA
                   )
                {
                    isVisible = System.Windows.Visibility.Collapsed;
                }
                return isVisible;
            }
        }

        /// <summary>
        /// Reads the requested state of the third switch, true while no data is loaded; the setter
        /// writes it and sends the whole structure through Put.
        /// </summary>
        public bool EnableGOD_IsChecked
        {
            get
            {
                bool EnableGOD_IsChecked_ = true;

                if (null != SBrateVan)
                {
                    EnableGOD_IsChecked_ = SBrateVan.BrateVanEnableGOD.Control.Requested;
                }

                return EnableGOD_IsChecked_;
            }
            set
            {
                SBrateVan.BrateVanEnableGOD.Control.Requested = value;

                Put(SBrateVan);
            }
        }

        // GOD is enabled or not?
        public string GOD_Enabled
        {
            get
            {
                string status;
                if (EnableGOD_IsChecked)
                {
                    status = Localization.Foundation.Private.Platform.BrateVan.Enabled;
                }
                else
                {
                    status = Localization.Foundation.Private.Platform.BrateVan.Disabled;
                }

                return status;
            }
        }

        #endregion BrateVanEnableGOD

        #region BrateVanConfigCOD               (BrateVanConfigCOD)
        /// <summary>
        /// True unless data is loaded and the entry is Active, in which case it follows the entry's
        /// requested control value, so an inactive entry still reports true.
        /// </summary>
        public bool ConfigCOD_IsEnabled
        {
            get
            {
                bool ConfigCOD_IsEnabled_ = true;

                if (
                    (null != SBrateVan) &&
                    SBrateVan.BrateVanConfigCOD.Active
                   )
                {
                    ConfigCOD_IsEnabled_ = SBrateVan.BrateVanConfigCOD.Control.Requested;
                }

                return ConfigCOD_IsEnabled_;
            }
        }

        public System.Windows.Visibility ConfigCOD_Visibility
        {
            get
            {
                System.Windows.Visibility isVisible = System.Windows.Visibility.Visible;
                if (
                    (null != SBrateVan) &&
                    !SBrateVan.BrateVanConfigCOD.VisibleToPRIRETIA
                   )
                {
                    isVisible = System.Windows.Visibility.Collapsed;
                }
                return isVisible;
            }
        }
        #endregion BrateVanConfigCOD
        #region BrateVanConfigGOD               (BrateVanConfigGOD)
        
        /// <summary>
        /// Same rule as ConfigCOD_IsEnabled, applied to the second configuration entry.
        /// </summary>
        public bool ConfigGOD_IsEnabled
        {
            get
            {
                bool ConfigGOD_IsEnabled_ = true;

                if (
                    (null != SBrateVan) &&
                    SBrateVan.BrateVanConfigGOD.Active
                   )
                {
                    ConfigGOD_IsEnabled_ = SBrateVan.BrateVanConfigGOD.Control.Requested;
                }

                return ConfigGOD_IsEnabled_;
            }
        }

        public System.Windows.Visibility ConfigGOD_Visibility
        {
            get
            {
                System.Windows.Visibility isVisible = System.Windows.Visibility.Visible;
                if (
                    (null != SBrateVan) &&
                    !SBrateVan.BrateVanConfigGOD.VisibleToPRIRETIA
                   )
                {
                    isVisible = System.Windows.Visibility.Collapsed;
                }
                return isVisible;
            }
        }
        
        #endregion BrateVanConfigGOD
        
        /// <summary>
        /// Internal, so only this assembly creates the page. CurrentLocation_ must be assigned
        /// before the three lookups, because FindLocation starts from its root.
        /// </summary>
        internal DB_BrateVanPageViewModel(string name, IDBTreeLocation currentLocation)
            : base(name)
        {
            // AcceptButon initialize
            EulaAcceptCommand_ = new RelayCommand(AcceptButtonClicked);

            CurrentLocation_ = currentLocation;

            // Either lookup can return null when the leaf is absent or hidden; the navigate
            // commands are created anyway and pass the location, possibly null, as the menu item's
            // tag.
            COD_Location = FindLocation("NodeName=" + LEAF_CPUOverDrive);
            GOD_Location = FindLocation("NodeName=" + LEAF_GPUOverDrive);
            OD5_Location = FindLocation("NodeName=" + LEAF_GPUOverDrive, CurrentLocation_, SUB_3D_Performance);

            CODNavigateCommand_ = new RelayCommand<DB_BrateVanPageViewModel>(CODItemClicked);

            GODNavigateCommand_ = new RelayCommand<DB_BrateVanPageViewModel>(GODItemClicked);

            // Read the Eula_Accepted flag
            string[] path = { "Runtime", "Platform", "BrateVan" };
            // The stored setting is read through Services.TRUE, so whatever that helper does not
            // take as true leaves the license marked as not accepted.
            bEulaAccepted = Services.TRUE(Settings.ReadSetting(path, "EULA_Accepted"));
        }

        /// <summary>
        /// Sealed and empty, so subclasses cannot add teardown here.
        /// </summary>
        public sealed override void Destroy()
        {}

        // Function for Aspect_BindingLists
        internal void PopulateAspect(SBrateVan newSCCAA)
        {
            // Stores the new structure even when it is null; change notices are raised only for
            // non-null data, so passing null makes every getter fall back to its defaults without
            // telling the view.
            SBrateVan = newSCCAA;
            if (SBrateVan != null)
            {
                foreach (string bindingList in Aspect_BindingLists)
                {
                    OnPropertyChanged(bindingList);
                }
            }
        }

        #region Data Refresh Function
        /// <summary>
        /// Resolves the three locations again after the tree may have changed. Commands are rebuilt
        /// only for leaves that were found, and the 3D performance leaf is shown or hidden to match
        /// the license flag.
        /// </summary>
        public void RefreshSubLinks()
        {
            COD_Location = FindLocation("NodeName=" + LEAF_CPUOverDrive);
            GOD_Location = FindLocation("NodeName=" + LEAF_GPUOverDrive);
            OD5_Location = FindLocation("NodeName=" + LEAF_GPUOverDrive, CurrentLocation_, SUB_3D_Performance);

            if (COD_Location != null)
            {
                CODNavigateCommand_ = new RelayCommand<DB_BrateVanPageViewModel>(CODItemClicked);
            }

            if (GOD_Location != null)
            {
                GODNavigateCommand_ = new RelayCommand<DB_BrateVanPageViewModel>(GODItemClicked);
            }

            if (OD5_Location != null)
            {
                OD5_Location.Visible = bEulaAccepted;
            }
        }
        #endregion

        #region members of Eula Acceptance
        /// <summary>
        /// Static, so every instance and the static command share one value; it starts as true and
        /// is updated by GrantFuelAccessCommand after each membership check.
        /// </summary>
        private static bool NotYetBeenGrantedFuelAccess_ = true;

        /// <summary>
        /// The setter raises a change notice for AccessCommandText because that text depends on
        /// this flag.
        /// </summary>
        public bool NotYetBeenGrantedFuelAccess
        {
            get { return NotYetBeenGrantedFuelAccess_; }
            set
            {
                NotYetBeenGrantedFuelAccess_ = value;
                OnPropertyChanged("AccessCommandText");
            }
        }

        /// <summary>
        /// Gives the accept text while access is still missing, otherwise the log-off text.
        /// </summary>
        public string AccessCommandText
        {
            get
            {
                if (NotYetBeenGrantedFuelAccess_)
                {
                    return Localization.Foundation.Private.Fuel.User.AcceptButtonText;
                }

                return Localization.Foundation.Private.Fuel.User.LogOffButtonText;
            }
        }
        #endregion

        #region Functions used for Muitiple Instances
        /// <summary>
        /// Both handlers resolve the menu service at call time and raise a menu click whose tag is
        /// the location of the item passed in; AcceptButtonClicked passes this.
        /// </summary>
        private void CODItemClicked(DB_BrateVanPageViewModel item)
        {
            VELVIVEX.CLI.Component.Dashboard.Shared.Private.
                IMenuItemEvent parent = ServiceLocator.Instance.GetService<IMenuItemEvent>();

            parent.MenuItemClick(new DBMenuItem() { Tag = item.COD_Location });
        }
        private void GODItemClicked(DB_BrateVanPageViewModel item)
        {
            VELVIVEX.CLI.Component.Dashboard.Shared.Private.
                IMenuItemEvent parent = ServiceLocator.Instance.GetService<IMenuItemEvent>();

            parent.MenuItemClick(new DBMenuItem() { Tag = item.GOD_Location });
        }
        #endregion
        
        #region membersOfEulaAcceptance
        /// <summary>
        /// Managed mirror of the native credential prompt structure; cbSize must be set to its
        /// marshaled size before the call.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct CREDUI_INFO
        {
            public int cbSize;
            public IntPtr hwndParent;
            public string pszMessageText;
            public string pszCaptionText;
            public IntPtr hbmBanner;
        }

        /// <summary>
        /// Managed mirror of one entry in the buffer filled at level 1; its marshaled size is used
        /// as the stride when walking that buffer.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct LOCALGROUP_MEMBERS_INFO_1
        {
            public IntPtr lgrmi1_sid;
            public Int32 lgrmi1_sidusage;
            public string lgrmi1_name;
        }

        /// <summary>
        /// Native imports for logging off, reading local group members and freeing their buffer,
        /// prompting for and unpacking credentials, and zeroing and freeing the credential buffer.
        /// </summary>
        [DllImport("user32.dll")]
        static extern int ExitWindowsEx(int uFlags, int dwReason);

        [DllImport("Netapi32.dll")]
        static extern int NetLocalGroupGetMembers([MarshalAs(UnmanagedType.LPWStr)] string servername, [MarshalAs(UnmanagedType.LPWStr)] string localgroupname,
                                                  int level, out IntPtr bufptr, int prefmaxlen, out int entriesread, out int totalentries, out int resumehandle);
        [DllImport("Netapi32.dll")]
        static extern int NetApiBufferFree(IntPtr Buffer);

        [DllImport("credui.dll", CharSet = CharSet.Unicode)]
        static extern bool CredUnPackAuthenticationBuffer(int dwFlags,
                                                          IntPtr pAuthBuffer,
                                                          uint cbAuthBuffer,
                                                          StringBuilder pszUserName,
                                                          ref int pcchMaxUserName,
                                                          StringBuilder pszDomainName,
                                                          ref int pcchMaxDomainame,
                                                          StringBuilder pszPassword,
                                                          ref int pcchMaxPassword);

        [DllImport("credui.dll", CharSet = CharSet.Unicode)]
        static extern uint CredUIPromptForWindowsCredentials(ref CREDUI_INFO notUsedHere,
                                                             int authError,
                                                             ref uint authPackage,
                                                             IntPtr InAuthBuffer,
                                                             uint InAuthBufferSize,
                                                             out IntPtr refOutAuthBuffer,
                                                             out uint refOutAuthBufferSize,
                                                             ref bool fSave,
                                                             int flags);

        /// <summary>
        /// Bound to RtlZeroMemory in kernel32 under the name SecureZeroMemory.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "RtlZeroMemory")]
        static extern void SecureZeroMemory(IntPtr ptr, UIntPtr cnt);

        [DllImport("ole32.dll")]
        static extern bool CoTaskMemFree(IntPtr ptr);

        /// <summary>
        /// Lists the local group's members and compares each name with Environment.UserName; the
        /// match is on the bare account name, with no domain part. Any exception is logged and the
        /// result stays false.
        /// </summary>
        public static bool CurrentUserIsMemberOfGroup(string groupName)
        {
            bool isMember = false;

            try
            {
                int entriesRead;
                int totalEntries;
                int resumeHandle;
                IntPtr buffer;

                // Level 1 returns LOCALGROUP_MEMBERS_INFO_1 entries, and a preferred maximum of -1
                // lets the API allocate as much as it needs. The return code is not examined, so
                // membership rests on entriesRead and the names alone.
                NetLocalGroupGetMembers(null, groupName, 1, out buffer, -1, out entriesRead, out totalEntries, out resumeHandle);
                if (entriesRead > 0)
                {
                    LOCALGROUP_MEMBERS_INFO_1[] members = new LOCALGROUP_MEMBERS_INFO_1[entriesRead];
                    IntPtr current = buffer;

                    for (int i = 0; i < entriesRead; i++)
                    {
                        members[i] = (LOCALGROUP_MEMBERS_INFO_1)Marshal.PtrToStructure(current, typeof(LOCALGROUP_MEMBERS_INFO_1));
                        // Steps to the next entry by the marshaled size of one entry; with N
                        // entries read, the entries start at buffer, buffer + size and so on up to
                        // N - 1 times that size.
                        current = new IntPtr(current.ToInt64() + Marshal.SizeOf(typeof(LOCALGROUP_MEMBERS_INFO_1)));

                        if (members[i].lgrmi1_name == Environment.UserName)
                        {
                            isMember = true;
                            break;
                        }
                    }

                    // The buffer is freed here, inside the branch for one or more entries read,
                    // after the loop ends or breaks.
                    if (buffer != IntPtr.Zero)
                    {
                        NetApiBufferFree(buffer);
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

            return isMember;
        }

        /// <summary>
        /// With bAdd true the user is added to the group, with false removed. When the membership
        /// already matches what was asked, the user is logged off straight away; otherwise the "net
        /// localgroup" command runs, and success leads to an offer to log off. Returns true only
        /// when the command exits with 0.
        /// </summary>
        public static bool GrantFuelAccessCommand(bool bAdd = true)
        {
            bool succeeded = false;

            try
            {
                // Refreshes the shared flag from a live group check before deciding anything.
                NotYetBeenGrantedFuelAccess_ = !CurrentUserIsMemberOfGroup(FUEL_GROUP_NAME);

                // Proceeds only when a change is needed: adding while not a member, or removing
                // while a member. For example a member asking to add goes to the else branch and
                // is logged off.
                if ((bAdd && NotYetBeenGrantedFuelAccess_) || (!bAdd && !NotYetBeenGrantedFuelAccess_))
                {
                    bool isUACOff = IsUACOff();
                    string userName = string.Empty;
                    string domainName = string.Empty;
                    SecureString password = new SecureString();

                    if (isUACOff)
                    {
                        // With UAC off, credentials must be collected first; if the check reports
                        // none, the method returns false before any process is started.
                        bool hasSetPassword = CheckToDecideShowCredentialDialog(ref domainName, ref userName, ref password);
                        if (!hasSetPassword)
                        {
                            return false;
                        }
                    }

                    ProcessStartInfo startInfo = new ProcessStartInfo();
                    startInfo.FileName = "net";
                    if (bAdd)
                    {
                        startInfo.Arguments = string.Format("localgroup \"{0}\" \"{1}\" /add", FUEL_GROUP_NAME, Environment.UserName);
                    }
                    else
                    {
                        startInfo.Arguments = string.Format("localgroup \"{0}\" \"{1}\" /delete", FUEL_GROUP_NAME, Environment.UserName);
                    }

                    // Explicit credentials require UseShellExecute to be false, which !isUACOff
                    // gives here since isUACOff is true in this branch.
                    if (isUACOff)
                    {
                        startInfo.Domain = domainName;
                        startInfo.UserName = userName;
                        startInfo.Password = password;
                        startInfo.UseShellExecute = !isUACOff;
                    }
                    else
                    {
                        // With UAC on, the runas verb requests elevation for the command instead
                        // of passing credentials.
                        startInfo.Verb = "runas";
                    }
                    startInfo.WindowStyle = ProcessWindowStyle.Hidden;

                    // Blocks the calling thread until the command ends, so its exit code can be
                    // checked.
                    Process process = Process.Start(startInfo);
                    process.WaitForExit();

                    if (process.ExitCode != 0)
                    {
                        LogMessages.LogError("Failed to add user to LANLETRA Fuel group " + process.ExitCode);
                    }
                    else
                    {
                        succeeded = true;
                        // After success the flag becomes false on add and true on remove; no
                        // change notice is raised for AccessCommandText from this static method.
                        NotYetBeenGrantedFuelAccess_ = !bAdd;

                        var message = Localization.Foundation.Private.Fuel.User.LogOffMessageBoxText;
                        var title = Localization.Foundation.Private.Fuel.User.LogOffMessageBoxTitle;
                        CCCMessageBox logOffBox = new CCCMessageBox(message, title, CCCMessageBox.IMAGEID.INFO,
                                                                    new long[] { MB_RESULT_YES, MB_RESULT_NO });
                        // No is the default button, so log-off happens only when Yes is chosen.
                        logOffBox.SetDefaultButton(MB_RESULT_NO);
                        if (MB_RESULT_YES == logOffBox.ShowDialog(DBUI.WPFWindow))
                        {
                            ExitWindowsEx(EWX_LOGOFF, 0);
                        }
                    }
                }
                else
                {
                    // Membership already matches the request, so the user is logged off without
                    // asking.
                    ExitWindowsEx(EWX_LOGOFF, 0);
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

            return succeeded;
        }

        /// <summary>
        /// Reads EnableLUA under the machine policy key: 0 means UAC is off, any other value means
        /// on. A missing key, or an exception such as a missing value failing the int cast, leaves
        /// the default of true.
        /// </summary>
        private static bool IsUACOff()
        {
            bool isUACOff = true;
            RegistryKey reg = null;

            try
            {
                string regKey = UAC_REG_KEY;
                reg = Registry.LocalMachine.OpenSubKey(regKey);
                if (null != reg)
                {
                    // if EnableLUA == 0, UAC is off; if EnableLUA == 1, UAC is turn on.
                    isUACOff = (0 == (int)reg.GetValue(UAC_STATUS_REG_VALUE));
                }
                else
                {
                    LogMessages.LogError("Can't find UAC key");
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
            finally
            {
                // The key is closed in finally, so it is released even when the read throws.
                if (null != reg)
                {
                    reg.Close();
                }
            }

            return isUACOff;
        }

        /// <summary>
        /// Shows the system credential prompt and, on success, splits the entered name into domain
        /// and user and copies the password into the caller's SecureString. When the prompt fails
        /// or unpacking returns false, the outputs keep whatever values the caller passed in.
        /// </summary>
        private static void ShowCredentialDialog(ref string domainName, ref string userName, ref SecureString password)
        {
            uint authPackage = 0;
            IntPtr outCredBuffer = IntPtr.Zero;

            try
            {
                CREDUI_INFO credui = new CREDUI_INFO();
                // The native side needs the structure's size; it is taken after the other fields
                // of the new struct are in place.
                credui.cbSize = Marshal.SizeOf(credui);
                credui.pszCaptionText = Localization.Foundation.Private.Fuel.User.CredentialDialogMessage;
                credui.pszMessageText = "";

                uint authError = 0;
                bool isSave = false;

                // The variable named authError receives the size of the returned credential
                // buffer, which is then used to unpack it and to zero it.
                var errorCode = CredUIPromptForWindowsCredentials(ref credui,
                                                                  0,
                                                                  ref authPackage,
                                                                  IntPtr.Zero,
                                                                  0,
                                                                  out outCredBuffer,
                                                                  out authError,
                                                                  ref isSave,
                                                                  CREDUIWIN_AUTHPACKAGE_ONLY);
                // 0 means the user supplied credentials; any other code is logged below.
                if (0 == errorCode)
                {

                    // Each output buffer holds 100 characters and its limit is passed by
                    // reference, so the native call can report the length it needs or used.
                    int maxUserName = 100;
                    int maxDomain = 100;
                    int maxPassword = 100;
                    StringBuilder userNameBuf = new StringBuilder(100);
                    StringBuilder domainNameBuf = new StringBuilder(100);
                    StringBuilder passwordBuf = new StringBuilder(100);

                    if (CredUnPackAuthenticationBuffer(0,
                                                       outCredBuffer,
                                                       authError,
                                                       userNameBuf,
                                                       ref maxUserName,
                                                       domainNameBuf,
                                                       ref maxDomain,
                                                       passwordBuf,
                                                       ref maxPassword))
                    {
                        string fullUserName = userNameBuf.ToString();
                        string origPassword = passwordBuf.ToString();

                        int slashIndex = fullUserName.IndexOf("\\");

                        // Possible for when Compname\UserName is not found, so Domain name default to cached domain name
                        domainName = (slashIndex > -1) ? fullUserName.Substring(0, slashIndex) : null;
                        if (domainName == null)
                        {
                            domainName = domainNameBuf.ToString();
                        }

                        userName = (slashIndex > -1) ? fullUserName.Substring(slashIndex + 1, fullUserName.Length - slashIndex - 1) : fullUserName;
                        for (int i = 0; i < origPassword.Length; i++)
                        {
                            password.AppendChar(origPassword[i]);
                        }

                        // The password is made read-only once fully copied, and the native buffer
                        // is zeroed before it is freed so the plain text does not stay in freed
                        // memory.
                        password.MakeReadOnly();
                        SecureZeroMemory(outCredBuffer, new UIntPtr(authError));
                        CoTaskMemFree(outCredBuffer);
                    }
                }
                else
                {
                    LogMessages.LogError("Calling function CredUIPromptForWindowsCredentials fails and return value is " + errorCode.ToString());
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Decides whether credentials can be asked for, based on the secondary logon service and
        /// the OS type. Reading Status on a service that is not installed throws, and that
        /// exception goes to the caller's handler.
        /// </summary>
        private static bool CheckToDecideShowCredentialDialog(ref string domainName, ref string userName, ref SecureString passwordSecured)
        {
            bool hasSetPassword = false;

            // if secondary logon service running do not ask if we should run -> just run
            bool LogonServiceSecLogonIsRunning = false;

            // A constructor never yields null, so this check always passes.
            ServiceController ObjSecLogonService = new ServiceController(SECONDARY_LOGON_SERVICE_NAME);
            if (null != ObjSecLogonService)
            {
                // The status enum's text is lowered before comparison, so Running becomes
                // "running" and matches RUNNING.
                LogonServiceSecLogonIsRunning = (RUNNING == ObjSecLogonService.Status.ToString().ToLower());
            }

            // Service is running
            if (LogonServiceSecLogonIsRunning)
            {
                // Returns true after the prompt even when the user cancelled it, in which case the
                // outputs stay empty.
                ShowCredentialDialog(ref domainName, ref userName, ref passwordSecured);
                hasSetPassword = true;
            }
            // If Win7 and not running display the following msg
            else if ((Utilities.OSType.DesktopVistaWin7 == Utilities.OSVersion) && !LogonServiceSecLogonIsRunning)
            {
                // On the Vista/Win7 OS type with the service stopped, a warning is shown and false
                // is returned whichever way the box closes.
                var message = Localization.Foundation.Private.Fuel.User.SecLogonServiceNotRunningMessage;
                var title = Localization.Foundation.Private.Fuel.User.SecLogonServiceTitle;
                CCCMessageBox s = new CCCMessageBox(message, title, CCCMessageBox.IMAGEID.WARNING,
                                                    new long[] { MB_RESULT_OK });
                s.SetDefaultButton(MB_RESULT_OK);
                if (MB_RESULT_OK == s.ShowDialog(DBUI.WPFWindow))
                {
                    hasSetPassword = false;
                }
            }
            // Other OS, show the standard dialog
            else
            {
                // On other OS types the prompt is shown even though the service is not running.
                ShowCredentialDialog(ref domainName, ref userName, ref passwordSecured);
                hasSetPassword = true;
            }

            return hasSetPassword; 
        }

        /// <summary>
        /// Per-instance license flag, loaded from settings by the constructor and set by
        /// AcceptButtonClicked; RefreshSubLinks uses it to show or hide the 3D performance leaf.
        /// </summary>
        bool bEulaAccepted = false;
        #endregion
    }
}
