/*
 * Registers a TutorialVideo dashboard aspect for an adapter that offers MMVideo and builds its
 * advanced-view tree node. Check creates the aspect, and the constructor sets up static
 * localisation keys. Initialize_Client records the panel and, once per process, reads the display
 * texts from a shared StringHolder and registers them with the dashboard form.
 * BuildTreeForAdvancedView then adds a leaf driven by a DB_TutorialVideoAdvControl. Destroy_Client
 * drops per-instance references, and the static Cleanup and Cleanup_DB reset the shared keys,
 * texts, string holder and sub-form.
 */
using System;
using System.Windows.Forms;
using VELVIVEX.CLI;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;
using L = VELVIVEX.LOG.Foundation;
using LPrivate = VELVIVEX.LOG.Foundation.Private;

namespace VELVIVEX.CLI.AIB.VividVideoPlayback.Dashboard
{
    public class DB_VividVideoPlayback : DBAspect
    {
        const string MAIN_FORM = "Main Form";

        /// <summary>
        /// These names serve both as the last part of the localisation keys and as node identifiers
        /// passed to the tree.
        /// </summary>
        const string STD_NAME_ROOT_LEAF  = "STD: TutorialVideo (root)";
        const string ADV_NAME_ROOT_LEAF = "ADV: TutorialVideo (root)";
        const string ADV_NAME_ROOT_SUB  = "ADV: TutorialVideo (sub)";
        const string ADV_NAME_ROOT_SUB_PAGE1_LEAF = "ADV: TutorialVideo -> Page 1 (root.sub.leaf)";
        const string ADV_NAME_ROOT_SUB_PAGE2_LEAF = "ADV: TutorialVideo -> Page 2 (root.sub.leaf)";
        const string STD_HELP_FILE_NAME = "TutorialVideo_Standard_Settings";
        const string ADV_HELP_FILE_NAME  = "TutorialVideo_Advanced_Settings";
        const string ADV_PAGE1_HELP_FILE_NAME = "TutorialVideo_Advanced_Page1_Settings";
        const string ADV_PAGE2_HELP_FILE_NAME = "TutorialVideo_Advanced_Page2_Settings";
        const string My_AspectName  = "TutorialVideo";

        /// <summary>
        /// Static keys are shared by every instance, created only while null and cleared by
        /// Cleanup.
        /// </summary>
        private static L.ILocalisationKey aspectNameKey;
        private static L.ILocalisationKey stdTreeTextRootLeafKey;
        private static L.ILocalisationKey advTreeTextRootLeafKey;
        private static L.ILocalisationKey advTreeTextRootSubKey;
        private static L.ILocalisationKey advTreeTextRootSubPage1LeafKey;
        private static L.ILocalisationKey advTreeTextRootSubPage2LeafKey;
        private static string stdBannerTextRootLeaf;
        private static string stdTreeTextRootLeaf;
        private static string advBannerTextRootLeaf;
        private static string advTreeTextRootLeaf;
        private static string advTreeTextRootSub;
        private static string advTreeTextRootSubPage1Leaf;
        private static string advTreeTextRootSubPage2Leaf;
        private static string myAspectName;
        /// <summary>
        /// Set once the texts have been registered, so later Initialize_Client calls skip that work
        /// until Cleanup_DB resets it.
        /// </summary>
        private static bool localised;
        private static StringHolder _stringHolder;
        private Panel drawArea;
        private DB_TutorialVideoAdvControl myDBTutorialVideoAdvController;

        /// <summary>
        /// Reading creates a StringHolder on demand, so a read after Cleanup_DB yields a fresh one.
        /// Only assigning null disposes the held instance.
        /// </summary>
        private static StringHolder stringHolder
        {
            get
            {
                if (_stringHolder == null) _stringHolder = new StringHolder();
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

        /// <summary>
        /// Each key path is the caste name, the aspect name and, except for aspectNameKey, the node
        /// name. The null checks let repeated constructions reuse the existing keys.
        /// </summary>
        internal DB_VividVideoPlayback(HAdapter adapter, SMMVideo sMMVideo): base(My_AspectName, adapter, SGraphicsCaste.CasteName)
        {
            string AIBName = SGraphicsCaste.CasteName;
            SAspect = sMMVideo;
            if (aspectNameKey == null)
                aspectNameKey = LPrivate.Localisations.NewILocalisationKey(new string[] { AIBName, My_AspectName });
            if (stdTreeTextRootLeafKey == null)
                stdTreeTextRootLeafKey = LPrivate.Localisations.NewILocalisationKey(new string[] { AIBName, My_AspectName, STD_NAME_ROOT_LEAF });
            if (advTreeTextRootLeafKey == null)
                advTreeTextRootLeafKey = LPrivate.Localisations.NewILocalisationKey(new string[] { AIBName, My_AspectName, ADV_NAME_ROOT_LEAF });
            if (advTreeTextRootSubKey == null)
                advTreeTextRootSubKey = LPrivate.Localisations.NewILocalisationKey(new string[] { AIBName, My_AspectName, ADV_NAME_ROOT_SUB });
            if (advTreeTextRootSubPage1LeafKey == null)
                advTreeTextRootSubPage1LeafKey = LPrivate.Localisations.NewILocalisationKey(new string[] { AIBName, My_AspectName, ADV_NAME_ROOT_SUB_PAGE1_LEAF });
            if (advTreeTextRootSubPage2LeafKey == null)
                advTreeTextRootSubPage2LeafKey = LPrivate.Localisations.NewILocalisationKey(new string[] { AIBName, My_AspectName, ADV_NAME_ROOT_SUB_PAGE2_LEAF });
        }

        /// <summary>
        /// Registers the aspect only when the graphics adapter reports MMVideo and returns an
        /// SMMVideo. Before that, overlayFeature.appDecide.Requested is cleared and written back
        /// through IAspect.Put. Any exception, including a non-graphics adapter, is passed to
        /// LogMessages.Exception.
        /// </summary>
        public static void Check(HAdapter adapter)
        {
            try
            {
                IGraphicsAdapter iGraphicsAdapter = adapter.SAdapter.IAdapter as IGraphicsAdapter;
                if (iGraphicsAdapter == null)
                {
                    L.LogMessages.ReportNullObjectAndThrowException("iGraphicsAdapter");
                }
                if (iGraphicsAdapter.Available("MMVideo"))
                {
                    SMMVideo sMMVideo = adapter.SAdapter.IAdapter.GetSAspect("MMVideo") as SMMVideo;
                    if (sMMVideo != null)
                    {
                        sMMVideo.overlayFeature.appDecide.Requested = false;
                        sMMVideo.IAspect.Put(sMMVideo);
                        DB_VividVideoPlayback newObj = new DB_VividVideoPlayback(adapter, sMMVideo);
                        adapter.AspectList.Add(newObj);
                    }
                }
            }
            catch (Exception ex)
            {
                String ss = "Constructor failed";
                L.LogMessages.Exception(ex, ss);
            }
        }

        override public void Destroy()
        {
        }

        /// <summary>
        /// Nulling the keys makes the next constructor create them again; the texts and the
        /// localised flag are reset by Cleanup_DB.
        /// </summary>
        public static void Cleanup()
        {
            aspectNameKey = null;
            stdTreeTextRootLeafKey = null;
            advTreeTextRootLeafKey = null;
            advTreeTextRootSubKey = null;
            advTreeTextRootSubPage1LeafKey = null;
            advTreeTextRootSubPage2LeafKey = null;
        }

        /// <summary>
        /// The constructor must already have built the keys, because they are registered here.
        /// </summary>
        sealed public override void Initialize_Client(Panel plugInPanel)
        {
            if (plugInPanel == null)
            {
                L.LogMessages.ReportNullArgumentAndThrowException("plugInPanel");
            }
            drawArea = plugInPanel;
            if (!localised)
            {
                IDBForm iDBForm = DBUI.IDBForm;
                // Set the localisation arguments.
                myAspectName = stringHolder.lblstrBannerText.Text;
                stdBannerTextRootLeaf = stringHolder.lblstrBannerText.Text;
                stdTreeTextRootLeaf = stringHolder.lblstrMenuName.Text;
                advBannerTextRootLeaf = stringHolder.lblstrBannerText.Text;
                advTreeTextRootLeaf = stringHolder.lblstrMenuName.Text;
                // For example, menu name "Tutorial" gives "Sub.Tutorial".
                advTreeTextRootSub = "Sub." + advTreeTextRootLeaf;
                advTreeTextRootSubPage1Leaf = stringHolder.lblstrMenuPage1Name.Text;
                advTreeTextRootSubPage2Leaf = stringHolder.lblstrMenuPage2Name.Text;

                iDBForm.AddLocalisation(aspectNameKey, stdTreeTextRootLeaf);
                iDBForm.AddLocalisation(stdTreeTextRootLeafKey, stdTreeTextRootLeaf);
                iDBForm.AddLocalisation(advTreeTextRootLeafKey, advTreeTextRootLeaf);
                iDBForm.AddLocalisation(advTreeTextRootSubKey, advTreeTextRootSub);
                iDBForm.AddLocalisation(advTreeTextRootSubPage1LeafKey, advTreeTextRootSubPage1Leaf);
                iDBForm.AddLocalisation(advTreeTextRootSubPage2LeafKey, advTreeTextRootSubPage2Leaf);
                localised = true;
            }
        }

        /// <summary>
        /// The shared sub-form and string holder survive this call; Cleanup_DB releases them.
        /// </summary>
        sealed public override void Destroy_Client()
        {
            if (myDBTutorialVideoAdvController != null)
            {
                myDBTutorialVideoAdvController.Destroy_DB();
                myDBTutorialVideoAdvController = null;
            }
            drawArea = null;
        }

        /// <summary>
        /// Clearing localised makes the next Initialize_Client read and register the texts again.
        /// Assigning null to stringHolder disposes it through the property setter.
        /// </summary>
        public static void Cleanup_DB()
        {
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
            stringHolder = null;
            DB_TutorialVideoAdvControl.Cleanup_DB();
        }

        /// <summary>
        /// PrepareForBuild runs outside the try, so its failures are not handled here.
        /// </summary>
        override public void BuildTreeForAdvancedView(IDBTreeNodeRoot aspectRoot)
        {
            // Common preparation.
            PrepareForBuild();
            try
            {
                // If the menu icon image is not a Bitmap, the cast yields null and the resulting
                // exception goes to the catch below.
                System.Drawing.Icon iconADV = System.Drawing.Icon.FromHandle((stringHolder.pbMenuIcon.BackgroundImage as System.Drawing.Bitmap).GetHicon());
                IDBTreeNodeLeaf menuLeafADV_ROOT = aspectRoot.Add(ADV_NAME_ROOT_LEAF, true, HideFromUI.Never, advTreeTextRootLeaf, iconADV,
                                                                 ADV_NAME_ROOT_LEAF, true, myDBTutorialVideoAdvController, advBannerTextRootLeaf,
                                                                 stringHolder.pbBannerImage.BackgroundImage, null, ADV_HELP_FILE_NAME, false);
                menuLeafADV_ROOT.Visible = true;
            }
            catch (Exception ex)
            {
                // A failed build hides the whole aspect node before the exception is reported.
                aspectRoot.Visible = false;
                String ss = "Building the tree failed";
                L.LogMessages.ReportExceptionAndThrowException(ex, ss);
            }
        }

        /// <summary>
        /// The controller is created once, but it is re-initialised on every build with the current
        /// string holder and panel. Initialize_Client must therefore have set drawArea, or
        /// Initialize_DB receives null.
        /// </summary>
        private void PrepareForBuild()
        {
            if (myDBTutorialVideoAdvController == null)
            {
                myDBTutorialVideoAdvController = new DB_TutorialVideoAdvControl(MAIN_FORM);
            }
            myDBTutorialVideoAdvController.Initialize_DB(stringHolder, drawArea);
        }
    }
}
