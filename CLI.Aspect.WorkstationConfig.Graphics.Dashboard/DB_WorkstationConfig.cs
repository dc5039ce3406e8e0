/*
 * Creates and wires a Graphics-caste dashboard aspect for workstation configuration. Check asks
 * the adapter for a named S-aspect and, only when that aspect exists and is visible, builds this
 * dashboard and adds it to the adapter's aspect list. Initialize_Client then reads its display
 * text from a shared StringHolder, registers that text under a localisation key that the first
 * constructor call creates, and builds the control that hosts the UI. BuildTreeForAdvancedView
 * uses that StringHolder and control to add a leaf under the given tree root. Destroy_Client,
 * Cleanup and Cleanup_DB then release instance and static state.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Imaging;
using System.Resources;
using System.Windows.Forms;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Aspect.WorkstationConfig.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.WorkstationConfig.Graphics.Dashboard {
    #region DB_WorkstationConfig
    /// <summary>
    /// Dashboard for WorkstationConfig
    /// </summary>
    public sealed class DB_WorkstationConfig : DBAspect {
        const string WORKSTATIONCONFIG_HELP = "WorkstationConfig_WorkstationConfig";
        private const string myName = "WorkstationConfig";
        const string WORKSTATIONCONFIG_CONTROL = "WorkstationConfigControl";

        /// <summary>
        /// Internal leaf name, passed to the tree unchanged; the visible text comes from
        /// advTreeTextRootLeaf.
        /// </summary>
        const string ADV_NAME_ROOT_LEAF = "ADV: Workstation Config (root.leaf)";

        Panel drawArea = null;
        /// <summary>
        /// Shared by all instances. The first Initialize_Client call creates it, and any
        /// Destroy_Client call disposes and clears it.
        /// </summary>
        static StringHolder stringHolder = null;
        DB_WorkstationConfigControl workstationConfigControl = null;

        string advBannerText = null;
        string advTreeTextRootLeaf = null;

        /// <summary>
        /// Static key created by the first constructor call and reused by later instances until
        /// Cleanup sets it back to null.
        /// </summary>
        static ILocalisationKey advTreeTextRootLeafKey = null;

        //--------------------------------------------------------------------------
        /// <summary>
        /// This function should be called after all the Graphics Class have
        /// been created during initialization.
        /// <param name="adapter">GPU adapter</param>
        /// </summary>
        public static void Check(HAdapter adapter) {
            // Runs before the try block, so anything thrown here is not caught by the catch below.
            if (null == adapter) {
                LogMessages.ReportNullArgumentAndThrowException("adapter");
            }
            try {
                // If SWorkstationConfig is exposed, CLI should create the WorkstationConfig Dashboard object
                SWorkstationConfig sWorkstationConfig = adapter.SAdapter.IAdapter.GetSAspect(myName) as SWorkstationConfig;

                // The lookup uses myName, and the `as` cast gives null when the aspect is missing
                // or of another type, so no dashboard is created in either case.
                if (sWorkstationConfig != null && sWorkstationConfig.VisibleToPRIRETIA == true){
                    DB_WorkstationConfig dbWorkstationConfig = new DB_WorkstationConfig(myName, adapter, sWorkstationConfig);

                    if (dbWorkstationConfig != null){
                        adapter.AspectList.Add(dbWorkstationConfig);
                    }
                }
            } catch (Exception e) {
                // Failures during lookup or construction are logged and not rethrown, so the
                // adapter is left without this aspect.
                LogMessages.Exception(e);
            }
        }

        //--------------------------------------------------------------------------
        /// <summary>
        /// Handles Destruction of devices at the Aspect Level
        /// </summary>
        public override void Destroy() {
        }

        //--------------------------------------------------------------------------
        /// <summary>
        /// Cleanup UI objects
        /// </summary>
        public static void Cleanup() {
            advTreeTextRootLeafKey = null;
        }

        //--------------------------------------------------------------------------
        /// <summary>
        /// DB_WorkstationConfig
        /// </summary>
        /// <param name="name">aspectName</param>
        /// <param name="adapter">adapter</param>
        /// <param name="sWorkstationConfig">S Aspect Object.</param>
        public DB_WorkstationConfig(string name, HAdapter adapter, SWorkstationConfig sWorkstationConfig)
            : base (name, adapter, SGraphicsCaste.CasteName) {
            // Throws before any state is set; when called from Check, the exception is caught and
            // logged there.
            if ((null == name) || (null == adapter) || (null == sWorkstationConfig)) {
                LogMessages.LogError("Null Parameters: ");
                throw new ArgumentNullException("Null Parameters: ");
            }
            string casteName = SGraphicsCaste.CasteName;
            string aspectName = name;
            SAspect = sWorkstationConfig;

            // The key is built from the caste and aspect names, so while it stays non-null only
            // the first instance's name is used.
            if (null == advTreeTextRootLeafKey) {
                advTreeTextRootLeafKey = Localisations.NewILocalisationKey(casteName, aspectName);
            }
        }

        //--------------------------------------------------------------------------
        /// <summary>
        /// This function builds the CCC_Graphics panel and initializes controls in the panel.
        /// <param name="plugInPanel">Panel where CCC_Graphics panel is drawn.</param>
        /// </summary>
        public override void Initialize_Client(Panel plugInPanel) {
            try {
                if (null == plugInPanel) {
                    LogMessages.LogError("Null Parameters: ");
                    throw new ArgumentNullException("Null Parameters: ");
                }

                var iDBForm = DBUI.IDBForm;

                // Reused across instances; it is recreated here only after Destroy_Client has
                // disposed and cleared it.
                if (null == stringHolder) {
                    stringHolder = new StringHolder();
                }

                drawArea = plugInPanel;
                // Banner text and tree text both come from the same label, so the two strings are
                // identical.
                advBannerText = stringHolder.lblMenuText.Text;
                advTreeTextRootLeaf = stringHolder.lblMenuText.Text;
                // Registers the tree text under the shared static key.
                iDBForm.AddLocalisation(advTreeTextRootLeafKey, advTreeTextRootLeaf);

                DB_WorkstationConfigControlArgs args = new DB_WorkstationConfigControlArgs();                

                args.stringHolder = stringHolder;
                args.iDBAspect = this;
                args.drawArea = plugInPanel;
                // The control's constructor throws if any args field is null. The catch below logs
                // that exception, and workstationConfigControl keeps its previous value.
                workstationConfigControl = new DB_WorkstationConfigControl(args, WORKSTATIONCONFIG_CONTROL);
            } catch (Exception e) {
                LogMessages.Exception(e);
            }
        }
        //--------------------------------------------------------------------------
        /// <summary>
        /// This function will build a standard tree for the Advanced View, under the Adapter Tree Node
        /// </summary>
        /// <param name="aspectRoot">Tree that the Advanced View will reside under.</param>
        public override void BuildTreeForAdvancedView( IDBTreeNodeRoot aspectRoot) {
            // Depends on stringHolder and workstationConfigControl set by Initialize_Client. If
            // stringHolder is null, the resulting exception reaches the catch, which hides the
            // whole aspect root.
            try {
                /// Set up Tree Leaf for this root
                Bitmap image = stringHolder.pbWorkstationMenuIcon.BackgroundImage as Bitmap;
                Icon icon = null;

                // Without a bitmap background image, the leaf is added with a null icon.
                if (null != image) {
                    icon = Icon.FromHandle(image.GetHicon());
                }

                // Passes the internal name, the tree text, the icon, the control, the banner text
                // and image, and the help key in one call.
                IDBTreeNode dbLeaf = aspectRoot.Add(
                    ADV_NAME_ROOT_LEAF, true, HideFromUI.NO,       //no localisation
                    advTreeTextRootLeaf, icon, advTreeTextRootLeaf, true, workstationConfigControl,
                    advBannerText, stringHolder.pbBannerImage.BackgroundImage, null, WORKSTATIONCONFIG_HELP, false);
                dbLeaf.Visible = true;
            } catch (Exception e) {
                string badnews = "Building Tree failed!!";
                // Hides the whole aspect root rather than leaving a partly built entry visible.
                aspectRoot.Visible = false;
                LogMessages.Exception(e, badnews);
            }
        }

        //--------------------------------------------------------------------------
        /// <summary>
        /// This function destroys all objects created by this plugin.
        /// </summary>
        public override void Destroy_Client() {
            try {
                // Has the control dispose its form before the reference is dropped.
                if (null != workstationConfigControl) {
                    workstationConfigControl.Destroy_DB();
                }
                workstationConfigControl = null;

                // stringHolder is static, so this disposes it for every instance; the next
                // Initialize_Client call creates a new one.
                if (stringHolder != null) {
                    stringHolder.Dispose();
                }
                stringHolder = null;

                advBannerText = null;
                advTreeTextRootLeaf = null;
            } catch (Exception e) {
                LogMessages.Exception(e);
            }
        }

        //--------------------------------------------------------------------------
        /// <summary>
        /// Perform cleanup of static members to reset the plugin
        /// </summary>
        public static void Cleanup_DB() {
            // Static cleanup is delegated to the control class; the localisation key is reset
            // separately by Cleanup.
            DB_WorkstationConfigControl.Cleanup_DB();
        }
    }
    #endregion
}
