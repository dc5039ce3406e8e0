/*
 * Adds one dashboard aspect for each visible LCD display of a graphics adapter and keeps that
 * display's pages in the dashboard navigation tree in step with the aspect's data. Check is the
 * static entry point. It walks the adapter's available displays, or uses the single combined
 * aspect under the null driver, and adds a DB_DeviceLCD to the adapter's aspect list for each
 * match. Initialize_Client must run before BuildTreeForAdvancedView, because pages are added with
 * the page controls it creates; it also subscribes to value updates, factory restore and preview
 * mode, which Destroy_Client undoes. BuildTreeForAdvancedView records, per tree root, the LCD node
 * and its five pages in two dictionaries, and the update and factory-restore handlers read those
 * records to toggle or rebuild pages.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using IPreferencesMenuEvents = VELVIVEX.CLI.Component.Dashboard.IPreferencesMenuEvents;
using ServiceLocator = VELVIVEX.CLI.Component.Dashboard.ServiceLocator;
using MenuEventArgs = VELVIVEX.CLI.Component.Dashboard.MenuEventArgs;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.Localization.Foundation.Private;
using DeviceLCDStrings = VELVIVEX.Localization.Foundation.Private.DeviceLCD;
using DevicePropertyStrings = VELVIVEX.Localization.Foundation.Private.DeviceProperty;

namespace VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Dashboard
{
    /// <summary>
    /// One instance stands for one LCD display index. Check builds its name as
    /// SDeviceLCD.AspectName, a dot and the index, so display index 2 gives AspectName followed by
    /// ".2".
    /// </summary>
    public sealed class DB_DeviceLCD : DB_GraphicAspects
    {
        /// <summary>
        /// Help identifiers passed as the last argument when each page is added in
        /// BuildTreeForAdvancedView.
        /// </summary>
        private const string DEVICELCD_ATTRIBUTES_HELP = "cot1281989042222";
        private const string DEVICELCD_COLOURCORRECTION_HELP = "cot1281989101017";
        private const string DEVICELCD_LCDOVERDRIVE_HELP = "cot1281989179031";
        private const string DEVICELCD_SPLITDISPLAY_HELP = "cot1281982843661";

        /// <summary>
        /// Form names passed to the page control constructors in Initialize_Client.
        /// </summary>
        private const string ATTRIBUTES_FORM = "DeviceLCDAttributesForm";
        private const string COLOURCORRECTION_FORM = "DeviceLCDAttributesForm";
        private const string LCDOVERDRIVE_FORM = "DeviceLCDLcdOverdriveForm";
        private const string SPLITDISPLAY_FORM = "DeviceLCDSplitDisplayForm";

		/// <summary>
		/// The control name comes from nameof, so it follows any rename of the controller class.
		/// </summary>
		private static readonly string LCD_CUSTOMRESOLUTIONS_HELP = "jla1335973151203.html";
		private static readonly string CUSTOMRESOLUTIONS_CONTROL = nameof(DB_LCDCustomResViewModelController);

        /// <summary>
        /// Page identifiers serve three roles: the leaf passed to lcdNode.Add, the key in each
        /// root's NavigationTreePages entry, and the selector in CheckPageUsability.
        /// </summary>
        private const string LEAF_LCD_ATTRIBUTES = "Leaf_LCD_Attributes";
        private const string LEAF_LCD_COLORCORRECTION = "Leaf_LCD_ColorCorrection";
        private const string LEAF_LCD_LCDOVERDRIVE = "Leaf_LCD_LCDOverdrive";
        private const string LEAF_LCD_SPLITDISPLAY = "Leaf_LCD_SplitDisplay";
		private static readonly string LEAF_LCD_CUSTOMRESOLUTIONS = "Leaf_LCD_CustomResolutions";

        /// <summary>
        /// Settings section that CheckIntegratedLCD reads.
        /// </summary>
        private const string Dashboard_Name = "Dashboard";
        /// <summary>
        /// Created on first read. Assigning null disposes the current holder before dropping it,
        /// which is what Cleanup_DB relies on. Assigning a non-null value replaces the holder
        /// without disposing the old one.
        /// </summary>
        internal static StringHolder stringHolder
        {
            get
            {
                if (_stringHolder == null)
                {
                    _stringHolder = new StringHolder();
                }
                if (_stringHolder == null)
                {
                    LogMessages.ReportNullObjectAndThrowException(nameof(_stringHolder));
                }
                return _stringHolder;
            }
            set
            {
                if ((value == null) && (_stringHolder != null)) { _stringHolder.Dispose(); }
                _stringHolder = value;
            }
        }
        private static StringHolder _stringHolder = null;

        /// <summary>
        /// The keys are static and the constructor creates each one only while it is null. They
        /// therefore carry the caste name and the aspect name of the first instance built since
        /// startup or since Cleanup. The instance strings hold the labels that GetHotkeysNames
        /// fills.
        /// </summary>
        private static ILocalisationKey HotkeyToggleSplitDisplayKey_;
        private static ILocalisationKey HotkeyEnableSplitDisplayKey_;
        private static ILocalisationKey HotkeyDisableSplitDisplayKey_;
        private string HotkeyToggleSplitDisplay_ = string.Empty;
        private string HotkeyEnableSplitDisplay_ = string.Empty;
        private string HotkeyDisableSplitDisplay_ = string.Empty;

        /// <summary>
        /// The display device name of the adapter that drives this LCD. It is passed to the
        /// overdrive control and refreshed on each value update.
        /// </summary>
        private string _DisplayName;
        /// <summary>
        /// Stays -1 until the constructor stores the index; Initialize_Client shows it in each
        /// page's info text.
        /// </summary>
        private int NDisplayIndex = -1;
        private SCaste sCaste;
        private SGraphicsCaste sGraphicsCaste;
        private SGraphicsAdapter sGraphicsAdapter;
        private IGraphicsCaste iGraphicsCaste;

        private string[] DORegLocation = { "Dashboard", SGraphicsCaste.CasteName, "DisplaysOptions" };


        /// <summary>
        /// Per tree root, the LCD sub node. The entry is null when BuildTreeForAdvancedView
        /// registered the root but returned early because the display was disabled or unmapped.
        /// </summary>
        private Dictionary<IDBTreeNodeRoot, IDBTreeNodeSub> NavigationTreeNodes;

        /// <summary>
        /// Per tree root, a map from page ID to page. All five keys are written only when a build
        /// runs to the end.
        /// </summary>
        private Dictionary<IDBTreeNodeRoot, Dictionary<string, IDBTreePage>> NavigationTreePages;

        /// <summary>
        /// The delegate is kept in a field so that Destroy_Client can remove the same instance from
        /// ValueUpdated. The flag keeps a repeated Initialize_Client from subscribing twice.
        /// </summary>
        private readonly NotifyCCAA LCDNotifyAspectValueUpdated;
        private bool HasRegisteredAspectValueUpdated;

        /// <summary>
        /// Created lazily in Initialize_Client and reused if it runs again. Destroy_Client destroys
        /// them and sets them to null, so the next Initialize_Client builds new ones.
        /// </summary>
        private DB_DeviceLCDControl attributesControl;
        private DB_DeviceLCDControl colourCorrectionControl;
        private DB_DeviceLCDControl lcdOverdriveControl;
        private DB_DeviceLCDControl splitDisplayControl;
        private DB_LCDCustomResViewModelController CustomResControl;
        /// <summary>
        /// Set from a dashboard setting at construction. It switches the tree node to the CRT sub
        /// node and the title to the integrated texts.
        /// </summary>
        private bool IntegratedLCD;

        /// <summary>
        /// Any exception is logged and swallowed. A failure part way through the loop stops further
        /// aspects for this adapter, but those already added stay in AspectList.
        /// </summary>
        public static void Check(HAdapter adapter_)
        {
            try
            {
                IGraphicsAdapter iGraphicsAdapter = adapter_.SAdapter.IAdapter as IGraphicsAdapter;
                if (iGraphicsAdapter != null)
                {
                    SGraphicsAdapter sGraphicsAdapter = adapter_.SAdapter as SGraphicsAdapter;
                    if (sGraphicsAdapter != null)
                    {
                        bool isNullDriver = false;
                        // Only the first combined aspect is checked. When it is marked NullDriver,
                        // display enumeration is skipped and a single aspect is built from that
                        // first element.
                        SAspect[] combinedSAspects = adapter_.SAdapter.IAdapter.FindSAspects(SDeviceLCD.AspectName);
                        if ((combinedSAspects != null) && 1 <= combinedSAspects.Length && combinedSAspects[0].NullDriver)
                        {
                            isNullDriver = true;
                        }

                        if (!isNullDriver)
                        {
                            ReadOnlyCollection<DisplayInfo> avDisplays = sGraphicsAdapter.DisplaysManagerInfo.GetAvailableDisplays();
                            // An LCD display gets an aspect only when an aspect named AspectName
                            // plus "." plus its index exists and is VisibleToPRIRETIA; for
                            // example, display index 3 looks up AspectName followed by ".3".
                            for (int avIndex = 0; avIndex < avDisplays.Count; ++avIndex)
                            {
                                DisplayInfo display = avDisplays[avIndex];
                                if (display.DisplayType == DisplayType.LCD)
                                {
                                    int displayIndex = display.DisplayIndex;
                                    if (adapter_.SAdapter.IAdapter.GetSAspect(SDeviceLCD.AspectName + '.' + displayIndex) != null)
                                    {
                                        SDeviceLCD sDeviceLCD = adapter_.SAdapter.IAdapter.GetSAspect(SDeviceLCD.AspectName + '.' + displayIndex) as SDeviceLCD;
                                        if (sDeviceLCD != null && sDeviceLCD.VisibleToPRIRETIA)
                                        {
                                            SGraphicsAdapter adapter = sGraphicsAdapter;
                                            // A display driven by another adapter takes that
                                            // adapter's DispDeviceName. For example, with this
                                            // adapter at index 0 and display AdapterIndex 1,
                                            // GetSAdapter(1) is used. A negative AdapterIndex or a
                                            // failed lookup falls back to this adapter.
                                            if (0 <= display.AdapterIndex && adapter.Index != display.AdapterIndex)
                                            {
                                                adapter = adapter_.Caste.SCaste.ICaste.GetSAdapter(display.AdapterIndex) as SGraphicsAdapter;
                                                if (adapter == null)
                                                {
                                                    adapter = sGraphicsAdapter;
                                                }
                                            }

                                            // The new aspect always goes into adapter_'s list,
                                            // even when the display name came from another
                                            // adapter.
                                            var thisAspect = new DB_DeviceLCD(SDeviceLCD.AspectName + '.' + displayIndex, adapter_, sDeviceLCD, displayIndex, adapter.DispDeviceName);
                                            if (thisAspect != null)
                                            {
                                                adapter_.AspectList.Add(thisAspect);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            //Null Driver
                            int displayIndex = 6;
                            // Under the null driver, the aspect wraps the first combined aspect,
                            // uses a fixed display index, and takes this adapter's DispDeviceName.
                            SDeviceLCD sDeviceLCD = combinedSAspects[0] as SDeviceLCD;
                            if (sDeviceLCD != null && sDeviceLCD.VisibleToPRIRETIA)
                            {
                                SGraphicsAdapter adapter = sGraphicsAdapter;
                                adapter = adapter_.Caste.SCaste.ICaste.GetSAdapter(0) as SGraphicsAdapter;
                                if (adapter == null)
                                {
                                    adapter = sGraphicsAdapter;
                                }

                                var thisAspect = new DB_DeviceLCD(SDeviceLCD.AspectName + '.' + displayIndex, adapter_, sDeviceLCD, displayIndex, sGraphicsAdapter.DispDeviceName);
                                if (thisAspect != null)
                                {
                                    adapter_.AspectList.Add(thisAspect);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        public override void Destroy()
        {

        }

        /// <summary>
        /// Clearing the static keys lets the next constructor create them again from its own caste
        /// and aspect name.
        /// </summary>
        public static void Cleanup()
        {
            HotkeyDisableSplitDisplayKey_ = null;
            HotkeyEnableSplitDisplayKey_ = null;
            HotkeyToggleSplitDisplayKey_ = null;
        }

        /// <summary>
        /// Construction reads the integrated-LCD setting once, at the end. A change to that setting
        /// takes effect only for instances built afterwards.
        /// </summary>
        public DB_DeviceLCD(string name_, HAdapter adapter_, SDeviceLCD sDeviceLCD_, int nIndex_, string displayName_)
            : base(name_, adapter_, SGraphicsCaste.CasteName)
        {
            try
            {
                if (name_ == null || adapter_ == null || sDeviceLCD_ == null)
                {
                    LogMessages.LogError("Null Parameters: ");

                    throw (new ArgumentNullException("Null Parameters: "));
                }
                var hKey1 = SGraphicsCaste.CasteName;
                var hKey2 = name_;

                // SAspect is set before anything else so that later members, such as
                // CheckPageUsability, can cast it to SDeviceLCD.
                SAspect = sDeviceLCD_;

                sCaste = adapter_.Caste.SCaste;
                sGraphicsCaste = sCaste as SGraphicsCaste;

                sGraphicsAdapter = adapter_.SAdapter as SGraphicsAdapter;
                iGraphicsCaste = adapter_.Caste.SCaste.ICaste as IGraphicsCaste;

                NavigationTreeNodes = new Dictionary<IDBTreeNodeRoot, IDBTreeNodeSub>();
                NavigationTreePages = new Dictionary<IDBTreeNodeRoot, Dictionary<string, IDBTreePage>>();

                // The delegate is created once per instance; Initialize_Client and Destroy_Client
                // attach and detach this same object.
                this.LCDNotifyAspectValueUpdated = new NotifyCCAA(DB_DeviceLCD_AspectValueUpdated);
                this.HasRegisteredAspectValueUpdated = false;

                if (HotkeyDisableSplitDisplayKey_ == null)
                    HotkeyDisableSplitDisplayKey_ = Localisations.NewILocalisationKey(new[] { hKey1, hKey2, "Disable SplitView" });

                if (HotkeyEnableSplitDisplayKey_ == null)
                    HotkeyEnableSplitDisplayKey_ = Localisations.NewILocalisationKey(new[] { hKey1, hKey2, "Enable SplitView" });

                if (HotkeyToggleSplitDisplayKey_ == null)
                    HotkeyToggleSplitDisplayKey_ = Localisations.NewILocalisationKey(new[] { hKey1, hKey2, "Toggle SplitView" });

                NDisplayIndex = nIndex_;

                _DisplayName = displayName_;

                CheckIntegratedLCD();
            }
            catch (Exception e)
            {
                string addMessage = "Constructor failed!";
                LogMessages.Exception(e, addMessage);
            }
        }

        /// <summary>
        /// Order matters here. GetHotkeysNames must fill the labels before AddHotkesy registers
        /// them with the form. Every page control is then given one shared args object that points
        /// back at this aspect.
        /// </summary>
        public override void Initialize_Client()
        {
            try
            {
                GetHotkeysNames();
                AddHotkesy();

                var args = new DB_DeviceLCDControlArgs();
                args.iDBAspect = this;

                if (null == attributesControl)
                {
                    attributesControl = new DB_DeviceLCDAttributesControl(ATTRIBUTES_FORM);
                }
                attributesControl.Initialize_Client(args);

                if (null == colourCorrectionControl)
                {
                    colourCorrectionControl = new DB_DeviceLCDColourCorrectionControl(COLOURCORRECTION_FORM);
                }
                colourCorrectionControl.Initialize_Client(args);

                if (null == lcdOverdriveControl)
                {
                    lcdOverdriveControl = new DB_DeviceLCDLcdOverdriveControl(LCDOVERDRIVE_FORM, _DisplayName);
                }
                lcdOverdriveControl.Initialize_Client(args);


                if (null == splitDisplayControl)
                {
                    splitDisplayControl = new DB_DeviceLCDSplitDisplayControl(SPLITDISPLAY_FORM);
                }
                splitDisplayControl.Initialize_Client(args);

                // For display index 2 the text reads "Display Index = 2".
                string displayIndexText = "Display Index = " + NDisplayIndex;

                attributesControl.DBPageWinformHostViewModel_.AspectInfo_Text = displayIndexText;
                colourCorrectionControl.DBPageWinformHostViewModel_.AspectInfo_Text = displayIndexText;
                lcdOverdriveControl.DBPageWinformHostViewModel_.AspectInfo_Text = displayIndexText;
                splitDisplayControl.DBPageWinformHostViewModel_.AspectInfo_Text = displayIndexText;

				// Unlike the other controls, this one receives the aspect itself and the null
				// driver flag instead of the shared args.
				if (null == CustomResControl)
				{
					CustomResControl = new DB_LCDCustomResViewModelController(CUSTOMRESOLUTIONS_CONTROL, this, SAspect.NullDriver);
				}

				// Destroy_Client detaches this handler from the same service with the same method
				// group.
				IPreferencesMenuEvents preferencesMenuEvents = ServiceLocator.Instance.GetService<IPreferencesMenuEvents>();
				preferencesMenuEvents.FactoryRestored += preferencesMenuEvents_FactoryRestored;

				if (!HasRegisteredAspectValueUpdated)
                {
                    ValueUpdated += LCDNotifyAspectValueUpdated;
                    HasRegisteredAspectValueUpdated = true;
                }

                // Paired with UnregisterPreviewMode, which Destroy_Client calls first.
                IGraphicsAspect iGraphicsAspect = SAspect.IAspect as IGraphicsAspect;
                iGraphicsAspect.RegisterPreviewMode(this);
            }
            catch (Exception e)
            {
                string addMessage = "Initializes failed!";
                LogMessages.Exception(e, addMessage);
            }
        }

        /// <summary>
        /// True with the null driver, else when the display is in the adapter's current display mapping.
        /// </summary>
        private bool DisplayMapped(SDeviceLCD sDeviceLCD)
        {
            if (sDeviceLCD.NullDriver)
            {
                return true;
            }
            // DisplayIndex values are compared. If the current mapping lists displays 0 and 2, an
            // LCD at index 2 counts as mapped and one at index 1 does not.
            MapInfo cMap = ((SGraphicsAdapter)Adapter.SAdapter).DisplaysManagerInfo.Mapping.Control.Current;
            foreach (DisplayIDInfo di in cMap.DisplayIDList)
            {
                if (di.DisplayIndex.Equals(sDeviceLCD.DeviceInfo.DisplayIndex))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The root is registered in both dictionaries before any early return, so the handlers
        /// still see it when the display is hidden. The recorded node stays null for that root,
        /// which later makes the value-updated handler try a full rebuild. A repeated call for the
        /// same root overwrites the stored node and pages.
        /// </summary>
        public override void BuildTreeForAdvancedView(IDBTreeNodeRoot treeRoot_)
        {
            // This check runs before the try block, so the exception it raises reaches the caller
            // instead of being logged here.
            if (treeRoot_ == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("aspectRoot_");
            }

            IDBTreeNodeSub lcdNode = null;
            IDBTreePage iPageLCD = null;

            IDBTreePage _leafAttributes = null;
            IDBTreePage _leafOverdrive = null;
            IDBTreePage _leafcolour = null;
            IDBTreePage _leafSplitDisplay = null;
            IDBTreePage _customResolutions = null;

            try
            {
                SDeviceLCD sDeviceLCD = SAspect as SDeviceLCD;

                if (sDeviceLCD == null) return;

                if (!NavigationTreeNodes.ContainsKey(treeRoot_))
                {
                    NavigationTreeNodes.Add(treeRoot_, null);   
                }

                if (!NavigationTreePages.ContainsKey(treeRoot_))
                {
                    NavigationTreePages.Add(treeRoot_, new Dictionary<string, IDBTreePage>());
                }

                // Disabled displays return here with a null node recorded, so a later value update
                // can bring their pages back through a rebuild.
                if (DevicePropertyState.Enabled != sDeviceLCD.DeviceInfo.DisplayState)
                {
                    // Do not display hidden devices
                    return;
                }

                bool displayConnected = DisplayMapped(sDeviceLCD);

                if (!displayConnected)
                {
                    // Do not display hidden devices
                    return;
                }

                // Advanced users get the LCD node under the display sub node, while other user
                // types get it directly under the root. IntegratedLCD selects the CRT node key in
                // both cases.
                if (UserType.Advanced == treeRoot_.UserType)
                {
                    IDBTreeNodeSub plcdNode = treeRoot_.Add(DBTreeNodes.SUB_DISPLAY);
                    if (plcdNode != null)
                    {
                        plcdNode.Visible = true;

                        if (IntegratedLCD)
                        {
                            lcdNode = plcdNode.Add(DBTreeNodes.SUB_DISPLAY_CRT);
                        }
                        else
                        {
                            lcdNode = plcdNode.Add(DBTreeNodes.SUB_DISPLAY_LCD);
                        }
                    }
                }
                else
                {
                    if(IntegratedLCD)
                    {
                        lcdNode = treeRoot_.Add(DBTreeNodes.SUB_DISPLAY_CRT);
                    }
                    else
                    {
                        lcdNode = treeRoot_.Add(DBTreeNodes.SUB_DISPLAY_LCD);
                    }
                }

               

                // The integrated titles replace the default LCD title and description only when
                // IntegratedLCD is set.
                if (lcdNode != null)
                {
                    string nodeHeaderText = Navigation.Sub_LCD_Title;
                    string nodeHeaderDescription = Navigation.Sub_LCD_Desc;
                    if ((IntegratedLCD))
                    {
                        nodeHeaderText = Navigation.Sub_LCD_Integrated_Title;
                        nodeHeaderDescription = Navigation.Sub_LCD_Integrated_Desc;
                    }

                    lcdNode.ChangeIdentity(nodeHeaderText, nodeHeaderDescription);
                    lcdNode.Visible = true;
                }

                // show all aspects 
                if (lcdNode != null && lcdNode.Visible)
                {
                    if (CheckPageUsability(LEAF_LCD_ATTRIBUTES))
                    {
                        iPageLCD = lcdNode.Add(LEAF_LCD_ATTRIBUTES, this, this.attributesControl, DEVICELCD_ATTRIBUTES_HELP);
                        if (iPageLCD != null)
                        {
                            iPageLCD.Visible = true;
                            iPageLCD.LeafNode.Visible = true;
                            iPageLCD.AddKeyWord(DeviceLCDStrings.DeviceLCDAttributesKeyWord);
                        }
                    }

                    if (CheckPageUsability(LEAF_LCD_COLORCORRECTION))
                    {
                        _leafcolour = lcdNode.Add(LEAF_LCD_COLORCORRECTION, this, this.colourCorrectionControl, DEVICELCD_COLOURCORRECTION_HELP);
                        if (_leafcolour != null)
                        {
                            _leafcolour.Visible = true;
                            _leafcolour.LeafNode.Visible = true;
                            _leafcolour.AddKeyWord(DevicePropertyStrings.DeviceColorCorrectionKeyWord);
                        }
                    }

                    if (CheckPageUsability(LEAF_LCD_LCDOVERDRIVE))
                    {
                        _leafOverdrive = lcdNode.Add(LEAF_LCD_LCDOVERDRIVE, this, this.lcdOverdriveControl, DEVICELCD_LCDOVERDRIVE_HELP);
                        if (_leafOverdrive != null)
                        {
                            _leafOverdrive.Visible = true;
                            _leafOverdrive.LeafNode.Visible = true;
                            _leafOverdrive.AddKeyWord(DevicePropertyStrings.DeviceOverdriveKeyWord);
                        }
                    }

                    if (CheckPageUsability(LEAF_LCD_SPLITDISPLAY))
                    {
                        _leafSplitDisplay = lcdNode.Add(LEAF_LCD_SPLITDISPLAY, this, this.splitDisplayControl, DEVICELCD_SPLITDISPLAY_HELP);
                        if (_leafSplitDisplay != null)
                        {
                            _leafSplitDisplay.Visible = true;
                            _leafSplitDisplay.LeafNode.Visible = true;
                            _leafSplitDisplay.AddKeyWord(DevicePropertyStrings.DeviceSplitDisplayKeyWord);
                        }
                    }

					if (CheckPageUsability(LEAF_LCD_CUSTOMRESOLUTIONS))
					{
						_customResolutions = lcdNode.Add(LEAF_LCD_CUSTOMRESOLUTIONS, this, this.CustomResControl, LCD_CUSTOMRESOLUTIONS_HELP);
						if (_customResolutions != null)
						{
							_customResolutions.Visible = true;
							_customResolutions.LeafNode.Visible = true;
							_customResolutions.AddKeyWord(DevicePropertyStrings.DeviceCustomResolutionsKeyWord);
						}
					}
				}

                // All five keys are written, null for pages that were not added. This runs only
                // when no early return or exception happened above.
                NavigationTreeNodes[treeRoot_] = lcdNode;
                NavigationTreePages[treeRoot_][LEAF_LCD_ATTRIBUTES] = iPageLCD;
                NavigationTreePages[treeRoot_][LEAF_LCD_LCDOVERDRIVE] = _leafOverdrive;
                NavigationTreePages[treeRoot_][LEAF_LCD_COLORCORRECTION] = _leafcolour;
                NavigationTreePages[treeRoot_][LEAF_LCD_SPLITDISPLAY] = _leafSplitDisplay;
				NavigationTreePages[treeRoot_][LEAF_LCD_CUSTOMRESOLUTIONS] = _customResolutions;
			}
			catch (Exception e)
            {
                LogMessages.Exception(e, "Building Tree failed!!");
            }
        }

		/// <summary>
		/// Resets the custom resolutions control to factory values, then refreshes the tree. Only
		/// roots that have an LCD node and an existing custom resolutions page are rebuilt; others
		/// are left alone.
		/// </summary>
		private void preferencesMenuEvents_FactoryRestored(object sender, MenuEventArgs e)
		{
			try
			{
				if (null != CustomResControl)
				{
					CustomResControl.RestoreFactorySettings();

					IDBTreePage pageCustomResNode;

					// BuildTreeForAdvancedView writes back into NavigationTreeNodes. Enumerating the
					// live dictionary while that happens would throw InvalidOperationException, so
					// the loop below walks a snapshot instead.
					Dictionary<IDBTreeNodeRoot, IDBTreeNodeSub> navigationTreeNodesCopy = new Dictionary<IDBTreeNodeRoot, IDBTreeNodeSub>();
					foreach (KeyValuePair<IDBTreeNodeRoot, IDBTreeNodeSub> kvp in NavigationTreeNodes)
					{
						navigationTreeNodesCopy.Add(kvp.Key, kvp.Value);
					}

					foreach (KeyValuePair<IDBTreeNodeRoot, IDBTreeNodeSub> kvp in navigationTreeNodesCopy)
					{
						if (kvp.Key != null && kvp.Value != null)
						{
							// This lookup cannot miss the key, because a root with a non-null node
							// went through a full build that stored all five keys.
							pageCustomResNode = NavigationTreePages[kvp.Key][LEAF_LCD_CUSTOMRESOLUTIONS];
							if (pageCustomResNode != null)
							{
								// The existing custom resolutions page is removed first so that
								// BuildTreeForAdvancedView adds a fresh page built from the restored
								// factory settings.
								pageCustomResNode.Delete();
								BuildTreeForAdvancedView(kvp.Key);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				LogMessages.Exception(ex);
			}
		}

		/// <summary>
		/// Undoes Initialize_Client, starting with preview mode. Controls are destroyed and set to
		/// null, so a later Initialize_Client creates fresh ones. Resetting the flag lets
		/// ValueUpdated be subscribed again.
		/// </summary>
		public override void Destroy_Client()
        {
            try
            {

                IGraphicsAspect iGraphicsAspect = SAspect.IAspect as IGraphicsAspect;
                iGraphicsAspect.UnregisterPreviewMode(this);

                if (attributesControl != null)
                {
                    attributesControl.Destroy_Client();
                }
                attributesControl = null;

                if (colourCorrectionControl != null)
                {
                    colourCorrectionControl.Destroy_Client();
                }
                colourCorrectionControl = null;

                if (lcdOverdriveControl != null)
                {
                    lcdOverdriveControl.Destroy_Client();
                }
                lcdOverdriveControl = null;

                if (splitDisplayControl != null)
                {
                    splitDisplayControl.Destroy_Client();
                }
                splitDisplayControl = null;

				if (null != CustomResControl)
				{
					CustomResControl.Destroy();
				}
				CustomResControl = null;

				IPreferencesMenuEvents preferencesMenuEvents = ServiceLocator.Instance.GetService<IPreferencesMenuEvents>();
				preferencesMenuEvents.FactoryRestored -= preferencesMenuEvents_FactoryRestored;

				if (HasRegisteredAspectValueUpdated)
                {
                    ValueUpdated -= LCDNotifyAspectValueUpdated;
                    HasRegisteredAspectValueUpdated = false;
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Setting stringHolder to null disposes the shared holder, and the next read creates a new
        /// one. Each control class then clears its own static state.
        /// </summary>
        public static void Cleanup_DB()
        {
            DB_DeviceLCD.stringHolder = null;
            DB_DeviceLCDAttributesControl.Cleanup_Client();
            DB_DeviceLCDColourCorrectionControl.Cleanup_Client();
            DB_DeviceLCDLcdOverdriveControl.Cleanup_Client();
            DB_DeviceLCDSplitDisplayControl.Cleanup_Client();
			DB_LCDCustomResViewModelController.Cleanup();
		}

        /// <summary>
        /// Attributes shows whenever SAspect is an SDeviceLCD. Every other page shows under the
        /// null driver or when its sub-aspect is VisibleToPRIRETIA. For example, with no null
        /// driver and SplitDisplay not visible, the split display page gives false. An unknown ID
        /// or a non-LCD aspect also gives false.
        /// </summary>
        private bool CheckPageUsability(string pageID)
        {
            bool show = false;
            SDeviceLCD sAspect = SAspect as SDeviceLCD;
            if (sAspect != null)
            {
                if (pageID.Equals(LEAF_LCD_ATTRIBUTES))
                {
                    show = true;
                }
                else if (pageID.Equals(LEAF_LCD_LCDOVERDRIVE))
                {
                    show = sAspect.NullDriver || sAspect.LcdOverdrive.VisibleToPRIRETIA;
                }
                else if (pageID.Equals(LEAF_LCD_COLORCORRECTION))
                {
                    show = sAspect.NullDriver || sAspect.ColourCorrection.VisibleToPRIRETIA;
                }
                else if (pageID.Equals(LEAF_LCD_SPLITDISPLAY))
                {
                    show = sAspect.NullDriver || sAspect.SplitDisplay.VisibleToPRIRETIA;
                }
				else if (pageID.Equals(LEAF_LCD_CUSTOMRESOLUTIONS))
				{
					show = sAspect.NullDriver || sAspect.CustomResolutionsControls.VisibleToPRIRETIA;
				}
			}
            return show;
        }

        /// <summary>
        /// Values that are not an SAspect are ignored. Otherwise the new value replaces SAspect,
        /// and each registered root gets a visibility update queued through its own transaction.
        /// The display name is then refreshed from the adapter that actually drives the LCD.
        /// </summary>
        private void DB_DeviceLCD_AspectValueUpdated(INamed sender, SCCAA newSCCAA_)
        {
            SAspect sNewAspect = newSCCAA_ as SAspect;
            try
            {
                if (sNewAspect != null)
                {
                    SAspect = sNewAspect;
                    SDeviceLCD sDeviceLCD = SAspect as SDeviceLCD;

					bool displayConnected = false;
					// As in BuildTreeForAdvancedView, the leaf is visible only when this LCD's display
					// is in the adapter's current display mapping, or the driver is the null driver.
					bool leafVisible = DisplayMapped(sDeviceLCD);

					// A copy is enumerated, as BuildTreeForAdvancedView sets values of NavigationTreeNodes.
					foreach (KeyValuePair<IDBTreeNodeRoot, IDBTreeNodeSub> kvp in new Dictionary<IDBTreeNodeRoot, IDBTreeNodeSub>(NavigationTreeNodes))
                    {
                        if ((null != kvp.Key))
                        {
                            TransactionUpdater updater = null;

                            updater = delegate
                                {
                                    // A null node means BuildTreeForAdvancedView returned early for
                                    // this root. A full rebuild is tried instead of toggling pages
                                    // that were never created.
                                    if ((null == kvp.Value))
                                    {
                                        BuildTreeForAdvancedView(kvp.Key);
                                        return;
                                    }
                                    // These lookups depend on BuildTreeForAdvancedView storing all five
                                    // keys, even as null, whenever it stores a non-null node for
                                    // the root.
                                    IDBTreePage pageAttributes = NavigationTreePages[kvp.Key][LEAF_LCD_ATTRIBUTES];
                                    IDBTreePage pageOverdrive = NavigationTreePages[kvp.Key][LEAF_LCD_LCDOVERDRIVE];
                                    IDBTreePage pageColorCorrection = NavigationTreePages[kvp.Key][LEAF_LCD_COLORCORRECTION];
                                    IDBTreePage pageSplitDisplay = NavigationTreePages[kvp.Key][ LEAF_LCD_SPLITDISPLAY];
									IDBTreePage pageCustomResNode = NavigationTreePages[kvp.Key][LEAF_LCD_CUSTOMRESOLUTIONS];

									// Pages stay hidden unless the display is both mapped and
									// enabled, or the null driver is in use. For example, a mapped
									// display whose state is not Enabled hides all of its pages.
									displayConnected = sDeviceLCD.NullDriver || DevicePropertyState.Enabled == sDeviceLCD.DeviceInfo.DisplayState;
                                    if (null != pageAttributes)
                                    {
                                        pageAttributes.Visible = leafVisible
                                                                 && displayConnected
                                                                 && CheckPageUsability(LEAF_LCD_ATTRIBUTES);
                                    }
                                    if (null != pageOverdrive)
                                    {
                                        pageOverdrive.Visible = leafVisible
                                                                && displayConnected
                                                                && CheckPageUsability(LEAF_LCD_LCDOVERDRIVE);
                                    }
                                    if (null != pageColorCorrection)
                                    {
                                        pageColorCorrection.Visible = leafVisible
                                                                      && displayConnected
                                                                      && CheckPageUsability(LEAF_LCD_COLORCORRECTION);
                                    }
                                    if (null != pageSplitDisplay)
                                    {
                                        pageSplitDisplay.Visible = leafVisible
                                                                   && displayConnected
                                                                   && CheckPageUsability(LEAF_LCD_SPLITDISPLAY);
                                    }
									if (null != pageCustomResNode)
									{
										pageCustomResNode.Visible = leafVisible
																  && displayConnected
																  && CheckPageUsability(LEAF_LCD_CUSTOMRESOLUTIONS);
									}
								};

							// The updater runs through the root's own UpdateTransaction with this
							// aspect as the owner, instead of changing the tree directly from this
							// handler.
							kvp.Key.UpdateTransaction(this, updater, null);
						}
					}

					// An ActualAdapterIndex of -1 keeps this adapter. Any other value, for example
					// 1, reads DispDeviceName from adapter 1. The direct cast throws when that
					// adapter is of another type, and the catch below logs it.
					int activeAdapter = Adapter.SAdapter.Index;
					if (-1 != sDeviceLCD.DeviceInfo.ActualAdapterIndex)
					{
						activeAdapter = sDeviceLCD.DeviceInfo.ActualAdapterIndex;
					}

					SGraphicsAdapter sGraphicsAdapter = (SGraphicsAdapter)Adapter.Caste.SCaste.ICaste.GetSAdapter(activeAdapter);
					if (null != sGraphicsAdapter)
					{
						_DisplayName = sGraphicsAdapter.DispDeviceName;

						DB_DeviceLCDLcdOverdriveControl lOdControl = lcdOverdriveControl as DB_DeviceLCDLcdOverdriveControl;
						lOdControl.SetDisplayName(_DisplayName);
					}
				}
			}
            catch (Exception e)
            {
                LogMessages.Exception(e, "Uh oh! Aspect value udapted failed!");
            }
        }

        /// <summary>
        /// The flag is reset to false first, so a missing or unreadable setting, or an exception,
        /// leaves the LCD treated as not integrated.
        /// </summary>
        private void CheckIntegratedLCD()
        {
            IntegratedLCD = false;
            try
            {
                if (Services.TRUE(Settings.ReadSetting(new[] { Dashboard_Name }, SGraphicsCaste.integratedLCD_Name)))
                {
                    IntegratedLCD = true;
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Reads the localised label texts into the instance fields that AddHotkesy then registers.
        /// </summary>
        private void GetHotkeysNames()
        {
            HotkeyDisableSplitDisplay_ = DevicePropertyStrings.lblDisableSplitViewHotkey;
            HotkeyEnableSplitDisplay_ = DevicePropertyStrings.lblEnableSplitViewHotkey;
            HotkeyToggleSplitDisplay_ = DevicePropertyStrings.lblToggleSplitDisplayHotkey;
        }

        /// <summary>
        /// Registers each label with the dashboard form under its static key, so GetHotkeysNames
        /// must run first, as Initialize_Client ensures.
        /// </summary>
        private void AddHotkesy()
        {
            var DBForm = DBUI.IDBForm;

            DBForm.AddLocalisation(HotkeyDisableSplitDisplayKey_, HotkeyDisableSplitDisplay_);

            DBForm.AddLocalisation(HotkeyEnableSplitDisplayKey_, HotkeyEnableSplitDisplay_);

            DBForm.AddLocalisation(HotkeyToggleSplitDisplayKey_, HotkeyToggleSplitDisplay_);
        }
    }
}
