/*
 * Adds an A4 dashboard aspect to an adapter and gives it a page in the dashboard navigation tree.
 * Check looks up the adapter's SA4 aspect and, if one exists and is visible, puts a new DB_A4 into
 * the adapter's aspect list. Each instance creates its view-model controller in Initialize_Client
 * and releases it in Destroy_Client. BuildNavigationTree passes that controller to the page, so
 * Initialize_Client must run first or the page gets a null controller.
 */
namespace VELVIVEX.CLI.Aspect.A4.A4.Dashboard
{
    using System;

    using VELVIVEX.CLI.Component.Client.Shared.Private;
    using VELVIVEX.CLI.Aspect.A4.A4.Shared;
    using VELVIVEX.CLI.Component.Dashboard.Shared;
    using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
    using VELVIVEX.CLI.Foundation;
    using VELVIVEX.CLI.Caste.A4.Shared;
    using VELVIVEX.LOG.Foundation;
    using VELVIVEX.Localization.Foundation.Private;

    ///<summary>
    ///This class represents the Dashboard portion of the ACE Command Line Interface for A4.
    ///</summary>
    public sealed class DB_A4 : DBAspect
    {        
        /// <summary>
        /// Null until Initialize_Client succeeds and again after Destroy_Client.
        /// </summary>
        private DB_A4ViewModelController DB_A4ViewModelController;

        internal DB_A4(string name, HAdapter adapter, SA4 s) : base(name, adapter, SA4Caste.CasteName)
        {
            // Construction is refused without an SA4, because the instance stores it as its
            // SAspect.
            if ((null == s))
            {
                LogMessages.LogError("Null Parameters: ");
                throw new ArgumentNullException("Null Parameters: ");
            }
            this.SAspect = s;
        }

        public static void Check(HAdapter adapter)
        {
            if (null == adapter)
            {
                LogMessages.ReportNullArgumentAndThrowException("adapter");
            }
            try
            {
                DB_A4 dbAspect;

                // The `as` cast gives null when the aspect is absent or of another type, and then
                // no dashboard aspect is added.
                SA4 sAspect = adapter.SAdapter.IAdapter.GetSAspect(SA4.AspectName) as SA4;

                if (
                    (sAspect != null)
                    && sAspect.VisibleToPRIRETIA
                    )
                {
                    // With no aspect list on the adapter, nothing is registered and nothing is
                    // reported.
                    if (null != adapter.AspectList)
                    {
                        dbAspect = new DB_A4(DBName, adapter, sAspect);
                        if (null != dbAspect)
                        {
                            adapter.AspectList.Add(dbAspect);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures from the lookup or the constructor are logged and not rethrown, so the
                // caller never learns whether an aspect was added.
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Controller teardown happens in Destroy_Client, not here.
        /// </summary>
        public override void Destroy()
        {
            //Do nothing -- the controller knows how to handle it.
        }

        public static void Cleanup()
        {
            //Do nothing.
        }

        public override void Initialize_Client()
        {
            try
            {
                DB_A4ViewModelController
                = new DB_A4ViewModelController(@"DB_A4ViewModelController");
            }
            catch (Exception ex)
            {
                // If construction fails, the field stays null and BuildNavigationTree hands a null
                // controller to the page.
                LogMessages.Exception(ex);
            }
        }

        public override void Destroy_Client()
        {
            try
            {
                if(null != DB_A4ViewModelController)
                {
                    DB_A4ViewModelController.Destroy();
                    // Clearing the field makes a second Destroy_Client call do nothing.
                    DB_A4ViewModelController = null;
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        public static void Cleanup_Client()
        {
            // Calls the controller class's static Cleanup, which releases the page controller
            // shared by all instances.
            DB_A4ViewModelController.Cleanup();
        }

        private static readonly string
            A4_HELP
            = "jla1352995131379";

        private static readonly string
        LEAF_A4 = "Leaf_A4";

        /// <summary>
        /// The aspect registers under the same name as the SA4 aspect it wraps.
        /// </summary>
        private static readonly string DBName = SA4.AspectName;

        public override void BuildNavigationTree(IDBTreeNodeRoot treeRoot)
        {
            if (null != treeRoot)
            {
                IDBTreeNodeSub subPower = null;

                // Only Standard and Advanced users get the power subtree; for any other user type,
                // subPower stays null and no A4 page is added.
                switch (treeRoot.UserType)
                {
                    case UserType.Standard:
                        subPower = 
                            treeRoot
                            .Add(DBTreeNodes.SUB_POWER);
                        break;
                    case UserType.Advanced:
                        subPower = 
                            treeRoot
                            .Add(DBTreeNodes.SUB_POWER);
                        break;
                    default:
                        break;
                }

                if (null != subPower)
                {
                    subPower.Visible = true;

                    IDBTreePage a4Page
                        = 
                        subPower
                        .Add(
                            LEAF_A4, 
                            this,
                            DB_A4ViewModelController,
                            A4_HELP
                            );
                    if (null != a4Page)
                    {
                        a4Page.Visible = true;
                        a4Page.LeafNode.Visible = true;
                        // Lets dashboard search find the page by the A4 keyword.
                        a4Page.AddKeyWord(A4.SearchKeyWord);
                    }
                }
            }
        }
    }
}
