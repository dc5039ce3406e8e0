/*
 * Adds a Vivid Desktop dashboard aspect to adapters whose colour v2 state is visible, and builds
 * one advanced tree node for it. Check creates the instance, and the constructor makes the two
 * static localisation keys once. Initialize_Client stores the panel and, the first time only,
 * registers the localised texts. BuildTreeForAdvancedView lazily creates one controller shared by
 * all instances, initialises it with the string holder and the panel, and adds the node. Teardown
 * runs in layers: Destroy_Client releases the controller's dashboard side, Cleanup_DB resets the
 * texts and disposes the holder, and Cleanup drops the keys and the controller.
 */
namespace VELVIVEX.CLI.AIB.VividDesktop.Dashboard
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Shared;
    using VELVIVEX.CLI.Caste.Graphics.Shared;
    using VELVIVEX.CLI.Component.Dashboard.Shared;
    using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
    using VELVIVEX.CLI.Foundation;
    using VELVIVEX.LOG.Foundation;
    using VELVIVEX.LOG.Foundation.Private;

    /// <summary>
    /// The Dashboard aspect of the Vivid Desktop presets: one advanced page (GUI_Adv, through
    /// DB_TutorialVideoAdvControl) over the adapter's colour v2 state.
    /// </summary>
    public class DB_VividDesktop : DBAspect
    {
        private const string MAIN_FORM = "Main Form";
        private const string ADV_NAME_ROOT_LEAF = "ADV: VividDesktop (root)";
        private const string ADV_HELP_FILE_NAME = "VividDesktop_Advanced_Settings";
        private const string My_AspectName = "VividDesktop";

        private static ILocalisationKey aspectNameKey;
        private static ILocalisationKey advTreeTextRootLeafKey;
        private static string advBannerTextRootLeaf;
        private static string advTreeTextRootLeaf;
        /// <summary>
        /// Set once the texts are registered with the form, so later instances skip that step; only
        /// Cleanup_DB clears it.
        /// </summary>
        private static bool localised;
        private static StringHolder _stringHolder;
        private static DB_TutorialVideoAdvControl myDBTutorialVideoAdvController;
        /// <summary>
        /// BuildTreeForAdvancedView passes whatever is stored here, so the controller gets null
        /// before Initialize_Client or after Destroy_Client.
        /// </summary>
        private Panel drawArea;

        /// <summary>
        /// Created on first read; setting it to null disposes the holder.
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
                // Only a null assignment disposes the holder, and the next read then creates a
                // fresh one.
                if (value == null && _stringHolder != null)
                {
                    _stringHolder.Dispose();
                }
                _stringHolder = value;
            }
        }

        internal DB_VividDesktop(HAdapter adapter, SDisplaysColour2 sDisplaysColour2)
            : base(My_AspectName, adapter, SGraphicsCaste.CasteName)
        {
            this.SAspect = sDisplaysColour2;
            // Keys live in static fields, so they are created for the first instance and reused by
            // all later ones until Cleanup clears them.
            if (aspectNameKey == null)
            {
                aspectNameKey = Localisations.NewILocalisationKey(SGraphicsCaste.CasteName, My_AspectName);
            }
            if (advTreeTextRootLeafKey == null)
            {
                advTreeTextRootLeafKey = Localisations.NewILocalisationKey(SGraphicsCaste.CasteName, My_AspectName, ADV_NAME_ROOT_LEAF);
            }
        }

        /// <summary>
        /// Adds the aspect to an adapter whose colour v2 state is visible to someone.
        /// </summary>
        public static new void Check(HAdapter adapter)
        {
            if (adapter == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("adapter");
            }
            try
            {
                IGraphicsAdapter iGraphicsAdapter = adapter.SAdapter.IAdapter as IGraphicsAdapter;
                if (iGraphicsAdapter == null)
                {
                    LogMessages.ReportNullObjectAndThrowException("iGraphicsAdapter");
                }
                SDisplaysColour2 sDisplaysColour2 = iGraphicsAdapter.GetSAspect(SDisplaysColour2.AspectName) as SDisplaysColour2;
                // A missing colour v2 state, or one visible to no one, leaves the adapter without
                // this aspect and raises no error.
                if (sDisplaysColour2 != null && sDisplaysColour2.VisibleToAnyone)
                {
                    adapter.AspectList.Add(new DB_VividDesktop(adapter, sDisplaysColour2));
                }
            }
            catch (Exception ex)
            {
                // Any exception raised in the try block is reported here with a fixed message.
                LogMessages.ReportExceptionAndThrowException(ex, "Constructor failed");
            }
        }

        public override void Destroy()
        {
        }

        public static void Cleanup()
        {
            aspectNameKey = null;
            advTreeTextRootLeafKey = null;
            myDBTutorialVideoAdvController = null;
        }

        public override void Initialize_Client(Panel plugInPanel)
        {
            if (plugInPanel == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("plugInPanel");
            }
            this.drawArea = plugInPanel;
            // Both keys receive the menu name text, and the banner text is kept for the tree node.
            if (!localised)
            {
                IDBForm myIDBForm = DBUI.IDBForm;
                advBannerTextRootLeaf = stringHolder.lblstrBannerText.Text;
                advTreeTextRootLeaf = stringHolder.lblstrMenuName.Text;
                myIDBForm.AddLocalisation(aspectNameKey, advTreeTextRootLeaf);
                myIDBForm.AddLocalisation(advTreeTextRootLeafKey, advTreeTextRootLeaf);
                localised = true;
            }
        }

        public override void Destroy_Client()
        {
            // The static controller is only torn down on its dashboard side and kept, so the next
            // build reinitialises the same object.
            if (myDBTutorialVideoAdvController != null)
            {
                myDBTutorialVideoAdvController.Destroy_DB();
            }
            this.drawArea = null;
        }

        public static void Cleanup_DB()
        {
            advBannerTextRootLeaf = null;
            advTreeTextRootLeaf = null;
            localised = false;
            // Going through the setter with null disposes the holder, so the next
            // Initialize_Client reads texts from a new one.
            stringHolder = null;
            DB_TutorialVideoAdvControl.Cleanup_DB();
        }

        public override void BuildTreeForAdvancedView(IDBTreeNodeRoot aspectRoot)
        {
            // Created once and shared by every instance; it is reinitialised on each build because
            // Initialize_DB runs every time.
            if (myDBTutorialVideoAdvController == null)
            {
                myDBTutorialVideoAdvController = new DB_TutorialVideoAdvControl(MAIN_FORM);
            }
            myDBTutorialVideoAdvController.Initialize_DB(stringHolder, this.drawArea);
            try
            {
                // If the menu image is not a Bitmap, the cast yields null and GetHicon throws,
                // which the catch below handles.
                Icon menuIcon = Icon.FromHandle((stringHolder.pbMenuIcon.BackgroundImage as Bitmap).GetHicon());
                // The display text comes from Initialize_Client; a build before the first client
                // initialisation passes null for it.
                aspectRoot.Add(ADV_NAME_ROOT_LEAF, true, HideFromUI.NO, advTreeTextRootLeaf, menuIcon, ADV_NAME_ROOT_LEAF,
                               true, myDBTutorialVideoAdvController, advBannerTextRootLeaf,
                               stringHolder.pbBannerImage.BackgroundImage, null, ADV_HELP_FILE_NAME, false).Visible = true;
            }
            catch (Exception er)
            {
                // The aspect root is hidden before the failure is reported.
                aspectRoot.Visible = false;
                LogMessages.ReportExceptionAndThrowException(er, "Building the tree failed");
            }
        }
    }
}
