// DB_Radeon3DLegacy.cs

using System;
using System.Security.Principal;
using System.Windows.Forms;
using System.Drawing;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;

using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Aspect.Radeon3DLegacy.Graphics.Shared;

using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.Radeon3DLegacy.Graphics.Dashboard
{
    /// <summary>
    /// Dashboard aspect for one adapter. Check creates it, Initialize_DB hands it a panel and
    /// localises its texts, and BuildTreeForAdvancedView adds a sub node with two leaves.
    /// Destroy_DB releases what the instance owns, and the static Cleanup and Cleanup_DB reset the
    /// state shared by all instances.
    /// </summary>
    public sealed class DB_Radeon3DLegacy : DBAspects
    {
        /// <summary>
        /// These localisation keys are static and shared by every instance. The first constructor
        /// to run creates any that are null, and Cleanup sets them back to null so the next
        /// constructor builds them again.
        /// </summary>
        static ILocalisationKey aspectNameKey = null;
        static ILocalisationKey stdTreeTextRootLeafKey = null;
        static ILocalisationKey advTreeTextRootSubKey = null;
        static ILocalisationKey advTreeTextRootSubNoPreviewLeafKey = null;
        static ILocalisationKey advTreeTextRootSubApiSpecificLeafKey = null;

        /// <summary>
        /// These texts are filled once from the string holder in Initialize_DB, guarded by the
        /// localised flag, and reused by every instance when it builds its tree.
        /// </summary>
        static string stdBannerTextRootLeaf;
        static string stdTreeTextRootLeaf;

        static string advBannerTextRootLeaf;
        static string advTreeTextRootLeaf;
        static string advTreeTextRootSub;
        static string advTreeTextRootSubNoPreviewLeaf;
        static string advTreeTextRootSubApiSpecificLeaf;

        static string myAspectName;
        /// <summary>
        /// Shared by all instances: Initialize_DB sets it after localising, and Cleanup_DB clears
        /// it so the next Initialize_DB reads the texts again.
        /// </summary>
        static bool localised = false;

        /// <summary>
        /// Passed to the constructor of both controllers in Prepare_For_Build.
        /// </summary>
        const string MAIN_FORM = "Main Form";
        /// <summary>
        /// These names serve as node names in the tree and as the third part of the leaf and sub
        /// localisation keys.
        /// </summary>
        const string STD_NAME_ROOT_LEAF = "STD: Radeon3DLegacy (root)";
        const string ADV_NAME_ROOT_LEAF = "ADV: Radeon3DLegacy (root)";
        const string ADV_NAME_ROOT_SUB = "ADV: Radeon3DLegacy (sub)";
        const string ADV_NAME_ROOT_SUB_NOPREVIEW_LEAF = "ADV: Radeon3DLegacy -> NoPreview (root.sub.leaf)";
        const string ADV_NAME_ROOT_SUB_APISPECIFIC_LEAF = "ADV: Radeon3DLegacy -> APISpecific (root.sub.leaf)";

        /// <summary>
        /// Help file names attached to the NoPreview leaf and the APISpecific leaf respectively.
        /// </summary>
        const string STD_HELP_FILE_NAME = "Radeon3DLegacy_Standard_Settings";
        const string APISPECIFIC_HELP_FILE_NAME = "Radeon3DLegacy_API_Specific";

        private static StringHolder _stringHolder;
        /// <summary>
        /// The getter creates a holder the first time it is read after being null. Setting null
        /// disposes the current holder before storing null, so the next read builds a fresh one.
        /// Setting a non-null value replaces the holder without disposing the old one.
        /// </summary>
        static StringHolder stringHolder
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
                if (value == null)
                {
                    if (_stringHolder != null)
                    {
                        _stringHolder.Dispose();
                    }
                }
                _stringHolder = value;
            }
        }

        // Create your aspect controllers
		DB_Radeon3DLegacyNoPreviewControl myDBStdAdvControlNoPreviewController = null;
        /// <summary>
        /// Both controllers are created lazily by Prepare_For_Build, passed as the leaf panels, and
        /// released and set to null by Destroy_DB.
        /// </summary>
        DB_Radeon3DLegacyApiSpecificControl myDBAdvControlApiSpecificController = null;
        
		// The drawing area
        System.Windows.Forms.Panel drawArea = null;

        /// <summary>
        /// Passes the aspect name, adapter and caste name to the base class and keeps the aspect
        /// object. Each key is made from caste and aspect names, with the node name added for the
        /// leaf and sub keys.
        /// </summary>
        internal DB_Radeon3DLegacy(AdaptersI adapter, SRadeon3DLegacy sRadeon3DLegacyAspect)
            : base(SRadeon3DLegacy.AspectName, adapter, SGraphicsCaste.CasteName)
        {
            string casteName = SGraphicsCaste.CasteName;
            string aspectName = SRadeon3DLegacy.AspectName;

            this.sAspect = sRadeon3DLegacyAspect;

            // The object cast makes this a reference check, bypassing any == overload the key type
            // may define.
            if ((object)aspectNameKey == null)
            {
                aspectNameKey = Services.NewILocalisationKey
                                    (casteName,
                                     aspectName);
            }

            if ((object)stdTreeTextRootLeafKey == null)
            {
                stdTreeTextRootLeafKey = Services.NewILocalisationKey
                                            (casteName,
                                             aspectName,
                                             STD_NAME_ROOT_LEAF);
            }

            if ((object)advTreeTextRootSubNoPreviewLeafKey == null)
            {
                advTreeTextRootSubNoPreviewLeafKey = Services.NewILocalisationKey
                                            (casteName,
                                             aspectName,
                                             ADV_NAME_ROOT_SUB_NOPREVIEW_LEAF);
            }

            if ((object)advTreeTextRootSubApiSpecificLeafKey == null)
            {
                advTreeTextRootSubApiSpecificLeafKey = Services.NewILocalisationKey
                                            (casteName,
                                             aspectName,
                                             ADV_NAME_ROOT_SUB_APISPECIFIC_LEAF);
            }

            if ((object)advTreeTextRootSubKey == null)
            {
                advTreeTextRootSubKey = Services.NewILocalisationKey
                                            (casteName,
                                             aspectName,
                                             ADV_NAME_ROOT_SUB);
            }
        }

        //-----------------------------------------------------------------------
        // Overridden Public virtual functions

        public static void Check(AdaptersI adapter)
        {
            // The aspect is created and added to the adapter's list only when the adapter reports
            // it available for the current shell type and returns an SRadeon3DLegacy. Exceptions
            // raised here go to Services.Exception and are not rethrown, so the adapter is left
            // without this entry.
            try
            {
                IGraphicsAdapter iAdapter = adapter.sAdapter.iAdapter as IGraphicsAdapter;

                // The as cast gives null when the adapter's interface is not an IGraphicsAdapter.
                if (null == iAdapter)
                {
                    Services.ReportNullObjectAndThrowException("iGraphicsAdapter");
                }

                if (iAdapter.Available(SRadeon3DLegacy.AspectName, Services.shellType))
                {
                    SRadeon3DLegacy sRadeon3DLegacyAspect = adapter.sAdapter.iAdapter.GetSAspect(SRadeon3DLegacy.AspectName) as SRadeon3DLegacy;

                    if ((object)sRadeon3DLegacyAspect != null)
                    {
                        DB_Radeon3DLegacy dbRadeon3DLegacyAspect = new DB_Radeon3DLegacy(adapter, sRadeon3DLegacyAspect);
                        adapter.aspectList.Add(dbRadeon3DLegacyAspect);
                    }
                }
            }
            catch (Exception e)
            {
                string message = "Constructor failed";
                Services.Exception(e, message);
            }
        }

        /// <summary>
        /// Left empty; per-instance release happens in Destroy_DB.
        /// </summary>
        public override void Destroy()
        {
        }

        /// <summary>
        /// Clears only the static keys. The localised strings and the string holder are reset by
        /// Cleanup_DB.
        /// </summary>
        public static void Cleanup()
        {
            aspectNameKey = null;
            stdTreeTextRootLeafKey = null;
            advTreeTextRootSubKey = null;
            advTreeTextRootSubNoPreviewLeafKey = null;
            advTreeTextRootSubApiSpecificLeafKey = null;
        }

        // Take over the panel and localise the tree texts
        public override void Initialize_DB(System.Windows.Forms.Panel plugInPanel)
        {
            if (plugInPanel == null)
            {
                Services.LogError("Null Parameters: ");
                throw new System.ArgumentNullException("Null Parameters: ");
            }

            // Kept for Prepare_For_Build, which passes it to both controllers, so this must run
            // before BuildTreeForAdvancedView.
            drawArea = plugInPanel;

            // Runs once across all instances until Cleanup_DB clears the flag.
            if (!localised)
            {
                IDBForm iDBForm = DBUI.iDBForm;

                // The banner label supplies the aspect name and both banner texts, and the menu
                // label supplies both tree root texts.
                myAspectName = stringHolder.lblstrBannerText.Text;

                // Standard View 
                stdBannerTextRootLeaf = stringHolder.lblstrBannerText.Text;
                stdTreeTextRootLeaf = stringHolder.lblstrMenuName.Text;

                // Advanced View 
                advBannerTextRootLeaf = stringHolder.lblstrBannerText.Text;
                advTreeTextRootLeaf = stringHolder.lblstrMenuName.Text;

                // For example, a menu name of "Radeon" gives "Sub.Radeon".
                advTreeTextRootSub = "Sub." + advTreeTextRootLeaf;

                advTreeTextRootSubNoPreviewLeaf = stringHolder.lblstrStandard.Text;
                advTreeTextRootSubApiSpecificLeaf = stringHolder.lblstrAPISpecific.Text;

                // The aspect name key is given the tree text, not the banner text.
                iDBForm.AddLocalisation(aspectNameKey, stdTreeTextRootLeaf);
                iDBForm.AddLocalisation(stdTreeTextRootLeafKey, stdTreeTextRootLeaf);

                iDBForm.AddLocalisation(advTreeTextRootSubKey, advTreeTextRootSub);
                iDBForm.AddLocalisation(advTreeTextRootSubNoPreviewLeafKey, advTreeTextRootSubNoPreviewLeaf);
                iDBForm.AddLocalisation(advTreeTextRootSubApiSpecificLeafKey, advTreeTextRootSubApiSpecificLeaf);

                localised = true;
            }

        }

        // Prepare the panel for hiding...
        public override void Destroy_DB()
        {
            // Each controller is released and then set to null, so the next build creates fresh
            // ones.
            if (null != this.myDBStdAdvControlNoPreviewController)
            {
                this.myDBStdAdvControlNoPreviewController.Destroy_DB();
                this.myDBStdAdvControlNoPreviewController = null;
            }

            if (null != this.myDBAdvControlApiSpecificController)
            {
                this.myDBAdvControlApiSpecificController.Destroy_DB();
                this.myDBAdvControlApiSpecificController = null;
            }

            drawArea = null;
        }

        public static void Cleanup_DB()
        {
            // Clearing the flag makes the next Initialize_DB read the texts again. Setting the
            // holder to null disposes it, and the next read of stringHolder creates a new one.
            if (localised)
            {
                myAspectName = null;
                stdBannerTextRootLeaf = null;
                stdTreeTextRootLeaf = null;
                localised = false;
            }

            stringHolder = null;

            // Resets the static state of both controller types as well.
            DB_Radeon3DLegacyNoPreviewControl.Cleanup_DB();
            DB_Radeon3DLegacyApiSpecificControl.Cleanup_DB();

        }

        // Advanced Tree Building Logic (Add your aspect controllers to the canvass)
        public override void BuildTreeForAdvancedView(IDBTreeNodeRoot aspectRoot)
        {

            // Runs first so that both controllers exist and are bound to the draw area before
            // being passed as leaf panels.
            Prepare_For_Build();
            try
            {
                // The first image in the holder's image list is turned into an icon through its
                // HICON for the sub node.
                Bitmap image = stringHolder.imageList.Images[0] as Bitmap;

                IntPtr ipIcon = image.GetHicon();
                Icon mode_Icon = Icon.FromHandle(ipIcon);

                // The sub node is named ADV_NAME_ROOT_SUB but shows advTreeTextRootLeaf as its
                // text.
                IDBTreeNodeSub node_Stereo_Sub0 = aspectRoot.Add(ADV_NAME_ROOT_SUB, true, advTreeTextRootLeaf, mode_Icon);
                node_Stereo_Sub0.Visible = true;

                // The leaf uses the localised Standard text as node text, body text and title, and
                // has the holder's banner image and the standard help file.
                IDBTreeNode node_Stereo_root0 = node_Stereo_Sub0.Add
                (
                    ADV_NAME_ROOT_SUB_NOPREVIEW_LEAF, // name
                    true,												// visible
                    advTreeTextRootSubNoPreviewLeaf,	         						// node text (null means use name
                    null,// iconHandle
                    advTreeTextRootSubNoPreviewLeaf,   // text
                    true,												// verbose
                    this.myDBStdAdvControlNoPreviewController,	// Panel (null means add to undefinedpanel, the UI will need to set the panel)
                    advTreeTextRootSubNoPreviewLeaf,		           // title
                    stringHolder.pbBanner.BackgroundImage,		    // banner image
                    STD_HELP_FILE_NAME							// help file name
                );

                node_Stereo_root0.Visible = true;
                // Built like the first leaf, but uses the API-specific text, controller and help
                // file.
                IDBTreeNode node_Stereo_root1 = node_Stereo_Sub0.Add
                (
                    ADV_NAME_ROOT_SUB_APISPECIFIC_LEAF, // name
                    true,												// visible
                    advTreeTextRootSubApiSpecificLeaf,	         						// node text (null means use name
                    null,// iconHandle
                    advTreeTextRootSubApiSpecificLeaf,   // text
                    true,												// verbose
                    this.myDBAdvControlApiSpecificController,	// Panel (null means add to undefinedpanel, the UI will need to set the panel)
                    advTreeTextRootSubApiSpecificLeaf,		           // title
                    stringHolder.pbBanner.BackgroundImage,		    // banner image
                    APISPECIFIC_HELP_FILE_NAME							// help file name
                );

                node_Stereo_root1.Visible = true;
            }
            catch (Exception e)
            {
                // On failure the whole aspect root is hidden and the error is logged. It is then
                // rethrown wrapped in ApplicationException, so the caller sees it, unlike in
                // Check.
                aspectRoot.Visible = false;

                string message = "Building the tree failed";
                Services.Exception(e, message);
                throw new ApplicationException(message, e);
            }
        }

        /// <summary>
        /// Creates each controller only if it is missing, but re-initialises both on every call
        /// with the current holder and draw area. The draw area is null if Initialize_DB was not
        /// called or Destroy_DB has run since.
        /// </summary>
        private void Prepare_For_Build()
        {
            if (null == this.myDBStdAdvControlNoPreviewController)
            {
                this.myDBStdAdvControlNoPreviewController = new DB_Radeon3DLegacyNoPreviewControl(MAIN_FORM);
            }

            if (null == this.myDBAdvControlApiSpecificController)
            {
                this.myDBAdvControlApiSpecificController = new DB_Radeon3DLegacyApiSpecificControl(MAIN_FORM);
            }

            this.myDBStdAdvControlNoPreviewController.Initialize_DB(stringHolder, drawArea);
            this.myDBAdvControlApiSpecificController.Initialize_DB(stringHolder, drawArea);
        }
    }
}
