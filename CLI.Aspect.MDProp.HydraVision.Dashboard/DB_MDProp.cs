/*
 * Adds the multi-desktop options page to the dashboard navigation tree when the adapter exposes a
 * visible SMDProp aspect. Check creates and registers the aspect, and its constructor fills the
 * static localisation keys. Initialize_Client registers those keys with the main form once and
 * creates the page controller. BuildTreeForAdvancedView then hangs leaf pages bound to that
 * controller under one or two HydraVision sub nodes, so Initialize_Client must run first for the
 * leaves to carry a controller. Destroy_Client releases the controller, while the static Cleanup
 * and Cleanup_Client reset the shared keys, flag and StringHolder.
 */
using System;
using System.Windows.Forms;

using VELVIVEX.CLI.Aspect.MDProp.HydraVision.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.HydraVision.Shared;
using VELVIVEX.LOG.Foundation;

using VELVIVEX.CLI.Component.Client.Shared.Private;

using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.Localization.Foundation.Private.Hydravision;

namespace VELVIVEX.CLI.Aspect.MDProp.HydraVision.Dashboard
{
    using MDProp = VELVIVEX.Localization.Foundation.Private.Hydravision.MDProp;
    /// <seealso cref="DBAspect" />
    /// <summary>
    /// Dashboard aspect that places the multi-desktop options page in the navigation tree and owns
    /// its page controller.
    /// </summary>
    public sealed class DB_MDProp: DBAspect
    {
        /// <summary>
        /// Passed as the help argument to each hydravisionSubNode.Add call that creates a leaf
        /// page.
        /// </summary>
        private const string MDProp_HELP = "cot1281972181997";
        private const string MAIN_FORM                         = "MainForm";

        #region IDBTreeLeafNode leaf text strings
        /// <summary>
        /// Leaf key shared by every placement of the page, whether under Display, under FirePro or
        /// directly under the root.
        /// </summary>
        private const string LEAF_HYDRAVISION_MDPROP       = "Leaf_HydraVision_MDProp";
        #endregion

        #region Localisation
        /// <summary>
        /// Static, so all instances share one pair of keys: the constructor creates each only while
        /// it is null, and Cleanup nulls both.
        /// </summary>
        private static ILocalisationKey HK_EnableShowIconKey;
        private static ILocalisationKey HK_MousewheelKey;      
        #endregion


        /// <summary>
        /// Registers a dashboard aspect only when the adapter exposes an SMDProp aspect with
        /// VisibleToPRIRETIA set; otherwise the adapter is left unchanged.
        /// </summary>
        public static void Check(HAdapter adapter)
        {
            // A null adapter is reported through LogMessages before any aspect lookup is
            // attempted.
            if (adapter == null)
                LogMessages.ReportNullArgumentAndThrowException("adapter");

            try
            {
                // The as-cast yields null when the named aspect is missing or is of another type,
                // and then nothing is registered.
                SMDProp HydraVision_MDProp = adapter.SAdapter.IAdapter.GetSAspect(SMDProp.AspectName) as SMDProp;

                if (HydraVision_MDProp != null && HydraVision_MDProp.VisibleToPRIRETIA)
                {
                    DB_MDProp HydraVision_MDProp_DashBoard = new DB_MDProp(adapter, HydraVision_MDProp);
                    adapter.AspectList.Add(HydraVision_MDProp_DashBoard);
                }
            }
            catch (Exception ex)
            {
                // Any failure in the lookup or in the DB_MDProp constructor, such as its
                // ArgumentNullException, is logged and rethrown wrapped in an ApplicationException
                // carrying this message.
                string exMessage = "Constructor failed";
                LogMessages.Exception(ex, exMessage);
                throw new ApplicationException(exMessage, ex);
            }
            return;
        }//Check()

        /// <summary>
        /// Process-wide flag that limits the main-form localisation registration to one
        /// Initialize_Client call, however many instances run it; Cleanup_Client clears it so a
        /// later call registers again.
        /// </summary>
        private static bool Localised = false;

        public override void Destroy()
        {
        }

        public static void Cleanup()
        {
            // Nulling the keys makes the next DB_MDProp constructor create new ones through
            // Localisations.NewILocalisationKey.
            HK_EnableShowIconKey = null;
            HK_MousewheelKey = null;
        }

        //Called by static void Check (HAdapter adapter)
        internal DB_MDProp(HAdapter adapter, SMDProp sMDProp)
            : base(SMDProp.AspectName, adapter, SHVCaste.CasteName)
        {
            // Check only passes a non-null aspect, but a direct caller passing null gets the error
            // logged and an ArgumentNullException.
            if (sMDProp == null)
            {
                LogMessages.LogError("Null Parameters: ");
                throw new ArgumentNullException("Null Parameters: ");
            }

            this.SAspect = sMDProp;


            string HydraVisionCaste = SHVCaste.CasteName;
            string HydraVisionMDProp = SMDProp.AspectName;

            if (HK_EnableShowIconKey == null)
                HK_EnableShowIconKey = Localisations.NewILocalisationKey(HydraVisionCaste, HydraVisionMDProp, "Show/Hide Multi Desktop Icon");

            if (HK_MousewheelKey == null)
                HK_MousewheelKey = Localisations.NewILocalisationKey(HydraVisionCaste, HydraVisionMDProp, "Disable/Enable Mousewheel ");   
        }

        /// <summary>
        /// Initialize_Client
        /// </summary>
        public override void Initialize_Client()
        {
            try
            {
                if (!Localised)
                {
                    IDBForm MainForm = DBUI.IDBForm;

                    MainForm.AddLocalisation(HK_EnableShowIconKey, MDProp.lblstrHKEnableShowIcon);
                    MainForm.AddLocalisation(HK_MousewheelKey, MDProp.lblstrHKMousewheel);

                    Localised = true;
                }

                // Runs on every call, even when localisation was already done; PrepareForBuild
                // creates the controller only if none exists yet.
                PrepareForBuild();
            }//try
            catch (Exception ex)
            {
                // Errors are logged and not rethrown; if AddLocalisation throws, Localised stays
                // false and PrepareForBuild is not reached on this call.
                LogMessages.Exception(ex);
            }

        }//Initialize_Client

        public override void Destroy_Client()
        {
            // The controller is destroyed and the field cleared, so a later Initialize_Client
            // builds a new one through PrepareForBuild.
            if (MyDBControlMainController != null)
            {
                MyDBControlMainController.Destroy_Client();
                MyDBControlMainController = null;
            }

            DB_MDPropControl.Cleanup_Client();
        }

        public static void Cleanup_Client()
        {
            if (Localised)
            {
                Localised = false;
            }
            // Assigning null through the property disposes the existing holder, if any, and the
            // next read of StringHolder creates a new one.
            StringHolder = null;
        }


        /// <summary>
        /// Page controller shared by every leaf page this aspect adds; it stays null until
        /// PrepareForBuild runs.
        /// </summary>
        private DB_MDPropControl MyDBControlMainController;

        internal static StringHolder StringHolder_;

        internal static StringHolder StringHolder
        {
            get
            {
                if (StringHolder_ == null)
                {
                    StringHolder_ = new StringHolder();
                }
                return StringHolder_;
            }
            set
            {
                if (value == null && StringHolder_ != null)
                {
                    StringHolder_.Dispose();
                }
                StringHolder_ = value;
            }
        }

        #region PrepareForBuild
        private void PrepareForBuild()
        {
            if (MyDBControlMainController == null)
            {
                MyDBControlMainController = new DB_MDPropControl(MAIN_FORM);
            }

        }//PrepareForBuild
        #endregion

        /// <summary>
        /// BuildNavigationTree
        /// </summary>
        /// <param name="aspectRoot"></param>
        public override void BuildTreeForAdvancedView(IDBTreeNodeRoot aspectRoot)
        {
            // A null root is ignored rather than reported.
            if (aspectRoot == null)
                return;

            try
            {
                IDBTreeNodeSub hydravisionSubNode = null;

                // Advanced users get the page under Display > HydraVision and, when a FirePro sub
                // node is found, a second copy under FirePro > HydraVision; other users get it
                // under HydraVision directly below the root.
                if (aspectRoot.UserType == UserType.Advanced)
                {
                    IDBTreeNodeSub DisplaySubNode = null;

                    DisplaySubNode = aspectRoot.Add(DBTreeNodes.SUB_DISPLAY);

                    if (DisplaySubNode != null)
                    {
                        DisplaySubNode.Visible = true;
                        hydravisionSubNode = DisplaySubNode.Add(DBTreeNodes.SUB_HYDRAVISION);

                        if (hydravisionSubNode != null)
                        {
                            hydravisionSubNode.Visible = true;
                            // The leaf binds this aspect and its controller; if Initialize_Client
                            // has not run, the controller passed here is null.
                            IDBTreePage leafNode = hydravisionSubNode.Add(LEAF_HYDRAVISION_MDPROP, this, MyDBControlMainController, MDProp_HELP);

                            if (leafNode != null)
                            {
                                leafNode.Visible = true;
                                leafNode.LeafNode.Visible = true;
                                leafNode.AddKeyWord(MDProp.HydraVersionMDPropKeyWord);
                            }
                        }
                    }


                    // The FirePro placement is made only when FindSub returns a node.
                    IDBTreeNodeSub FireProNode = aspectRoot.FindSub(DBTreeNodes.SUB_FIREPRO, false);

                    if (FireProNode != null)
                    {
                        FireProNode.Visible = true;
                        hydravisionSubNode = FireProNode.Add(DBTreeNodes.SUB_HYDRAVISION);

                        if (hydravisionSubNode != null)
                        {
                            hydravisionSubNode.Visible = true;
                            IDBTreePage leafNode = hydravisionSubNode.Add(LEAF_HYDRAVISION_MDPROP, this, MyDBControlMainController, MDProp_HELP);

                            if (leafNode != null)
                            {
                                leafNode.Visible = true;
                                leafNode.LeafNode.Visible = true;
                                leafNode.AddKeyWord(MDProp.HydraVersionMDPropKeyWord);
                            }
                        }
                       

                    }
                }
                else
                {
                    // Unlike the advanced branch, this sub node is not set visible here; only the
                    // leaf and its LeafNode are.
                    hydravisionSubNode = aspectRoot.Add(DBTreeNodes.SUB_HYDRAVISION);

                    if (hydravisionSubNode != null)
                    {
                        IDBTreePage leafNode = hydravisionSubNode.Add(LEAF_HYDRAVISION_MDPROP, this, MyDBControlMainController, MDProp_HELP);

                        if (leafNode != null)
                        {
                            leafNode.Visible = true;
                            leafNode.LeafNode.Visible = true;
                            leafNode.AddKeyWord(MDProp.HydraVersionMDPropKeyWord);
                        }
                    }//if (hydravisionSubNode != null)
                }
            }//try
            catch (Exception ex)
            {
                // The whole aspect root is hidden before the failure is logged and rethrown as an
                // ApplicationException.
                aspectRoot.Visible = false;
                string exMessage = "Building the tree failed";
                LogMessages.Exception(ex, exMessage);
                throw new ApplicationException(exMessage, ex);
            }

        }//BuildNavigationTree

    }//class
}//namespace
