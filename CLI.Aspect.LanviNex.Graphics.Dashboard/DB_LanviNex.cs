/*
 * Adds a LanviNex page to an adapter's dashboard navigation tree and manages the controller behind
 * that page. Check runs first for each adapter: it builds a DB_LanviNex and appends it to the
 * adapter's AspectList only if the graphics adapter's LanviNex usability and the LanviNex aspect
 * are both visible. Initialize_Client creates a single view-model controller, and
 * BuildNavigationTree passes that controller to the page it adds under the SUB_SYSTEM node.
 * Destroy_Client releases the controller, and Cleanup_Client clears the static page controller
 * held by DB_LanviNexViewModelController.
 */
using System;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.LanviNex.Graphics.Shared;
using VELVIVEX.Localization.Foundation.Private;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.LanviNex.Graphics.Dashboard
{
    using LanviNex = VELVIVEX.Localization.Foundation.Private.LanviNex;

    /// <summary>
    /// Dashboard aspect that adds the LanviNex home page to the graphics navigation tree for one
    /// adapter.
    /// </summary>
    public sealed class DB_LanviNex : DB_GraphicAspects
    {
        /// <summary>
        /// Null until Initialize_Client succeeds, and null again after Destroy_Client;
        /// BuildNavigationTree hands the page whatever value this field holds at that moment.
        /// </summary>
        private DB_LanviNexViewModelController DB_LanviNexViewModelController_;

        /// <summary>
        /// Adds a page to the adapter's aspect list only when both the adapter usability and the
        /// LanviNex aspect are visible; otherwise the adapter gets no page.
        /// </summary>
        public static new void Check(HAdapter adapter)
        {
            if (adapter == null) LogMessages.ReportNullArgumentAndThrowException("adapter");

            try
            {
                // The "as" cast gives null for an adapter whose SAdapter is not an
                // SGraphicsAdapter, and the null report below handles that case.
                SGraphicsAdapter sga = adapter.SAdapter as SGraphicsAdapter;
                if (sga == null) LogMessages.ReportNullObjectAndThrowException("sga");

                // A null AspectList is skipped rather than treated as an error, so the adapter
                // just shows no LanviNex page.
                if (sga.UsabilityLanviNex.VisibleToPRIRETIA && (adapter.AspectList != null))
                {
                    // A missing aspect, or one that is not an SLanviNex, comes back null from the
                    // cast, and then no page is added.
                    SLanviNex sLanviNex = adapter.SAdapter.IAdapter.GetSAspect(SLanviNex.AspectName) as SLanviNex;
                    if ((sLanviNex != null) && (sLanviNex.VisibleToPRIRETIA))
                    {
                        DB_LanviNex dB_LanviNex = new DB_LanviNex(adapter, sLanviNex);
                        adapter.AspectList.Add(dB_LanviNex);
                    }
                }
            }
            catch (Exception e)
            {
                // Every exception lands here, including any raised by the null reports above; it
                // is logged, then rethrown as an ApplicationException that keeps the original as
                // its inner exception.
                string dumpString = "Constructor failed";
                LogMessages.Exception(e, dumpString);
                throw new ApplicationException(dumpString, e);
            }
        }

        public sealed override void Destroy()
        {
        }

        public static new void Cleanup()
        {
        }

        /// <summary>
        /// Leaf name given to subSystem.Add when the page is created.
        /// </summary>
        private static readonly string LEAF_LanviNex = "Leaf_LanviNex";

        private static readonly string Help_URL = "cot1281974227054";

        /// <summary>
        /// The base constructor receives the aspect and caste names and runs before the argument
        /// checks below.
        /// </summary>
        public DB_LanviNex(HAdapter hAdapter, SLanviNex sLanviNex)
            :
            base(SLanviNex.AspectName, hAdapter, SGraphicsCaste.CasteName)
        {
            if (hAdapter == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("hAdapter");
            }

            if (sLanviNex == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("sLanviNex");
            }

            SAspect = sLanviNex;
        }

        public override void Initialize_Client()
        {
            try
            {
                // Calling Initialize_Client more than once keeps the first controller instead of
                // replacing it.
                if (DB_LanviNexViewModelController_ == null)
                {
                    DB_LanviNexViewModelController_ = new DB_LanviNexViewModelController(@"DB_LanviNexViewModelController");
                }
            }
            catch (Exception e)
            {
                // Failures are logged and swallowed, so the field can stay null.
                LogMessages.Exception(e);
            }
        }

        public override void Destroy_Client()
        {
            try
            {
                if (DB_LanviNexViewModelController_ != null)
                {
                    DB_LanviNexViewModelController_.Destroy();
                    // Clearing the field lets a later Initialize_Client create a new controller
                    // and makes a repeated Destroy_Client do nothing.
                    DB_LanviNexViewModelController_ = null;
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        public static new void Cleanup_Client()
        {
            DB_LanviNexViewModelController.Cleanup();
        }

        public sealed override void BuildNavigationTree(IDBTreeNodeRoot treeRoot)
        {
            if (treeRoot == null) LogMessages.ReportNullArgumentAndThrowException("treeRoot");

            try
            {
                // If the SUB_SYSTEM node cannot be obtained, no LanviNex page is added.
                IDBTreeNodeSub subSystem = treeRoot.Add(DBTreeNodes.SUB_SYSTEM);
                if (subSystem != null)
                {
                    subSystem.Visible = true;

                    IDBTreePage dB_LanviNexPage = subSystem.Add(LEAF_LanviNex, this, DB_LanviNexViewModelController_, Help_URL);
                    if (dB_LanviNexPage != null)
                    {
                        dB_LanviNexPage.Visible = true;
                        dB_LanviNexPage.LeafNode.Visible = true;
                        dB_LanviNexPage.AddKeyWord(LanviNex.InformationLanviNexKeyWord);
                    }
                }
            }
            catch (Exception e)
            {
                // Tree-building failures are passed on to the caller, whereas client
                // initialisation and teardown only log them.
                LogMessages.ReportExceptionAndThrowException(e);
            }
        }
    }
}
