/*
 * Builds and maintains the dashboard navigation entries for each digital flat panel display on a
 * graphics adapter. The static Check method scans the adapter's displays and creates one instance
 * per qualifying display, or a single instance when the driver is flagged NullDriver; each
 * instance is added both to the adapter's aspect list and to a shared static list.
 * Initialize_Client reads the connector and audio state, registers localised texts and creates the
 * settings controls that BuildNavigationTree later attaches as tree pages. Value updates from the
 * aspect either rebuild the tree or toggle page visibility per registered root. Destroy_Client
 * undoes the subscriptions and releases the controls, and the static Cleanup methods reset shared
 * state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.CLI.Foundation.Client;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.Private;
using VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared;


#pragma warning disable 534


namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Dashboard
{
	//===================== DB_DeviceDFP =====================

	/// <summary>
	/// Display Aspect Level Dashboard Class. Responsible for handling DDFP aspect for an adapter.
	/// </summary>
	public sealed class
		DB_DeviceDFP
		: DB_GraphicAspects
	{
		#region STATIC MEMBERS
		/// <summary>
		/// Root segment shared by the per-instance registry prefix, the HDTV setting location and
		/// the options location.
		/// </summary>
		private static readonly string
			RegistryPrefixes_Dashboard
			= "Dashboard";
		#endregion

		#region SCOPED STATICS

		#region HELP KEYS
		/// <summary>
		/// Help keys come in three families (DFP, DTV and DP), and BuildNavigationTree picks one
		/// family per display from the connector type and audio support; the three pixel format
		/// keys hold the same value.
		/// </summary>
		private static readonly string
			DFP_ATTRIBUTES_HELP
			= @"cot1281989978994";

		private static readonly string
			DFP_TROUBLESHOOT_HELP
			= @"cot1281989999322";

		private static readonly string
			DFP_COLOURCLARITY_HELP
			= @"cot1281989986541";

		private static readonly string
			DFP_DISPLAYSCALING_HELP
			= @"cot1281989990650";

		private static readonly string
			DFP_LCDOVERDRIVE_HELP
			= @"cot1281989995166";

		private static readonly string
			DFP_PIXELFORMAT_HELP
			= @"cot1281991017562";

		/// <summary>
		/// The split display page uses this one key for every connector type; there is no DTV or DP
		/// counterpart.
		/// </summary>
		private static readonly string
			DFP_SPLITDISPLAY_HELP
			= @"cot1281982843661";

		private static readonly string
			DTV_ATTRIBUTES_HELP
			= @"cot1281991000640";

		private static readonly string
			DTV_TROUBLESHOOT_HELP
			= @"cot1281991022671";

		private static readonly string
			DTV_COLOURCLARITY_HELP
			= @"cot1281991005046";

		private static readonly string
			DTV_DISPLAYSCALING_HELP
			= @"cot1281991008968";

		private static readonly string
			DTV_LCDOVERDRIVE_HELP
			= @"cot1281991013218";

		private static readonly string
			DTV_PIXELFORMAT_HELP
			= @"cot1281991017562";

		private static readonly string
			DP_ATTRIBUTES_HELP
			= @"cot1281990521215";

		private static readonly string
			DP_TROUBLESHOOT_HELP
			= @"cot1281990536918";

		private static readonly string
			DP_COLOURCLARITY_HELP
			= @"cot1281990525965";

		private static readonly string
			DP_DISPLAYSCALING_HELP
			= @"cot1281990541730";

		private static readonly string
			DP_LCDOVERDRIVE_HELP
			= @"cot1281990531652";

		private static readonly string
			DP_PIXELFORMAT_HELP
			= @"cot1281991017562";
		#endregion

		#region CONTROLS

		/// <summary>
		/// Instance names handed to the settings control constructors in Initialize_Client.
		/// </summary>
		private static readonly string
			ATTRIBUTES_CONTROL
			= @"AttributesControl";

		private static readonly string
			TROUBLESHOOT_CONTROL
			= @"TroubleShootControl";

		private static readonly string
			COLOURCLARITY_CONTROL
			= @"ColourClarity";

		private static readonly string
			LCDOVERDRIVE_CONTROL
			= @"LcdOverdriveControl";

		private static readonly string
			PIXELFORMAT_CONTROL
			= @"PixelFormatControl";

		private static readonly string
			SPLITDISPLAY_CONTROL
			= @"SplitDisplayControl";

		private static readonly string
			CUSTOMRESOLUTIONS_CONTROL
			= @"DB_DFPCustomResViewModelController";
		#endregion

		#region DASHBOARD PAGE IDS

		/// <summary>
		/// Page IDs are both the selectors tested by CheckPageUsability and the inner keys of
		/// NavigationTreePages.
		/// </summary>
		private static readonly string
			LEAF_DFP_ATTRIBUTES
			= "Leaf_DFP_Attributes";

		private static readonly string
			LEAF_DFP_HDTV
			= "Leaf_DFP_HDTVSupport";

		private static readonly string
			LEAF_DFP_PIXELFORMAT
			= "Leaf_DFP_PixelFormat";

		private static readonly string
			LEAF_DFP_COLORCORRECTION
			= "Leaf_DFP_ColorCorrection";

		private static readonly string
			LEAF_DFP_LCDOVERDRIVE
			= "Leaf_DFP_LCDOverdrive";

		private static readonly string
			LEAF_DFP_SPLITDISPLAY
			= "Leaf_DFP_SplitDisplay";

		private static readonly string
			LEAF_DFP_CUSTOMRESOLUTIONS
			= "Leaf_DFP_CustomResolutions";
		#endregion 
		#endregion SCOPED STATICS

		#region MEMBERS

		/// <summary>
		/// Stored so that the same delegate instance can be added to ValueUpdated in
		/// Initialize_Client and removed again in Destroy_Client.
		/// </summary>
		private readonly NotifyCCAA dfpNotifyAspectValueUpdated;

		/// <summary>
		/// Stays -1 until the constructor assigns it; it then feeds the registry prefix, the banner
		/// text and the "Display Index = n" info text.
		/// </summary>
		int nDisplayIndex = -1;
		string DisplayName;
		/// <summary>
		/// Assigned by Check only on the normal path after construction; on the NullDriver path it
		/// keeps its default of false. Initialize_Client copies it into the control arguments.
		/// </summary>
		Boolean isOSTypeVistaOrAbove;
		/// <summary>
		/// Location read by ShowHDTVSupport for the HideHDTVSupportForDFP setting.
		/// </summary>
		string[] DeviceDFPLocation
			= new string[] { RegistryPrefixes_Dashboard };

		SCaste sCaste;
		SGraphicsCaste sGraphicsCaste;
		
		SGraphicsAdapter sGraphicsAdapter;
		string[] DORegLocation
			= new string[] {RegistryPrefixes_Dashboard, 
				SGraphicsCaste.CasteName, 
				"DisplaysOptions"};
		/// <summary>
		/// Holds one entry built in the constructor; for an index of 2 it reads
		/// "Dashboard\&lt;caste name&gt;\&lt;aspect name&gt;.2".
		/// </summary>
		string[] registryPrefixes;

		/// <summary>
		/// Static and synchronized, so it holds every instance that Check creates, across adapters;
		/// PixelFormat_RevertInitialize walks it to hook each one's revert handler.
		/// </summary>
		private static ArrayList Db_DeviceDFPs_ =
			ArrayList.Synchronized(new ArrayList());
		/// <summary>
		/// Gates the attributes, colour correction and HDTV pages in BuildNavigationTree; it stays
		/// false when the adapter isn't an SGraphicsAdapter.
		/// </summary>
		private bool IsWorkStation_;

		/// <summary>
		/// Localised hotkey captions, filled by GetHotkeysNames and then registered against the
		/// static keys by AddHotkesy.
		/// </summary>
		string HotkeyToggleSplitDisplay_ = String.Empty;
		string HotkeyEnableSplitDisplay_ = String.Empty;
		string HotkeyDisableSplitDisplay_ = String.Empty;

		/// <summary>
		/// Holds one entry for each tree root passed to BuildNavigationTree. A null value means no
		/// sub node has been built for that root yet (for example, the display was off), and the
		/// value-update handler treats it as a request for a full rebuild.
		/// </summary>
		private Dictionary
			<IDBTreeNodeRoot,
				IDBTreeNodeSub> NavigationTreeNodes;

		/// <summary>
		/// For each root, maps a page ID to the page created for it, or to null when that page was
		/// not added.
		/// </summary>
		private Dictionary
			<IDBTreeNodeRoot,
				Dictionary
					<string,
						IDBTreePage>> NavigationTreePages;
		
		/// <summary>
		/// Keeps ValueUpdated from being subscribed twice when Initialize_Client runs more than
		/// once, and tells Destroy_Client whether to unsubscribe.
		/// </summary>
		private bool hasRegisteredAspectValueUpdated;
		/// <summary>
		/// These two values pick the sub node text and the help key family. They start as "no
		/// audio" and an invalid connector, are first read in Initialize_Client and are refreshed
		/// by RefreshBanner.
		/// </summary>
		private bool isBaseAudioSupported;
		private Connector connectorType;
		/// <summary>
		/// Non-null exactly while this instance's revert handler is subscribed to the form's
		/// RevertAfterComponentUpdated event.
		/// </summary>
		private RequestRevertDialog RequestRevertDialog_;
		DB_DeviceDFPControl attributesControl;
		DB_DeviceDFPControl troubleShootControl;
		DB_DeviceDFPControl colourCorrectionControl;
		DB_DeviceDFPControl displayScalingControl;
		DB_DeviceDFPControl lcdOverdriveControl;
		DB_DeviceDFPControl pixelFormatControl;
		DB_DeviceDFPControl splitDisplayControl;
		DB_DFPCustomResViewModelController CustomResControl;

		/// <summary>
		/// The leaf text is "&lt;sub node text&gt; &lt;display index&gt;", and the sub text
		/// prefixes it with "Sub.".
		/// </summary>
		private string subNodeText, advTreeTextRootLeaf, advTreeTextRootSub;
		/// <summary>
		/// These keys are static and created only when null, so every instance shares keys built
		/// from the name of the first instance constructed after the last Cleanup.
		/// </summary>
		private static ILocalisationKey advTreeTextRootSubKey;
		private static ILocalisationKey HotkeyToggleSplitDisplayKey_;
		private static ILocalisationKey HotkeyEnableSplitDisplayKey_;
		private static ILocalisationKey HotkeyDisableSplitDisplayKey_;
		/// <summary>
		/// Created lazily on first read; assigning null disposes the instance currently held before
		/// the field is cleared.
		/// </summary>
		internal static StringHolder stringHolder
		{
			get
			{
				if (_stringHolder == null)
				{ _stringHolder = new StringHolder(); }
				if (_stringHolder == null)
				{
					LogMessages.ReportNullObjectAndThrowException("_stringHolder");
				}
				return _stringHolder;
			}
			set
			{
				if ((value == null) && (_stringHolder != null))
				{
					_stringHolder.Dispose();
				}
				_stringHolder = value;
			}
		}

		private static StringHolder _stringHolder = null;

		#endregion MEMBERS

		#region PUBLIC

		#region STATIC METHODS
		/// <summary>
		/// Determine if an Aspect is valid for a given adapter.
		/// If so, create an appropriate HAspect for said Aspect and include it
		/// in the child HAspect collection of the given HAdapter.
		/// </summary>
		/// <param name="adapter">Hierarchy adapter object for which we are trying to
		/// determine Aspect compatibility.</param>
		public static void Check(HAdapter adapter)
		{
			// Any exception is logged and swallowed, so instances already added to the lists
			// before the failure remain registered.
			try
			{

				#region CCAA STUCTURES

				DB_DeviceDFP
					db_DeviceDFP = null;

				IGraphicsAdapter
					iGraphicsAdapter = adapter.SAdapter.IAdapter
					as IGraphicsAdapter;

				if (iGraphicsAdapter != null)
				{

					SGraphicsAdapter
						sGraphicsAdapter = (SGraphicsAdapter)adapter.SAdapter;

					if (sGraphicsAdapter != null)
					{
						bool isNull = false;
						// The NullDriver flag on the first aspect registered under the plain
						// aspect name chooses between the per-display path and the single-instance
						// fallback.
						SAspect[] sAspects = adapter.SAdapter.IAdapter.FindSAspects(SDeviceDFP.AspectName);
						if (sAspects != null && 1 <= sAspects.Length && ((SCCAA)sAspects[0]).NullDriver)
							isNull = true;

						if (!isNull)
						{
							ReadOnlyCollection<DisplayInfo>
								displayList = sGraphicsAdapter.DisplaysManagerInfo.GetAvailableDisplays();

							// Walks every available display. Only displays whose DisplayType
							// equals 3 and which have an aspect registered as "<aspect
							// name>.<display index>" produce an instance.
							for (int i = 0; i < displayList.Count; i++)
							{
								DisplayInfo displayInfo = displayList[i];
								int index = displayInfo.DisplayIndex;

								if ((displayInfo.DisplayType == 3) && adapter.SAdapter.IAdapter.GetSAspect(SDeviceDFP.AspectName + "." + index) != null)
								{
									SDeviceDFP sDeviceDFP = adapter.SAdapter.IAdapter.GetSAspect(SDeviceDFP.AspectName + "." + index) as SDeviceDFP;

									// Hidden aspects are skipped, so no dashboard entry exists for
									// them.
									if (sDeviceDFP != null && sDeviceDFP.VisibleToPRIRETIA)
									{

										SGraphicsAdapter tempAdapter = sGraphicsAdapter;

										// When the display reports another adapter, that adapter's
										// device name is used; for example, a display with
										// AdapterIndex 1 seen from adapter 0 takes adapter 1's
										// DispDeviceName. A negative index or a failed lookup
										// keeps the current adapter.
										if (displayInfo.AdapterIndex >= 0 && tempAdapter.Index != displayInfo.AdapterIndex)
										{
											tempAdapter = adapter.Caste.SCaste.ICaste.GetSAdapter(displayInfo.AdapterIndex) as SGraphicsAdapter;
											if (tempAdapter == null)
												tempAdapter = sGraphicsAdapter;
										}

										db_DeviceDFP =
											new DB_DeviceDFP
												(SDeviceDFP.AspectName + "." + index,
												 adapter, sDeviceDFP, index, tempAdapter.DispDeviceName);

										if (db_DeviceDFP != null)
										{
											// Registered in the adapter's aspect list and also in
											// the static list that the pixel format revert hookup
											// iterates.
											adapter.AspectList.Add(db_DeviceDFP);
											Db_DeviceDFPs_.Add(db_DeviceDFP);
											
											IGraphicsCaste iGraphicsCaste = 
												adapter.Caste.SCaste.ICaste as IGraphicsCaste;

											// Only instances created on this path get the OS flag
											// from the caste; it is set after construction, so it
											// must be in place before Initialize_Client copies it
											// into the control arguments.
											db_DeviceDFP.isOSTypeVistaOrAbove = iGraphicsCaste.IsOSTypeVistaOrAbove();
										}
									}
								}

							}
						}
						else
						{
							// The NullDriver path creates exactly one instance with the fixed
							// index 4 and takes the display name from adapter 0, falling back to
							// this adapter when that lookup fails.
							int testIndex = 4;
							SDeviceDFP sDeviceDFP = sAspects[0] as SDeviceDFP;

							if (sDeviceDFP != null && sDeviceDFP.VisibleToPRIRETIA)
							{
								SGraphicsAdapter tempAdapter = sGraphicsAdapter;

								tempAdapter = adapter.Caste.SCaste.ICaste.GetSAdapter(0) as SGraphicsAdapter;
								if (tempAdapter == null)
									tempAdapter = sGraphicsAdapter;

								db_DeviceDFP =
									new DB_DeviceDFP
										(SDeviceDFP.AspectName + "." + testIndex,
										 adapter, sDeviceDFP, testIndex, tempAdapter.DispDeviceName);

								if (db_DeviceDFP != null)
								{
									adapter.AspectList.Add(db_DeviceDFP);
									Db_DeviceDFPs_.Add(db_DeviceDFP);
								}
							}

						}
					}
				}
				#endregion
			}
			catch (Exception e)
			{
				LogMessages.Exception(e);
			}
		}
		#endregion

		#region ANONYMOUS, CONSTRUCTORS & DESTRUCTORS
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="name">Human readable name for this aspect. HBranch interface.</param>
		/// <param name="adapter">Hierarchy adapter object on which this Aspect resides.</param>
		public DB_DeviceDFP(string name, HAdapter adapter, SDeviceDFP sDeviceDFP, int nIndex, string displayName)
			: base(name, adapter, SGraphicsCaste.CasteName)
		{
			// Rejects null required arguments before any field is set; a null displayName or a
			// negative index is accepted.
			if (name == null || adapter == null || sDeviceDFP == null)
			{
				LogMessages.LogError("Null Parameters: ");
				throw new ArgumentNullException("Null Parameters: ");
			}

			// The instance name becomes the localisation sub group, which only matters for
			// whichever instance first creates the static keys.
			string hotkeyTextGroup = SGraphicsCaste.CasteName;
			string hotkeyTextSubGroup = name;

			((BaseAspect)this).SAspect = (SAspect)sDeviceDFP;
			dfpNotifyAspectValueUpdated = new NotifyCCAA(DB_DeviceDFP_AspectValueUpdated);
			hasRegisteredAspectValueUpdated = false;
			isBaseAudioSupported = false;
			connectorType = Connector.InvalidConnectorType;
			NavigationTreeNodes =
				new Dictionary
					<IDBTreeNodeRoot,
						IDBTreeNodeSub>();
			NavigationTreePages =
				new Dictionary
					<IDBTreeNodeRoot,
						Dictionary
							<string, IDBTreePage>>();
			string crashString = 
				sDeviceDFP.AlternateDVISettingControls.InstanceName +
				sDeviceDFP.ReduceDVISettingControls.InstanceName +
				sDeviceDFP.DFPInfoText.InstanceName;
			crashString +=
				sDeviceDFP.TroubleShootControls.InstanceName +
				sDeviceDFP.CustomFormatsControls.InstanceName;
			crashString +=
				sDeviceDFP.CustomizedSettings.InstanceName;
			// Each static key is created only when null, so a later instance reuses the earlier
			// keys until Cleanup resets them.
			if (advTreeTextRootSubKey == null)
			{
				advTreeTextRootSubKey =
					Localisations.NewILocalisationKey(
						hotkeyTextGroup, hotkeyTextSubGroup);
			}
			if (HotkeyDisableSplitDisplayKey_ == null)
			{
				HotkeyDisableSplitDisplayKey_ =
					Localisations.NewILocalisationKey(
						hotkeyTextGroup, hotkeyTextSubGroup,
						"Disable SplitView");
			}
			if (HotkeyEnableSplitDisplayKey_ == null)
			{
				HotkeyEnableSplitDisplayKey_ =
					Localisations.NewILocalisationKey(
						hotkeyTextGroup, hotkeyTextSubGroup,
						"Enable SplitView");
			}
			if (HotkeyToggleSplitDisplayKey_ == null)
			{
				HotkeyToggleSplitDisplayKey_ =
					Localisations.NewILocalisationKey(
						hotkeyTextGroup, hotkeyTextSubGroup,
						"Toggle SplitView");
			}

			sCaste = adapter.Caste.SCaste;
			sGraphicsCaste = sCaste as SGraphicsCaste;

			sGraphicsAdapter =
				adapter.SAdapter as SGraphicsAdapter;

			nDisplayIndex = nIndex;
			DisplayName = displayName;

			// Per-display registry path passed to every settings control. For index 2 it yields
			// "Dashboard\<caste name>\<aspect name>.2".
			registryPrefixes =	new string[1];
			registryPrefixes[0] =RegistryPrefixes_Dashboard + @"\" + SGraphicsCaste.CasteName + @"\" + SDeviceDFP.AspectName + "." + nIndex;


			// The workstation flag is read only when the adapter is a graphics adapter; otherwise
			// it stays false and the three workstation-only pages are never built.
			if (sGraphicsAdapter != null)
				IsWorkStation_ = sGraphicsAdapter.IsWorkstation;
		}
        #endregion

        #region METHODS

        #region INITIALIZATION
        /// <summary>
        /// Initialize the aspect prior to generation of the UI.
        /// </summary>
        public override void Initialize_Client()
		{
			try
			{
				IDBForm
					iDBForm = DBUI.IDBForm;

				// Seeds the connector and audio state from the current DFP info, so the first
				// GetSubNodeText and the help selection use real values.
				if(((BaseAspect)this).SAspect is SDeviceDFP)
				{
					isBaseAudioSupported = ((SDeviceDFP)((BaseAspect)this).SAspect).DFPInfoText.Control.Current.IsBaseAudioSupported;
					connectorType = ((SDeviceDFP)((BaseAspect)this).SAspect).DFPInfoText.Control.Current.ConnectorType;
				}

				// Order matters here. The sub node text must be resolved before the leaf text is
				// built, and the hotkey captions must be read before AddHotkesy registers them.
				GetSubNodeText();
				GetHotkeysNames();
				AddHotkesy();
				advTreeTextRootLeaf = subNodeText + " " + nDisplayIndex;
				advTreeTextRootSub = "Sub." + advTreeTextRootLeaf;
				iDBForm
					.AddLocalisation(
						advTreeTextRootSubKey,
						advTreeTextRootLeaf);
						
				// A single argument object, carrying the registry prefix, this aspect, the device
				// type and the OS flag, is shared by every settings control.
				DB_DeviceDFPControlArgs
					db_DeviceDFPControlArgs_ =
						new DB_DeviceDFPControlArgs(registryPrefixes);
				db_DeviceDFPControlArgs_.iDBAspect = this;
				db_DeviceDFPControlArgs_.CurrentDeviceType = DeviceTypes.DFP_DEVICE;
				db_DeviceDFPControlArgs_.isOSTypeVistaOrAbove = isOSTypeVistaOrAbove;
				// Instantiate SettingsControl Objects
				if (attributesControl == null)
				{
					attributesControl = new DB_DeviceDFPAttributesControl(ATTRIBUTES_CONTROL);
				}

				if (troubleShootControl == null)
				{
					troubleShootControl = new DB_DeviceDFPTroubleShootControl(TROUBLESHOOT_CONTROL);
				}

				attributesControl.Initialize_Client(db_DeviceDFPControlArgs_);
				troubleShootControl.Initialize_Client(db_DeviceDFPControlArgs_);

				if (colourCorrectionControl == null)
				{
					colourCorrectionControl = new DB_DeviceDFPColourCorrectionControl(COLOURCLARITY_CONTROL);
				}

				colourCorrectionControl.Initialize_Client(db_DeviceDFPControlArgs_);

				if (lcdOverdriveControl == null)
				{
					lcdOverdriveControl = new DB_DeviceDFPLcdOverdriveControl(LCDOVERDRIVE_CONTROL, this.DisplayName);
				}

				lcdOverdriveControl.Initialize_Client(db_DeviceDFPControlArgs_);

				if (pixelFormatControl == null)
				{
					pixelFormatControl = new DB_DeviceDFPPixelFormatControl(PIXELFORMAT_CONTROL);
				}

				pixelFormatControl.Initialize_Client(db_DeviceDFPControlArgs_);

				if (splitDisplayControl == null)
				{
					splitDisplayControl = new DB_DeviceDFPSplitDisplayControl(SPLITDISPLAY_CONTROL);
				}

				splitDisplayControl.Initialize_Client(db_DeviceDFPControlArgs_);


				// The custom resolution controller takes the NullDriver flag and uses Initialize
				// rather than Initialize_Client, matching its Destroy and Cleanup counterparts.
				if (CustomResControl == null)
					CustomResControl = new DB_DFPCustomResViewModelController(CUSTOMRESOLUTIONS_CONTROL, ((SCCAA)((BaseAspect)this).SAspect).NullDriver);

				CustomResControl.Initialize();

				// The handler is removed in Destroy_Client; while it is attached, a factory
				// restore rebuilds the custom resolution page.
				IPreferencesMenuEvents iPreferencesMenuEvents
					= ServiceLocator.Instance.GetService
						<IPreferencesMenuEvents>();

				iPreferencesMenuEvents.FactoryRestored
					+= preferencesMenuEvents_FactoryRestored;

				// For display index 2 this reads "Display Index = 2" and is shown as the info text
				// of each of the six settings pages.
				string
					displayIndexText =
						"Display Index = " + nDisplayIndex;

				((DBPageViewModel)attributesControl.DBPageWinformHostViewModel_).AspectInfo_Text =
					displayIndexText;

				((DBPageViewModel)troubleShootControl.DBPageWinformHostViewModel_).AspectInfo_Text =
					displayIndexText;

				((DBPageViewModel)colourCorrectionControl.DBPageWinformHostViewModel_).AspectInfo_Text =
					displayIndexText;

				((DBPageViewModel)lcdOverdriveControl.DBPageWinformHostViewModel_).AspectInfo_Text =
					displayIndexText;

				((DBPageViewModel)pixelFormatControl.DBPageWinformHostViewModel_).AspectInfo_Text =
					displayIndexText;

				((DBPageViewModel)splitDisplayControl.DBPageWinformHostViewModel_).AspectInfo_Text =
					displayIndexText;

				if (!hasRegisteredAspectValueUpdated)
				{
					this.ValueUpdated
						+= dfpNotifyAspectValueUpdated;
					hasRegisteredAspectValueUpdated = true;
				}

				(((BaseAspect)this).SAspect.IAspect
					as IGraphicsAspect)
					.RegisterPreviewMode(this);

				//PixelFormat revert window
				PixelFormat_RevertInitialize();
			}
			catch (Exception e)
			{
				// Failures are logged only, so a partly initialised set of controls can remain.
				LogMessages.Exception(e);
			}
		}


		#endregion

		#region BUILD NAVIGATION TREE SECTION

		/// <summary>
		/// Build the navigation tree.
		/// </summary>
		/// <param name="treeRoot">Node or subNode to receive the populated navigation tree.</param>
		public sealed override void BuildNavigationTree(IDBTreeNodeRoot treeRoot)
		{
			// Throws for a null root; errors after that point are logged and the method returns
			// normally.
			if (treeRoot == null)
			{
				LogMessages.ReportNullArgumentAndThrowException("aspectRoot");
			}

			IDBTreeNodeSub
				subNode = null;

			IDBTreePage
				treePage_Attributes = null;

			IDBTreePage
				treePage_ColorCorrection = null;

			IDBTreePage
				treePage_HDTVSupport = null;

			IDBTreePage
				treePage_LCDOverdrive = null;

			IDBTreePage
				treePage_PixelFormat = null;
            IDBTreePage
                treePage_SplitDisplay = null;

			IDBTreePage
				treePage_CustomResolutions = null;

			try
			{
				SDeviceDFP
					sDeviceDFP =
					((BaseAspect)this).SAspect as SDeviceDFP;

				if (sDeviceDFP == null)
				{
					return;
				}

				// The root is recorded before any early return, so later value updates and banner
				// refreshes still revisit it even when no sub node was built.
				if (!NavigationTreeNodes.ContainsKey(treeRoot))
				{
					NavigationTreeNodes.Add(treeRoot, null);
					
				}

				if (!NavigationTreePages.ContainsKey(treeRoot))
				{
					NavigationTreePages.Add(
						treeRoot,
						new Dictionary<string, IDBTreePage>());
				}

				// When the display is not on, the method returns with the node value still null; a
				// later value update then triggers a full build for this root.
				if (DevicePropertyState.DISPLAY_ON != sDeviceDFP.DeviceInfo.DisplayState)
				{
					return;
				}

				// If the connector or audio state changed, RefreshBanner rebuilds every recorded
				// root, which re-enters this method. The nested call finds the fields already
				// updated, so its own RefreshBanner returns false and the recursion stops after
				// one level.
				RefreshBanner(sDeviceDFP);

				string
					dfpAttributesHelp,
					troubleShootHelp,
					colorCorrectionHelp,
					displayScalingHelp,
					lcdOverdriveHelp,
					pixelFormatHelp;

				// DisplayPort takes precedence over audio. A DisplayPort connector with audio uses
				// the DP keys, HDMI with audio uses the DTV keys, and any connector without audio
				// that is not DisplayPort uses the DFP keys.
				if(Connector.DisplayPort == connectorType)
				{
					dfpAttributesHelp = DP_ATTRIBUTES_HELP;
					troubleShootHelp = DP_TROUBLESHOOT_HELP;
					colorCorrectionHelp = DP_COLOURCLARITY_HELP;
					displayScalingHelp = DP_DISPLAYSCALING_HELP;
					lcdOverdriveHelp = DP_LCDOVERDRIVE_HELP;
					pixelFormatHelp = DP_PIXELFORMAT_HELP;
				}
				else if (isBaseAudioSupported)
				{
					dfpAttributesHelp = DTV_ATTRIBUTES_HELP;
					troubleShootHelp = DTV_TROUBLESHOOT_HELP;
					colorCorrectionHelp = DTV_COLOURCLARITY_HELP;
					displayScalingHelp = DTV_DISPLAYSCALING_HELP;
					lcdOverdriveHelp = DTV_LCDOVERDRIVE_HELP;
					pixelFormatHelp = DTV_PIXELFORMAT_HELP;
				}
				else
				{
					dfpAttributesHelp = DFP_ATTRIBUTES_HELP;
					troubleShootHelp = DFP_TROUBLESHOOT_HELP;
					colorCorrectionHelp = DFP_COLOURCLARITY_HELP;
					displayScalingHelp = DFP_DISPLAYSCALING_HELP;
					lcdOverdriveHelp = DFP_LCDOVERDRIVE_HELP;
					pixelFormatHelp = DFP_PIXELFORMAT_HELP;
				}

				// With a real driver the display must appear in the adapter's current display ID
				// mapping; with NullDriver the check is skipped and the leaf is always shown.
				bool leafVisible = false;
				if (!sDeviceDFP.NullDriver)
				{
					foreach (DisplayIDInfo tempDisplayIDInfo in
						((SGraphicsAdapter)Adapter.SAdapter).DisplaysManagerInfo.Mapping.Control.Current.DisplayIDList)
					{
						if (tempDisplayIDInfo.DisplayIndex.Equals(sDeviceDFP.DeviceInfo.DisplayIndex))
						{
							leafVisible = true;
						}
					}
				}
				else
				{
					leafVisible = true;
				}

				if (!leafVisible)
					return;

				// The sub node is forced visible, so the next check only filters out a null result
				// from Add.
				subNode = ((IDBTreeNodeParent)treeRoot).Add(DBTreeNodes.SUB_DISPLAY_DFP);

				if (subNode != null)
				{
					subNode.Visible = true;					
				}

				if ((subNode != null) && subNode.Visible)
				{
					if (CheckPageUsability(LEAF_DFP_ATTRIBUTES) && IsWorkStation_)
					{
						treePage_Attributes = ((IDBTreeNodeParent)subNode).Add(LEAF_DFP_ATTRIBUTES, this, attributesControl, dfpAttributesHelp);
						if (treePage_Attributes != null)
						{
							treePage_Attributes.Visible = true;
							treePage_Attributes.LeafNode.Visible = true;							
							treePage_Attributes.AddKeyWord(Localization.Foundation.Private.DeviceDFP.DeviceDFPAttributesKeyWord);
						}
					}


					if (CheckPageUsability(LEAF_DFP_COLORCORRECTION) && IsWorkStation_)
					{
						// The desktop size is queried from ADL. If the entry point is missing or
						// the call fails, an error is logged and the width stays 0, which still
						// passes the width test below.
						int desktopHeight = 0, desktopWidth = 0, orientation = 0;

						if (ADL.ADL.ADL_Adapter_BigSW_Info_Get == null || ADL.ADL.ADL_Adapter_BigSW_Info_Get(Adapter.SAdapter.Index, ref desktopWidth, ref desktopHeight, ref orientation) != ADL.ADL.ADL_OK)
						{
							LogMessages.LogError("FAILED: ADL.ADL.ADL_Adapter_Primary_Set");
						}

						// The colour correction page is added only up to this width. For example,
						// a width of 1920 adds the page and a width of 2560 does not.
						if (desktopWidth <= 2016)
						{
							treePage_ColorCorrection = ((IDBTreeNodeParent)subNode).Add(LEAF_DFP_COLORCORRECTION, this, colourCorrectionControl, colorCorrectionHelp);
							if (treePage_ColorCorrection != null)
							{
								treePage_ColorCorrection.Visible = true;
								treePage_ColorCorrection.LeafNode.Visible = true;								
								treePage_ColorCorrection.AddKeyWord(Localization.Foundation.Private.DeviceProperty.DeviceColorCorrectionKeyWord);
							}
						}
					}

					if (CheckPageUsability(LEAF_DFP_HDTV) && IsWorkStation_)
					{
						treePage_HDTVSupport = ((IDBTreeNodeParent)subNode).Add(LEAF_DFP_HDTV, this, troubleShootControl, troubleShootHelp);
						if (treePage_HDTVSupport != null)
						{
							treePage_HDTVSupport.Visible = true;
							treePage_HDTVSupport.LeafNode.Visible = true;							
							treePage_HDTVSupport.AddKeyWord(Localization.Foundation.Private.DeviceDFP.DeviceDFPHDTVKeyWord);
						}
					}

					// The overdrive page is not tied to the workstation flag; only
					// CheckPageUsability gates it.
					if (CheckPageUsability(LEAF_DFP_LCDOVERDRIVE))
					{
						treePage_LCDOverdrive = ((IDBTreeNodeParent)subNode).Add(LEAF_DFP_LCDOVERDRIVE, this, lcdOverdriveControl, lcdOverdriveHelp);
						if (treePage_LCDOverdrive != null)
						{
							treePage_LCDOverdrive.Visible = true;
							treePage_LCDOverdrive.LeafNode.Visible = true;
							treePage_LCDOverdrive.AddKeyWord(Localization.Foundation.Private.DeviceProperty.DeviceOverdriveKeyWord);
						}
					}
                    if (CheckPageUsability(LEAF_DFP_SPLITDISPLAY))
                    {
						treePage_SplitDisplay = ((IDBTreeNodeParent)subNode).Add(LEAF_DFP_SPLITDISPLAY, this, splitDisplayControl, DFP_SPLITDISPLAY_HELP);
						if (treePage_SplitDisplay != null)
						{
							treePage_SplitDisplay.Visible = true;
							treePage_SplitDisplay.LeafNode.Visible = true;
							treePage_SplitDisplay.AddKeyWord(Localization.Foundation.Private.DeviceProperty.DeviceSplitDisplayKeyWord);
						}
                    }

				}

				// Results are recorded for all seven page IDs, with pages that were not created
				// stored as null. The other handlers read pages only for roots whose node value is
				// non-null, which is set here, so every ID lookup they perform finds a key.
				NavigationTreeNodes[treeRoot] = subNode;
				NavigationTreePages[treeRoot][LEAF_DFP_ATTRIBUTES] = treePage_Attributes;
				NavigationTreePages[treeRoot][LEAF_DFP_HDTV] = treePage_HDTVSupport;
				NavigationTreePages[treeRoot][LEAF_DFP_COLORCORRECTION] = treePage_ColorCorrection;
				NavigationTreePages[treeRoot][LEAF_DFP_LCDOVERDRIVE] = treePage_LCDOverdrive;
				NavigationTreePages[treeRoot][LEAF_DFP_PIXELFORMAT] = treePage_PixelFormat;
                NavigationTreePages[treeRoot][LEAF_DFP_SPLITDISPLAY] = treePage_SplitDisplay;
				NavigationTreePages[treeRoot][LEAF_DFP_CUSTOMRESOLUTIONS] = treePage_CustomResolutions;
			}
			catch (Exception e)
			{
				// Exceptions are logged with a tree-building message, and the dictionaries keep
				// whatever was recorded before the failure.
				LogMessages.Exception(e, "Building Tree failed!!");
			}
		}
		#endregion

		#region DESTRUCTION
		/// <summary>
		/// On a factory restore, the custom resolution controller resets its settings first; then
		/// each root that has a sub node and a custom resolution page has that page deleted and its
		/// tree rebuilt.
		/// </summary>
		private void preferencesMenuEvents_FactoryRestored(object sender, MenuEventArgs e)
		{
			try
			{
				if (CustomResControl != null)
				{
					CustomResControl.RestoreFactorySettings();

					//rebuild custom resolution navigation tree
					IDBTreePage
						treePage_CustomResolutions = null;

					Dictionary
								<IDBTreeNodeRoot,
									IDBTreeNodeSub> NavigationTreeNodesClone =
									new Dictionary
										<IDBTreeNodeRoot,
											IDBTreeNodeSub>();

					foreach (KeyValuePair<IDBTreeNodeRoot,
					IDBTreeNodeSub> kvp in NavigationTreeNodes)
					{
						NavigationTreeNodesClone.Add(kvp.Key, kvp.Value);
					}
					// Iterate over a copy, since rebuilding the tree updates NavigationTreeNodes
					foreach (KeyValuePair<IDBTreeNodeRoot, IDBTreeNodeSub> kvp in NavigationTreeNodesClone)
					{
						// Roots without a sub node are skipped, and for them the page dictionary
						// may hold no entries at all.
						if (kvp.Key != null && kvp.Value != null)
						{
							treePage_CustomResolutions = NavigationTreePages[kvp.Key][LEAF_DFP_CUSTOMRESOLUTIONS];
							if (treePage_CustomResolutions != null)
							{
								treePage_CustomResolutions.Delete();
								BuildNavigationTree(kvp.Key);
							}
						}
					}
				}

			}
			catch (Exception exception)
			{
				LogMessages.Exception(exception);
			}
		}

		/// <summary>
		/// Destruction.
		/// </summary>
		public override void Destroy_Client()
		{
			// Unregisters preview mode first, then destroys each settings control and nulls its
			// field, so a later Initialize_Client creates fresh controls.
			try
			{
				(((BaseAspect)this).SAspect.IAspect
					as IGraphicsAspect)
					.UnregisterPreviewMode(this);

				if (colourCorrectionControl != null)
				{
					colourCorrectionControl.Destroy_Client();
				}
				colourCorrectionControl = null;

				if (displayScalingControl != null)
				{
					displayScalingControl.Destroy_Client();
				}
				displayScalingControl = null;

				if (lcdOverdriveControl != null)
				{
					lcdOverdriveControl.Destroy_Client();
				}
				lcdOverdriveControl = null;

				if (pixelFormatControl != null)
				{
					pixelFormatControl.Destroy_Client();
				}
				pixelFormatControl = null;

				if (attributesControl != null)
				{
					attributesControl.Destroy_Client();
				}
				attributesControl = null;

				if (troubleShootControl != null)
				{
					troubleShootControl.Destroy_Client();
				}
				troubleShootControl = null;

				if (splitDisplayControl != null)
				{
					splitDisplayControl.Destroy_Client();
				}
				splitDisplayControl = null;

				if (CustomResControl != null)
					CustomResControl.Destroy();
				CustomResControl = null;

				// Removes the factory-restore handler added in Initialize_Client.
				ServiceLocator.Instance.GetService<IPreferencesMenuEvents>().FactoryRestored -= preferencesMenuEvents_FactoryRestored;

				subNodeText = null;
				advTreeTextRootSub = null;
				// Unsubscribes only if Initialize_Client actually subscribed, and clears the flag
				// so a later initialisation can subscribe again.
				if (hasRegisteredAspectValueUpdated)
				{
					this.ValueUpdated -= dfpNotifyAspectValueUpdated;
					hasRegisteredAspectValueUpdated = false;
				}


				// Detaches this instance's revert handler and clears the field, so a later
				// PixelFormat_RevertInitialize hooks it again.
				if (RequestRevertDialog_ != null)
				{
					DBUI.IDBForm
						.RevertAfterComponentUpdated
							-= RequestRevertDialog_;
					RequestRevertDialog_ = null;
				}


			}
			catch (Exception e)
			{
				LogMessages.Exception(e);
			}
		}

		/// <summary>
		/// Non-client teardown does nothing here; all per-instance release is done in
		/// Destroy_Client.
		/// </summary>
		public override void Destroy()
		{
		}

		/// <summary>
		/// Clears the shared localisation keys, so the next constructor recreates them using its
		/// own name as the sub group.
		/// </summary>
		public static void Cleanup()
		{
			advTreeTextRootSubKey = null;
			HotkeyDisableSplitDisplayKey_ = null;
			HotkeyEnableSplitDisplayKey_ = null;
			HotkeyToggleSplitDisplayKey_ = null;
		}


		/// <summary>
		/// Assigning null through the property disposes the shared StringHolder; then each control
		/// type's static client cleanup runs.
		/// </summary>
		public static void Cleanup_Client()
		{
			if (stringHolder != null)
			{
				stringHolder = null;
			}

			DB_DeviceDFPAttributesControl.Cleanup_Client();
			DB_DeviceDFPTroubleShootControl.Cleanup_Client();
			DB_DeviceDFPColourCorrectionControl.Cleanup_Client();
			DB_DeviceDFPLcdOverdriveControl.Cleanup_Client();
			DB_DeviceDFPPixelFormatControl.Cleanup_Client();
			DB_DeviceDFPSplitDisplayControl.Cleanup_Client();
			DB_DFPCustomResViewModelController.Cleanup();
		}

		#endregion

		#region UTILITIES
		/// <summary>
		/// Maps a page ID to its visibility rule on the device aspect. NullDriver makes every
		/// listed page usable except LCD overdrive, and an unknown ID or a non-DFP aspect yields
		/// false.
		/// </summary>
		private bool CheckPageUsability(string pageID)
		{
			bool result = false;
			SDeviceDFP
				sDeviceDFP =
					((BaseAspect)this).SAspect
						as SDeviceDFP;

			if (sDeviceDFP != null)
			{
				if (pageID.Equals(LEAF_DFP_ATTRIBUTES))
				{
					// Attributes are usable when any of the DFP info text, alternate DVI or reduce
					// DVI settings is visible.
					result = sDeviceDFP.NullDriver ||
						sDeviceDFP.DFPInfoText.VisibleToPRIRETIA
						|| sDeviceDFP.AlternateDVISettingControls
							.VisibleToPRIRETIA || sDeviceDFP.ReduceDVISettingControls
							.VisibleToPRIRETIA || sDeviceDFP.DFPInfoText
							.VisibleToPRIRETIA;
				}

				else if (pageID.Equals(LEAF_DFP_HDTV))
				{
					// HDTV requires both a forced HDTV troubleshoot mode (see ShowHDTVSupport) and
					// visible troubleshoot controls.
					result = sDeviceDFP.NullDriver || (ShowHDTVSupport((SDeviceDFP)((BaseAspect)this).SAspect) && sDeviceDFP.TroubleShootControls.VisibleToPRIRETIA);
				}

				else if (pageID.Equals(LEAF_DFP_PIXELFORMAT))
				{
					result = sDeviceDFP.NullDriver || sDeviceDFP.PixelFormat.VisibleToPRIRETIA;
				}

				else if (pageID.Equals(LEAF_DFP_COLORCORRECTION))
				{
					result = sDeviceDFP.NullDriver || sDeviceDFP.ColourCorrection.VisibleToPRIRETIA;
				}

				else if (pageID.Equals(LEAF_DFP_LCDOVERDRIVE))
				{
					result = false;
				}
                else if (pageID.Equals(LEAF_DFP_SPLITDISPLAY))
                {
                    result = sDeviceDFP.NullDriver || sDeviceDFP.SplitDisplay.VisibleToPRIRETIA;
                }
				else if (pageID.Equals(LEAF_DFP_CUSTOMRESOLUTIONS))
				{
					result = sDeviceDFP.NullDriver || sDeviceDFP.CustomResolutionsControls.VisibleToPRIRETIA;
				}
			}

			return result;
		}

		/// <summary>
		/// Picks the menu label from the cached audio and connector state. Without audio,
		/// DisplayPort maps to the DP label and everything else to DVI; with audio, DisplayPort,
		/// HDMI and the rest map to their DTV labels.
		/// </summary>
		private void GetSubNodeText()
		{
			if (!isBaseAudioSupported)
			{
				if (Connector.DisplayPort == connectorType)
					subNodeText = Localization.Foundation.Private.DeviceDFP.lblMenu_DP_DPText;
				else
					subNodeText = Localization.Foundation.Private.DeviceDFP.lblMenu_DP_DVIText;
			}
			else
			{
				if (Connector.DisplayPort == connectorType)
				{
					subNodeText = Localization.Foundation.Private.DeviceDFP.lblMenu_DTV_DPText;
				}
				else if (Connector.HDMI == connectorType)
				{
					subNodeText = Localization.Foundation.Private.DeviceDFP.lblMenu_DTV_HDMIText;
				}
				else
				{
					subNodeText = Localization.Foundation.Private.DeviceDFP.lblMenu_DTV_DVIText;
				}
			}
			
		}

		/// <summary>
		/// Recomputes the sub node and leaf texts, re-registers the localisation, and then rebuilds
		/// the tree for every recorded root.
		/// </summary>
		private void RefreshBannerRootMenuText()
		{
			try
			{
				GetSubNodeText();
				advTreeTextRootLeaf = subNodeText + " " + nDisplayIndex;
				advTreeTextRootSub = "Sub." + advTreeTextRootLeaf;
				DBUI.IDBForm
					.AddLocalisation(
						advTreeTextRootSubKey,
						advTreeTextRootLeaf);

				// A copy is enumerated, as BuildNavigationTree sets values of NavigationTreeNodes.
				foreach (KeyValuePair<IDBTreeNodeRoot, IDBTreeNodeSub> kvp in new Dictionary<IDBTreeNodeRoot, IDBTreeNodeSub>(NavigationTreeNodes))
				{
					BuildNavigationTree(kvp.Key);
				}
			}
			catch (Exception e)
			{
				LogMessages.Exception(e);
			}
		}


		/// <summary>
		/// Compares the live audio and connector values with the cached ones and stores any change.
		/// It returns true when either differs, and in that case triggers a full menu text refresh
		/// and tree rebuild.
		/// </summary>
		private bool RefreshBanner(SDeviceDFP sDeviceDFP)
		{
			bool result = false;
			try
			{
				bool tempAudioSupported = sDeviceDFP.DFPInfoText.Control.Current.IsBaseAudioSupported;
				if (isBaseAudioSupported != tempAudioSupported)
				{
					isBaseAudioSupported = tempAudioSupported;
					result = true;
				}

				Connector tempConnector = sDeviceDFP.DFPInfoText.Control.Current.ConnectorType;
				if (connectorType != tempConnector)
				{
					connectorType = tempConnector;
					result = true;
				}

				if (result) 
					RefreshBannerRootMenuText();
				
			}
			catch (Exception e)
			{
				// Only the message is logged and false is returned, so the caller treats the
				// banner as unchanged.
				LogMessages.LogError(e.Message);
			}
			return result;
		}

		/// <summary>
		/// HDTV support is shown when any of the five forced modes is enabled in the requested
		/// troubleshoot settings, unless the HideHDTVSupportForDFP setting reads true. A null
		/// aspect or an exception yields false.
		/// </summary>
		private Boolean ShowHDTVSupport(SDeviceDFP s)
		{
			Boolean hasHdtvVideos = false;
			try
			{
				if (s != null)
				{
					TroubleShoot
						tR = s.TroubleShootControls
							.Control.Requested;
					hasHdtvVideos =
						(tR.Force1080i30TroubleShootEnabled ||
						(tR.Force1080p60TroubleShootEnabled ||
						(tR.Force720p60TroubleShootEnabled ||
						(tR.Force720p50TroubleShootEnabled ||
						tR.Force1080i25TroubleShootEnabled))));

					if (hasHdtvVideos)
						hasHdtvVideos =
							!Services.TRUE(
							Settings.ReadSetting(
							DeviceDFPLocation,
							"HideHDTVSupportForDFP"));
				}
			}
			catch (Exception e)
			{
				LogMessages.Exception(e);
			}

			return hasHdtvVideos;
		}

		/// <summary>
		/// Static, so it hooks every instance in the shared list. The null check stops an instance
		/// from being subscribed twice across repeated calls.
		/// </summary>
		public static void PixelFormat_RevertInitialize()
		{
			try
			{
				foreach (DB_DeviceDFP tempDB_DVF in Db_DeviceDFPs_)
				{
					if (tempDB_DVF.RequestRevertDialog_ == null)
					{
						tempDB_DVF.RequestRevertDialog_ = new RequestRevertDialog(tempDB_DVF.PixelFormat_RevertAfterComponentUpdated);
						DBUI.IDBForm
							.RevertAfterComponentUpdated
								+= tempDB_DVF.RequestRevertDialog_;
					}
				}
			}
			catch(Exception e)
			{
				LogMessages.Exception(e);
			}
			
		}

		/// <summary>
		/// Runs after a component update. If a restore is available, the revert dialog is shown: a
		/// true answer restores the settings and returns true, any other answer keeps them. With no
		/// restore available, no dialog is shown and the method returns false.
		/// </summary>
		bool PixelFormat_RevertAfterComponentUpdated()
		{
			bool shouldRestore = false;
			if (((ICCAA)(SAspect.IAspect as IDeviceDFP)).IsRestoreAvailable())
			{
				if (Revert_DFPSettingsForm.Revert_DFPSettings(((IWPFWindow)DBUI.IDBForm).FormHandle))
				{
					((ICCAA)(SAspect.IAspect as IDeviceDFP)).Restore();
					shouldRestore = true;
				}
				else
				{
					((ICCAA)(SAspect.IAspect as IDeviceDFP)).Keep();
				}
			}

			return shouldRestore;
		}

		#endregion

		#endregion METHODS

		#endregion

		#region EVENT METHODS

		#region INTERNAL METHODS

		/// <summary>
		/// Adopts the new aspect state, then either relies on RefreshBanner's rebuild or updates
		/// the existing pages in place.
		/// </summary>
		private void DB_DeviceDFP_AspectValueUpdated(INamed sender, SCCAA newSCCAA)
		{
			try
			{
				SAspect
					sAspect =
					newSCCAA as SAspect;

				// A value that isn't an SAspect is ignored, and the current aspect is left
				// unchanged.
				if (sAspect == null)
				{
					return;
				}
				else
				{
					((BaseAspect)this).SAspect = sAspect;
				}

				SDeviceDFP
					sDeviceDFP =
						((BaseAspect)this).SAspect as SDeviceDFP;

				if (sDeviceDFP != null)
				{
					// When the banner changed, RefreshBanner has already rebuilt every root, so
					// the in-place update below runs only when it did not.
					if (!RefreshBanner(sDeviceDFP))
					{
						// Visibility here always requires the display to be in the adapter's
						// current mapping list.
						bool leafVisible = false;
						foreach (DisplayIDInfo tempDisplayIDInfo in
							((SGraphicsAdapter)Adapter.SAdapter).DisplaysManagerInfo.Mapping.Control.Current.DisplayIDList)
						{
							if (tempDisplayIDInfo.DisplayIndex.Equals(sDeviceDFP.DeviceInfo.DisplayIndex))
							{
								leafVisible = true;
							}
						}




						Dictionary
						<IDBTreeNodeRoot,
							IDBTreeNodeSub> NavigationTreeNodesClone = 
							new Dictionary
								<IDBTreeNodeRoot,
									IDBTreeNodeSub>();

						foreach (KeyValuePair<IDBTreeNodeRoot,
						IDBTreeNodeSub> kvp in NavigationTreeNodes)
						{
							NavigationTreeNodesClone.Add(kvp.Key, kvp.Value);
						}
						// Iterate over a copy, since rebuilding the tree updates NavigationTreeNodes
						foreach (KeyValuePair<IDBTreeNodeRoot, IDBTreeNodeSub>
							kvp in NavigationTreeNodesClone)
						{
							if (kvp.Key != null)
							{
								// Each root is updated inside its own transaction. A root with no
								// sub node gets a full BuildNavigationTree, and one with a sub
								// node has its existing pages re-evaluated.
								kvp.Key.UpdateTransaction(this, delegate (object[] unused)
								{
									if (kvp.Value == null)
									{
										
											BuildNavigationTree(kvp.Key);

									}
									else
									{

										IDBTreePage
											treePage_Attributes = NavigationTreePages[kvp.Key][LEAF_DFP_ATTRIBUTES];

										IDBTreePage
											treePage_ColorCorrection = NavigationTreePages[kvp.Key][LEAF_DFP_COLORCORRECTION];

										IDBTreePage
											treePage_HDTVSupport = NavigationTreePages[kvp.Key][LEAF_DFP_HDTV];

										IDBTreePage
											treePage_LCDOverdrive = NavigationTreePages[kvp.Key][LEAF_DFP_LCDOVERDRIVE];

										IDBTreePage
											treePage_PixelFormat = NavigationTreePages[kvp.Key][LEAF_DFP_PIXELFORMAT];

										IDBTreePage
											treePage_SplitDisplay = NavigationTreePages[kvp.Key][LEAF_DFP_SPLITDISPLAY];
										IDBTreePage
											treePage_CustomResolutions = NavigationTreePages[kvp.Key][LEAF_DFP_CUSTOMRESOLUTIONS];

										// The pages stay visible only while the display is on,
										// unless NullDriver is set.
										bool UIvisibility = sDeviceDFP.NullDriver || (DevicePropertyState.DISPLAY_ON == sDeviceDFP.DeviceInfo.DisplayState);

										if (treePage_Attributes != null)
										{
											// A page's visibility is the conjunction of mapping
											// presence, display state and its page usability rule;
											// pages that were never created are left alone.
											treePage_Attributes.Visible = leafVisible && UIvisibility && CheckPageUsability(LEAF_DFP_ATTRIBUTES);

										}

										if (treePage_ColorCorrection != null)
										{
											treePage_ColorCorrection.Visible = leafVisible && UIvisibility && CheckPageUsability(LEAF_DFP_COLORCORRECTION);

										}

										if (treePage_HDTVSupport != null)
										{
											treePage_HDTVSupport.Visible = leafVisible && UIvisibility && CheckPageUsability(LEAF_DFP_HDTV);
											
										}

										if (treePage_LCDOverdrive != null)
										{
											treePage_LCDOverdrive.Visible = leafVisible && UIvisibility && CheckPageUsability(LEAF_DFP_LCDOVERDRIVE);

										}

										if (treePage_PixelFormat != null)
										{
											treePage_PixelFormat.Visible = leafVisible && UIvisibility && CheckPageUsability(LEAF_DFP_PIXELFORMAT);
											
										}

										if (treePage_SplitDisplay != null)
										{
											treePage_SplitDisplay.Visible = leafVisible && UIvisibility && CheckPageUsability(LEAF_DFP_SPLITDISPLAY);

										}

										if (treePage_CustomResolutions != null)
										{
											treePage_CustomResolutions.Visible = leafVisible && UIvisibility && CheckPageUsability(LEAF_DFP_CUSTOMRESOLUTIONS);
											
										}

										// The display's actual adapter index overrides this
										// adapter's index unless it is -1. The device name of that
										// adapter is then stored and pushed to the overdrive
										// control.
										int tempAdapter = ((BaseAspect)this).Adapter.SAdapter.Index;
										if (sDeviceDFP.DeviceInfo.ActualAdapterIndex != -1)
										{
											tempAdapter = sDeviceDFP.DeviceInfo.ActualAdapterIndex;
										}

										SGraphicsAdapter tempSGraphicsAdapter = (SGraphicsAdapter)(((BaseAspect)this).Adapter.Caste.SCaste.ICaste.GetSAdapter(tempAdapter));
										if (tempSGraphicsAdapter != null)
										{
											DisplayName = tempSGraphicsAdapter.DispDeviceName;
											(lcdOverdriveControl as DB_DeviceDFPLcdOverdriveControl).SetDisplayName(DisplayName);
										}

									}
								}, null);
							}
						}
					}
				}


			}
			catch (Exception e)
			{
				LogMessages.Exception(e, @"aspect value update failed!");
			}
		}

		/// <summary>
		/// Reads the three split view hotkey captions from the localisation resources.
		/// </summary>
		private void GetHotkeysNames()
		{
			HotkeyDisableSplitDisplay_ = Localization.Foundation.Private.DeviceProperty.lblDisableSplitViewHotkey;
			HotkeyEnableSplitDisplay_ = Localization.Foundation.Private.DeviceProperty.lblEnableSplitViewHotkey;
			HotkeyToggleSplitDisplay_ = Localization.Foundation.Private.DeviceProperty.lblToggleSplitDisplayHotkey;
		}

		/// <summary>
		/// Binds each caption to its static localisation key on the dashboard form; GetHotkeysNames
		/// must run first or empty strings are registered.
		/// </summary>
		private void AddHotkesy()
		{
			IDBForm iDBForm = DBUI.IDBForm;
			iDBForm.AddLocalisation(HotkeyDisableSplitDisplayKey_, HotkeyDisableSplitDisplay_);
			iDBForm.AddLocalisation(HotkeyEnableSplitDisplayKey_, HotkeyEnableSplitDisplay_);
			iDBForm.AddLocalisation(HotkeyToggleSplitDisplayKey_, HotkeyToggleSplitDisplay_);			
		}

		#endregion INTERNAL

		#endregion EVENT METHODS
	}
}
