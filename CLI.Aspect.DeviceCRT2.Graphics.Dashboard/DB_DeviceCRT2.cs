/*
 * Adds one dashboard page set per CRT display to a graphics adapter and drives the four pages
 * shown for it. Check walks the adapter's available displays and, for each CRT with a matching
 * per-display aspect, constructs a DB_DeviceCRT2 and appends it to the adapter's aspect list. The
 * host then calls Initialize_Client to fill the localised texts and prepare the four page
 * controls, BuildTreeForAdvancedView to add their leaves under the aspect's tree root, and
 * Destroy_Client to release them; static Cleanup and Cleanup_DB reset the state shared by all
 * instances. Value updates keep the root and trouble-shoot leaf visibility in step with the
 * display's connection state. Each page control class shown here keeps its form in a static field,
 * so every display's instance shares one form per page.
 */
namespace VELVIVEX.CLI.Aspect.DeviceCRT2.Graphics.Dashboard
{
    using System;
    using System.Collections;
    using System.Collections.ObjectModel;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;
    using VELVIVEX.CLI.Caste.Graphics.Shared;
    using VELVIVEX.CLI.Component.Client.Shared;
    using VELVIVEX.CLI.Component.Dashboard.Shared;
    using VELVIVEX.CLI.Foundation;
    using VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Shared;
    using VELVIVEX.CLI.Aspect.DeviceCRT2.Graphics.Shared;
    using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Shared;
    using VELVIVEX.LOG.Foundation;

    /// <summary>
    /// <para>
    /// DEVICECRT Dashboard Aspect class.
    /// </para>
    /// </summary>
    public sealed class DB_DeviceCRT2 : DBAspect
    {
        #region [ Private Constants ]

        /// <summary>
        /// Help identifiers handed to crtRoot.Add as each leaf's help argument in
        /// BuildTreeForAdvancedView.
        /// </summary>
        private const string ATTRIBUTES_HELP = "DeviceCRT_Attributes";
        private const string ADJUSTEMENTS_HELP = "DeviceCRT_Adjustments";
        private const string TROUBLESHOOT_HELP = "DeviceCRT_TroubleShoot";
        private const string COLOURCORRECTION_HELP = "DeviceCRT_AvivoColor";

        /// <summary>
        /// Names given to the four page control instances; they are passed on to the DBControls
        /// base constructor.
        /// </summary>
        private const string ATTRIBUTES_CONTROL = "CRTAttributesControl";
        private const string ADJUSTEMENTS_CONTROL = "CRTAdjustementsControl";
        private const string TROUBLESHOOT_CONTROL = "CRTTroubleShootControl";
        private const string COLOURCORRECTION_CONTROL = "CRTColourClarityControl";

        private const string ADV_NAME_ROOT_LEAF = "ADV: Monitor Properties (root.leaf)";
        private const string ADV_NAME_ROOT_SUB = "ADV: Monitor Properties (root.sub)";
        /// <summary>
        /// Node names handed to crtRoot.Add as the first argument for each page leaf.
        /// </summary>
        private const string ADV_NAME_ROOT_SUB_ATT_LEAF = "ADV: Monitor Properties -> Attributes (root.sub.leaf)";
        private const string ADV_NAME_ROOT_SUB_ADJ_LEAF = "ADV: Monitor Properties -> Adjustements (root.sub.leaf)";
        private const string ADV_NAME_ROOT_SUB_TRO_LEAF = "ADV: Monitor Properties -> Trouble Shoot (root.sub.leaf)";
        private const string ADV_NAME_ROOT_SUB_CC_LEAF = "ADV: Monitor Properties -> Color CLARITY(tm) (root.sub.leaf)";

        #endregion

        #region [ Private Members ]

        /// <summary>
        /// Delegate built once in the constructor; reusing this one instance lets the -= in
        /// Destroy_Client remove exactly what Initialize_Client added.
        /// </summary>
        private readonly NotifyCCAA crtNotifyAspectValueUpdated;
        private Panel drawArea;
        /// <summary>
        /// Backing field for stringHolder; static, so every instance reads the same labels and
        /// images until Cleanup_DB disposes it.
        /// </summary>
        private static StringHolder _stringHolder;
        private SCaste sCaste;
        private SGraphicsCaste sGraphicsCaste;
        private SGraphicsAdapter sGraphicsAdapter;
        /// <summary>
        /// Set by BuildTreeForAdvancedView; the value-update handler checks it for null, so updates
        /// that arrive before the tree exists change no visibility.
        /// </summary>
        private IDBTreeNodeRoot crtRoot;
        /// <summary>
        /// Kept so the trouble-shoot leaf's visibility can be recomputed when the display becomes
        /// connected again.
        /// </summary>
        private IDBTreeNodeLeaf crtTroubleShootLeaf;	
        /// <summary>
        /// Guards ValueUpdated so repeated Initialize_Client calls subscribe only once and
        /// Destroy_Client removes only a handler that was added.
        /// </summary>
        private bool hasRegisteredAspectValueUpdated;
		
		/// <summary>
		/// Created lazily in Initialize_Client and kept across Destroy_Client, which only calls
		/// Destroy_DB on them.
		/// </summary>
		private DB_DeviceCRT2Control attributesControl;
        private DB_DeviceCRT2Control adjustementsControl;
        private DB_DeviceCRT2Control troubleShootControl;
        private DB_DeviceCRT2Control colourCorrectionControl;

        /// <summary>
        /// Texts read from stringHolder in Initialize_Client and used as leaf titles, banner text
        /// and localisation values.
        /// </summary>
        private string advBannerText;
        private string advTreeTextRootLeaf;
        private string advTreeTextRootSub;
        private string advTreeTextRootSubAttributesLeaf;
        private string advTreeTextRootSubAdjustementsLeaf;
        private string advTreeTextRootSubTroubleShootLeaf;
        private string advTreeTextRootSubColourCorrectionLeaf;

        // localization
        private static ILocalisationKey advTreeTextRootSubKey = null;
        /// <summary>
        /// Like advTreeTextRootSubKey, these keys are static and built only while null, so the
        /// first constructed instance's name and core names fix them and later instances reuse them
        /// until Cleanup sets them back to null.
        /// </summary>
        private static ILocalisationKey advTreeTextRootSubAttributesLeafKey = null;
        private static ILocalisationKey advTreeTextRootSubAdjustementsLeafKey = null;
        private static ILocalisationKey advTreeTextRootSubTroubleShootLeafKey = null;
        private static ILocalisationKey advTreeTextRootSubColourCorrectionLeafKey = null;

        #endregion

        #region [ Public Properties ]

        /// <summary>
        /// Lazily creates the shared StringHolder on first read; assigning null disposes the
        /// current holder before dropping it.
        /// </summary>
        private static StringHolder stringHolder
        {
            get
            {
                if (_stringHolder == null)
                    _stringHolder = new StringHolder();
                if (_stringHolder == null)
                    Services.ReportNullObjectAndThrowException("_stringHolder");
                return _stringHolder;
            }
            set
            {
                if (value == null && _stringHolder != null)
                    _stringHolder.Dispose();
                _stringHolder = value;

            }
        }
        #endregion

        #region [ Public Methods ]

        /// <summary>
        /// Adds one DB_DeviceCRT2 to adapter.AspectList for each available CRT display that has a
        /// per-display aspect, provided the adapter is a graphics adapter offering the CRT aspect
        /// for the current shell type. The per-display aspect name is SDeviceCRT2.AspectName, a dot
        /// and the display index, e.g. index 2 gives AspectName + ".2". Any exception, including a
        /// failed cast of SAdapter, goes to Services.Exception and is not rethrown, so displays
        /// handled before it stay added.
        /// </summary>
        public static void Check(HAdapter adapter)
        {
            try
            {
                DB_DeviceCRT2 deviceCRTDB;
                // The "as ... is" test is false when IAdapter is null or not an IGraphicsAdapter,
                // so Available is only called on a graphics adapter.
                if (adapter.SAdapter.IAdapter as IGraphicsAdapter is IGraphicsAdapter && (adapter.SAdapter.IAdapter as IGraphicsAdapter).Available(SDeviceCRT2.AspectName, Services.shellType))
                {
                    SGraphicsAdapter s = (SGraphicsAdapter)adapter.SAdapter;
                    if (s != null)
                    {
                        ReadOnlyCollection<DisplayInfo> availableDisplays = s.DisplaysManagerInfo.GetAvailableDisplays();
                        // Displays that are not CRTs, or that lack their per-display aspect, are
                        // skipped without logging.
                        for (int i = 0; i < availableDisplays.Count; i++)
                        {
                            DisplayInfo di = availableDisplays[i];
                            int nDIndex = di.DisplayIndex;
                            if (di.DisplayType == DisplayType.CRT &&
                                adapter.SAdapter.IAdapter.GetSAspect(SDeviceCRT2.AspectName + "." + nDIndex) != null)
                            {
                                SDeviceCRT2 s2 = adapter.SAdapter.IAdapter.GetSAspect(SDeviceCRT2.AspectName + "." + nDIndex) as SDeviceCRT2;
                                if (s2 != null)
                                {
                                   // The name and display index passed here later feed the
                                   // localisation keys and the root leaf text.
                                   deviceCRTDB = new DB_DeviceCRT2(SDeviceCRT2.AspectName + "." + nDIndex, adapter, s2, nDIndex);
                                    if (deviceCRTDB != null)
                                        adapter.AspectList.Add(deviceCRTDB);
                                }
                            }
                        }
                    }
                    else
                    {
                        Services.LogError("SGraphicsAdapter is null!!!");
                    }
                }
            }
            catch (Exception ex)
            {
                Services.Exception(ex);
            }
        }

        /// <summary>
        /// DEVICEFGL required implementation of Destroy (HDBAspect)
        /// </summary>
        public override void Destroy()
        {
        }

        /// <summary>
        /// DEVICEFGL required implementation of Cleanup 
        /// </summary>
        public static void Cleanup()
        {
            // Clearing the static keys lets the next constructed instance build fresh ones from
            // its own name and core names.
            advTreeTextRootSubKey = null;
            advTreeTextRootSubAttributesLeafKey = null;
            advTreeTextRootSubAdjustementsLeafKey = null;
            advTreeTextRootSubTroubleShootLeafKey = null;
            advTreeTextRootSubColourCorrectionLeafKey = null;
        }

        #endregion

        #region [ Public constructors ]

        /// <summary>
        /// Display index of this instance, appended to the root leaf text; -1 until the constructor
        /// stores it.
        /// </summary>
        private int nDisplayIndex = -1;
        /// <summary>
        /// Location path passed to Services.ReadSettingFromSystem when ShowHDTVSupport looks up
        /// HideHDTVSupportForCRT.
        /// </summary>
        private string[] DeviceCRTLocation = new string[] { @"Dashboard"};

        /// <summary>
        /// DB_DeviceCRT2 Dashboard constructor
        /// </summary>
        /// <param name="name">Aspect name</param>
        /// <param name="adapter">DB_DeviceCRT2 hadapter</param>
        public DB_DeviceCRT2(
            string name, HAdapter adapter, SDeviceCRT2 sDeviceCRT2, int nIndex)
            : base(name, adapter, SGraphicsCaste.CasteName)
        {
            #region [ Parameter check ]

            // sDeviceCRT2 is dereferenced below for the key names, so all three are required;
            // nIndex is not checked.
            if (name == null || adapter == null || sDeviceCRT2 == null)
            {
                Services.LogError("Null Parameters: ");
                throw new ArgumentNullException("Null Parameters: ");
            }

            #endregion

            #region [ Localization keys generation ]

            string casteName = SGraphicsCaste.CasteName;
            string deviceName = name;
            // Leaf key parts come from the aspect's control core names; the adjustments key joins
            // the screen position and screen size core names with no separator.
            string mainLeafName = sDeviceCRT2.MonitorAttrControls.CoreName;
            string adjustementsLeafName = sDeviceCRT2.ScreenPositionControls.CoreName +
                                          sDeviceCRT2.ScreenSizeControls.CoreName;
            string troubleShootLeafName = sDeviceCRT2.TroubleShootControls.CoreName;
            if (advTreeTextRootSubKey == null)
            {
                advTreeTextRootSubKey = Services.NewILocalisationKey(casteName, deviceName);
            }
            if (advTreeTextRootSubAttributesLeafKey == null)
            {
                advTreeTextRootSubAttributesLeafKey = Services.NewILocalisationKey(casteName, deviceName, mainLeafName);
            }
            if (advTreeTextRootSubAdjustementsLeafKey == null)
            {
                advTreeTextRootSubAdjustementsLeafKey = Services.NewILocalisationKey(casteName, deviceName, adjustementsLeafName);
            }
            if (advTreeTextRootSubTroubleShootLeafKey == null)
            {
                advTreeTextRootSubTroubleShootLeafKey = Services.NewILocalisationKey(casteName, deviceName, troubleShootLeafName);
            }
            if (advTreeTextRootSubColourCorrectionLeafKey == null)
            {
                advTreeTextRootSubColourCorrectionLeafKey = Services.NewILocalisationKey(casteName, deviceName, sDeviceCRT2.ColourCorrection.CoreName);
            }

            #endregion

            // This aspect snapshot is replaced later by DB_DeviceCRT2_AspectValueUpdated when a
            // newer one arrives.
            this.SAspect = sDeviceCRT2;

            this.crtNotifyAspectValueUpdated = new NotifyCCAA(DB_DeviceCRT2_AspectValueUpdated);
            this.hasRegisteredAspectValueUpdated = false;
            this.crtRoot = null;
            this.crtTroubleShootLeaf = null;

            // adapter.Caste is dereferenced here; the two as-casts leave their fields null when
            // the caste or adapter is not a graphics one.
            this.sCaste = adapter.Caste.SCaste;
            this.sGraphicsCaste = this.sCaste as SGraphicsCaste;
            this.sGraphicsAdapter = adapter.SAdapter as SGraphicsAdapter;

            this.nDisplayIndex = nIndex;
        }

        #endregion

        #region [ APC HDBAspect required methods ]

        /// <summary>
        /// required implementation of Initialize (HDBAspect)
        /// </summary>
        /// <param name="plugInPanel">Panel where the control is draw</param>
        public override void Initialize_Client(Panel plugInPanel)
        {
            // Fills the text fields, registers them as localisation values, prepares the four page
            // controls with one shared argument object, subscribes to value updates once and
            // registers this aspect for preview mode. Exceptions, including the null-panel one
            // thrown below, are only reported, so a failure part way leaves the later steps
            // undone.
            try
            {
                #region [ Parameter check ]

                if (plugInPanel == null)
                {
                    Services.LogError("Null Parameters: ");
                    throw new ArgumentNullException("Null Parameters: ");
                }

                #endregion

                IDBForm iDBForm = DBUI.IDBForm;
                this.drawArea = plugInPanel;

                this.advBannerText = stringHolder.lblMenuText.Text;
                // The root leaf text adds the display index, e.g. index 1 gives the menu text
                // followed by " 1", so each CRT display's root reads differently.
                this.advTreeTextRootLeaf = stringHolder.lblMenuText.Text + " " + this.nDisplayIndex;

                this.advTreeTextRootSub = "Sub." + this.advTreeTextRootLeaf;
                this.advTreeTextRootSubAttributesLeaf = stringHolder.lblAttributes.Text;
                this.advTreeTextRootSubAdjustementsLeaf = stringHolder.lblAdjustments.Text;
                this.advTreeTextRootSubTroubleShootLeaf = stringHolder.lblTroubleShoot.Text;
                this.advTreeTextRootSubColourCorrectionLeaf = stringHolder.lblColorClarity.Text;

                // The root key gets the per-display root text, while the leaf keys get the plain
                // page labels.
                iDBForm.AddLocalisation(advTreeTextRootSubKey, this.advTreeTextRootLeaf);
                iDBForm.AddLocalisation(advTreeTextRootSubAttributesLeafKey, this.advTreeTextRootSubAttributesLeaf);
                iDBForm.AddLocalisation(advTreeTextRootSubAdjustementsLeafKey, this.advTreeTextRootSubAdjustementsLeaf);
                iDBForm.AddLocalisation(advTreeTextRootSubTroubleShootLeafKey, this.advTreeTextRootSubTroubleShootLeaf);
                iDBForm.AddLocalisation(advTreeTextRootSubColourCorrectionLeafKey, this.advTreeTextRootSubColourCorrectionLeaf);

                // Initialize Controls
                DB_DeviceCRT2ControlArgs deviceCRTControlArgs = new DB_DeviceCRT2ControlArgs();
                // One args object is shared by all four controls, so Destroy_DB on any of them
                // clears stringHolder and drawArea for the others too.
                deviceCRTControlArgs.stringHolder = stringHolder;
                deviceCRTControlArgs.iDBAspect = this;
                deviceCRTControlArgs.drawArea = plugInPanel;

                // Controls are created once per instance; a repeated Initialize_Client reuses them
                // and only hands them the new args.
                if (this.attributesControl == null)
                    this.attributesControl = new DB_DeviceCRT2AttributesControl(ATTRIBUTES_CONTROL);
                if (this.adjustementsControl == null)
                    this.adjustementsControl = new DB_DeviceCRT2AdjustmentsControl(ADJUSTEMENTS_CONTROL);
                if (this.troubleShootControl == null)
                    this.troubleShootControl = new DB_DeviceCRT2TroubleShootControl(TROUBLESHOOT_CONTROL);
                if (this.colourCorrectionControl == null)
                    this.colourCorrectionControl = new DB_DeviceCRT2ColourCorrectionControl(COLOURCORRECTION_CONTROL);

                // Initialize_DB reports any null args field, which the catch below passes to
                // Services.Exception.
                this.attributesControl.Initialize_DB(deviceCRTControlArgs);
                this.adjustementsControl.Initialize_DB(deviceCRTControlArgs);
                this.troubleShootControl.Initialize_DB(deviceCRTControlArgs);
                this.colourCorrectionControl.Initialize_DB(deviceCRTControlArgs);

                if (!this.hasRegisteredAspectValueUpdated)
                {
                    this.ValueUpdated += this.crtNotifyAspectValueUpdated;
                    this.hasRegisteredAspectValueUpdated = true;
                }

                // If IAspect is not an IGraphicsAspect the call fails and the catch reports it;
                // Destroy_Client undoes this registration.
                IGraphicsAspect igraphicsAspect = this.SAspect.IAspect as IGraphicsAspect;
                igraphicsAspect.RegisterPreviewMode(this);
            }
            catch (Exception ex)
            {
                Services.Exception(ex);
            }
        }

        /// <summary>
        /// DEVICECRT required implementation of plugInADV (HDBAspect)
        /// </summary>
        /// <param name="aspectRoot">DB tree root node</param>
        public override void BuildTreeForAdvancedView(IDBTreeNodeRoot aspectRoot)
        {
            // Needs Initialize_Client to have run first, since the leaf texts, banner text and
            // page controls come from it.
            try
            {
                Bitmap bm = stringHolder.pbMenuIconDeviceCRT.BackgroundImage as Bitmap;
                Icon ico = Icon.FromHandle(bm.GetHicon());

                SDeviceCRT2 crtSpecific = this.SAspect as SDeviceCRT2;

                // The aspect's root holds the leaves, the only nodes a root adds for pages of this kind.
                this.crtRoot = aspectRoot;
                // The root is shown only while the display reports Connected;
                // DB_DeviceCRT2_AspectValueUpdated keeps this in step afterwards.
                this.crtRoot.Visible = (DeviceProperty2State.Connected == crtSpecific.DeviceInfo.DisplayState);

                // Leaves are added in this order: attributes, colour correction, adjustments,
                // trouble-shoot; the first three are made visible at once.
                crtRoot.Add(ADV_NAME_ROOT_SUB_ATT_LEAF, false, HideFromUI.NO, this.advTreeTextRootSubAttributesLeaf, null, this.advTreeTextRootSubAttributesLeaf, false, this.attributesControl, this.advBannerText, stringHolder.pbBannerImage.BackgroundImage, null, ATTRIBUTES_HELP, false).Visible = true;
                crtRoot.Add(ADV_NAME_ROOT_SUB_CC_LEAF, false, HideFromUI.NO, this.advTreeTextRootSubColourCorrectionLeaf, null, this.advTreeTextRootSubColourCorrectionLeaf, true, this.colourCorrectionControl, this.advBannerText, stringHolder.pbBannerImage.BackgroundImage, null, COLOURCORRECTION_HELP, false).Visible = true;
                crtRoot.Add(ADV_NAME_ROOT_SUB_ADJ_LEAF, false, HideFromUI.NO, this.advTreeTextRootSubAdjustementsLeaf, null, this.advTreeTextRootSubAdjustementsLeaf, true, this.adjustementsControl, this.advBannerText, stringHolder.pbBannerImage.BackgroundImage, null, ADJUSTEMENTS_HELP, false).Visible = true;
                // The trouble-shoot leaf is kept in a field because its visibility depends on
                // ShowHDTVSupport and is recomputed on reconnection.
                this.crtTroubleShootLeaf = crtRoot.Add(ADV_NAME_ROOT_SUB_TRO_LEAF, false, HideFromUI.NO, this.advTreeTextRootSubTroubleShootLeaf, null, this.advTreeTextRootSubTroubleShootLeaf, true, this.troubleShootControl, this.advBannerText, stringHolder.pbBannerImage.BackgroundImage, null, TROUBLESHOOT_HELP, false);
               
                this.crtTroubleShootLeaf.Visible = ShowHDTVSupport(this.SAspect as SDeviceCRT2);
            }
            catch (Exception ex)
            {
                String msg = "Building Tree failed!!";
                // On any failure the whole aspect root is hidden so a partly built tree is not
                // shown.
                aspectRoot.Visible = false;
                Services.Exception(ex, msg);
            }
        }

        /// <summary>
        /// HDBAspect required implementation of Destroy_Client
        /// </summary>
        public override void Destroy_Client()
        {
            // Undoes Initialize_Client: unregisters preview mode, lets each control drop its args,
            // clears the texts and unsubscribes from value updates. The controls themselves are
            // kept, and for the two control classes shown here Control_Destroy does nothing, so
            // their static forms survive until Cleanup_DB.
            try
            {
                IGraphicsAspect igraphicsAspect = this.SAspect.IAspect as IGraphicsAspect;
                // If this throws, the steps below are skipped and the exception is only reported.
                igraphicsAspect.UnregisterPreviewMode(this);

                if (this.attributesControl != null)
                    this.attributesControl.Destroy_DB();
                if (this.adjustementsControl != null)
                    this.adjustementsControl.Destroy_DB();
                if (this.troubleShootControl != null)
                    this.troubleShootControl.Destroy_DB();
                if (this.colourCorrectionControl != null)
                    this.colourCorrectionControl.Destroy_DB();

                this.drawArea = null;

                this.advBannerText = null;
                this.advTreeTextRootSub = null;
                this.advTreeTextRootSubAttributesLeaf = null;
                this.advTreeTextRootSubAdjustementsLeaf = null;
                this.advTreeTextRootSubTroubleShootLeaf = null;
                // The flag keeps a handler that was never added from being removed and lets a
                // later Initialize_Client subscribe again.
                if (this.hasRegisteredAspectValueUpdated)
                {
                    this.ValueUpdated -= this.crtNotifyAspectValueUpdated;
                    this.hasRegisteredAspectValueUpdated = false;
                }
            }
            catch (Exception ex)
            {
                Services.Exception(ex);
            }
        }

        /// <summary>
        /// required implementation of CleanUp (HDBAspect)
        /// </summary>
        public static void Cleanup_DB()
        {
            // Setting null goes through the property setter, which disposes the shared
            // StringHolder; the next read of stringHolder creates a new one.
            stringHolder = null;
            try
            {
                // Each control class's own Cleanup_DB releases its static form; all four calls
                // share one try, so a failure stops the calls after it.
                DB_DeviceCRT2AdjustmentsControl.Cleanup_DB();
                DB_DeviceCRT2AttributesControl.Cleanup_DB();
                DB_DeviceCRT2ColourCorrectionControl.Cleanup_DB();
                DB_DeviceCRT2TroubleShootControl.Cleanup_DB();
            }
            catch (Exception ex)
            {
                Services.Exception(ex);
            }
        }

        #endregion

        #region [ Internal methods ]

        /// <summary>
        /// Decides trouble-shoot leaf visibility: true when at least one of the five forced HDTV
        /// modes is enabled in the requested trouble-shoot settings and VisibleToPRIRETIA is set,
        /// unless the HideHDTVSupportForCRT system setting says otherwise. For example, only
        /// Force720p50 enabled with the flag set returns true when the setting is absent and false
        /// when Services.TRUE accepts its value. Null s gives false; an exception keeps whatever
        /// value had been reached.
        /// </summary>
        private bool ShowHDTVSupport(SDeviceCRT2 s)
        {
            bool returnValue = false;
            try
            {
                if (s != null)
                {
                    TroubleShoot defaultHold = s.TroubleShootControls.Control.Requested;
                    returnValue = (defaultHold.Force1080i30TroubleShootEnabled ||
                                    defaultHold.Force1080i25TroubleShootEnabled ||
                                    defaultHold.Force1080p60TroubleShootEnabled ||
                                    defaultHold.Force720p60TroubleShootEnabled ||
                                    defaultHold.Force720p50TroubleShootEnabled) &&
                                    s.TroubleShootControls.VisibleToPRIRETIA;

                    if (returnValue)
                    {
                        String visibility = String.Empty;
                        // A missing setting (null) leaves the result true; a present one alone
                        // decides it.
                        visibility = Services.ReadSettingFromSystem(DeviceCRTLocation, "HideHDTVSupportForCRT");
                        if (visibility != null)
                        {
                            returnValue = !Services.TRUE(visibility);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                Services.Exception(ex);
            }
            return returnValue;
        }

        /// <summary>
        /// Handles ValueUpdated: stores the new aspect snapshot and, when the display's connection
        /// state differs from the root's visibility, shows or hides the root. Payloads that are not
        /// an SAspect are ignored.
        /// </summary>
        private void DB_DeviceCRT2_AspectValueUpdated(INamed sender, SCCAA newSCCAA)
        {
            SAspect s = newSCCAA as SAspect;
            try
            {
                if (s != null)
                {
                    this.SAspect = s;
                    SDeviceCRT2 deviceCRTSpecific = this.SAspect as SDeviceCRT2;
                    if (this.crtRoot != null)
                    {
                        bool nextState = (DeviceProperty2State.Connected == deviceCRTSpecific.DeviceInfo.DisplayState);
                        // Acting only on a change skips work on unrelated updates; hiding leaves
                        // the trouble-shoot leaf's own visibility as it was, while showing
                        // recomputes it from the new snapshot.
                        if (nextState != this.crtRoot.Visible)
                        {
                            this.crtRoot.Visible = nextState;
                            if (this.crtRoot.Visible && this.crtTroubleShootLeaf != null)
                            {
                                this.crtTroubleShootLeaf.Visible = ShowHDTVSupport(deviceCRTSpecific);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                String message = "aspect value update failed!";
                Services.Exception(ex, message);
            }
        }

        #endregion
    }

    /// <summary>
    /// Base for the page controls: stores the shared args from Initialize_DB and records each
    /// direct subclass type in a static list so Cleanup_DB can call every registered subclass's
    /// static Control_Cleanup by reflection.
    /// </summary>
    internal abstract class DB_DeviceCRT2Control : DBControls
    {
        #region [ Protected members ]

        protected internal DB_DeviceCRT2ControlArgs deviceCRTControlArgs = null;
        /// <summary>
        /// Static list of registered subclass types, created by the first constructor call and
        /// filled without duplicates.
        /// </summary>
        protected internal static ArrayList types = null;

        #endregion

        #region [ Protected destructor ]

        /// <summary>
        /// Called by Destroy_DB after the args are released, for per-instance teardown in each
        /// subclass.
        /// </summary>
        protected internal abstract void Control_Destroy();


        #endregion

        #region [ Internal constructor ]

        internal DB_DeviceCRT2Control(string name)
            : base(name)
        {
            // Registration happens on construction, so a subclass appears in types only after one
            // instance of it exists.
            RegisterSubClassType(GetActualType());
        }

        #endregion

        #region [ Internal methods ]

        /// <summary>
        /// Each null args field is reported through Services.ReportNullArgumentAndThrowException;
        /// the args are stored only after all four checks.
        /// </summary>
        internal void Initialize_DB(DB_DeviceCRT2ControlArgs _deviceCRTControlArgs)
        {
            #region [ Parameter check ]

            if (_deviceCRTControlArgs == null)
            {
                Services.ReportNullArgumentAndThrowException("_deviceCRTControlArgs");
            }
            if (_deviceCRTControlArgs.stringHolder == null)
            {
                Services.ReportNullArgumentAndThrowException("_deviceCRTControlArgs.stringHolder");
            }
            if (_deviceCRTControlArgs.drawArea == null)
            {
                Services.ReportNullArgumentAndThrowException("_deviceCRTControlArgs.drawArea");
            }
            if (_deviceCRTControlArgs.iDBAspect == null)
            {
                Services.ReportNullArgumentAndThrowException("_deviceCRTControlArgs.iDBAspect");
            }

            #endregion

            this.deviceCRTControlArgs = _deviceCRTControlArgs;
        }

        internal void Destroy_DB()
        {
            // The args are released before Control_Destroy runs, so subclass teardown cannot rely
            // on them.
            deviceCRTControlArgs.stringHolder = null;
            deviceCRTControlArgs.drawArea = null;
            deviceCRTControlArgs = null;

            Control_Destroy();
        }

        #endregion

        #region [ Static methods ]

        /// <summary>
        /// Calls the non-public static Control_Cleanup on each registered type; with these flags
        /// InvokeMember finds the member the subclass declares itself, which hides the base one. A
        /// failure for one type is reported and the loop goes on to the next.
        /// </summary>
        internal static void Cleanup_DB()
        {
            foreach (Type type in types)
            {
                try
                {
                    type.InvokeMember("Control_Cleanup", BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.InvokeMethod, null, null, null);
                }
                catch (Exception ex)
                {
                    Services.Exception(ex);
                }
            }
        }

        #endregion

        #region [ Protected static methods ]

        /// <summary>
        /// Subclasses hide this with their own static Control_Cleanup; reaching this one reports an
        /// error through Services.
        /// </summary>
        protected internal static void Control_Cleanup()
        {
            Services.ReportErrorAndThrowException("Control_Cleanup not implemented!");
        }

        #endregion

        #region [ Private methods ]

        /// <summary>
        /// Only types whose direct base is DB_DeviceCRT2Control are kept, so deeper subclasses are
        /// not added.
        /// </summary>
        private void RegisterSubClassType(Type s)
        {
            if (types == null)
            {
                types = new ArrayList();
            }

            Type baseType = typeof(DB_DeviceCRT2Control);
            if (s.BaseType.Equals(baseType))
            {
                if (!types.Contains(s))
                {
                    types.Add(s);
                }
            }
        }

        /// <summary>
        /// Returns the declaring type when the control class is nested, otherwise its own type; the
        /// subclasses shown here are top-level, so they register themselves.
        /// </summary>
        private Type GetActualType()
        {
            Type t = this.GetType();
            Type maybeParent = t.DeclaringType;
            if (maybeParent == null)
            {
                return t;
            }
            return maybeParent;
        }

        #endregion
    }

    /// <summary>
    /// Adjustments page control; all instances share one static DeviceCRTFormAdjustments, created
    /// on the first Show and disposed by Control_Cleanup.
    /// </summary>
    internal class DB_DeviceCRT2AdjustmentsControl : DB_DeviceCRT2Control
    {
        #region [ Private members ]

        /// <summary>
        /// Static, so the form is built with the args and draw area of whichever instance shows it
        /// first.
        /// </summary>
        private static DeviceCRTFormAdjustments mainForm = null;

        #endregion

        #region [ Internal constructor ]

        internal DB_DeviceCRT2AdjustmentsControl(string name)
            : base(name)
        {
        }

        #endregion

        #region [ Public methods ]

        /// <summary>
        /// Creates the form and adds it to the draw area only on the first Show, then forwards to
        /// the form's Show for the given leaf; Initialize_DB must have run before.
        /// </summary>
        public sealed override void Show(IDBTreeNodeLeaf nodeToShow)
        {
            if (nodeToShow == null)
            {
                Services.ReportNullArgumentAndThrowException("nodeToShow");
            }
            if (deviceCRTControlArgs == null)
            {
                Services.ReportNullObjectAndThrowException("deviceCRTControlArgs");
            }
            if (mainForm == null)
            {
                mainForm = new DeviceCRTFormAdjustments(deviceCRTControlArgs);
                deviceCRTControlArgs.drawArea.Controls.Add(mainForm);
            }
            mainForm.Show(nodeToShow);
        }

        public sealed override void Hide(IDBTreeNodeLeaf nodeToHide)
        {
            if (nodeToHide == null)
            {
                Services.ReportNullArgumentAndThrowException("nodeToHide");
            }
            // Hide and SetDefaults use the form directly, so they expect Show to have created it.
            mainForm.Hide(nodeToHide);
        }

        public sealed override void SetDefaults(IDBTreeNodeLeaf node)
        {
            mainForm.SetToDefault();
        }
        #endregion

        #region [ Internal static methods ]

        /// <summary>
        /// Hides the base Cleanup_DB so DB_DeviceCRT2.Cleanup_DB releases only this class's form.
        /// </summary>
        internal new static void Cleanup_DB()
        {
            Control_Cleanup();
        }

        #endregion

        #region [ Protected methods ]

        /// <summary>
        /// Empty: the static form outlives each instance and is released only by Control_Cleanup.
        /// </summary>
        protected internal sealed override void  Control_Destroy()
        {

        }

        #endregion

        #region [ Protected static methods ]

        /// <summary>
        /// Disposes the shared form and clears the field so the next Show builds a new one; does
        /// nothing when no form exists.
        /// </summary>
        protected internal new static void Control_Cleanup()
        {
            if (mainForm != null)
            {
                mainForm.Dispose();
                mainForm = null;
            }
        }

        #endregion
    }

    /// <summary>
    /// Attributes page control, built like the adjustments one but around a shared
    /// DeviceCRTFormAttributes.
    /// </summary>
    internal class DB_DeviceCRT2AttributesControl : DB_DeviceCRT2Control
    {
        #region [ Private members ]

        /// <summary>
        /// Static, so every display's attributes control shows this one form, built from the args
        /// of the instance that shows it first.
        /// </summary>
        private static DeviceCRTFormAttributes mainForm = null;

        #endregion

        #region [ Internal constructor ]

        internal DB_DeviceCRT2AttributesControl(string name)
            : base(name)
        {
        }

        #endregion

        #region [ Public methods ]

        /// <summary>
        /// The first Show creates the form and adds it to that instance's draw area; later calls
        /// only forward the leaf to the form.
        /// </summary>
        public sealed override void Show(IDBTreeNodeLeaf nodeToShow)
        {
            if (nodeToShow == null)
            {
                Services.ReportNullArgumentAndThrowException("nodeToShow");
            }
            if (deviceCRTControlArgs == null)
            {
                Services.ReportNullObjectAndThrowException("deviceCRTControlArgs");
            }
            if (mainForm == null)
            {
                mainForm = new DeviceCRTFormAttributes(deviceCRTControlArgs);
                deviceCRTControlArgs.drawArea.Controls.Add(mainForm);
            }
            mainForm.Show(nodeToShow);
        }

        public sealed override void Hide(IDBTreeNodeLeaf nodeToHide)
        {
            if (nodeToHide == null)
            {
                Services.ReportNullArgumentAndThrowException("nodeToHide");
            }
            // Relies on Show having created the form earlier.
            mainForm.Hide(nodeToHide);
        }

        public sealed override void SetDefaults(IDBTreeNodeLeaf node)
        {
            mainForm.SetToDefault();
        }
        #endregion
		
		#region [ Internal static methods ]

        /// <summary>
        /// Hides the base Cleanup_DB so only this class's own Control_Cleanup runs.
        /// </summary>
        internal new static void Cleanup_DB()
        {
            Control_Cleanup();
        }

        #endregion

        #region [ Protected methods ]

        /// <summary>
        /// Empty, so Destroy_Client leaves the shared form in place for other instances.
        /// </summary>
        protected internal sealed override void  Control_Destroy()
        {

        }

        #endregion

        #region [ Protected static methods ]

        /// <summary>
        /// Disposes the shared form and clears the field; a later Show creates a fresh form.
        /// </summary>
        protected internal new static void Control_Cleanup()
        {
            if (mainForm != null)
            {
                mainForm.Dispose();
                mainForm = null;
            }
        }

        #endregion
    }

}
