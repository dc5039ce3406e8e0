/*
 * Adds the OverDrive5 page to the dashboard navigation tree for one graphics adapter. Check is the
 * factory: it asks the adapter for its SOverDrive5 aspect and creates and registers a
 * DB_OverDrive5 only when that aspect exists and VisibleToPRIRETIA is true. BuildNavigationTree
 * first makes sure the instance's DB_OverDrive5Control exists, then attaches leaf pages that all
 * share it. Destroy_Client releases that controller for each instance, while Cleanup_Client tears
 * down the static StringHolder and the controller's static state.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.Localization.Foundation;

using VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private.DBUI;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private.DBUI.Controls;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Dashboard
{
    public sealed class DB_OverDrive5 : DB_GraphicAspects
    {
        #region Private Properties

        private const string MAIN_FORM = "Main Form";
        private const string LEAF_OVERDRIVE5 = "Leaf_OverDrive5";
        private const string HELP_FILE_NAME = "cot1281980541377";

        /// <summary>
        /// Copied from the adapter in the constructor; PrepareForBuild passes it to the
        /// DB_OverDrive5Control it creates.
        /// </summary>
        private int myAdapterIndex;
        private DB_OverDrive5Control myDBControlMainController = null;
        /// <summary>
        /// Synchronized static list shared by every instance. Check adds one entry for each adapter
        /// that receives the aspect.
        /// </summary>
        private static System.Collections.ArrayList db_OverDrive5s = System.Collections.ArrayList.Synchronized(new System.Collections.ArrayList());
        private RequestRevertDialog requestRevertDialog = null;

        /// <summary>
        /// Stays false when the adapter's SAdapter is not an SGraphicsAdapter, so the 3D placement
        /// is still added for such adapters.
        /// </summary>
        private bool IsWorkStation_;

        #endregion

        #region StringHolder
        private static StringHolder _stringHolder;
        /// <summary>
        /// Created lazily on first read and shared by all instances. Assigning null disposes the
        /// current holder, so the next read builds a fresh one. Assigning a non-null value replaces
        /// the reference without disposing the old holder.
        /// </summary>
        internal static StringHolder stringHolder
        {
            get
            {
                if (_stringHolder == null)
                {
                    _stringHolder = new StringHolder();
                }

                return _stringHolder;
            }
            set
            {
                if (value == null && _stringHolder != null)
                {
                    _stringHolder.Dispose();
                }

                _stringHolder = value;
            }
        }
        #endregion

        #region Constructor

        internal DB_OverDrive5(HAdapter adapter_, SOverDrive5 sOverDrive5_)
            : base(SOverDrive5.AspectName, adapter_, SGraphicsCaste.CasteName)
        {
            if (sOverDrive5_ == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("sOverDrive5");
            }
            this.SAspect = sOverDrive5_;

            this.myAdapterIndex = adapter_.SAdapter.Index;

            SGraphicsAdapter sGraphicsAdapter = adapter_.SAdapter as SGraphicsAdapter;
            if (sGraphicsAdapter != null)
			{
				IsWorkStation_ = sGraphicsAdapter.IsWorkstation;
			}

        }

        #endregion

        #region "Public static methods"

        //Factory patter for creating the aspect
        public static void Check(HAdapter adapter)
        {
            if (adapter == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("adapter");
            }

            // Stays null unless both conditions hold, so the static list below only receives an
            // aspect that was also added to adapter.AspectList.
            DB_OverDrive5 db_OverDrive5 = null;
            try
            {
                // The as cast yields null when the adapter has no such aspect or returns another
                // type, and in that case no aspect is created.
                SOverDrive5 sOverDrive5 = adapter.SAdapter.IAdapter.GetSAspect(SOverDrive5.AspectName) as SOverDrive5;

                if (sOverDrive5 != null && sOverDrive5.VisibleToPRIRETIA)
                {
                    db_OverDrive5 = new DB_OverDrive5(adapter, sOverDrive5);
                    adapter.AspectList.Add(db_OverDrive5);
                }

                if (db_OverDrive5 != null)
                {
                    db_OverDrive5s.Add(db_OverDrive5);
                }
            }
            catch (Exception exception)
            {
                // Any failure, including one from GetSAspect or the constructor, is handed to
                // ReportExceptionAndThrowException.
                LogMessages.ReportExceptionAndThrowException(exception);
            }
        }
 
        //this function will be called on destroy command
        public override void Destroy()
        {

        }

        //this function will be called on destroy command
        //to remove non aspect specific resources if any
        public static void Cleanup()
        {
            
        }

        #endregion

        #region "Public Virtual Methods"

        public override void Initialize_Client()
        {            
           
        }

        #endregion

        #region "Public Members"

        //this function will be called on destroy command in client process
        public override void Destroy_Client()
        {
            // Calls the controller's own Destroy_Client before dropping the reference. Because
            // PrepareForBuild only checks for null, a later tree build creates a new controller.
            if (myDBControlMainController != null)
            {
                myDBControlMainController.Destroy_Client();                
                myDBControlMainController = null;
            }

            if(this.requestRevertDialog != null)
            {
                // Detaches the handler from the RevertAfterComponentUpdated event reached through
                // IDBForm, so that event no longer references it.
                IDBForm.RevertAfterComponentUpdated -= requestRevertDialog;
                this.requestRevertDialog = null;
            }               
        }

        // this function will be called on destroy command in client process
        // to remove non aspect specific resources if any
        public static new void Cleanup_Client()
        {
            // Goes through the setter, which disposes the shared StringHolder. This affects every
            // instance, which is why it sits in the client-wide cleanup and not in Destroy_Client.
            stringHolder = null;
            DB_OverDrive5Control.Cleanup_Client();
        }

        // This function will be called to build the sub tree for the OverDrive5 leaf node
        public sealed override void BuildNavigationTree(IDBTreeNodeRoot treeRoot)
        {
            if (treeRoot == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("treeRoot");
            }

            // Declared outside the try so the catch block can hide any page that was already
            // added.
            IDBTreePage treePage1 = null;
            IDBTreePage treePage2 = null;
            try
            {
                //this will be called on every tree building so keep the peace of code below here
                PrepareForBuild();
                
                IDBTreeNodeSub graphicTreeSub = null;

                // The performance node is added for every user type. For USER the leaf moves one
                // level down under clock controls; otherwise it attaches to the performance node
                // itself.
                graphicTreeSub = ((IDBTreeNodeParent)treeRoot).Add(DBTreeNodes.SUB_PERFORMANCE);

                if (treeRoot.UserType == UserType.USER)
                {
                    if (graphicTreeSub != null)
                    {
                        ((IDBTreeLocation)graphicTreeSub).Visible = true;
                        graphicTreeSub = ((IDBTreeNodeParent)graphicTreeSub).Add(DBTreeNodes.SUB_CLOCKCONTROLS);
                    }

                    // Only USER trees get the second placement, and only for non-workstation
                    // adapters. A USER tree on a workstation ends up with one leaf under
                    // performance and clock controls, while on other adapters a second leaf under
                    // 3D and 3D performance shares the same controller.
                    if ( !IsWorkStation_ )
					{
						IDBTreeNodeSub treeSub3D = ((IDBTreeNodeParent)treeRoot).Add(DBTreeNodes.SUB_3D);

						if (treeSub3D != null)
						{
							treeSub3D = ((IDBTreeNodeParent)treeSub3D).Add(DBTreeNodes.SUB_3D_PERFORMANCE);

							if (treeSub3D != null)
							{
								((IDBTreeLocation)treeSub3D).Visible = true;
								treePage2 = ((IDBTreeNodeParent)treeSub3D).Add(LEAF_OVERDRIVE5, this, this.myDBControlMainController, HELP_FILE_NAME);

								if (treePage2 != null)
								{
									((IDBTreeLocation)treePage2).Visible = true;
									((IDBTreeLocation)treePage2.LeafNode).Visible = true;

									treePage2.AddKeyWord(VELVIVEX.Localization.Foundation.Private.OverDrive5.PerformanceOverDrive5KeyWord);
								}
							}
						}
					}
                }

                // Null when the Add calls returned no node, and then no performance leaf is added.
                if (graphicTreeSub != null)
                {
                    ((IDBTreeLocation)graphicTreeSub).Visible = true;
                    treePage1 = ((IDBTreeNodeParent)graphicTreeSub).Add(LEAF_OVERDRIVE5, this, this.myDBControlMainController, HELP_FILE_NAME);

                    if (treePage1 != null)
                    {
                        ((IDBTreeLocation)treePage1).Visible = true;
                        ((IDBTreeLocation)treePage1.LeafNode).Visible = true;

                        treePage1.AddKeyWord(VELVIVEX.Localization.Foundation.Private.OverDrive5.PerformanceOverDrive5KeyWord);
                    }
                }
            }
            catch(Exception exception)
            {
                // Hides whichever pages were added before the failure, then logs and rethrows the
                // error as an ApplicationException with the original as its inner exception.
                if (treePage1 != null)
                {
                    ((IDBTreeLocation)treePage1).Visible = false;
                    ((IDBTreeLocation)treePage1.LeafNode).Visible = false;
                }

                if (treePage2 != null)
                {
                    ((IDBTreeLocation)treePage2).Visible = false;
                    ((IDBTreeLocation)treePage2.LeafNode).Visible = false;
                }

                string what = "Building the tree failed";
                LogMessages.Exception(exception, what);
                throw new ApplicationException(what, exception);
            }
        }

        // must be called before building the tree for the aspect
        private void PrepareForBuild()
        {
            //for US so far we have a single screen with control for nodes below the navigation leaf 'Leaf_OverDrive5' and so instanciation is here             
            if (this.myDBControlMainController == null)
            {
                    // Created once per aspect instance. Repeated tree builds reuse the same
                    // controller until Destroy_Client clears it.
                    this.myDBControlMainController = new DB_OverDrive5Control(MAIN_FORM, this.myAdapterIndex);
            }            
        }

        #endregion
    }
}
