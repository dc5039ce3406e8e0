using System;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.Fets.Fuel.Dashboard
{
    #region Master Class : DB_FuelFets
    public sealed partial class DB_FuelFets : DBAspect
    {
        #region private Data Members

        private DB_FuelFetsViewModelController FuelFetsControl_;

        #endregion

        #region protected Data Members

        /// <summary>
        /// Creates the <see cref="DB_FuelFetsViewModelController"/> used by the navigation tree page.
        /// </summary>
        public override void Initialize_Client()
        {
            try
            {
                // The controller only builds its page controller lazily in DoShow, so construction
                // here stays cheap.
                FuelFetsControl_ = new DB_FuelFetsViewModelController(FuelFets_ModelController);
            }
            catch (Exception exception)
            {
                // When this fails FuelFetsControl_ stays null, and BuildNavigationTree then hands
                // a null controller to the leaf.
                LogMessages.Exception(exception);
            }
        }

        /// <summary>
        /// This makes all the <see cref="IDBTreeNode"/>s for this <see cref="IDBAspect"/> to navigate
        /// To the <see cref="IDBPageViewModel"/> which is returned by the <see cref="IDBAspectViewModelController.Create"/>
        /// method.
        /// </summary>
        /// <param name="treeRoot">
        /// Where to add the <see cref="IDBTreeNodeParent"/> or <see cref="IDBPageViewModel"/>s to.
        /// </param>
        public override void BuildNavigationTree(IDBTreeNodeRoot treeRoot)
        {
            // A null root is ignored quietly, so no node is added and no error is raised.
            if (treeRoot != null)
            {
                IDBTreeNodeSub sub_NodePower = treeRoot.Add(DBTreeNodes.SUB_POWER);
                if (sub_NodePower != null)
                {
                    // The power section is forced visible because this leaf lives under it.
                    sub_NodePower.Visible = true;
                    IDBTreePage leaf_FuelFets = sub_NodePower.Add(LEAF_FETS, this, FuelFetsControl_, FuelFets_HELP);
                    if (leaf_FuelFets != null)
                    {
                        leaf_FuelFets.Visible = true;
                        // The tree page and its leaf node each carry their own Visible flag, and
                        // both have to be set for the entry to appear.
                        leaf_FuelFets.LeafNode.Visible = true;
                        // The keyword lets the dashboard search find this page.
                        leaf_FuelFets.AddKeyWord(global::VELVIVEX.Localization.Foundation.Private.Fuel.Fets.FuelFetsKeyWord);
                    }
                }
            }
        }

        /// <summary>
        /// The inverse of <see cref="Initialize_Client"/>.  This method
        /// killls off the things that were created in that method.  This takes
        /// place when disconnecting with an ACEAdapter.
        /// </summary>
        public override void Destroy_Client()
        {
            try
            {
                if (FuelFetsControl_ != null)
                    FuelFetsControl_.Destroy();
                // Cleared even when Destroy throws, so a later Initialize_Client starts from a
                // fresh controller.
                FuelFetsControl_ = null;
            }
            catch (Exception exception)
            {
                LogMessages.Exception(exception);
            }
        }

        #endregion

        #region public Normal Methods

        /// <summary>
        /// Equivalent to a static destructor.  It should clean up any Static Data  before the process
        /// hosting Dialogs exits.  Typically "main" will call this.
        /// </summary>
        public static void Cleanup_Client()
        {
            // Releases the shared page controller, which belongs to the whole process and not to
            // any single aspect instance.
            DB_FuelFetsViewModelController.Cleanup();
        }

        private static readonly string LEAF_FETS = "Leaf_Fets";
        #endregion
    }
    #endregion
}
