/*
 * Registers a dashboard aspect for an adapter whose MultiVPU4 aspect is present and visible, and
 * places its configure and diagnostics pages in the dashboard navigation tree. The static Check
 * factory builds the instance and adds it to the adapter's aspect list. Initialize_Client then
 * creates the two page controllers, BuildNavigationTree hands them to the tree pages, and
 * Destroy_Client releases them. Cleanup_Client is static and resets state shared by all instances:
 * the Localised_ flag, the lazily created StringHolder, and the static cleanup of both controller
 * types. The workstation flag read in the constructor chooses which branch of the tree gets the
 * second copy of the pages.
 */
using System;
using VELVIVEX.CLI.Aspect.MultiVPU4.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.Localization.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.MultiVPU4.Graphics.Dashboard
{
    using MultiVPU4 = VELVIVEX.Localization.Foundation.Private.MultiVPU4;

    /// <summary>
    /// Dashboard MultiVPU4 Start Up.
    /// </summary>
    public sealed class DB_MultiVPU4 : DB_GraphicAspects
    {
        #region Constants
        /// <summary>
        /// Form name given to both controller constructors.
        /// </summary>
        private static readonly String MAIN_FORM = "MainForm";
        /// <summary>
        /// Leaf keys for the two pages; every placement in BuildNavigationTree reuses this same
        /// pair.
        /// </summary>
        private static readonly String LEAF_MULTIVPU4CONFIGURE = "Leaf_MultiVPU4Configure";
        private static readonly String LEAF_MULTIVPU4DIAGNOSTICS = "Leaf_MultiVPU4Diagnostics";
        /// <summary>
        /// Help identifiers passed as the fourth argument to each page Add call, configure and
        /// diagnostics respectively.
        /// </summary>
        private static readonly String CONFIGURE_HELP_FILE_NAME = "cot1281992044426";//MultiGPU4ConfigurePage";
        private static readonly String DIAG_HELP_FILE_NAME = "cot1281992102190";//MultiGPU4DiagnosticsPage";
        #endregion Constants

        #region Members
        /// <summary>
        /// When true, BuildNavigationTree puts the second copy of the pages under the FirePro node
        /// rather than the 3D node.
        /// </summary>
        private Boolean IsWorkStation_;
        /// <summary>
        /// Created by Initialize_Client and set back to null by Destroy_Client, so
        /// BuildNavigationTree only hands a live controller to the pages between those two calls.
        /// </summary>
        private DB_MultiVPU4ConfigureControl MyDBControlConfigureController_;
        private DB_MultiVPU4DiagControl MyDBControlDiagController_;
        /// <summary>
        /// Static, so it is shared by every instance; only Initialize_Client and Cleanup_Client
        /// touch it.
        /// </summary>
        private static Boolean Localised_ = false;
        /// <summary>
        /// Backing field for StringHolder_, shared by all instances.
        /// </summary>
        private static StringHolder stringHolder_ = null;
        #endregion Members

        #region Internal Props
        /// <summary>
        /// The getter creates the instance on first read and returns that same one afterwards.
        /// Assigning null disposes the current instance, if any, and clears the field, so the next
        /// read builds a new one.
        /// </summary>
        internal static StringHolder StringHolder_
        {
            get
            {
                if (stringHolder_ == null)
                    stringHolder_ = new StringHolder();
                return stringHolder_;
            }
            set
            {
                if (value == null)
                {
                    if (stringHolder_ != null)
                        stringHolder_.Dispose();
                }
                stringHolder_ = value;
            }
        }
        #endregion internal Props

        #region Constructors
        // The constructor is called by the Check() factory method once the check
        // if the hardware is present are done
        /// <summary>
        /// Constructor for class DB_MultiVPU4.
        /// </summary>
        /// <param name="adapter">The adapter.</param>
        /// <param name="sMultiVPU4Aspect">The MultiVPU4 aspect.</param>
        internal DB_MultiVPU4(HAdapter adapter, SQuad sMultiVPU4Aspect) :
            base(SQuad.AspectName, adapter, SGraphicsCaste.CasteName)
        {
            // The cast yields null for an adapter that is not a graphics adapter, and
            // IsWorkStation_ then keeps its default of false.
            SGraphicsAdapter sGraphicsAdapter = adapter.SAdapter as SGraphicsAdapter;

            if (sGraphicsAdapter != null)
            {
                IsWorkStation_ = sGraphicsAdapter.IsWorkstation;
            }
            // Stores the aspect that Check already found on the adapter.
            SAspect = sMultiVPU4Aspect;
        }

        #endregion Constructors

        #region Static Factory Method

        /// <summary>
        /// Check if all the conditions for the presence of the MultiVPU4 aspect are satisfied.        
        /// </summary>
        /// <param name="adapter">The I adapter on which to check for the aspect.</param>
        public static new void Check(HAdapter adapter)
        {
            // Any exception in this block is logged and swallowed, so Check returns normally and
            // the adapter simply gets no aspect added.
            try
            {
                IGraphicsAdapter iGraphicsAdapter = adapter.SAdapter.IAdapter as IGraphicsAdapter;
                if (iGraphicsAdapter == null)
                {
                    LogMessages.ReportNullObjectAndThrowException("iGraphicsAdapter");
                }

                // The as-cast turns both a missing aspect and one of another type into null, which
                // the test below rejects.
                SQuad sMultiVPUAspect = adapter.SAdapter.IAdapter.GetSAspect(SQuad.AspectName) as SQuad;

                // If we got the SMultiVPU4, we need to check that PRIRETIA is allowed
                // to see it.
                if (sMultiVPUAspect != null && sMultiVPUAspect.VisibleToPRIRETIA)
                {
                    // instantiate the object and add it in the adapter list
                    DB_MultiVPU4 newDBMultiVPU4Aspect = new DB_MultiVPU4(adapter, sMultiVPUAspect);
                    // Only an aspect that exists and is visible reaches this point.
                    adapter.AspectList.Add(newDBMultiVPU4Aspect);
                }
            }
            catch (Exception exception)
            {
                String message = "Constructor failed";
                LogMessages.Exception(exception, message);
            }
        }
        #endregion Static Factory Method

        #region IDB_Aspect Methods

        /// <summary>
        /// Non-static version for freeing resources
        /// </summary>
        public override void Destroy()
        {
        }

        /// <summary>
        /// Static version for freeing resources referenced by the object.
        /// </summary>
        public static void Cleanup()
        {
        }

        /// <summary>
        /// Client side initialization.
        /// </summary>
        public override void Initialize_Client()
        {
            // Must be called once only - Common to all DB_GraphicAspects
            if (!Localised_)
            {
                // The flag only records that client setup ran; the controllers below are created
                // on every call whatever its value.
                Localised_ = true;
            }
            // Both Create helpers do nothing when their controller already exists, so repeated
            // calls keep the first controllers.
            CreateMultiVPU4DiagnosticsController();
            CreateMultiVPU4ConfigureController();
        }

        /// <summary>
        /// Client side destruction.
        /// </summary>
        public override void Destroy_Client()
        {
            if (MyDBControlConfigureController_ != null)
            {
                // The controller tears down its client side before the field is cleared; clearing
                // lets a later Initialize_Client create a fresh controller instead of reusing the
                // destroyed one.
                MyDBControlConfigureController_.Destroy_Client();
                MyDBControlConfigureController_ = null;
            }

            if (MyDBControlDiagController_ != null)
            {
                MyDBControlDiagController_.Destroy_Client();
                MyDBControlDiagController_ = null;
            }
        }

        /// <summary>
        /// Client-side cleanup
        /// </summary>
        public static void Cleanup_Client()
        {
            //must be called after the last destroy for every DB_MultiVPU4!
            if (Localised_)
            {
                Localised_ = false;
            }

            // Assigning null goes through the property setter, which disposes the shared
            // StringHolder if one was created; a later read of StringHolder_ builds a new one.
            StringHolder_ = null;
            // The static cleanup of both controller types runs after the shared StringHolder is
            // released.
            DB_MultiVPU4ConfigureControl.Cleanup_Client();
            DB_MultiVPU4DiagControl.Cleanup_Client();
        }

        /// <summary>
        /// Build the navigation tree for the Dashboard.
        /// </summary>
        public override void BuildNavigationTree(IDBTreeNodeRoot treeRoot)
        {
            // A null root leaves nothing to fill, so no pages are added.
            if (treeRoot == null)
                return;

            IDBTreeNodeSub subPerfNode = null;
            IDBTreeNodeSub sub3DNode = null;
            IDBTreeNodeSub subFireProNode = null;
            try
            {
                // The pages go under the Performance node and again under a second node chosen by
                // IsWorkStation_. For an ADVANCED user the second copy sits one level deeper,
                // under FirePro then GraphicsPerformance or under 3D then 3D Performance. For
                // other users it goes straight under FirePro or 3D. Example: a non-advanced user
                // on a workstation gets the pages under Performance and under FirePro.
                if (treeRoot.UserType == UserType.ADVANCED)
                {
                    subPerfNode = treeRoot.Add(DBTreeNodes.SUB_PERFORMANCE);
                    if (subPerfNode != null)
                    {
                        subPerfNode.Visible = true;
                        // Both placements receive the same controller instances and help
                        // identifiers, so the two copies of each page share one controller.
                        IDBTreePage Page_MultiVPU4Configure = subPerfNode.Add(LEAF_MULTIVPU4CONFIGURE, this, MyDBControlConfigureController_, CONFIGURE_HELP_FILE_NAME);
                        IDBTreePage Page_MultiVPU4Diagnostics = subPerfNode.Add(LEAF_MULTIVPU4DIAGNOSTICS, this, MyDBControlDiagController_, DIAG_HELP_FILE_NAME);

                        // Visibility and search keywords are set only when both pages were
                        // created; if either Add returns null, neither page is touched here.
                        if (Page_MultiVPU4Configure != null && Page_MultiVPU4Diagnostics != null)
                        {
                            Page_MultiVPU4Configure.Visible = true;
                            Page_MultiVPU4Diagnostics.Visible = true;
                            Page_MultiVPU4Configure.LeafNode.Visible = true;
                            Page_MultiVPU4Diagnostics.LeafNode.Visible = true;
                            // Each page gets the keyword for its own kind, diagnostics or
                            // configure, from the MultiVPU4 localization strings.
                            Page_MultiVPU4Diagnostics.AddKeyWord(MultiVPU4.PerformanceMVPU4DiagnosticsKeyWord);
                            Page_MultiVPU4Configure.AddKeyWord(MultiVPU4.PerformanceMVPU4ConfigureKeyWord);
                        }
                    }

                    // Workstation adapters get the second copy under FirePro, nested in its
                    // GraphicsPerformance sub node.
                    if (IsWorkStation_)
                    {
                        subFireProNode = treeRoot.Add(DBTreeNodes.SUB_FIREPRO);
                        if (subFireProNode != null)
                        {
                            subFireProNode.Visible = true;
                            IDBTreeNodeSub subPerfNodeFirePro = subFireProNode.Add(DBTreeNodes.SUB_GRAPHICSPERFORMANCE);
                            if (subPerfNodeFirePro != null)
                            {
                                subPerfNodeFirePro.Visible = true;
                                IDBTreePage Page_MultiVPU4Configure = subPerfNodeFirePro.Add(LEAF_MULTIVPU4CONFIGURE, this, MyDBControlConfigureController_, CONFIGURE_HELP_FILE_NAME);
                                IDBTreePage Page_MultiVPU4Diagnostics = subPerfNodeFirePro.Add(LEAF_MULTIVPU4DIAGNOSTICS, this, MyDBControlDiagController_, DIAG_HELP_FILE_NAME);

                                if (Page_MultiVPU4Configure != null && Page_MultiVPU4Diagnostics != null)
                                {
                                    Page_MultiVPU4Configure.Visible = true;
                                    Page_MultiVPU4Diagnostics.Visible = true;
                                    Page_MultiVPU4Configure.LeafNode.Visible = true;
                                    Page_MultiVPU4Diagnostics.LeafNode.Visible = true;
                                    Page_MultiVPU4Diagnostics.AddKeyWord(MultiVPU4.PerformanceMVPU4DiagnosticsKeyWord);
                                    Page_MultiVPU4Configure.AddKeyWord(MultiVPU4.PerformanceMVPU4ConfigureKeyWord);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Non-workstation adapters get the second copy under 3D, nested in its 3D
                        // Performance sub node.
                        sub3DNode = treeRoot.Add(DBTreeNodes.SUB_3D);
                        IDBTreeNodeSub sub3DPerfNode = sub3DNode.Add(DBTreeNodes.SUB_3D_PERFORMANCE);
                        if (sub3DPerfNode != null)
                        {
                            sub3DPerfNode.Visible = true;
                            IDBTreePage Page_MultiVPU4Configure = sub3DPerfNode.Add(LEAF_MULTIVPU4CONFIGURE, this, MyDBControlConfigureController_, CONFIGURE_HELP_FILE_NAME);
                            IDBTreePage Page_MultiVPU4Diagnostics = sub3DPerfNode.Add(LEAF_MULTIVPU4DIAGNOSTICS, this, MyDBControlDiagController_, DIAG_HELP_FILE_NAME);

                            if (Page_MultiVPU4Configure != null && Page_MultiVPU4Diagnostics != null)
                            {
                                Page_MultiVPU4Configure.Visible = true;
                                Page_MultiVPU4Diagnostics.Visible = true;
                                Page_MultiVPU4Configure.LeafNode.Visible = true;
                                Page_MultiVPU4Diagnostics.LeafNode.Visible = true;
                                Page_MultiVPU4Diagnostics.AddKeyWord(MultiVPU4.PerformanceMVPU4DiagnosticsKeyWord);
                                Page_MultiVPU4Configure.AddKeyWord(MultiVPU4.PerformanceMVPU4ConfigureKeyWord);
                            }
                        }
                    }
                }
                else
                {
                    // For non-advanced users the Performance placement is the same as above.
                    subPerfNode = treeRoot.Add(DBTreeNodes.SUB_PERFORMANCE);
                    if (subPerfNode != null)
                    {
                        subPerfNode.Visible = true;
                        IDBTreePage Page_MultiVPU4Configure = subPerfNode.Add(LEAF_MULTIVPU4CONFIGURE, this, MyDBControlConfigureController_, CONFIGURE_HELP_FILE_NAME);
                        IDBTreePage Page_MultiVPU4Diagnostics = subPerfNode.Add(LEAF_MULTIVPU4DIAGNOSTICS, this, MyDBControlDiagController_, DIAG_HELP_FILE_NAME);

                        if (Page_MultiVPU4Configure != null && Page_MultiVPU4Diagnostics != null)
                        {
                            Page_MultiVPU4Configure.Visible = true;
                            Page_MultiVPU4Diagnostics.Visible = true;
                            Page_MultiVPU4Configure.LeafNode.Visible = true;
                            Page_MultiVPU4Diagnostics.LeafNode.Visible = true;
                            Page_MultiVPU4Diagnostics.AddKeyWord(MultiVPU4.PerformanceMVPU4DiagnosticsKeyWord);
                            Page_MultiVPU4Configure.AddKeyWord(MultiVPU4.PerformanceMVPU4ConfigureKeyWord);
                        }
                    }

                    if (IsWorkStation_)
                    {
                        // In this branch the pages are added directly to the FirePro node, with no
                        // GraphicsPerformance level between.
                        subFireProNode = treeRoot.Add(DBTreeNodes.SUB_FIREPRO);
                        IDBTreePage Page_MultiVPU4Configure = subFireProNode.Add(LEAF_MULTIVPU4CONFIGURE, this, MyDBControlConfigureController_, CONFIGURE_HELP_FILE_NAME);
                        IDBTreePage Page_MultiVPU4Diagnostics = subFireProNode.Add(LEAF_MULTIVPU4DIAGNOSTICS, this, MyDBControlDiagController_, DIAG_HELP_FILE_NAME);

                        if (Page_MultiVPU4Configure != null && Page_MultiVPU4Diagnostics != null)
                        {
                            Page_MultiVPU4Configure.Visible = true;
                            Page_MultiVPU4Diagnostics.Visible = true;
                            Page_MultiVPU4Configure.LeafNode.Visible = true;
                            Page_MultiVPU4Diagnostics.LeafNode.Visible = true;
                            Page_MultiVPU4Diagnostics.AddKeyWord(MultiVPU4.PerformanceMVPU4DiagnosticsKeyWord);
                            Page_MultiVPU4Configure.AddKeyWord(MultiVPU4.PerformanceMVPU4ConfigureKeyWord);
                        }
                    }
                    else
                    {
                        // In this branch the 3D node itself is made visible and receives the pages
                        // directly, with no 3D Performance level.
                        sub3DNode = treeRoot.Add(DBTreeNodes.SUB_3D);
                        if (sub3DNode != null)
                        {
                            sub3DNode.Visible = true;
                            IDBTreePage Page_MultiVPU4Configure = sub3DNode.Add(LEAF_MULTIVPU4CONFIGURE, this, MyDBControlConfigureController_, CONFIGURE_HELP_FILE_NAME);
                            IDBTreePage Page_MultiVPU4Diagnostics = sub3DNode.Add(LEAF_MULTIVPU4DIAGNOSTICS, this, MyDBControlDiagController_, DIAG_HELP_FILE_NAME);

                            if (Page_MultiVPU4Configure != null && Page_MultiVPU4Diagnostics != null)
                            {
                                Page_MultiVPU4Configure.Visible = true;
                                Page_MultiVPU4Diagnostics.Visible = true;
                                Page_MultiVPU4Configure.LeafNode.Visible = true;
                                Page_MultiVPU4Diagnostics.LeafNode.Visible = true;
                                Page_MultiVPU4Diagnostics.AddKeyWord(MultiVPU4.PerformanceMVPU4DiagnosticsKeyWord);
                                Page_MultiVPU4Configure.AddKeyWord(MultiVPU4.PerformanceMVPU4ConfigureKeyWord);
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Unlike Check, a failure here is logged and then rethrown wrapped in an
                // ApplicationException with the same message, so the caller building the tree sees
                // it.
                String msg = "Building the tree failed";
                LogMessages.Exception(exc, msg);
                throw new ApplicationException(msg, exc);
            }
        }

        #endregion IDB_Aspect Methods

        #region Utility Functions

        /// <summary>
        /// Creation depends on the field being null, so a repeated Initialize_Client does not
        /// replace a live controller.
        /// </summary>
        private void CreateMultiVPU4ConfigureController()
        {
            //creating the controller
            if (MyDBControlConfigureController_ == null)
            {
                MyDBControlConfigureController_ = new DB_MultiVPU4ConfigureControl(MAIN_FORM);
            }
        }

        /// <summary>
        /// Follows the same pattern as the configure helper, and this controller is also built with
        /// the MAIN_FORM name.
        /// </summary>
        private void CreateMultiVPU4DiagnosticsController()
        {
            // Create the controller
            if (MyDBControlDiagController_ == null)
            {
                MyDBControlDiagController_ = new DB_MultiVPU4DiagControl(MAIN_FORM);
            }
        }

        #endregion Utility Functions
    }
}
