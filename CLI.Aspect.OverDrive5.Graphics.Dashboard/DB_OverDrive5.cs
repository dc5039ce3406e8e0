using System;
using System.Collections;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.Localization.Foundation.Private;


namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Dashboard
{
    using OverDrive5 = VELVIVEX.Localization.Foundation.Private.OverDrive5;

    public sealed class DB_OverDrive5 : DB_GraphicAspects
    {
        #region Fields

        private const string LEAF_OVERDRIVE5 = "Leaf_OverDrive5";
        private const string HELP_FILE_NAME = "cot1281980541377";

        private int myAdapterIndex;

        private DB_OverDrive5ViewModelController DB_OverDrive5ViewModelController_;

        private RequestRevertDialog requestRevertDialog;

        private bool IsWorkStation_;

        /// <summary>
        /// This is static and shared across adapters, so it is wrapped as synchronized for
        /// concurrent Check calls.
        /// </summary>
        private static ArrayList db_OverDrive5s = ArrayList.Synchronized(new ArrayList());

        private static StringHolder stringHolder_;

        /// <summary>
        /// The page's strings, made when the page first asks for them and shared by the pages of every adapter.
        /// </summary>
        internal static StringHolder stringHolder
        {
            get
            {
                if (stringHolder_ == null)
                {
                    stringHolder_ = new StringHolder();
                }
                return stringHolder_;
            }
        }

        #endregion

        #region Constructors

        internal DB_OverDrive5(HAdapter adapter_, SOverDrive5 sOverDrive5_)
            : base(SOverDrive5.AspectName, adapter_, SGraphicsCaste.CasteName)
        {
            if (sOverDrive5_ == null)
            {
                // This throws, so SAspect is never assigned null.
                LogMessages.ReportNullArgumentAndThrowException
                (
                    "sOverDrive5"
                );
            }
            SAspect = sOverDrive5_;

            // Check has already rejected a null adapter, so the constructor dereferences adapter_
            // without its own test.
            myAdapterIndex = adapter_.SAdapter.Index;

            // The workstation flag is read only from graphics adapters. For other adapter types
            // the default of false is kept.
            SGraphicsAdapter sGraphicsAdapter = adapter_.SAdapter as SGraphicsAdapter;
            if (sGraphicsAdapter != null)
            {
                IsWorkStation_ = sGraphicsAdapter.IsWorkstation;
            }
        }

        #endregion

        #region Static methods

        /// <summary>
        /// This method checks whether this aspect should be created based on
        /// the information from the System Information Service and if is is 
        /// needed it will create the this aspect and add it to the adapter's
        /// list of aspects.
        /// This method is called when the Dashboard starts up.
        /// </summary>
        /// <param name="adapter">The adapter that this aspect is associated with.</param>
        public static void Check(HAdapter adapter)
        {
            if (adapter == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("adapter");
            }

            DB_OverDrive5 db_OverDrive5 = null;

            try
            {
                //Check whether the OverDrive5 Aspect is listed in the 
                //information provided by the system information service
                SOverDrive5 sOverDrive5 = 
                    adapter.SAdapter.IAdapter.GetSAspect(SOverDrive5.AspectName) as SOverDrive5;
                // The aspect is created only when the system information service lists it and it
                // is marked VisibleToPRIRETIA. Otherwise the adapter gets no OverDrive5 aspect and
                // nothing is recorded.
                if (sOverDrive5 != null && sOverDrive5.VisibleToPRIRETIA) //Yes it is
                {
                    //Create an instance of the OverDrive5 Aspect
                    db_OverDrive5 = new DB_OverDrive5(adapter, sOverDrive5);

                    //Add the instance to the list of aspects that this adapter has
                    adapter.AspectList.Add(db_OverDrive5);
                }

                if (db_OverDrive5 != null)
                {
                    // Every created instance is also kept in this static list, after it has been
                    // added to the adapter's own aspect list.
                    db_OverDrive5s.Add(db_OverDrive5);
                }
            }
            catch (Exception e)
            {
                // Any failure is logged and rethrown, so a broken adapter stops the start-up check
                // instead of being skipped silently.
                LogMessages.ReportExceptionAndThrowException(e);
            }
        }

        #endregion

        #region Methods inherited from HAspect

        /// <summary>
        /// This method performs cleanup for the Server part of the code. 
        /// This code is called on the Server when the dashboard exits. 
        /// Normally all the work should be done in Destroy_Client for a 
        /// dashboard whose activities are localized in one component. 
        /// There may be times when the Server portion needs to do some 
        /// final clean up that will be called from this method.
        /// </summary>
        public override void Destroy()
        {
        }

        public static void Cleanup()
        {

        }

        #endregion

        #region Methods inherited from HAspectClient

        /// <summary>
        /// This method performs initialization actions for the Client part of the code. 
        /// This is called when the Dashboard starts.
        /// </summary>
        public override void Initialize_Client()	// Client
        {
            try
            {
                // The controller is created only once per instance, even if initialization
                // repeats. BuildNavigationTree passes this field to the pages, so it uses whatever
                // the field holds at that time.
                if (DB_OverDrive5ViewModelController_ == null)
                {
                    DB_OverDrive5ViewModelController_ = new DB_OverDrive5ViewModelController("DB_OverDrive5ViewModelController");
                }
            }
            catch (Exception e)
            {
                // Client initialization failures are only logged, not rethrown, so the field may
                // remain null.
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// This method performs cleanup for the Client part of the code. 
        /// This is called when the Dashboard exits.
        /// </summary>
        public override void Destroy_Client()					// Client
        {
            // The handler is detached before the reference is cleared. Otherwise the static form
            // event would keep it alive after the client is destroyed.
            if (requestRevertDialog != null)
            {
                VELVIVEX.CLI.Component.Dashboard.Shared.DBUI.IDBForm.RevertAfterComponentUpdated -= requestRevertDialog;
                requestRevertDialog = null;
            }

            try
            {
                if (DB_OverDrive5ViewModelController_ != null)
                {
                    // The controller is destroyed and then released. A later Initialize_Client
                    // would create a fresh one.
                    DB_OverDrive5ViewModelController_.Destroy();
                    DB_OverDrive5ViewModelController_ = null;
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        public static void Cleanup_Client()
        {
            // This static cleanup is separate from the per-instance Destroy_Client, and it runs
            // the controller type's shared cleanup.
            DB_OverDrive5ViewModelController.Cleanup();
        }

        #endregion

        #region Methods inherited from DB_Aspect

        /// <summary>
        /// This method is called by the dashboard navigation service
        /// to have this aspect add all of the items that it wants
        /// to show in the navigation tree. All of the actual tasks
        /// done in this method happen on the client side.
        /// </summary>
        /// <param name="treeRoot">The navigation tree.</param>
        public sealed override void BuildNavigationTree(IDBTreeNodeRoot treeRoot)	// Client
        {
            // A null tree throws before any node is added.
            if (treeRoot == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("treeRoot");
            }

            IDBTreePage leafNormal = null;
            IDBTreePage leafWindowed = null;

            IDBTreeNodeSub nodeSub = null;
            IDBTreeNodeSub nodeSub3D = null;

            try
            {
                //Add the top level node for the performance link
                nodeSub = treeRoot.Add(DBTreeNodes.SUB_PERFORMANCE);
                // Only STANDARD users get the clock-controls sub-node and the 3D placement. For
                // any other user type, nodeSub stays at the performance node and the page is added
                // directly under it below.
                if (treeRoot.UserType == UserType.STANDARD)
                {
                    if (nodeSub != null)
                    {
                        //The Performance item appears on the main horizontal
                        //button bar only if Visible is true
                        nodeSub.Visible = true;

                        // nodeSub is repointed at the clock-controls child, so the block after
                        // this adds the page there rather than under the performance node itself.
                        nodeSub = nodeSub.Add(DBTreeNodes.SUB_CLOCKCONTROLS);
                    }

                    // Workstation cards get no 3D performance entry. IsWorkStation_ stays false
                    // when the adapter is not an SGraphicsAdapter, so such adapters do get it.
                    if (!IsWorkStation_)
                    {
                        nodeSub3D = treeRoot.Add(DBTreeNodes.SUB_3D);
                        if (nodeSub3D != null)
                        {
                            nodeSub3D = nodeSub3D.Add
                                    (
                                        DBTreeNodes.SUB_3D_PERFORMANCE
                                    );

                            if (nodeSub3D != null)
                            {
                                //The 3D Performance item appears on the main horizontal
                                //button bar only if Visible is true
                                nodeSub3D.Visible = true;

                                // This is the same leaf name, aspect, controller and help file as
                                // the clock-controls page, so one page is reachable from two
                                // places in the tree.
                                IDBTreePage leaf3DPerformance = nodeSub3D.Add
                                        (
                                            LEAF_OVERDRIVE5,
                                            this,
                                            DB_OverDrive5ViewModelController_,
                                            HELP_FILE_NAME
                                        );

                                if (leaf3DPerformance != null)
                                {
                                    leaf3DPerformance.AddKeyWord
                                        (
                                        OverDrive5.PerformanceOverDrive5KeyWord
                                        );

                                    // The page is shown only when the EULA_Accepted setting under
                                    // this path reads as true. Until then, both the page and its
                                    // leaf node stay hidden.
                                    string[] readPath = { "Runtime", "Platform", "BrateVan" };
                                    bool readStatus = Services.TRUE
                                        (
                                            Settings.ReadSetting(
                                                readPath, "EULA_Accepted")
                                        );

                                    // The page and its leaf node carry separate Visible flags, and
                                    // both are set from the same setting so they stay in step.
                                    leaf3DPerformance.Visible = readStatus;
                                    leaf3DPerformance.LeafNode.Visible = readStatus;

                                }
                            }   // nodeSub3D
                        }   // nodeSub3D
                    }
                }

                // This runs for every user type. It adds the page under whichever node nodeSub
                // ends up on: clock controls for STANDARD users, otherwise the performance node.
                if (nodeSub != null)
                {

                    // The Performance item appears on the main horizontal
                    // button bar only if Visible is true
                    nodeSub.Visible = true;

                    IDBTreePage leafClockControls = nodeSub.Add
                    (
                        LEAF_OVERDRIVE5,
                        this,
                        DB_OverDrive5ViewModelController_,
                        HELP_FILE_NAME
                    );

                    if (leafClockControls != null)
                    {
                        leafClockControls.AddKeyWord
                                        (
                                        OverDrive5.PerformanceOverDrive5KeyWord
                                        );
                        string[] readPath = { "Runtime", "Platform", "BrateVan" };
                        bool readStatus = Services.TRUE
                            (
                                Settings.ReadSetting(
                                    readPath, "EULA_Accepted")
                            );

                        // This uses the same EULA rule as the 3D page, so both placements appear
                        // or hide together.
                        leafClockControls.Visible = readStatus;
                        leafClockControls.LeafNode.Visible = readStatus;
                    }
                }   // nodeSub
            }
            catch (Exception e)
            {
                if (leafNormal != null)
                {
                    leafNormal.Visible = false;
                    leafNormal.LeafNode.Visible = false;
                }

                if (leafWindowed != null)
                {
                    leafWindowed.Visible = false;
                    leafWindowed.LeafNode.Visible = false;
                }

                string errorMsg = "Building the tree failed";
                LogMessages.Exception(e, errorMsg);
                // The error is logged first and then wrapped with the same message, so callers see
                // a single exception type with the original as its inner exception.
                throw new ApplicationException(errorMsg, e);
            }
        }

        #endregion

    }
}
