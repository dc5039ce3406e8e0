/*
 * Registers a dashboard aspect for the multi-VPU graphics feature on an adapter and places its
 * page in the dashboard navigation tree. The static Check inspects the adapter's aspect and, when
 * it is marked visible, constructs an instance and appends it to adapter.AspectList. The dashboard
 * then calls Initialize_Client, which adds hotkey localisations once per process and creates the
 * page controller. BuildNavigationTree hands that controller to each page it adds, and
 * Destroy_Client drops it. Cleanup_Client resets the static state shared by all instances: the
 * localisation flag, the string holder and the control's shared form.
 */
using System;

using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private.DBUI;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.MultiVPU2.Graphics.Shared;
using VELVIVEX.Localization.Foundation.Private;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.MultiVPU2.Graphics.Dashboard
{
    using MultiVPU2 = VELVIVEX.Localization.Foundation.Private.MultiVPU2;

    public sealed class DB_MultiVPU2 : DB_GraphicAspects
    {
        #region class fields.
        /// <summary>
        /// Form name passed to the controller constructor in CreateMultiVPU2Controller.
        /// </summary>
        static private readonly string MAIN_FORM = "MainForm";

        /// <summary>
        /// Leaf identifier used for every page this aspect adds, in all four branches of
        /// BuildNavigationTree.
        /// </summary>
        static private readonly string LEAF_MULTIVPU2 = "Leaf_MultiVPU2";

        /// <summary>
        /// Help file identifier attached to each page added to the tree.
        /// </summary>
        static private readonly string MULTIVPU2_HELP_FILE_NAME = "cot1281992233390";

        /// <summary>
        /// Static, so hotkey localisations are registered once for all instances until
        /// Cleanup_Client clears it.
        /// </summary>
        static private bool Localised_ = false;

        #endregion

        /// <summary>
        /// Lazily created on first read and shared by all instances. Assigning null disposes the
        /// current holder before clearing the field; assigning a non-null value replaces the field
        /// without disposing the previous holder. Cleanup_Client assigns null.
        /// </summary>
        internal static StringHolder StringHolder_
        {
            get
            {
                if (stringHolder_ == null)
                {
                    stringHolder_ = new StringHolder();
                }
                return stringHolder_;
            }
            set
            {
                if (value == null)
                {
                    if (stringHolder_ != null)
                    {
                        stringHolder_.Dispose();
                    }
                }
                stringHolder_ = value;
            }
        }
        #region class variables.
        /// <summary>
        /// Chooses the tree branch in BuildNavigationTree; stays false when the adapter is not an
        /// SGraphicsAdapter.
        /// </summary>
        private bool IsWorkStation_;
        /// <summary>
        /// Page controller; null until Initialize_Client runs and again after Destroy_Client.
        /// </summary>
        private DB_MultiVPU2Control MyDBControlAdvController_;

        private static StringHolder stringHolder_;
        #endregion


        #region methods
        /// <summary>
        /// Passes the aspect and caste names to the base, reads the workstation flag when the
        /// adapter is a graphics adapter, and stores the aspect through base.SAspect.
        /// </summary>
        internal DB_MultiVPU2(HAdapter adapter, SMultiVPU2 sMultiVPU2Aspect)
            : base(
            SMultiVPU2.AspectName,
            adapter,
            SGraphicsCaste.CasteName)
        {
            if (adapter.SAdapter is SGraphicsAdapter)
            {
                SGraphicsAdapter graphicsAdapter = adapter.SAdapter as SGraphicsAdapter;
                IsWorkStation_ = graphicsAdapter.IsWorkstation;
            }
            base.SAspect = sMultiVPU2Aspect;
        }

        /// <summary>
        /// Decides whether this aspect appears: an instance is added only when the adapter's
        /// interface is a graphics adapter and its MultiVPU2 aspect exists with VisibleToPRIRETIA
        /// set. A non-graphics adapter is reported through LogMessages, and exceptions raised in
        /// the try are caught and logged as "Constructor failed" instead of propagating.
        /// </summary>
        static public void Check(HAdapter adapter)
        {
            try
            {
                IGraphicsAdapter iGraphicsAdapter = adapter.SAdapter.IAdapter as IGraphicsAdapter;
                if (iGraphicsAdapter == null)
                {
                    LogMessages.ReportNullObjectAndThrowException("iGraphicsAdapter");
                }

                // The as cast yields null when the aspect is missing or of another type, and then
                // nothing is added.
                SMultiVPU2 sMultiVPU2 = adapter.SAdapter.IAdapter.GetSAspect(SMultiVPU2.AspectName) as SMultiVPU2;

                if (sMultiVPU2 != null)
                {
                    if (sMultiVPU2.VisibleToPRIRETIA == true)
                    {
                        DB_MultiVPU2 dB_MultiVPU2 = new DB_MultiVPU2(adapter, sMultiVPU2);
                        adapter.AspectList.Add(dB_MultiVPU2);
                    }
                }



            }
            catch (Exception e)
            {
                string errDescription = "Constructor failed";
                LogMessages.Exception(e, errDescription);
            }
        }

        //Aspect
        public override void Destroy()
        {

        }

        //Aspect
        static public void Cleanup()
        {

        }


        //DB_REFRESH
        public override void Initialize_Client()
        {
            // The static flag makes localisation run only for the first instance initialised after
            // start or after Cleanup_Client.
            if (!Localised_)
            {
                LocalizeHotkeys();
                Localised_ = true;
            }
            // Reuses an existing controller, so repeated calls keep one controller per instance.
            CreateMultiVPU2Controller();
        }

        //DB_REFRESH
        public override void Destroy_Client()
        {
            // Releases the controller's view model and drops the reference so a later
            // Initialize_Client builds a fresh controller.
            if (MyDBControlAdvController_ != null)
            {
                MyDBControlAdvController_.Destroy_Client();
                MyDBControlAdvController_ = null;
            }
        }

        /// <summary>
        /// Static teardown for all instances: resets the flag so localisations are added again,
        /// disposes the string holder through its setter, and disposes the control's shared form.
        /// </summary>
        static public void Cleanup_Client()
        {
            if (Localised_)
            {
                Localised_ = false;
            }
            StringHolder_ = null;
            DB_MultiVPU2Control.Cleanup_Client();
        }

        //DB_REFRESH
        public override void BuildNavigationTree(IDBTreeNodeRoot treeRoot)
        {
            // A null root returns quietly, unlike failures inside the try, which are rethrown.
            if (treeRoot == null)
            {
                return;
            }
            IDBTreeNodeSub SubPerformance=null;
            IDBTreeNodeSub SubGraphics_Performance=null;

            try
            {
                // Every user type gets a page under the performance node. Users also get a page
                // under a sub-node of the workstation or 3D node; other user types get it directly
                // under the workstation or 3D node. Each page receives the current controller,
                // which is null if Initialize_Client has not run.
                if (treeRoot.UserType == UserType.User)
                {
                    SubPerformance = treeRoot.Add(DBTreeNodes.SUB_PERFORMANCE);
                    if (SubPerformance != null)
                    {
                        SubPerformance.Visible = true;
                        IDBTreePage mainMultiVPU2Page = SubPerformance.Add(LEAF_MULTIVPU2, this, MyDBControlAdvController_, MULTIVPU2_HELP_FILE_NAME);
                        if (mainMultiVPU2Page != null)
                        {
                            mainMultiVPU2Page.Visible = true;
                            mainMultiVPU2Page.LeafNode.Visible = true;
                            mainMultiVPU2Page.AddKeyWord(MultiVPU2.PerformanceMVPU2KeyWord);
                        }
                    }

                    // Workstation adapters place the second page under the workstation node, all
                    // others under the 3D node.
                    if (IsWorkStation_)
                    {
                        SubGraphics_Performance = treeRoot.Add(DBTreeNodes.SUB_FIREPRO);
                        if (SubGraphics_Performance != null)
                        {
                            SubGraphics_Performance.Visible = true;
                            IDBTreeNodeSub SubNewNode_Leaf = SubGraphics_Performance.Add(DBTreeNodes.SUB_GRAPHICSPERFORMANCE);
                            if (SubNewNode_Leaf != null)
                            {
                                SubNewNode_Leaf.Visible = true;
                                IDBTreePage MyPage = SubNewNode_Leaf.Add(LEAF_MULTIVPU2, this, MyDBControlAdvController_, MULTIVPU2_HELP_FILE_NAME);
                                if (MyPage != null)
                                {
                                    MyPage.Visible = true;
                                    MyPage.LeafNode.Visible = true;
                                    MyPage.AddKeyWord(MultiVPU2.PerformanceMVPU2KeyWord);
                                }
                            }
                        }
                    }
                    else
                    {
                        SubGraphics_Performance = treeRoot.Add(DBTreeNodes.SUB_3D);
                        if (SubGraphics_Performance != null)
                        {
                            SubGraphics_Performance.Visible = true;
                            IDBTreeNodeSub SubNewNode_Leaf = SubGraphics_Performance.Add(DBTreeNodes.SUB_3D_PERFORMANCE);
                            if (SubNewNode_Leaf != null)
                            {
                                SubNewNode_Leaf.Visible = true;
                                IDBTreePage MyPage = SubNewNode_Leaf.Add(LEAF_MULTIVPU2, this, MyDBControlAdvController_, MULTIVPU2_HELP_FILE_NAME);
                                if (MyPage != null)
                                {
                                    MyPage.Visible = true;
                                    MyPage.LeafNode.Visible = true;
                                    MyPage.AddKeyWord(MultiVPU2.PerformanceMVPU2KeyWord);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Same performance page as in the user branch; only the branches below differ.
                    SubPerformance = treeRoot.Add(DBTreeNodes.SUB_PERFORMANCE);
                    if (SubPerformance != null)
                    {
                        SubPerformance.Visible = true;
                        IDBTreePage mainMultiVPU2Page = SubPerformance.Add(LEAF_MULTIVPU2, this, MyDBControlAdvController_, MULTIVPU2_HELP_FILE_NAME);
                        if (mainMultiVPU2Page != null)
                        {
                            mainMultiVPU2Page.Visible = true;
                            mainMultiVPU2Page.LeafNode.Visible = true;
                            mainMultiVPU2Page.AddKeyWord(MultiVPU2.PerformanceMVPU2KeyWord);
                        }
                    }

                    if (IsWorkStation_)
                    {
                        SubGraphics_Performance = treeRoot.Add(DBTreeNodes.SUB_FIREPRO);
                        if (SubGraphics_Performance != null)
                        {
                            SubGraphics_Performance.Visible = true;
                            // Page attached directly to the top-level node, without the
                            // intermediate sub-node used for users.
                            IDBTreePage MyPage = SubGraphics_Performance.Add(LEAF_MULTIVPU2, this, MyDBControlAdvController_, MULTIVPU2_HELP_FILE_NAME);
                            if (MyPage != null)
                            {
                                MyPage.Visible = true;
                                MyPage.LeafNode.Visible = true;
                                MyPage.AddKeyWord(MultiVPU2.PerformanceMVPU2KeyWord);
                            }
                        }
                    }
                    else
                    {
                        SubGraphics_Performance = treeRoot.Add(DBTreeNodes.SUB_3D);
                        if (SubGraphics_Performance != null)
                        {
                            SubGraphics_Performance.Visible = true;
                            IDBTreePage MyPage = SubGraphics_Performance.Add(LEAF_MULTIVPU2, this, MyDBControlAdvController_, MULTIVPU2_HELP_FILE_NAME);
                            if (MyPage != null)
                            {
                                MyPage.Visible = true;
                                MyPage.LeafNode.Visible = true;
                                MyPage.AddKeyWord(MultiVPU2.PerformanceMVPU2KeyWord);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Logs, then rethrows wrapped in ApplicationException so the caller sees the
                // failure.
                string errDescription = "Building the tree failed";
                LogMessages.Exception(e, errDescription);
                throw new ApplicationException(errDescription, e);
            }

        }
        #endregion methods

        /// <summary>
        /// Creates the controller only if none exists; called from Initialize_Client.
        /// </summary>
        private void CreateMultiVPU2Controller()
        {
            if (MyDBControlAdvController_ == null)
            {
                MyDBControlAdvController_ = new DB_MultiVPU2Control(MAIN_FORM);
            }
        }

        /// <summary>
        /// Registers two localisation keys built from the caste and aspect names: the two-part key
        /// maps to the leaf title, and the three-part key ending in a hotkey label maps to the
        /// hotkey text.
        /// </summary>
        private void LocalizeHotkeys()
        {
            ILocalisationKey keyHotkeyToggleCrossfire = Localisations.NewILocalisationKey(new string[] { SGraphicsCaste.CasteName, SMultiVPU2.AspectName});

            IDBForm.AddLocalisation(keyHotkeyToggleCrossfire, Navigation.Leaf_MultiVPU2_Title);

            ILocalisationKey keyHotkeyToggleCF = Localisations.NewILocalisationKey(new string[] { SGraphicsCaste.CasteName, SMultiVPU2.AspectName, "Toggle CrossFire" });

            IDBForm.AddLocalisation(keyHotkeyToggleCF, MultiVPU2.lblstrHotkeyToggleCF);
        }
    }
}
