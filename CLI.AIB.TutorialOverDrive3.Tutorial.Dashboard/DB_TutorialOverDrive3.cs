/*
 * Adds an OverDrive3 page to a dashboard that has a graphics adapter, and supplies that page's
 * localised names and its tree node in the advanced view. Check creates one instance per
 * qualifying adapter, and the constructor lazily creates the localisation keys. Initialize_Client
 * fills the display texts from a StringHolder and registers them once. BuildTreeForAdvancedView
 * then adds the node, linked to a shared advanced controller. All keys, texts, the StringHolder
 * and the controller are static, so every instance shares them until Cleanup and Cleanup_DB clear
 * them.
 */
namespace VELVIVEX.CLI.AIB.TutorialOverDrive3.Tutorial.Dashboard
{
    using System;
    using VELVIVEX.CLI.Aspect.OverDrive3.Graphics.Shared;
    using VELVIVEX.CLI.Caste.Graphics.Shared;
    using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
    using VELVIVEX.CLI.Foundation;
    using VELVIVEX.CLI.Component.Dashboard.Shared;
    using VELVIVEX.LOG.Foundation;
    using VELVIVEX.LOG.Foundation.Private;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The Dashboard graphics TutorialOverDrive3.
    /// </summary>
    public class DB_TutorialOverDrive3 : DBAspect
    {
        private const string MAIN_FORM = "Main Form";
        /// <summary>
        /// These names serve as the last part of each localisation key built in the constructor,
        /// and ADV_NAME_ROOT_LEAF is also the node name and tag passed to the tree.
        /// </summary>
        private const string STD_NAME_ROOT_LEAF = "STD: TutorialOverDrive3 (root)";
        private const string ADV_NAME_ROOT_LEAF = "ADV: TutorialOverDrive3 (root)";
        private const string ADV_NAME_ROOT_SUB = "ADV: TutorialOverDrive3 (sub)";
        private const string ADV_NAME_ROOT_SUB_PAGE1_LEAF = "ADV: TutorialOverDrive3 -> Page 1 (root.sub.leaf)";
        private const string ADV_NAME_ROOT_SUB_PAGE2_LEAF = "ADV: TutorialOverDrive3 -> Page 2 (root.sub.leaf)";
        /// <summary>
        /// Help file names; ADV_HELP_FILE_NAME is handed to the advanced tree node.
        /// </summary>
        private const string STD_HELP_FILE_NAME = "TutorialOverDrive3_Standard_Settings";
        private const string ADV_HELP_FILE_NAME = "TutorialOverDrive3_Advanced_Settings";
        private const string ADV_PAGE1_HELP_FILE_NAME = "TutorialOverDrive3_Advanced_Page1_Settings";
        private const string ADV_PAGE2_HELP_FILE_NAME = "TutorialOverDrive3_Advanced_Page2_Settings";

        /// <summary>
        /// Keys are created by the first constructor call, and Cleanup sets them back to null so
        /// the next constructor recreates them.
        /// </summary>
        private static ILocalisationKey aspectNameKey;
        private static ILocalisationKey stdTreeTextRootLeafKey;
        private static ILocalisationKey advTreeTextRootLeafKey;
        private static ILocalisationKey advTreeTextRootSubKey;
        private static ILocalisationKey advTreeTextRootSubPage1LeafKey;
        private static ILocalisationKey advTreeTextRootSubPage2LeafKey;

        /// <summary>
        /// Static controller shared by all instances; PrepareForBuild creates it on first use and
        /// re-initialises it on every build.
        /// </summary>
        private static DB_TutorialOverDrive3AdvControl myDBTutorialOverDrive3AdvController;

        /// <summary>
        /// These texts are read from the StringHolder in Initialize_Client while localised is
        /// false, and are cleared by Cleanup_DB.
        /// </summary>
        private static string stdBannerTextRootLeaf;
        private static string stdTreeTextRootLeaf;

        private static string advBannerTextRootLeaf;
        private static string advTreeTextRootLeaf;
        private static string advTreeTextRootSub;
        private static string advTreeTextRootSubPage1Leaf;
        private static string advTreeTextRootSubPage2Leaf;
        private static string myAspectName;
        /// <summary>
        /// Guards the one-time text setup; only Cleanup_DB sets it back to false.
        /// </summary>
        private static bool localised;

        /// <summary>
        /// Per-instance panel, set in Initialize_Client, passed to the controller in
        /// PrepareForBuild and cleared in Destroy_Client.
        /// </summary>
        private Panel drawArea;

        /// <summary>
        /// Lazily created on first read, so reading it after Cleanup_DB builds a fresh
        /// StringHolder.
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
                // Only assigning null disposes the current holder; assigning a new non-null holder
                // replaces the old one without disposing it.
                if (value == null && _stringHolder != null)
                {
                    _stringHolder.Dispose();
                }

                _stringHolder = value;
            }
        }

        private static StringHolder _stringHolder;

        /// <summary>
        /// Initializes a new instance of the <see cref="DB_TutorialOverDrive3"/> class.
        /// </summary>
        /// <param name="adapter">
        /// The adapter.
        /// </param>
        /// <param name="sOverDrive3">
        /// The SOverDrive3.
        /// </param>
        internal DB_TutorialOverDrive3(HAdapter adapter, SOverDrive3 sOverDrive3) :
            base(SOverDrive3.AspectName, adapter, SGraphicsCaste.CasteName)
        {
            var casteName = SGraphicsCaste.CasteName;
            var aspectName = SOverDrive3.AspectName;

            // The passed SOverDrive3 is kept as this aspect's SAspect.
            this.SAspect = sOverDrive3;

            // Each key is built only while its field is null, so later instances reuse the keys
            // made by the first one.
            if (aspectNameKey == null)
            {
                aspectNameKey = Localisations.NewILocalisationKey(casteName, aspectName);
            }

            if (stdTreeTextRootLeafKey == null)
            {
                stdTreeTextRootLeafKey = Localisations.NewILocalisationKey(casteName, aspectName, STD_NAME_ROOT_LEAF);
            }

            if (advTreeTextRootLeafKey == null)
            {
                advTreeTextRootLeafKey = Localisations.NewILocalisationKey(casteName, aspectName, ADV_NAME_ROOT_LEAF);
            }

            if (advTreeTextRootSubKey == null)
            {
                advTreeTextRootSubKey = Localisations.NewILocalisationKey(casteName, aspectName, ADV_NAME_ROOT_SUB);
            }

            if (advTreeTextRootSubPage1LeafKey == null)
            {
                advTreeTextRootSubPage1LeafKey = Localisations.NewILocalisationKey(casteName, aspectName, ADV_NAME_ROOT_SUB_PAGE1_LEAF);
            }

            if (advTreeTextRootSubPage2LeafKey == null)
            {
                advTreeTextRootSubPage2LeafKey = Localisations.NewILocalisationKey(casteName, aspectName, ADV_NAME_ROOT_SUB_PAGE2_LEAF);
            }
        }

        /// <summary>
        /// Checks a SOverDrive3 adapter to see if it can produce a DB_TutorialOverDrive3 aspect 
        /// and does so if it can.
        /// </summary>
        /// <param name="adapter">
        /// The adapter to check which could be for any aspect.
        /// </param>
        public static new void Check(HAdapter adapter)
        {
            // A null adapter is reported through LogMessages before any cast is attempted.
            if (adapter == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("adapter");
            }
            #pragma warning disable 56031
            // Disabling the warnings because no problem mapping void Check -> void Check

            try
            {
                //cast to see if is an IGraphicsAdapter
                IGraphicsAdapter iGraphicsAdapter = adapter.SAdapter.IAdapter as IGraphicsAdapter;

                // Adapters that are not graphics adapters are reported here; the catch below then
                // reports the failure again as "Constructor failed".
                if (iGraphicsAdapter == null)
                {
                    LogMessages.ReportNullObjectAndThrowException("iGraphicsAdapter");
                }

                var sOverDrive3 = iGraphicsAdapter.GetSAspect(SOverDrive3.AspectName) as SOverDrive3;

                // No dashboard aspect is created when the adapter has no SOverDrive3 aspect or the
                // aspect is not visible to anyone.
                if (sOverDrive3 != null && sOverDrive3.VisibleToAnyone)
                {
                    var dbTutorialOverDrive3 = new DB_TutorialOverDrive3(adapter, sOverDrive3);

                    adapter.AspectList.Add(dbTutorialOverDrive3);

                    // Each requested change is followed by its own Put, so the Enable3D change is
                    // written before EnableLogon is changed and written.
                    sOverDrive3.Enable3D.Control.Requested = false;
                    sOverDrive3.IAspect.Put(sOverDrive3);
                    sOverDrive3.EnableLogon.Control.Requested = true;
                    sOverDrive3.IAspect.Put(sOverDrive3);
                    
                }
            }
            catch (Exception ex)
            {
                // Any exception in the try block, including those from the null checks above, ends
                // here and is reported with this text.
                const string text = "Constructor failed";
                LogMessages.ReportExceptionAndThrowException(ex, text);
            }

            #pragma warning restore 56031
        }

        /// <summary>
        /// Destroys this instance.
        /// </summary>
        public override void Destroy()
        {
        }

        /// <summary>
        /// Cleanup static objects before leaving this dll.
        /// </summary>
        public static void Cleanup()
        {
            // Clears only the keys and the controller reference; the texts and the StringHolder
            // are released by Cleanup_DB.
            aspectNameKey = null;
            stdTreeTextRootLeafKey = null;
            advTreeTextRootLeafKey = null;
            advTreeTextRootSubKey = null;
            advTreeTextRootSubPage1LeafKey = null;
            advTreeTextRootSubPage2LeafKey = null;

            myDBTutorialOverDrive3AdvController = null;
        }

        /// <summary>
        /// This function called by the client to initialise it              
        /// </summary>
        /// <param name="plugInPanel">
        /// This is the panel that this aspect should draw on.                    
        /// </param>
        public override void Initialize_Client(Panel plugInPanel)
        {
            if (plugInPanel == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("plugInPanel");
            }

            // The panel must be set before BuildTreeForAdvancedView, because PrepareForBuild
            // passes it to the controller.
            this.drawArea = plugInPanel;

            // Only the first call after load or after Cleanup_DB reads the strings and registers
            // them with the form.
            if (!localised)
            {
                IDBForm myIDBForm = DBUI.IDBForm;

                // The banner label text serves as the aspect name and as both banner texts, and
                // the menu label serves as both tree root texts.
                myAspectName = stringHolder.lblstrBannerText.Text;

                stdBannerTextRootLeaf = stringHolder.lblstrBannerText.Text;
                stdTreeTextRootLeaf = stringHolder.lblstrMenuName.Text;

                advBannerTextRootLeaf = stringHolder.lblstrBannerText.Text;
                advTreeTextRootLeaf = stringHolder.lblstrMenuName.Text;
                // Prefixes the root text, so a menu name "X" becomes "Sub.X".
                advTreeTextRootSub = string.Concat("Sub.", advTreeTextRootLeaf);
                advTreeTextRootSubPage1Leaf = stringHolder.lblstrMenuPage1Name.Text;
                advTreeTextRootSubPage2Leaf = stringHolder.lblstrMenuPage2Name.Text;


                // The aspect name key is registered with the menu name text, not the banner text
                // held in myAspectName.
                myIDBForm.AddLocalisation(aspectNameKey, stdTreeTextRootLeaf);

                myIDBForm.AddLocalisation(stdTreeTextRootLeafKey, stdTreeTextRootLeaf);

                myIDBForm.AddLocalisation(advTreeTextRootLeafKey, advTreeTextRootLeaf);
                myIDBForm.AddLocalisation(advTreeTextRootSubKey, advTreeTextRootSub);
                myIDBForm.AddLocalisation(advTreeTextRootSubPage1LeafKey, advTreeTextRootSubPage1Leaf);
                myIDBForm.AddLocalisation(advTreeTextRootSubPage2LeafKey, advTreeTextRootSubPage2Leaf);
            
                // Set only after all six localisations are added, so an exception above leaves it
                // false and the next call retries.
                localised = true;
            }
        }

        /// <summary>
        /// Destroys this instance.
        /// </summary>
        public override void Destroy_Client()
        {
            // The controller is static, so this releases the shared controller, while its
            // reference stays set for PrepareForBuild to re-initialise.
            if (myDBTutorialOverDrive3AdvController != null)
            {
                myDBTutorialOverDrive3AdvController.Destroy_DB();
            }

            // Dropping the panel means a later build hands the controller a null panel unless
            // Initialize_Client runs again.
            this.drawArea = null;
        }

        /// <summary>
        /// Cleanup static objects before leaving this dll.
        /// </summary>
        public static void Cleanup_DB()
        {
            // Texts are cleared only if they were filled, and the flag is reset so a later
            // Initialize_Client registers them again.
            if (localised)
            {
                myAspectName = null;
                stdBannerTextRootLeaf = null;
                stdTreeTextRootLeaf = null;
                advBannerTextRootLeaf = null;
                advTreeTextRootLeaf = null;
                advTreeTextRootSub = null;
                advTreeTextRootSubPage1Leaf = null;
                advTreeTextRootSubPage2Leaf = null;

                localised = false;
            }
    
            // Assigning null disposes the current StringHolder through the property setter.
            stringHolder = null;

            // Also clears the advanced controller's own static state.
            DB_TutorialOverDrive3AdvControl.Cleanup_DB();
        }

        /// <summary>
        /// Builds a part of the tree aspect for the advanced view client.
        /// </summary>
        /// <param name="aspectRoot">
        /// The root node of the tree to which we add more stuff.
        /// </param>
        public override void BuildTreeForAdvancedView(IDBTreeNodeRoot aspectRoot)
        {
            // Runs before the node is added, because the controller it creates or prepares is
            // attached to the node.
            this.PrepareForBuild();

            try
            {
                // If the menu icon's background image is not a Bitmap, menuBitmap is null and
                // GetHicon throws; the catch below handles that.
                Bitmap menuBitmap = stringHolder.pbMenuIcon.BackgroundImage as Bitmap;

                IntPtr menuIconHandle = menuBitmap.GetHicon();

                Icon menuIcon = Icon.FromHandle(menuIconHandle);

                // Adds a single visible leaf with the menu text, the icon, the shared controller,
                // the banner text and image, and the advanced help file name.
                aspectRoot.Add(ADV_NAME_ROOT_LEAF, true, HideFromUI.NO, 
                               advTreeTextRootLeaf, 
                               menuIcon, ADV_NAME_ROOT_LEAF, 
                               true, myDBTutorialOverDrive3AdvController, 
                               advBannerTextRootLeaf, stringHolder.pbBannerImage.BackgroundImage, null, 
                               ADV_HELP_FILE_NAME, false).Visible = true;
            }
            catch (Exception er)
            {
                // On failure the whole aspect root is hidden before the exception is reported.
                aspectRoot.Visible = false;
                const string text = "Building the tree failed";
                LogMessages.ReportExceptionAndThrowException(er, text);
            }
        }

        /// <summary>
        /// Prepares the items necessary to build advanced view client tree.
        /// </summary>
        private void PrepareForBuild()
        {
            // The controller is created once with the main form name and reused by every instance.
            if (myDBTutorialOverDrive3AdvController == null)
            {
                myDBTutorialOverDrive3AdvController = new DB_TutorialOverDrive3AdvControl(MAIN_FORM);
            }

            // Re-initialised on every build with the current StringHolder and this instance's
            // panel and aspect.
            myDBTutorialOverDrive3AdvController.Initialize_DB(stringHolder, this.drawArea, this);
        }
    }
}
