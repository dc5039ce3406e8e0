/*
 * Adds a cross-display page to a graphics adapter's dashboard tree when the adapter's
 * displays-manager info marks the feature as visible. Check builds the aspect and registers it in
 * the adapter's AspectList. The constructor uses the adapter's XGPPlatform to choose whether pages
 * are backed by a DB_CrossDisplayViewModelController or a DB_CrossDisplayControl.
 * BuildTreeForAdvancedView first creates that one controller through PrepareForBuild, then
 * attaches pages under nodes chosen by user type. The hotkey key, the localised flag and the
 * string holder are static, so all instances share them; Cleanup and Cleanup_Client reset them.
 */
namespace VELVIVEX.CLI.Aspect.CrossDisplay.Graphics.Dashboard
{
    using System;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using CLI.Aspect.HotkeysHandling.Graphics.Shared;
    using CLI.Caste.Graphics.Dashboard;
    using CLI.Caste.Graphics.Dashboard.Shared;
    using CLI.Caste.Graphics.Shared;
    using CLI.Component.Client.Shared.Private;
    using CLI.Component.Dashboard.Shared;
    using CLI.Component.Dashboard.Shared.Private;
    using CLI.Foundation;
    using LOG.Foundation;
    using LOG.Foundation.Private;
    using Localization.Foundation.Private;
    using ResourceManagement.Foundation.Private;
    using CrossDispLoc = Localization.Foundation.Private.CrossDisplay;


    /// <summary>
    /// The DB_CrossDisplay DashBoard Aspect class.
    /// This aspect will be part of every SGraphicsAdapter that supports "CrossDisplay" feature.
    /// </summary>
    public sealed class DB_CrossDisplay : DB_GraphicAspects
    {
        #region MemberVariables

        /// <summary>
        /// Shared by all instances: it becomes true once the hotkey label has been registered with
        /// the dashboard form. Cleanup_Client clears it, so the next Initialize_Client registers
        /// the label again.
        /// </summary>
        static bool localised = false;
        /// <summary>
        /// Overwritten on every Check call with the adapter caste's ICaste as an IGraphicsCaste. It
        /// stays null when that cast fails.
        /// </summary>
        static IGraphicsCaste IGraphicsCaste = null;
        #endregion MemberVariables

        #region Data Members

        // main form names for aspects
        private const string MAIN_FORM = "Main Form";
        /// <summary>
        /// Leaf name that AddCrossDisplayPage uses for every page it adds, whichever tree node the
        /// page goes under.
        /// </summary>
        private const string LEAF_CROSS_DISPLAY = "Leaf_CrossDisplay";

        // help file names - basically file names without extension
        private const string LASSO_HELP_FILE_NAME = "cot1302184717042";
        /// <summary>
        /// This help file goes with view-model pages; LASSO_HELP_FILE_NAME goes with form-hosted
        /// pages.
        /// </summary>
        private const string SONY_HELP_FILE_NAME = "cot1281981948950";

        /// <summary>
        /// The first constructor call creates this key and every later instance reuses it. Cleanup
        /// sets it to null so the next construction builds it again.
        /// </summary>
        private static ILocalisationKey DM_Hotkey_ToggleCrossDisplayMode_Key;
        private static StringHolder _stringHolder;
        /// <summary>
        /// The first read creates the StringHolder control. Assigning null disposes the current
        /// holder before dropping it, and Cleanup_Client relies on that. Assigning a non-null value
        /// replaces the field without disposing the old holder.
        /// </summary>
        internal static StringHolder stringHolder
        {
            [DebuggerStepThrough]
            [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
            get
            {
                if (_stringHolder == null)
                {
                    _stringHolder = new StringHolder();
                }
                return _stringHolder;
            }

            [DebuggerStepThrough]
            [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
            set
            {
                if (value == null && _stringHolder != null)
                {
                    _stringHolder.Dispose();
                }

                _stringHolder = value;
            }
        }

        #endregion Data Members

        #region Dash Board Aspect implementation

        private DB_CrossDisplayControl DBCrossDisplayController_;
        private DB_CrossDisplayViewModelController DB_CrossDisplayViewModelController_;
        private bool UseWPFUI_;


        #region Constructor

        /// <summary>
        /// The aspect registers under the caste's CrossDisplay name. The hotkey key is created only
        /// while the static field is null, that is, on first construction or after Cleanup.
        /// </summary>
        internal DB_CrossDisplay(HAdapter adapter) : base(SGraphicsCaste.CrossDisplay_Name, adapter, SGraphicsCaste.CasteName)
        {
            if (DM_Hotkey_ToggleCrossDisplayMode_Key == null)
            {
                DM_Hotkey_ToggleCrossDisplayMode_Key = Localisations.NewILocalisationKey(
                    SGraphicsCaste.CasteName, SGraphicsCaste.DisplaysManager_Name, SHotkeysHandling.DM_Hotkey_Toggle_CrossDisplayMode);
            }

            SGraphicsAdapter sga = adapter.SAdapter as SGraphicsAdapter;

            // Only the docking stations get the view-model page. If SAdapter is not an
            // SGraphicsAdapter, the flag stays false and the classic form page is used.
            if (sga != null && (sga.XGPPlatform == XGPPlatform.DockingStationAA || sga.XGPPlatform == XGPPlatform.DockingStationAI))
            {
                UseWPFUI_ = true;
            }

        }
        #endregion Constructor

        #region Check() and Destroy()

        /// <summary>
        /// Check if DB_Aspect for this Aspect is needed. If yes, Construct it
        /// </summary>
        /// <param name="adapter">Adapter</param>
        public static void Check(HAdapter adapter)
        {
            // Each prerequisite is cast and null-checked in order before the feature flag is read:
            // the caste, its component, the IAdapter, then the SAdapter. Any exception inside the
            // block is caught and reported again with a "Constructor failed" message.
            try
            {
                SGraphicsCaste sGraphicsCaste = adapter.Caste.SCaste as SGraphicsCaste;
                if (sGraphicsCaste == null)
                {
                    LogMessages.ReportNullObjectAndThrowException("sGraphicsCaste");
                }

                IComponent iComponent = sGraphicsCaste.IComponent;
                if (iComponent == null)
                {
                    LogMessages.ReportNullObjectAndThrowException("iComponent");
                }

                IGraphicsAdapter iGraphicsAdapter = adapter.SAdapter.IAdapter as IGraphicsAdapter;
                if (iGraphicsAdapter == null)
                {
                    LogMessages.ReportNullObjectAndThrowException("iGraphicsAdapter");
                }

                SGraphicsAdapter sga = adapter.SAdapter as SGraphicsAdapter;
                if (sga == null)
                {
                    LogMessages.ReportNullObjectAndThrowException("sga");
                }

                // The aspect is created only when cross-display usability is visible and the
                // adapter has an aspect list. Otherwise nothing is registered, but the static
                // caste reference below is still updated.
                if (sga.DisplaysManagerInfo.CrossDisplay.Usability.VisibleToPRIRETIA == true &&
                    adapter.AspectList != null)
                {
                    //Create aspect ( Create its SAspect( even bigger share), IDB_Aspect )
                    DB_CrossDisplay dbAspect = new DB_CrossDisplay(adapter);
                    dbAspect.SAspect = null;

                    //Register Aspect in list of all Aspects for this Adapter
                    adapter.AspectList.Add(dbAspect);
                }

                IGraphicsCaste = adapter.Caste.SCaste.ICaste as IGraphicsCaste;

            }
            catch (Exception e)
            {
                LogMessages.ReportErrorAndThrowException("Constructor failed: " + e.Message);
            }
        }

        /// <summary>
        /// Nothing is released per instance here; the controllers are released in Destroy_Client.
        /// </summary>
        public override void Destroy()
        {
        }

        /// <summary>
        /// Cleans up resources, when PRIRETIA Control Panel is shutting down.
        /// </summary>
        public static void Cleanup()
        {
            // Only the hotkey key is cleared here. The localised flag, the string holder and the
            // controllers' shared state are reset by Cleanup_Client.
            DM_Hotkey_ToggleCrossDisplayMode_Key = null;
        }

        #endregion Check() and Destroy()

        #region Client Methods

        /// <summary>
        /// Initializes this instance.
        /// <para>It has to be called in the Adapter.Initialize, as the ASPECT's users may use that.  Basically initialize the sub-part for a Aspect at present.</para>
        /// </summary>
        public override void Initialize_Client()
        {
            // Registration needs DBUI.IDBForm. If the form is not available yet, the flag stays
            // false and a later call tries again.
            if (!localised)
            {
                IDBForm iDBForm = DBUI.IDBForm;
                if (iDBForm != null)
                {
                    iDBForm.AddLocalisation(DM_Hotkey_ToggleCrossDisplayMode_Key, CrossDispLoc.lblHotkey_Toggle_CrossDisplay_Mode);

                    localised = true;
                }
            }
        }

        /// <summary>
        /// Releases whichever controller PrepareForBuild created and sets it to null, so a later
        /// build creates a new one. Because UseWPFUI_ is fixed in the constructor, an instance
        /// holds at most one of the two.
        /// </summary>
        public override void Destroy_Client()
        {
            if (DBCrossDisplayController_ != null)
            {
                DBCrossDisplayController_.Destroy_Client();
                DBCrossDisplayController_ = null;
            }

            if (DB_CrossDisplayViewModelController_ != null)
            {
                DB_CrossDisplayViewModelController_.Destroy();
                DB_CrossDisplayViewModelController_ = null;
            }
        }

        /// <summary>
        /// Cleans up.
        /// </summary>
        public static void Cleanup_Client()
        {
            // Allow for re-localisation:
            localised = false;

            // Cleanup in specific Aspect:
            stringHolder = null;
            // The null assignment above disposed the shared holder. These two static cleanups
            // release state that all controller instances share, such as the cached cross-display
            // form.
            DB_CrossDisplayControl.Cleanup_Client();
            DB_CrossDisplayViewModelController.Cleanup();
        }

        #region Tree Manipulation

        /// <summary>
        /// Pages are added only when the feature is both visible and active. Advanced users get a
        /// page under the display node and under 3D &gt; 3D performance; other users get one under
        /// the desktop display node. Every user type also gets one under performance. All the pages
        /// use the single controller that PrepareForBuild created.
        /// </summary>
        public sealed override void BuildTreeForAdvancedView(IDBTreeNodeRoot treeRoot)
        {
            if (treeRoot == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("treeRoot");
            }

            // Declared outside the try so the catch can hide any pages added before a failure.
            IDBTreePage subDisplayPage = null;
            IDBTreePage sub3DPerformanceTreePage = null;
            IDBTreePage sub3DxGPUPerformancePage = null;
            IDBTreePage subPerformanceTreePage = null;

            try
            {
                // Must run before AddCrossDisplayPage, which passes the controller field to the
                // tree node.
                PrepareForBuild();

                // If the adapter is not an SGraphicsAdapter, reading DisplaysManagerInfo throws,
                // and the catch below hides any pages and rethrows.
                SGraphicsAdapter sga = this._IDBAdapter.SAdapter as SGraphicsAdapter;
                DisplaysManagerInfo displaysManagerInfo = sga.DisplaysManagerInfo;

                if (displaysManagerInfo != null)
                {
                    bool featureVisible = displaysManagerInfo.CrossDisplay.VisibleToPRIRETIA;
                    bool featureActive = displaysManagerInfo.CrossDisplay.Active;

                    // Example: visible true with active false adds no pages and logs the
                    // invalid-node error instead.
                    if ((featureVisible == true) && featureActive != false)
                    {
                        IDBTreeNodeSub subDisplay = null;
                        IDBTreeNodeSub sub3D = null;

                        if (treeRoot.UserType == UserType.Advanced)
                        {
                            //pro usage - 3D performance
                            subDisplay = treeRoot.Add(DBTreeNodes.SUB_DISPLAY);

                            sub3D = treeRoot.Add(DBTreeNodes.SUB_3D);
                            if (sub3D != null)
                            {                             
                                // sub3D is reassigned to the child node, so the page goes under 3D
                                // performance rather than under 3D itself.
                                sub3D = sub3D.Add(DBTreeNodes.SUB_3D_PERFORMANCE);
                                if (sub3D != null)
                                {
                                    sub3D.Visible = true;

                                    sub3DPerformanceTreePage = this.AddCrossDisplayPage(
                                           sub3D as IDBTreeNodeSub);
                                }
                            }
                        }
                        else
                        {
                            //consumer - display
                            subDisplay = treeRoot.Add(DBTreeNodes.SUB_DISPLAY_DESKTOP);
                        }

                        //Display
                        if (subDisplay != null)
                        {
                            subDisplay.Visible = true;

                            subDisplayPage = this.AddCrossDisplayPage(
                                   subDisplay as IDBTreeNodeSub);
                        }
                        

                        //General
                        IDBTreeNodeSub subPerformance = null;
                        // This node is added for every user type, after the display page.
                        subPerformance = treeRoot.Add(DBTreeNodes.SUB_PERFORMANCE);

                        if (subPerformance != null)
                        {
                            subPerformance.Visible = true;

                            subPerformanceTreePage = this.AddCrossDisplayPage(
                                   subPerformance as IDBTreeNodeSub);
                        }


                    }
                    else
                    {
                        LogMessages.LogError("Invalid Displays Manager node!");
                    }
                }
                else
                {
                    LogMessages.LogError("DisplaysManagerInfo object is null!");
                }
            }
            catch (Exception e)
            {
                // Each page already built is hidden together with its leaf, so a partly built tree
                // shows none of them. The error is then logged and rethrown wrapped in
                // ApplicationException.
                if (subDisplayPage != null)
                {
                    subDisplayPage.Visible = false;
                    subDisplayPage.LeafNode.Visible = false;
                }

                if (sub3DPerformanceTreePage != null)
                {
                    sub3DPerformanceTreePage.Visible = false;
                    sub3DPerformanceTreePage.LeafNode.Visible = false;
                }

                if (sub3DxGPUPerformancePage != null)
                {
                    sub3DxGPUPerformancePage.Visible = false;
                    sub3DxGPUPerformancePage.LeafNode.Visible = false;
                }

                if (subPerformanceTreePage != null)
                {
                    subPerformanceTreePage.Visible = false;
                    subPerformanceTreePage.LeafNode.Visible = false;
                }

                string error = "Building the tree failed";

                LogMessages.Exception(e, error);
                throw new ApplicationException(error, e);
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Creates only the controller that matches UseWPFUI_ and keeps any existing one. Repeated
        /// builds therefore reuse it until Destroy_Client clears it.
        /// </summary>
        private void PrepareForBuild()
        {
            if (UseWPFUI_)
            {
                if (DB_CrossDisplayViewModelController_ == null)
                {
                    DB_CrossDisplayViewModelController_ = new DB_CrossDisplayViewModelController();
                }
            }
            else
            {
                if (DBCrossDisplayController_ == null)
                {
                    DBCrossDisplayController_ = new DB_CrossDisplayControl(MAIN_FORM);
                }
            }            
        }

        /// <summary>
        /// Returns null when subNode is null or the tree does not create the leaf. The help file is
        /// chosen together with the controller. A created page and its leaf are made visible and
        /// tagged with XGPKeyWord.
        /// </summary>
        private IDBTreePage AddCrossDisplayPage(IDBTreeNodeSub subNode)
        {
            IDBTreePage cddbChildNode = null;

            if (subNode != null)
            {
               
                    if (UseWPFUI_)
                    {
                        cddbChildNode = subNode.Add(
                            LEAF_CROSS_DISPLAY, this, DB_CrossDisplayViewModelController_, SONY_HELP_FILE_NAME);
                    }
                    else
                    {
                        cddbChildNode = subNode.Add(
                            LEAF_CROSS_DISPLAY, this, DBCrossDisplayController_, LASSO_HELP_FILE_NAME);
                    }
                

                // If tree node was successfully created
                if (cddbChildNode != null)
                {
                    cddbChildNode.Visible = true;
                    cddbChildNode.LeafNode.Visible = true;

                    cddbChildNode.AddKeyWord(CrossDispLoc.XGPKeyWord);
                }
            }

            return cddbChildNode;
        }

        #endregion
        #endregion

        #endregion Dash Board Aspect implementation
    }
}
