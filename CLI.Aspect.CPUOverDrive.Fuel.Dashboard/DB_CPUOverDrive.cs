/*
 * Dashboard aspect that places the CPU overdrive page in the navigation tree. Check is the entry
 * point: it fetches the aspect snapshot from the adapter and registers this aspect only when the
 * snapshot exists and is visible. Initialize_Client creates the view model controller and
 * Destroy_Client destroys it; Cleanup_Client destroys the page controller the view model
 * controller keeps statically. BuildNavigationTree adds the leaf page with that controller and
 * shows it only when the EULA setting reads as accepted.
 */
using System;
using VELVIVEX.CLI.Aspect.CPUOverDrive.Fuel.Shared;
using  VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Fuel.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Aspect.CPUOverDrive.Fuel.Dashboard;

using VELVIVEX.Localization.Foundation.Private.Fuel;
using VELVIVEX.LOG.Foundation.Private;
namespace VELVIVEX.CLI.Aspect.CPUOverDrive.Fuel.Dashboard
{

    public sealed class DB_CPUOverDrive : DBAspect
    {
        /// <summary>
        /// Help identifier handed to the leaf page added in BuildNavigationTree.
        /// </summary>
        private static readonly string CPUOverDrive_HELP = "cot1296858195891";
        private static readonly string LEAF_CPUOverDrive = "Leaf_CPUOverDrive";
        private static readonly string myName = SCPUOverDrive.AspectName;

        DB_CPUOverDriveViewModelController DB_CPUOverDriveViewModelController;

        internal DB_CPUOverDrive(string name, HAdapter adapter, SCPUOverDrive s)
            : base(name, adapter, SFuelCaste.CasteName)
        {
  
            // Check never passes null here, since it tests the snapshot before constructing.
            if (null == s)
            {
                LogMessages.LogError("Null Parameters: ");
                throw new ArgumentNullException("Null Parameters: ");
            }
            SAspect = s;
        }


        public static void Check(HAdapter adapter)
        {
            if (null == adapter)
            {
                LogMessages.ReportNullArgumentAndThrowException("adapter");
            }
            // Any failure while fetching or constructing is logged and swallowed, so the adapter
            // simply ends up without this aspect.
            try
            {
                DB_CPUOverDrive d = null;
                // The `as` cast gives null when the snapshot is missing or of another type, and in
                // either case nothing is added.
                SCPUOverDrive s = adapter.SAdapter.IAdapter.GetSAspect(SCPUOverDrive.AspectName) as SCPUOverDrive;
                if ((null != s) && (s.VisibleToPRIRETIA))
                {
                    d = new DB_CPUOverDrive(myName, adapter, s);
                    if (null != d)
                        adapter.AspectList.Add(d);
                }

            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }


        public override void Destroy()
        {

        }

        public static void Cleanup()
        {

        }

        override public void Initialize_Client()
        {
            try
            {
                // BuildNavigationTree passes this controller to the page, so this must run first;
                // if construction fails the field stays null and the page gets a null controller.
                DB_CPUOverDriveViewModelController = new DB_CPUOverDriveViewModelController("DB_CPUOverDriveViewModelController");
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        override public void Destroy_Client()
        {
            try
            {
                if (null != DB_CPUOverDriveViewModelController)
                {
                    DB_CPUOverDriveViewModelController.Destroy();
                    DB_CPUOverDriveViewModelController = null;
                }
            }
                catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        public static void Cleanup_Client()
        {
            // This is a static call that destroys the single page controller shared through
            // DB_CPUOverDriveViewModelController.
            DB_CPUOverDriveViewModelController.Cleanup();
            
        }

        public override void BuildNavigationTree(IDBTreeNodeRoot treeRoot)
        {
            if (treeRoot != null)
            {
                IDBTreeNodeSub sub;
                sub = null;
                // User types other than Standard and Advanced leave sub null, so no page is added
                // for them.
                switch (treeRoot.UserType)
                {
                  case UserType.Standard:
                        {
                            sub = treeRoot.Add(DBTreeNodes.SUB_PERFORMANCE);
                            if (null != sub)
                            {
                                sub.Visible = true;
                                // For Standard users the page sits under Performance, then Clock
                                // controls; for Advanced users it sits directly under Performance.
                                sub = sub.Add(DBTreeNodes.SUB_CLOCKCONTROLS);
                            }
                        }
                        break;

                  case UserType.Advanced:
                        {
                            sub = treeRoot.Add(DBTreeNodes.SUB_PERFORMANCE);
                        }
                        break;
                }

                if (null != sub)
                {
                    sub.Visible = true;
                    IDBTreePage page = sub.Add(LEAF_CPUOverDrive, this, DB_CPUOverDriveViewModelController, CPUOverDrive_HELP);
                    if (null != page)
                    {
                        page.AddKeyWord(VELVIVEX.Localization.Foundation.Private.Fuel.CPUOverDrive.FuelCPUOverDriveKeyWord);
                        // The setting is read once, while the tree is built, and both the page and
                        // its leaf are visible only when Services.TRUE accepts the stored value.
                        bool eulaAccepted = Services.TRUE(Settings.ReadSetting(new string[] { "Runtime", "Platform", "BrateVan" }, "EULA_Accepted"));
                        page.LeafNode.Visible = eulaAccepted;
                        page.Visible = eulaAccepted;
                    }

                }
            }
        }

    }
}
