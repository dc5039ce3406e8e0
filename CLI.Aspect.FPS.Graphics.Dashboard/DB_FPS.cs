/*
 * Registers the FPS aspect with a dashboard adapter and places its single page under the
 * performance node of the navigation tree. Check looks up the SFPS aspect on the adapter and, when
 * it exists and is visible, constructs a DB_FPS and adds it to the adapter's aspect list.
 * Initialize_Client creates the view model controller that BuildTreeForAdvancedView hands to the
 * page leaf, and Destroy_Client releases it. Cleanup_Client clears the page controller held
 * statically by that controller type.
 */
using System;

using VELVIVEX.CLI.Foundation;

using VELVIVEX.CLI.Aspect.FPS.Graphics.Shared;

using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;

using VELVIVEX.CLI.Component.Dashboard.Shared;

using VELVIVEX.Localization.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.FPS.Graphics.Dashboard
{
    public sealed class DB_FPS : DB_GraphicAspects
    {
        #region Setup (Create & Destroy) 

        /// <summary>
        /// Passed as the help argument when the FPS leaf is added to the tree.
        /// </summary>
        private static readonly string FPS_HELP = "cot1394733811524";

        private static readonly string LEAF_FPS = "Leaf_FPS";

        private readonly static string myName = SFPS.AspectName;

        /// <summary>
        /// A null SFPS is logged and rejected, so every constructed instance has its SAspect set.
        /// </summary>
        internal DB_FPS(string name, HAdapter adapter, SFPS s)
            : base(name, adapter, SGraphicsCaste.CasteName)
        {
            if (s == null)
            {
                LOG.Foundation.LogMessages.LogError("Null Parameters: ");
                throw new ArgumentNullException("Null Parameters: ");
            }

            this.SAspect = s;
        }

        public static void Check(HAdapter adapter)
        {
            if (adapter == null)
            {
                LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("adapter");
            }

            // Any failure during lookup or construction, including the constructor's
            // ArgumentNullException, is logged here rather than propagated to the caller.
            try
            {
                DB_FPS _DB_FPS;

                SFPS s = adapter.SAdapter.IAdapter.GetSAspect(SFPS.AspectName) as SFPS;

                // An aspect that is missing from the adapter, of another type, or not visible
                // gives null or false here, and nothing is registered.
                if ((s != null) && (s.VisibleToPRIRETIA))
                {
                    _DB_FPS = new DB_FPS(myName, adapter, s);
                    if (_DB_FPS != null)
                    {
                        adapter.AspectList.Add(_DB_FPS);
                    }
                }
            }
            catch (Exception exception)
            {
                LOG.Foundation.LogMessages.Exception(exception);
            }
        }

        public override void Destroy()
        {
        }

        #endregion

        #region Cleanup (Added)

        public static void Cleanup()
        {
        }

        #endregion

        #region Client (Added For FPS)

        private DB_FPSViewModelController DB_FPSViewModelController;

        public override void Initialize_Client()
        {
            try
            {
                DB_FPSViewModelController = new DB_FPSViewModelController("DB_FPSViewModelController");
            }
            catch (Exception exception)
            {
                LOG.Foundation.LogMessages.Exception(exception);
            }

       }

        public override void Destroy_Client()
        {
            try
            {
                if (DB_FPSViewModelController != null)
                {
                    DB_FPSViewModelController.Destroy();
                    // Clearing the field makes a repeated Destroy_Client a no-op.
                    DB_FPSViewModelController = null;
                }
            }
            catch (Exception exception)
            {
                LOG.Foundation.LogMessages.Exception(exception);
            }
        }

        public static void Cleanup_Client()
        {
            // This resolves to the static Cleanup on the DB_FPSViewModelController type, not to
            // the instance field of the same name, which is why it compiles inside this static
            // method.
            DB_FPSViewModelController.Cleanup();
        }

        #endregion

        #region Navigation Tree (Added)

        public override void BuildTreeForAdvancedView(IDBTreeNodeRoot treeRoot)
        {
            if (treeRoot != null)
            {
                IDBTreeNodeSub _performanceNode = null;
                // Standard and Advanced users both get the performance sub node; any other user
                // type leaves it null, and no page is added.
                switch (treeRoot.UserType)
                {
                    case UserType.Standard:
                        _performanceNode = treeRoot.Add(DBTreeNodes.SUB_PERFORMANCE);
                        break;

                    case UserType.Advanced:
                        _performanceNode = treeRoot.Add(DBTreeNodes.SUB_PERFORMANCE);
                        break;
                }

                // Add top level sub page
                if (_performanceNode != null)
                {
                    // The page added below carries DB_FPSViewModelController, which is null until
                    // Initialize_Client has run, so Initialize_Client must be called first for the
                    // page to have a controller.
                    _performanceNode.Visible = true;

                    // Create a leaf (page) --Unique to each derived class that implements IDBAspectViewModelController
                    IDBTreePage _fPS_Page = _performanceNode.Add(LEAF_FPS, this, DB_FPSViewModelController, FPS_HELP);

                    if (_fPS_Page != null)
                    {
                        _fPS_Page.Visible = true;
                        _fPS_Page.LeafNode.Visible = true;

                        // Attaches the localized FPS keyword to the page.
                        _fPS_Page.AddKeyWord(Localization.Foundation.Private.FPS.FPSKeyWord);
                    }
                }
            }
        }

        #endregion
    }
}
