/*
 * Adds a video-conversion page to the dashboard's advanced-view tree for an adapter that carries
 * the TransCode aspect. Check creates the aspect only when that aspect exists, is flagged
 * VisibleToPRIRETIA and is accessible, and then adds it to the adapter's AspectList.
 * BuildTreeForAdvancedView makes sure a controller exists and passes it to the new leaf page under
 * the video category. Destroy_Client releases that controller, and the static Cleanup_Client and
 * Cleanup_DB dispose the form shared through the controller class. The controller exists only once
 * a tree build has run, so the teardown code has to allow for it being null.
 */
using System;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Aspect.TransCode.Graphics.Shared;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.Localization.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.TransCode.Graphics.Dashboard
{
    /// <summary>
    /// Does not handle multithreading, at all.
    /// </summary>
    public sealed class DB_TransCode : DB_GraphicAspects
    {
        #region Members
        private const string MAIN_FORM = "Main Form";
        private const string LEAF_VIDEO_CONVERSION = "Leaf_Video_Conversion";
        private const string HELP_FILE_NAME = "cot1281980019468";

        /// <summary>
        /// Can be null! Must check!
        /// </summary>
        private DB_TransCodeControl myDBControlMainController;

        #endregion Members


        #region Construction

        /// <summary>
        /// General constructor.  Saves pointers to TransCode SAspect and adapter.  Does not interact with adapter.
        /// </summary>
        internal DB_TransCode(HAdapter adapter, STransCode sTransCode)
            : base(STransCode.AspectName, adapter, SGraphicsCaste.CasteName)
        {
            // The base constructor has already run by this point; SAspect is assigned only after
            // this check.
            if (sTransCode == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("sTransCode");
            }

            this.SAspect = sTransCode;
        }

        /// <summary>
        /// Check if adapter contains TransCode Aspect, and if its visibleToPRIRETIA is set as true (i.e. will not included ECOTransCode Aspects in test GUI) .
        /// If so, create a DB_TransCode Aspect.
        /// If not, create nothing and return.
        /// </summary>
        /// <param name="adapter"></param>
        public static void Check(HAdapter adapter)
        {
            if (adapter == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("adapter");
            }

            try
            {
                DB_TransCode myDB_TransCodeAspect; //OK to be null

                // The "as" cast gives null when the adapter's interface is not an
                // IGraphicsAdapter.
                IGraphicsAdapter iGraphicsAdapter = adapter.SAdapter.IAdapter as IGraphicsAdapter;
                STransCode sTransCode = iGraphicsAdapter.GetSAspect(STransCode.AspectName) as STransCode;

                // Both must hold: the aspect is found on the adapter and it is marked
                // VisibleToPRIRETIA. If either fails, nothing is created and the method returns
                // normally.
                if ((sTransCode != null) && (sTransCode.VisibleToPRIRETIA))
                {
                    // Only Privilege.Accessible lets the aspect through; any other privilege
                    // leaves AspectList unchanged.
                    if ((iGraphicsAdapter != null) && (iGraphicsAdapter.Accessible(STransCode.AspectName) == Privilege.Accessible))
                    {
                        myDB_TransCodeAspect = new DB_TransCode(adapter, sTransCode);
                        // The adapter's AspectList is the only place this method keeps the new
                        // instance.
                        adapter.AspectList.Add(myDB_TransCodeAspect);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure during lookup or construction goes to the reporting helper and is not
                // ignored here.
                LogMessages.ReportExceptionAndThrowException(ex);
            }
        }

        /// <summary>
        /// Destroy and Cleanup do no work; client-side teardown happens in Destroy_Client and
        /// Cleanup_Client.
        /// </summary>
        public override void Destroy()
        {
        }

        public static void Cleanup()
        {
        }

        /*****************************************\
         * GUI VM Thread                         *
        \*****************************************/

        public override void Initialize_Client()
        {
        }

        public override void Destroy_Client()
        {
            // A client torn down before any tree build has no controller to release. Setting the
            // field to null lets a later PrepareForBuild create a new one.
            if (myDBControlMainController != null)
            {
                myDBControlMainController.Destroy_Client();
                myDBControlMainController = null;
            }
        }


        public static void Cleanup_Client()
        {
            // The shared form belongs to the controller class rather than to any one instance, so
            // this cleanup is static.
            DB_TransCodeControl.Cleanup_Client();
        }

        // The dashboard castes call the aspects' shutdown by this name (DBCaste.Destroy_Client).
        public static void Cleanup_DB()
        {
            Cleanup_Client();
        }
        #endregion Construction

        #region BuildTree

        public sealed override void BuildTreeForAdvancedView(IDBTreeNodeRoot treeRoot)
        {
            if (treeRoot == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("treeRoot");
            }

            IDBTreePage dBTransCodePage = null;

            try
            {
                // The controller must exist before the page is added, because category.Add
                // receives it as the page's controller.
                PrepareForBuild();

                IDBTreeNodeSub category = treeRoot.Add(DBTreeNodes.SUB_VIDEO);

                // If the video category cannot be added, no page is created and the method ends
                // without error.
                if (category != null)
                {
                    category.Visible = true;

                    dBTransCodePage = category.Add(LEAF_VIDEO_CONVERSION, this, myDBControlMainController, HELP_FILE_NAME);

                    if (dBTransCodePage != null)
                    {
                        dBTransCodePage.Visible = true;
                        dBTransCodePage.LeafNode.Visible = true;
                        // Tags the page with the video transcoding keyword defined on MMVideo.
                        dBTransCodePage.AddKeyWord(MMVideo.VideoTransCodeKeyWord);
                    }
                }
            }
            catch (Exception ex)
            {
                // If a failure happens after the page was created, the page and its leaf are
                // hidden so a half-built page does not stay visible. The exception is then
                // reported.
                if (dBTransCodePage != null)
                {
                    dBTransCodePage.Visible = false;
                    dBTransCodePage.LeafNode.Visible = false;
                }

                LogMessages.ReportExceptionAndThrowException(ex);
            }
        }

        /// <summary>
        /// Must call this before every build!
        /// </summary>
        private void PrepareForBuild()
        {
            // An existing controller is reused across builds. A new one named MAIN_FORM is made
            // only on the first build, or on the first build after Destroy_Client.
            if (myDBControlMainController == null)
            {
                myDBControlMainController = new DB_TransCodeControl(MAIN_FORM);
            }
        }

        #endregion BuildTree
    }
}
