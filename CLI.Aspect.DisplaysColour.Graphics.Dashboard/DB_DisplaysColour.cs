/*
 * Puts a colour page for graphics adapters on the dashboard. Check inspects an adapter and, when
 * it offers a DisplaysColour aspect, adds an instance of this class to the adapter's aspect list.
 * Initialize_Client reads the banner, tree text, icon and hotkey labels from a StringHolder and
 * registers them as localised strings. BuildTreeForAdvancedView then adds one leaf node tied to a
 * lazily created DB_DisplaysColourControl that draws into the stored panel. The localisation keys
 * are static and shared by all instances until Cleanup clears them, while Destroy_Client and
 * Cleanup_DB release per-instance state and the shared form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using VELVIVEX.CLI.Foundation;

using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared;

using VELVIVEX.CLI.Component.Dashboard.Shared;

namespace VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Dashboard
{
    using LOG = VELVIVEX.LOG.Foundation;

    public sealed class DB_DisplaysColour : DBAspect
    {
        /// <summary>
        /// Name handed to the controller's base constructor in PrepareForBuild.
        /// </summary>
        private const string MAIN_FORM = "Main Form";

        //this is made up by the component, it's the name of the root/leaf node
        //maintained by this aspect
        private const string ADV_NAME_ROOT_LEAF = "ADV: DISPLAYSCOLOUR (root)";

        /// <summary>
        /// Filled by Initialize_Client and read by BuildTreeForAdvancedView; Destroy_Client clears
        /// the two texts again.
        /// </summary>
        private string advBannerTextRootLeaf;
        private Image advBannerImageRootLeaf;
        private string advTreeTextRootLeaf;
        private Icon advTreeIconRootLeaf;
        private StringHolder stringHolder;
        private Panel drawArea;
        /// <summary>
        /// Created on demand by PrepareForBuild and dropped by Destroy_Client, so a tree rebuilt
        /// after Destroy_Client gets a fresh controller.
        /// </summary>
        private DB_DisplaysColourControl myDBControlMainController;

        /// <summary>
        /// Shared by every instance: the first constructor creates each key, later constructors
        /// reuse it, and Cleanup sets them back to null so the next constructor builds them again.
        /// </summary>
        private static LOG.ILocalisationKey advTreeTextRootLeafKey;
        private static LOG.ILocalisationKey aspectNameKey;

        private static LOG.ILocalisationKey hkIncGammaKey;
        private static LOG.ILocalisationKey hkDecGammaKey;
        private static LOG.ILocalisationKey hkIncBrightnessKey;
        private static LOG.ILocalisationKey hkDecBrightnessKey;
        private static LOG.ILocalisationKey hkIncContrastKey;
        private static LOG.ILocalisationKey hkDecContrastKey;
        private static LOG.ILocalisationKey hkDefaultsKey;

        #region Constructor
        /// <summary>
        /// Only Check creates instances, after confirming the adapter exposes an SDisplaysColour;
        /// the aspect and caste names given to the base match those used for the keys below.
        /// </summary>
        internal DB_DisplaysColour(HAdapter adapter, SDisplaysColour sDisplaysColour)
            : base("DisplaysColour", adapter, SGraphicsCaste.CasteName)
        {
            if (sDisplaysColour == null)
            {
                LOG.Services.ReportNullArgumentAndThrowException("sDisplaysColour");
            }

            SAspect = sDisplaysColour;

            string casteName = SGraphicsCaste.CasteName;
            string aspectName = "DisplaysColour";

            if (advTreeTextRootLeafKey == null)
            {
                // The key is tied to the same constant that BuildTreeForAdvancedView passes as the
                // node name.
                advTreeTextRootLeafKey = LOG.Services.NewILocalisationKey(
                    casteName, aspectName, ADV_NAME_ROOT_LEAF);
            }

            if (aspectNameKey == null)
            {
                aspectNameKey = LOG.Services.NewILocalisationKey(
                    casteName, aspectName);
            }

            // Hotkey action keys; Initialize_Client pairs each one with the matching label text
            // from StringHolder.
            if (hkIncGammaKey == null)
            {
                hkIncGammaKey = LOG.Services.NewILocalisationKey(
                    casteName, aspectName, "Increase 3D Gamma");
            }

            if (hkDecGammaKey == null)
            {
                hkDecGammaKey = LOG.Services.NewILocalisationKey(
                    casteName, aspectName, "Decrease 3D Gamma");
            }

            if (hkIncBrightnessKey == null)
            {
                hkIncBrightnessKey = LOG.Services.NewILocalisationKey(
                    casteName, aspectName, "Increase 3D Brightness");
            }

            if (hkDecBrightnessKey == null)
            {
                hkDecBrightnessKey = LOG.Services.NewILocalisationKey(
                    casteName, aspectName, "Decrease 3D Brightness");
            }

            if (hkIncContrastKey == null)
            {
                hkIncContrastKey = LOG.Services.NewILocalisationKey(
                    casteName, aspectName, "Increase 3D Contrast");
            }

            if (hkDecContrastKey == null)
            {
                hkDecContrastKey = LOG.Services.NewILocalisationKey(
                    casteName, aspectName, "Decrease 3D Contrast");
            }

            if (hkDefaultsKey == null)
            {
                hkDefaultsKey = LOG.Services.NewILocalisationKey(
                    casteName, aspectName, "Restore 3D Color Defaults");
            }
        }
        #endregion

        #region Static functions
        /// <summary>
        /// Adds an aspect to adapter.AspectList only when the adapter is a graphics adapter,
        /// reports DisplaysColour as available for VISTA_64BIT and returns a SDisplaysColour;
        /// otherwise the adapter gets no colour page and no error is raised.
        /// </summary>
        public static void Check(HAdapter adapter)
        {
            if (adapter == null)
            {
                LOG.Services.ReportNullArgumentAndThrowException("adapter");
            }

            try
            {
                DB_DisplaysColour aspect;

                SAdapter sadapter = adapter.SAdapter;
                if (sadapter == null)
                {
                    LOG.Services.ReportNullObjectAndThrowException("sAdapter");
                }

                IAdapter iadapter = sadapter.IAdapter;
                if (iadapter == null)
                {
                    LOG.Services.ReportNullObjectAndThrowException("iAdapter");
                }

                // Only an adapter whose IAdapter is an IGraphicsAdapter and reports DisplaysColour
                // as available gets a page; any other adapter is skipped without an error.
                IGraphicsAdapter igAdapter = adapter.SAdapter.IAdapter as IGraphicsAdapter;
                if (igAdapter != null && igAdapter.Available("DisplaysColour"))
                {
                    var sAspect = adapter.SAdapter.IAdapter.GetSAspect("DisplaysColour") as
                        SDisplaysColour;
                    // If GetSAspect returns something that is not an SDisplaysColour, the as-cast
                    // yields null and nothing is added.
                    if (sAspect != null)
                    {
                        aspect = new DB_DisplaysColour(adapter, sAspect);
                        adapter.AspectList.Add(aspect);
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception raised in the block, including those from the null checks, goes to
                // the logging service to be reported and thrown again.
                LOG.Services.ReportExceptionAndThrowException(e);
            }
        }

        public override void Destroy()
        {
        }

        /// <summary>
        /// After this the next constructor creates fresh keys instead of reusing the old ones.
        /// </summary>
        public static void Cleanup()
        {
            advTreeTextRootLeafKey = null;
            aspectNameKey = null;
            hkIncGammaKey = null;
            hkDecGammaKey = null;
            hkIncBrightnessKey = null;
            hkDecBrightnessKey = null;
            hkIncContrastKey = null;
            hkDecContrastKey = null;
            hkDefaultsKey = null;
        }
        #endregion

        #region Public interface
        public override void Initialize_Client(Panel plugInPanel)
        {
            if (plugInPanel == null)
            {
                LOG.Services.ReportNullArgumentAndThrowException("plugInPanel");
            }

            string nameFromResource = null;
            string bannerFromResource = null;

            // Kept for PrepareForBuild, whose controller constructor rejects a null panel, so this
            // method must run before BuildTreeForAdvancedView.
            this.drawArea = plugInPanel;
            this.stringHolder = new StringHolder();

            try
            {
                bannerFromResource = stringHolder.lblstrBannerText.Text;
                this.advBannerImageRootLeaf = stringHolder.pbBannerImage.BackgroundImage;

                // The tree icon is made from the first image in the list; an empty list makes this
                // index throw, and the catch below reports it.
                Bitmap bmp = stringHolder.imageList.Images[0] as Bitmap;
                this.advTreeIconRootLeaf = Icon.FromHandle(bmp.GetHicon());

                nameFromResource = stringHolder.lblstrMenuName.Text;

                // Each text falls back to the other when it is null or empty: a banner of "Colour"
                // with an empty name gives both "Colour", an empty banner with the name "Hues"
                // gives both "Hues", and two empty texts give "COLOR" for both.
                bool bRefHaveBanner = false;
                bool bRefHaveName = false;

                if (bannerFromResource != null && !String.Equals(bannerFromResource, String.Empty))
                {
                    bRefHaveBanner = true;
                }

                if (nameFromResource != null && !String.Equals(nameFromResource, String.Empty))
                {
                    bRefHaveName = true;
                }

                if (bRefHaveBanner && !bRefHaveName)
                    nameFromResource = bannerFromResource;
                if (!bRefHaveBanner)
                {
                    if (bRefHaveName)
                        bannerFromResource = nameFromResource;
                }
                if (!bRefHaveBanner && !bRefHaveName)
                    nameFromResource = bannerFromResource = "COLOR";

                this.advBannerTextRootLeaf = bannerFromResource;

                this.advTreeTextRootLeaf = nameFromResource;

                IDBForm form = DBUI.IDBForm;

                form.AddLocalisation(advTreeTextRootLeafKey, advTreeTextRootLeaf);
                // The aspect name key gets the same text as the tree node, so both show one label.
                form.AddLocalisation(aspectNameKey, advTreeTextRootLeaf);

                // One label text per hotkey key created in the constructor.
                form.AddLocalisation(hkIncGammaKey, this.stringHolder.lblStrHKActionInc3DGamma.Text);
                form.AddLocalisation(hkDecGammaKey, this.stringHolder.lblStrHKActionDec3DGamma.Text);
                form.AddLocalisation(hkIncBrightnessKey, this.stringHolder.lblStrHKActionInc3DBrightness.Text);
                form.AddLocalisation(hkDecBrightnessKey, this.stringHolder.lblStrHKActionDec3DBrightness.Text);
                form.AddLocalisation(hkIncContrastKey, this.stringHolder.lblStrHKActionInc3DContrast.Text);
                form.AddLocalisation(hkDecContrastKey, this.stringHolder.lblStrHKActionDec3DContrast.Text);
                form.AddLocalisation(hkDefaultsKey, this.stringHolder.lblStrHKActionRestore3DDefaults.Text);
            }
            catch (Exception exception)
            {
                LOG.Services.ReportExceptionAndThrowException(exception);
            }
        }

        public override void Destroy_Client()
        {
            // Lets the controller release its own state before the reference is dropped; the
            // static form shared by controllers stays until Cleanup_DB.
            if (myDBControlMainController != null)
            {
                myDBControlMainController.Destroy_DB();
                myDBControlMainController = null;
            }

            // A later PrepareForBuild recreates the StringHolder, but drawArea stays null until
            // Initialize_Client runs again.
            this.stringHolder = null;
            this.drawArea = null;
            this.advBannerTextRootLeaf = null;
            this.advTreeTextRootLeaf = null;
        }

        public static void Cleanup_DB()
        {
            // Disposes the static form shared by all controllers of this aspect.
            DB_DisplaysColourControl.Cleanup_DB();
        }

        public void BuildTreeForStandardView(IDBTreeNodeRoot aspectRoot)
        {
            return;
        }

        public override void BuildTreeForAdvancedView(IDBTreeNodeRoot aspectRoot)
        {
            if (aspectRoot == null)
            {
                LOG.Services.ReportNullArgumentAndThrowException("aspectRoot");
            }

            // Ensures a StringHolder and a controller exist before the node is added, since the
            // node is given the controller.
            PrepareForBuild();

            try
            {
                // Adds a single searchable leaf under the aspect root, using ADV_NAME_ROOT_LEAF
                // both as its name and its search key, with the tree text, icon, banner text and
                // image set by Initialize_Client and no banner icon or help page.
                IDBTreeNodeLeaf node = aspectRoot.Add(ADV_NAME_ROOT_LEAF, true/*addName?*/, HideFromUI.NO,
                    this.advTreeTextRootLeaf, this.advTreeIconRootLeaf,
                    ADV_NAME_ROOT_LEAF, true/*searchable?*/,
                    this.myDBControlMainController,
                    this.advBannerTextRootLeaf, this.advBannerImageRootLeaf, null/*bannerIcon*/, null/*helpPage*/, false);

                node.Visible = true;
            }
            catch (Exception exception)
            {
                // On failure the whole aspect root is hidden before the exception is reported and
                // thrown again.
                aspectRoot.Visible = false;
                LOG.Services.ReportExceptionAndThrowException(exception);
            }
        }
        #endregion

        #region Private functions
        private void PrepareForBuild()
        {
            // Recreated after Destroy_Client has cleared it; the controller built below keeps
            // whichever holder exists at this point.
            if (this.stringHolder == null)
                this.stringHolder = new StringHolder();

            if (this.myDBControlMainController == null)
            {
                // drawArea must already have been set by Initialize_Client, since this constructor
                // reports a null panel.
                this.myDBControlMainController = new DB_DisplaysColourControl(MAIN_FORM, this.stringHolder, this.drawArea);
            }
        }

        #endregion
    }
}
