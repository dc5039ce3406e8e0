/*
 * Adds the BrateVan platform aspect to the dashboard when the adapter reports it, and places its
 * page in the navigation tree for Standard and Advanced users. It shows or hides that page and the
 * related leaves based on whether the stored EULA_Accepted setting is true. Check creates the
 * aspect, and Initialize_Client creates its view-model controller and subscribes to
 * factory-restore events. BuildNavigationTree must run after Initialize_Client, because it hands
 * that controller to the page it adds. The leaf and page fields are filled per user type by
 * BuildNavigationTree and read by RefreshLeavesVisibility, and a factory restore clears the EULA
 * setting and sends control back through BuildNavigationTree.
 */
using System;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;

using VELVIVEX.CLI.Foundation;

using VELVIVEX.CLI.Caste.Platform.Shared;

using VELVIVEX.CLI.Aspect.BrateVan.Platform.Shared;

using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;



namespace VELVIVEX.CLI.Aspect.BrateVan.Platform.Dashboard
{
    using IPreferencesMenuEvents = VELVIVEX.CLI.Component.Dashboard.IPreferencesMenuEvents;
    using MenuEventArgs = VELVIVEX.CLI.Component.Dashboard.MenuEventArgs;

    public sealed class DB_BrateVan : DBAspect
    {
        /// <summary>
        /// Help id passed along with the page when BuildNavigationTree adds it to the tree.
        /// </summary>
        private static readonly string BrateVan_HELP = "cot1296858314234";
        private static readonly string LEAF_BrateVan = "Leaf_BrateVan";

        /// <summary>
        /// Created in Initialize_Client and given to every page this aspect adds; it is null before
        /// that call and after Destroy_Client.
        /// </summary>
        private DB_BrateVanViewModelController DB_BrateVanViewModelController;

        /// <summary>
        /// Pages added by BuildNavigationTree for each tree type, kept so RefreshLeavesVisibility
        /// can toggle them and a factory restore can delete and rebuild them.
        /// </summary>
        private IDBTreePage StandardAODPage;
        private IDBTreePage AdvancedAODPage;

        /// <summary>
        /// Leaves found in the Standard tree. Each is set only when found, so a later build that
        /// does not find one keeps the earlier reference.
        /// </summary>
        private IDBTreeNodeLeaf StandardCODLeaf;
        private IDBTreeNodeLeaf StandardGODLeaf;
        private IDBTreeNodeLeaf StandardOD5Leaf;
        
        /// <summary>
        /// Advanced-tree counterparts of the Standard leaves; no OverDrive5 leaf is kept for this
        /// tree type.
        /// </summary>
        private IDBTreeNodeLeaf AdvancedCODLeaf;
        private IDBTreeNodeLeaf AdvancedGODLeaf;

        private static readonly string myName = SBrateVan.AspectName;

        /// <summary>
        /// Takes the shared SBrateVan state. A null one is logged and rejected with
        /// ArgumentNullException, so every aspect that gets built has SAspect set.
        /// </summary>
        internal DB_BrateVan(string name, HAdapter adapter, SBrateVan s)
            : base(name, adapter, SPlatformCaste.CasteName)
        {
            if (s == null)
            {
                LogMessages.LogError("Null Parameters: ");
                throw new ArgumentNullException("Null Parameters: ");
            }

            SAspect = s;
        }

        
        /// <summary>
        /// Registers the aspect on the adapter only when the adapter holds an SBrateVan whose
        /// VisibleToPRIRETIA is not false. Any exception while looking it up or building the aspect
        /// is logged and swallowed, so the adapter simply ends up without this aspect.
        /// </summary>
        public static void Check(HAdapter adapter)
        {
            if (adapter == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("adapter");
                
            }

            try
            {
                var s = adapter.SAdapter.IAdapter.GetSAspect(SBrateVan.AspectName) as SBrateVan;
                if (s != null && s.VisibleToPRIRETIA != false)
                 {
                    var aspect = new DB_BrateVan(myName, adapter, s);

                    if (aspect != null)
                    {
                        adapter.AspectList.Add(aspect);
                    }
                }
            }
            catch (Exception e)
            { 
                LogMessages.Exception(e);
            }
        }

        public override void Destroy()
        {
        }

        public static void Cleanup()
        {
        }

#region Client

        /// <summary>
        /// Errors are logged and swallowed; if creating the controller throws, the event
        /// subscription is skipped as well.
        /// </summary>
        public override void Initialize_Client()
        {
            try
            {
                DB_BrateVanViewModelController = new DB_BrateVanViewModelController("DB_BrateVanViewModelController", this);

                var eventManager = ServiceLocator.Instance.GetService<IPreferencesMenuEvents>();
                eventManager.FactoryRestored += preferencesMenuEvents_FactoryRestored;
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Undoes Initialize_Client: the controller is destroyed once and set to null so a second
        /// call skips it, and then the handler is unsubscribed.
        /// </summary>
        public override void Destroy_Client()
        {
            try
            {
                if (DB_BrateVanViewModelController != null)
                {
                    DB_BrateVanViewModelController.Destroy();
                    DB_BrateVanViewModelController = null;
                }

                var eventManager = ServiceLocator.Instance.GetService<IPreferencesMenuEvents>();
                eventManager.FactoryRestored -= preferencesMenuEvents_FactoryRestored;
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Calls the static Cleanup on the controller type, which destroys the page controller
        /// shared by all instances.
        /// </summary>
        public static void Cleanup_Client()
        {
            DB_BrateVanViewModelController.Cleanup();
        }

        public override void BuildNavigationTree(IDBTreeNodeRoot treeRoot)
        {
            if (treeRoot == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("treeRoot");
                
            }

            if (treeRoot != null)
            {
                IDBTreeNodeSub treeNodeSub = null;

                // Standard users get the page under Performance then Clock Controls, and Advanced
                // users get it directly under Performance. Any other user type leaves treeNodeSub
                // null, so nothing is added.
                switch (treeRoot.UserType)
                {
                    case UserType.Standard:
                        {
                            treeNodeSub = treeRoot.Add(DBTreeNodes.SUB_PERFORMANCE);
                            if (treeNodeSub != null)
                            {
                                treeNodeSub = treeNodeSub.Add(DBTreeNodes.SUB_CLOCKCONTROLS);
                            }
                        }
                        break;

                    case UserType.Advanced:
                        {
                            treeNodeSub = treeRoot.Add(DBTreeNodes.SUB_PERFORMANCE);
                        }
                        break;
                    default:
                        break;
                }

                if (treeNodeSub != null)
                {
                    treeNodeSub.Visible =

                    true;

                    IDBTreePage AODPage = treeNodeSub.Add(LEAF_BrateVan, this, DB_BrateVanViewModelController, BrateVan_HELP);
                    if (AODPage != null)
                    {
                        AODPage.Visible =

                        AODPage.LeafNode.Visible =

                        true;

                        // Add Platform Specific Keywords
                        AODPage.AddKeyWord(Localization.Foundation.Private.Platform.BrateVan.PlatformBrateVanKeyWord);

                        // The COD and GOD leaves are looked up only under the same sub node. tOD5
                        // looks up the same name as tGOD, but from treeRoot with the flag set to
                        // true.
                        var tCOD = treeNodeSub.FindLeaf("Leaf_CPUOverDrive", false);
                        var tGOD = treeNodeSub.FindLeaf("Leaf_OverDrive5", false);
                        var tOD5 = treeRoot.FindLeaf("Leaf_OverDrive5", true);

                        // The found items are stored in the Standard or Advanced fields by tree
                        // type, so each tree's references survive the other tree's build.
                        if (treeRoot.UserType == UserType.Standard)
                        {
                            StandardAODPage = AODPage;

                            if (tCOD != null)
                            {
                                StandardCODLeaf = tCOD;
                            }

                            if (tGOD != null)
                            {
                                StandardGODLeaf = tGOD;
                            }

                            if (tOD5 != null)
                            {
                                StandardOD5Leaf = tOD5;
                            }
                        }
                        else
                        {
                            AdvancedAODPage = AODPage;

                            if (tCOD != null)
                            {
                                AdvancedCODLeaf = tCOD;
                            }

                            if (tGOD != null)
                            {
                                AdvancedGODLeaf = tGOD;
                            }
                        }
                    }

                    // Runs after each build, so visibility reflects the EULA setting together with
                    // whichever leaves both trees have found so far.
                    RefreshLeavesVisibility();
                }
            }
        }

        /// <summary>
        /// Visibility depends on the EULA_Accepted setting. When it is not accepted, the BrateVan
        /// page is shown and all stored COD, GOD and OverDrive5 leaves and their pages are hidden.
        /// When it is accepted, those leaves are shown, and the BrateVan page stays visible only
        /// while at least one tree has both its COD and its GOD leaf.
        /// </summary>
        private void RefreshLeavesVisibility()
        {
            var eulasettingsReg = new[] { "Runtime", "Platform", "BrateVan" };
            var eula_Accepted = Services.TRUE(Settings.ReadSetting(eulasettingsReg, "EULA_Accepted"));

            var isCODLeafOrChildrenVisible = false;

            if (eula_Accepted == false)
            {
                isCODLeafOrChildrenVisible = true;
            }
            else
            {
                // && binds tighter than ||, so this reads as (StandardCOD and StandardGOD) or
                // (AdvancedCOD and AdvancedGOD). For example, if Standard found COD but not GOD
                // and Advanced found neither, the result is false.
                isCODLeafOrChildrenVisible = (StandardCODLeaf != null && StandardGODLeaf != null || (AdvancedCODLeaf != null && AdvancedGODLeaf != null));
            }

            if (StandardAODPage != null)
            {
                StandardAODPage.Visible =

                StandardAODPage.LeafNode.Visible =

                isCODLeafOrChildrenVisible;
            }

            if (AdvancedAODPage != null)
            {
                AdvancedAODPage.Visible =

                AdvancedAODPage.LeafNode.Visible =

                isCODLeafOrChildrenVisible;
            }

            // Despite its name, this list gathers the stored leaves of both trees, skipping any
            // that are null.
            var standardLeafArray = new System.Collections.Generic.List<IDBTreeNodeLeaf>();

            if (StandardCODLeaf != null)
            {
                standardLeafArray.Add(StandardCODLeaf);
            }

            if (AdvancedCODLeaf != null)
            {
                standardLeafArray.Add(AdvancedCODLeaf);
            }

            if (StandardGODLeaf != null)
            {
                standardLeafArray.Add(StandardGODLeaf);
            }

            if (AdvancedGODLeaf != null)
            {
                standardLeafArray.Add(AdvancedGODLeaf);
            }

            if (StandardOD5Leaf != null)
            {
                standardLeafArray.Add(StandardOD5Leaf);
            }

            for (int i = 0; i < standardLeafArray.Count; i++)
            {
                var leaf = standardLeafArray[i];

                leaf.Visible = eula_Accepted;

                for (int j = 0; j < leaf.IDBTreePages.Length; j++)
                {
                    leaf.IDBTreePages[j].Visible = eula_Accepted;
                }
            }

            // When the EULA is accepted but no tree has a complete COD/GOD pair, each stored leaf
            // takes the BrateVan title and keeps its description. Its first page is then deleted
            // and rebuilt through BuildTreeForAdvancedView on that page's own aspect.
            if (eula_Accepted && !isCODLeafOrChildrenVisible)
            {
                var leafName = Localization.Foundation.Private.Navigation.Leaf_BrateVan_Title;

                for (int i = 0; i < standardLeafArray.Count; i++)
                {
                    var leaf = standardLeafArray[i];
                    leaf.ChangeIdentity(leafName, leaf.Description);

                    if (leaf.IDBTreePages.Length > 0)
                    {
                        // The aspect is read before Delete because it is taken from the page being
                        // removed.
                        var iDBAspect = leaf.IDBTreePages[0].IDBAspect;

                        leaf.IDBTreePages[0].Delete();
                        iDBAspect.BuildTreeForAdvancedView(leaf.Root);
                    }
                }
            }
        }

        /// <summary>
        /// Acts only while the aspect's RestoreFactory request is set; anything thrown is logged.
        /// </summary>
        private void preferencesMenuEvents_FactoryRestored(object sender, MenuEventArgs e)
        {
            try
            {
                var s = Adapter.SAdapter.IAdapter.GetSAspect(SBrateVan.AspectName) as SBrateVan;

                if (!s.RestoreFactory.Control.Requested)
                {
                    return;
                }

                //
                // Clear RestoreFactory
                //
                s.RestoreFactory.Control.Requested = false;
                // The request is cleared and the aspect put back first, so a repeated event
                // returns early instead of rebuilding again.
                s.ICCAA.Put(s);

                //
                // Clear EULA setting
                //
                var eulasettingsReg = new[] { "Runtime", SPlatformCaste.CasteName, SBrateVan.AspectName };
                // Only when the EULA had been accepted: the setting is deleted, then each stored
                // page is deleted and its tree rebuilt, which runs RefreshLeavesVisibility again
                // with the setting removed.
                if (Services.TRUE(Settings.ReadSetting(eulasettingsReg, "EULA_Accepted")))
                {
                    Settings.DeleteSetting(eulasettingsReg, "EULA_Accepted");

                    if (StandardAODPage != null)
                    {
                        StandardAODPage.Delete();
                        BuildNavigationTree(StandardAODPage.Root);
                    }

                    if (AdvancedAODPage != null)
                    {
                        AdvancedAODPage.Delete();
                        BuildNavigationTree(AdvancedAODPage.Root);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }
#endregion
    };
}
