/*
 * Builds the dashboard's advanced-view pages for each digital flat panel (DFP) display on a
 * graphics adapter. The static Check method creates one instance per DFP display that has a
 * matching aspect. Each instance then goes through this order: Initialize_Client fills the label
 * texts and prepares the three page controls, BuildTreeForAdvancedView adds the pages as tree
 * leaves, and the ValueUpdated handler keeps the banner text and the leaves' visibility in step
 * with the panel's audio and connection state. Destroy_Client undoes the client setup, and the
 * static Cleanup and Cleanup_DB release what all instances share.
 */
namespace VELVIVEX.CLI.Aspect.DeviceDFP2.Graphics.Dashboard
{
    using System;
    using System.Collections.ObjectModel;
    using System.Windows.Forms;
    using System.Drawing;

    using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Shared;
    using VELVIVEX.CLI.Caste.Graphics.Shared;
    using VELVIVEX.CLI.Component.Client.Shared;
    using VELVIVEX.CLI.Component.Dashboard.Shared;
    using VELVIVEX.CLI.Aspect.DeviceDFP2.Graphics.Shared;
    using VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared;
    using VELVIVEX.CLI.Foundation;
    using VELVIVEX.LOG.Foundation;

    /// <summary>
    /// Device DB for DFP instance 2
    /// </summary>
    public sealed class DB_DeviceDFP2 : DBAspect
    {
        #region Constants

        /// <summary>
        /// First part of the registry prefix built in the constructor, which joins it with the
        /// caste name and the aspect name.
        /// </summary>
        const string RegistryPrefixes_Dashboard = "Dashboard";
        /// <summary>
        /// Help topic names; BuildTreeForAdvancedView passes one with each leaf it adds to the
        /// tree.
        /// </summary>
        private const string ATTRIBUTES_HELP = "DeviceDFP_Attributes";
        private const string TROUBLESHOOT_HELP = "DeviceDFP_TroubleShoot";
        private const string COLOURCLARITY_HELP = "DeviceDFP_AvivoColor";

        /// <summary>
        /// Names given to the three page control objects when Initialize_Client first creates them.
        /// </summary>
        private const string ATTRIBUTES_CONTROL = "AttributesControl";
        private const string TROUBLESHOOT_CONTROL = "TroubleShootControl";
        private const string COLOURCLARITY_CONTROL = "ColourClarity";

        private const string ADV_NAME_ROOT_LEAF = "ADV: Digital Panel Properties (root.leaf)";
        private const string ADV_NAME_ROOT_SUB = "ADV: Digital Panel Properties (root.sub)";
        /// <summary>
        /// Node names that BuildTreeForAdvancedView passes to aspectRoot.Add for the attributes,
        /// HDTV support and colour pages.
        /// </summary>
        private const string ADV_NAME_ROOT_SUB_ATT_LEAF = "ADV: Digital Panel Properties -> Attributes (root.sub.leaf)";
        private const string ADV_NAME_ROOT_SUB_TRO_LEAF = "ADV: Digital Panel Properties -> HDTV Support (root.sub.leaf)";
        private const string ADV_NAME_ROOT_SUB_CC_LEAF = "ADV: Digital Panel Properties -> Color CLARITY(tm)";

        #endregion Constants

        #region Members

        #region Public

        #endregion Public

        #region Private

        /// <summary>
        /// Created once in the constructor and kept in a field, so Destroy_Client unsubscribes the
        /// same handler that Initialize_Client subscribed.
        /// </summary>
        private readonly NotifyCCAA dfpNotifyAspectValueUpdated;


        /// <summary>
        /// A single string holder serves every instance and every page control, and it also
        /// supplies the images and the localised texts.
        /// </summary>
        private static StringHolder _stringHolder;
        private static StringHolder stringHolder
        {
            // Creates the holder on first use. After Cleanup_DB has cleared it, the next read
            // creates a new one.
            get
            {
                if (_stringHolder == null)
                    _stringHolder = new StringHolder();

                if (_stringHolder == null)
                    Services.ReportNullObjectAndThrowException("_stringHolder");

                return _stringHolder;
            }
            // Assigning null disposes the current holder before dropping it. Assigning a non-null
            // value replaces the holder without disposing the old one.
            set
            {
                if (value == null && _stringHolder != null)
                    _stringHolder.Dispose();
                _stringHolder = value;
            }
        }


        /// <summary>
        /// Display index this instance serves. It stays -1 only until the constructor sets it, and
        /// it appears in the registry prefix and the root label.
        /// </summary>
        private int nDisplayIndex = -1;

        /// <summary>
        /// Created on the first Initialize_Client and reused on later calls. Destroy_Client
        /// releases their arguments but keeps the objects.
        /// </summary>
        private DB_DeviceDFP2Control attributesControl;
        private DB_DeviceDFP2Control troubleShootControl;
        private DB_DeviceDFP2Control colourCorrectionControl;

        /// <summary>
        /// Label texts for this instance. Initialize_Client fills them, and
        /// RefreshBannerRootMenuText updates the banner and root texts.
        /// </summary>
        private string advBannerText;
        private string advTreeTextRootLeaf;
        private string advTreeTextRootSub;
        private string advTreeTextRootSubAttributesLeaf;
        private string advTreeTextRootSubTroubleShootLeaf;
        private string advTreeTextRootSubColourClarityLeaf;

        /// <summary>
        /// Localisation keys are static, so the first instance creates them from its own aspect
        /// name and every later instance reuses them. Cleanup sets them back to null.
        /// </summary>
        private static ILocalisationKey advTreeTextRootSubKey;
        private static ILocalisationKey advTreeTextRootSubAttributesLeafKey;
        private static ILocalisationKey advTreeTextRootSubTroubleShootLeafKey;
        private static ILocalisationKey advTreeTextRootSubColourCorrectionLeafKey;

        #endregion Private

        #region Protected
        #endregion Protected

        #region Internal
        /// <summary>
        /// Caste and adapter references taken from the adapter in the constructor.
        /// </summary>
        private SCaste sCaste;
        private SGraphicsCaste sGraphicsCaste;
        private SGraphicsAdapter sGraphicsAdapter;

        /// <summary>
        /// One-element array passed to the page controls through their arguments object.
        /// </summary>
        private string[] _registryPrefixes;
        /// <summary>
        /// Tree leaves stay null until BuildTreeForAdvancedView succeeds. The value-update handler
        /// does nothing while dfpRoot is null.
        /// </summary>
        private IDBTreeNodeLeaf dfpRoot;
        private IDBTreeNodeLeaf dfpColourLeaf;
        private IDBTreeNodeLeaf dfpTroubleShootLeaf;
        private IDBTreeNodeRoot DBAspectRoot;
        /// <summary>
        /// Ensures that repeated Initialize_Client calls subscribe the handler only once.
        /// </summary>
        private bool hasRegisteredAspectValueUpdated;
        /// <summary>
        /// Last audio flags that were seen. The value-update handler compares new values with these
        /// to decide whether the banner text needs refreshing.
        /// </summary>
        private bool isBaseAudioSupported;
        private bool isBaseAudioHDMI;
        private Panel drawArea;

        /// <summary>
        /// Static and assigned on every Check call, so it holds the caste of the adapter that was
        /// checked most recently.
        /// </summary>
        private static IGraphicsCaste IGraphicsCaste;
        #endregion Internal
        #endregion Members

        #region Methods

        #region Public
        /// <summary>
        /// Scans the adapter's available displays. For each DFP display whose aspect "DeviceDFP2."
        /// plus its index exists as an SDeviceDFP2, it adds a new instance to the adapter's aspect
        /// list. For example, a DFP on display index 1 is looked up as "DeviceDFP2.1".
        /// </summary>
        public static void Check(HAdapter adapter)
        {
            try
            {
                DB_DeviceDFP2 dbDeviceDFP2;
                IGraphicsAdapter iAdapter = adapter.SAdapter.IAdapter as IGraphicsAdapter;
                // Nothing is created unless the adapter reports the DeviceDFP2 aspect as available
                // for the current shell type.
                if (iAdapter != null && iAdapter.Available("DeviceDFP2", Services.shellType))
                {
                    SGraphicsAdapter graphicsAdapter = (SGraphicsAdapter)adapter.SAdapter;
                    if (graphicsAdapter != null)
                    {
                        ReadOnlyCollection<DisplayInfo> availableDisplays = graphicsAdapter.DisplaysManagerInfo.GetAvailableDisplays();
                        for (int i = 0; i < availableDisplays.Count; i++)
                        {
                            DisplayInfo display = availableDisplays[i];
                            int displayIndex = display.DisplayIndex;
                            // Displays of any other type, and DFP displays without an aspect of
                            // that name, are skipped.
                            if (display.DisplayType == DisplayType.DFP && adapter.SAdapter.IAdapter.GetSAspect("DeviceDFP2." + displayIndex) != null)
                            {
                                SDeviceDFP2 sAspect = adapter.SAdapter.IAdapter.GetSAspect("DeviceDFP2." + displayIndex) as SDeviceDFP2;
                                if (sAspect != null)
                                {
                                    dbDeviceDFP2 = new DB_DeviceDFP2("DeviceDFP2." + displayIndex, adapter, sAspect, displayIndex);
                                    if (dbDeviceDFP2 != null)
                                    {
                                        adapter.AspectList.Add(dbDeviceDFP2);
                                    }
                                }
                            }
                        }
                    }
                }
                // Runs whether or not any instance was added, as long as nothing above threw.
                IGraphicsCaste = adapter.Caste.SCaste.ICaste as IGraphicsCaste;
            }
            catch (Exception ex)
            {
                // Exceptions are reported and not rethrown. Instances already added for earlier
                // displays stay in the aspect list.
                Services.Exception(ex);
            }
        }

        /// <summary>
        /// Has no body; the client teardown happens in Destroy_Client.
        /// </summary>
        public override void Destroy()
        {
        }

        /// <summary>
        /// Clears the shared localisation keys, so the next constructor call creates them again
        /// from its own names.
        /// </summary>
        public static void Cleanup()
        {
            advTreeTextRootSubKey = null;
            advTreeTextRootSubAttributesLeafKey = null;
            advTreeTextRootSubTroubleShootLeafKey = null;
            advTreeTextRootSubColourCorrectionLeafKey = null;
        }
        #endregion Public


        #region Private
        #endregion Private

        #region Protected
        #endregion Protected

        #region Internal
        /// <summary>
        /// Logs and throws ArgumentNullException if the name, the adapter or the aspect is null. It
        /// then stores the aspect, creates the localisation keys that are still missing, and builds
        /// the registry prefix for this display index.
        /// </summary>
        public DB_DeviceDFP2(String name, HAdapter adapter, SDeviceDFP2 sDeviceDFP2, int nIndex)
            : base(name, adapter, SGraphicsCaste.CasteName)
        {
            if ((Object)name == null || (Object)adapter == null || (Object)sDeviceDFP2 == null)
            {
                Services.LogError("Null Parameters: ");
                throw new ArgumentNullException("Null Parameters: ");
            }
            String casteName = SGraphicsCaste.CasteName;
            String aspectName = name;
            this.SAspect = (SAspect)sDeviceDFP2;

            dfpNotifyAspectValueUpdated = new NotifyCCAA(DB_DeviceDFP2_AspectValueUpdated);
            hasRegisteredAspectValueUpdated = false;
            isBaseAudioSupported = false;
            isBaseAudioHDMI = false;
            dfpRoot = null;
            dfpTroubleShootLeaf = null;
            DBAspectRoot = null;

            //Texts on Demand 
            string lblAttributes_textName = sDeviceDFP2.AlternateDVISettingControls.CoreName + sDeviceDFP2.ReduceDVISettingControls.CoreName + sDeviceDFP2.DFPImageScaleControls.CoreName + sDeviceDFP2.DFPInfoText.CoreName;
            // Each key's third part joins the CoreName values of the controls shown on that page.
            // The attributes key uses four controls and the troubleshoot key uses two.
            string lblTroubleShoot_textName = sDeviceDFP2.TroubleShootControls.CoreName + sDeviceDFP2.CustomFormats.CoreName;

            if ((object)advTreeTextRootSubKey == null)
                advTreeTextRootSubKey = Services.NewILocalisationKey(casteName, aspectName);
            if ((object)advTreeTextRootSubAttributesLeafKey == null)
                advTreeTextRootSubAttributesLeafKey = Services.NewILocalisationKey(casteName, aspectName, lblAttributes_textName);
            if ((object)advTreeTextRootSubTroubleShootLeafKey == null)
                advTreeTextRootSubTroubleShootLeafKey = Services.NewILocalisationKey(casteName, aspectName, lblTroubleShoot_textName);
            if ((object)advTreeTextRootSubColourCorrectionLeafKey == null)
                advTreeTextRootSubColourCorrectionLeafKey = Services.NewILocalisationKey(casteName, aspectName, sDeviceDFP2.ColourCorrection.CoreName);

            sCaste = adapter.Caste.SCaste;
            sGraphicsCaste = sCaste as SGraphicsCaste;
            sGraphicsAdapter = adapter.SAdapter as SGraphicsAdapter;
            this.nDisplayIndex = nIndex;
            this._registryPrefixes = new string[1];
            // For display index 2 the single prefix is Dashboard, the graphics caste name and
            // DeviceDFP2.2, joined by backslashes.
            this._registryPrefixes[0] = RegistryPrefixes_Dashboard + "\\" + SGraphicsCaste.CasteName + "\\DeviceDFP2." + nIndex;

        }


        /// <summary>
        /// Sets up client state before the tree is built. It reads the audio flags, picks the
        /// banner text, registers the four localised labels, initialises the three page controls
        /// with one shared arguments object, subscribes to value updates and registers for preview
        /// mode. A null panel throws inside the try block, so the exception is only reported.
        /// </summary>
        public override void Initialize_Client(Panel plugInPanel)
        {
            try
            {
                if ((Object)plugInPanel == null)
                {
                    Services.LogError("Null Parameters: ");
                    throw new System.ArgumentNullException("Null Parameters: ");
                }

                IDBForm iDBForm = DBUI.IDBForm;

                drawArea = plugInPanel;

                //Set up menu settings for device hdmi support
                SDeviceDFP2 spDeviceDFP2 = this.SAspect as SDeviceDFP2;
                if (spDeviceDFP2 != null)
                {
                    // These flags are read from the aspect's current values. They decide which
                    // banner text is used.
                    this.isBaseAudioSupported = spDeviceDFP2.DFPInfoText.Control.Current.IsBaseAudioSupported;
                    this.isBaseAudioHDMI = spDeviceDFP2.DFPInfoText.Control.Current.IsBaseAudioHDMI;
                }

                // Audio supported over HDMI selects the HDTV text, and audio supported but not
                // over HDMI selects the DVI text. Without audio support the plain menu text is
                // used. RefreshBannerRootMenuText applies the same choice.
                if (this.isBaseAudioSupported)
                {
                    if (this.isBaseAudioHDMI)
                        this.advBannerText = stringHolder.lblMenu_HDTVText.Text;
                    else
                        this.advBannerText = stringHolder.lblMenu_DVIText.Text;
                }
                else
                {
                    this.advBannerText = stringHolder.lblMenuText.Text;
                }

                // The root label is the banner text, a space and the display index; on display 1
                // it ends in " 1". The sub text is the same label with "Sub." in front.
                advTreeTextRootLeaf = advBannerText + " " + nDisplayIndex;
                advTreeTextRootSub = "Sub." + advTreeTextRootLeaf;
                advTreeTextRootSubAttributesLeaf = stringHolder.lblAttributes.Text;
                advTreeTextRootSubTroubleShootLeaf = stringHolder.lblTroubleShoot.Text;
                advTreeTextRootSubColourClarityLeaf = stringHolder.lblColorClarity.Text;
                iDBForm.AddLocalisation(advTreeTextRootSubKey, advTreeTextRootLeaf);
                iDBForm.AddLocalisation(advTreeTextRootSubAttributesLeafKey, advTreeTextRootSubAttributesLeaf);
                iDBForm.AddLocalisation(advTreeTextRootSubTroubleShootLeafKey, advTreeTextRootSubTroubleShootLeaf);
                iDBForm.AddLocalisation(advTreeTextRootSubColourCorrectionLeafKey, advTreeTextRootSubColourClarityLeaf);


                // All three controls keep a reference to this one arguments object, so when
                // Destroy_DB clears fields on it, the other controls lose them too.
                DB_DeviceDFP2ControlArgs deviceDFP2ControlArgs = new DB_DeviceDFP2ControlArgs(_registryPrefixes);
                deviceDFP2ControlArgs.stringHolder = stringHolder;
                deviceDFP2ControlArgs.iDBAspect = this;
                deviceDFP2ControlArgs.drawArea = plugInPanel;


                if ((object)attributesControl == null)
                    attributesControl = new DB_DeviceDFP2AttributesControl(ATTRIBUTES_CONTROL);

                if ((object)troubleShootControl == null)
                    troubleShootControl = new DB_DeviceDFP2TroubleShootControl(TROUBLESHOOT_CONTROL);

                if ((object)colourCorrectionControl == null)
                    colourCorrectionControl = new DB_DeviceDFP2ColourCorrectionControl(COLOURCLARITY_CONTROL);

                attributesControl.Initialize_DB(deviceDFP2ControlArgs);
                troubleShootControl.Initialize_DB(deviceDFP2ControlArgs);
                colourCorrectionControl.Initialize_DB(deviceDFP2ControlArgs);

                // The handler is subscribed only once, no matter how often Initialize_Client runs
                // before Destroy_Client.
                if (!hasRegisteredAspectValueUpdated)
                {
                    this.ValueUpdated += dfpNotifyAspectValueUpdated;
                    hasRegisteredAspectValueUpdated = true;
                }

                //Register for preview support
                IGraphicsAspect IGraphicsAspect = this.SAspect.IAspect as IGraphicsAspect;
                // Destroy_Client undoes this registration.
                IGraphicsAspect.RegisterPreviewMode(this);

            }
            catch (Exception ex)
            {
                Services.Exception(ex);
            }
        }


        /// <summary>
        /// Adds the attributes, colour and HDTV support leaves under the aspect's root. It relies
        /// on Initialize_Client having set the controls and label texts. The attributes and colour
        /// leaves are shown only while the panel is connected. The HDTV support leaf also needs
        /// ShowHDTVSupport to return true.
        /// </summary>
        public override void BuildTreeForAdvancedView(IDBTreeNodeRoot aspectRoot)
        {

            try
            {
                Bitmap bm = stringHolder.pbMenuIconDeviceDFP.BackgroundImage as Bitmap;
                // Turns the menu icon image into an Icon, which all three leaves share.
                Icon dbObjectIcon = Icon.FromHandle(bm.GetHicon());
                SDeviceDFP2 sDeviceDFP2 = SAspect as SDeviceDFP2;
                DBAspectRoot = aspectRoot;
                // The root takes the pages as leaves of its own (it has no sub node with a title and icon); they are
                // hidden while the panel is not connected, and value updates keep this visibility in sync.
                dfpRoot = aspectRoot.Add(ADV_NAME_ROOT_SUB_ATT_LEAF, false, HideFromUI.No, advTreeTextRootSubAttributesLeaf, dbObjectIcon,
                        advTreeTextRootSubAttributesLeaf, false, attributesControl,
                        advBannerText, stringHolder.pbBannerImage.BackgroundImage, null, ATTRIBUTES_HELP, false);
                dfpColourLeaf = aspectRoot.Add(ADV_NAME_ROOT_SUB_CC_LEAF, false, HideFromUI.No, advTreeTextRootSubColourClarityLeaf, dbObjectIcon,
                        advTreeTextRootSubColourClarityLeaf, true, colourCorrectionControl,
                        advBannerText, stringHolder.pbBannerImage.BackgroundImage, null, COLOURCLARITY_HELP, false);
                dfpRoot.Visible = dfpColourLeaf.Visible = DeviceProperty2State.Connected == sDeviceDFP2.DeviceInfo.DisplayState;
                dfpTroubleShootLeaf = aspectRoot.Add(ADV_NAME_ROOT_SUB_TRO_LEAF, false, HideFromUI.No, advTreeTextRootSubTroubleShootLeaf, dbObjectIcon,
                        advTreeTextRootSubTroubleShootLeaf, true, troubleShootControl,
                        advBannerText, stringHolder.pbBannerImage.BackgroundImage, null, TROUBLESHOOT_HELP, false);
                // Uses the root's visibility as just set, so a disconnected panel never shows the
                // HDTV support leaf here.
                dfpTroubleShootLeaf.Visible = dfpRoot.Visible && ShowHDTVSupport(this.SAspect as SDeviceDFP2);


            }
            catch (Exception ex)
            {
                string msg = "Building Tree failed!!";
                // On any failure, the whole aspect root is hidden so that no half-built tree
                // appears.
                aspectRoot.Visible = false;
                Services.Exception(ex, msg);
            }

        }


        /// <summary>
        /// Undoes Initialize_Client. It unregisters preview mode, releases each control's
        /// arguments, clears the label texts and unsubscribes the value-update handler. The control
        /// objects stay, and Initialize_Client reuses them.
        /// </summary>
        public override void Destroy_Client()
        {

            try
            {
                IGraphicsAspect IGraphicsAspect = this.SAspect.IAspect as IGraphicsAspect;
                IGraphicsAspect.UnregisterPreviewMode(this);

                // Each Destroy_DB clears the string holder and the draw area on the shared
                // arguments object.
                if ((object)attributesControl != null)
                    attributesControl.Destroy_DB();

                if ((object)troubleShootControl != null)
                    troubleShootControl.Destroy_DB();

                if ((object)colourCorrectionControl != null)
                    colourCorrectionControl.Destroy_DB();


                advBannerText = null;
                advTreeTextRootSub = null;
                advTreeTextRootSubAttributesLeaf = null;
                advTreeTextRootSubTroubleShootLeaf = null;
                advTreeTextRootSubColourClarityLeaf = null;

                // The flag lets a later Initialize_Client subscribe again.
                if (hasRegisteredAspectValueUpdated)
                {
                    this.ValueUpdated -= dfpNotifyAspectValueUpdated;
                    hasRegisteredAspectValueUpdated = false;
                }
            }
            catch (Exception ex)
            {
                Services.Exception(ex);
            }
        }


        /// <summary>
        /// Static release for all instances. Setting the holder to null disposes it through the
        /// setter, and each control class then disposes its own shared form.
        /// </summary>
        public static void Cleanup_DB()
        {
            DB_DeviceDFP2.stringHolder = null;

            // Each control class's own static Cleanup_DB is called by class name.
            DB_DeviceDFP2AttributesControl.Cleanup_DB();
            DB_DeviceDFP2TroubleShootControl.Cleanup_DB();
            DB_DeviceDFP2ColourCorrectionControl.Cleanup_DB();
        }
        #endregion Internal

        #endregion Methods

        #region Support Methods

        #region Public
        #endregion Public

        #region Private

        /// <summary>
        /// Recomputes the banner and root label from the cached audio flags and registers the new
        /// root label under the shared root key.
        /// </summary>
        private void RefreshBannerRootMenuText()
        {
            try
            {
                if (isBaseAudioSupported)
                {
                    if (isBaseAudioHDMI)
                        this.advBannerText = stringHolder.lblMenu_HDTVText.Text;
                    else
                        this.advBannerText = stringHolder.lblMenu_DVIText.Text;
                }
                else
                {
                    this.advBannerText = stringHolder.lblMenuText.Text;
                }


                advTreeTextRootLeaf = advBannerText + " " + nDisplayIndex;
                advTreeTextRootSub = "Sub." + advTreeTextRootLeaf;
                DBUI.IDBForm.AddLocalisation(advTreeTextRootSubKey, advTreeTextRootLeaf);


                // The pages are leaves of the aspect's root, which keeps them: only the label text changes.
            }
            catch (Exception ex)
            {
                Services.Exception(ex);
            }

        }


        /// <summary>
        /// Returns true when the requested troubleshoot settings enable any of the five forced HDTV
        /// modes, unless the system setting HideHDTVSupportForDFP says otherwise. For example, with
        /// Force720p60 requested and no setting present the result is true, and with a setting that
        /// Services.TRUE accepts it is false. A null aspect gives false.
        /// </summary>
        private bool ShowHDTVSupport(SDeviceDFP2 s)
        {
            bool ret = false;
            try
            {
                if (s != null)
                {
                    // Reads the requested values, not the current ones.
                    TroubleShoot ts = s.TroubleShootControls.Control.Requested;
                    ret = ts.Force1080i30TroubleShootEnabled || ts.Force1080p60TroubleShootEnabled || ts.Force720p60TroubleShootEnabled || ts.Force720p50TroubleShootEnabled || ts.Force1080i25TroubleShootEnabled;

                    if (ret)
                    {
                        string  DeviceCRTLocation = string.Empty; 
                        // The setting is read only when a mode is enabled, and a null result keeps
                        // ret true.
                        DeviceCRTLocation = Services.ReadSettingFromSystem(new string[] { "Dashboard" }, "HideHDTVSupportForDFP");

                        if (DeviceCRTLocation != null)
                        {
                            ret = !Services.TRUE(DeviceCRTLocation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is reported, and ret is returned as it stood when the exception
                // occurred.
                Services.Exception(ex);
            }

            return ret;
        }


        /// <summary>
        /// Runs on every aspect value update. It stores the new aspect and, once the tree exists,
        /// refreshes the banner if either audio flag changed and updates the leaves when the
        /// connection state no longer matches the root's visibility.
        /// </summary>
        private void DB_DeviceDFP2_AspectValueUpdated(INamed sender, SCCAA newSCCAA)
        {
            SAspect aspect = newSCCAA as SAspect;
            bool updateUIFromAspect;
            string msg;

            try
            {
                if ((object)aspect != null)
                {
                    // Every later read of the aspect, including ShowHDTVSupport, uses this new
                    // value.
                    this.SAspect = aspect;

                    SDeviceDFP2 sDeviceDFP2 = this.SAspect as SDeviceDFP2;
                    if ((object)sDeviceDFP2 != null)
                    {
                        // Before BuildTreeForAdvancedView has run there are no leaves to update,
                        // so only the aspect is stored.
                        if ((object)dfpRoot != null)
                        {
                            bool updateMenu = false;
                            bool current_isBaseAudioSupported = sDeviceDFP2.DFPInfoText.Control.Current.IsBaseAudioSupported;
                            if (this.isBaseAudioSupported != current_isBaseAudioSupported)
                            {
                                this.isBaseAudioSupported = current_isBaseAudioSupported;
                                updateMenu = true;
                            }

                            bool current_isBaseAudioHDMI = sDeviceDFP2.DFPInfoText.Control.Current.IsBaseAudioHDMI;
                            if (this.isBaseAudioHDMI != current_isBaseAudioHDMI)
                            {
                                this.isBaseAudioHDMI = current_isBaseAudioHDMI;
                                updateMenu = true;
                            }

                            // One refresh is enough even when both audio flags changed.
                            if (updateMenu)
                            {
                                RefreshBannerRootMenuText();
                            }

                            updateUIFromAspect = DeviceProperty2State.Connected == sDeviceDFP2.DeviceInfo.DisplayState;

                            // Visibility is changed only on a transition. For example, when a
                            // visible panel disconnects, the root and colour leaves are hidden,
                            // and when it reconnects they are shown again.
                            if (updateUIFromAspect != dfpRoot.Visible)
                            {
                                dfpRoot.Visible = dfpColourLeaf.Visible = updateUIFromAspect;

                                if (dfpRoot.Visible && (object)dfpTroubleShootLeaf != null)
                                {
                                    // The HDTV support leaf is recomputed only when the pages
                                    // become visible.
                                    dfpTroubleShootLeaf.Visible = ShowHDTVSupport(sDeviceDFP2);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                msg = "aspect value update failed!";
                Services.Exception(ex, msg);
            }
        }

        #endregion Private

        #region Protected
        #endregion Protected

        #region Internal
        #endregion Internal

        #endregion Support Methods
    }

}
