using System;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Aspect.PowerPlay4.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

namespace VELVIVEX.CLI.Aspect.PowerPlay4.Graphics.Dashboard
{
    public sealed class DB_PowerPlay4 : DBAspect
    {
        #region DATA
        private Panel DrawArea_ = null;

        private DB_PowerPlay4Control MyDBControlMainController_ = null;

        private static readonly string MAIN_FORM = "Main Form";

        private static readonly string ADV_NAME_ROOT_LEAF = "ADV: PowerPlay";

        private static readonly string HELP_FILE_NAME = "kei1183994390627";

        //These refer to the root leaf that shows up when you select the "All" node in the treeview in Advanced View for Desktop platforms
        private string AdvBannerTextRootLeaf_ = null; //Banner text of the node, used on platforms before version 2
        private string AdvTreeTextRootLeaf_ = null; //Tree text of the node, also used as banner text from version 2 on

        //Holds the pre-loaded strings and images
        private static StringHolder StringHolder_ = null;

        //Localisation keys for Root Leaf - also for shared components like buttons, etc
        private static ILocalisationKey AdvTreeTextRootLeafKey_ = null;

        #region Shared Components

        private static ILocalisationKey PowerPlayKey_ = null; //Replaces tree and tab text as it's the same (Power Play)

        private static ILocalisationKey EnablePowerPlayHKKey_ = null;
        private static ILocalisationKey DisablePowerPlayHKKey_ = null;
        #endregion
        #endregion

        #region INTERNAL CONSTRUCTOR
        /// <summary>
        /// Internal constructor. Instantiated via <c>DB_PowerPlay4.Check</c>.
        /// </summary>
        /// <param name="adapter">Pass, unchecked, the client side adapter</param>
        /// <param name="sPowerPlay4">Pass, unchecked, the Aspect s-side.</param>
        internal DB_PowerPlay4(HAdapter adapter, SPowerPlay4 sPowerPlay4)
            : base(SPowerPlay4.AspectName, adapter, SGraphicsCaste.CasteName)
        {
            if (null == sPowerPlay4) LogMessages.ReportNullArgumentAndThrowException("sPowerPlay4");

            this.SAspect = sPowerPlay4;

            string castName = SGraphicsCaste.CasteName;
            string aspectNamepp = SPowerPlay4.AspectName;

            #region Localisations
            // The keys are static and created only by the first instance. Later instances reuse
            // them until Cleanup resets them to null.
            if (null == AdvTreeTextRootLeafKey_)
                AdvTreeTextRootLeafKey_ = Localisations.NewILocalisationKey(castName, aspectNamepp, ADV_NAME_ROOT_LEAF);

            if (null == PowerPlayKey_)
                PowerPlayKey_ = Localisations.NewILocalisationKey(castName, SPowerPlay4.AspectName);

            if (null == EnablePowerPlayHKKey_)
                EnablePowerPlayHKKey_ = Localisations.NewILocalisationKey(castName, aspectNamepp, "Enable PowerPlay");
            if (null == DisablePowerPlayHKKey_)
                DisablePowerPlayHKKey_ = Localisations.NewILocalisationKey(castName, aspectNamepp, "Disable PowerPlay");
            #endregion
        }
        #endregion

        #region METHODS
        /// <summary>
        /// Prepare to build the interface and it's event handling.
        /// <para />
        /// Instantiate <c>MyDBControlMainController_</c>.
        /// </summary>
        private void PrepareForBuild()
        {
            if (null == MyDBControlMainController_)
            {
                MyDBControlMainController_ = new DB_PowerPlay4Control(MAIN_FORM, StringHolder_,
                    DrawArea_
                    );
            }
        }
        #endregion

        #region OVERRIDES

        #region Client Side

        /// <summary>
        /// Prepare the user interface with the dashboard plug-in panel.
        /// <para />
        /// Overrides <c>DBAspect.Initialize_Client</c>.
        /// </summary>
        /// <param name="plugInPanel">pass, unchecked, the plug-in panel</param>
        public override void Initialize_Client(Panel plugInPanel)
        {
            if (null == plugInPanel) LogMessages.ReportNullArgumentAndThrowException("plugInPanel");

            DrawArea_ = plugInPanel;

            IDBForm dbForm = DBUI.IDBForm;

            string topLevelAdvText = null;
            string topLevelSimpleText = null;
            // StringHolder_ is static and outlives Destroy_Client. Only Cleanup_DB disposes it and
            // lets the next Initialize_Client reload it.
            if (null == StringHolder_)
            {
                StringHolder_ = new StringHolder();
            }
            topLevelAdvText = StringHolder_.lblstrBannerText.Text;
            topLevelSimpleText = StringHolder_.lblstrMenuName.Text;

            bool topLevelAdvFine = false;
            bool topLevelSimpleFine = false;
            // Empty and null strings count as missing. The fallbacks below make sure that both
            // texts end up non-empty. For example, banner "X" with an empty menu name gives "X"
            // for both texts.
            if (null != topLevelAdvText && !String.Equals(topLevelAdvText, String.Empty))
            { topLevelAdvFine = true; }
            if (null != topLevelSimpleText && !String.Equals(topLevelSimpleText, String.Empty))
            { topLevelSimpleFine = true; }

            //One is there and the other isn't.
            if (topLevelAdvFine && !topLevelSimpleFine)
            {
                topLevelSimpleText = topLevelAdvText;
            }
            if (!topLevelAdvFine)
            {
                if (topLevelSimpleFine)
                {
                    topLevelAdvText = topLevelSimpleText;
                }
            }
            //Neither are there.
            if (!topLevelAdvFine && !topLevelSimpleFine)
            {//Make them both the same.
                // This is reached only when neither resource string is usable, so the tree and
                // banner share a fixed label.
                topLevelSimpleText = topLevelAdvText = "POWERPLAY";
            }

            AdvBannerTextRootLeaf_ = topLevelAdvText;
            AdvTreeTextRootLeaf_ = topLevelSimpleText;

            #region Localisations
            //For Root Node Leaf << does not work for Tab Controls right now
            dbForm.AddLocalisation(AdvTreeTextRootLeafKey_, AdvTreeTextRootLeaf_);

            // Unlike the root leaf key, this uses the raw menu name with no fallback, so it may
            // register an empty or null text.
            dbForm.AddLocalisation(PowerPlayKey_, StringHolder_.lblstrMenuName.Text);

            //For shared controls across the aspect. ie: checkbox, button, etc
            dbForm.AddLocalisation(EnablePowerPlayHKKey_, StringHolder_.lblstrEnablePowerPlay.Text);
            dbForm.AddLocalisation(DisablePowerPlayHKKey_, StringHolder_.lblstrDisablePowerPlay.Text);
            #endregion

        }//end of method
        #endregion

        #region Both Sides

        public override void Destroy_Client()
        {
            if (null != MyDBControlMainController_)
            {
                MyDBControlMainController_.Destroy_DB();
            }
            // Only per-instance state is cleared here. The static form, strings and keys survive
            // until Cleanup_DB and Cleanup run.
            MyDBControlMainController_ = null;
            DrawArea_ = null;

            AdvBannerTextRootLeaf_ = null;
            AdvTreeTextRootLeaf_ = null;
        }//end of method
        #endregion

        #endregion

        #region New Interface Implementations

        /// <summary>
        /// Release the strings held by this class and clean up the control.
        /// </summary>
        public static void Cleanup_DB()
        {
            // Cleanup_DB releases the strings and images before the shared form is disposed. Any
            // later Initialize_Client has to rebuild them before the tree is built again.
            if (null != StringHolder_)
            {
                StringHolder_.Dispose();
            }
            StringHolder_ = null;

            DB_PowerPlay4Control.Cleanup_DB();
        }
        #endregion



        public override void BuildTreeForAdvancedView(IDBTreeNodeRoot aspectRoot)
        {

            // The controller is created lazily and needs StringHolder_ and DrawArea_, both set in
            // Initialize_Client. Calling this before Initialize_Client makes the controller
            // constructor throw on the null arguments.
            PrepareForBuild();


            try
            {
                //Getting an icon for the root leaf
                Bitmap b = StringHolder_.ilNodeImage.Images[0] as Bitmap;
                // MakeTransparent changes the bitmap held by the shared image list, so the white
                // in that image stays transparent for every later user.
                b.MakeTransparent(Color.White);

                // GetHicon creates an unmanaged icon handle, and Icon.FromHandle does not take
                // ownership of it. The handle therefore lives on after this icon object is
                // collected.
                IntPtr bIntPtr = b.GetHicon();
                Icon bMapAsIcon = Icon.FromHandle(bIntPtr);

                //Set up root (which is an ADV node) to contain information and function provided by this Aspect.
                IDBTreeNodeLeaf rootLeaf = aspectRoot.Add
                (
                    ADV_NAME_ROOT_LEAF,
                    true,
                    0,
                    AdvTreeTextRootLeaf_,
                    bMapAsIcon,
                    ADV_NAME_ROOT_LEAF,
                    true,
                    MyDBControlMainController_,
                    (Generations.Version < 2) 
                        ? AdvBannerTextRootLeaf_ 
                        : AdvTreeTextRootLeaf_,
                    null, //img
                    StringHolder_.pbBannerImage.Image,
                    HELP_FILE_NAME,
                    false
                );

                rootLeaf.Visible = true; //Make the node visible after its done
            }//end of try
            catch (Exception ex)
            {
                // The aspect root is hidden before rethrowing so that a half-built node does not
                // stay visible in the tree.
                aspectRoot.Visible = false;
                LogMessages.ReportExceptionAndThrowException(ex);
            }
        }//end of method

        /// <summary>
        /// Speedily check if the adapter has this Aspect and create this Aspect client side.
        /// <para />
        /// Add this Aspect's client logic to the hardware adapter's aspect list.
        /// <para />
        /// It is assumed <c>adapter</c> is not <c>null</c>.
        /// </summary>
        /// <param name="adapter">Pass, precheched, the adapter to which this Aspect logic is to be added</param>
        public static void Check(HAdapter adapter)
        {
            DB_PowerPlay4 ad;

            // The aspect is added only when the adapter is a graphics adapter, reports the aspect
            // as available, and returns an SPowerPlay4 from GetSAspect. Otherwise nothing is added
            // and nothing is thrown.
            if (adapter.SAdapter.IAdapter is IGraphicsAdapter)
            {
                IGraphicsAdapter ifi = adapter.SAdapter.IAdapter as IGraphicsAdapter;
                if (null != ifi)
                {
                    if (ifi.Available(SPowerPlay4.AspectName))
                    {
                        SPowerPlay4 ssfi = adapter.SAdapter.IAdapter.GetSAspect(SPowerPlay4.AspectName)
                            as SPowerPlay4;

                        if (null != ssfi)
                        {
                            ad = new DB_PowerPlay4(adapter, ssfi);
                            // A null AspectList leaves the aspect constructed but never
                            // registered.
                            if (null != adapter.AspectList)
                                adapter.AspectList.Add(ad);
                        }//end of if PowerPlay supported
                    }
                }// end of if IGraphicsAdapter
            }//end of if IGraphicsAdapter
        }//end of method

        /// <summary>
        /// Does nothing here.
        /// </summary>
        public override void Destroy()
        {
            //do nothing - method left here to allow other plugins to override
        }
        public static void Cleanup()
        {
            AdvTreeTextRootLeafKey_ = null;
            PowerPlayKey_ = null;
            EnablePowerPlayHKKey_ = null;
            DisablePowerPlayHKKey_ = null;
        }

    }//END of CLASS - DB_PowerPlay4

}

namespace VELVIVEX.CLI.Aspect.PowerPlay4.Graphics.Dashboard
{
    #region CLASS - DB_PowerPlay4Control
    /// <summary>
    /// Implementation of the <c>DBControls</c> for the PowerPlay4 Aspect.
    /// <para />
    /// Instantiated by <c>DB_PowerPlay4</c>. Realised during a page load for the PACE Dashboard,
    /// i.e., via <c>PowerPlay4Form::SetDefaults</c>.
    /// </summary>
    internal sealed class DB_PowerPlay4Control : DBControls
    {

        private readonly Panel DrawArea_;

        private static PowerPlay4Form MainForm_;

        private readonly StringHolder StringHolder_;

        #region CONSTRUCTORS

        /// <summary>
        /// Construct with a name.
        /// </summary>
        /// <param name="name">Pass, unchecked, the name to be given to this object</param>
        internal DB_PowerPlay4Control(string name, StringHolder stringHolder, Panel drawArea)
            : base(name)
        {

            if (null == stringHolder) LogMessages.ReportNullArgumentAndThrowException("stringHolder");
            if (null == drawArea) LogMessages.ReportNullArgumentAndThrowException("drawArea");
            this.StringHolder_ = stringHolder;
            this.DrawArea_ = drawArea;
        }

        #endregion

        #region METHODS

        internal void Destroy_DB()
        {
        }

        /// <summary>
        /// Dispose of the main form, if there is one.
        /// </summary>
        internal static void Cleanup_DB()
        {
            if (null != MainForm_)
            {
                MainForm_.Dispose();
                MainForm_ = null;
            }
        }//end of method
        #endregion

        #region OVERRIDES
        public override void Show(IDBTreeNodeLeaf nodeToShow)
        {
            if (null == nodeToShow)
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");

            #region If not loaded ever, add to control.
            IDBForm dbForm;
            // MainForm_ is static and shared by every controller instance. The form is built and
            // added only to the DrawArea_ of whichever instance first reaches Show, and is reused
            // from then on.
            if (null == MainForm_)
            {
                MainForm_ = new PowerPlay4Form(StringHolder_);
                // The form must be a child of the plug-in panel before the picture boxes are
                // re-skinned and before Show is called on it.
                DrawArea_.Controls.Add(MainForm_);
                dbForm = DBUI.IDBForm;
                if (dbForm != null)
                {
                    dbForm.ReSkinPictureBox(MainForm_.pbPowerSource);
                    dbForm.ReSkinPictureBox(MainForm_.pbPluggedIn);
                    dbForm.ReSkinPictureBox(MainForm_.pbBattery);
                }
            }
            #endregion

            // Show runs on every selection; only the form creation above is guarded, so the
            // refresh check below can run again until a refresh is actually requested.
            MainForm_.Show(nodeToShow);

            #region Request Refresh (first time Form is shown)

            // When notifications are disabled, ask once for a refresh of the client data
            // the first time this Form gets shown.
            String[] registryPath = new String[1] { "" };
            bool disableNotification = false;
            // The setting is read from the root path. A missing or non-true value leaves
            // notifications enabled and skips the refresh.
            string disableNotificationStr = Settings.ReadSetting(registryPath, "DisableNotification");
            disableNotification = Services.TRUE(disableNotificationStr);
            if (disableNotification)
            {
                // Refreshed lives on the static form, so the request is made at most once per form
                // instance, not once per node or per controller. Cleanup_DB disposes the form, and
                // a new one starts unrefreshed.
                if (MainForm_.Refreshed == false)
                {
                    // The root's IDBAspect and its SAspect are not null-checked, so a missing one
                    // throws here. Only a wrong IAspect type is tolerated, and then
                    // Refreshed stays false and the request is retried on the next Show.
                    IPowerPlay4Aspect aspect =
                        nodeToShow.Root.IDBAspect.SAspect.IAspect
                        as IPowerPlay4Aspect;
                    if (null != aspect)
                    {
                        aspect.RequestRefresh();
                        MainForm_.Refreshed = true;
                    }
                }
            }
            #endregion
        }//end of method

        public override void Hide(IDBTreeNodeLeaf nodeToHide)
        {
            if (null == nodeToHide)
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
            // Hide and SetDefaults can arrive before any Show. When the form has not been created
            // yet they do nothing.
            if (null != MainForm_)
            {
                MainForm_.Hide(nodeToHide);
            }//end of if !null _MainForm
        }//end of method

        public override void SetDefaults(IDBTreeNodeLeaf node)
        {
            if (null == node)
                LogMessages.ReportNullArgumentAndThrowException("node");
            if (null != MainForm_)
            {
                MainForm_.SetDefaults();
            }//end of if !null _MainForm
        }//end of method

        #endregion
    }//end of class - DB_PowerPlay4Control
    #endregion
}
