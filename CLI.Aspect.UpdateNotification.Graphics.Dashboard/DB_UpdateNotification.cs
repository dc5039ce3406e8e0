/*
 * Registers the update notification aspect with the dashboard and builds its page in the
 * navigation tree. Check looks up the SUpdateNotification aspect through the adapter. Only when
 * that aspect exists and its VisibleToPRIRETIA flag is true does Check construct this class and
 * add it to adapter.AspectList. Initialize_Client then creates the view-model controller, and
 * BuildNavigationTree attaches it to a page under the subsystem node, so Initialize_Client must
 * run first or the page receives a null controller. Destroy_Client releases that per-instance
 * controller, while Cleanup_Client clears the static page controller that all instances share.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using VELVIVEX.CLI.Aspect.UpdateNotification.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.Localization.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.UpdateNotification.Graphics.Dashboard
{
    public sealed class DB_UpdateNotification : DB_GraphicAspects
    {
        /// <summary>
        /// Created by Initialize_Client, handed to the tree page in BuildNavigationTree, and
        /// destroyed and set to null by Destroy_Client; it is null before initialization or after a
        /// failed construction.
        /// </summary>
        private DB_UpdateNotificationViewModelController DB_UpdateNotificationViewModelController;

        #region accessors

        //-----------------------------------------------------------------------------------------------------------------
        private static readonly string HELP_Link = "cot1295021947903";
        /// <summary>
        /// Leaf name under which BuildNavigationTree adds the page to the subsystem node, together
        /// with HELP_Link as the page's help link.
        /// </summary>
        private static readonly string LEAF_Name = "Leaf_UpdateNotification";
        #endregion
        /// <summary>
        /// The same aspect name that Check uses for the lookup, so this dashboard aspect carries
        /// the name of the aspect it wraps.
        /// </summary>
        private static readonly string myName = SUpdateNotification.AspectName;

        //-----------------------------------------------------------------------------------------------------------------

        //------------Constructor-----------------------------------------------------------------------------------------
        #region Constructor
        //-----------------------------------------------------------------------------------------------------------------
        internal DB_UpdateNotification(string name, HAdapter adapter, SUpdateNotification s)
            : base(name, adapter, SGraphicsCaste.CasteName)
        {
            // A null aspect is logged and rejected with ArgumentNullException, so every
            // constructed instance has SAspect set.
            if ((s == null))
            {
                LogMessages.LogError("Null Parameters: ");
                throw new ArgumentNullException("Null Parameters: ");
            }

            // SAspect is inherited; the base constructor receives only the name, adapter and
            // graphics caste name, so the aspect is attached here.
            SAspect = s;
        }
        #endregion
        //-------------------------------------------------------------------------------------------------------------------

        //------------Public Methods and Operators-------------------------------------------------------------------------
        #region Public Methods Operators
        //-----------------------------------------------------------------------------------------------------------------
        //-----------------------------------------------------------------------------------------------------------------
        //----------------------------------Check----------------------------------------------------------
        public static void Check(HAdapter adapter)
        {
            // A null adapter goes to ReportNullArgumentAndThrowException before the try block, so
            // the logging handler below does not catch it.
            if (adapter == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("adapter");
            }

            // Any exception from the lookup or the constructor is logged and swallowed, so Check
            // returns normally and the aspect is simply not added.
            try
            {
                var s = adapter.SAdapter.IAdapter.GetSAspect(SUpdateNotification.AspectName) as SUpdateNotification;
                // The as cast yields null when the aspect is missing or of another type; that
                // case, or a false VisibleToPRIRETIA, leaves the adapter without this dashboard
                // aspect.
                if ((s != null) && (s.VisibleToPRIRETIA))
                {
                    var model = new DB_UpdateNotification(myName, adapter, s);
                    if ((model != null))
                    {
                        // Nothing checks for an existing entry, so two successful calls to Check
                        // add two instances.
                        adapter.AspectList.Add(model);
                    }
                }
            }
            catch (Exception exception)
            {
                LogMessages.Exception(exception);
            }
        }

        //----------------------------------Destroy-----------------------------------------------------------
        public override void Destroy()
        {
        }

        //----------------------------------Cleanup-----------------------------------------------------------
        /// <summary>
        /// This method is used when the Dashboard is closed. This method can be used to perform one time clean up activities.
        /// </summary>
        public static void Cleanup()
        {
        }
        //-----------------------------------------------------------------------------------------------------------------
        #endregion
        //-------------------------------------------------------------------------------------------------------------------

        //------------Overrides and IAspect---------------------------------------------------------------------------------
        #region Overrides and IAspect
        //-----------------------------------------------------------------------------------------------------------------
        //----------------------------------Initialize_Client-----------------------------------------------------------
        /// <summary>
        /// This method is called To setup the aspect before BuildNavigationTree is called
        /// </summary>
        public override void Initialize_Client()
        {
            try
            {
                // If construction throws, the exception is only logged and the field keeps its
                // previous value, so BuildNavigationTree may hand a null controller to the page.
                DB_UpdateNotificationViewModelController = new DB_UpdateNotificationViewModelController(
                    "DB_UpdateNotificationViewModelController");
            }
            catch (Exception exception)
            {
                LogMessages.Exception(exception);
            }
        }

        //----------------------------------Destroy-----------------------------------------------------------
        /// <summary>
        /// This method is called To cleanUp the aspect
        /// </summary>
        public override void Destroy_Client()
        {
            try
            {
                // The null check makes a second call, or a call after failed initialization, do
                // nothing; setting the field to null afterwards keeps the controller from being
                // destroyed twice.
                if (DB_UpdateNotificationViewModelController != null)
                {
                    DB_UpdateNotificationViewModelController.Destroy();
                    DB_UpdateNotificationViewModelController = null;
                }
            }
            catch (Exception exception)
            {
                LogMessages.Exception(exception);
            }
        }

        //----------------------------------Cleanup-----------------------------------------------------------
        /// <summary>
        /// This method is used when the Dashboard is closed. This method can be used to perform one time clean up activities.
        /// </summary>
        public static void Cleanup_Client()
        {
            // The field and its type share a name, so this binds to the type's static Cleanup,
            // which destroys the page controller shared by all instances rather than this
            // instance's controller.
            DB_UpdateNotificationViewModelController.Cleanup();
        }
        //-----------------------------------------------------------------------------------------------------------------
        //----------------------------------BuildNavigationTree-----------------------------------------------------------
        /// <summary>
        /// This method is called by the DB_TreeViewer to build a node in the tree
        /// </summary>
        public override void BuildNavigationTree(IDBTreeNodeRoot treeRoot)
        {
            // Each level is null-checked, so a missing root, subsystem node or page quietly skips
            // the remaining steps.
            if (treeRoot != null)
            {
                IDBTreeNodeSub subSystem = treeRoot.Add(DBTreeNodes.SUB_SYSTEM);
                if (subSystem != null)
                {
                    subSystem.Visible = true;
                    // The page couples the leaf name, this aspect, its view-model controller and
                    // the help link; the controller is null here unless Initialize_Client
                    // succeeded first.
                    IDBTreePage page = subSystem.Add(LEAF_Name, this, DB_UpdateNotificationViewModelController,
                        HELP_Link);

                    if (page != null)
                    {
                        page.Visible = true;
                        page.LeafNode.Visible = true;
                        // Registers the localized update notification keyword on the page.
                        page.AddKeyWord(VELVIVEX.Localization.Foundation.Private.UpdateNotification.UpdateNotificationKeyWord);
                    }
                }
            }
        }
        //-----------------------------------------------------------------------------------------------------------------
        #endregion
        //-------------------------------------------------------------------------------------------------------------------
    }
}
