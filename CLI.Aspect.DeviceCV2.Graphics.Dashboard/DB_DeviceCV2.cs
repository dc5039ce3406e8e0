/*
 * Adds component-video display support to the Dashboard. Check scans an adapter's displays, and
 * for each display of the device type that has a "DeviceCV2.<index>" aspect, it builds a
 * DB_DeviceCV2 and adds it to the adapter's aspect list. Each instance then goes through
 * Initialize_Client, which fills its texts, creates its three child controls (formats,
 * adjustments, advanced timings), hooks its value-updated handler and registers preview mode. Next
 * comes BuildTreeForAdvancedView, which hangs the three leaves on the aspect root. Destroy_Client
 * undoes Initialize_Client per instance, while the static Cleanup and Cleanup_DB release the
 * localisation keys, StringHolder and control forms that all instances share.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Dashboard
{
    /// <summary>
    /// This class is instantiated by the Dashboard; it is the "Main" class of the plugin.
    /// </summary>
    public sealed class DB_DeviceCV2 : DBAspect
    {
        #region LocalCnsts
        /// <summary>
        /// First segment of the registry path built in the constructor, followed by the caste name
        /// and "DeviceCV2.&lt;display index&gt;".
        /// </summary>
        private const string RegistryPrefixes_Dashboard = "Dashboard";
        //help files
        private const string FORMATS_HELP = "DeviceCV_Formats";
        /// <summary>
        /// These, together with FORMATS_HELP, are passed as the help identifier of the matching
        /// leaf in BuildTreeForAdvancedView.
        /// </summary>
        private const string ADJUSTEMENTS_HELP = "DeviceCV_AvivoColor";
        private const string ADVANCED_HELP = "DeviceCV_Advanced";

        // BG controls
        private const string MAIN_FORM = "Main ComponentVideoForm";
        /// <summary>
        /// Names given to the three child controls when Initialize_Client creates them.
        /// </summary>
        private const string FORMATS_CONTROL = "FormatsControl";
        private const string ADJUSTEMENTS_CONTROL = "CVColourClarityControl";
        private const string ADVANCED_CONTROL = "AdvancedControl";

        //Names of the advanced view tree nodes.
        private const string ADV_NAME_ROOT_LEAF = "ADV: Component Video (root.leaf)";
        private const string ADV_NAME_ROOT_SUB = "ADV: Component Video (root.sub)";
        /// <summary>
        /// Node names passed as the first argument of cvroot.Add, one per leaf.
        /// </summary>
        private const string ADV_NAME_ROOT_SUB_FMT_LEAF = "ADV: Component Video -> Formats (root.sub.leaf)";
        private const string ADV_NAME_ROOT_SUB_ADJ_LEAF = "ADV: Component Video -> Color CLARITY(tm) (root.sub.leaf)";
        private const string ADV_NAME_ROOT_SUB_ADV_LEAF = "ADV: Component Video -> Advanced (root.sub.leaf)";
        #endregion
        #region Local Statics
        /// <summary>
        /// Backing field shared by every instance and, through the control args, by every child
        /// control.
        /// </summary>
        static StringHolder _stringHolder;
        /// <summary>
        /// The getter creates the holder on first use, so all callers get the same object. The
        /// setter disposes the current holder only when it is given null, so after Cleanup_DB the
        /// next get builds a fresh one.
        /// </summary>
        private static StringHolder stringHolder
        {
            //getter replaces use of StringHolder default construtor. 
            get
            {
                if (_stringHolder == null)
                {
                    _stringHolder = new StringHolder();
                }
                if (_stringHolder == null)
                {
                    Services.ReportNullObjectAndThrowException("_stringHolder");
                }
                return _stringHolder;
            }
            set
            {
                // Assigning a different non-null holder replaces the old one without disposing it;
                // only a null assignment disposes.
                if (value == null && _stringHolder != null) // then we are cleaning up
                {
                    _stringHolder.Dispose();
                }
                _stringHolder = value;
            }
        }
        #endregion
        #region Public Statics
        /// <summary>
        /// Example: if displays 0 and 2 are reported, only display 2 has type
        /// SDeviceCV2.DeviceType, and the adapter holds an aspect "DeviceCV2.2" of type SDeviceCV2,
        /// then one DB_DeviceCV2 named "DeviceCV2.2" with display index 2 is added. Any exception
        /// is passed to Services.Exception and not rethrown, and aspects added before the failure
        /// stay in the list.
        /// </summary>
        public static void Check(HAdapter adapter)
        {
            try
            {
                IGraphicsAdapter iAdapter = adapter.SAdapter.IAdapter as IGraphicsAdapter;

                // Adapters whose graphics interface does not report "DeviceCV2" as available are
                // skipped entirely.
                if (iAdapter != null && (iAdapter.Available("DeviceCV2")))
                {
                    SGraphicsAdapter sAdapter = adapter.SAdapter as SGraphicsAdapter;

                    if (sAdapter != null) // then sAdapter is initialized and populated with data. 
                    {
                        int displayIndex = -1;

                        ReadOnlyCollection<VELVIVEX.CLI.Caste.Graphics.Shared.DisplayInfo> infoList = sAdapter.DisplaysManagerInfo.GetAvailableDisplays();
                        for (int i = 0; i < infoList.Count; i++)
                        {
                            VELVIVEX.CLI.Caste.Graphics.Shared.DisplayInfo displayInfo = infoList[i];
                            if (SDeviceCV2.DeviceType == displayInfo.DisplayType)
                            {
                                displayIndex = displayInfo.DisplayIndex;

                                // Displays of the right type that have no aspect under this name
                                // are skipped.
                                if (adapter.SAdapter.IAdapter.GetSAspect("DeviceCV2." + displayIndex) != null)
                                {
                                    // The cast yields null when the aspect is some other type,
                                    // which the next check filters out.
                                    SDeviceCV2 cvAspect = adapter.SAdapter.IAdapter.GetSAspect("DeviceCV2." + displayIndex) as SDeviceCV2;

                                    if (cvAspect != null)
                                    {
                                        DB_DeviceCV2 dBAspect = new DB_DeviceCV2("DeviceCV2." + displayIndex, adapter, cvAspect, displayIndex);

                                        if (dBAspect != null) //Check to see we were able to create the db aspect
                                        {
                                            // Adds a pCVAspect to the list of pCVAspects contained in the adapter
                                            adapter.AspectList.Add(dBAspect);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ddd)
            {
                Services.Exception(ddd);
            }
        }

        /// <summary>
        /// Per-instance teardown is done in Destroy_Client, not here.
        /// </summary>
        public override void Destroy()
        {
        }
        #endregion
        #region Localstatics continued
        /// <summary>
        /// Static keys shared by all instances. The constructor creates each one only while it is
        /// null, so the keys carry the caste and name of whichever instance is constructed first
        /// after startup or after Cleanup.
        /// </summary>
        private static ILocalisationKey advTreeTextRootSubKey;
        private static ILocalisationKey advTreeTextRootSubFormatsLeafKey;
        private static ILocalisationKey advTreeTextRootSubAdjustmentsLeafKey;
        private static ILocalisationKey advTreeTextRootSubAdvancedLeafKey;
        private static ILocalisationKey aspectNameKey;

        /// <summary>
        /// Clearing the keys makes the next constructor rebuild them. The StringHolder and the
        /// control forms are released separately by Cleanup_DB.
        /// </summary>
        public static void Cleanup()
        {
            //worst case if these are out there, another sub will create them.
            advTreeTextRootSubKey = null;
            advTreeTextRootSubFormatsLeafKey = null;
            advTreeTextRootSubAdjustmentsLeafKey = null;
            advTreeTextRootSubAdvancedLeafKey = null;
            aspectNameKey = null;

        }
        #endregion
        #region Local Vars
        /// <summary>
        /// The handler is created once in the constructor and paired with
        /// hasRegisteredAspectValueUpdated, so Initialize_Client subscribes it at most once and
        /// Destroy_Client unsubscribes it only if it was subscribed.
        /// </summary>
        private readonly NotifyCCAA cvNotifyAspectValueUpdated;
        /// <summary>
        /// Display index used in the root leaf text and in the registry path.
        /// </summary>
        private int sDisplayIndex;
        private SCaste sCaste = null;
        private SGraphicsAdapter sGraphicsAdapter = null;
        private SGraphicsCaste sGraphicsCaste = null;
        /// <summary>
        /// Single-element array handed to every child control through DB_DeviceCV2ControlArgs.
        /// </summary>
        private string[] registryPrefixes;

        /// <summary>
        /// Stays null until BuildTreeForAdvancedView runs; the value-updated handler skips
        /// visibility changes while it is null.
        /// </summary>
        private IDBTreeNodeRoot cvroot;
        /// <summary>
        /// Kept so the value-updated handler can reset this leaf's visibility later.
        /// </summary>
        private IDBTreeNodeLeaf advLeaf;
        private bool hasRegisteredAspectValueUpdated;

        private Panel drawArea;

        //bg-controls
        private DB_DeviceCV2Control formatsControl;
        private DB_DeviceCV2Control adjustementsControl;
        private DB_DeviceCV2Control advancedTimingsControl;

        /// <summary>
        /// Filled from stringHolder in Initialize_Client; most are cleared again in Destroy_Client.
        /// </summary>
        string advBannerText;
        string advTreeTextRootLeaf;
        string advTreeTextRootSub;
        string advTreeTextRootSubFormatsLeaf;
        string advTreeTextRootSubAdjustmentsLeaf;
        string advTreeTextRootSubAdvancedLeaf;
        #endregion
        #region Constructor/Overrides
        private Bitmap myBitmap = new System.Drawing.Bitmap(10, 10);
        /// <summary>
        /// Only stores state and builds keys and paths; the child controls and localised texts are
        /// created later in Initialize_Client. A null name, adapter or aspect is logged and raises
        /// ArgumentNullException, while displayIndex is taken as given.
        /// </summary>
        public DB_DeviceCV2(string name, HAdapter adapter, SDeviceCV2 sDeviceCV2, int displayIndex) :
            base(name, adapter, SGraphicsCaste.CasteName)
        {
            if ((name == null) || (adapter == null) || (sDeviceCV2 == null))
            {
                Services.LogError("Null Parameters: ");
                throw new System.ArgumentNullException("Null Parameters: ");
            }
            string mCasteName = SGraphicsCaste.CasteName;
            string mName = name;
            SAspect = sDeviceCV2;
            sGraphicsAdapter = adapter.SAdapter as SGraphicsAdapter;
            this.cvNotifyAspectValueUpdated = DB_DeviceCV2_AspectValueUpdated;
            this.hasRegisteredAspectValueUpdated = false;

            this.cvroot = null;
            //
            //Only do these once, because they're static
            if (advTreeTextRootSubFormatsLeafKey == null) { advTreeTextRootSubFormatsLeafKey = Services.NewILocalisationKey(new string[] { mCasteName, mName, sDeviceCV2.FormatSettings.CoreName }); }
            if (advTreeTextRootSubAdjustmentsLeafKey == null) { advTreeTextRootSubAdjustmentsLeafKey = Services.NewILocalisationKey(new string[] { mCasteName, mName, sDeviceCV2.ColourCorrection.CoreName }); }
            if (advTreeTextRootSubAdvancedLeafKey == null) { advTreeTextRootSubAdvancedLeafKey = Services.NewILocalisationKey(new string[] { mCasteName, mName, sDeviceCV2.CustomFormats.CoreName }); }
            if (advTreeTextRootSubKey == null) { advTreeTextRootSubKey = Services.NewILocalisationKey(new string[] { mCasteName, mName, ADV_NAME_ROOT_SUB }); }
            if (aspectNameKey == null) { aspectNameKey = Services.NewILocalisationKey(new string[] { mCasteName, mName }); }

            this.sCaste = adapter.Caste.SCaste;
            this.sGraphicsCaste = this.sCaste as SGraphicsCaste;
            this.sDisplayIndex = displayIndex;

            this.registryPrefixes = new string[1];
            // For display index 3 this gives "Dashboard\" + caste name + "\DeviceCV2.3".
            this.registryPrefixes[0] = RegistryPrefixes_Dashboard + "\\" + SGraphicsCaste.CasteName + "\\DeviceCV2." + sDisplayIndex;
        }
        #endregion
        #region Public Overrides, always Initialize, BuildTree, Destroy
        //The BG-plugin's first entry point from the Dashboard using full path. This function is called after the plugin is loaded and before the BuildTree is called
        public override void Initialize_Client(Panel plugInPanel)
        {
            // Every exception, including the ArgumentNullException for a null panel, is caught and
            // reported through Services.Exception, so the Dashboard never receives it.
            try
            {
                if (plugInPanel == null)
                {
                    Services.LogError("Null Parameters: ");
                    throw new System.ArgumentNullException("Null Parameters: ");
                }

               
                //initialize a form to show....
                IDBForm iDBForm = DBUI.IDBForm;

                drawArea = plugInPanel;

                advBannerText = stringHolder.AspectTitle;
                // For display index 1 the root leaf text is the aspect title followed by " 1", and
                // the sub text is "Sub." in front of that.
                advTreeTextRootLeaf = stringHolder.AspectTitle + " " + sDisplayIndex;
                advTreeTextRootSub = "Sub." + advTreeTextRootLeaf;
                advTreeTextRootSubFormatsLeaf = stringHolder.FormatsItemText;
                advTreeTextRootSubAdjustmentsLeaf = stringHolder.AdjustmentsItemText;
                advTreeTextRootSubAdvancedLeaf = stringHolder.AdvancedTimingsItemText;

                // Registers each text under its static key; aspectNameKey maps to the root leaf
                // text.
                iDBForm.AddLocalisation(advTreeTextRootSubKey, advTreeTextRootSub);
                iDBForm.AddLocalisation(advTreeTextRootSubFormatsLeafKey, advTreeTextRootSubFormatsLeaf);
                iDBForm.AddLocalisation(advTreeTextRootSubAdjustmentsLeafKey, advTreeTextRootSubAdjustmentsLeaf);
                iDBForm.AddLocalisation(advTreeTextRootSubAdvancedLeafKey, advTreeTextRootSubAdvancedLeaf);
                iDBForm.AddLocalisation(aspectNameKey, advTreeTextRootLeaf);

                // One args object is shared by all three controls. Their Initialize_Client throws
                // if stringHolder, drawArea or iDBAspect is null, so these assignments must come
                // before those calls.
                DB_DeviceCV2ControlArgs deviceCVControlArgs = new DB_DeviceCV2ControlArgs(registryPrefixes);
                deviceCVControlArgs.stringHolder = stringHolder;
                deviceCVControlArgs.iDBAspect = this;
                deviceCVControlArgs.drawArea = plugInPanel;

                // Controls are created once per instance; a repeated Initialize_Client reuses them
                // and hands them a new args object.
                if (formatsControl == null)
                {
                    formatsControl = new DB_DeviceCV2FormatsControl(FORMATS_CONTROL);
                }

                if (adjustementsControl == null)
                {
                    adjustementsControl = new DB_DeviceCV2AdjustmentsControl(ADJUSTEMENTS_CONTROL);
                }

                if (advancedTimingsControl == null)
                {
                    advancedTimingsControl = new DB_DeviceCV2AdvancedTimingsControl(ADVANCED_CONTROL);
                }

                formatsControl.Initialize_Client(deviceCVControlArgs);
                adjustementsControl.Initialize_Client(deviceCVControlArgs);
                advancedTimingsControl.Initialize_Client(deviceCVControlArgs);

                //create and add our local aspect event handlers for updating the UI
                if (!this.hasRegisteredAspectValueUpdated)
                {
                    // The flag prevents a second subscription if Initialize_Client runs again
                    // before Destroy_Client.
                    this.ValueUpdated += this.cvNotifyAspectValueUpdated;
                    this.hasRegisteredAspectValueUpdated = true;
                }

                //Do preview mode support last
                IGraphicsAspect iAspect = this.SAspect.IAspect as IGraphicsAspect;
                // Preview mode is registered only after the controls and handler are ready;
                // Destroy_Client unregisters it first.
                iAspect.RegisterPreviewMode(this);
            }
            catch (System.Exception ex)
            {
                Services.Exception(ex);
            }
        }

        /// <summary>
        /// The leaves hang directly on the given root. The root is visible only while the display
        /// state is Connected, the formats and adjustments leaves are always visible, and the
        /// advanced leaf follows VisibleToPRIRETIA.
        /// </summary>
        public override void BuildTreeForAdvancedView(IDBTreeNodeRoot aspectRoot)
        {
            try
            {
                SDeviceCV2 sCVAspect = this.SAspect as SDeviceCV2;
                
                // The aspect's leaves stand on its own root (the tree has no sub-nodes).
                this.cvroot = aspectRoot;
                // Uses the SAspect current at build time, which the value-updated handler may have
                // replaced since the constructor ran.
                this.cvroot.Visible = DeviceProperty2State.Connected == sCVAspect.DeviceInfo.DisplayState;

                IDBTreeNodeLeaf formatLeaf = cvroot.Add(ADV_NAME_ROOT_SUB_FMT_LEAF, false, HideFromUI.No, advTreeTextRootSubFormatsLeaf, null, advTreeTextRootSubFormatsLeaf, false, formatsControl, stringHolder.AspectTitle, stringHolder.BannerImage, null, FORMATS_HELP, false);
                formatLeaf.Visible = true;

                // Differs from the other two Add calls only in its names, control and help id, and
                // in passing true as the seventh argument.
                IDBTreeNodeLeaf adjustmentsLeaf = cvroot.Add(ADV_NAME_ROOT_SUB_ADJ_LEAF, false, HideFromUI.No, advTreeTextRootSubAdjustmentsLeaf, null, advTreeTextRootSubAdjustmentsLeaf, true, adjustementsControl, stringHolder.AspectTitle, stringHolder.BannerImage, null, ADJUSTEMENTS_HELP, false);
                adjustmentsLeaf.Visible = true;

                // The leaf is stored in a field, unlike the other two, so its visibility can be
                // changed when the aspect updates.
                advLeaf = cvroot.Add(ADV_NAME_ROOT_SUB_ADV_LEAF, false, HideFromUI.No, advTreeTextRootSubAdvancedLeaf, null, advTreeTextRootSubAdvancedLeaf, false, advancedTimingsControl, stringHolder.AspectTitle, stringHolder.BannerImage, null, ADVANCED_HELP, false);
                if (advLeaf != null)
                {
                    // The advanced timings leaf is visible only when
                    // CustomFormats.VisibleToPRIRETIA is true.
                    advLeaf.Visible = (this.SAspect as SDeviceCV2).CustomFormats.VisibleToPRIRETIA;
                }

            }
            catch (System.Exception ex)
            {
                string localMessage = "Building Tree failed!!";
                // Hiding the root keeps a partly built branch out of view when any Add or property
                // access throws.
                aspectRoot.Visible = false;
                Services.Exception(ex, localMessage);
            }
        }

        /// <summary>
        /// Runs in the reverse order of Initialize_Client: it unregisters preview mode, destroys
        /// the controls, clears the texts and unsubscribes the handler. The static forms held by
        /// the control classes survive until Cleanup_DB.
        /// </summary>
        public override void Destroy_Client()
        {
            try
            {
                IGraphicsAspect iAspect = this.SAspect.IAspect as IGraphicsAspect;
                iAspect.UnregisterPreviewMode(this);

                // Each control's Destroy_Client clears stringHolder and drawArea on the args
                // object. All three share that one object, so the first call already clears them
                // for the other two.
                if (adjustementsControl != null) { adjustementsControl.Destroy_Client(); }
                if (formatsControl != null) { formatsControl.Destroy_Client(); }
                if (advancedTimingsControl != null) { advancedTimingsControl.Destroy_Client(); }

                this.advBannerText = null;
                this.advTreeTextRootSub = null;
                this.advTreeTextRootSubFormatsLeaf = null;
                this.advTreeTextRootSubAdjustmentsLeaf = null;
                this.advTreeTextRootSubAdvancedLeaf = null;

                //unregister our local aspect event handlers
                if (this.hasRegisteredAspectValueUpdated)
                {
                    this.ValueUpdated -= this.cvNotifyAspectValueUpdated;
                    this.hasRegisteredAspectValueUpdated = false;
                }

            }
            catch (System.Exception ex)
            {
                Services.Exception(ex);
            }
        }

        /// <summary>
        /// Disposes the shared StringHolder through the setter and has each control class dispose
        /// its static form, so the next instance to initialise gets new ones.
        /// </summary>
        public static void Cleanup_DB()
        {
            stringHolder = null;
            // These calls reach each subclass's own static Cleanup_DB, which hides the one
            // declared in DB_DeviceCV2Control.
            DB_DeviceCV2AdjustmentsControl.Cleanup_DB();
            DB_DeviceCV2AdvancedTimingsControl.Cleanup_DB();
            DB_DeviceCV2FormatsControl.Cleanup_DB();
        }
        #endregion
        #region DB_DeviceCV2_AspectValueUpdated
        //use this to update the tree nodes that this aspect owns when the aspect value changes.
        private void DB_DeviceCV2_AspectValueUpdated(INamed sender, SCCAA newSCCAA)
        {
            // Convert the SCCAA to a SAspect and store it
            SAspect mSAspect = newSCCAA as SAspect;

            // Exceptions, such as an aspect that is not an SDeviceCV2, are reported with a message
            // and not rethrown.
            try
            {
                if (mSAspect != null)
                {
                    // Replaces the stored aspect with the pushed one, so later reads by this class
                    // and by the controls' CheckDeviceCV2 see the new values.
                    this.SAspect = mSAspect; 

                    SDeviceCV2 cvAspect = this.SAspect as SDeviceCV2;

                    if (this.cvroot != null)
                    {
                        bool visibleState = DeviceProperty2State.Connected == cvAspect.DeviceInfo.DisplayState;
                        // Visibility is written only when the connection state differs from what
                        // the root shows, and the advanced leaf is refreshed only in that same
                        // case. For example, root visible and state still Connected means no
                        // change to either node.
                        if (visibleState != this.cvroot.Visible)
                        {
                            this.cvroot.Visible = visibleState;
                            if (this.advLeaf != null)
                            {
                                this.advLeaf.Visible = cvAspect.CustomFormats.VisibleToPRIRETIA;
                            }

                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                string localMessage = "aspect value update failed!";
                Services.Exception(ex, localMessage);
            }

        }
        #endregion

    }
}
