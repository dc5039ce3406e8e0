/*
 * Adds a dashboard page set for each TV-type display on a graphics adapter and connects those
 * pages to forms shared by every instance. Check scans the adapter's available displays. For each
 * TV display whose per-index aspect data exists, it constructs a DB_DeviceTV2 and adds it to the
 * adapter's AspectList. Initialize_Client then registers localised texts, gives four
 * DB_DeviceTV2Control subclasses one shared args object and subscribes to value updates.
 * BuildTreeForAdvancedView adds four leaves backed by those controls, and the update handler shows
 * or hides them as the display connects or disconnects. Destroy_Client undoes the per-instance
 * work, while Cleanup and Cleanup_DB release the static keys, string holder and forms that all
 * instances share.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Dashboard
{
    #region db_DeviceTV2

    /// <summary>
    ///     This class provides an implementation of the DBAspect base class for the device TV 2 plugin
    /// </summary>
    public sealed class DB_DeviceTV2 : DBAspect
    {
        #region Constants

        /// <summary>
        /// Help keys, one per page, passed to aspectRoot.Add when each leaf is built in
        /// BuildTreeForAdvancedView.
        /// </summary>
        private const string FORMATS_HELP = "DeviceTV_Formats";
        private const string SCREENADJUSTMENT_HELP = "DeviceTV_Adjustments";
        private const string IMAGEQUALITY_HELP = "DeviceTV_Image_Quality";
        private const string COLOURCORRECTION_HELP = "DeviceTV_AvivoColor";
        private const string MAIN_FORM = "Main TV2Form";
        /// <summary>
        /// Names given to the four control objects that Initialize_Client creates.
        /// </summary>
        private const string FORMATS_CONTROL = "FormatsControl";
        private const string SCREENADJUSTMENT_CONTROL = "ScreenAdjustmentControl";
        private const string IMAGEQUALITY_CONTROL = "ImageQualityControl";
        private const string COLOURCORRECTION_CONTROL = "TV2ColorClarityControl";
        private const string ADV_NAME_ROOT_LEAF = "ADV: TV Properties (root.leaf)";
        /// <summary>
        /// Used as the last part of advTreeTextRootSubKey in the constructor.
        /// </summary>
        private const string ADV_NAME_ROOT_SUB = "ADV: TV Properties (root.sub)";
        /// <summary>
        /// Node identifiers passed as the first argument of aspectRoot.Add; the localised leaf
        /// texts from Initialize_Client are passed alongside them.
        /// </summary>
        private const string ADV_NAME_ROOT_SUB_IQUAL_LEAF = "ADV: TV Properties -> Image Quality (root.sub.leaf)";
        private const string ADV_NAME_ROOT_SUB_CC_LEAF = "ADV: TV Properties -> Color CLARITY(tm) (root.sub.leaf)";
        private const string ADV_NAME_ROOT_SUB_FMT_LEAF = "ADV: TV Properties -> Formats (root.sub.leaf)";
        private const string ADV_NAME_ROOT_SUB_SCRADJ_LEAF = "ADV: TV Properties -> Adjustments (root.sub.leaf)";

        #endregion

        #region Members

        /// <summary>
        /// Panel handed to Initialize_Client; set back to null in Destroy_Client.
        /// </summary>
        private Panel drawArea;
        /// <summary>
        /// Set by Check right after construction from the caste, then copied into the control args
        /// by Initialize_Client.
        /// </summary>
        private bool isOSTypeBelowXP;
        /// <summary>
        /// Display index from the constructor. It is appended to the aspect title to form the root
        /// leaf text, so title "TV" with index 2 gives "TV 2".
        /// </summary>
        private int sDisplayIndex;
        private SGraphicsAdapter sGraphicsAdapter;

        /// <summary>
        /// The four leaves built in BuildTreeForAdvancedView. It is null before the tree is built
        /// and after Destroy_Client, and the update handler skips visibility work while it is null.
        /// </summary>
        private IDBTreeNodeLeaf[] tvroot;

        /// <summary>
        /// Stored once in the constructor so the same delegate instance can be both added to and
        /// removed from ValueUpdated; the flag below keeps repeated Initialize_Client calls from
        /// subscribing twice.
        /// </summary>
        private readonly NotifyCCAA tvNotifyAspectValueUpdated;
        private bool hasRegisteredAspectValueUpdated;

        /// <summary>
        /// Static, so one holder serves every TV instance; reach it through the stringHolder
        /// property, not directly.
        /// </summary>
        private static StringHolder _stringHolder;

        /// <summary>
        /// Created lazily in Initialize_Client and kept across later client initialisations of the
        /// same instance.
        /// </summary>
        private DB_DeviceTV2Control formatsControl;
        private DB_DeviceTV2Control screenAdjustmentControl;
        private DB_DeviceTV2Control imageQualityControl;
        private DB_DeviceTV2Control colourCorrectionControl;

        /// <summary>
        /// Localised texts filled in Initialize_Client from stringHolder and used as leaf labels
        /// when the tree is built.
        /// </summary>
        private string advBannerText;
        private string advTreeTextRootLeaf;
        private string advTreeTextRootSub;
        private string advTreeTextRootSubImageQualityLeaf;
        private string advTreeTextRootSubColourCorrectionLeaf;
        private string advTreeTextRootSubFormatsLeaf;
        private string advTreeTextRootSubScreenAdjustmentLeaf;

        /// <summary>
        /// Static keys built by the first constructor call that finds them null; every later
        /// instance reuses them until Cleanup nulls them.
        /// </summary>
        private static ILocalisationKey advTreeTextRootSubKey;
        private static ILocalisationKey advTreeTextRootSubImageQualityLeafKey;
        private static ILocalisationKey advTreeTextRootSubColourCorrectionLeafKey;
        private static ILocalisationKey advTreeTextRootSubFormatsLeafKey;
        private static ILocalisationKey advTreeTextRootSubScreenAdjustmentLeafKey;
        private static ILocalisationKey aspectNameKey;

        #endregion

        #region Properties

        /// <summary>
        /// The getter creates the shared holder on first read, so callers never see null. Setting
        /// null disposes the current holder, and the next read then builds a fresh one.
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
                if (value == null && _stringHolder != null)
                {
                    _stringHolder.Dispose();
                }
                _stringHolder = value;
            }
        }

        #endregion

        #region Inherited Methods

        /// <summary>
        /// Does nothing; per-client teardown is in Destroy_Client and static teardown is in
        /// Cleanup_DB.
        /// </summary>
        public override void Destroy()
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        ///     Checks the adapter for available TV displays and adds a dashboard aspect for each of them.
        /// </summary>
        /// <param name="adapter">Identifies adapter</param>
        public static void Check(HAdapter adapter)
        {
            // Any exception during the scan is reported through Services.Exception and swallowed,
            // so aspects added before the failure stay in AspectList.
            try
            {
                // The as-cast yields null for adapters that are not graphics adapters, and the
                // check below then skips them.
                IGraphicsAdapter gAdapter = adapter.SAdapter.IAdapter as IGraphicsAdapter;
                DB_DeviceTV2 db_DeviceTV2;

                //check if the adapter available for the caste
                if (null != gAdapter && gAdapter.Available("DeviceTV2", ShellType.Client))
                {
                    //Check if adapter has the caste
                    var sCaste = adapter.Caste.SCaste;
                    ICaste iCaste = sCaste.ICaste;
                    // When the caste has no ICaste, an error is logged and no aspect is added for
                    // this adapter.
                    if (iCaste != null)
                    {
                        // Only used after construction, to read the OS flag for each new aspect.
                        var igCaste = iCaste as IGraphicsCaste;

                        var sGraphicsAdapter = adapter.SAdapter as SGraphicsAdapter;

                        if (sGraphicsAdapter != null)
                        {
                            int index;
                            // Starts at -1 and is overwritten with the DisplayIndex of each TV
                            // display the loop finds.
                            index = -1;

                            ReadOnlyCollection<DisplayInfo> displayInfoList;
                            displayInfoList = sGraphicsAdapter.DisplaysManagerInfo.GetAvailableDisplays();

                            // Each display whose type equals SDeviceTV2.DeviceType gets its own
                            // aspect named "DeviceTV2." plus its DisplayIndex; index 3 gives
                            // "DeviceTV2.3". The same string looks up the SAspect and names the
                            // new DB object, which keeps the two paired.
                            for (int i = 0; i < displayInfoList.Count; i++)
                            {
                                DisplayInfo displayDetails = displayInfoList[i];
                                if (SDeviceTV2.DeviceType == displayDetails.DisplayType)
                                {
                                    index = displayDetails.DisplayIndex;
                                    SAspect sAspect = adapter.SAdapter.IAdapter.GetSAspect("DeviceTV2." + index);
                                    // A missing SAspect is skipped without logging, while one of
                                    // the wrong type is logged below.
                                    if (null != sAspect)
                                    {
                                        var deviceTVData = sAspect as SDeviceTV2;
                                        if (null != deviceTVData)
                                        {
                                            db_DeviceTV2 = new DB_DeviceTV2("DeviceTV2." + index, adapter, deviceTVData, index);
                                            // The OS flag is set after the object joins AspectList
                                            // and must be in place before Initialize_Client copies
                                            // it into the control args.
                                            adapter.AspectList.Add(db_DeviceTV2);
                                            db_DeviceTV2.isOSTypeBelowXP = igCaste.IsOSTypeBelowXP();
                                        }
                                        else
                                        {
                                            Services.LogError("SAspect for DeviceTV2 is not of type SDeviceTV2!");
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        Services.LogError("There is no SCaste.ICaste!");
                    }
                }
            }
            catch (Exception e)
            {
                Services.Exception(e);
            }
        }

        /// <summary>
        /// Nulls the static localisation keys listed here so the next constructed instance rebuilds
        /// them from its own names.
        /// </summary>
        public static void Cleanup()
        {
            advTreeTextRootSubKey = null;
            advTreeTextRootSubImageQualityLeafKey = null;
            advTreeTextRootSubFormatsLeafKey = null;
            advTreeTextRootSubScreenAdjustmentLeafKey = null;
            aspectNameKey = null;
        }

        #endregion

        #region Constructor

        /// <summary>
        ///     Constructor of the DB for device TV2
        /// </summary>
        /// <param name="name">Identifies name</param>
        /// <param name="adapter">Identifies adapter</param>
        /// <param name="sDeviceTV">Identifies device TV data</param>
        /// <param name="displayIndex">Identifies display index</param>
        public DB_DeviceTV2(string name, HAdapter adapter, SDeviceTV2 sDeviceTV, int displayIndex)
            : base(name, adapter, SGraphicsCaste.CasteName)
        {
            // All three references are required; any null is logged and ends construction with an
            // exception.
            if (null == name || null == adapter || null == sDeviceTV)
            {
                Services.LogError("Null Parameters: ");

                //we are throwing here because it is a critical error that has to happen in order to proceed.
                throw new ArgumentNullException("Null Parameters: ");
            }
            // Creates the handler delegate once; Initialize_Client and Destroy_Client both use
            // this field so that removal matches the earlier addition.
            tvNotifyAspectValueUpdated = DB_DeviceTV2_AspectValueUpdated;
            hasRegisteredAspectValueUpdated = false;

            //for cleanup
            tvroot = null;

            // Each localisation key below is built from this caste name and the aspect name,
            // followed by a part specific to the key.
            string caste = SGraphicsCaste.CasteName;
            string aspect = name;
            // Stores the aspect data so Initialize_Client and Destroy_Client can reach its IAspect
            // for preview mode registration.
            SAspect = sDeviceTV;
            sGraphicsAdapter = adapter.SAdapter as SGraphicsAdapter;

            // Because each key is built only when it is null, the first instance's names fill all
            // keys. If "DeviceTV2.0" is constructed first, "DeviceTV2.1" reuses keys that contain
            // "DeviceTV2.0".
            if (advTreeTextRootSubImageQualityLeafKey == null)
            {
                advTreeTextRootSubImageQualityLeafKey = Services.NewILocalisationKey(new[]
                                                                                         {
                                                                                             caste,
                                                                                             aspect,
                                                                                             sDeviceTV.ImageQuality.
                                                                                                 CoreName
                                                                                         });
            }
            if (advTreeTextRootSubFormatsLeafKey == null)
            {
                advTreeTextRootSubFormatsLeafKey = Services.NewILocalisationKey(new[]
                                                                                    {
                                                                                        caste,
                                                                                        aspect,
                                                                                        sDeviceTV.Format.
                                                                                            CoreName
                                                                                    });
            }
            if (advTreeTextRootSubScreenAdjustmentLeafKey == null)
            {
                advTreeTextRootSubScreenAdjustmentLeafKey = Services.NewILocalisationKey(new[]
                                                                                             {
                                                                                                 caste,
                                                                                                 aspect,
                                                                                                 sDeviceTV.
                                                                                                     ScreenAdjustment.
                                                                                                     CoreName
                                                                                             });
            }
            if (advTreeTextRootSubKey == null)
            {
                advTreeTextRootSubKey = Services.NewILocalisationKey(new[] {caste, aspect, DB_DeviceTV2.ADV_NAME_ROOT_SUB});
            }
            if (aspectNameKey == null)
            {
                // Built from caste and aspect only; Initialize_Client maps it to the root leaf
                // text such as "TV 1".
                aspectNameKey = Services.NewILocalisationKey(new[] {caste, aspect});
            }
            if (advTreeTextRootSubColourCorrectionLeafKey == null)
            {
                advTreeTextRootSubColourCorrectionLeafKey = Services.NewILocalisationKey(new[]
                                                                                             {
                                                                                                 caste,
                                                                                                 aspect,
                                                                                                 sDeviceTV.ColourCorrection
                                                                                                     .CoreName
                                                                                             });
            }
            // Kept for Initialize_Client, which appends it to the aspect title.
            sDisplayIndex = displayIndex;
        }

        #endregion

        #region Client

        /// <summary>
        ///     This function initializes the displays client on the dashboard
        /// </summary>
        /// <param name="plugInPanel">Identifies plug in panel</param>
        public override void Initialize_Client(Panel plugInPanel)
        {
            // Exceptions raised inside, including the ArgumentNullException below, end in the
            // catch at the bottom and are reported through Services.Exception rather than passed
            // to the caller.
            try
            {
                if (null == plugInPanel)
                {
                    Services.LogError("Null Parameters: ");

                    //we are throwing here because it is a critical error that has to happen in order to proceed.
                    throw new ArgumentNullException("Null Parameters: ");
                }
                IDBForm dbForm;
                dbForm = DBUI.IDBForm;
                drawArea = plugInPanel;

                #region Localisation

                // The root leaf text joins title, a space and the display index, and the sub text
                // prefixes "Sub.". With title "TV" and index 1 these give "TV 1" and "Sub.TV 1".
                advBannerText = stringHolder.AspectTitle;
                advTreeTextRootLeaf = string.Concat(stringHolder.AspectTitle, " ", sDisplayIndex);
                advTreeTextRootSub = string.Concat("Sub.", advTreeTextRootLeaf);
                advTreeTextRootSubImageQualityLeaf = stringHolder.lblImageQuality.Text;
                advTreeTextRootSubFormatsLeaf = stringHolder.lblFormat.Text;
                advTreeTextRootSubScreenAdjustmentLeaf = stringHolder.lblScreenAdjustment.Text;
                advTreeTextRootSubColourCorrectionLeaf = stringHolder.lblColorClarity.Text;
                // Registers each text under its static key on the dashboard form; the constructor
                // guarantees the keys exist.
                dbForm.AddLocalisation(advTreeTextRootSubKey, advTreeTextRootSub);
                dbForm.AddLocalisation(advTreeTextRootSubImageQualityLeafKey, advTreeTextRootSubImageQualityLeaf);
                dbForm.AddLocalisation(advTreeTextRootSubFormatsLeafKey, advTreeTextRootSubFormatsLeaf);
                dbForm.AddLocalisation(advTreeTextRootSubScreenAdjustmentLeafKey, advTreeTextRootSubScreenAdjustmentLeaf);
                dbForm.AddLocalisation(advTreeTextRootSubColourCorrectionLeafKey, advTreeTextRootSubColourCorrectionLeaf);
                dbForm.AddLocalisation(aspectNameKey, advTreeTextRootLeaf);

                #endregion

                // One args object is shared by all four controls, and each control keeps a
                // reference to it.
                var args = new DB_DeviceTV2ControlArgs {stringHolder = stringHolder, iDBAspect = this, drawArea = plugInPanel, isOSTypeBelowXP = isOSTypeBelowXP};

                // The controls are built only on the first call; later calls reuse them but hand
                // each one a fresh args object.
                if (imageQualityControl == null)
                {
                    imageQualityControl = new DB_DeviceTV2ImageQualityControl(IMAGEQUALITY_CONTROL);
                }
                if (formatsControl == null)
                {
                    formatsControl = new DB_DeviceTV2FormatsControl(FORMATS_CONTROL);
                }
                if (screenAdjustmentControl == null)
                {
                    screenAdjustmentControl = new DB_DeviceTV2ScreenAdjustmentControl(SCREENADJUSTMENT_CONTROL);
                }
                if (colourCorrectionControl == null)
                {
                    colourCorrectionControl = new DB_DeviceTV2ColourCorrectionControl(COLOURCORRECTION_CONTROL);
                }
                // Each control checks that the args object and its references are set before
                // storing the object.
                imageQualityControl.Initialize_Client(args);
                formatsControl.Initialize_Client(args);
                screenAdjustmentControl.Initialize_Client(args);
                colourCorrectionControl.Initialize_Client(args);

                // The flag makes this subscription happen at most once until Destroy_Client
                // removes it.
                if (!hasRegisteredAspectValueUpdated)
                {
                    ValueUpdated += tvNotifyAspectValueUpdated;
                    hasRegisteredAspectValueUpdated = true;
                }

                // Registers this object for preview mode on the aspect's graphics interface;
                // Destroy_Client later unregisters it.
                var gAspect = SAspect.IAspect as IGraphicsAspect;
                gAspect.RegisterPreviewMode(this);
            }
            catch (Exception e)
            {
                Services.Exception(e);
            }
        }


        /// <summary>
        ///     Builds the tree view for advanced view
        /// </summary>
        /// <param name="aspectRoot">Identifies aspect root</param>
        public override void BuildTreeForAdvancedView(IDBTreeNodeRoot aspectRoot)
        {
            try
            {
                // Used after all leaves are added, to decide their visibility from the display
                // state.
                var deviceTv2 = SAspect as SDeviceTV2;

                // The leaves are added on the root, whose leaves are the pages a control shows, in
                // this order: image quality, colour, screen adjustment,
                // formats. Each one gets its own control and help key.
                IDBTreeNodeLeaf el1 = aspectRoot.Add(ADV_NAME_ROOT_SUB_IQUAL_LEAF,
                                                 false,
                                                 HideFromUI.No,
                                                 advTreeTextRootSubImageQualityLeaf,
                                                 null,
                                                 advTreeTextRootSubImageQualityLeaf,
                                                 true,
                                                 imageQualityControl,
                                                 stringHolder.AspectTitle,
                                                 stringHolder.BannerImage,
                                                 null,
                                                 IMAGEQUALITY_HELP,
                                                 false);

                // Each leaf is made visible as it is added; the loop at the end then sets its
                // final visibility from the connection state.
                el1.Visible = true;
                IDBTreeNodeLeaf el2 = aspectRoot.Add(ADV_NAME_ROOT_SUB_CC_LEAF,
                                                 false,
                                                 HideFromUI.No,
                                                 advTreeTextRootSubColourCorrectionLeaf,
                                                 null,
                                                 advTreeTextRootSubColourCorrectionLeaf,
                                                 true,
                                                 colourCorrectionControl,
                                                 advBannerText,
                                                 stringHolder.BannerImage,
                                                 null,
                                                 COLOURCORRECTION_HELP,
                                                 false);

                el2.Visible = true;
                IDBTreeNodeLeaf el3 = aspectRoot.Add(ADV_NAME_ROOT_SUB_SCRADJ_LEAF,
                                                 false,
                                                 HideFromUI.No,
                                                 advTreeTextRootSubScreenAdjustmentLeaf,
                                                 null,
                                                 advTreeTextRootSubScreenAdjustmentLeaf,
                                                 true,
                                                 screenAdjustmentControl,
                                                 stringHolder.AspectTitle,
                                                 stringHolder.BannerImage,
                                                 null,
                                                 SCREENADJUSTMENT_HELP,
                                                 false);

                el3.Visible = true;
                IDBTreeNodeLeaf el4 = aspectRoot.Add(ADV_NAME_ROOT_SUB_FMT_LEAF,
                                                 false,
                                                 HideFromUI.No,
                                                 advTreeTextRootSubFormatsLeaf,
                                                 null,
                                                 advTreeTextRootSubFormatsLeaf,
                                                 true,
                                                 formatsControl,
                                                 stringHolder.AspectTitle,
                                                 stringHolder.BannerImage,
                                                 null,
                                                 FORMATS_HELP,
                                                 false);

                el4.Visible = true;
                // Keeps the leaves so the value-update handler can toggle their visibility later.
                tvroot = new[] { el1, el2, el3, el4 };
                foreach (IDBTreeNodeLeaf leaf in tvroot)
                {
                    // Leaves are visible only while the display state is Connected, and hidden for
                    // any other state.
                    leaf.Visible = DeviceProperty2State.Connected == deviceTv2.DeviceInfo.DisplayState;
                }
            }
            catch (Exception e)
            {
                const string trace = "Building Tree failed!!";

                // On failure the whole aspect root is hidden and the error logged, then a wrapped
                // exception is rethrown to the caller.
                aspectRoot.Visible = false;

                Services.Exception(e, trace);

                //We are throwing because we can not leave this method without the Dashboard knowing.
                //The exception is caught at the top level of the Dashboard
                throw new ApplicationException(trace, e);
            }
        }

        /// <summary>
        ///     Function for destroying the client
        /// </summary>
        public override void Destroy_Client()
        {
            try
            {
                // Unregisters the preview mode that Initialize_Client registered.
                var gAspect = SAspect.IAspect as IGraphicsAspect;
                gAspect.UnregisterPreviewMode(this);

                #region Plug in controls

                // Each control's Destroy_Client clears fields on the shared args object; the
                // control objects themselves stay so the next Initialize_Client can reuse them.
                if (null != imageQualityControl)
                {
                    imageQualityControl.Destroy_Client();
                }
                if (null != formatsControl)
                {
                    formatsControl.Destroy_Client();
                }
                if (null != screenAdjustmentControl)
                {
                    screenAdjustmentControl.Destroy_Client();
                }
                if (null != colourCorrectionControl)
                {
                    colourCorrectionControl.Destroy_Client();
                }
                #endregion

                //Nulls the references to the objects that have been created
                tvroot = null;

                // Releases the panel reference; Initialize_Client sets it again.
                drawArea = null;

                advBannerText = null;
                advTreeTextRootLeaf = null;
                advTreeTextRootSub = null;
                advTreeTextRootSubFormatsLeaf = null;
                advTreeTextRootSubScreenAdjustmentLeaf = null;
                advTreeTextRootSubImageQualityLeaf = null;

                // Removes the same delegate instance that was added, and resets the flag so a
                // later Initialize_Client subscribes again.
                if (hasRegisteredAspectValueUpdated)
                {
                    ValueUpdated -= tvNotifyAspectValueUpdated;
                    hasRegisteredAspectValueUpdated = false;
                }
            }
            catch (Exception e)
            {
                Services.Exception(e);
            }
        }

        #endregion

        #region Cleanup

        /// <summary>
        /// Static teardown for state shared by every TV instance. Setting stringHolder to null
        /// disposes the holder through the property setter, and then each control class disposes
        /// its static form. It belongs after the instances' Destroy_Client calls, since those forms
        /// and the holder are shared.
        /// </summary>
        public static void Cleanup_DB()
        {
            try
            {
                stringHolder = null;
                DB_DeviceTV2ImageQualityControl.Cleanup_DB();
                DB_DeviceTV2FormatsControl.Cleanup_DB();
                DB_DeviceTV2ScreenAdjustmentControl.Cleanup_DB();
                DB_DeviceTV2ColourCorrectionControl.Cleanup_DB();
            }
            catch (Exception e)
            {
                Services.Exception(e);
            }
        }

        #endregion

        #region notify

        /// <summary>
        /// When an update carries an SAspect it replaces the current aspect data. If the tree has
        /// been built, all leaves are then set visible only while the display is Connected.
        /// </summary>
        private void DB_DeviceTV2_AspectValueUpdated(INamed sender, SCCAA newSCCAA)
        {
            // Updates that are not SAspect objects leave the stored aspect and the leaves
            // unchanged.
            var newSAspect = newSCCAA as SAspect;
            try
            {
                if (null != newSAspect)
                {
                    SAspect = newSAspect;
                    var deviceTv2 = SAspect as SDeviceTV2;

                    #region TV Monitor

                    if (null != tvroot)
                    {
                        bool visible = DeviceProperty2State.Connected == deviceTv2.DeviceInfo.DisplayState;
                        foreach (IDBTreeNodeLeaf leaf in tvroot)
                        {
                            // Writes Visible only when it differs, so leaves that already match
                            // are left untouched.
                            if (visible != leaf.Visible)
                            {
                                leaf.Visible = visible;
                            }
                        }
                    }
                    #endregion
                }
            }
            catch (Exception e)
            {
                // Errors are logged and not rethrown, unlike tree building, so a failed update
                // does not propagate to the notifier.
                const string trace = "aspect value update failed!";

                Services.Exception(e, trace);
            }
        }

        #endregion
    }

    #endregion

    /// <summary>
    /// Plain holder grouping TV aspect data, a graphics adapter and an adapter list; it has no
    /// behaviour of its own.
    /// </summary>
    public sealed class PopulateUIArgs
    {
        public SDeviceTV2 sDeviceTV2;
        public SGraphicsAdapter sGraphicsAdapter;
        public List<HAdapter> AdapterList;
    }

    #region db_DeviceTV2Control

    /// <summary>
    /// Base for the four TV page controls. It stores the args from Initialize_Client, and the
    /// subclasses use args.drawArea to host their static forms.
    /// </summary>
    internal abstract class DB_DeviceTV2Control : DBControls
    {
        /// <summary>
        /// Reference to the args object shared with the other controls of the same aspect, so
        /// changes through one control are seen by all of them.
        /// </summary>
        protected internal DB_DeviceTV2ControlArgs db_DeviceTV2ControlArgs;

        internal DB_DeviceTV2Control(string name)
            : base(name)
        {
        }

        /// <summary>
        /// Each required reference is checked in turn and reported by name through
        /// Services.ReportNullArgumentAndThrowException before the args object is stored.
        /// </summary>
        internal void Initialize_Client(DB_DeviceTV2ControlArgs _deviceTVControlArgs)
        {
            if (null == _deviceTVControlArgs)
            {
                Services.ReportNullArgumentAndThrowException("_deviceTVControlArgs");
            }
            if (null == _deviceTVControlArgs.stringHolder)
            {
                Services.ReportNullArgumentAndThrowException("_deviceTVControlArgs.stringHolder");
            }
            if (null == _deviceTVControlArgs.drawArea)
            {
                Services.ReportNullArgumentAndThrowException("_deviceTVControlArgs.drawArea");
            }
            if (null == _deviceTVControlArgs.iDBAspect)
            {
                Services.ReportNullArgumentAndThrowException("_deviceTVControlArgs.iDBAspect");
            }
            db_DeviceTV2ControlArgs = _deviceTVControlArgs;
        }

        /// <summary>
        /// Clears stringHolder and drawArea on the shared args object, then drops this control's
        /// reference. Because the object is shared, the first control destroyed clears those fields
        /// for the other three as well.
        /// </summary>
        internal void Destroy_Client()
        {
            db_DeviceTV2ControlArgs.stringHolder = null;
            db_DeviceTV2ControlArgs.drawArea = null;
            db_DeviceTV2ControlArgs = null;
        }

        /// <summary>
        /// Empty here; each subclass declares its own static Cleanup_DB for its form, and
        /// DB_DeviceTV2.Cleanup_DB calls those directly.
        /// </summary>
        internal static void Cleanup_DB()
        {
        }
    }

    #endregion

    #region db_DeviceTV2ControlArgs
    /// <summary>
    /// Bundle handed from DB_DeviceTV2 to its controls, holding the owning aspect, the host panel,
    /// the strings and the OS flag.
    /// </summary>
    internal sealed class DB_DeviceTV2ControlArgs
    {
        internal IDBAspect iDBAspect;
 
        internal Panel drawArea;
        internal StringHolder stringHolder;
        internal bool isOSTypeBelowXP;
 
        internal DB_DeviceTV2ControlArgs()
        {
            stringHolder = null;
            drawArea = null;
            iDBAspect = null;
        }
        /// <summary>
        /// Returns true when any of the three references is null; the OS flag is not considered.
        /// </summary>
        internal bool AreFieldsNull()
        {
            return ((iDBAspect == null) || (drawArea == null) || (null == stringHolder));
        }
    };
    #endregion DB_DeviceTV2ControlArgs

    /// <summary>
    /// Colour page control. Its form is static, built on first Show without args and added to the
    /// panel of the instance that showed it first.
    /// </summary>
    internal sealed class DB_DeviceTV2ColourCorrectionControl : DB_DeviceTV2Control
    {
        #region member fields

        /// <summary>
        /// Shared by every instance of this control until Cleanup_DB disposes it.
        /// </summary>
        private static DeviceProperty2ColourCorrectionForm mainForm;

        #endregion

        #region constructor

        internal DB_DeviceTV2ColourCorrectionControl(string name)
            : base(name)
        {
        }

        #endregion constructor

        #region public methods

        /// <summary>
        ///     Shows the UI associated with the node.
        /// </summary>
        /// <param name="nodeToShow">The node to show.</param>
        public override void Show(IDBTreeNodeLeaf nodeToShow)
        {
            // The form is built and added to a panel only once; later Show calls reuse it wherever
            // it was first added.
            if (null == mainForm)
            {
                mainForm = new DeviceProperty2ColourCorrectionForm();
                db_DeviceTV2ControlArgs.drawArea.Controls.Add(mainForm);
            }
            mainForm.Show(nodeToShow);
        }

        /// <summary>
        ///     Hides the UI associated with the node.
        /// </summary>
        /// <param name="nodeToHide">The node to hide.</param>
        public override void Hide(IDBTreeNodeLeaf nodeToHide)
        {
            mainForm.Hide(nodeToHide);
        }

        /// <summary>
        ///     Restores the default settings of the UI.
        /// </summary>
        /// <param name="n">The node to set.</param>
        public override void SetDefaults(IDBTreeNodeLeaf n)
        {
            // Does nothing until the form has been built by a Show call.
            if (null != mainForm)
            {
                mainForm.SetDefaults();
            }
        }

        /// <summary>
        /// Disposes the shared form and nulls the field so the next Show builds a new one.
        /// </summary>
        internal static void Cleanup_DB()
        {
            if (null != mainForm)
            {
                mainForm.Dispose();
                mainForm = null;
            }
        }

        #endregion public methods
    }

    internal sealed class DB_DeviceTV2FormatsControl : DB_DeviceTV2Control
    {
        #region member fields

        /// <summary>
        /// The form is static and shared by all TV instances. It is built again whenever it is
        /// shown with args other than the ones it was built from.
        /// </summary>
        private static FormatSelectionForm formatSelectionForm;
        /// <summary>
        /// Compared by reference, because the class defines no equality operator. Each
        /// Initialize_Client call makes a new args object, so showing a different TV aspect or a
        /// re-initialised one rebuilds the form.
        /// </summary>
        private static DB_DeviceTV2ControlArgs formatSelectionFormArgs;

        #endregion

        #region constructor

        public DB_DeviceTV2FormatsControl(string name)
            : base(name)
        {
        }
        #endregion constructor

        #region public methods

        /// <summary>
        ///     Shows the UI associated with the node.
        /// </summary>
        /// <param name="nodeToShow">The node to show.</param>
        public override void Show(IDBTreeNodeLeaf nodeToShow)
        {
            if (null == formatSelectionForm || formatSelectionFormArgs != db_DeviceTV2ControlArgs)
            {
                if (null != formatSelectionForm)
                {
                    // The old form is disposed before its replacement is created and added to the
                    // current args' panel.
                    formatSelectionForm.Dispose();
                }
                formatSelectionForm = new FormatSelectionForm(db_DeviceTV2ControlArgs);
                formatSelectionFormArgs = db_DeviceTV2ControlArgs;
                db_DeviceTV2ControlArgs.drawArea.Controls.Add(formatSelectionForm);
            }
            formatSelectionForm.Show(nodeToShow);
        }

        /// <summary>
        ///     Hides the UI associated with the node.
        /// </summary>
        /// <param name="nodeToHide">The node to hide.</param>
        public override void Hide(IDBTreeNodeLeaf nodeToHide)
        {
            formatSelectionForm.Hide(nodeToHide);
        }

        /// <summary>
        ///     Restores the default settings of the UI.
        /// </summary>
        public override void SetDefaults(IDBTreeNodeLeaf n)
        {
            // Does nothing until the form has been built by a Show call.
            if (null != formatSelectionForm)
            {
                formatSelectionForm.SetToDefault();
            }
        }

        /// <summary>
        /// Disposes the shared form and nulls it. The args field stays set, but the null form alone
        /// forces a rebuild on the next Show.
        /// </summary>
        internal static void Cleanup_DB()
        {
            if (null != formatSelectionForm)
            {
                formatSelectionForm.Dispose();
                formatSelectionForm = null;
            }
        }

        #endregion public methods
    }

    /// <summary>
    /// Image quality page control. Its form is static, built once from the args of the first
    /// instance that shows it, and reused by later instances.
    /// </summary>
    internal sealed class DB_DeviceTV2ImageQualityControl : DB_DeviceTV2Control
    {
        #region member fields

        private static ImageQualityForm imageQualityForm;

        #endregion

        #region constructor

        public DB_DeviceTV2ImageQualityControl(string name)
            : base(name)
        {
        }
        #endregion constructor

        #region public methods

        /// <summary>
        ///     Shows the UI associated with the node.
        /// </summary>
        /// <param name="nodeToShow">The node to show.</param>
        public override void Show(IDBTreeNodeLeaf nodeToShow)
        {
            // Built only while null, so the form keeps the args it was created with until
            // Cleanup_DB disposes it.
            if (null == imageQualityForm)
            {
                imageQualityForm = new ImageQualityForm(db_DeviceTV2ControlArgs);
                db_DeviceTV2ControlArgs.drawArea.Controls.Add(imageQualityForm);
            }
            imageQualityForm.Show(nodeToShow);
        }

        /// <summary>
        ///     Hides the UI associated with the node.
        /// </summary>
        /// <param name="nodeToHide">The node to hide.</param>
        public override void Hide(IDBTreeNodeLeaf nodeToHide)
        {
            imageQualityForm.Hide(nodeToHide);
        }

        /// <summary>
        ///     Restores the default settings of the UI.
        /// </summary>
        public override void SetDefaults(IDBTreeNodeLeaf n)
        {
            // Does nothing until the form has been built by a Show call.
            if (null != imageQualityForm)
            {
                imageQualityForm.SetToDefault();
            }
        }

        /// <summary>
        /// Disposes the shared form and nulls the field so the next Show builds one from that
        /// control's args.
        /// </summary>
        internal static void Cleanup_DB()
        {
            if (null != imageQualityForm)
            {
                imageQualityForm.Dispose();
                imageQualityForm = null;
            }
        }

        #endregion public methods
    }

    /// <summary>
    /// Screen adjustment page control. Like the image quality control, its static form is built
    /// once from the first showing instance's args and reused by the others.
    /// </summary>
    internal sealed class DB_DeviceTV2ScreenAdjustmentControl : DB_DeviceTV2Control
    {
        #region member fields

        private static ScreenAdjustmentForm screenAdjustmentForm;

        #endregion

        #region constructor

        public DB_DeviceTV2ScreenAdjustmentControl(string name)
            : base(name)
        {
        }
        #endregion constructor

        #region public methods

        /// <summary>
        ///     Shows the UI associated with the node.
        /// </summary>
        /// <param name="nodeToShow">The node to show.</param>
        public override void Show(IDBTreeNodeLeaf nodeToShow)
        {
            // Built only while null, then added to the panel of the args it was created with.
            if (null == screenAdjustmentForm)
            {
                screenAdjustmentForm = new ScreenAdjustmentForm(db_DeviceTV2ControlArgs);
                db_DeviceTV2ControlArgs.drawArea.Controls.Add(screenAdjustmentForm);
            }
            screenAdjustmentForm.Show(nodeToShow);
        }

        /// <summary>
        ///     Hides the UI associated with the node.
        /// </summary>
        /// <param name="nodeToHide">The node to hide.</param>
        public override void Hide(IDBTreeNodeLeaf nodeToHide)
        {
            screenAdjustmentForm.Hide(nodeToHide);
        }

        /// <summary>
        ///     Restores the default settings of the UI.
        /// </summary>
        public override void SetDefaults(IDBTreeNodeLeaf n)
        {
            // Does nothing until the form has been built by a Show call.
            if (null != screenAdjustmentForm)
            {
                screenAdjustmentForm.SetToDefault();
            }
        }

        /// <summary>
        /// Disposes the shared form and nulls the field so the next Show builds a new one.
        /// </summary>
        internal static void Cleanup_DB()
        {
            if (null != screenAdjustmentForm)
            {
                screenAdjustmentForm.Dispose();
                screenAdjustmentForm = null;
            }
        }

        #endregion public methods
    }
}
