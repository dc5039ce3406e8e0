/*
 * DB_DeskMan registers a dashboard aspect for the DeskMan settings page and hangs that page under
 * the HydraVision branch of the navigation tree. Check is the entry point: it asks the adapter for
 * the SDeskMan aspect and, only when that aspect exists and is flagged visible, constructs an
 * instance and adds it to the adapter's aspect list. Initialize_Client registers one localisation
 * key with the dashboard form, guarded by a static flag, and then creates the page controller that
 * BuildTreeForAdvancedView hands to every page it adds. Initialize_Client must therefore run
 * before the tree is built, or the pages get a null controller. Destroy_Client and Cleanup_Client
 * release the controller, reset the flag and dispose the shared StringHolder.
 */
#region Using clauses

using System;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.CLI.Foundation;

using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

using VELVIVEX.CLI.Caste.HydraVision.Shared;
using VELVIVEX.CLI.Aspect.DeskMan.HydraVision.Shared;

using VELVIVEX.Localization.Foundation.Private;
using VELVIVEX.Localization.Foundation.Private.Hydravision;
#endregion Using clauses

namespace VELVIVEX.CLI.Aspect.DeskMan.HydraVision.Dashboard
{
    /// <summary>
    /// DB_DeskMan
    /// </summary>
    public sealed class DB_DeskMan : DBAspect
    {
        #region Const/Read Only

        #region Help ids

        /// <summary>
        /// The deskman help
        /// </summary>
        private const string DeskMan_HELP = "cot1281973023772";

        #endregion Help ids

        #region Tree Nodes

        /// <summary>
        /// The MAI n_ FORM
        /// </summary>
        private const string MAIN_FORM = "MainForm";

        /// <summary>
        /// The leaf_ hydravisio n_ deskman
        /// </summary>
        private const string LEAF_HYDRAVISION_DESKMAN = "Leaf_HydraVision_DeskMan";

        #endregion Tree Nodes

        #region Localisation Keys

        /// <summary>
        /// The HK enable preserve APS key
        /// </summary>
        private static ILocalisationKey HK_EnablePreserveAPSKey = null;

        #endregion Localisation Keys

        #endregion Const/Read Only

        #region Data Members

        /// <summary>
        /// The MyDBControlMainController
        /// </summary>
        private DB_DeskManControl MyDBControlMainController;

        #endregion Data Members

        /// <summary>
        /// StringHolder_
        /// </summary>
        internal static StringHolder StringHolder_;
        /// <summary>
        /// Gets or sets the string holder.
        /// </summary>
        /// <value>
        /// The string holder.
        /// </value>
        internal static StringHolder StringHolder
        {
            get
            {
                // Lazy creation means the getter never returns null; after a null assignment the
                // next read builds a fresh instance.
                if (StringHolder_ == null)
                {
                    StringHolder_ = new StringHolder();
                }
                return StringHolder_;
            }
            set
            {
                // Only a null assignment disposes the current holder; assigning a non-null value
                // just replaces the reference.
                if (value == null && StringHolder_ != null)
                {
                    StringHolder_.Dispose();
                }
                
                StringHolder_ = value;
            }
        } // end StringHolder

        /// <summary>
        /// Performs all required resource freeing for the object
        /// </summary>
        public override void Destroy()
        {
            // Empty
        } // end Destroy ()

        /// <summary>
        /// Check : Basically Constructor
        /// </summary>
        /// <param name="Adapter">AdapterInterface adapter</param>
        /// <exception cref="ArgumentNullException">If adapter is NULL</exception>
        public static void Check(HAdapter adapter)
        {
            // The adapter is dereferenced below, so a null adapter is reported before the try
            // block and is not wrapped in the ApplicationException.
            if (adapter == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("adapter");
            }

            try
            {
                // The `as` cast yields null both when the aspect is missing and when it is another
                // type; either way nothing is registered and no error is raised.
                SDeskMan sDeskMan = adapter.SAdapter.IAdapter.GetSAspect(SDeskMan.AspectName) as SDeskMan;
                // An aspect that exists but is not flagged visible is skipped silently, so no page
                // is ever built for it.
                if (sDeskMan != null && sDeskMan.VisibleToPRIRETIA == true)
                {
                    DB_DeskMan dMAspect = new DB_DeskMan(adapter, sDeskMan);

                    // Adding to the adapter's list is what lets the dashboard drive this instance
                    // through its client and tree callbacks.
                    adapter.AspectList.Add(dMAspect);
                }
                

            } // end try
            catch (System.Exception exp)
            {
                const string packagedExceptionMessage = "Constructor failed";

                LogMessages.Exception(exp, packagedExceptionMessage);
                // Any failure in lookup or construction, including the constructor's
                // ArgumentNullException, is logged and rethrown as an ApplicationException with
                // the exception as its inner exception.
                throw new System.ApplicationException(packagedExceptionMessage, exp);
            } // end catch
        } // end Check

        /// <summary>
        /// Cleanup
        /// </summary>
        public static void Cleanup()
        {
            // Clearing the static key makes the next constructed instance create it again.
            HK_EnablePreserveAPSKey = null;
        } // end Cleanup

        /// <summary>
        /// DB_DeskMan (Constructor) : Must call Check() first
        /// </summary>
        /// <exception cref="ArgumentNullException">If sDeskMan is NULL</exception>
        internal DB_DeskMan(HAdapter adapter, SDeskMan sDeskMan)
            : base (SDeskMan.AspectName, adapter, SHVCaste.CasteName)
        {
            // Check never passes null here, but a direct caller could, and SAspect must not be
            // left null.
            if (sDeskMan == null)
            {
                LogMessages.LogError("Null Parameters: ");
                throw new System.ArgumentNullException("Null Parameters: ");
            }

            SAspect = sDeskMan;

            // Localization
            string casteName = SHVCaste.CasteName;
            string aspectPluginName = VELVIVEX.CLI.Aspect.DeskMan.HydraVision.Shared.SDeskMan.AspectName;

            // The key is static, so only the first instance creates it; later instances reuse it
            // until Cleanup clears it.
            if (HK_EnablePreserveAPSKey == null)
            {
                HK_EnablePreserveAPSKey = Localisations.NewILocalisationKey(casteName, aspectPluginName, "Enable/Disable Preserve APS");
            }

        } // end DB_DeskMan

        /// <summary>
        /// Initialize_Client
        /// </summary>
        public override void Initialize_Client()
        {
            try
            {
                // Localised is static, so the localisation is added once across all instances
                // until Cleanup_Client resets the flag.
                if (Localised == false)
                {


                    IDBForm iDBForm = DBUI.IDBForm;
                    iDBForm.AddLocalisation(HK_EnablePreserveAPSKey, Localization.Foundation.Private.Hydravision.DeskMan.lblstrHKEnablePreserveAPS);

                    Localised = true;
                } // end if

                // This runs on every call, but PrepareForBuild only creates the controller when
                // none exists.
                PrepareForBuild();
            } // end try
            catch (System.Exception exp)
            {
                // Errors are logged and swallowed, so a failure before this point can leave the
                // controller null when the tree is built.
                LogMessages.Exception(exp);
            } // end catch
        } // end Initialize_Client

        /// <summary>
        /// Destroy_Client
        /// </summary>
        public override void Destroy_Client()
        {
            // Destroying and nulling the controller lets a later Initialize_Client create a new
            // one.
            if (MyDBControlMainController != null)
            {
                MyDBControlMainController.Destroy_Client();
                MyDBControlMainController = null;
            } // end if

            // Runs even when no controller instance existed, so the controller's static state is
            // always cleared.
            DB_DeskManControl.Cleanup_Client();
        } // end Destroy_Client

        /// <summary>
        /// Cleanup_Client
        /// </summary>
        public static void Cleanup_Client()
        {
            // Resetting the flag makes the next Initialize_Client add the localisation again.
            if (Localised == true)
            {
                Localised = false;
            }

            // Assigning null goes through the property setter, which disposes the existing holder.
            StringHolder = null;  // dispose

        } // end Cleanup_Client

        /// <summary>
        /// BuildNavigationTree
        /// </summary>
        /// <param name="aspectRoot">IDBTreeNodeRoot</param>
        public override void BuildTreeForAdvancedView(IDBTreeNodeRoot aspectRoot)
        {
            // A null root is ignored without logging or throwing.
            if (aspectRoot == null)
            {
                return;
            }

            try
            {
                IDBTreeNodeSub iDBTreeNodeSub = null;
                // 1. Build tree and make a known one visible
                //    Only make nodes visible (do not hide), always leaf nodes that have no parents
                if (aspectRoot.UserType == UserType.Advanced)
                {

                    IDBTreeNodeSub iDBTreeNodeSub_Display = null;
                    // For advanced users the page can be added twice: once under Display then
                    // HydraVision, and again under the FirePro branch below.
                    iDBTreeNodeSub_Display = aspectRoot.Add(DBTreeNodes.SUB_DISPLAY);

                    if (iDBTreeNodeSub_Display != null)
                    {
                        iDBTreeNodeSub_Display.Visible = true;

                        iDBTreeNodeSub = iDBTreeNodeSub_Display.Add(DBTreeNodes.SUB_HYDRAVISION);
                        if (iDBTreeNodeSub != null)
                        {
                            iDBTreeNodeSub.Visible = true;
                            // The page is bound to this aspect, the controller created in
                            // PrepareForBuild and the help id, and then made visible along with
                            // its leaf.
                            IDBTreePage iDBTreePage = iDBTreeNodeSub.Add(LEAF_HYDRAVISION_DESKMAN, this, MyDBControlMainController, DeskMan_HELP);

                            if (iDBTreePage != null)
                            {
                                iDBTreePage.Visible = true;
                                iDBTreePage.LeafNode.Visible = true;

                                iDBTreePage.AddKeyWord(Localization.Foundation.Private.Hydravision.DeskMan.HydraVersionDeskManKeyWord);
                            }

                        }
                        
                    }

                    // Unlike the Display branch, the FirePro branch is only looked up and never
                    // added, so when it is absent the page appears under Display alone.
                    IDBTreeNodeSub iDBTreeNodeSub_FirePro = aspectRoot.FindSub(DBTreeNodes.SUB_FIREPRO, false);
                    if (iDBTreeNodeSub_FirePro != null)
                    {
                        iDBTreeNodeSub_FirePro.Visible = true;

                        iDBTreeNodeSub = iDBTreeNodeSub_FirePro.Add(DBTreeNodes.SUB_HYDRAVISION);
                        if (iDBTreeNodeSub != null)
                        {
                            iDBTreeNodeSub.Visible = true;
                            IDBTreePage iDBTreePage = iDBTreeNodeSub.Add(LEAF_HYDRAVISION_DESKMAN, this, MyDBControlMainController, DeskMan_HELP);

                            if (iDBTreePage != null)
                            {
                                iDBTreePage.Visible = true;
                                iDBTreePage.LeafNode.Visible = true;

                                iDBTreePage.AddKeyWord(Localization.Foundation.Private.Hydravision.DeskMan.HydraVersionDeskManKeyWord);
                            }

                        }


                    }

                }
                else
                {
                    // For non-advanced users the HydraVision node is added directly under the
                    // root, giving a single page.
                    iDBTreeNodeSub = aspectRoot.Add(DBTreeNodes.SUB_HYDRAVISION);
                    if (iDBTreeNodeSub != null)
                    {
                        iDBTreeNodeSub.Visible = true;
                        IDBTreePage iDBTreePage = iDBTreeNodeSub.Add(LEAF_HYDRAVISION_DESKMAN, this, MyDBControlMainController, DeskMan_HELP);

                        if (iDBTreePage != null)
                        {
                            iDBTreePage.Visible = true;
                            iDBTreePage.LeafNode.Visible = true;

                            iDBTreePage.AddKeyWord(Localization.Foundation.Private.Hydravision.DeskMan.HydraVersionDeskManKeyWord);
                        }

                    }
                   
                } // end else
            } // end try
            catch (System.Exception exp)
            {
                const string packagedExceptionMessage = "Building the tree failed";

                LogMessages.Exception(exp, packagedExceptionMessage);
                // Tree failures are wrapped and rethrown, unlike the failures in
                // Initialize_Client, which are swallowed.
                throw new System.ApplicationException(packagedExceptionMessage, exp);
            } // end catch
        } // end BuildNavigationTree

        /// <summary>
        /// Prepare For Build
        /// </summary>
        private void PrepareForBuild()
        {
            // The controller is created once and named after the main form, and stays until
            // Destroy_Client drops it.
            if (MyDBControlMainController == null)
            {
                MyDBControlMainController = new DB_DeskManControl(MAIN_FORM);
            }
        } // end PrepareForBuild

        #region Data Members

        /// <summary>
        /// The localised
        /// </summary>
        private static bool Localised = false;

        #endregion Data Members
    } // end class DB_DeskMan
} // end namespace VELVIVEX.CLI.Aspect.DeskMan.HydraVision.Dashboard
