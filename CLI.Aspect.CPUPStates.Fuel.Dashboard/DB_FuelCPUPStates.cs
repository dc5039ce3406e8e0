/*
 * Registers the CPUPStates aspect with a dashboard adapter and places its page in the navigation
 * tree. The static Check looks up the aspect on the adapter. When the aspect is visible and the
 * adapter has an aspect list, Check builds a DB_FuelCPUPStates and adds it to that list.
 * Initialize_Client then creates the one view model controller the instance keeps, and
 * BuildNavigationTree hands that same controller to each page it adds. Client initialization must
 * therefore come before tree building for the pages to receive a non-null controller;
 * Destroy_Client releases that controller and Cleanup_Client clears the controller class's static
 * state.
 */
using System;
using System.Collections.Generic;


using VELVIVEX.LOG.Foundation;
using VELVIVEX.Localization.Foundation.Private;
using VELVIVEX.Localization.Foundation.Private.Fuel;

using VELVIVEX.CLI.Foundation;

using VELVIVEX.CLI.Caste.Fuel.Shared;
using VELVIVEX.CLI.Aspect.CPUPStates.Fuel.Shared;

using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;


using VELVIVEX.CLI.Component.Client.Shared.Private;

namespace VELVIVEX.CLI.Aspect.CPUPStates.Fuel.Dashboard
{
    using CPUPStates = VELVIVEX.Localization.Foundation.Private.Fuel.CPUPStates;

    public sealed class DB_FuelCPUPStates : DBAspect
    {
        #region Data Members

        /// <summary>
        /// Caste state read from the adapter in the constructor, not from the aspect argument.
        /// </summary>
        private SCaste SCaste_ = null;

        private static readonly string FuelCPUPStates_Form = "Main Form";
        static readonly string HELP_URL_CPUPStates = "cot1279219904542";
        /// <summary>
        /// Static, so it holds the caste interface from the latest Check that found the aspect; the
        /// as cast leaves it null when the caste is not an IFuelCaste.
        /// </summary>
        static IFuelCaste IFuelCaste = null;
        static readonly string myName = "FuelCPUPStates";

        /// <summary>
        /// The same leaf key is used for both pages BuildNavigationTree adds, one under power and
        /// one under performance.
        /// </summary>
        static readonly string LEAF_CPUPStates = "Leaf_CPUPStates";

        /// <summary>
        /// Created in Initialize_Client and passed to both navigation pages; Destroy_Client
        /// destroys it and sets it back to null.
        /// </summary>
        private DB_FuelCPUPStatesViewModelController DBFuelCPUPStatesController_ = null;

        #endregion
        #region Properties
        #endregion
        #region Constructors/Destructors/Cleanup
        /// <summary>
        /// Any null argument is logged and rejected with ArgumentNullException before anything is
        /// saved. The base receives the fixed aspect and caste names, so name is only checked for
        /// null.
        /// </summary>
        internal DB_FuelCPUPStates(string name, HAdapter adapter, SFuelCPUPStates sFuelCPUPStates)
            : base(SFuelCPUPStates.AspectName, adapter, SFuelCaste.CasteName)
        {
            //Make sure adapter is not null
            if ((name == null) || (adapter == null) || (sFuelCPUPStates == null))
            {
                LogMessages.LogError("Null Parameters: ");
                throw new ArgumentNullException("Null Parameters: ");
            }

            #region Save Parameters 
            SAspect = sFuelCPUPStates;
            SCaste_ = adapter.Caste.SCaste;
            #endregion

        }   //DB_FuelCPUPStates
        /// <summary>
        /// A dashboard aspect is added only when the adapter state is an SFuelAdapter, the aspect
        /// exists and is an SFuelCPUPStates, VisibleToPRIRETIA is true, and AspectList is non-null.
        /// If any of the last four conditions fails, nothing is added and nothing is reported.
        /// </summary>
        public static void Check(HAdapter adapter)
        {
            try
            {
                SFuelAdapter SFuelAdapter = adapter.SAdapter as SFuelAdapter;
                if (SFuelAdapter == null)
                {
                    LogMessages.ReportNullObjectAndThrowException("SFuelAdapter");
                }

                if (adapter.SAdapter.IAdapter.GetSAspect(SFuelCPUPStates.AspectName) != null)
                {
                    SFuelCPUPStates sAspectImpl = adapter.SAdapter.IAdapter.GetSAspect(SFuelCPUPStates.AspectName)
                        as SFuelCPUPStates;

                    //SAspect object is VisibleToPRIRETIA and Aspect List not null - add DdbAspect
                    if ((sAspectImpl != null) &&
                       (sAspectImpl.VisibleToPRIRETIA))
                    {
                        if (adapter.AspectList != null)
                        {
                            //Create new DB_FuelCPUPStates object
                            DB_FuelCPUPStates db_fuelCPUPStates = new DB_FuelCPUPStates(myName, adapter, sAspectImpl);
                            adapter.AspectList.Add(db_fuelCPUPStates);
                        }
                    }

                    // Assigned whenever the aspect is found, even when it was not visible or no
                    // dashboard aspect was added.
                    IFuelCaste = adapter.Caste.SCaste.ICaste as IFuelCaste;
                }

            }   //try
            catch (Exception e)
            {
                // Every exception raised in the try block, including one from a null adapter or
                // from the SFuelAdapter report, ends up here with its message prefixed.
                LogMessages.ReportErrorAndThrowException("Constructor failed: " + e.Message);
            }
        }
        public override void Destroy()
        {
            try
            {
            }
            catch (Exception e)
            {
                LogMessages.LogError("Destructor Failed Exception: " + e.Message);
            }
        }

        public static void Cleanup()
        {
            try
            {
            }
            catch (Exception e)
            {
                LogMessages.LogError("Destructor Failed Exception: " + e.Message);
            }
        }
        #region Initialize/Destroy - Client
        /// <summary>
        /// Must run before BuildNavigationTree, since the pages receive the controller created
        /// here; if construction fails, the exception is logged and the field stays null.
        /// </summary>
        public override void Initialize_Client()
        {
            try
            {
                // CREATE GLOBAL VM for View
                DBFuelCPUPStatesController_ = new DB_FuelCPUPStatesViewModelController(FuelCPUPStates_Form);
            } //try
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }   //Initialize
        public override void Destroy_Client()
        {
            try
            {

            // The null check lets this run when Initialize_Client failed or never ran, and
            // clearing the field afterwards makes a second call do nothing.
            if (DBFuelCPUPStatesController_ != null)
            {
                DBFuelCPUPStatesController_.Destroy();
            }
            DBFuelCPUPStatesController_ = null;
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }
        /// <summary>
        /// Static counterpart that clears state shared by all controller instances; it has no try
        /// block, so its exceptions reach the caller.
        /// </summary>
        public static void Cleanup_Client()
        {
            DB_FuelCPUPStatesViewModelController.Cleanup();
        }

        #endregion Initialize/Destroy - Client
        #endregion
        #region Implementation of DBAspect
        #region Virtuals - DO NOT CALL THESE FROM OUTSIDE THIS CLASS
        #endregion

        #region Implementation of IHAspect

        //Builds overall tree 
        //Called from Dashboard - Resumes execution after "HardwareServices.BuildNavigationTree" is done
        public override void BuildNavigationTree(IDBTreeNodeRoot treeRoot)
        {
            // A null root adds no pages.
            if (treeRoot != null)
            {
                //Use this for specifying higher positioning in Navigation tree
                IDBTreeNodeSub Power1Node = treeRoot.Add(DBTreeNodes.SUB_POWER);

                if (Power1Node != null)
                {
                    Power1Node.Visible = true;

                    // Links the page to this aspect, the shared controller and the help key.
                    IDBTreePage CPUPStatesPageP1 = Power1Node.Add(LEAF_CPUPStates, this, DBFuelCPUPStatesController_,
                            HELP_URL_CPUPStates);

                    if (CPUPStatesPageP1 != null)
                    {
                        CPUPStatesPageP1.Visible = true;
                        CPUPStatesPageP1.LeafNode.Visible = true;

                        CPUPStatesPageP1.AddKeyWord(CPUPStates.CPUStatesKeyWord);
                    }//CPUPStatesPageP1
                }//Power1Node

                //Use this for specifying the lower positioning in the Navigation tree
                IDBTreeNodeSub PerformanceNode = treeRoot.Add(DBTreeNodes.SUB_PERFORMANCE);
                // For advanced users the performance branch is made visible and the page goes one
                // level deeper, under its clock controls child; for other users the page sits
                // directly under performance.
                if (treeRoot.UserType == UserType.Advanced && PerformanceNode != null)
                {
                    PerformanceNode.Visible = true;
                    // Reassigning the variable redirects the later Add to the child node; if this
                    // Add returns null, no performance page is added at all.
                    PerformanceNode = PerformanceNode.Add(DBTreeNodes.SUB_CLOCKCONTROLS);
                }
                if (PerformanceNode != null)
                {
                    PerformanceNode.Visible = true;

                    IDBTreePage CPUPStatesPagePerformance = PerformanceNode.Add(LEAF_CPUPStates, this, DBFuelCPUPStatesController_,
                            HELP_URL_CPUPStates);

                    if (CPUPStatesPagePerformance != null)
                    {
                        CPUPStatesPagePerformance.Visible = true;
                        CPUPStatesPagePerformance.LeafNode.Visible = true;

                        CPUPStatesPagePerformance.AddKeyWord(CPUPStates.CPUStatesKeyWord);
                    }//CPUPStatesPagePerformance
                }//PerformanceNode
            }//treeRoot


        }   //BuildNavigationTree
        #endregion
        #endregion
    }
}
