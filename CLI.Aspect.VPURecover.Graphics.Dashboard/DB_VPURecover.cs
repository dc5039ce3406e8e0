/*
 * Registers and builds the VPURecover entry of the dashboard's advanced tree. Check adds an
 * instance to an adapter whose aspect exists and is visible. The constructor builds each
 * localisation key only while its static field is null, so all instances share them.
 * Initialize_Client keeps the panel and registers banner, tree and hotkey text taken from a lazily
 * created StringHolder. BuildTreeForAdvancedView prepares one DB_VPURecoverControl and adds a
 * single root leaf wired to it. Destroy_Client releases per-instance state, while Cleanup and
 * Cleanup_DB clear the static keys, texts and string holder.
 */
namespace VELVIVEX.CLI.Aspect.VPURecover.Graphics.Dashboard
{
    using System;

    using System.Drawing;
    using System.Windows.Forms;


    using VELVIVEX.CLI.Foundation;
    using VELVIVEX.CLI.Caste.Graphics.Shared;
    using VELVIVEX.CLI.Aspect.VPURecover.Graphics.Shared;
    using VELVIVEX.CLI.Component.Dashboard.Shared;
    using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
    using VELVIVEX.ResourceManagement.Foundation.Private;
    using VELVIVEX.LOG.Foundation;
    using VELVIVEX.LOG.Foundation.Private;

    /// <summary>DB_VPURecover</summary>
    public sealed class DB_VPURecover : DBAspect
    {
        #region Internal
        #region CheckingUs
        /// <summary>
        /// Adds a dashboard aspect only when the adapter exposes a VPURecover aspect marked
        /// VisibleToPRIRETIA; otherwise the adapter's list is left unchanged. Any failure is logged
        /// and rethrown wrapped, with the cause kept as the inner exception.
        /// </summary>
        public static void Check(HAdapter adapter)
        {
            // A null adapter is reported through the logging helper, which is expected to throw,
            // so the lookup below does not run on null.
            if (adapter == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("adapter");
            }

            try
            {
                // The cast yields null when the adapter has no aspect by this name or holds
                // another type, and either case skips registration.
                SVPURecover sVPURecover = adapter.SAdapter.IAdapter.GetSAspect(SVPURecover.AspectName) as SVPURecover;
                if (sVPURecover != null && sVPURecover.VisibleToPRIRETIA)
                {
                    DB_VPURecover dB_VPURecover = new DB_VPURecover(adapter, sVPURecover);
                    adapter.AspectList.Add(dB_VPURecover);
                }
            }
            catch (Exception ex)
            {
                string message = "Constructor failed";
                LogMessages.Exception(ex, message);
                throw new ApplicationException(message, ex);
            }
        }
        #endregion CheckingUs

        #region HClient
        /// <summary>
        /// Nothing is released here; the per-view controller and panel are released in
        /// Destroy_Client.
        /// </summary>
        public override void Destroy()
        {

        }
        #endregion  HClient
        #endregion Internal

        #region Constants
        /// <summary>VPURecover_HELP</summary>
        private const string VPURecover_HELP = "mre1149860281416";
        #endregion Constants

        #region Data
        /// <summary>
        /// The keys are static, so every instance shares them; the constructor fills each one
        /// lazily and Cleanup sets them back to null.
        /// </summary>
        private static ILocalisationKey advTreeTextRootLeafKey = null;
        private static ILocalisationKey HK_EnableVPURecoverKey = null;
        private static ILocalisationKey HK_DisableVPURecoverKey = null;
        private static ILocalisationKey aspectNameKey = null;

        /// <summary>
        /// These are set by Initialize_Client after the fallback rules and read by
        /// BuildTreeForAdvancedView when it adds the node; Cleanup_DB clears them.
        /// </summary>
        private static string advBannerTextRootLeaf = null;
        private static string advTreeTextRootLeaf = null;

        private static string myAspectName = null;

        /// <summary>
        /// Guards the localisation block in Initialize_Client; Cleanup_DB sets it back to false.
        /// </summary>
        private static bool localised = false;

        private const string MAIN_FORM = "Main Form";

        /// <summary>
        /// Used both as the node key and as the last part of the tree-text localisation key, so
        /// both hang on one string.
        /// </summary>
        private const string ADV_NAME_ROOT_LEAF = "ADV: VPURecover (root)";

        private static StringHolder _stringHolder = null;
        /// <summary>
        /// Reading creates a holder on first use, so the getter does not return null. Assigning
        /// null disposes the current holder first, which is how Cleanup_DB releases it. Assigning a
        /// non-null value replaces the field without disposing the old holder.
        /// </summary>
        private static StringHolder stringHolder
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
                if ((value == null) && (_stringHolder != null))
                {
                    _stringHolder.Dispose();
                }
                _stringHolder = value;
            }
        }

        #endregion Data

        #region Cleanup
        /// <summary>Cleanup</summary>
        public static void Cleanup()
        {
            // Only the keys are cleared here; the cached texts, the flag and the string holder are
            // cleared by Cleanup_DB.
            advTreeTextRootLeafKey = null;
            aspectNameKey = null;
            HK_EnableVPURecoverKey = null;
            HK_DisableVPURecoverKey = null;
        }
        #endregion Cleanup

        #region Constructor
        /// <summary>Constructor</summary>
        /// <param name="adapter"></param>
        /// <param name="sVPURecover"></param>
        internal DB_VPURecover(HAdapter adapter, SVPURecover sVPURecover) :
            base(SVPURecover.AspectName, adapter, SGraphicsCaste.CasteName)
        {
            if (sVPURecover == null)
            {
                LogMessages.LogError("Null Parameters: ");
                throw new ArgumentNullException("Null Parameters: ");
            }

            // Gives the base class this adapter's aspect snapshot.
            SAspect = sVPURecover;

            string myCasteName = SGraphicsCaste.CasteName;
            string myAspectNameLocal = SVPURecover.AspectName;

            // Each key is built only while null, so later instances reuse the first instance's
            // keys until Cleanup runs.
            if (advTreeTextRootLeafKey== null)
            {
                advTreeTextRootLeafKey= Localisations.NewILocalisationKey(myCasteName, myAspectNameLocal, ADV_NAME_ROOT_LEAF);
            }

            if (aspectNameKey == null)
            {
                aspectNameKey = Localisations.NewILocalisationKey(myCasteName, myAspectNameLocal);
            }

            if (HK_EnableVPURecoverKey == null)
            {
                HK_EnableVPURecoverKey = Localisations.NewILocalisationKey(myCasteName, myAspectNameLocal, "Enable VPU Recover");
            }

            if (HK_DisableVPURecoverKey == null)
            {
                HK_DisableVPURecoverKey = Localisations.NewILocalisationKey(myCasteName, myAspectNameLocal, "Disable VPU Recover");
            }

        }
        #endregion Constructor

        #region Initialize_Client
        /// <summary>Initialize_Client</summary>
        /// <param name="plugInPanel"></param>
        public override void Initialize_Client(Panel plugInPanel)
        {
            if (plugInPanel == null)
            {
                LogMessages.LogError("Null Parameters: ");
                throw new ArgumentNullException("Null Parameters: ");
            }

            // Kept for PrepareForBuild, which hands it to the controller; Destroy_Client sets it
            // back to null.
            drawArea = plugInPanel;

            try
            {
                //IL8N for the tree node and descriptions text
                if (!localised)
                {
                    IDBForm myIDBForm = DBUI.IDBForm;

                    string bannerText = null;
                    string treeNode = null;
                    if (stringHolder != null)
                    {
                        bannerText = stringHolder.lblstrBannerText.Text;
                        treeNode = stringHolder.lblstrMenuName.Text;
                    }

                    bool validBanner = false;
                    bool validTreeNode = false;

                    // An empty string counts as missing, just like null.
                    if ((bannerText != null) && (!string.Equals(bannerText, string.Empty)))
                    {
                        validBanner = true;
                    }

                    if ((treeNode != null) && (!string.Equals(treeNode, string.Empty)))
                    {
                        validTreeNode = true;
                    }

                    //if there's no treeNode, use the banner as best we can
                    if (validBanner && !validTreeNode)
                    {
                        treeNode = bannerText;
                    }

                    //if there's no banner, use the treeNode as best we can
                    if (!validBanner)
                    {
                        if (validTreeNode)
                        {
                            bannerText = treeNode;
                        }
                    }

                    //if there's neither banner nor treeNode, use the aspect name
                    if (!validBanner && !validTreeNode)
                    {
                        bannerText = treeNode = SVPURecover.AspectName;
                    }

                    // The cached aspect name follows the banner text after fallback.
                    myAspectName = bannerText;

                    // Share banner and tree resource
                    advBannerTextRootLeaf = bannerText;
                    advTreeTextRootLeaf = treeNode;

                    myIDBForm.AddLocalisation(advTreeTextRootLeafKey, advTreeTextRootLeaf);

                    // The aspect-name key gets the tree text, so the aspect is labelled the same
                    // as its tree node.
                    myIDBForm.AddLocalisation(aspectNameKey, advTreeTextRootLeaf);

                    myIDBForm.AddLocalisation(HK_EnableVPURecoverKey, stringHolder.lblstrHKEnableVPURecover.Text);
                    myIDBForm.AddLocalisation(HK_DisableVPURecoverKey, stringHolder.lblstrHKDisableVPURecover.Text);
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged, so the panel stays assigned and the cached texts may
                // still be null when the tree is built.
                LogMessages.Exception(ex);
            }
        }
        #endregion Initialize_Client

        #region Destroy_Client
        /// <summary>Destroy_Client</summary>
        public override void Destroy_Client()
        {
            // Releases the controller made by PrepareForBuild; the next build creates a new one.
            if (myDBControlMainController != null)
            {
                myDBControlMainController.Destroy_Client();
                myDBControlMainController = null;
            }

            drawArea = null;
        }
        #endregion Destroy_Client

        #region Cleanup_DB
        /// <summary>Cleanup_DB</summary>
        public static void Cleanup_DB()
        {
            // Cached texts are cleared only when the flag is set, and the flag is reset with them.
            if (localised)
            {
                myAspectName = null;
                advBannerTextRootLeaf = null;
                advTreeTextRootLeaf = null;

                localised = false;
            }

            // Assigning null disposes the shared holder through the property setter; the next read
            // creates a fresh one.
            stringHolder = null;

            // Also resets the static state of the controller class.
            DB_VPURecoverControl.Cleanup_DB();
        }
        #endregion Cleanup_DB

        #region BuildTree
        /// <summary>BuildTreeForAdvancedView</summary>
        /// <param name="aspectRoot"></param>
        public override void BuildTreeForAdvancedView(IDBTreeNodeRoot aspectRoot)
        {
            // Must run first so a controller exists and has the current holder and panel before
            // the node is wired to it.
            PrepareForBuild();
            try
            {

                    //get the bitmap, replace the transparency from the original white
                    //convert it into an icon
                    Bitmap iconBitmap = stringHolder.imageList.Images[0] as Bitmap;
                    // White pixels become transparent, then the bitmap's icon handle is wrapped as
                    // the node's Icon.
                    iconBitmap.MakeTransparent(Color.White);
                    Icon iconBitmapIcon = Icon.FromHandle(iconBitmap.GetHicon());

                    // Generations below 2 pass the banner text as the node's banner; later
                    // generations pass the tree text there instead. All other arguments are the
                    // same.
                    if (Generations.Version < 2)
                    {
                        aspectRoot.
                            Add(ADV_NAME_ROOT_LEAF, true, HideFromUI.NO, advTreeTextRootLeaf, iconBitmapIcon,
                            ADV_NAME_ROOT_LEAF, true,

                            myDBControlMainController,

                            advBannerTextRootLeaf, null,

                            stringHolder.pbBannerImage.Image,
                            VPURecover_HELP, false).Visible = true;
                    }
                    else
                    {
                        aspectRoot.
                            Add(ADV_NAME_ROOT_LEAF, true, HideFromUI.NO, advTreeTextRootLeaf, iconBitmapIcon,
                            ADV_NAME_ROOT_LEAF, true,

                            myDBControlMainController,

                            advTreeTextRootLeaf, null,

                            stringHolder.pbBannerImage.Image,
                            VPURecover_HELP, false).Visible = true;
                    }
            }
            catch (Exception ex)
            {
                // The root is hidden before the rethrow so a partly built aspect is not shown.
                aspectRoot.Visible = false;
                string message = "Building the tree failed";
                LogMessages.Exception(ex, message);
                throw new ApplicationException(message, ex);
            }
        }

        /// <summary>PrepareForBuild</summary>
        private void PrepareForBuild()
        {
            if (stringHolder == null)
            {
                stringHolder = new StringHolder();
            }

            if (myDBControlMainController == null)
            {
                // Created once per instance and reused across builds until Destroy_Client drops
                // it.
                myDBControlMainController = new DB_VPURecoverControl(MAIN_FORM);
            }

            // Called on every build, also for an existing controller, so it always receives the
            // current holder and panel.
            myDBControlMainController.Initialize_Client(stringHolder, drawArea);
        }
        #endregion BuildTree

        #region Data
        /// <summary>
        /// Per-instance state, unlike the static keys and texts above.
        /// </summary>
        private Panel drawArea;
        private DB_VPURecoverControl myDBControlMainController;
        #endregion Data
    }
}
