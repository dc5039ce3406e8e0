/*
 * Builds the dashboard entry for the MultiVPU2 graphics aspect. The static Check method creates an
 * instance when the adapter exposes a visible SMultiVPU2 aspect and adds it to the adapter's
 * aspect list. The constructor caches workstation, mobile-platform, OS and slave-count information
 * taken from the adapter and its caste. Initialize_Client decides whether dual-graphics mode
 * applies and creates the view-model controller. BuildNavigationTree then hands that controller to
 * a single leaf, so it must run after Initialize_Client or the leaf receives a null controller.
 * Destroy_Client releases the controller, and the static Cleanup_Client resets the shared flag and
 * cleans up the controller class.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Resources;
using System.Xml.Serialization;
using System.Reflection.Emit;
using System.Diagnostics.CodeAnalysis;

using VELVIVEX.CLI.Component.Client.Shared.Private;
using IDBAspect = VELVIVEX.CLI.Component.Dashboard.Shared.IDBAspect;
using IDBAspectViewModelController = VELVIVEX.CLI.Component.Dashboard.Shared.IDBAspectViewModelController;
using DBCaste = VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.DB_GraphicAspects;
using DBTreeNodes = VELVIVEX.CLI.Component.Dashboard.Shared.DBTreeNodes;
using IDBTreeNodeRoot = VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreeNodeRoot;
using IDBTreeNodeParent = VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreeNodeParent;
using IDBTreeNode = VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreeNode;
using IDBTreeNodeSub = VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreeNodeSub;
using IDBTreePage = VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreePage;
using IDBTreeLocation = VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreeLocation;
using LogMessages = VELVIVEX.LOG.Foundation.LogMessages;

using SCCAA = VELVIVEX.CLI.Foundation.SCCAA;
using SMultiVPU2 = VELVIVEX.CLI.Aspect.MultiVPU2.Graphics.Shared.SMultiVPU2;

namespace VELVIVEX.CLI.Aspect.MultiVPU2.Graphics.Dashboard
{
    /// <summary>
    /// This implements the MultiVPU2 Dashboard class
    /// </summary>
    public sealed class DB_MultiVPU2 : DBCaste
    {
        #region Constants

        #endregion

        #region Local Declarations
        /// <summary>
        /// Leaf key shared by both variants; the dual-graphics variant differs only in help file
        /// and in the title and description it is given afterwards.
        /// </summary>
        static readonly string LEAF_MULTIVPU2 = "Leaf_MultiVPU2";
        /// <summary>
        /// Help file used for the leaf when DualGraphics_ is false; the next constant is used when
        /// it is true.
        /// </summary>
        static readonly string MULTIVPU2_HELP_FILE_NAME = "cot1281992233390";
        static readonly string MULTIVPU2_HELP_FILE_NAME_DUALGRAPHICS = "cot1311952950091";
        /// <summary>
        /// Stays null when the caste's SCaste is not an SGraphicsCaste, in which case IsMobileASIC_
        /// keeps its previous value.
        /// </summary>
        private VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste sgc;
        /// <summary>
        /// Stays false unless the adapter's SAdapter is an SGraphicsAdapter; it chooses the tree
        /// node for the leaf and disables dual-graphics mode when true.
        /// </summary>
        private bool IsWorkStation_ = false;

        /// <summary>
        /// Null until Initialize_Client runs and again after Destroy_Client.
        /// </summary>
        private DB_MultiVPU2ViewModelController DB_MultiVPU2ViewModelController_ = null;

        /// <summary>
        /// Length of the aspect's SlavesList, or 0 when the aspect or list is null; IsDualGraphics
        /// reads it again before using it.
        /// </summary>
        private int NumberOfSlaves = 0;
        #endregion

        #region Public Functions
        /// <summary>
        /// Constructor
        /// </summary>
        internal DB_MultiVPU2(VELVIVEX.CLI.Foundation.HAdapter adapter, SMultiVPU2 sMultiVPU2Aspect)
            : base(SMultiVPU2.AspectName, adapter, VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste.CasteName)
        {
            // Assigned first because the slave count below reads it back through SAspect.
            this.SAspect = sMultiVPU2Aspect;
            VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter sa = adapter.SAdapter as VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter;
            if (sa != null)
            {
                this.IsWorkStation_ = sa.IsWorkstation;
            }
            sgc = adapter.Caste.SCaste as VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste;
            if (sgc != null)
            {
                // IsMobileASIC_ is static, so the most recently constructed instance sets it for
                // every instance.
                IsMobileASIC_ = (VELVIVEX.CLI.Caste.Graphics.Shared.Platform.PlatformMobile == sgc.Platform.Platform.Current) ? true : false;
            }
            var igc = adapter.Caste.SCaste.ICaste as VELVIVEX.CLI.Caste.Graphics.Shared.IGraphicsCaste;
            // Also static; a failure in this constructor reaches the catch in Check, so the aspect
            // is not added to the adapter.
            IsOSTypeVistaOrAbove_ = igc.IsOSTypeVistaOrAbove();
            // Setting objects from interface.
            SMultiVPU2 sa2 = SAspect as SMultiVPU2;
            // A null aspect or slave list leaves NumberOfSlaves at 0.
            if (sa2!=null && sa2.SlavesList != null)
            {
                NumberOfSlaves = sa2.SlavesList.Length;
            }

        }

        /// <summary>
        /// Check
        /// </summary>
        static public void Check(VELVIVEX.CLI.Foundation.HAdapter adapter)
        {
            try
            {
                // A non-graphics adapter is reported as a null object; whatever is thrown in this
                // block is logged by the catch below instead of reaching the caller.
                VELVIVEX.CLI.Caste.Graphics.Shared.IGraphicsAdapter iga = adapter.SAdapter.IAdapter as VELVIVEX.CLI.Caste.Graphics.Shared.IGraphicsAdapter;
                if (iga == null)
                {
                    LogMessages.ReportNullObjectAndThrowException("iGraphicsAdapter");
                }
                SMultiVPU2 sMultiVPU2Aspect = adapter.SAdapter.IAdapter.GetSAspect(SMultiVPU2.AspectName) as SMultiVPU2;
                // The aspect is registered only when it exists and is marked VisibleToPRIRETIA;
                // otherwise the adapter's list is left unchanged.
                if (sMultiVPU2Aspect != null && sMultiVPU2Aspect.VisibleToPRIRETIA)
                {
                    // Add the aspect to the adapter
                    DB_MultiVPU2 instance = new DB_MultiVPU2(adapter, sMultiVPU2Aspect);
                    adapter.AspectList.Add(instance);
                }
            }
            catch (Exception ex)
            {
                string message = "Constructor failed";
                LogMessages.Exception(ex, message);
            }
        }

        /*********************************************
         * Destroy - Aspect level destroy function.  *
         *********************************************/
        /// <summary>
        /// Destroy
        /// </summary>
        public override void Destroy()
        {
            //nothing as yet
        }

        /*************************************************
        * Cleanup - Class level cleanup function.        *
        *************************************************/
        /// <summary>
        /// Cleanup
        /// </summary>
        static public void Cleanup()
        {
            //nothing as yet
        }

        /********************************************
         * Initialize - Called to Create the Client
        *********************************************/
        /// <summary>
        /// Initialize_Client
        /// </summary>
        public override void Initialize_Client()
        {
            // DualGraphics_ is static, so every Initialize_Client call recomputes it for all
            // instances.
            DualGraphics_ = IsDualGraphics();

            // Only the shared flag is set here; Cleanup_Client clears it again.
            if (!Localised_)
            {
                Localised_ = true;
            }

            // Must come before BuildNavigationTree, which passes this controller to the leaf it
            // creates.
            CreateMultiVPU2Controller();
        }

        /********************************************
         * Destroy - Called to Destroy the Client
         *********************************************/
        /// <summary>
        /// Destroy_Client
        /// </summary>
        public override void Destroy_Client()
        {
            if (DB_MultiVPU2ViewModelController_ != null)
            {
                // Setting the field to null after Destroy turns a repeated Destroy_Client call
                // into a no-op.
                DB_MultiVPU2ViewModelController_.Destroy();
                DB_MultiVPU2ViewModelController_ = null;
            }
        }

        /*********************************************
         * Cleanup - Class level cleanup function.   *
         *********************************************/
        /// <summary>
        /// Cleanup_Client
        /// </summary>
        static public void Cleanup_Client()
        {
            try
            {
                // Resets the flag that Initialize_Client sets, so a later Initialize_Client sets
                // it again.
                if (Localised_)
                {
                    Localised_ = false;
                }
                // Class-level cleanup of the controller type; exceptions are logged and not
                // rethrown.
                DB_MultiVPU2ViewModelController.Cleanup();
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /********************************************
         * BuildNavigationTree - Called to build the tree nodes and leafs
         *********************************************/
        /// <summary>
        /// BuildNavigationTree
        /// </summary>
        public override void BuildNavigationTree(IDBTreeNodeRoot treeRoot)
        {
            // A null root adds nothing and raises no error.
            if (treeRoot == null)
            {
                return;
            }
            IDBTreeNodeSub node = null;
            IDBTreeNodeSub treenode = null;
            IDBTreePage leaf = null;

            try
            {
                // Workstation adapters place the leaf under the workstation sub-node and other
                // adapters under the 3D sub-node; both branches otherwise do the same work.
                if (IsWorkStation_)
                {
                    treenode = treeRoot.Add(DBTreeNodes.SUB_FIREPRO);
                    if (treenode != null)
                    {
                        treenode.Visible = true;
                        if (DualGraphics_)
                        {
                            // In dual-graphics mode the leaf gets the alternate help file, and its
                            // identity is replaced with the dual-graphics title and description.
                            leaf = treenode.Add(LEAF_MULTIVPU2, this, DB_MultiVPU2ViewModelController_, MULTIVPU2_HELP_FILE_NAME_DUALGRAPHICS);
                            leaf.LeafNode.ChangeIdentity(Localization.Foundation.Private.MultiVPU2.Leaf_MultiVPU2_DualGraphics_Title, Localization.Foundation.Private.MultiVPU2.Leaf_MultiVPU2_DualGraphics_Desc);
                        }
                        else
                        {
                            leaf = treenode.Add(LEAF_MULTIVPU2, this, DB_MultiVPU2ViewModelController_, MULTIVPU2_HELP_FILE_NAME);
                        }
                        if (leaf != null)
                        {
                            leaf.Visible = true;
                            leaf.LeafNode.Visible = true;
                            // Registers a localised search keyword so the page can be found by
                            // search.
                            leaf.AddKeyWord(Localization.Foundation.Private.MultiVPU2.PerformanceMVPU2KeyWord);
                        }
                    }
                }
                else
                {
                    // Non-workstation path; it mirrors the workstation branch above with the 3D
                    // sub-node as parent.
                    node = treeRoot.Add(DBTreeNodes.SUB_3D);
                    if (node != null)
                    {
                        node.Visible = true;
                        if (DualGraphics_)
                        {
                            leaf = node.Add(LEAF_MULTIVPU2, this, DB_MultiVPU2ViewModelController_, MULTIVPU2_HELP_FILE_NAME_DUALGRAPHICS);
                            leaf.LeafNode.ChangeIdentity(Localization.Foundation.Private.MultiVPU2.Leaf_MultiVPU2_DualGraphics_Title, Localization.Foundation.Private.MultiVPU2.Leaf_MultiVPU2_DualGraphics_Desc);
                        }
                        else
                        {
                            leaf = node.Add(LEAF_MULTIVPU2, this, DB_MultiVPU2ViewModelController_, MULTIVPU2_HELP_FILE_NAME);
                        }
                        if (leaf != null)
                        {
                            leaf.Visible = true;
                            leaf.LeafNode.Visible = true;
                            leaf.AddKeyWord(Localization.Foundation.Private.MultiVPU2.PerformanceMVPU2KeyWord);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike Check, this method logs the failure and then rethrows it wrapped in an
                // ApplicationException.
                string message = "Building the tree failed";
                LogMessages.Exception(ex, message);
                throw new ApplicationException(message, ex);
            }
        }
        #endregion

        #region Local Functions

        /// <summary>
        /// These flags are static, so they are shared by all instances; the internal ones can be
        /// read elsewhere in the assembly.
        /// </summary>
        private static bool Localised_ = false;
        internal static bool IsOSTypeVistaOrAbove_ = false;
        internal static bool IsMobileASIC_ = false;
        internal static bool DualGraphics_ = false;
        
        ///  Create the MultiVPU2 ViewModel controller
        void CreateMultiVPU2Controller()
        {
            // Each call creates a fresh controller and replaces any earlier reference without
            // destroying it.
            this.DB_MultiVPU2ViewModelController_ = new DB_MultiVPU2ViewModelController("DB_MultiVPU2ViewModelController");
        }

        /// <summary>
        /// Returns true only for a non-workstation adapter whose aspect has a non-zero TitleStyle
        /// and exactly one slave. For example, TitleStyle 1 with one slave gives true, while
        /// TitleStyle 1 with zero or two slaves gives false, and TitleStyle 0 gives false.
        /// </summary>
        private bool IsDualGraphics()
        {
            bool IsDualGraphics = false;

            if (IsWorkStation_ == false)
            {
                bool IsMVPU = false;
                SMultiVPU2 multi = SAspect as SMultiVPU2;
                if (multi != null)
                {
                    IsMVPU = (multi.TitleStyle != 0);
                }
                if (IsMVPU == true)
                {
                    // Setting objects from interface.
                    SMultiVPU2 sa2 = SAspect as SMultiVPU2;
                    if (sa2 != null && sa2.SlavesList != null)
                    {
                        // Refreshes the count in case the slave list changed after construction; a
                        // null list keeps the previous value.
                        NumberOfSlaves = sa2.SlavesList.Length;
                    }
                    // The range check above 0 and below 2 accepts exactly one slave.
                    if ((NumberOfSlaves > (int)0) && (NumberOfSlaves < (int)2))
                    {
                        IsDualGraphics = true;
                    }
                }
            }

            // The result is written through LogError whatever its value.
            LogMessages.LogError("DB_MultiVPU2Aspect.IsDualGraphics_ = " + IsDualGraphics.ToString());
            return IsDualGraphics;
        }

        #endregion
    }
}
