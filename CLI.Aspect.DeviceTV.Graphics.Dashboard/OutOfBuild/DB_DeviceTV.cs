/*
 * Wraps each TV output of a graphics adapter as a dashboard aspect and publishes four settings
 * pages for it: image quality, colour correction, screen adjustment and formats. The static Check
 * finds the TV aspects and adds one DB_DeviceTV per TV display to the adapter's AspectList.
 * Initialize_Client creates and initializes the four page controls, subscribes to value updates
 * and registers preview mode. BuildNavigationTree can then hang those controls as leaf pages under
 * a tree root and remember the nodes for that root. Later value updates re-evaluate each
 * remembered leaf's visibility, or build the tree if no node exists yet. Destroy_Client undoes
 * Initialize_Client.
 */
using System;
using System.Drawing;
using System.Windows;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.Localization.Foundation.Private;
using VELVIVEX.ResourceManagement.Foundation.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Client;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.Private;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Dashboard.Shared.Private;
using VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.Private;
using System.Collections.ObjectModel;

namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Dashboard
{
    /// <summary>
    /// One instance stands for one TV display, identified by the display index given at
    /// construction; the wrapped SDeviceTV is replaced whenever a value update delivers a new
    /// SAspect.
    /// </summary>
    public sealed class DB_DeviceTV : DB_GraphicAspects
    {
        #region Localization Support
        static StringHolder _stringHolder;
        internal static StringHolder stringHolder
        {
            // Assigning null disposes the current holder, and the getter then creates a new one on
            // next use, so Cleanup_Client can release it without breaking later reads.
            set { if (value == null && _stringHolder != null) _stringHolder.Dispose(); _stringHolder = value; }
            get { if (_stringHolder == null) _stringHolder = new StringHolder(); return _stringHolder; }
        }
        #endregion

        #region Dash_Registry Location defines
        /// <summary>
        /// First element of DORegLocation, the registry path that holds page-enabling options.
        /// </summary>
        private const string RegistryPrefixes_Dashboard = "Dashboard";
        #endregion

        #region Constants
        /// <summary>
        /// Help topic identifiers, each passed with its control when the matching leaf page is
        /// added to the tree.
        /// </summary>
        private const string FORMATS_HELP = "cot1281989493397";
        private const string SCREENADJUSTMENT_HELP = "cot1281989432712";
        private const string IMAGEQUALITY_HELP = "cot1281989276762";
        private const string COLOURCORRECTION_HELP = "cot1281989357042";

        private const string MAIN_FORM = "MainTVForm";
        /// <summary>
        /// Names handed to the control constructors in Initialize_Client.
        /// </summary>
        private const string FORMATS_CONTROL = "FormatsControl";
        private const string SCREENADJUSTMENT_CONTROL = "ScreenAdjustmentControl";
        private const string IMAGEQUALITY_CONTROL = "ImageQualityControl";
        private const string COLOURCORRECTION_CONTROL = "TVColorClarityControl";

        /// <summary>
        /// Page identifiers; each is the page name given to the tree, the key tested by
        /// CheckPageUsability and the inner key of NavigationTreePages.
        /// </summary>
        private const string LEAF_TV_IQUAL = "Leaf_TV_IQUAL";
        private const string LEAF_TV_FMT = "Leaf_TV_FMT";
        private const string LEAF_TV_SCRADJ = "Leaf_TV_SCRADJ";
        private const string LEAF_TV_CC = "Leaf_TV_CC";

        #endregion Constants

        #region PRIVATE MEMBERS
        /// <summary>
        /// Shown on every page as the "Display Index = n" info text.
        /// </summary>
        private int sDisplayIndex;
        private SGraphicsAdapter sGraphicsAdapter; // To be used by instances of DB_DeviceTV wrapping any SDeviceTV
        /// <summary>
        /// Held as one instance so that the delegate removed in Destroy_Client is the same one
        /// added in Initialize_Client.
        /// </summary>
        private readonly NotifyCCAA tvNotifyAspectValueUpdated;
        /// <summary>
        /// Guards against subscribing the handler twice when Initialize_Client runs more than once.
        /// </summary>
        private bool hasRegisteredAspectValueUpdated;
        #endregion

        #region BuildNavigationTree helpers

        /// <summary>
        /// Per tree root, the TV sub node created under it; a null value means the root was seen
        /// but no node was built yet, and the update handler then builds it.
        /// </summary>
        private Dictionary<IDBTreeNodeRoot, IDBTreeNodeSub> NavigationTreeNodes;
        /// <summary>
        /// Per tree root, the leaf page for each of the four page identifiers, with null for a page
        /// that was not created.
        /// </summary>
        private Dictionary<IDBTreeNodeRoot, Dictionary<string, IDBTreePage>> NavigationTreePages;

        #endregion BuildNavigationTree helpers

        #region Views
        /// <summary>
        /// Created in Initialize_Client only when null, and set back to null by Destroy_Client so a
        /// later initialize creates fresh ones.
        /// </summary>
        private DB_DeviceTVControl formatsControl;
        private DB_DeviceTVControl screenAdjustmentControl;
        private DB_DeviceTVControl imageQualityControl;
        private DB_DeviceTVControl colourCorrectionControl;
        #endregion Views

        #region PUBLIC STATIC DB_DeviceTV Members
        // Is Responsible for creating the Aspect and Add it to the Adapter's AspectList  
        public static void Check(HAdapter adapter)
        {
            // Any exception during discovery is logged and swallowed, so one bad adapter does not
            // stop the caller.
            try
            {
                SCaste sCaste = adapter.Caste.SCaste;
                if (sCaste.ICaste != null)
                {
                    SGraphicsAdapter sGraphicsAdapter = adapter.SAdapter as SGraphicsAdapter;

                    if (sGraphicsAdapter != null)
                    {
                        int displayIndex = -1;
                        bool SingleTVSystem = false;
                        // When the first TV aspect reports NullDriver, the system is treated as
                        // having a single TV and display enumeration is skipped.
                        SAspect[] sAspectList = adapter.SAdapter.IAdapter.FindSAspects(SDeviceTV.AspectName);
                        if ((sAspectList != null) && (1 <= sAspectList.Length))
                        {
                            if (sAspectList[0].NullDriver)
                            {
                                SingleTVSystem = true;
                            }
                        }

                        if (!SingleTVSystem)
                        {
                            // Each available display whose type equals SDeviceTV.DeviceType is
                            // looked up as its own aspect named after its index, e.g. display
                            // index 2 gives SDeviceTV.AspectName + ".2".
                            ReadOnlyCollection<DisplayInfo> displays = sGraphicsAdapter.DisplaysManagerInfo.GetAvailableDisplays();

                            for (int i = 0; i < displays.Count; i++)
                            {
                                DisplayInfo display = displays[i];
                                if (SDeviceTV.DeviceType == display.DisplayType)
                                {
                                    displayIndex = display.DisplayIndex;
                                    if (adapter.SAdapter.IAdapter.GetSAspect(SDeviceTV.AspectName + "." + displayIndex) != null)
                                    {
                                        SDeviceTV sDeviceTV = adapter.SAdapter.IAdapter.GetSAspect(SDeviceTV.AspectName + "." + displayIndex) as SDeviceTV;
                                        // Only TV aspects flagged VisibleToPRIRETIA get a
                                        // dashboard aspect; a lookup that is not an SDeviceTV or
                                        // is not visible logs the same error.
                                        if ((sDeviceTV != null) && sDeviceTV.VisibleToPRIRETIA)
                                        {
                                            DB_DeviceTV DB_DeviceTVAspect = new DB_DeviceTV(SDeviceTV.AspectName + "." + displayIndex, adapter, sDeviceTV, displayIndex);
                                            if (DB_DeviceTVAspect != null)
                                            {
                                                adapter.AspectList.Add(DB_DeviceTVAspect);
                                            }
                                            else
                                            {
                                                LogMessages.LogError("Object of the DB_DeviceTV class has not been created!!!");
                                            }
                                        }
                                        else
                                        {
                                            LogMessages.LogError("SAspect for DeviceTV is not of type SDeviceTV!");
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // In the single-TV case the fixed index 3 is used, both in the aspect
                            // name and as the shown display index.
                            displayIndex = 3;
                            SDeviceTV sDeviceTV = sAspectList[0] as SDeviceTV;
                            if ((sDeviceTV != null) && sDeviceTV.VisibleToPRIRETIA)
                            {
                                DB_DeviceTV DB_DeviceTVAspect = new DB_DeviceTV(SDeviceTV.AspectName + "." + displayIndex, adapter, sDeviceTV, displayIndex);
                                if (DB_DeviceTVAspect != null)
                                {
                                    adapter.AspectList.Add(DB_DeviceTVAspect);
                                }
                                else
                                {
                                    LogMessages.LogError("Object of the DB_DeviceTV class has not been created!!!");
                                }
                            }
                            else
                            {
                                LogMessages.LogError("SAspect for DeviceTV is not of type SDeviceTV!");
                            }
                        }
                    }
                }
                else
                {
                    LogMessages.LogError("There is no SCaste.ICaste!");
                }
            }
            catch (Exception exception)
            {
                LogMessages.Exception(exception);
            }
        }

        /// <summary>
        /// Nothing to release here; client-side resources are released in Destroy_Client.
        /// </summary>
        public override void Destroy()
        { }

        /// <summary>
        /// No shared static state to release here; static client resources are released in
        /// Cleanup_Client.
        /// </summary>
        public static void Cleanup()
        { }
        #endregion PUBLIC STATIC DB_DeviceTV Memebers

        /// <summary>
        /// DORegLocation: Where in the Registry the options to enable pages will be look at
        /// </summary>
        private string[] DORegLocation = new[] { RegistryPrefixes_Dashboard, SGraphicsCaste.CasteName, "DisplaysOptions" };

        //CONSTRUCTOR
        public DB_DeviceTV(string name, HAdapter adapter, SDeviceTV sDeviceTV, int displayIndex) 
            : base(name, adapter, SGraphicsCaste.CasteName)
        {
            // The base constructor has already run with these arguments before this check;
            // displayIndex is not range-checked.
            if ((name == null) || (adapter == null) || (sDeviceTV == null))
            {
                LogMessages.LogError("Null Parameters: ");
                throw new ArgumentNullException("Null Parameters: ");
            }
                       
            string GraphicsCasteName = SGraphicsCaste.CasteName;

            // Both maps start empty and fill only as BuildNavigationTree is called with new roots.
            this.NavigationTreeNodes = new Dictionary<IDBTreeNodeRoot, IDBTreeNodeSub>();
            this.NavigationTreePages = new Dictionary<IDBTreeNodeRoot, Dictionary<string, IDBTreePage>>();
            this.SAspect = sDeviceTV;
            // Stays null when the adapter's SAdapter is not an SGraphicsAdapter.
            this.sGraphicsAdapter = adapter.SAdapter as SGraphicsAdapter;
            // Bound to this instance's handler once; subscription happens later in
            // Initialize_Client.
            this.tvNotifyAspectValueUpdated = new NotifyCCAA(DB_DeviceTV_AspectValueUpdated);
            this.hasRegisteredAspectValueUpdated = false;
            this.sDisplayIndex = displayIndex;
        }

        #region HClientCCAA MEMBERS
        public override void Initialize_Client()
        {
            try
            {
                // One argument object, pointing back at this aspect, is shared by all four
                // controls; existing controls are kept and reinitialized on repeated calls.
                DB_DeviceTVControlArgs DBPageBaseCallArgs = new DB_DeviceTVControlArgs();
                DBPageBaseCallArgs.iDBAspect = this;

                //create the main controls
                if (this.imageQualityControl == null)
                    this.imageQualityControl = new DB_DeviceTVImageQualityControl(IMAGEQUALITY_CONTROL);

                if (this.formatsControl == null)
                    this.formatsControl = new DB_DeviceTVFormatsControl(FORMATS_CONTROL);

                if (this.screenAdjustmentControl == null)
                    this.screenAdjustmentControl = new DB_DeviceTVScreenAdjustmentControl(SCREENADJUSTMENT_CONTROL);

                if (this.colourCorrectionControl == null)
                    this.colourCorrectionControl = new DB_DeviceTVColourCorrectionControl(COLOURCORRECTION_CONTROL);

                //initialize them
                this.imageQualityControl.Initialize_Client(DBPageBaseCallArgs);

                this.formatsControl.Initialize_Client(DBPageBaseCallArgs);

                this.screenAdjustmentControl.Initialize_Client(DBPageBaseCallArgs);

                this.colourCorrectionControl.Initialize_Client(DBPageBaseCallArgs);

                // E.g. sDisplayIndex 2 yields "Display Index = 2" on every page.
                var displayIndexText = "Display Index = " + this.sDisplayIndex;

                this.imageQualityControl.DBPageWinformHostViewModel_.AspectInfo_Text = displayIndexText;
                this.formatsControl.DBPageWinformHostViewModel_.AspectInfo_Text = displayIndexText;
                this.screenAdjustmentControl.DBPageWinformHostViewModel_.AspectInfo_Text = displayIndexText;
                this.colourCorrectionControl.DBPageWinformHostViewModel_.AspectInfo_Text = displayIndexText;

                // Subscription is tied to the flag so Destroy_Client removes it exactly once.
                if (!this.hasRegisteredAspectValueUpdated)
                {
                    this.ValueUpdated += this.tvNotifyAspectValueUpdated;
                    this.hasRegisteredAspectValueUpdated = true;
                }

                // Paired with UnregisterPreviewMode in Destroy_Client.
                IGraphicsAspect gIAspect = this.SAspect.IAspect as IGraphicsAspect;
                gIAspect.RegisterPreviewMode(this);
            }
            catch (Exception exception)
            {
                LogMessages.Exception(exception);
            }
        }

        #region BuildNavigationTree
        /// <summary>
        /// Adds the TV sub node and its allowed leaf pages under the given root, using controls
        /// created by Initialize_Client, and records what was built for that root.
        /// </summary>
        public override void BuildNavigationTree(IDBTreeNodeRoot aspectRoot)
        {
            // A null root is reported and an exception thrown.
            if (aspectRoot == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("aspectRoot");
            }

            IDBTreeNodeSub DB_DeviceTV = null;

            IDBTreePage node_Leaf_TV_IQUAL = null;
            IDBTreePage node_Leaf_TV_CC = null;
            IDBTreePage node_Leaf_TV_SCRADJ = null;
            IDBTreePage node_Leaf_TV_FMT = null;

            try
            {
                SDeviceTV sDeviceTV = this.SAspect as SDeviceTV;
                if (sDeviceTV == null)
                {
                    return;
                }

                // The root is recorded before the early returns below, with a null node, so the
                // update handler later sees this root and calls BuildNavigationTree again for it.
                if (!this.NavigationTreeNodes.ContainsKey(aspectRoot))
                    this.NavigationTreeNodes.Add(aspectRoot, null);

                if (!this.NavigationTreePages.ContainsKey(aspectRoot))
                    this.NavigationTreePages.Add(aspectRoot, new Dictionary<string, IDBTreePage>());

                // An inactive display gets no nodes; its root stays recorded with a null node and
                // an empty page map.
                if (DevicePropertyState.Active != sDeviceTV.DeviceInfo.DisplayState)
                {
                    return;
                }

                bool tvAddControls = false;

                // With a real driver, the TV's display index must appear in the adapter's current
                // display mapping; with a null driver the controls are always added.
                if (sDeviceTV.NullDriver == false)
                {
                    SGraphicsAdapter sGraphicsAdapter = (SGraphicsAdapter)this.Adapter.SAdapter;
                    MapInfo currentMappedInfo = sGraphicsAdapter.DisplaysManagerInfo.Mapping.Control.Current;

                    foreach (DisplayIDInfo sDisplayID in currentMappedInfo.DisplayIDList)
                    {
                        if (sDisplayID.DisplayIndex.Equals(sDeviceTV.DeviceInfo.DisplayIndex))
                        {
                            tvAddControls = true;
                        }
                    }
                }
                else
                {
                    tvAddControls = true;
                }

                if (tvAddControls == false)
                {
                    return;
                }


                // For the ClientIHV user type the TV node is placed under a visible display sub
                // node; otherwise it goes directly under the root.
                if (aspectRoot.UserType == UserType.ClientIHV)
                {
                    IDBTreeNodeSub SUB_DISPLAY = ((IDBTreeNodeParent)aspectRoot).Add(DBTreeNodes.SUB_DISPLAY);
                    if (SUB_DISPLAY != null)
                    {
                        SUB_DISPLAY.Visible = true;
                        DB_DeviceTV = ((IDBTreeNodeParent)SUB_DISPLAY).Add(DBTreeNodes.SUB_DISPLAY_TV);
                    }
                }
                else
                {
                    DB_DeviceTV = ((IDBTreeNodeParent)aspectRoot).Add(DBTreeNodes.SUB_DISPLAY_TV);
                }
                if (DB_DeviceTV != null)
                    DB_DeviceTV.Visible = true;

                // Visible was just set to true, so this passes whenever the node was created.
                if ((DB_DeviceTV != null) && DB_DeviceTV.Visible)
                {
                    //create the leafs
                    if (this.CheckPageUsability(LEAF_TV_IQUAL))
                    {
                        // The page links this aspect, its control and its help topic; a page is
                        // added only when CheckPageUsability allows it.
                        node_Leaf_TV_IQUAL = ((IDBTreeNodeParent)DB_DeviceTV).Add(LEAF_TV_IQUAL, this, this.imageQualityControl, IMAGEQUALITY_HELP);

                        if (node_Leaf_TV_IQUAL != null)
                        {
                            node_Leaf_TV_IQUAL.Visible = true;
                            node_Leaf_TV_IQUAL.LeafNode.Visible = true;

                            // A localized keyword is attached to each created page.
                            node_Leaf_TV_IQUAL.AddKeyWord(VELVIVEX.Localization.Foundation.Private.DeviceTV.DeviceTVImageQualityKeyWord);
                        }
                    }

                    if (this.CheckPageUsability(LEAF_TV_CC))
                    {
                        node_Leaf_TV_CC = ((IDBTreeNodeParent)DB_DeviceTV).Add(LEAF_TV_CC, this, this.colourCorrectionControl, COLOURCORRECTION_HELP);

                        if (node_Leaf_TV_CC != null)
                        {
                            node_Leaf_TV_CC.Visible = true;
                            node_Leaf_TV_CC.LeafNode.Visible = true;
                            node_Leaf_TV_CC.AddKeyWord(VELVIVEX.Localization.Foundation.Private.DeviceProperty.DeviceColorCorrectionKeyWord);
                        }
                    }

                    if (this.CheckPageUsability(LEAF_TV_SCRADJ))
                    {
                        node_Leaf_TV_SCRADJ = ((IDBTreeNodeParent)DB_DeviceTV).Add(LEAF_TV_SCRADJ, this, this.screenAdjustmentControl, SCREENADJUSTMENT_HELP);

                        if (node_Leaf_TV_SCRADJ != null)
                        {
                            node_Leaf_TV_SCRADJ.Visible = true;
                            node_Leaf_TV_SCRADJ.LeafNode.Visible = true;
                            node_Leaf_TV_SCRADJ.AddKeyWord(VELVIVEX.Localization.Foundation.Private.DeviceTV.DeviceTVAdjustmentKeyWord);
                        }
                    }

                    if (this.CheckPageUsability(LEAF_TV_FMT))
                    {
                        node_Leaf_TV_FMT = ((IDBTreeNodeParent)DB_DeviceTV).Add(LEAF_TV_FMT, this, this.formatsControl, FORMATS_HELP);

                        if (node_Leaf_TV_FMT != null)
                        {
                            node_Leaf_TV_FMT.Visible = true;
                            node_Leaf_TV_FMT.LeafNode.Visible = true;
                            node_Leaf_TV_FMT.AddKeyWord(VELVIVEX.Localization.Foundation.Private.DeviceTV.DeviceTVFormatsKeyWord);
                        }
                    }
                        
                }

                // All four page keys are written, null for pages not created, so the update
                // handler's indexer lookups on them find an entry.
                this.NavigationTreeNodes[aspectRoot] = DB_DeviceTV;
                this.NavigationTreePages[aspectRoot][LEAF_TV_IQUAL] = node_Leaf_TV_IQUAL;
                this.NavigationTreePages[aspectRoot][LEAF_TV_CC] = node_Leaf_TV_CC;
                this.NavigationTreePages[aspectRoot][LEAF_TV_SCRADJ] = node_Leaf_TV_SCRADJ;
                this.NavigationTreePages[aspectRoot][LEAF_TV_FMT] = node_Leaf_TV_FMT;
            }
            catch (Exception exception)
            {
                // Failures are logged and not rethrown; anything recorded before the failure stays
                // in the maps.
                LogMessages.Exception(exception, "Building Tree failed!!");
            }
        }

        #endregion BuildNavigationTree
     
        public override void Destroy_Client()
        {
            try
            {
                // Preview mode is unregistered before the controls are torn down.
                IGraphicsAspect gIAspect = this.SAspect.IAspect as IGraphicsAspect;
                gIAspect.UnregisterPreviewMode(this);

                // Each control is destroyed and cleared, making a later Initialize_Client create a
                // new one.
                if (this.imageQualityControl != null)
                {
                    this.imageQualityControl.Destroy_Client();
                    this.imageQualityControl = null;
                }

                if (this.formatsControl != null)
                {
                    this.formatsControl.Destroy_Client();
                    this.formatsControl = null;
                }

                if (this.screenAdjustmentControl != null)
                {
                    this.screenAdjustmentControl.Destroy_Client();
                    this.screenAdjustmentControl = null;
                }

                if (this.colourCorrectionControl != null)
                {
                    this.colourCorrectionControl.Destroy_Client();
                    this.colourCorrectionControl = null;
                }

                // Removes the same delegate instance that Initialize_Client added.
                if (this.hasRegisteredAspectValueUpdated)
                {
                    this.ValueUpdated -= this.tvNotifyAspectValueUpdated;
                    this.hasRegisteredAspectValueUpdated = false;
                }
            }
            catch (Exception exception)
            {
                LogMessages.Exception(exception);
            }
        }

        public static void Cleanup_Client()
        {
            try
            {
                // Setting null disposes the shared string holder through the property setter.
                stringHolder = null;

                DB_DeviceTVImageQualityControl.Cleanup_Client();
                DB_DeviceTVFormatsControl.Cleanup_Client();
                DB_DeviceTVScreenAdjustmentControl.Cleanup_Client();
                DB_DeviceTVColourCorrectionControl.Cleanup_Client();
            }
            catch (Exception exception)
            {
                LogMessages.Exception(exception);
            }
        }

        /// <summary>
        /// A null driver makes all four pages usable; otherwise each page follows the
        /// VisibleToPRIRETIA flag of its part of the SDeviceTV. An unknown page id, or an SAspect
        /// that is not an SDeviceTV, gives false.
        /// </summary>
        private bool CheckPageUsability(string pageID)
        {
            bool visible = false;

            SDeviceTV sDeviceTV = this.SAspect as SDeviceTV;

            if (sDeviceTV != null)
            {
                if (pageID.Equals(LEAF_TV_IQUAL))
                {
                    visible = sDeviceTV.NullDriver || sDeviceTV.ImageQuality.VisibleToPRIRETIA;
                }
                else if (pageID.Equals(LEAF_TV_CC))
                {
                    visible = sDeviceTV.NullDriver || sDeviceTV.ColourCorrection.VisibleToPRIRETIA;
                }
                else if (pageID.Equals(LEAF_TV_SCRADJ))
                {
                    visible = sDeviceTV.NullDriver || sDeviceTV.ScreenAdjustment.VisibleToPRIRETIA;
                }
                else if (pageID.Equals(LEAF_TV_FMT))
                {
                    visible = sDeviceTV.NullDriver || sDeviceTV.Format.VisibleToPRIRETIA;
                }
            }

            return visible;
        }

        /// <summary>
        /// Takes the new aspect state, then for every recorded root either builds the tree or
        /// updates the visibility of the existing leaf pages, each inside that root's update
        /// transaction.
        /// </summary>
        void DB_DeviceTV_AspectValueUpdated(SCCAA newSCCAA)
        {
            try
            {
                // Input that is not an SAspect is ignored and leaves the current aspect in place.
                SAspect sDeviceTV = newSCCAA as SAspect;
                if (sDeviceTV != null)
                {
                    this.SAspect = sDeviceTV;

                    SDeviceTV typedSDeviceTV = this.SAspect as SDeviceTV;

                    // A null driver always counts as mapped.
                    bool leafVisible = typedSDeviceTV.NullDriver;

                    SGraphicsAdapter sGraphicsAdapter = (SGraphicsAdapter)this.Adapter.SAdapter;
                    MapInfo currentMappedInfo = sGraphicsAdapter.DisplaysManagerInfo.Mapping.Control.Current;
                    // leafVisible is true for a null driver, or when this TV's display index
                    // appears in the adapter's current display mapping.
                    foreach (DisplayIDInfo sDisplayID in currentMappedInfo.DisplayIDList)
                    {
                        if (sDisplayID.DisplayIndex.Equals(typedSDeviceTV.DeviceInfo.DisplayIndex))
                        {
                            leafVisible = true;
                        }
                    }


                    // A copy is enumerated, as BuildNavigationTree sets values of NavigationTreeNodes.
                    foreach (KeyValuePair<IDBTreeNodeRoot, IDBTreeNodeSub> kvp in new Dictionary<IDBTreeNodeRoot, IDBTreeNodeSub>(this.NavigationTreeNodes))
                    {
                        if (kvp.Key != null)
                        {
                            // The work runs inside the root's update transaction; each pass
                            // captures its own key and value.
                            kvp.Key.UpdateTransaction(this, delegate(object[] unused)
                            {
                                // No TV node yet for this root, e.g. because the display was
                                // inactive earlier, so the whole subtree is built now.
                                if (kvp.Value == null)
                                {
                                    this.BuildNavigationTree(kvp.Key);
                                }
                                else
                                {
                                    IDBTreeNodeSub DB_DeviceTV = kvp.Value;
                                    IDBTreePage node_Leaf_TV_IQUAL = this.NavigationTreePages[kvp.Key][LEAF_TV_IQUAL];
                                    IDBTreePage node_Leaf_TV_CC = this.NavigationTreePages[kvp.Key][LEAF_TV_CC];
                                    IDBTreePage node_Leaf_TV_SCRADJ = this.NavigationTreePages[kvp.Key][LEAF_TV_SCRADJ];
                                    IDBTreePage node_Leaf_TV_FMT = this.NavigationTreePages[kvp.Key][LEAF_TV_FMT];

                                    if (DB_DeviceTV != null)
                                    {
                                        // Controls count as allowed for a null driver or for an
                                        // active display.
                                        bool tvAddControls = (typedSDeviceTV.NullDriver || (DevicePropertyState.Active == typedSDeviceTV.DeviceInfo.DisplayState));

                                        // E.g. a mapped, active TV whose ImageQuality is visible
                                        // shows the page; if the display turns inactive the page
                                        // is hidden but kept, and can reappear on a later update.
                                        if (node_Leaf_TV_IQUAL != null)
                                            node_Leaf_TV_IQUAL.Visible = (leafVisible && (tvAddControls) && this.CheckPageUsability(LEAF_TV_IQUAL));

                                        if (node_Leaf_TV_CC != null)
                                            node_Leaf_TV_CC.Visible = (leafVisible && (tvAddControls) && this.CheckPageUsability(LEAF_TV_CC));

                                        if (node_Leaf_TV_SCRADJ != null)
                                            node_Leaf_TV_SCRADJ.Visible = (leafVisible && (tvAddControls) && this.CheckPageUsability(LEAF_TV_SCRADJ));

                                        if (node_Leaf_TV_FMT != null)
                                            node_Leaf_TV_FMT.Visible = (leafVisible && (tvAddControls) && this.CheckPageUsability(LEAF_TV_FMT));
                                    }
                                }
                            }, null);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LogMessages.Exception(exception, "aspect value update failed!");
            }
        }

        #endregion	//HClientCCAA MEMBERS
    }

    #region PopulateUIArgs class
    /// <summary>
    /// Plain holder of a TV aspect, its graphics adapter and an adapter list; it has no logic of
    /// its own.
    /// </summary>
    public sealed class PopulateUIArgs
    {
        public SDeviceTV sDeviceTV;
        public SGraphicsAdapter sGraphicsAdapter;
        public System.Collections.Generic.List<VELVIVEX.CLI.Foundation.HAdapter> AdapterList;
    }
    #endregion

}
