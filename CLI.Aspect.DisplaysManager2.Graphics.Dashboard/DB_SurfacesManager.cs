/*
 * Adds a dashboard aspect that puts a display drag-and-drop page and a mode page under each
 * navigation tree root it is given, and keeps their visibility in step with adapter and caste
 * updates. Check validates the adapter, caches the caste interfaces in static fields, computes the
 * MGPUSLS and LANLETRA display flags once, and adds a new instance when the adapter has an aspect
 * list; the constructor builds the shared hotkey localisation keys. Initialize_Client registers
 * those keys, may hook the keep-or-revert question, subscribes to adapter updates and creates the
 * two page controllers that BuildNavigationTree attaches to the leaves. Both update handlers queue
 * a transaction on each stored root that either rebuilds its tree or hides and reshows its stored
 * pages. Destroy_Client, Cleanup_Client and Cleanup undo the subscriptions and reset the static
 * state.
 */
using System;
using System.Collections.Generic;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    /// <summary>
    /// Every static field here is shared by all instances. When Check runs for another adapter, it
    /// overwrites the caste references that an earlier call cached, and every instance then reads
    /// the newer ones.
    /// </summary>
    public sealed class DB_SurfacesManager : VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.DB_GraphicAspects
    {
        /// <summary>
        /// Passed as the single argument to both page controller constructors in
        /// CreateDMController.
        /// </summary>
        private const string MAIN_FORM = "Main Form";
        /// <summary>
        /// Backing field for stringHolder1. It stays null until the getter is first read.
        /// </summary>
        private static VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.StringHolder1 _stringHolder1;
        /// <summary>
        /// Reading creates the holder on first use, so the getter never returns null. Assigning
        /// null disposes the current holder before the field is cleared, which is how
        /// Cleanup_Client releases it. Assigning a non-null value only replaces the reference.
        /// </summary>
        internal static VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.StringHolder1 stringHolder1
        {
            get
            {
                if (_stringHolder1 == null)
                {
                    _stringHolder1 = new VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.StringHolder1();
                }
                return _stringHolder1;
            }
            set
            {
                if ((value == null) && (_stringHolder1 != null))
                {
                    _stringHolder1.Dispose();
                }
                _stringHolder1 = value;
            }
        }
        /// <summary>
        /// LEAF_DANDD, LEAF_DANDD_MGPUSLS and LEAF_DANDD_MMSLS are leaf ids for the drag-and-drop
        /// page, and BuildNavigationTree picks one of them. It stores the page only under
        /// LEAF_DANDD_MGPUSLS or LEAF_DANDD, chosen by MGPUSLSSupported, and both update handlers
        /// read it back with the same choice. The two must agree, or the indexer lookup fails.
        /// </summary>
        private const string LEAF_DANDD = "Leaf_Displays_DnD";
        private const string LEAF_DANDD_MGPUSLS = "Leaf_Displays_DnDMGPUSLS";
        private const string LEAF_DANDD_MMSLS = "Leaf_Displays_DnD_MMSLS";
        /// <summary>
        /// Key of the mode page in each root's page map. The mode page is stored under this key for
        /// every user type.
        /// </summary>
        private const string LEAF_MODE = "Leaf_Mode";
        /// <summary>
        /// Help file name passed to Add together with the drag-and-drop leaf.
        /// ADV_MODE_HELP_FILE_NAME plays the same role for the mode leaf.
        /// </summary>
        private const string ADV_HELP_FILE_NAME = "cot1281982516045";
        

        
        /// <summary>
        /// Set once the first Initialize_Client has registered the hotkey localisations. Later
        /// instances therefore skip both the registration and the revert hook until Cleanup_Client
        /// clears it.
        /// </summary>
        private static bool localised = false;
        /// <summary>
        /// Created by CreateDMController and passed to Add in BuildNavigationTree. The tree
        /// receives whatever the field holds, which is null before Initialize_Client has run.
        /// </summary>
        private DB_SurfacesManagerAdvControl DBSurfaceManagerAdvController = null;
        private DB_ModeControl DBModeController = null;
        /// <summary>
        /// Built once in the constructor, so BuildNavigationTree and Destroy_Client add and remove
        /// the same delegate value on GraphicsCasteValueUpdated.
        /// </summary>
        private VELVIVEX.CLI.Caste.Graphics.Shared.NotifyGraphicsCaste dmNotifyGraphicsCasteValueUpdated = null;

        private const string ADV_MODE_HELP_FILE_NAME = "cot1281982179897";

        /// <summary>
        /// Timer argument given to the keep-or-revert message box in AskKeep.
        /// </summary>
        private const int REVERT_TIMER_SECONDS = 15;

        /// <summary>
        /// Button ids of the keep-or-revert box. AskKeep counts only a ShowDialog result equal to
        /// KEEP_BUTTON_ID as keep, so RESTORE_BUTTON_ID or any other result leads to a restore.
        /// </summary>
        private const long KEEP_BUTTON_ID = 6;
        private const long RESTORE_BUTTON_ID = 7;


        /// <summary>
        /// Kept in a field so Destroy_Client can remove the same handler that Initialize_Client
        /// added to ValueUpdated.
        /// </summary>
        private VELVIVEX.CLI.Foundation.NotifyCCAA AdapterValueUpdatedHandler_ = null;
        /// <summary>
        /// Newest adapter state accepted by AdapterValueUpdatedHandlerWorker. It starts null, and
        /// any update for which IsNewerThan is false is dropped.
        /// </summary>
        private VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter LatestSGA_ = null;
        /// <summary>
        /// Set by Check. DmContext__OnAfterComponentUpdated calls IsRestoreAvailable, Keep and
        /// Restore on it, and while it is null no keep-or-revert question is asked.
        /// </summary>
        private static VELVIVEX.CLI.Caste.Graphics.Shared.IGraphicsCaste IGraphicsCaste = null;
        /// <summary>
        /// Set by Check. It is used to subscribe the caste update handler, to fetch the adapter
        /// list in AdapterValueUpdatedHandlerWorker and to build the context in IsSLS30.
        /// </summary>
        private static VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.IDBGraphicsCaste IDBGraphicsCaste_ = null;
        /// <summary>
        /// Set by Check and replaced by each newer caste that HandleGraphicsCasteValueUpdated
        /// accepts. It is the baseline for that handler's IsNewerThan test.
        /// </summary>
        private static VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste SGraphicsCaste_ = null;
        /// <summary>
        /// The fourteen hotkey keys are built lazily by the constructor, registered with the form
        /// in Initialize_Client and set back to null by Cleanup.
        /// </summary>
        private static VELVIVEX.LOG.Foundation.ILocalisationKey DM_Hotkey_Rotate0_Key = null;
        private static VELVIVEX.LOG.Foundation.ILocalisationKey DM_Hotkey_Rotate90_Key = null;
        private static VELVIVEX.LOG.Foundation.ILocalisationKey DM_Hotkey_Rotate180_Key = null;
        private static VELVIVEX.LOG.Foundation.ILocalisationKey DM_Hotkey_Rotate270_Key = null;
        private static VELVIVEX.LOG.Foundation.ILocalisationKey DM_Hotkey_ToggleRotation0_180_Key = null;
        private static VELVIVEX.LOG.Foundation.ILocalisationKey DM_Hotkey_SwapDisplayMapping_Key = null;
        private static VELVIVEX.LOG.Foundation.ILocalisationKey DM_Hotkey_SwitchAmongstDisplay_Key = null;
        private static VELVIVEX.LOG.Foundation.ILocalisationKey DM_Hotkey_DisableAllNonPrimary_Key = null;
        private static VELVIVEX.LOG.Foundation.ILocalisationKey DM_Hotkey_EnableClone_Key = null;
        private static VELVIVEX.LOG.Foundation.ILocalisationKey DM_Hotkey_EnableExtended_Key = null;
        private static VELVIVEX.LOG.Foundation.ILocalisationKey DM_Hotkey_SwitchAmongstPanelScalingModes_Key = null;
        private static VELVIVEX.LOG.Foundation.ILocalisationKey DM_Hotkey_TogglePossibleModes_Key = null;
        private static VELVIVEX.LOG.Foundation.ILocalisationKey DM_Hotkey_PC_Standard_black_white_Key = null;
        private static VELVIVEX.LOG.Foundation.ILocalisationKey DM_Hotkey_Microsoft_MCE_black_white_Key = null;
        /// <summary>
        /// While non-null, this delegate is the one added to the form's
        /// RevertAfterComponentUpdated. DM_RevertInitialize therefore returns early rather than
        /// subscribe twice.
        /// </summary>
        private static VELVIVEX.CLI.Component.Dashboard.Shared.RequestRevertDialog RequestRevertDialog = null;
        /// <summary>
        /// Maps each root passed to BuildNavigationTree to the sub node holding its leaves. The
        /// value is null when no node was made, and the update handlers read a null value as a
        /// request to build that root's tree again.
        /// </summary>
        private System.Collections.Generic.Dictionary<VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreeNodeRoot, VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreeNodeSub> NavigationTreeNodes = new System.Collections.Generic.Dictionary<VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreeNodeRoot, VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreeNodeSub>();
        /// <summary>
        /// For each root, maps a leaf key to its stored page, which may be null.
        /// BuildNavigationTree writes both the drag-and-drop key and LEAF_MODE whenever
        /// DisplaysManagerInfo is present.
        /// </summary>
        private System.Collections.Generic.Dictionary<VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreeNodeRoot, System.Collections.Generic.Dictionary<string, VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreePage>> NavigationTreePages = new System.Collections.Generic.Dictionary<VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreeNodeRoot, System.Collections.Generic.Dictionary<string, VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreePage>>();
        /// <summary>
        /// OR of IsMGPUDisplaySupported over the adapters that Check scans. For example, adapters
        /// reporting false then true give true. MGPUSLSSupport_Initialized stops later Check calls
        /// from scanning again until Cleanup resets both flags.
        /// </summary>
        private static bool MGPUSLSSupported = false;
        private static bool MGPUSLSSupport_Initialized = false;
        /// <summary>
        /// True when an active graphics adapter has an available display whose IsLANLETRADisplay
        /// and DisplayStatus are both true. It is set by Check's first scan and recomputed by
        /// UpdateLANLETRADisplaysAvailability.
        /// </summary>
        private static bool isLANLETRADisplayAvailable = false;
        /// <summary>
        /// Cached result of IsSLS30. It is null until first computed.
        /// </summary>
        private static bool? sls30 = null;

        /// <summary>
        /// The base receives the surfaces manager name, the adapter and the caste name. Each static
        /// hotkey key is built only while it is null, so only the first instance after start-up or
        /// after Cleanup builds them. Every key path has three parts: caste name, displays manager
        /// name and the hotkey's own name.
        /// </summary>
        internal  DB_SurfacesManager(VELVIVEX.CLI.Foundation.HAdapter adapter) : base(VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste.SurfacesManager_Name, adapter, VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste.CasteName)
        {
            string casteName = VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste.CasteName;
            string displaysManager = VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste.DisplaysManager_Name;
            if (DM_Hotkey_Rotate0_Key == null)
            {
                DM_Hotkey_Rotate0_Key = VELVIVEX.LOG.Foundation.Private.Localisations.NewILocalisationKey(new string[] { VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste.CasteName, VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste.DisplaysManager_Name, VELVIVEX.CLI.Aspect.HotkeysHandling.Graphics.Shared.SHotkeysHandling.DM_Hotkey_Rotate0 });
            }
            if (DM_Hotkey_Rotate90_Key == null)
            {
                DM_Hotkey_Rotate90_Key = VELVIVEX.LOG.Foundation.Private.Localisations.NewILocalisationKey(new string[] { VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste.CasteName, VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste.DisplaysManager_Name, VELVIVEX.CLI.Aspect.HotkeysHandling.Graphics.Shared.SHotkeysHandling.DM_Hotkey_Rotate90 });
            }
            if (DM_Hotkey_Rotate180_Key == null)
            {
                DM_Hotkey_Rotate180_Key = VELVIVEX.LOG.Foundation.Private.Localisations.NewILocalisationKey(new string[] { VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste.CasteName, VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste.DisplaysManager_Name, VELVIVEX.CLI.Aspect.HotkeysHandling.Graphics.Shared.SHotkeysHandling.DM_Hotkey_Rotate180 });
            }
            if (DM_Hotkey_Rotate270_Key == null)
            {
                DM_Hotkey_Rotate270_Key = VELVIVEX.LOG.Foundation.Private.Localisations.NewILocalisationKey(new string[] { VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste.CasteName, VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste.DisplaysManager_Name, VELVIVEX.CLI.Aspect.HotkeysHandling.Graphics.Shared.SHotkeysHandling.DM_Hotkey_Rotate270 });
            }
            if (DM_Hotkey_ToggleRotation0_180_Key == null)
            {
                DM_Hotkey_ToggleRotation0_180_Key = VELVIVEX.LOG.Foundation.Private.Localisations.NewILocalisationKey(new string[] { VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste.CasteName, VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste.DisplaysManager_Name, VELVIVEX.CLI.Aspect.HotkeysHandling.Graphics.Shared.SHotkeysHandling.DM_Hotkey_ToggleRotation0_180 });
            }
            if (DM_Hotkey_SwapDisplayMapping_Key == null)
            {
                DM_Hotkey_SwapDisplayMapping_Key = VELVIVEX.LOG.Foundation.Private.Localisations.NewILocalisationKey(new string[] { VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste.CasteName, VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste.DisplaysManager_Name, VELVIVEX.CLI.Aspect.HotkeysHandling.Graphics.Shared.SHotkeysHandling.DM_Hotkey_SwapDisplayMapping });
            }
            if (DM_Hotkey_SwitchAmongstDisplay_Key == null)
            {
                DM_Hotkey_SwitchAmongstDisplay_Key = VELVIVEX.LOG.Foundation.Private.Localisations.NewILocalisationKey(new string[] { VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste.CasteName, VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste.DisplaysManager_Name, VELVIVEX.CLI.Aspect.HotkeysHandling.Graphics.Shared.SHotkeysHandling.DM_Hotkey_SwitchAmongstDisplay });
            }
            if (DM_Hotkey_DisableAllNonPrimary_Key == null)
            {
                DM_Hotkey_DisableAllNonPrimary_Key = VELVIVEX.LOG.Foundation.Private.Localisations.NewILocalisationKey(new string[] { VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste.CasteName, VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste.DisplaysManager_Name, VELVIVEX.CLI.Aspect.HotkeysHandling.Graphics.Shared.SHotkeysHandling.DM_Hotkey_DisableAllNonPrimary });
            }
            if (DM_Hotkey_EnableClone_Key == null)
            {
                DM_Hotkey_EnableClone_Key = VELVIVEX.LOG.Foundation.Private.Localisations.NewILocalisationKey(new string[] { VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste.CasteName, VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste.DisplaysManager_Name, VELVIVEX.CLI.Aspect.HotkeysHandling.Graphics.Shared.SHotkeysHandling.DM_Hotkey_EnableClone });
            }
            if (DM_Hotkey_EnableExtended_Key == null)
            {
                DM_Hotkey_EnableExtended_Key = VELVIVEX.LOG.Foundation.Private.Localisations.NewILocalisationKey(new string[] { VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste.CasteName, VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste.DisplaysManager_Name, VELVIVEX.CLI.Aspect.HotkeysHandling.Graphics.Shared.SHotkeysHandling.DM_Hotkey_EnableExtended });
            }
            if (DM_Hotkey_SwitchAmongstPanelScalingModes_Key == null)
            {
                DM_Hotkey_SwitchAmongstPanelScalingModes_Key = VELVIVEX.LOG.Foundation.Private.Localisations.NewILocalisationKey(new string[] { VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste.CasteName, VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste.DisplaysManager_Name, VELVIVEX.CLI.Aspect.HotkeysHandling.Graphics.Shared.SHotkeysHandling.DM_Hotkey_SwitchAmongstPanelScalingModes });
            }
            if (DM_Hotkey_TogglePossibleModes_Key == null)
            {
                DM_Hotkey_TogglePossibleModes_Key = VELVIVEX.LOG.Foundation.Private.Localisations.NewILocalisationKey(new string[] { VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste.CasteName, VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste.DisplaysManager_Name, VELVIVEX.CLI.Aspect.HotkeysHandling.Graphics.Shared.SHotkeysHandling.DM_Hotkey_TogglePossibleModes });
            }
            if (DM_Hotkey_PC_Standard_black_white_Key == null)
            {
                DM_Hotkey_PC_Standard_black_white_Key = VELVIVEX.LOG.Foundation.Private.Localisations.NewILocalisationKey(new string[] { VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste.CasteName, VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste.DisplaysManager_Name, VELVIVEX.CLI.Aspect.HotkeysHandling.Graphics.Shared.SHotkeysHandling.DM_Hotkey_PC_Standard_black_white });
            }
            if (DM_Hotkey_Microsoft_MCE_black_white_Key == null)
            {
                DM_Hotkey_Microsoft_MCE_black_white_Key = VELVIVEX.LOG.Foundation.Private.Localisations.NewILocalisationKey(new string[] { VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste.CasteName, VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste.DisplaysManager_Name, VELVIVEX.CLI.Aspect.HotkeysHandling.Graphics.Shared.SHotkeysHandling.DM_Hotkey_Microsoft_MCE_black_white });
            }
            // Only created here. The delegate is subscribed in BuildNavigationTree, and only on
            // OnlyXGP platforms.
            this.dmNotifyGraphicsCasteValueUpdated = new VELVIVEX.CLI.Caste.Graphics.Shared.NotifyGraphicsCaste(HandleGraphicsCasteValueUpdated);
            
        }
        
        /// <summary>
        /// Runs on a graphics caste update. It acts only when newSCaste is newer than the cached
        /// SGraphicsCaste_, which it then replaces. For each stored root it queues a transaction
        /// that rebuilds the tree or recomputes page visibility from the new adapter list. Any
        /// exception, including those from the null reports, is logged here and not passed on.
        /// </summary>
        private void HandleGraphicsCasteValueUpdated(VELVIVEX.CLI.Foundation.SCaste newSCaste, VELVIVEX.CLI.Foundation.SAdapter[] newSAdapters)
        {
            try
            {
                if (newSCaste == null)
                {
                    VELVIVEX.LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("newSCaste");
                }
                if (newSAdapters == null)
                {
                    VELVIVEX.LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("newSAdapters");
                }
                // An update that is not newer than the cached caste is ignored completely. The
                // cast stores null if the new caste is not an SGraphicsCaste.
                if (newSCaste.IsNewerThan(SGraphicsCaste_))
                {
                    SGraphicsCaste_ = newSCaste as VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste;
                    // A copy is enumerated, as BuildNavigationTree sets values of NavigationTreeNodes.
                    foreach (System.Collections.Generic.KeyValuePair<VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreeNodeRoot,VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreeNodeSub> kvp in new System.Collections.Generic.Dictionary<VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreeNodeRoot, VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreeNodeSub>(NavigationTreeNodes))
                    {
                        if (kvp.Key != null)
                        {
                            // The updater captures kvp and newSAdapters. It is handed to the
                            // root's UpdateTransaction together with this aspect and a null
                            // argument array.
                            VELVIVEX.CLI.Component.Dashboard.Shared.TransactionUpdater updater = delegate(object[] unused)
                            {
                                // A null sub node means BuildNavigationTree made no node for this
                                // root, so the whole tree for the root is built again.
                                if (kvp.Value == null)
                                {
                                    this.BuildNavigationTree(kvp.Key);
                                }
                                else
                                {
                                    VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreePage leafDandD = null;
                                    // These lookups use the same key choice that
                                    // BuildNavigationTree used when storing. A non-null node is
                                    // only stored with DisplaysManagerInfo present, and in that
                                    // case both page entries are written, so the keys exist.
                                    if(MGPUSLSSupported)
                                    {
                                        leafDandD = NavigationTreePages[kvp.Key][LEAF_DANDD_MGPUSLS];
                                    }
                                    else
                                    {
                                        leafDandD = NavigationTreePages[kvp.Key][LEAF_DANDD];
                                    }
                                    VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreePage leafMode = NavigationTreePages[kvp.Key][LEAF_MODE];
                                    // Both pages are hidden first. If no active adapter that is
                                    // visible to PRIRETIA is found below, they stay hidden.
                                    if (leafDandD != null)
                                    {
                                        leafDandD.Visible = false;
                                        leafDandD.LeafNode.Visible = false;
                                    }
                                    if (leafMode != null)
                                    {
                                        leafMode.Visible = false;
                                        leafMode.LeafNode.Visible = false;
                                    }

                                    // The availability flag is recomputed from the new adapter
                                    // list before the loop reads it.
                                    UpdateLANLETRADisplaysAvailability(newSAdapters);
                                    // The first active adapter whose UsabilityDisplaysManager is
                                    // visible to PRIRETIA decides the outcome, and the updater
                                    // returns at once. Both pages are then shown exactly when
                                    // isLANLETRADisplayAvailable is true. For example, with
                                    // adapters [inactive, active and visible], the first is
                                    // skipped and the second shows the pages.
                                    for (int adapterIndex = 0; adapterIndex < newSAdapters.Length; adapterIndex++)
                                    {
                                        VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter sga = newSAdapters[adapterIndex] as VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter;
                                        if (sga != null && sga.Active)
                                        {
                                            if (sga.UsabilityDisplaysManager.VisibleToPRIRETIA)
                                            {
                                                if (leafDandD != null)
                                                {
                                                    leafDandD.LeafNode.Visible = isLANLETRADisplayAvailable;
                                                    leafDandD.Visible = isLANLETRADisplayAvailable;
                                                    leafDandD.AddKeyWord(VELVIVEX.Localization.Foundation.Private.DisplaysManager.DisplaysManagerDandDKeyWord);
                                                }

                                                if (leafMode != null)
                                                {
                                                    leafMode.LeafNode.Visible = isLANLETRADisplayAvailable;
                                                    leafMode.Visible = isLANLETRADisplayAvailable;
                                                    leafMode.AddKeyWord(VELVIVEX.Localization.Foundation.Private.DisplaysManager.DisplaysManagerDesktopPropertiesModeKeyWord);
                                                }

                                                return;
                                            }
                                        }
                                    }
                                }
                            };

                            // The updater is queued on the root. A root whose tree had no node is
                            // rebuilt inside this transaction.
                            kvp.Key.UpdateTransaction(this, updater, null);
                        }
                    }                    
                }
            }
            catch (System.Exception e)
            {
                VELVIVEX.LOG.Foundation.LogMessages.Exception(e);
            }
        }
        
        
        /// <summary>
        /// Recomputes isLANLETRADisplayAvailable from sAdapters. The flag is reset to false first,
        /// so a null list or a list with no match leaves it false. The scan stops at the first
        /// active adapter with an available display whose IsLANLETRADisplay and DisplayStatus are
        /// true. A non-graphics adapter is reported as an error.
        /// </summary>
        private void UpdateLANLETRADisplaysAvailability(VELVIVEX.CLI.Foundation.SAdapter[] sAdapters)
        {
            isLANLETRADisplayAvailable = false;
            if (sAdapters == null)
            {
                VELVIVEX.LOG.Foundation.LogMessages.ReportNullObjectAndThrowException("sAdapters");
            }

            foreach (VELVIVEX.CLI.Foundation.SAdapter sa in sAdapters)
            {
                VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter sGA = sa as VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter;
                if (sGA == null)
                {
                    VELVIVEX.LOG.Foundation.LogMessages.ReportErrorAndThrowException("sGA");
                }

                foreach (VELVIVEX.CLI.Caste.Graphics.Shared.DisplayInfo displayInfo in sGA.DisplaysManagerInfo.GetAvailableDisplays())
                {
                    // sGA.Active is tested for every display, so no display of an inactive adapter
                    // counts. For example, an inactive adapter with a qualifying display leaves
                    // the flag false.
                    if (displayInfo.IsLANLETRADisplay && displayInfo.DisplayStatus && sGA.Active)
                    {
                        isLANLETRADisplayAvailable = true;
                        break;
                    }
                }

                if (isLANLETRADisplayAvailable)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Static entry point for each adapter. It caches the caste interfaces, runs the one-time
        /// MGPUSLS scan and then adds a new instance, so the constructor and later methods find the
        /// statics already set. Any failure inside is logged as "Constructor failed: " followed by
        /// the original message.
        /// </summary>
        public static void Check(VELVIVEX.CLI.Foundation.HAdapter adapter)
        {
            try
            {
                // Besides the check below, this also sets the baseline that later caste updates
                // must be newer than.
                SGraphicsCaste_ = adapter.Caste.SCaste as VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste;
                if (SGraphicsCaste_ == null)
                {
                    VELVIVEX.LOG.Foundation.LogMessages.ReportNullObjectAndThrowException("sGraphicsCaste");
                }

                // These lookups must each succeed before the aspect is added to the adapter.
                VELVIVEX.CLI.Foundation.IComponent iComponent = SGraphicsCaste_.IComponent;
                if (iComponent == null)
                {
                    VELVIVEX.LOG.Foundation.LogMessages.ReportNullObjectAndThrowException("iComponent");
                }

                VELVIVEX.CLI.Caste.Graphics.Shared.IGraphicsAdapter iGraphicsAdapter = adapter.SAdapter.IAdapter as VELVIVEX.CLI.Caste.Graphics.Shared.IGraphicsAdapter;
                if (iGraphicsAdapter == null)
                {
                    VELVIVEX.LOG.Foundation.LogMessages.ReportNullObjectAndThrowException("iGraphicsAdapter");
                }
                VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter sga = adapter.SAdapter as VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter;
                if (sga == null)
                {
                    VELVIVEX.LOG.Foundation.LogMessages.ReportNullObjectAndThrowException("sga");
                }

                // Cached before the instance is created, because BuildNavigationTree and IsSLS30
                // read it.
                IDBGraphicsCaste_ = adapter.Caste as VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.IDBGraphicsCaste;

                VELVIVEX.CLI.Foundation.ICaste ICaste = adapter.Caste.SCaste.ICaste;
                if (ICaste == null)
                {
                    VELVIVEX.LOG.Foundation.LogMessages.ReportNullObjectAndThrowException("iCaste");
                }
                // (the caste the keep-or-revert question keeps or restores)
                IGraphicsCaste = ICaste as VELVIVEX.CLI.Caste.Graphics.Shared.IGraphicsCaste;

                // A caste with zero adapters is reported as an error. The count is not used
                // otherwise.
                var count = ICaste.GetNumberOfAdapters();
                if (count == 0)
                {
                    VELVIVEX.LOG.Foundation.LogMessages.ReportErrorAndThrowException("Number of adapters is 0");
                }
                VELVIVEX.CLI.Foundation.SAdapter[] sAs = ICaste.GetSAdapters();
                if (sAs == null)
                {
                    VELVIVEX.LOG.Foundation.LogMessages.ReportNullObjectAndThrowException("sAdapters");
                }

                // This scan runs only until MGPUSLSSupport_Initialized is set, which happens on
                // the first adapter processed. Later Check calls skip it until Cleanup clears the
                // flag.
                if (!MGPUSLSSupport_Initialized)
                {
                    foreach (VELVIVEX.CLI.Foundation.SAdapter sa in sAs)
                    {
                        VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter sGA = sa as VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter;
                        if (sGA == null)
                        {
                            VELVIVEX.LOG.Foundation.LogMessages.ReportErrorAndThrowException("sGA");
                        }
                        // The OR accumulates over the adapters scanned so far. The initialised
                        // flag is set inside the loop, so an adapter that fails the cast later in
                        // the list does not cause the scan to run again.
                        MGPUSLSSupported |= sGA.IsMGPUDisplaySupported;
                        MGPUSLSSupport_Initialized = true;    
                        
                        foreach (VELVIVEX.CLI.Caste.Graphics.Shared.DisplayInfo displayInfo in sGA.DisplaysManagerInfo.GetAvailableDisplays())
                        {
                            if (displayInfo.IsLANLETRADisplay && displayInfo.DisplayStatus && sGA.Active)
                            {
                                isLANLETRADisplayAvailable = true;
                                break;
                            }
                        }

                        // The loop stops early only when both flags are true. For example, if
                        // adapter 1 is MGPUSLS-capable and adapter 2 has a qualifying display, the
                        // scan ends after adapter 2; otherwise every adapter is scanned.
                        if(MGPUSLSSupported && isLANLETRADisplayAvailable)
                        {
                            break;
                        }
                    }
                }
                

                // The instance is created and added only when the adapter has an aspect list, and
                // its SAspect is cleared before it is added.
                if (adapter.AspectList != null)
                {
                    DB_SurfacesManager dma = new DB_SurfacesManager(adapter);
                    dma.SAspect = null;
                    adapter.AspectList.Add(dma);
                }

                IDBGraphicsCaste_ = adapter.Caste as VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.IDBGraphicsCaste;
            }
            catch (System.Exception e)
            {
                // The original exception is replaced by a reported error carrying only its
                // message.
                VELVIVEX.LOG.Foundation.LogMessages.ReportErrorAndThrowException("Constructor failed: " + e.Message);
            }
        }

        /// <summary>
        /// This level has nothing to release. Client-side teardown is done in Destroy_Client.
        /// </summary>
        public override void Destroy()
        {
        }

        /// <summary>
        /// The hotkey keys and the MGPU flags are reset, so the next constructor and Check compute
        /// them again. localised, isLANLETRADisplayAvailable and sls30 are left as they are.
        /// </summary>
        public static void Cleanup()
        {
            DM_Hotkey_Rotate0_Key = null;
            DM_Hotkey_Rotate90_Key = null;
            DM_Hotkey_Rotate180_Key = null;
            DM_Hotkey_Rotate270_Key = null;
            DM_Hotkey_ToggleRotation0_180_Key = null;
            DM_Hotkey_SwapDisplayMapping_Key = null;
            DM_Hotkey_SwitchAmongstDisplay_Key = null;
            DM_Hotkey_DisableAllNonPrimary_Key = null;
            DM_Hotkey_EnableClone_Key = null;
            DM_Hotkey_EnableExtended_Key = null;
            DM_Hotkey_SwitchAmongstPanelScalingModes_Key = null;
            DM_Hotkey_TogglePossibleModes_Key = null;
            DM_Hotkey_PC_Standard_black_white_Key = null;
            DM_Hotkey_Microsoft_MCE_black_white_Key = null;
            DB_SurfacesManager.MGPUSLSSupported = false;
            DB_SurfacesManager.MGPUSLSSupport_Initialized = false;
        }

        /// <summary>
        /// The first call after start-up or after Cleanup_Client registers all fourteen hotkey
        /// localisations, using keys the constructor must already have built. Every call subscribes
        /// to the adapter's ValueUpdated and creates the page controllers, which must exist before
        /// BuildNavigationTree passes them to Add.
        /// </summary>
        public override void Initialize_Client()
        {
            if (!localised)
            {
                VELVIVEX.CLI.Component.Dashboard.Shared.IDBForm form = VELVIVEX.CLI.Component.Dashboard.Shared.DBUI.IDBForm;
                form.AddLocalisation(DM_Hotkey_Rotate0_Key, VELVIVEX.Localization.Foundation.Private.DashboardShared.lblHotkey_Rotate0);
                form.AddLocalisation(DM_Hotkey_Rotate90_Key, VELVIVEX.Localization.Foundation.Private.DashboardShared.lblHotkey_Rotate90);
                form.AddLocalisation(DM_Hotkey_Rotate180_Key, VELVIVEX.Localization.Foundation.Private.DashboardShared.lblHotkey_Rotate180);
                form.AddLocalisation(DM_Hotkey_Rotate270_Key, VELVIVEX.Localization.Foundation.Private.DashboardShared.lblHotkey_Rotate270);
                form.AddLocalisation(DM_Hotkey_ToggleRotation0_180_Key, VELVIVEX.Localization.Foundation.Private.DashboardShared.lblHotkey_ToggleRotation0_180);
                form.AddLocalisation(DM_Hotkey_SwapDisplayMapping_Key, VELVIVEX.Localization.Foundation.Private.DashboardShared.lblHotkey_SwapDisplayMapping);
                form.AddLocalisation(DM_Hotkey_SwitchAmongstDisplay_Key, VELVIVEX.Localization.Foundation.Private.DashboardShared.lblHotkey_SwitchAmongstDisplay);
                form.AddLocalisation(DM_Hotkey_DisableAllNonPrimary_Key, VELVIVEX.Localization.Foundation.Private.DashboardShared.lblHotkey_DisableAllNonPrimary);
                form.AddLocalisation(DM_Hotkey_EnableClone_Key, VELVIVEX.Localization.Foundation.Private.DashboardShared.lblHotkey_EnableClone);
                form.AddLocalisation(DM_Hotkey_EnableExtended_Key, VELVIVEX.Localization.Foundation.Private.DashboardShared.lblHotkey_EnableExtended);
                form.AddLocalisation(DM_Hotkey_SwitchAmongstPanelScalingModes_Key, VELVIVEX.Localization.Foundation.Private.DashboardShared.lblHotkey_SwitchAmongstPanelScalingModes);
                form.AddLocalisation(DM_Hotkey_TogglePossibleModes_Key, VELVIVEX.Localization.Foundation.Private.DashboardShared.lblHotkey_TogglePossibleModes);
                form.AddLocalisation(DM_Hotkey_PC_Standard_black_white_Key, VELVIVEX.Localization.Foundation.Private.DashboardShared.lblHotkey_PC_Standard_black_white);
                form.AddLocalisation(DM_Hotkey_Microsoft_MCE_black_white_Key, VELVIVEX.Localization.Foundation.Private.DashboardShared.lblHotkey_Microsoft_MCE_black_white);
                
                localised = true;

                // The revert hook is installed by this class only when the adapter's aspect list
                // holds no aspect whose instance name equals "DB_DisplaysManager". The comparison
                // is ordinal and case-sensitive.
                bool dmComponentInstalled = false;
                foreach(VELVIVEX.CLI.Foundation.HAspect aspect in base.Adapter.AspectList)
                {
                    if(aspect.InstanceName.Equals("DB_DisplaysManager"))
                    {
                        dmComponentInstalled = true;
                        break;
                    }
                }
                if(!dmComponentInstalled)
                {
                    DM_RevertInitialize();
                }
            }

            // The handler is stored in a field so Destroy_Client can remove this exact delegate.
            this.AdapterValueUpdatedHandler_ = new VELVIVEX.CLI.Foundation.NotifyCCAA(AdapterValueUpdatedHandlerWorker);

            (this.Adapter as VELVIVEX.CLI.Component.Dashboard.Shared.IDBAdapter).ValueUpdated += this.AdapterValueUpdatedHandler_;
            
            this.CreateDMController();
        }

        /// <summary>
        /// Reverses Initialize_Client: it destroys the page controllers and removes the adapter
        /// handler. It then shows the window of class Shell_TrayWnd if that window exists but is
        /// hidden. On OnlyXGP platforms it also removes the caste update handler that
        /// BuildNavigationTree added.
        /// </summary>
        public override void Destroy_Client()
        {
            this.DestroyDMController();
            (this.Adapter as VELVIVEX.CLI.Component.Dashboard.Shared.IDBAdapter).ValueUpdated -= this.AdapterValueUpdatedHandler_;

            IntPtr hWnd = VELVIVEX.LOG.Foundation.User32APIs.FindWindow("Shell_TrayWnd", "");
            if (VELVIVEX.LOG.Foundation.User32APIs.IsWindow(hWnd) != 0 && VELVIVEX.LOG.Foundation.User32APIs.IsWindowVisible(hWnd) == 0)
            {
                // SW_SHOW is the Win32 ShowWindow command to activate and show a window.
                int SW_SHOW = 0x05;
                VELVIVEX.LOG.Foundation.User32APIs.ShowWindow(hWnd, SW_SHOW);
            }

            // Same condition as in BuildNavigationTree, so removal matches subscription.
            if (VELVIVEX.CLI.Caste.Graphics.Shared.XGPPlatform.OnlyXGP == ((this.Adapter.SAdapter as VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter).XGPPlatform))
            {
                IDBGraphicsCaste_.GraphicsCasteValueUpdated -= dmNotifyGraphicsCasteValueUpdated;
            }
        }

        /// <summary>
        /// Static client teardown. It removes the revert hook and clears localised so the next
        /// Initialize_Client registers again. It disposes the string holder through the
        /// stringHolder1 setter and runs both controllers' static cleanup.
        /// </summary>
        public static void Cleanup_Client()
        {
            if (RequestRevertDialog != null)
            {
                try
                {
                    // If removal throws, the error is logged and the field is still cleared. A
                    // later DM_RevertInitialize then subscribes a fresh delegate.
                    VELVIVEX.CLI.Component.Dashboard.Shared.DBUI.IDBForm.RevertAfterComponentUpdated -= RequestRevertDialog;
                }
                catch (System.Exception e)
                {
                    VELVIVEX.LOG.Foundation.LogMessages.Exception(e);
                }
                RequestRevertDialog = null;
            }

            if (localised)
            {
                localised = false;
            }

            stringHolder1 = null;
            DB_SurfacesManagerAdvControl.Cleanup_Client();
            DB_ModeControl.Cleanup_Client();
        }
        
        /// <summary>
        /// Registers the root in both maps, then adds a display node only when DisplaysManagerInfo
        /// exists and any of Mapping, Mode, Primary or Active is visible to PRIRETIA. Novice users
        /// get SUB_DISPLAY_DESKTOP with both leaves. Other users get SUB_DISPLAY with
        /// SUB_DISPLAY_MANAGER beneath it, holding only the mode leaf. Any exception is logged and
        /// rethrown as an ApplicationException.
        /// </summary>
        public override void BuildNavigationTree(VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreeNodeRoot aspectRoot)
        {
            if (aspectRoot == null)
            {
                VELVIVEX.LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("aspectRoot");
            }
            VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreePage leafDandD = null;
            VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreePage leafMode = null;
            try
            {
                VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter sga = base.Adapter.SAdapter as VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter;
                VELVIVEX.CLI.Caste.Graphics.Shared.DisplaysManagerInfo dmInfo = sga.DisplaysManagerInfo;
                // A root seen for the first time starts with a null node and an empty page map.
                // Later calls keep the entries and overwrite them below.
                if (!this.NavigationTreeNodes.ContainsKey(aspectRoot))
                {
                    this.NavigationTreeNodes.Add(aspectRoot, null);
                }

                if (!this.NavigationTreePages.ContainsKey(aspectRoot))
                {
                    this.NavigationTreePages.Add(aspectRoot, new Dictionary<string, VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreePage>());
                }

                VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreeNodeSub dmDandDNode = null;
                if(dmInfo != null)
                {
                    if (dmInfo.Mapping.VisibleToPRIRETIA || dmInfo.Mode.VisibleToPRIRETIA || dmInfo.Primary.VisibleToPRIRETIA || dmInfo.Active.VisibleToPRIRETIA)
                    {
                        if (VELVIVEX.CLI.Component.Dashboard.Shared.UserType.Novice == aspectRoot.UserType)
                        {
                            dmDandDNode = aspectRoot.Add(VELVIVEX.CLI.Component.Dashboard.Shared.DBTreeNodes.SUB_DISPLAY_DESKTOP);
                        }
                        else
                        {
                            dmDandDNode = aspectRoot.Add(VELVIVEX.CLI.Component.Dashboard.Shared.DBTreeNodes.SUB_DISPLAY);
                            if (dmDandDNode != null)
                            {
                                dmDandDNode.Visible = true;
                                dmDandDNode = dmDandDNode.Add(VELVIVEX.CLI.Component.Dashboard.Shared.DBTreeNodes.SUB_DISPLAY_MANAGER);
                            }
                        }

                        if (dmDandDNode != null)
                        {
                            dmDandDNode.Visible = true;

                            if (VELVIVEX.CLI.Component.Dashboard.Shared.UserType.Novice == aspectRoot.UserType)
                            {
                                // SLS 3.0 support takes precedence over MGPUSLS. For example, with
                                // IsSLS30 true and MGPUSLSSupported true the leaf id is
                                // LEAF_DANDD_MMSLS, but the page is still stored under
                                // LEAF_DANDD_MGPUSLS.
                                string leafId = IsSLS30() ? LEAF_DANDD_MMSLS : MGPUSLSSupported ? LEAF_DANDD_MGPUSLS : LEAF_DANDD;

                                leafDandD = dmDandDNode.Add(leafId, this, this.DBSurfaceManagerAdvController, ADV_HELP_FILE_NAME);
                                if (leafDandD != null)
                                {
                                    // The page is shown only when the adapter's displays manager
                                    // usability is visible to PRIRETIA and a qualifying display is
                                    // available.
                                    leafDandD.Visible = sga.UsabilityDisplaysManager.VisibleToPRIRETIA && isLANLETRADisplayAvailable;
                                    leafDandD.LeafNode.Visible = sga.UsabilityDisplaysManager.VisibleToPRIRETIA && isLANLETRADisplayAvailable;
                                    leafDandD.AddKeyWord(VELVIVEX.Localization.Foundation.Private.DisplaysManager.DisplaysManagerDandDKeyWord);
                                }
                            }
                            // The mode leaf is added for every user type.
                            leafMode = dmDandDNode.Add(LEAF_MODE, this, this.DBModeController, ADV_MODE_HELP_FILE_NAME);
                            if(leafMode != null)
                            {
                                leafMode.Visible = sga.UsabilityDisplaysManager.VisibleToPRIRETIA && isLANLETRADisplayAvailable;
                                leafMode.LeafNode.Visible = sga.UsabilityDisplaysManager.VisibleToPRIRETIA && isLANLETRADisplayAvailable;
                                leafMode.AddKeyWord(VELVIVEX.Localization.Foundation.Private.DisplaysManager.DisplaysManagerDesktopPropertiesModeKeyWord);
                            }

                        }
                    }
                                                            
                    // Written even when null, so a root with no node is rebuilt by the next update
                    // handler. A page that was not created is also stored as null, and the
                    // handlers skip null pages.
                    this.NavigationTreeNodes[aspectRoot] = dmDandDNode;
                    if (MGPUSLSSupported)
                    {
                        this.NavigationTreePages[aspectRoot][LEAF_DANDD_MGPUSLS] = leafDandD;
                    }
                    else
                    {
                        this.NavigationTreePages[aspectRoot][LEAF_DANDD] = leafDandD;
                    }
                    this.NavigationTreePages[aspectRoot][LEAF_MODE] = leafMode;

                    // The caste update handler is subscribed only on OnlyXGP platforms.
                    // Destroy_Client removes it under the same condition. Each call of this method
                    // with dmInfo present leaves the handler subscribed once.
                    if (VELVIVEX.CLI.Caste.Graphics.Shared.XGPPlatform.OnlyXGP == ((this.Adapter.SAdapter as VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter).XGPPlatform))
                    {
                        IDBGraphicsCaste_.GraphicsCasteValueUpdated -= dmNotifyGraphicsCasteValueUpdated;
                        IDBGraphicsCaste_.GraphicsCasteValueUpdated += dmNotifyGraphicsCasteValueUpdated;
                    }
                }
                else
                {
                    // Without DisplaysManagerInfo, only an error is logged. The maps keep whatever
                    // they already held for this root, and the caste handler is not subscribed.
                    VELVIVEX.LOG.Foundation.LogMessages.LogError("DisplaysManagerInfo object is null!");
                }
                
            }
            catch (System.Exception e)
            {
                string msg = "Building the tree failed";
                VELVIVEX.LOG.Foundation.LogMessages.Exception(e, msg);
                // The message is logged once here and then sent on with the original exception as
                // the inner exception.
                throw new System.ApplicationException(msg, e);
            }
        }

        /// <summary>
        /// Reacts to adapter updates that are SGraphicsAdapter values newer than LatestSGA_. Only
        /// when the new state is active and visible to PRIRETIA does it recompute the availability
        /// flag from all of the caste's adapters and queue an updater on each stored root. Other
        /// accepted updates are only recorded. Exceptions are logged and not passed on.
        /// </summary>
        private void AdapterValueUpdatedHandlerWorker(VELVIVEX.CLI.Foundation.INamed sender, VELVIVEX.CLI.Foundation.SCCAA newSCCAA)
        {
            try
            {
                VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter sga = newSCCAA as VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter;
                if (sga != null)
                {
                    if (sga.IsNewerThan(this.LatestSGA_))
                    {
                        this.LatestSGA_ = sga;
                        if (this.LatestSGA_.Active && this.LatestSGA_.UsabilityDisplaysManager.VisibleToPRIRETIA)
                        {
                            // Availability is taken from every adapter of the caste, not only the
                            // one that changed.
                            UpdateLANLETRADisplaysAvailability(IDBGraphicsCaste_.SCaste.ICaste.GetSAdapters());
                            // A copy is enumerated, as BuildNavigationTree sets values of NavigationTreeNodes.
                            foreach (System.Collections.Generic.KeyValuePair<VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreeNodeRoot, VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreeNodeSub> kvp in new System.Collections.Generic.Dictionary<VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreeNodeRoot, VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreeNodeSub>(NavigationTreeNodes))
                            {
                                if (kvp.Key != null)
                                {
                                    VELVIVEX.CLI.Component.Dashboard.Shared.TransactionUpdater transactionUpdater = delegate(object[] unused)
                                    {
                                        // A root with no node gets its tree built again, as in the
                                        // caste update handler.
                                        if (kvp.Value == null)
                                        {
                                            this.BuildNavigationTree(kvp.Key);
                                        }
                                        else
                                        {
                                            VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreePage leafDandD = null;
                                            if (MGPUSLSSupported)
                                            {
                                                leafDandD = NavigationTreePages[kvp.Key][LEAF_DANDD_MGPUSLS];
                                            }
                                            else
                                            {
                                                leafDandD = NavigationTreePages[kvp.Key][LEAF_DANDD];
                                            }
                                            VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreePage leafMode = NavigationTreePages[kvp.Key][LEAF_MODE];

                                            // Hiding first and then setting from the flag leaves
                                            // each page's visibility equal to
                                            // isLANLETRADisplayAvailable. Unlike the caste
                                            // handler, no per-adapter test is made here.
                                            if (leafDandD != null)
                                            {
                                                leafDandD.Visible = false;
                                                leafDandD.LeafNode.Visible = false;
                                            }

                                            if (leafMode != null)
                                            {
                                                leafMode.Visible = false;
                                                leafMode.LeafNode.Visible = false;
                                            }

                                            if (leafDandD != null)
                                            {
                                                leafDandD.LeafNode.Visible = isLANLETRADisplayAvailable;
                                                leafDandD.Visible = isLANLETRADisplayAvailable;
                                                leafDandD.AddKeyWord(VELVIVEX.Localization.Foundation.Private.DisplaysManager.DisplaysManagerDandDKeyWord);
                                            }

                                            if (leafMode != null)
                                            {
                                                leafMode.LeafNode.Visible = isLANLETRADisplayAvailable;
                                                leafMode.Visible = isLANLETRADisplayAvailable;
                                                leafMode.AddKeyWord(VELVIVEX.Localization.Foundation.Private.DisplaysManager.DisplaysManagerDesktopPropertiesModeKeyWord);                                                
                                            }
                                        }
                                    };
                                    kvp.Key.UpdateTransaction(this, transactionUpdater, null);
                                }
                            }
                        }
                    }
                }

            }
            catch(System.Exception e)
            {
                VELVIVEX.LOG.Foundation.LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Computed on the first call and cached in sls30 from then on. It builds a displays
        /// manager context, which also returns a runtime connector. The connector is given the
        /// caste, the graphics adapter state of every adapter in the caste's list, and the caste
        /// interface. The context then reports MixedModeSlsSupported. IDBGraphicsCaste_ must
        /// already be set by Check.
        /// </summary>
        private bool IsSLS30()
        {
            if (!sls30.HasValue)
            {
                VELVIVEX.CLI.Caste.Graphics.Shared.DMContext.IRuntimeConnector runtime;
                VELVIVEX.CLI.Caste.Graphics.Shared.DMContext.IDisplayManagerCCAAContext displayManagerContext =
                    new VELVIVEX.CLI.Caste.Graphics.Shared.DMContext.DisplayManagerCCAANContext(out runtime); 
                VELVIVEX.CLI.Caste.Graphics.Shared.IGraphicsCaste iGraphicsCaste =
                    IDBGraphicsCaste_.SCaste.ICaste as VELVIVEX.CLI.Caste.Graphics.Shared.IGraphicsCaste;
                List<VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter> sGraphicsAdapters = new List<VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter>();
                foreach (VELVIVEX.CLI.Foundation.HAdapter hAdapter in (iGraphicsCaste as VELVIVEX.CLI.Foundation.HCaste).AdapterList)
                {
                    // An adapter whose state is not an SGraphicsAdapter adds a null entry to the
                    // list.
                    sGraphicsAdapters.Add(hAdapter.SAdapter as VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter);
                }                
                runtime.Update(IDBGraphicsCaste_.SCaste, sGraphicsAdapters, iGraphicsCaste);
                sls30 = displayManagerContext.MixedModeSlsSupported();
            }
            return sls30.Value;
        }

        /// <summary>
        /// Subscribes DmContext__OnAfterComponentUpdated to the form's RevertAfterComponentUpdated
        /// at most once, since a non-null RequestRevertDialog causes an early return. A failure is
        /// logged and not passed on.
        /// </summary>
        private static void DM_RevertInitialize()
        {
            if (RequestRevertDialog != null)
            {
                return;
            }
            try
            {
                RequestRevertDialog = new VELVIVEX.CLI.Component.Dashboard.Shared.RequestRevertDialog(DmContext__OnAfterComponentUpdated);
                VELVIVEX.CLI.Component.Dashboard.Shared.DBUI.IDBForm.RevertAfterComponentUpdated += RequestRevertDialog;
            }
            catch (System.Exception e)
            {
                VELVIVEX.LOG.Foundation.LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Returns true only when the change was restored. With no cached IGraphicsCaste, or when
        /// no restore is available, it returns false without asking. Otherwise the user is asked,
        /// and the answer selects Keep or Restore on the caste.
        /// </summary>
        private static bool DmContext__OnAfterComponentUpdated()
        {
            bool bRevert = false;
            if (IGraphicsCaste != null && IGraphicsCaste.IsRestoreAvailable())
            {
                bool keep;
                try
                {
                    keep = AskKeep();
                }
                catch (System.Exception e)
                {
                    // where WPF can't be loaded (Mono), the Windows Forms keep-or-revert form asks
                    VELVIVEX.LOG.Foundation.LogMessages.Exception(e, "The WPF keep-or-revert question cannot be shown");
                    // Revert_DM returning true means revert, so its result is negated to give
                    // keep.
                    keep = !Revert_DisplaysManager.Revert_DM(VELVIVEX.CLI.Component.Dashboard.Shared.DBUI.IDBForm.Form);
                }
                if (keep)
                {
                    IGraphicsCaste.Keep();
                }
                else
                {
                    IGraphicsCaste.Restore();
                    bRevert = true;
                }
            }
            return bRevert;
        }

        /// <summary>
        /// Shows an alert box with the revert message and the dashboard title, offering Keep and
        /// Restore buttons with the timer. Restore is the default button, and the box is owned by
        /// the dashboard's WPF window. It returns true only when the box returns KEEP_BUTTON_ID.
        /// </summary>
        private static bool AskKeep()
        {
            {
                VELVIVEX.CLI.Component.CCCMessageBox.CCCMessageBox ccc = new VELVIVEX.CLI.Component.CCCMessageBox.CCCMessageBox(VELVIVEX.Localization.Foundation.Private.DisplaysManager.RevertMessage, 
                    VELVIVEX.Localization.Foundation.Private.Dashboard.CCCTitle, 
                    VELVIVEX.CLI.Component.CCCMessageBox.CCCMessageBox.IMAGEID.imgAlert,
                    new long[] { KEEP_BUTTON_ID, RESTORE_BUTTON_ID }, 
                    REVERT_TIMER_SECONDS);
                    ccc.AutoCloseTextTemplate = VELVIVEX.Localization.Foundation.Private.Common.Reverting_Timered;
                    ccc.SetDefaultButton(RESTORE_BUTTON_ID);
                return KEEP_BUTTON_ID == ccc.ShowDialog(  VELVIVEX.CLI.Component.Dashboard.Shared.DBUI.WPFWindow);
            }
        }

        /// <summary>
        /// Each controller is created only while its field is null, so repeated calls keep the
        /// existing controllers.
        /// </summary>
        private void CreateDMController()
        {
            if (this.DBSurfaceManagerAdvController == null)
            {
                this.DBSurfaceManagerAdvController = new DB_SurfacesManagerAdvControl(MAIN_FORM);
            }

            if (this.DBModeController == null)
            {
                this.DBModeController = new DB_ModeControl(MAIN_FORM);
            }
        }

        /// <summary>
        /// Each controller's Destroy_Client is called before its field is cleared, so the next
        /// CreateDMController builds fresh ones.
        /// </summary>
        private void DestroyDMController()
        {
            if (this.DBSurfaceManagerAdvController != null)
            {
                this.DBSurfaceManagerAdvController.Destroy_Client();
                this.DBSurfaceManagerAdvController = null;
            }

            if (this.DBModeController != null)
            {
                this.DBModeController.Destroy_Client();
                this.DBModeController = null;
            }
        }
    }
}
