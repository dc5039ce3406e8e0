/*
 * Builds the dashboard entries for the CRT displays of a graphics adapter. The static Check finds
 * CRT displays that have a per-display shared aspect and adds one DB_DeviceCRT for each of them to
 * the adapter's aspect list. Each instance creates its page controls in Initialize_Client, then
 * places a CRT node and up to six pages in every navigation tree root passed to
 * BuildNavigationTree, and records the result per root. Later value updates and the
 * factory-restore menu event use those records to show, hide or rebuild pages. Destroy_Client and
 * Cleanup_DB release the controls, subscriptions and static resources; BuildNavigationTree hands
 * each page the control field that Initialize_Client fills.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Foundation;

using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;

using VELVIVEX.Localization.Foundation.Private;
using IPreferencesMenuEvents = VELVIVEX.CLI.Component.Dashboard.IPreferencesMenuEvents;
using ServiceLocator = VELVIVEX.CLI.Component.Dashboard.ServiceLocator;
using MenuEventArgs = VELVIVEX.CLI.Component.Dashboard.MenuEventArgs;

namespace VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Dashboard
{
    #region DB_DeviceCRT
    /// <summary>
    /// Low level aspect that exercises the hierarchy based on graphics caste.
    /// </summary>
    public sealed class DB_DeviceCRT : DB_GraphicAspects
    {

        #region Static Methods
        
        /// <summary>
        /// Calls the main DBAspect method and adds a DB_DeviceCRT Aspect to the HAdapter if the Aspect is applicable.
        /// </summary>
        public static new void Check(HAdapter adapter)
        {
            try
            {
                // Adapters whose interface is not a graphics adapter are skipped without logging,
                // since only graphics adapters carry the display list used below.
                IGraphicsAdapter o = adapter.SAdapter.IAdapter as IGraphicsAdapter;
                if (null != o)
                {
                    // The direct cast throws if the shared adapter is of another type; the
                    // exception is caught and logged at the end of the method, so no aspect is
                    // added.
                    SGraphicsAdapter s = (VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter)adapter.SAdapter;
                    if (null != s)
                    {
                        // nullDriver stays false when no CRT shared aspect is found, so the
                        // per-display branch runs and adds aspects only where per-display entries
                        // exist.
                        bool nullDriver = false;
                        SAspect[] sAspects = adapter.SAdapter.IAdapter.FindSAspects(SDeviceCRT.AspectName);
                        if (sAspects != null && 1 <= sAspects.Length )
                        {
                            // Only the first match decides the null-driver mode; with a null
                            // driver this same element is also the one wrapped in the else branch.
                            SCCAA sAspect = sAspects[0];
                            nullDriver = sAspect.NullDriver;
                        }
                        if (!nullDriver)
                        {
                            ReadOnlyCollection<DisplayInfo> avDisplays = s.DisplaysManagerInfo.GetAvailableDisplays();

                            // Per-display mode: each available display is checked, and one
                            // dashboard aspect is created for each CRT whose per-display shared
                            // aspect exists and is visible.
                            for (int i = 0; i < avDisplays.Count; i++)
                            {
                                DisplayInfo dispInfo = avDisplays[i];

                                int nDisplayIndex = dispInfo.DisplayIndex;

                                // The per-display shared aspect is looked up by name plus display
                                // index; for DisplayIndex 2 the key is SDeviceCRT.AspectName
                                // followed by ".2". Displays of other types, or without such an
                                // entry, get no aspect.
                                if ((DisplayType.CRT == dispInfo.DisplayType) && (null != adapter.SAdapter.IAdapter.GetSAspect(SDeviceCRT.AspectName + "." + nDisplayIndex)))
                                {
                                    Aspect.DeviceCRT.Graphics.Shared.SDeviceCRT sDeviceCRT = adapter.SAdapter.IAdapter.GetSAspect(SDeviceCRT.AspectName + "." + nDisplayIndex)
                                        as SDeviceCRT;

                                    // Aspects not visible to PRIRETIA are left out, so they never
                                    // reach the adapter's aspect list or the navigation tree.
                                    if (null != sDeviceCRT && sDeviceCRT.VisibleToPRIRETIA)
                                    {
                                        DB_DeviceCRT dbAspect = new DB_DeviceCRT(SDeviceCRT.AspectName + "." + nDisplayIndex, adapter, sDeviceCRT, nDisplayIndex);
                                        
                                        if (null != dbAspect)
                                        {
                                            adapter.AspectList.Add(dbAspect);
                                        }
                                    }
                                }

                            }
                        }
                        else
                        {
                            // With a null driver no display list is read, so a single aspect is
                            // built with the fixed index 1. sAspects is non-empty here, because
                            // nullDriver can only be true after its first element was read.
                            int nDisplayIndex = 1;
                            Aspect.DeviceCRT.Graphics.Shared.SDeviceCRT sDeviceCRT = sAspects[0] as SDeviceCRT;

                            if (null != sDeviceCRT && sDeviceCRT.VisibleToPRIRETIA)
                            {
                                DB_DeviceCRT dbAspect = new DB_DeviceCRT(SDeviceCRT.AspectName + "." + nDisplayIndex, adapter, sDeviceCRT, nDisplayIndex);

                                if (null != dbAspect)
                                {
                                    adapter.AspectList.Add(dbAspect);
                                }
                            }
                        }
 
                    }
                    else
                    {
                        LogMessages.LogError("SGraphicsAdapter is null!!!");
                    }
                }
               
            }
            catch (Exception ex)
            {
                // Any failure while probing is logged and swallowed, so aspects added before the
                // exception stay in the list and the remaining displays are not checked.
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// The method is responsible for de-referencing objects.
        /// </summary>
        public override void Destroy()
        {
        }

        /// <summary>
        /// The method is responsible for calling ViewModelController.Destroy
        /// </summary>
        public static void Cleanup()
        {
        }

        #endregion Static Methods

        #region Variables

        /// <summary>
        /// Help topic identifiers handed to the tree with each page; each one belongs with the
        /// control and leaf of the same area.
        /// </summary>
        private const string ATTRIBUTES_HELP = "cot1281988603780";
        private const string ADJUSTEMENTS_HELP = "cot1281988650388";
        private const string TROUBLESHOOT_HELP = "cot1281988730948";
        private const string COLOURCORRECTION_HELP = "cot1281988811681";
        private const string IMAGESCALING_HELP = "cot1281988888475";
        /// <summary>
        /// Names given to the five page controls created in Initialize_Client.
        /// </summary>
        private const string ATTRIBUTES_CONTROL = "CRTAttributesControl";
        private const string ADJUSTEMENTS_CONTROL = "CRTAdjustementsControl";
        private const string TROUBLESHOOT_CONTROL = "CRTTroubleShootControl";
        private const string COLOURCORRECTION_CONTROL = "CRTColourClarityControl";
        private const string IMAGESCALING_CONTROL = "CRTImageScalingControl";

        private static readonly string CRT_CUSTOMRESOLUTIONS_HELP = "jla1335973151203.html";
        private static readonly string CUSTOMRESOLUTIONS_CONTROL = "DB_CRTCustomResViewModelController";
        /// <summary>
        /// Page ids used as tree leaf names, as keys of the per-root page dictionary and as the
        /// cases of CheckPageUsability.
        /// </summary>
        private static readonly string LEAF_CRT_ATTRIBUTES = "Leaf_CRT_Attributes";
        private static readonly string LEAF_CRT_ADJUSTMENTS = "Leaf_CRT_Adjustments";
        private static readonly string LEAF_CRT_TROUBLESHOOT = "Leaf_CRT_TroubleShoot";
        private static readonly string LEAF_CRT_COLORCORRECTION = "Leaf_CRT_ColorCorrection";
        private static readonly string LEAF_CRT_IMAGESCALING = "Leaf_CRT_ImageScaling";
        private static readonly string LEAF_CRT_CUSTOMRESOLUTIONS = "Leaf_CRT_CustomResolutions";

        /// <summary>
        /// Kept in a field so that the same delegate instance Initialize_Client adds to
        /// ValueUpdated can be removed again in Destroy_Client.
        /// </summary>
        private readonly NotifyCCAA crtNotifyAspectValueUpdated;
        private SCaste sCaste;
        private SGraphicsCaste sGraphicsCaste;
        private SGraphicsAdapter sGraphicsAdapter;
        /// <summary>
        /// Per tree root, the CRT sub node placed by BuildNavigationTree, or null when the display
        /// was not shown; a null value makes UpdateTreeDelegate rebuild that root from scratch.
        /// </summary>
        private Dictionary<IDBTreeNodeRoot, IDBTreeNodeSub> NavigationTreeNodes;
        /// <summary>
        /// Per tree root, each page id mapped to its created page or to null; all six keys are
        /// written together once a build gets past its early returns.
        /// </summary>
        private Dictionary<IDBTreeNodeRoot, Dictionary<string, IDBTreePage>> NavigationTreePages;
        /// <summary>
        /// Guards against adding crtNotifyAspectValueUpdated twice when Initialize_Client runs
        /// again without Destroy_Client in between.
        /// </summary>
        private bool hasRegisteredAspectValueUpdated;
        /// <summary>
        /// Page controls are created lazily in Initialize_Client and set back to null in
        /// Destroy_Client, so a later Initialize_Client builds fresh ones.
        /// </summary>
        private DB_DeviceCRTControl attributesControl;
        private DB_DeviceCRTControl adjustementsControl;
        private DB_DeviceCRTControl troubleShootControl;
        private DB_DeviceCRTControl colourCorrectionControl;
        private DB_DeviceCRTControl imageScaleControl;
        private DB_CRTCustomResViewModelController CustomResControl;

        /// <summary>
        /// Index of the display this aspect stands for; -1 until the constructor stores the given
        /// index. It is shown in every page's aspect info text.
        /// </summary>
        int nDisplayIndex = -1;
        /// <summary>
        /// Settings location read by ShowHDTVSupport.
        /// </summary>
        string[] DeviceCRTLocation = new string[] { "Dashboard" };
        string[] DORegLocation = new string[] { "Dashboard", SGraphicsCaste.CasteName, "DisplaysOptions" };

        #endregion Variables

        #region Constructor

        /// <summary>
        /// The null checks run after the base constructor; any null argument is logged and raises
        /// ArgumentNullException, which Check catches, so no such aspect reaches the adapter list.
        /// </summary>
        public DB_DeviceCRT(string name, HAdapter adapter, SDeviceCRT sDeviceCRT, int nIndex)
            : base(name, adapter, SGraphicsCaste.CasteName)
        {
            if ((null == name) || (null == adapter) || (null == sDeviceCRT))
            {
                LogMessages.LogError("Null Parameters: ");
                throw new ArgumentNullException("Null Parameters: ");
            }

            // The shared CRT aspect becomes this aspect's SAspect; DB_DeviceCRT_AspectValueUpdated
            // replaces it later with each new value.
            SAspect = sDeviceCRT;
           
            // Only the delegate is created here; the subscription happens in Initialize_Client,
            // guarded by hasRegisteredAspectValueUpdated.
            crtNotifyAspectValueUpdated = new NotifyCCAA(DB_DeviceCRT_AspectValueUpdated);
            hasRegisteredAspectValueUpdated = false;

            NavigationTreeNodes = new Dictionary<IDBTreeNodeRoot, IDBTreeNodeSub>();
            NavigationTreePages = new Dictionary<IDBTreeNodeRoot, Dictionary<string, IDBTreePage>>();

            // Caste and adapter are kept in graphics form; a field ends up null if the caste or
            // adapter is of another type, since the as casts do not throw.
            sCaste = adapter.Caste.SCaste;
            sGraphicsCaste = sCaste as SGraphicsCaste;
            sGraphicsAdapter = adapter.SAdapter as SGraphicsAdapter;
            nDisplayIndex = nIndex;
        }

        #endregion Constructor

        #region Override Methods

        /// <summary>
        /// Function is called by DBAspect.InitializeClient() when client side support is required. Main events and controls are registered here.
        /// </summary>
        /// <remarks>Base method must be overwritten when using client side support.</remarks>
        public override void Initialize_Client()
        {
            try
            {
                // One argument object, pointing back to this aspect, is shared by all five page
                // controls.
                DB_DeviceCRTControlArgs eValues = new DB_DeviceCRTControlArgs();
                eValues.iDBAspect = this;
                // Controls are created only when missing, so a repeated call reuses the existing
                // ones and only initializes them again.
                if (null == attributesControl)
                {
                    attributesControl = new DB_DeviceCRTAttributesControl(ATTRIBUTES_CONTROL);
                }
                
                if (null == adjustementsControl)
                {
                    adjustementsControl = new DB_DeviceCRTAdjustmentsControl(ADJUSTEMENTS_CONTROL);
                }

                if (null == troubleShootControl)
                {
                    troubleShootControl = new DB_DeviceCRTTroubleShootControl(TROUBLESHOOT_CONTROL);
                }
                attributesControl.Initialize_Client(eValues);

                adjustementsControl.Initialize_Client(eValues);

                troubleShootControl.Initialize_Client(eValues);

                if (null == colourCorrectionControl)
                {
                    colourCorrectionControl = new DB_DeviceCRTColourCorrectionControl(COLOURCORRECTION_CONTROL);
                }
                colourCorrectionControl.Initialize_Client(eValues);

                if (null == imageScaleControl)
                {
                    imageScaleControl = new DB_DeviceCRTImageScalingControl(IMAGESCALING_CONTROL);
                }
                imageScaleControl.Initialize_Client(eValues);

                // The custom-resolutions controller receives this aspect and the null-driver flag
                // at construction and is not initialized with eValues like the other five.
                if (null == CustomResControl)
                {
                    CustomResControl = new DB_CRTCustomResViewModelController(CUSTOMRESOLUTIONS_CONTROL, 
                        this, 
                        SAspect.NullDriver);
                }

                // intercept factory restore event
                IPreferencesMenuEvents pm = ServiceLocator.Instance.GetService<IPreferencesMenuEvents>();
                // The factory-restore handler resets and re-creates the custom-resolutions page;
                // Destroy_Client removes the same handler.
                pm.FactoryRestored += preferencesMenuEvents_FactoryRestored;
                // For display index 2 every page shows "Display Index = 2".
                string sAspectInfo = "Display Index = " + nDisplayIndex;
                attributesControl.DBPageWinformHostViewModel_.AspectInfo_Text = sAspectInfo;
                adjustementsControl.DBPageWinformHostViewModel_.AspectInfo_Text = sAspectInfo;
                troubleShootControl.DBPageWinformHostViewModel_.AspectInfo_Text = sAspectInfo;
                colourCorrectionControl.DBPageWinformHostViewModel_.AspectInfo_Text = sAspectInfo;
                imageScaleControl.DBPageWinformHostViewModel_.AspectInfo_Text = sAspectInfo;

                // Subscribes only once; the flag is cleared in Destroy_Client after unsubscribing,
                // which allows a new subscription later.
                if (false == hasRegisteredAspectValueUpdated)
                {
                    this.ValueUpdated += crtNotifyAspectValueUpdated;
                    hasRegisteredAspectValueUpdated = true;
                }
                // Preview mode registration is paired with UnregisterPreviewMode at the start of
                // Destroy_Client.
                IGraphicsAspect iaspect = SAspect.IAspect as IGraphicsAspect;
                iaspect.RegisterPreviewMode(this);
               

            }
            catch (Exception ex)
            {
                // Failures are only logged; controls created before the failure stay in their
                // fields and are reused on the next call.
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Function is called by DBAspect.BuildTreeNavigationAndTest() on the primary desktop thread. 
        /// IDBTreeNodeParent Add methods are exercised to locate this aspect in the tree navigation.
        /// </summary>
        public override void BuildNavigationTree(IDBTreeNodeRoot treeRoot_)
        {
            // The null check sits outside the try block, so whatever it raises is not caught and
            // logged here.
            if (null == treeRoot_)
            {
                LogMessages.ReportNullArgumentAndThrowException("treeRoot_");
            }

            IDBTreeNodeSub nCRT = null;

            IDBTreePage pAttributes = null, pTroubleShoot = null, pColourCorrection = null,
            pImageScaling = null, pAdjustement = null, pCustRes = null;

            try
            {
                // Without a CRT shared aspect nothing is built or recorded for this root.
                SDeviceCRT sDeviceCRT_ = SAspect as SDeviceCRT;

                if (sDeviceCRT_ == null)
                {
                    return;
                }
           
                //make sure lists are not empty
                if (false == NavigationTreeNodes.ContainsKey(treeRoot_))
                {
                    NavigationTreeNodes.Add(treeRoot_, null);
                }
                if (false == NavigationTreePages.ContainsKey(treeRoot_))
                {
                    NavigationTreePages.Add(treeRoot_, new Dictionary<string, IDBTreePage>());
                }
                
                // Displays that are not Enabled get no node; the null entry recorded above stays
                // in place.
                if (DevicePropertyState.Enabled != sDeviceCRT_.DeviceInfo.DisplayState)
                {
                    return;
                }
                
                bool hasPath = false;

                // With a driver, the display is shown only if its index appears in the current
                // display mapping: index 2 with mapped indices 1 and 2 has a path, with only 1
                // mapped it has none. A null driver always counts as having a path.
                if (!sDeviceCRT_.NullDriver)
                {

                    SGraphicsAdapter sg = (SGraphicsAdapter)Adapter.SAdapter;
                    MapInfo newDisplayMapping = sg.DisplaysManagerInfo.Mapping.Control.Current;
                    foreach (DisplayIDInfo displayIDInfo in newDisplayMapping.DisplayIDList)
                    {
                        if (displayIDInfo.DisplayIndex.Equals(sDeviceCRT_.DeviceInfo.DisplayIndex))
                        {
                            hasPath = true;
                        }
                    }
                }
                else
                {
                    hasPath = true;
                }

                if (false == hasPath)
                {
                    return;
                }
                 
                // create caste node and display per treeRoot_
                if (treeRoot_.UserType == UserType.Advanced)
                {
                    IDBTreeNodeSub resultingDisplayNode = treeRoot_.Add(DBTreeNodes.SUB_DISPLAY);
                    if (resultingDisplayNode != null)
                    {
                        resultingDisplayNode.Visible = true;
                        nCRT = resultingDisplayNode.Add(DBTreeNodes.SUB_DISPLAY_CRT);
                    }
                }
                else
                {
                    nCRT = treeRoot_.Add(DBTreeNodes.SUB_DISPLAY_CRT);

                }

                // nCRT stays null when the root or the display node returned no node from Add, and
                // then no pages are created.
                if (nCRT != null)
                {
                    nCRT.Visible = true;
                }

                if ((nCRT != null) && (nCRT.Visible))
                {
                    // Each page is added only if CheckPageUsability allows it at this moment.
                    // Pages left out stay null, and UpdateTreeDelegate only toggles pages that
                    // exist, so they appear only when BuildNavigationTree runs again for this
                    // root.
                    if (CheckPageUsability(LEAF_CRT_ATTRIBUTES))
                    {
                        pAttributes = nCRT.Add(LEAF_CRT_ATTRIBUTES, this, attributesControl, ATTRIBUTES_HELP);
                        if (null != pAttributes)
                        {
                            pAttributes.Visible = true;
                            pAttributes.LeafNode.Visible = true;
                            pAttributes.AddKeyWord(VELVIVEX.Localization.Foundation.Private.DeviceCRT.DeviceCRTAttributesKeyWord);
                        }
                    }
                    if (CheckPageUsability(LEAF_CRT_ADJUSTMENTS))
                    {
                        pAdjustement = nCRT.Add(LEAF_CRT_ADJUSTMENTS, this, adjustementsControl, ADJUSTEMENTS_HELP);
                        if (null != pAdjustement)
                        {
                            pAdjustement.Visible = true;
                            pAdjustement.LeafNode.Visible = true;
                            pAdjustement.AddKeyWord(VELVIVEX.Localization.Foundation.Private.DeviceCRT.DeviceCRTAdjustmentKeyWord);
                        }
                    }
                    if (CheckPageUsability(LEAF_CRT_TROUBLESHOOT))
                    {
                        // The troubleshoot page is the only one added without a search keyword.
                        pTroubleShoot = nCRT.Add(LEAF_CRT_TROUBLESHOOT, this, troubleShootControl, TROUBLESHOOT_HELP);
                        if (null != pTroubleShoot)
                        {
                            pTroubleShoot.Visible = true;
                            pTroubleShoot.LeafNode.Visible = true;
                        }
                    }
                    if (CheckPageUsability(LEAF_CRT_COLORCORRECTION))
                    {
                        pColourCorrection = nCRT.Add(LEAF_CRT_COLORCORRECTION, this, colourCorrectionControl, COLOURCORRECTION_HELP);
                        if (null != pColourCorrection)
                        {
                            pColourCorrection.Visible = true;
                            pColourCorrection.LeafNode.Visible = true;
                            pColourCorrection.AddKeyWord(VELVIVEX.Localization.Foundation.Private.DeviceProperty.DeviceColorCorrectionKeyWord);
                        }
                    }
                    if (CheckPageUsability(LEAF_CRT_IMAGESCALING))
                    {
                        pImageScaling = nCRT.Add(LEAF_CRT_IMAGESCALING, this, imageScaleControl, IMAGESCALING_HELP);
                        if (null != pImageScaling)
                        {
                            pImageScaling.Visible = true;
                            pImageScaling.LeafNode.Visible = true;
                            pImageScaling.AddKeyWord(VELVIVEX.Localization.Foundation.Private.DeviceProperty.DeviceImageScalingKeyWord);
                        }
                    }
                    if (CheckPageUsability(LEAF_CRT_CUSTOMRESOLUTIONS))
                    {
                        // Custom resolutions use CustomResControl, the view-model controller,
                        // rather than a DB_DeviceCRTControl.
                        pCustRes = nCRT.Add(LEAF_CRT_CUSTOMRESOLUTIONS, this, CustomResControl, CRT_CUSTOMRESOLUTIONS_HELP);
                        if(null != pCustRes)
                        {
                            pCustRes.Visible = true;
                            pCustRes.LeafNode.Visible = true;
                            pCustRes.AddKeyWord(VELVIVEX.Localization.Foundation.Private.DeviceProperty.DeviceCustomResolutionsKeyWord);
                        }
                    }
                }

                // All six entries are written, nulls included, so UpdateTreeDelegate can index
                // every page id of a root whose node is non-null. An exception before this point
                // leaves the root's earlier record untouched.
                NavigationTreeNodes[treeRoot_] = nCRT;
                NavigationTreePages[treeRoot_][LEAF_CRT_ATTRIBUTES] = pAttributes;
                NavigationTreePages[treeRoot_][LEAF_CRT_TROUBLESHOOT] = pTroubleShoot;
                NavigationTreePages[treeRoot_][LEAF_CRT_COLORCORRECTION] = pColourCorrection;
                NavigationTreePages[treeRoot_][LEAF_CRT_IMAGESCALING] = pImageScaling;
                NavigationTreePages[treeRoot_][LEAF_CRT_ADJUSTMENTS] = pAdjustement;
                NavigationTreePages[treeRoot_][LEAF_CRT_CUSTOMRESOLUTIONS] = pCustRes;
            }
            catch (Exception ex)
            {
                // Build failures are logged and do not propagate to the caller.
                LogMessages.Exception(ex, "Building Tree failed!!");
            }
        }

        /// <summary>
        /// Resets the custom resolutions, then re-creates their page in every root that has a built
        /// CRT node and an existing page to remove.
        /// </summary>
        private void preferencesMenuEvents_FactoryRestored(object sender, MenuEventArgs e)
        {
            try
            {
                
                if (CustomResControl != null)
                {
                    IDBTreePage pCustRes = null;
                    // remove Custom Resolutions page
                    CustomResControl.RestoreFactorySettings();

                    // now delete the nav tree link
                    Dictionary<IDBTreeNodeRoot, IDBTreeNodeSub> tempGuard1 = new Dictionary<IDBTreeNodeRoot, IDBTreeNodeSub>();
                    // BuildNavigationTree writes into NavigationTreeNodes, so the roots are first
                    // copied and the copy is enumerated instead of the live dictionary.
                    foreach (KeyValuePair<IDBTreeNodeRoot, IDBTreeNodeSub> kvp1 in NavigationTreeNodes)
                    {
                        tempGuard1.Add(kvp1.Key, kvp1.Value);
                    }
                    foreach (KeyValuePair<IDBTreeNodeRoot, IDBTreeNodeSub> kvp in tempGuard1)
                    {
                        // Roots whose recorded node is null are skipped, since no page was created
                        // there to delete.
                        if ((null != kvp.Key) && (null != kvp.Value))
                        {
                            // This root has a non-null node, so its page map holds all six keys
                            // and the lookup does not miss.
                            pCustRes =
                                NavigationTreePages[kvp.Key][LEAF_CRT_CUSTOMRESOLUTIONS];
                            if (null != pCustRes)
                            {
                                // After the old page is deleted the whole tree for that root is
                                // built again, which adds the page back only if CheckPageUsability
                                // still allows it.
                                pCustRes.Delete();

                                // reinitialise tree
                                BuildNavigationTree(kvp.Key);
                            }
                        }
                    }
                    
                }

            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }
        /// <summary>
        /// Function is called by DBAspect.DestroyClient() when client side support is required. Main events and controls are de-referenced/de-registered.
        /// </summary>
        /// <remarks>Base method must be overwritten when using client side support.</remarks>
        public override void Destroy_Client()
        {
            try
            {
                // Preview mode is unregistered first; if any step throws, the steps after it are
                // skipped and the exception is only logged.
                IGraphicsAspect iaspect = SAspect.IAspect as IGraphicsAspect;
                iaspect.UnregisterPreviewMode(this);
                if (null != attributesControl)
                {
                    attributesControl.Destroy_Client();
                }
                // Each field is set to null even if it was already null, so the next
                // Initialize_Client always creates new controls.
                attributesControl = null;

                if (null != adjustementsControl)
                {
                    adjustementsControl.Destroy_Client();
                }
                adjustementsControl = null;

                if (null != troubleShootControl)
                {
                    troubleShootControl.Destroy_Client();
                }
                troubleShootControl = null;
                
                if (null != colourCorrectionControl)
                {
                    colourCorrectionControl.Destroy_Client();
                }
                colourCorrectionControl = null;

                if (null != imageScaleControl)
                {
                    imageScaleControl.Destroy_Client();
                }
                imageScaleControl = null;
                if (null != CustomResControl)
                {
                    // The controller is released with Destroy rather than Destroy_Client.
                    CustomResControl.Destroy();
                }
                CustomResControl = null;
                // unhook event
                IPreferencesMenuEvents pm = ServiceLocator.Instance.GetService<IPreferencesMenuEvents>();
                // Removes the handler added in Initialize_Client so a factory restore no longer
                // reaches this instance.
                pm.FactoryRestored -= preferencesMenuEvents_FactoryRestored;
                // Unsubscribes only if subscribed, and clears the flag so a later
                // Initialize_Client subscribes again.
                if (hasRegisteredAspectValueUpdated)
                {
                    this.ValueUpdated -= crtNotifyAspectValueUpdated;
                    hasRegisteredAspectValueUpdated = false;
                }
               
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }


        /// <summary>
        /// Function is called by DBAspect.CleanUp() when client side support is required. ViewModelControllers are destroyed here.
        /// </summary>
        /// <remarks>Base method must be overwritten when using client side support.</remarks>
        public new static void Cleanup_DB()
        {
            // Release hierarchy localized resources => 
            stringHolder = null;

            // Release ViewModelControllers resources => 
            DB_DeviceCRTAdjustmentsControl.Cleanup_Client(); 
            // Static clean-up of each page control type; it acts on the types, not on one
            // instance's controls.
            DB_DeviceCRTAttributesControl.Cleanup_Client(); 
            DB_DeviceCRTTroubleShootControl.Cleanup_Client();
            DB_DeviceCRTColourCorrectionControl.Cleanup_Client();
            DB_DeviceCRTImageScalingControl.Cleanup_Client();
            DB_CRTCustomResViewModelController.Cleanup();
        }

        #endregion Override Methods

        #region Local Methods

        /// <summary>
        /// True only when at least one of the five forced HDTV troubleshoot options is enabled in
        /// the requested settings, the troubleshoot controls are visible, and the
        /// HideHDTVSupportForCRT setting under Dashboard does not read as true. Any exception
        /// yields false.
        /// </summary>
        private bool ShowHDTVSupport(SDeviceCRT s)
        {
            bool showHDTVSupport = false;
            try
            {
                if (null != s)
                {
                   
                    TroubleShoot troubleShoot = s.TroubleShootControls.Control.Requested;

                    showHDTVSupport = 
                       (troubleShoot.Force1080i30TroubleShootEnabled ||
                        troubleShoot.Force720p60TroubleShootEnabled ||
                        troubleShoot.Force720p50TroubleShootEnabled ||
                        troubleShoot.Force1080i25TroubleShootEnabled ||
                        troubleShoot.Force1080p60TroubleShootEnabled ) &&
                        s.TroubleShootControls.VisibleToPRIRETIA;

                    if (showHDTVSupport)
                    {
                        // Example: Force720p60 enabled with visible controls gives true, but a
                        // HideHDTVSupportForCRT setting that reads as true turns it back to false.
                        showHDTVSupport = !VELVIVEX.LOG.Foundation.Services.TRUE(Settings.ReadSetting(DeviceCRTLocation, "HideHDTVSupportForCRT"));
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }

            return showHDTVSupport;
        }


        /// <summary>
        /// Decides whether a page may be shown for the current SAspect. A null driver makes every
        /// known page usable; an unknown page id or an SAspect that is not an SDeviceCRT yields
        /// false.
        /// </summary>
        private bool CheckPageUsability(string pageID)
        {
            bool pageUsability = false;
            SDeviceCRT s = this.SAspect as SDeviceCRT;
            if (s != null)
            {
                if (pageID.Equals(LEAF_CRT_ADJUSTMENTS))
                {
                    // Adjustments need at least one of the position, size or sync control groups
                    // to be visible.
                    pageUsability =
                        s.NullDriver ||
                        s.ScreenPositionControls.VisibleToPRIRETIA ||
                        s.ScreenSizeControls.VisibleToPRIRETIA ||
                        s.SyncControls.VisibleToPRIRETIA;
                }
                else if (pageID.Equals(LEAF_CRT_ATTRIBUTES))
                {
                    pageUsability = true;// at least Format attribute is always possible
                }
                else if (pageID.Equals(LEAF_CRT_COLORCORRECTION))
                {

                    pageUsability =
                        s.NullDriver ||
                        s.ColourCorrection.VisibleToPRIRETIA;
                }
                else if (pageID.Equals(LEAF_CRT_IMAGESCALING))
                {
                    pageUsability =
                        s.NullDriver ||
                        s.GPUScalingEnabled.VisibleToPRIRETIA;
                }
                else if (pageID.Equals(LEAF_CRT_TROUBLESHOOT))
                {
                    // With a driver, troubleshoot depends on ShowHDTVSupport.
                    pageUsability =
                        s.NullDriver ||
                        ShowHDTVSupport(s);
                }
                else if (pageID.Equals(LEAF_CRT_CUSTOMRESOLUTIONS))
                {
                    pageUsability = s.NullDriver || s.CustomResolutionsControls.VisibleToPRIRETIA;
                }


            }

            return pageUsability;
        }


        /// <summary>
        /// The function is called whenever the CCAA Value attribute changes due caste changes or when an external component 
        /// modifies the driver settings. ValueUpdated has been registered for this method in InitializeClient().
        /// </summary>
        /// <param name="sender">The HClientAspect that has changed in value.</param>
        /// <param name="newSCCAA">The new SCCAA value.</param>
        private void DB_DeviceCRT_AspectValueUpdated(INamed sender, SCCAA newSCCAA)
        {
            // A value that is not an SAspect is ignored and the tree is left as it is.
            SAspect sAspect = newSCCAA as SAspect;

            try
            {
                if (sAspect != null)
                {
                    // SAspect is replaced before the tree update, so CheckPageUsability in
                    // UpdateTreeDelegate judges the pages by the new value.
                    SAspect = sAspect;
                    SDeviceCRT d = this.SAspect as SDeviceCRT;
                     bool hasPath = d.NullDriver;

                    // With a driver, the path is recomputed from the current display mapping on
                    // every value change, so pages can be hidden or shown when the display is
                    // unmapped or mapped again. Without a driver a path is assumed.
                    if (!d.NullDriver)
                    {
                    SGraphicsAdapter sg = (SGraphicsAdapter)Adapter.SAdapter;
                    MapInfo newDisplayMapping = sg.DisplaysManagerInfo.Mapping.Control.Current;
                    foreach (DisplayIDInfo displayIDInfo in newDisplayMapping.DisplayIDList)
                    {
                        if (displayIDInfo.DisplayIndex.Equals(d.DeviceInfo.DisplayIndex))
                        {
                            hasPath = true;
                        }
                    }
                    }
                    // Each root is updated through its own transaction. A root whose recorded node
                    // is null gets a full rebuild in UpdateTreeDelegate, which sets values of
                    // NavigationTreeNodes, so a copy is enumerated.
                    foreach (KeyValuePair<IDBTreeNodeRoot, IDBTreeNodeSub> kvp in new Dictionary<IDBTreeNodeRoot, IDBTreeNodeSub>(NavigationTreeNodes))
                    {
                        if (null != kvp.Key)
                        {
                            TransactionUpdater transUpdater = UpdateTreeDelegate;
                            // Arguments go in the order root, recorded node, path token, CRT
                            // aspect; UpdateTreeDelegate reads them by these positions.
                            object transState = hasPath ? new object() : null;
                            kvp.Key.UpdateTransaction(this, transUpdater, new object[] { kvp.Key, kvp.Value, transState, d });
                        }
                    }
                    
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex, "aspect value update failed!");
            }

        }

        /// <summary>
        /// Runs inside a root's update transaction with the arguments built in
        /// DB_DeviceCRT_AspectValueUpdated. A null recorded node means no CRT node exists for this
        /// root, so the tree is built from scratch; otherwise the existing pages are only shown or
        /// hidden.
        /// </summary>
        private void UpdateTreeDelegate(object[] args)
        {
            if ((null == args) || (4 != args.Length) || (null == args[0])
                || (!(args[0] is IDBTreeNodeRoot)) || ((null != args[1]) && (!(args[1] is IDBTreeNodeSub)))
                || ((null == args[3]) && (!(args[3] is SDeviceCRT))))
            {
                LogMessages.ReportNullArgumentAndThrowException("args");
            }

            IDBTreeNodeRoot rootNode = args[0] as IDBTreeNodeRoot;
            IDBTreeNodeSub subNode = args[1] as IDBTreeNodeSub;
            bool hasPath = !(null == args[2]);// hasPath is really if an Adapter is associated with this Display. But can't pass a bool so passing an object. 
            SDeviceCRT sDeviceCrt = args[3] as SDeviceCRT;

            // The rebuild applies the full rules of BuildNavigationTree, including the display
            // state and path checks.
            if (null == subNode)
            {
                BuildNavigationTree(rootNode);
                return;
            }

            // These lookups rely on BuildNavigationTree having written all six keys for any root
            // whose node is non-null.
            IDBTreePage pAttributes = NavigationTreePages[rootNode][LEAF_CRT_ATTRIBUTES];
            IDBTreePage pTroubleShoot = NavigationTreePages[rootNode][LEAF_CRT_TROUBLESHOOT];
            IDBTreePage pColourCorrection = NavigationTreePages[rootNode][LEAF_CRT_COLORCORRECTION];
            IDBTreePage pImageScaling = NavigationTreePages[rootNode][LEAF_CRT_IMAGESCALING];
            IDBTreePage pAdjustement = NavigationTreePages[rootNode][LEAF_CRT_ADJUSTMENTS];
            IDBTreePage pCustRes = NavigationTreePages[rootNode][LEAF_CRT_CUSTOMRESOLUTIONS];

            if (subNode != null)
            {
                // A display counts as detected with a null driver or when its state is Enabled.
                bool isDetected = sDeviceCrt.NullDriver || (DevicePropertyState.Enabled == sDeviceCrt.DeviceInfo.DisplayState);
                if (pAttributes != null) 
                {
                    // Example: an unmapped display (hasPath false) hides every existing page; once
                    // mapped again and enabled, each page returns if CheckPageUsability still
                    // allows it.
                    pAttributes.Visible = (hasPath && isDetected  && CheckPageUsability(LEAF_CRT_ATTRIBUTES));
                }
                if (pTroubleShoot != null)
                {
                    pTroubleShoot.Visible = (hasPath && isDetected && CheckPageUsability(LEAF_CRT_TROUBLESHOOT));
                }
                if (pColourCorrection != null)
                {
                    pColourCorrection.Visible = (hasPath && isDetected && CheckPageUsability(LEAF_CRT_COLORCORRECTION));
                }
                if (pImageScaling != null)
                {
                    pImageScaling.Visible = (hasPath && isDetected && CheckPageUsability(LEAF_CRT_IMAGESCALING));
                }
                if (pAdjustement != null)
                {
                    pAdjustement.Visible = (hasPath && isDetected && CheckPageUsability(LEAF_CRT_ADJUSTMENTS));
                }
                if (pCustRes != null)
                {
                    pCustRes.Visible = (hasPath && isDetected && CheckPageUsability(LEAF_CRT_CUSTOMRESOLUTIONS));
                }

            }
        }
        #endregion Local Methods

        #region Nested Types

        #region StringHolder

        /// <summary>
        /// Holds all localizable strings used.
        /// </summary>
        internal class StringHolder : IDisposable
        {
            /// <summary>
            /// Indicate the call status of the Dispose method.
            /// When true, the Dispose method as been called.
            /// </summary>
            private bool disposed = false;

            /// <summary>
            /// Destructor.
            /// </summary>
            ~StringHolder()
            {
                // The finalizer calls Dispose, which only sets the flag.
                this.Dispose();
            }

            /// <summary>
            /// Release holder's resources.
            /// </summary>
            public void Dispose()
            {
                // Calls after the first find the flag set and do nothing.
                if (!disposed)
                {
                    disposed = true;
                }
            }
        }

        #endregion StringHolder
        #endregion Nested Types

        #region Static Variables

        /// <summary>
        /// Shared by all instances; created on the first read of stringHolder.
        /// </summary>
        private static Dashboard.StringHolder _stringHolder = null;

        internal static Dashboard.StringHolder stringHolder
        {
            get
            {
                // Lazy creation on first access, so a read after Cleanup_DB yields a new holder.
                if (_stringHolder == null)
                {
                    _stringHolder = new Dashboard.StringHolder();
                }
                if (_stringHolder == null)
                {
                    LogMessages.ReportNullObjectAndThrowException("_stringHolder");
                }

                return _stringHolder;
            }
            set
            {
                // Assigning null disposes the current holder first, which is how Cleanup_DB
                // releases it; assigning a new holder replaces the old one without disposing it.
                if (value == null && _stringHolder != null)
                {
                    _stringHolder.Dispose();
                }
                _stringHolder = value;
            }
        }

        #endregion Static Variables
    }
    #endregion DB_DeviceCRT
}
