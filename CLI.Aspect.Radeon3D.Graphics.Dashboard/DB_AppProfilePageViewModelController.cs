/*
 * Drives a dashboard page that lists saved 3D application profiles and shows, for each GPU, a
 * readable summary of the settings stored in the selected profile. DoShow captures the graphics
 * caste and asks the aspect to initialise its profiles. DoAspectValueChanges then rebuilds the
 * application list from the new settings and restores or picks a selection. The selection command
 * finds the chosen profile's per-GPU tables and runs GetRowViewModels, which normalises keys and
 * calls one Parse method per setting group to append label/value rows. The remove and load
 * commands confirm with a dialog and pass the selected file path to the aspect.
 */
#region
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media.Imaging;
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.CCCMessageBox;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Client.Controls;
using VELVIVEX.Localization.Foundation.Private;
using VELVIVEX.LOG.Foundation;
#endregion
namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Dashboard
{
    using Radeon3D = VELVIVEX.Localization.Foundation.Private.Radeon3D;

    /// <summary>
    /// This is the Controller class for the ViewModel in a DBPage with MVVM architecture
    /// </summary>
    internal sealed class DB_AppProfilePageViewModelController : DBPageViewModelController
    {
        /// <summary>
        /// The base constructor creates the view model, and it is cast back here so the commands
        /// and properties below can be set on its concrete type.
        /// </summary>
        internal readonly DB_AppProfilePageViewModel DB_AppProfilePageViewModel_;
        /// <summary>
        /// DoShow sets this from the shown page's adapter. Link_Click, GetASICFromBDF and
        /// GetSRadeon3DFromBDF walk its adapter list, so they rely on DoShow having run first.
        /// </summary>
        IDBGraphicsCaste iDBGraphicsCaste;
          #region Constructor
        /// <summary>
        /// Hands a new view model to the base and asks for aspect-change notifications, which
        /// arrive through DoAspectValueChanges.
        /// </summary>
        internal DB_AppProfilePageViewModelController(string name) : base(new DB_AppProfilePageViewModel(),
            name, null, DBPageViewModelController_Notification_Type.DBAspect_Changes)
        {
            DB_AppProfilePageViewModel_ = ViewModel as DB_AppProfilePageViewModel;
            // Wires the list selection and the two buttons to the private handlers below; none of
            // the handlers reads its arg parameter.
            DB_AppProfilePageViewModel_.AppListBoxSelectionChangedCommand = new RelayCommand(AppListBoxSelectionChanged_Command);
            DB_AppProfilePageViewModel_.RemoveButtonCommand = new RelayCommand(RemoveButton_Command);
            DB_AppProfilePageViewModel_.LoadButtonCommand = new RelayCommand(LoadButton_Command);
            // The localised no-profile message is split around its last "%s" so a clickable link
            // can take its place. For "No profiles, see %s for help" the inlines become the run
            // "No profiles, see ", the hyperlink, and the run " for help". The message must
            // contain "%s": with none, LastIndexOf gives -1 and Substring(0, -1) throws here in
            // the constructor.
            List<Inline> inlines = new List<Inline>();
            string noProfileMessage = Radeon3D.NoProfileMessage;
            int hyperlinkIndex = noProfileMessage.LastIndexOf("%s", System.StringComparison.InvariantCulture);
            inlines.Add(new Run(noProfileMessage.Substring(0, hyperlinkIndex)));

            Hyperlink hyperlink = new Hyperlink(new Run(Navigation.Leaf_3D_NP_Title));
            // The click handler navigates to the no-preview leaf; see Link_Click.
            hyperlink.Click += new RoutedEventHandler(Link_Click);

            inlines.Add(hyperlink);
            // Starts two characters after the match so the "%s" placeholder itself is not shown.
            inlines.Add(new Run(noProfileMessage.Substring(hyperlinkIndex + 2)));
            DB_AppProfilePageViewModel_.NoProfileMessage = inlines;

        }
        #endregion

        #region Properties
        /// <summary>
        /// shortcut to SRadeon3D
        /// </summary>
        private SRadeon3D SRadeon3D
        {
            get
            {
                // Null when no aspect is set or when the aspect is of another type. The selection
                // command checks for null before using it.
                return SAspect == null ? null : SAspect as SRadeon3D;
            }
        }

        /// <summary>
        /// A list of Sample values for AA
        /// </summary>
        private List<int> AASet = new List<int>(); 

        /// <summary>
        /// A list of sample values for EQAA
        /// </summary>
        private List<int> EQAASet = new List<int>();

        /// <summary>
        /// A list of sample values for displaying AA levels.
        /// When a button is defined, the sample value is postpended with a 'x' for msaa
        /// and 'f' for eqaa
        /// </summary>
        private List<string> DisplayAASet = new List<string>();

        #endregion

        #region Methods
        protected sealed override void DoDestroy()
        {
            // The view model is released before the base class tears down its own state.
            DB_AppProfilePageViewModel_.Destroy();
            base.DoDestroy();
        }

        protected sealed override bool AtDefault()
        {
            // Constant result: the page always reports itself as being at its default state.
            return true;
        }

        protected sealed override bool ShowDefault()
        {
            // Constant result: returns false on every call.
            return false;
        }

        /// <summary>
        /// Called when the Model notifies the pages DBPageViewController that its Model has changed
        /// </summary>
        /// <param name="newSCCAA">new model retrieved from the Core</param>
        protected sealed override void DoAspectValueChanges(SCCAA newSCCAA)
        {
            // Any settings object that is not an SRadeon3D fails the null check and leaves the
            // page unchanged.
            SRadeon3D settings = newSCCAA as SRadeon3D;

            if (settings != null)
            {
                // The current profiles are copied into a new list, and the loop builds one
                // AppProfileAppViewModel per profile in the same order.
                List<Application3D> lprofiles = new List<Application3D>(settings.Application3DList.AppList.Current.Application3DProfiles);
                // The new collection is built in full and assigned whole below; the collection
                // already bound to the view is not edited.
                ObservableCollection<AppProfileAppViewModel> apps = new ObservableCollection<AppProfileAppViewModel>();
                foreach (Application3D profile in lprofiles)
                {
                    AppProfileAppViewModel app = new AppProfileAppViewModel();
                    app.AppFileName = profile.FileName;
                    app.AppPath = profile.Path;
                    // AppDisplayPath starts equal to AppPath. The icon lookup joins it directly to
                    // AppFileName with no separator added.
                    app.AppDisplayPath = profile.Path;
                    app.AppProfileName = profile.ProfileName;

                    //grab icon
                    try
                    {
                        BitmapImage bitmapImage = null;
                        // Extracts the icon associated with the file, renders it to PNG in memory,
                        // and decodes that into a WPF BitmapImage at the icon's own width and
                        // height.
                        using (System.Drawing.Icon icon = System.Drawing.Icon.ExtractAssociatedIcon(app.AppDisplayPath + app.AppFileName))
                        using (System.Drawing.Bitmap bitmap = icon.ToBitmap())
                        using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream())
                        {
                            bitmap.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Png);

                            bitmapImage = new BitmapImage();
                            bitmapImage.BeginInit();
                            // OnLoad makes EndInit read the whole stream, so the image stays
                            // usable after the using blocks dispose the memory stream.
                            bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                            bitmapImage.CreateOptions = BitmapCreateOptions.IgnoreColorProfile;
                            bitmapImage.DecodePixelWidth = icon.Width;
                            bitmapImage.DecodePixelHeight = icon.Height;
                            bitmapImage.StreamSource = memoryStream;
                            bitmapImage.EndInit();
                            // Freezing makes the bitmap read-only, so it can be used from threads
                            // other than the one that created it.
                            bitmapImage.Freeze();
                        }
                        app.AppIcon = bitmapImage;
                    }
                    catch (System.Exception e)
                    {
                        // Any failure, such as a missing file, is logged and the application is
                        // still added, without an icon.
                        LogMessages.LogError(string.Format("Error getting file icon {0}{1} {2}", app.AppDisplayPath, app.AppFileName, e.ToString()));
                    }
                    apps.Add(app);
                }

                // Clears the per-GPU settings panel before the list is replaced, so it does not
                // keep showing tables built from the previous list.
                DB_AppProfilePageViewModel_.AppInfo = null;

                // The old selection is kept before AppCollection is replaced. The new list holds
                // new view-model objects, so the old selection has to be found again by value.
                AppProfileAppViewModel selectedApp = null;
                bool findSelectedApp = false;
                if (DB_AppProfilePageViewModel_.SelectedApp != null)
                {
                    selectedApp = DB_AppProfilePageViewModel_.SelectedApp;
                    findSelectedApp = true;
                }
                // AppCollection is replaced before the search, so any match found is an object
                // from the new list.
                DB_AppProfilePageViewModel_.AppCollection = apps;
                if (findSelectedApp)
                {
                    findSelectedApp = false;
                    foreach (AppProfileAppViewModel app in DB_AppProfilePageViewModel_.AppCollection)
                    {
                        // Compares file name and path with ordinal, case-sensitive equality; the
                        // profile name is not compared. The first match wins.
                        if (app.AppFileName.Equals(selectedApp.AppFileName) && app.AppPath.Equals(selectedApp.AppPath))
                        {
                            DB_AppProfilePageViewModel_.SelectedApp = app;
                            findSelectedApp = true;
                            break;
                        }
                    }
                }
                // In a non-empty list, the first entry is selected when there was no old selection
                // or it was not found. An empty list hides the profile controls and shows the
                // no-profile message with its link instead.
                if (DB_AppProfilePageViewModel_.AppCollection.Count > 0)
                {
                    if (!findSelectedApp)
                    {
                        DB_AppProfilePageViewModel_.SelectedApp = DB_AppProfilePageViewModel_.AppCollection[0];
                    }
                    DB_AppProfilePageViewModel_.ProfileControlVisibility = Visibility.Visible;
                    DB_AppProfilePageViewModel_.NoProfileMessageVisibility = Visibility.Collapsed;
                }
                else
                {
                    DB_AppProfilePageViewModel_.ProfileControlVisibility = Visibility.Collapsed;
                    DB_AppProfilePageViewModel_.NoProfileMessageVisibility = Visibility.Visible;
                }

                // The tooltip text goes through GetCrossFireText, as do the other multi-GPU
                // strings in this class.
                DB_AppProfilePageViewModel_.UseAsCurrentButtonTooltip = DB_Radeon3D.GetCrossFireText(Radeon3D.ProfileManageUseAsCurrentTooltip);

            }
        }

        protected override void DoShow(IDBTreePage pageToShow)
        {
            // Kept for the BDF lookups and the link handler. It is null when the adapter's caste
            // is not an IDBGraphicsCaste.
            iDBGraphicsCaste = pageToShow.IDBAspect.Adapter.Caste as IDBGraphicsCaste;

            // A failed cast leaves radeon3DApp null. The resulting exception is caught and logged
            // like any error from the initialisation itself, so the page is still shown.
            IRadeon3DApplicationProfilesAspect radeon3DApp = pageToShow.IDBAspect.SAspect.IAspect as IRadeon3DApplicationProfilesAspect;
            try
            {
                radeon3DApp.Init3DApplicationProfiles();
            }
            catch (System.Exception ex)
            {
                LogMessages.LogError("Error Init App Profile " + ex.ToString());
            }

            // The base show runs after the profiles are initialised, whether or not that
            // succeeded.
            base.DoShow(pageToShow);
        }

        protected override void DoShow(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            // The page being hidden is ignored; showing works exactly as in the single-argument
            // overload.
            DoShow(pageToShow);
        }

        /// <summary>
        /// Builds the per-GPU profile settings of the selected application.
        /// </summary>
        /// <param name="arg"></param>
        private void AppListBoxSelectionChanged_Command(object arg)
        {
            // Does nothing when no application is selected or the current settings are not
            // SRadeon3D.
            if (DB_AppProfilePageViewModel_.SelectedApp != null && SRadeon3D != null)
            {
                SortedDictionary<string, SortedDictionary<string, string>> allSettings = null;
                // The profile is matched by profile name, not by file path, and the first profile
                // with that name supplies the data. GetProfileDataTableByGPU gives one settings
                // table per GPU, keyed by a hex id string.
                List<Application3D> lprofiles = new List<Application3D>(SRadeon3D.Application3DList.AppList.Current.Application3DProfiles);
                foreach (Application3D profile in lprofiles)
                {
                    if (profile.ProfileName.Equals(DB_AppProfilePageViewModel_.SelectedApp.AppProfileName))
                    {
                        allSettings = profile.GetProfileDataTableByGPU();
                        break;
                    }
                }

                // When no profile matches, AppInfo keeps whatever it held before.
                if (allSettings != null)
                {
                    ObservableCollection<AppProfileGPUViewModel> TOGPUs = new ObservableCollection<AppProfileGPUViewModel>();
                    bool isFirst = true;
                    foreach (KeyValuePair<string, SortedDictionary<string, string>> pair in allSettings)
                    {
                        // The key "0xFFFF" does not name a GPU; its table is handled after this
                        // loop. Each other key is decoded into bus, device and function numbers to
                        // find the GPU's adapter name and settings.
                        if (pair.Key.Equals("0xFFFF") == false)
                        {
                            AppProfileGPUViewModel TOGPU = new AppProfileGPUViewModel();
                            // For example, key "0x0100" decodes to bus 1, device 0, function 0,
                            // and the adapter with those numbers supplies the name.
                            BDF bdf = ParseBDF(pair.Key);
                            TOGPU.GPUBDF = bdf;
                            TOGPU.GPUName = GetASICFromBDF(bdf);
                            // When no adapter has the same bus, device and function, the table's
                            // "ASICName" entry supplies the name.
                            if (string.IsNullOrEmpty(TOGPU.GPUName))
                            {
                                string unknownGPUText = "Unknown GPU";
                                pair.Value.TryGetValue("ASICName",  out unknownGPUText );
                                TOGPU.GPUName = unknownGPUText;
                            }
                            // The GPU's own SRadeon3D supplies the instance names that serve as
                            // table keys. When no Radeon3D aspect matches the numbers, the page's
                            // current settings are used.
                            SRadeon3D gpuSRaeon3D = GetSRadeon3DFromBDF(bdf);
                            if (gpuSRaeon3D == null)
                            {
                                gpuSRaeon3D = SAspect as SRadeon3D;
                            }
                            if (isFirst)
                            {
                                TOGPU.IsTableExpanded = true;
                                isFirst = false;
                            }
                            else
                            {

                                TOGPU.IsTableExpanded = true;
                            }
                            TOGPU.AppProfileSettings = new ObservableCollection<RowViewModel>();
                            // Rows from the GPU's own table come first in its list.
                            List<RowViewModel> tos = GetRowViewModels(pair.Value, gpuSRaeon3D);
                            if (tos != null)
                            {
                                foreach (RowViewModel to in tos)
                                {
                                    TOGPU.AppProfileSettings.Add(to);
                                }
                            }
                            TOGPUs.Add(TOGPU);
                        }
                    }
                    // The "0xFFFF" table applies to every GPU. Its rows are built against each
                    // GPU's SRadeon3D and appended after that GPU's own rows. With keys "0x0100"
                    // and "0xFFFF", the single GPU entry gets its own rows followed by the shared
                    // ones.
                    if (allSettings.ContainsKey("0xFFFF"))
                    {
                        SortedDictionary<string, string> apuSettingTable = allSettings["0xFFFF"];
                        foreach (AppProfileGPUViewModel TOGPU in TOGPUs)
                        {
                            SRadeon3D gpuSRaeon3D = GetSRadeon3DFromBDF(TOGPU.GPUBDF);
                            if (gpuSRaeon3D == null)
                            {
                                gpuSRaeon3D = SAspect as SRadeon3D;
                            }
                            // Rows are built once per GPU because GetRowViewModels looks up keys
                            // through the SRadeon3D it is given.
                            List<RowViewModel> tos = GetRowViewModels(apuSettingTable, gpuSRaeon3D);
                            if (tos != null)
                            {
                                foreach (RowViewModel to in tos)
                                {
                                    TOGPU.AppProfileSettings.Add(to);
                                }
                            }
                        }
                    }
                    // AppInfo is replaced only after every GPU entry is complete.
                    DB_AppProfilePageViewModel_.AppInfo = TOGPUs;
                }
                
            }
        }

        private void RemoveButton_Command(object arg)
        {
            // Asks for confirmation with a Yes/No warning dialog owned by the dashboard window;
            // any answer other than Yes does nothing.
            CCCMessageBox messBox = new CCCMessageBox(Radeon3D.ProfileManageConfirmDeleteDialog, Radeon3D.ProfileManageConfirmDeleteTitle, CCCMessageBox.IMAGEID.WARNING, new long[] { CCCMessageBox.IDYES, CCCMessageBox.IDNO });
            // ShowDialog blocks until the user answers and returns the id of the chosen button.
            long retVal = messBox.ShowDialog(DBUI.WPFWindow);
            if (CCCMessageBox.IDYES == retVal)
            {
                IRadeon3DApplicationProfilesAspect radeon3DApp = SRadeon3D.IAspect as IRadeon3DApplicationProfilesAspect;
                try
                {
                    if (DB_AppProfilePageViewModel_.SelectedApp != null)
                    {
                        // The delete target is the selected application's path joined directly to
                        // its file name, the same string used for its icon.
                        string filePath = DB_AppProfilePageViewModel_.SelectedApp.AppPath + DB_AppProfilePageViewModel_.SelectedApp.AppFileName;
                        radeon3DApp.Delete3DApplicationProfile(filePath);
                    }
                }
                catch (System.Exception ex)
                {
                    // Errors from the delete are only logged; the user is not told.
                    LogMessages.LogError("Error Remove App Profile " + ex.ToString()); 
                }
            }
        }

        private void LoadButton_Command(object arg)
        {
            // Dialog text and title go through GetCrossFireText; only a Yes answer continues.
            CCCMessageBox messBox = new CCCMessageBox(DB_Radeon3D.GetCrossFireText(Radeon3D.ProfileManageConfirmUseAsCurrentDialog), DB_Radeon3D.GetCrossFireText(Radeon3D.ProfileManageConfirmUseAsCurrentTitle), CCCMessageBox.IMAGEID.WARNING, new long[] { CCCMessageBox.IDYES, CCCMessageBox.IDNO });
            long retVal = messBox.ShowDialog(DBUI.WPFWindow);
            if (CCCMessageBox.IDYES == retVal)
            {
                IRadeon3DApplicationProfilesAspect radeon3DApp = SRadeon3D.IAspect as IRadeon3DApplicationProfilesAspect;
                try
                {
                    if (DB_AppProfilePageViewModel_.SelectedApp != null)
                    {
                        string filePath = DB_AppProfilePageViewModel_.SelectedApp.AppPath + DB_AppProfilePageViewModel_.SelectedApp.AppFileName;
                        // Load uses the same path-plus-file-name string as delete, and its errors
                        // are likewise only logged.
                        radeon3DApp.Load3DApplicationProfile(filePath);
                    }
                }
                catch (System.Exception ex)
                {
                    LogMessages.LogError("Error Load App Profile " + ex.ToString()); 
                }
            }
        }

        /// <summary>
        /// Eventhandler for clicking on Graphics Preview hyperlink in NoProfileMessage.  Navigate to 3D-NP Leaf
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Link_Click(object sender, RoutedEventArgs e)
        {
            // These fallback instance and leaf names are used when no adapter has a DB_Radeon3D
            // aspect.
            string instance = "Leaf_3D_NP";
            string leafName = "DB_Radeon3D";
            // The break leaves only the inner loop, so each later adapter with a DB_Radeon3D
            // aspect overwrites the values. The first such aspect of the last such adapter decides
            // the target.
            foreach (var adapter in iDBGraphicsCaste.AdapterList)
            {
                foreach (var aspect in adapter.AspectList)
                {
                    DB_Radeon3D dbAspect = aspect as DB_Radeon3D;
                    if (dbAspect != null)
                    {
                        instance = dbAspect.InstanceName;
                        leafName = dbAspect.NoPreview_LeafName;
                        break;
                    }
                }

            }
            // Navigation keeps the form's current user type, caste and adapter and changes only
            // the instance and leaf. Nothing happens when there is no form.
            IDBForm idbform = DBUI.IDBForm;
            if (idbform != null)
            {
                idbform.SelectCurrentView(idbform.UserType, idbform.CasteName, idbform.AdapterName, instance, leafName);
            }

        }

        /// <summary>
        /// Decodes a bus/device/function id packed as bus in bits 8–15, device in bits 3–7 and
        /// function in bits 0–2. For "0x0308": 0x308 is 776; bus = 776 &gt;&gt; 8 = 3; device =
        /// (776 &gt;&gt; 3) &amp; 0x1F = 97 &amp; 31 = 1; function = 776 &amp; 7 = 0. Bits above 15
        /// are dropped.
        /// </summary>
        private BDF ParseBDF(string GpuId)
        {
            BDF bdf = new BDF();
            // Every "0x" in the string is removed, not only a leading one, before the rest is
            // parsed as hex; text that is not hex makes int.Parse throw.
            int iGpuId = int.Parse(GpuId.Replace("0x", ""), System.Globalization.NumberStyles.HexNumber);
            bdf.BusNo = (iGpuId >> 8) & 0xFF;
            bdf.DeviceNo = (iGpuId >> 3) & 0x1F;
            bdf.FunctionNo = iGpuId & 0x07;
            return bdf;
        }

        /// <summary>
        /// Returns the AdapterName of the first adapter whose numbers all match. It returns an
        /// empty string when none matches or the walk throws, for example before DoShow has set the
        /// caste; the error is logged.
        /// </summary>
        private string GetASICFromBDF(BDF bdf)
        {
            try
            {
                foreach (var adapter in iDBGraphicsCaste.AdapterList)
                {
                    SGraphicsAdapter sgraphicsAdapter = adapter.SAdapter as SGraphicsAdapter;
                    if (sgraphicsAdapter != null)
                    {
                        if (sgraphicsAdapter.BDF.BusNo == bdf.BusNo
                            && sgraphicsAdapter.BDF.DeviceNo == bdf.DeviceNo
                            && sgraphicsAdapter.BDF.FunctionNo == bdf.FunctionNo)
                        {
                            return sgraphicsAdapter.AdapterName;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogMessages.LogError("DB_AppProfilePageViewModelController - cannot get ASIC name" + "\n" + ex.ToString());
            }
            return string.Empty;
        }

        /// <summary>
        /// Searches every aspect of every adapter for a DB_Radeon3D whose GetBDF matches, and
        /// returns that aspect's settings as SRadeon3D. It returns null when nothing matches, when
        /// those settings are another type, or after a logged exception.
        /// </summary>
        private SRadeon3D GetSRadeon3DFromBDF(BDF bdf)
        {
            try
            {
                foreach (var adapter in iDBGraphicsCaste.AdapterList)
                {
                    foreach (var aspect in adapter.AspectList)
                    {
                        DB_Radeon3D radeon3DAspect = aspect as DB_Radeon3D;
                        if (radeon3DAspect != null)
                        {
                            BDF gpuBDF = radeon3DAspect.GetBDF();
                            if (gpuBDF.BusNo == bdf.BusNo
                            && gpuBDF.DeviceNo == bdf.DeviceNo
                            && gpuBDF.FunctionNo == bdf.FunctionNo)
                            {
                                return radeon3DAspect.SAspect as SRadeon3D;
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogMessages.LogError("DB_AppProfilePageViewModelController - cannot get ASIC name" + "\n" + ex.ToString());
            }
            return null;
        }

        /// <summary>
        /// Construct RowViewModels for a GPU based on its settings in the table
        /// </summary>
        /// <param name="temp">Table with the GPU's setting</param>
        /// <param name="sRadeon3D">SRadeon3D of the GPU</param>
        /// <returns></returns>
        private List<RowViewModel> GetRowViewModels(SortedDictionary<string, string> temp, SRadeon3D sRadeon3D)
        {
            // Builds the display rows for one GPU table. Keys are normalised first, then each
            // Parse method appends the rows it recognises; the order of the calls below is the
            // order of the rows.
            List<RowViewModel> rowViewModels = new List<RowViewModel>();

            // Maps short key spellings found in profile tables to the long names the parsers look
            // up, so both spellings lead to the same row.
            Dictionary<string, string> driverCSESNameMap = new Dictionary<string, string>();
            // This settings appears only if TAA is enabled.
            driverCSESNameMap["AntiAliasSmpls"] = "AntiAliasSamples";
            driverCSESNameMap["EnableTrplBffr"] = "EnableTripleBuffering";
            driverCSESNameMap["TmprlAAMltplr"] = "TemporalAAMultiplier";
            driverCSESNameMap["SrfcFrmtRplcmnt"] = "SurfaceFormatReplacements";
            driverCSESNameMap["DisplayCFLo"] = "DisplayCrossfireLogo";
            driverCSESNameMap["Tessellation_OP"] = "Tessellation_OPTION";
            driverCSESNameMap["AdaptiveAAMeth"] = "AdaptiveAAMethod";

            // Each value lands under its long name. When both spellings appear, the one enumerated
            // later wins. The input is sorted, so "AntiAliasSamples" comes before "AntiAliasSmpls"
            // ('a' before 'm') and the short form's value is kept.
            SortedDictionary<string, string> properties = new SortedDictionary<string, string>();

            foreach (KeyValuePair<string, string> pair in temp)
            {
                if (driverCSESNameMap.ContainsKey(pair.Key))
                {
                    if (properties.ContainsKey(driverCSESNameMap[pair.Key]) == false)
                    {
                        properties.Add(driverCSESNameMap[pair.Key], pair.Value);
                    }
                    else
                    {
                        properties[driverCSESNameMap[pair.Key]] = pair.Value;
                    }
                }
                else
                {
                    // Keys outside the map pass through unchanged.
                    if (properties.ContainsKey(pair.Key) == false)
                    {
                        properties.Add(pair.Key, pair.Value);
                    }
                    else
                    {
                        properties[pair.Key] = pair.Value;
                    }
                }
            }
            // Each Parse method catches and logs its own exceptions, so a bad value drops only its
            // own row. ParseAA refills the shared sample-set fields on every call, so their
            // contents reflect only the GPU being parsed at the time.
            ParseMain3D(properties, sRadeon3D, ref rowViewModels);
            ParseAA(properties, sRadeon3D, ref rowViewModels);
            ParseAF(properties, sRadeon3D, ref rowViewModels);
            ParseMLF(properties, sRadeon3D, ref rowViewModels);
            ParseTessellation(properties, sRadeon3D, ref rowViewModels);
            ParseCatalystAI(properties, sRadeon3D, ref rowViewModels);
            ParseTFQ(properties, sRadeon3D, ref rowViewModels);
            ParseSurfaceFormatReplacement(properties, sRadeon3D, ref rowViewModels);
            ParseMipmap(properties, sRadeon3D, ref rowViewModels);
            ParseVSync(properties, sRadeon3D, ref rowViewModels);
            ParseAAMode(properties, sRadeon3D, ref rowViewModels);
            ParseAdaptiveAA(properties, sRadeon3D, ref rowViewModels);
            ParseGI(properties, sRadeon3D, ref rowViewModels);
            ParseTripleBuffering(properties, sRadeon3D, ref rowViewModels);
            ParseCrossFireMode(properties, sRadeon3D, ref rowViewModels);
            return rowViewModels;
        }

        private void ParseMain3D(SortedDictionary<string, string> properties, SRadeon3D sRadeon3D, ref List<RowViewModel> rowViewModels)
        {
            try
            {
                if (properties.ContainsKey(sRadeon3D.Main.Control.InstanceName))
                {
                    RowViewModel rowViewModel = new RowViewModel();
                    string mainQualityStr = properties[sRadeon3D.Main.Control.InstanceName];
                    int mainQualityInt = -1;
                    // int.TryParse sets its out argument to 0 when parsing fails, so the -1 start
                    // value never survives. A non-numeric value here shows as CustomSelection.
                    int.TryParse(mainQualityStr, out mainQualityInt);
                    // Index order: 0 CustomSelection, 1 OptimalPerformance, 2 HighPerformance, 3
                    // Balanced, 4 HighQuality, 5 OptimalQuality. A stored "4" shows HighQuality. A
                    // value outside 0 to 5 throws, which is logged, and no Main3D row is added.
                    string[] mainQualityName = { Radeon3D.CustomSelection
                                               , Radeon3D.OptimalPerformance
                                               , Radeon3D.HighPerformance
                                               , Radeon3D.Balanced
                                               , Radeon3D.HighQuality
                                               , Radeon3D.OptimalQuality
                                               };

                    rowViewModel.ItemLabel = Radeon3D.Main3D_Name;
                    rowViewModel.ItemValue = mainQualityName[mainQualityInt];

                    rowViewModels.Add(rowViewModel);
                }
            }
            catch (System.Exception ex)
            {
                LogMessages.LogError(string.Format("Error creating RowViewModel Main3D\n{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// Construct RowViewModels for AA related FIS
        /// </summary>
        /// <param name="properties">Table with the GPU's setting</param>
        /// <param name="sRadeon3D">SRadeon3D of the GPU</param>
        /// <param name="rowViewModels">Input-Output rowViewModels</param>
        private void ParseAA(SortedDictionary<string, string> properties, SRadeon3D sRadeon3D, ref List<RowViewModel> rowViewModels)
        {
            // showAAValue decides whether the sample level and filter lines are appended. The -1
            // defaults are replaced by TryParse whenever their keys exist.
            bool showAAValue = false;
            bool JasperForestSupported = false;

            int driverAAValue = -1;
            int aafValue = -1;
            int eQAAValue = 0;

            try
            {
                ///
                // Parameter control flags
                ///

                if (properties.ContainsKey(sRadeon3D.AA.Control.InstanceName))
                {
                    RowViewModel AAvm = new RowViewModel();
                    string driverAAStr = properties[sRadeon3D.AA.Control.InstanceName];
                    // A non-numeric value gives 0, which the table below treats as using the
                    // application's setting.
                    int.TryParse(driverAAStr, out driverAAValue);                    

                    //
                    // smoothvision name 
                    //

                    string strSmthVisionName;
                    properties.TryGetValue("SmthVisionName", out strSmthVisionName);
                    // With a SmthVisionName entry, the label is that name followed by the SmoothAA
                    // text; without one, it is the short SmoothAA label.
                    AAvm.ItemLabel = string.IsNullOrEmpty(strSmthVisionName) ? Radeon3D.SmoothAAShort : strSmthVisionName + Radeon3D.SmoothAA;
                    ///
                    // Jasper Forest
                    ///

                    string supportedStr = properties["EQAASupported"];
                    // The "EQAASupported" key must exist; if it is missing, the indexer throws and
                    // the catch drops the AA row. bool.TryParse accepts "True" in any letter case;
                    // any other text leaves EQAA support false.
                    bool.TryParse(supportedStr, out JasperForestSupported);

                    // eQAAValue stays 0 when the EQAA key is absent.
                    if (properties.ContainsKey(sRadeon3D.EQAA.Control.InstanceName))
                    {
                        int.TryParse(properties[sRadeon3D.EQAA.Control.InstanceName], out eQAAValue);
                    }
                    ///                   
                    // AA driver detail
                    ///

                    if ((driverAAValue == 1 || driverAAValue == 0) && eQAAValue == 0)
                    {
                        // Driver 0 or 1 with EQAA 0 uses the application's setting. Driver 1 with
                        // EQAA 1 enhances it. Driver 0 with any other EQAA uses the application's
                        // setting. Every other pair, such as driver 2 with EQAA 0, overrides it.
                        // Only enhance and override go on to show sample details.
                        AAvm.ItemValue = Radeon3D.lblstrAASettingUseApp;
                        showAAValue = false;
                    }
                    else if(driverAAValue == 1 && eQAAValue == 1)
                    {
                        AAvm.ItemValue = Radeon3D.lblstrAASettingEnhanceApp;
                        showAAValue = true;
                    }
                    else if (driverAAValue == 0)
                    {
                        AAvm.ItemValue = Radeon3D.lblstrAASettingUseApp;
                        showAAValue = false;
                    }
                    else
                    {
                        AAvm.ItemValue = Radeon3D.lblstrAASettingOverride;
                        showAAValue = true;
                    }

                    ///
                    // AA display value
                    // Reverse engineering from CCC code
                    // AA -> (Samples, MultiVPU Samples, MSAA Level, Color Storage) -> Adjust by -> (EQAA, Filter, Edge Detect) -> Display AA
                    ///

                    if (showAAValue && properties.ContainsKey(sRadeon3D.AA.Samples.InstanceName))
                    {                        
                        // Runs only for enhance or override, and only when the sample key exists;
                        // otherwise the row keeps just its mode text.
                        int driverSampleValue = -1;
                        int displaySampleValue = -1;
                        // multVPUValue stays 0 when the MultiVPU key is absent, so a mapping needs
                        // MVPU 0 to match.
                        int multVPUValue = 0;
                        int sampleSetSelect = 0;
                        int.TryParse(properties[sRadeon3D.AA.Samples.InstanceName], out driverSampleValue); 

                        if(properties.ContainsKey(sRadeon3D.AA.MultiVPU.InstanceName))
                        {
                            int.TryParse(properties[sRadeon3D.AA.MultiVPU.InstanceName], out multVPUValue);
                        }

                        //
                        // Converted from driver sample value to display sample value
                        // For now prepostion MSAA/EQAA since Color Storage is Internal
                        //

                        List<AAMappingStruct> AAMappingList = new List<AAMappingStruct>();
                        string aaMappingSetStr;
                        if(JasperForestSupported == true)
                        {
                            // With EQAA support, the mapping list comes from "EQAAMappingSet",
                            // otherwise from "AAMappingSet". The chosen key must exist, or the
                            // indexer throws and the AA row is dropped.
                            aaMappingSetStr = properties["EQAAMappingSet"];
                        }
                        else
                        {
                            aaMappingSetStr = properties["AAMappingSet"];
                        }
                        // The mapping string is comma-separated; entries that
                        // AAMappingStruct.TryParse rejects are skipped without notice.
                        string[] AAMappingSetArray = aaMappingSetStr.Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
                        if (AAMappingSetArray != null)
                        {
                            foreach (string item in AAMappingSetArray)
                            {
                                AAMappingStruct curAAMapping = new AAMappingStruct();
                                if (AAMappingStruct.TryParse(item, out curAAMapping))
                                {
                                    AAMappingList.Add(curAAMapping);
                                }
                            }
                        }
                        // The first mapping whose DriverAA and MVPU both match gives the display
                        // sample count. With no match, displaySampleValue stays -1 and the set
                        // helpers fall back to the last entry of their set.
                        for (int i = 0; i < AAMappingList.Count; i++)
                        {
                            if (driverSampleValue == AAMappingList[i].DriverAA
                             && multVPUValue == AAMappingList[i].MVPU)
                            {
                                displaySampleValue = AAMappingList[i].DisplayAA;
                                break;
                            }
                        }

                        ///
                        //  AA display setting based on driver sample values, Jasper Forest and Quad Starts
                        ///

                        if(JasperForestSupported == true)
                        {
                            // Both helpers refill the shared sample-set fields. Through
                            // sampleSetSelect they return the position of the chosen level in
                            // DisplayAASet, which ParseAAFilter reads.
                            ParseEQAA(properties, eQAAValue, displaySampleValue, sRadeon3D, ref AAvm, ref sampleSetSelect);
                        }
                        else
                        {
                            // Without EQAA support, only the plain AA set is built.
                            ParseGenericAA(properties, displaySampleValue, sRadeon3D, ref AAvm, ref sampleSetSelect);
                        }                       

                        ///
                        // Work on AAF and Edge Detection
                        ///

                        if(properties.ContainsKey(sRadeon3D.AAF.Filter.InstanceName))
                        {
                            string aafValueStr = properties[sRadeon3D.AAF.Filter.InstanceName];  
                            int.TryParse(aafValueStr, out aafValue);
                            // The filter lookup uses the EQAA set only when EQAA is both supported
                            // and on. With EQAA supported but off, the plain AA set is used.
                            bool useEQAASet = JasperForestSupported == true && eQAAValue == 1;
                            ParseAAFilter(properties, aafValue, displaySampleValue, sampleSetSelect, useEQAASet, sRadeon3D, ref AAvm);
                        }

                    }
                    // The row is added even when no sample details were appended.
                    rowViewModels.Add(AAvm);
                }
            }
            catch (System.Exception ex)
            {
                LogMessages.LogError(string.Format("Error creating RowViewModel AntiAlias\n{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// Support EQAA display sample set.  This is applicable only if JasperForestSupported is true
        /// </summary>
        /// <param name="properties">Table with the GPU's setting</param>
        /// <param name="eqaaValue">Driver EQAA Value</param>
        /// <param name="sampleValue">Display Sample Value based on sample driver values and multigpu setting</param>
        /// <param name="sRadeon3D">SRadeon3D of the GPU</param>
        /// <param name="model">Input-Output RowViewModel</param>
        /// <param name="sliderValue">Output Slider Value to be used in Preview Panel</param>
        private void ParseEQAA(SortedDictionary<string, string> properties, int eqaaValue, int sampleValue, SRadeon3D sRadeon3D, ref RowViewModel model, ref int sliderValue)
        {
            // Clears and refills all three shared sets from this GPU's table.
            AASet.Clear();
            EQAASet.Clear();
            DisplayAASet.Clear();

            List<int> driverEAASet = new List<int>();
            List<int> driverAASet = new List<int>();
            // "EQAASet" and "AASet" hold comma-separated integers. A missing key or a non-numeric
            // entry just leaves the matching list shorter.
            if(properties.ContainsKey("EQAASet"))
            {
                string eqaaSetStr = properties["EQAASet"];
                string[] eqaaSetArray = eqaaSetStr.Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
                if (eqaaSetArray != null)
                {
                    foreach (string item in eqaaSetArray)
                    {
                        int temp = 0;
                        if (int.TryParse(item, out temp))
                        {
                            driverEAASet.Add(temp);
                        }
                    }
                }
            }
            if (properties.ContainsKey("AASet"))
            {
                string aaSetStr = properties["AASet"];
                string[] aaSetArray = aaSetStr.Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
                if (aaSetArray != null)
                {
                    foreach (string item in aaSetArray)
                    {
                        int temp = 0;
                        if (int.TryParse(item, out temp))
                        {
                            driverAASet.Add(temp);
                        }
                    }
                }
            }
            // Each AA count enters DisplayAASet with AASuffix and each EQAA count with EQAASuffix,
            // so a "4" in both lists gives two distinct labels.
            for (int i = 0; i < driverAASet.Count; i++)
            {
                AASet.Add(driverAASet[i]);
                DisplayAASet.Add(driverAASet[i] + PreviewForm.AASuffix);
            }
            for (int i = 0; i < driverEAASet.Count; i++)
            {
                EQAASet.Add(driverEAASet[i]);
                DisplayAASet.Add(driverEAASet[i] + PreviewForm.EQAASuffix);
            }
            // sortAALevel orders the combined labels. The slider index is a position in this
            // sorted list, not in AASet or EQAASet.
            DisplayAASet.Sort(new sortAALevel());
            int index = -1;
            string buttonStr = string.Empty;
            // The label searched for carries the suffix of the active mode: with EQAA on it is an
            // EQAA label, otherwise an AA label.
            if (eqaaValue == 1)
            {
                buttonStr = sampleValue.ToString() + PreviewForm.EQAASuffix;
            }
            else
            {
                buttonStr = sampleValue.ToString() + PreviewForm.AASuffix;
            }
            index = DisplayAASet.IndexOf(buttonStr);
            // When the label is missing, for example for a sample value of -1, the last entry of
            // the matching set is used. With AASet 2,4,8 and EQAA off, -1 becomes 8 and that label
            // is searched again. If the set is empty, indexing at -1 throws and ParseAA's catch
            // drops the row.
            if (index < 0)
            {
                if (eqaaValue == 1)
                {
                    sampleValue = EQAASet[EQAASet.Count - 1];
                    buttonStr = sampleValue.ToString() + PreviewForm.EQAASuffix;
                }
                else
                {
                    sampleValue = AASet[AASet.Count - 1];
                    buttonStr = sampleValue.ToString() + PreviewForm.AASuffix;
                }
                index = DisplayAASet.IndexOf(buttonStr);
            }
            // sliderValue is the position in the sorted DisplayAASet; ParseAAFilter later uses it
            // to index that same list.
            sliderValue = index;
            // The level line is appended only for override; the enhance text stays as it is.
            if (model.ItemValue.Equals(Radeon3D.lblstrAASettingOverride))
            {
                model.ItemValue += "\n" + Radeon3D.Level + ": " + buttonStr;
            }
        }

        private void ParseGenericAA(SortedDictionary<string, string> properties, int sampleValue, SRadeon3D sRadeon3D, ref RowViewModel model, ref int sliderValue)
        {
            // Only AASet and DisplayAASet are refilled. EQAASet keeps what an earlier call left,
            // which this path does not read: ParseAAFilter uses EQAASet only when EQAA is
            // supported, and this method runs only when it is not.
            AASet.Clear();

            DisplayAASet.Clear();

            List<int> driverAASet = new List<int>();

            if (properties.ContainsKey("AASet"))
            {
                string aaSetStr = properties["AASet"];
                string[] aaSetArray = aaSetStr.Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
                if (aaSetArray != null)
                {
                    foreach (string item in aaSetArray)
                    {
                        int temp = 0;
                        if (int.TryParse(item, out temp))
                        {
                            driverAASet.Add(temp);
                        }
                    }
                }
            }
                      
            for (int i = 0; i < driverAASet.Count; i++)
            {
                AASet.Add(driverAASet[i]);
                DisplayAASet.Add(driverAASet[i] + PreviewForm.AASuffix);
            }

            DisplayAASet.Sort(new sortAALevel());
            int index = -1;
            string buttonStr = string.Empty;

            buttonStr = sampleValue.ToString() + PreviewForm.AASuffix;
            
            index = DisplayAASet.IndexOf(buttonStr);
            // A sample value not in the set, including -1, falls back to the last AASet entry. An
            // empty set throws here, and the caller's catch drops the AA row.
            if (index < 0)
            {
                sampleValue = AASet[AASet.Count - 1];
                buttonStr = sampleValue.ToString() + PreviewForm.AASuffix;
                index = DisplayAASet.IndexOf(buttonStr);
            }
            sliderValue = index;

            // Unlike ParseEQAA, this appends the level line whatever the mode text is.
            model.ItemValue += "\n" + Radeon3D.Level + ": " + buttonStr;
        }

        /// <summary>
        /// Once AA value is set, the driver will adjust the display value based on AAF value
        /// as well as that whether it is Jasper Forest.
        /// </summary>
        /// <param name="properties">Table with the GPU's setting</param>
        /// <param name="aafValue">Driver AAF Value</param>
        /// <param name="sampleValue">Display Sample Value based on sample driver values and multigpu setting</param>
        /// <param name="slideValue">Slider value determined by the AA driver setting</param>
        /// <param name="useEQAASet">if true, use EQAA SampleSet, otherwise use AASet</param>
        /// <param name="sRadeon3D">SRadeon3D of the GPU</param>
        /// <param name="model">Input-Output RowViewModel</param>
        private void ParseAAFilter(SortedDictionary<string, string> properties, int aafValue, int sampleValue, int slideValue, bool useEQAASet, SRadeon3D sRadeon3D, ref RowViewModel model)
        {
            // "AAFMappingSet" entries tie an AA level and a filter name to an effective sample
            // count. "AAFValueSet" entries tie a filter name to the driver value that selects it.
            // Entries that fail to parse are skipped.
            List<AAFMappingStruct> AAFMappingList = new List<AAFMappingStruct>();
            if (properties.ContainsKey("AAFMappingSet"))
            {
                string aafMappingSetStr = properties["AAFMappingSet"];
                string[] AAFMappingSetArray = aafMappingSetStr.Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
                if (AAFMappingSetArray != null)
                {
                    foreach (string item in AAFMappingSetArray)
                    {
                        AAFMappingStruct curAAFMapping = new AAFMappingStruct();
                        if (AAFMappingStruct.TryParse(item, out curAAFMapping))
                        {
                            AAFMappingList.Add(curAAFMapping);
                        }
                    }
                }
            }

            List<AAFValueStruct> AAFValueList = new List<AAFValueStruct>();
            if (properties.ContainsKey("AAFValueSet"))
            {
                string aafValueSetStr = properties["AAFValueSet"];
                string[] AAFValueSetArray = aafValueSetStr.Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
                if (AAFValueSetArray != null)
                {
                    foreach (string item in AAFValueSetArray)
                    {
                        AAFValueStruct curAAFValue = new AAFValueStruct();
                        if (AAFValueStruct.TryParse(item, out curAAFValue))
                        {
                            AAFValueList.Add(curAAFValue);
                        }
                    }
                }
            }
            List<string> involvedFilter = new List<string>();
            string AAFilterName = string.Empty;
            string sampleButtonStr = string.Empty;

            int eAAIndex = 0;
            List<int> sampleSet = new List<int>();
            if (useEQAASet == true)
            {
                // sampleSet refers to the shared field's list object itself, not a copy.
                sampleSet = EQAASet;
            }
            else
            {
                sampleSet = AASet;
            }
            // The sample value is looked up in the same set that produced the slider. A value
            // missing from that set falls back to its last, highest, entry, as the slider does.
            eAAIndex = sampleSet.IndexOf(sampleValue);
            if (eAAIndex < 0)
            {
                eAAIndex = sampleSet.Count - 1;
            }

            bool foundAA = false;
            // Collects the filters that have a mapping at the current AA level and also a driver
            // value. If none qualify, the method returns without appending any lines.
            for (int i = 0; i < AAFMappingList.Count; i++)
            {
                if (AAFMappingList[i].AALevel == sampleSet[eAAIndex])
                {
                    for (int j = 0; j < AAFValueList.Count; j++)
                    {
                        if (AAFValueList[j].filterName.Equals(AAFMappingList[i].FilterName))
                        {
                            involvedFilter.Add(AAFMappingList[i].FilterName);
                            foundAA = true;
                            break;
                        }
                    }
                }
            }
            if (!foundAA)
            {
                return;
            }
            if (involvedFilter.Count > 0)
            {
                // The loop does not stop at a match, so the last value entry that equals aafValue
                // and names an involved filter gives the filter name. With no such entry, the name
                // stays empty.
                for (int k = 0; k < AAFValueList.Count; k++)
                {
                    if (AAFValueList[k].filterValue == aafValue
                    && involvedFilter.Contains(AAFValueList[k].filterName))
                    {
                        AAFilterName = AAFValueList[k].filterName;
                    }
                }
            }
            // The sample label starts as the slider's DisplayAASet entry and is replaced by the
            // effective count of the mapping that matches both the chosen filter and the level.
            // Example: sampleSet 2,4,8 and sampleValue 4 give index 1. Mappings (4,"A",4) and
            // (4,"B",6), values ("A",0) and ("B",1), and aafValue 1 pick filter "B", so the label
            // becomes 6 with the active suffix.
            sampleButtonStr = DisplayAASet[slideValue];
            for (int l = 0; l < AAFMappingList.Count; l++)
            {
                if (AAFMappingList[l].FilterName.Equals(AAFilterName)
                && AAFMappingList[l].AALevel == sampleSet[eAAIndex])
                {
                    if (useEQAASet == true)
                    {
                        // The suffix follows the set in use, so the label stays in the same style
                        // as the slider entries.
                        sampleButtonStr = AAFMappingList[l].EffectiveAA + PreviewForm.EQAASuffix;
                    }
                    else
                    {
                        sampleButtonStr = AAFMappingList[l].EffectiveAA + PreviewForm.AASuffix;
                    }
                }
            }
            model.ItemValue += "\n" + Radeon3D.Samples + ": " + sampleButtonStr;
            // The filter line is appended even when no filter name was found, leaving it blank
            // after the colon.
            model.ItemValue += "\n" + Radeon3D.SmoothAAFilter + ": " + AAFilterName;
        }

        
        /// <summary>
        /// Construct RowViewModels for Texture Filtering related FIS
        /// </summary>
        /// <param name="properties">Table with the GPU's setting</param>
        /// <param name="sRadeon3D">SRadeon3D of the GPU</param>
        /// <param name="rowViewModels">Input-Output rowViewModels</param>
        private void ParseAF(SortedDictionary<string, string> properties, SRadeon3D sRadeon3D, ref List<RowViewModel> rowViewModels)
        {
            // showAFValue becomes true only for a stored value other than 0.
            bool showAFValue = false;
            try
            {
                if (properties.ContainsKey(sRadeon3D.AF.Samples.InstanceName))
                {
                    RowViewModel AFvm = new RowViewModel();
                    string driverAFStr = properties[sRadeon3D.AF.Samples.InstanceName];
                    int driverAFValue = -1;
                    int.TryParse(driverAFStr, out driverAFValue);

                    // 0 means the application's setting; any other number overrides it. A stored
                    // "16" adds a samples line ending in 16X under the override text.
                    if (driverAFValue == 0)
                    {
                        AFvm.ItemValue = Radeon3D.lblstrAASettingUseApp;
                    }
                    else
                    {
                        AFvm.ItemValue = Radeon3D.lblstrAASettingOverride;
                        showAFValue = true;
                    }

                    //
                    // smoothvision name 
                    //

                    string strSmthVisionName;
                    properties.TryGetValue("SmthVisionName", out strSmthVisionName);
                    AFvm.ItemLabel = string.IsNullOrEmpty(strSmthVisionName) ? Radeon3D.SmoothAFShort : strSmthVisionName + Radeon3D.SmoothAF;

                    if (showAFValue)
                    {
                        AFvm.ItemValue = AFvm.ItemValue + "\n" + Radeon3D.PPSamples + ": ";
                        AFvm.ItemValue += driverAFValue + "X";
                    }
                    ///
                    // AF High Quality
                    // Ignore High Quaility AF for ML from matrix
                    ///

                    if(properties.ContainsKey(sRadeon3D.AF.hqControl.InstanceName)
                    && properties.ContainsKey("AFHQAvailable"))
                    {
                        // The high-quality line needs both the setting key and the "AFHQAvailable"
                        // flag, and the flag must parse as true.
                        bool supportedHQ = false;
                        string supportedHQStr = properties["AFHQAvailable"];
                        bool.TryParse(supportedHQStr, out supportedHQ);
                        if (supportedHQ == true)
                        {
                            string highQualityAFStr = properties[sRadeon3D.AF.hqControl.InstanceName];
                            int HQAFValueInt = -1;
                            int.TryParse(highQualityAFStr, out HQAFValueInt);

                            // The label gains a new line for high quality, while the state text is
                            // appended to the end of the current value text.
                            AFvm.ItemLabel += "\n" + Radeon3D.HighQualityAF + ": ";
                            if (HQAFValueInt == 1)
                            {
                                AFvm.ItemValue += Radeon3D.Enabled;
                            }
                            else
                            {
                                AFvm.ItemValue += Radeon3D.Disabled;
                            }

                        }

                    }

                    rowViewModels.Add(AFvm);
                }
            }
            catch (System.Exception ex)
            {
                LogMessages.LogError(string.Format("Error creating RowViewModel AF\n{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// Construct RowViewModels for Morphological Filtering 
        /// </summary>
        /// <param name="properties">Table with the GPU's setting</param>
        /// <param name="sRadeon3D">SRadeon3D of the GPU</param>
        /// <param name="rowViewModels">Input-Output rowViewModels</param>
        private void ParseMLF(SortedDictionary<string, string> properties, SRadeon3D sRadeon3D, ref List<RowViewModel> rowViewModels)
        {           
            try
            {
                if (properties.ContainsKey(sRadeon3D.MorphologicalFiltering.Control.InstanceName))
                {                  
                    RowViewModel MLFvm = new RowViewModel();
                    string mlfValueStr = properties[sRadeon3D.MorphologicalFiltering.Control.InstanceName];
                    int mlfValueInt = -1;
                    // A missing key means no row. Any value other than 1 shows Disabled, including
                    // non-numeric text, since TryParse yields 0.
                    int.TryParse(mlfValueStr, out mlfValueInt);

                    MLFvm.ItemLabel = Radeon3D.MLF;

                    if (mlfValueInt == 1)
                    {
                        MLFvm.ItemValue = Radeon3D.Enabled;
                    }
                    else
                    {
                        MLFvm.ItemValue = Radeon3D.Disabled;
                    }
                    rowViewModels.Add(MLFvm);
                }
            }
            catch (System.Exception ex)
            {
                LogMessages.LogError(string.Format("Error creating RowViewModel MLF\n{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// Construct RowViewModels for Tessellation
        /// </summary>
        /// <param name="properties">Table with the GPU's setting</param>
        /// <param name="sRadeon3D">SRadeon3D of the GPU</param>
        /// <param name="rowViewModels">Input-Output rowViewModels</param>
        private void ParseTessellation(SortedDictionary<string, string> properties, SRadeon3D sRadeon3D, ref List<RowViewModel> rowViewModels)
        {
            try
            {
                // The option key is the instance name plus "_OPTION". GetRowViewModels renames
                // "Tessellation_OP" to "Tessellation_OPTION", so that short spelling is found here
                // when the instance name is "Tessellation".
                if (properties.ContainsKey(sRadeon3D.TessellationPerformance.InstanceName + "_OPTION"))
                {
                    RowViewModel TROPvm = new RowViewModel();
                    string tessOptionStr = properties[sRadeon3D.TessellationPerformance.InstanceName + "_OPTION"];
                    int tessOptionInt = -1;
                    int.TryParse(tessOptionStr, out tessOptionInt);

                    TROPvm.ItemLabel = Radeon3D.lblstrTessellation;

                    // 0, 1 and 2 pick the three mode texts; any other value adds the row with its
                    // value text unset.
                    if (tessOptionInt == 0)
                    {
                        TROPvm.ItemValue = Radeon3D.lblstrLanletraControl;
                    }
                    else if (tessOptionInt == 1)
                    {
                        TROPvm.ItemValue = Radeon3D.lblstrUseAppControl;
                    }
                    else if (tessOptionInt == 2)
                    {
                        TROPvm.ItemValue = Radeon3D.lblstrAASettingOverride;
                    }

                    // overrida
                    if (tessOptionInt == 2 && properties.ContainsKey(sRadeon3D.TessellationPerformance.InstanceName))
                    {
                        // For override, the samples line shows the base key's raw string: "1"
                        // shows Off and "16" shows 16X. The check is on the exact text, so "01"
                        // shows as 01X.
                        tessOptionStr = properties[sRadeon3D.TessellationPerformance.InstanceName];
                        tessOptionInt = -1;
                        int.TryParse(tessOptionStr, out tessOptionInt);

                        TROPvm.ItemValue = TROPvm.ItemValue + "\n" + Radeon3D.TessellationSamples + ": ";
                        if (tessOptionStr.Equals("1"))
                        {
                            // "Off" and the "X" suffix are fixed text, not localised strings.
                            TROPvm.ItemValue += "Off";
                        }
                        else
                        {
                            TROPvm.ItemValue = TROPvm.ItemValue + tessOptionStr + "X";
                        }
                    }
                    rowViewModels.Add(TROPvm);
                }
            }
            catch (System.Exception ex)
            {
                LogMessages.LogError(string.Format("Error creating RowViewModel Tessellation\n{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// Construct RowViewModels for VSync related FIS
        /// </summary>
        /// <param name="properties">Table with the GPU's setting</param>
        /// <param name="sRadeon3D">SRadeon3D of the GPU</param>
        /// <param name="rowViewModels">Input-Output rowViewModels</param>
        private void ParseVSync(SortedDictionary<string, string> properties, SRadeon3D sRadeon3D, ref List<RowViewModel> rowViewModels)
        {
            try
            {
                if (properties.ContainsKey(sRadeon3D.VS_OGL.Control.InstanceName))
                {
                    // Stored values 0 to 3 index these texts in order. Any other number throws,
                    // and the catch drops the row.
                    string[] vsyncText = { Radeon3D.VSync_AlwaysOff, Radeon3D.VSync_OffUnlessApplication, Radeon3D.VSync_OnUnlessApplication, Radeon3D.VSync_AlwaysOn  };              
                    RowViewModel VSyncvm = new RowViewModel();
                    string vsettingValue = properties[sRadeon3D.VS_OGL.Control.InstanceName];
                    int vsettingValueInt = -1;
                    int.TryParse(vsettingValue, out vsettingValueInt);

                    VSyncvm.ItemLabel = Radeon3D.VSync;
                    VSyncvm.ItemValue = vsyncText[vsettingValueInt];
                    rowViewModels.Add(VSyncvm);
                }
            }
            catch (System.Exception ex)
            {
                LogMessages.LogError(string.Format("Error creating RowViewModel VSync\n{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// Construct RowViewModels for MipMap Detail
        /// </summary>
        /// <param name="properties">Table with the GPU's setting</param>
        /// <param name="sRadeon3D">SRadeon3D of the GPU</param>
        /// <param name="rowViewModels">Input-Output rowViewModels</param>
        private void ParseMipmap(SortedDictionary<string, string> properties, SRadeon3D sRadeon3D, ref List<RowViewModel> rowViewModels)
        {
            try
            {
                if (properties.ContainsKey(sRadeon3D.TL.Control.InstanceName))
                {
                    // 0 HighQuality, 1 Quality, 2 Performance, 3 HighPerformance. Values outside 0
                    // to 3 throw and are logged, and no row is added.
                    string[] mipmapText = { Radeon3D.HighQuality, Radeon3D.Quality, Radeon3D.Performance, Radeon3D.HighPerformance };
                    RowViewModel Mipmapvm = new RowViewModel();
                    string mipmapValueStr = properties[sRadeon3D.TL.Control.InstanceName];
                    int mipmapValueInt = -1;
                    int.TryParse(mipmapValueStr, out mipmapValueInt);

                    Mipmapvm.ItemLabel = Radeon3D.MipmapDetail;
                    Mipmapvm.ItemValue = mipmapText[mipmapValueInt];
                    rowViewModels.Add(Mipmapvm);
                }
            }
            catch (System.Exception ex)
            {
                LogMessages.LogError(string.Format("Error creating RowViewModel Mipmap\n{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// Construct RowViewModels for TripleBuffering 
        /// </summary>
        /// <param name="properties">Table with the GPU's setting</param>
        /// <param name="sRadeon3D">SRadeon3D of the GPU</param>
        /// <param name="rowViewModels">Input-Output rowViewModels</param>
        private void ParseTripleBuffering(SortedDictionary<string, string> properties, SRadeon3D sRadeon3D, ref List<RowViewModel> rowViewModels)
        {
            try
            {
                if (properties.ContainsKey(sRadeon3D.TB_OGL.Control.InstanceName))
                {
                    RowViewModel TripleBufferingvm = new RowViewModel();
                    string tbValueStr = properties[sRadeon3D.TB_OGL.Control.InstanceName];
                    int tbvalueInt = -1;
                    int.TryParse(tbValueStr, out tbvalueInt);

                    // The label is the OpenGL settings heading, and the value carries the
                    // triple-buffering state after its own caption.
                    TripleBufferingvm.ItemLabel = Radeon3D.OpenGLSettings;

                    TripleBufferingvm.ItemValue = Radeon3D.TripleBuffering + ": ";                   
                    if (tbvalueInt == 1)
                    {
                        TripleBufferingvm.ItemValue += Radeon3D.Enabled;
                    }
                    else
                    {
                        TripleBufferingvm.ItemValue += Radeon3D.Disabled;
                    }
                    rowViewModels.Add(TripleBufferingvm);
                }
            }
            catch (System.Exception ex)
            {
                LogMessages.LogError(string.Format("Error creating RowViewModel TripleBuffering\n{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// Construct RowViewModels for TAA
        /// CSES does not show this setting
        /// </summary>
        /// <param name="properties">Table with the GPU's setting</param>
        /// <param name="sRadeon3D">SRadeon3D of the GPU</param>
        /// <param name="rowViewModels">Input-Output rowViewModels</param>
        private void ParseTAA(SortedDictionary<string, string> properties, SRadeon3D sRadeon3D, ref List<RowViewModel> rowViewModels)
        {
            try
            {
                if (properties.ContainsKey(sRadeon3D.TAA_D3D.Control.InstanceName))
                {
                    RowViewModel TAAvm = new RowViewModel();
                    string taaValueStr = properties[sRadeon3D.TAA_D3D.Control.InstanceName];
                    int taaValueInt = -1;
                    int.TryParse(taaValueStr, out taaValueInt);

                    TAAvm.ItemLabel = Radeon3D.TemporalAA;

                    // Same pattern as the other on/off rows: 1 shows Enabled, anything else
                    // Disabled.
                    if (taaValueInt == 1)
                    {
                        TAAvm.ItemValue = Radeon3D.Enabled;
                    }
                    else
                    {
                        TAAvm.ItemValue = Radeon3D.Disabled;
                    }
                    rowViewModels.Add(TAAvm);
                }
            }
            catch (System.Exception ex)
            {
                LogMessages.LogError(string.Format("Error creating RowViewModel TAA\n{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// Construct RowViewModels for Catalyst AI 
        /// In the new drivers (10.9 and later), TFO and SFRandom are moved here from the 3D Settings and Color Settings.
        /// </summary>
        /// <param name="properties">Table with the GPU's setting</param>
        /// <param name="sRadeon3D">SRadeon3D of the GPU</param>
        /// <param name="rowViewModels">Input-Output rowViewModels</param>
        private void ParseCatalystAI(SortedDictionary<string, string> properties, SRadeon3D sRadeon3D, ref List<RowViewModel> rowViewModels)
        {
            try
            {
                // The CatalystAI row appears only when neither the texture-filtering-quality key
                // nor the surface-format-replacement key is present. When either is present,
                // ParseTFQ and ParseSurfaceFormatReplacement give those settings their own rows
                // instead.
                if (properties.ContainsKey(sRadeon3D.CAI.Control.InstanceName)
                   && !properties.ContainsKey(sRadeon3D.TextureFilteringQuality.Control.InstanceName)
                   && !properties.ContainsKey(sRadeon3D.SurfaceFormatReplacements.Control.InstanceName))
                {
                    RowViewModel CAIvm = new RowViewModel();
                    string caiValueStr = properties[sRadeon3D.CAI.Control.InstanceName];
                    int caiValueInt = -1;
                    int.TryParse(caiValueStr, out caiValueInt);

                    CAIvm.ItemLabel = Radeon3D.CatalystAI;

                    // 0, 1 and 2 map to Disabled, Standard and Advanced; other numbers add the row
                    // with its value text unset.
                    if (caiValueInt == 0)
                    {
                        CAIvm.ItemValue = Radeon3D.Disabled;
                    }
                    else if (caiValueInt == 1)
                    {
                        CAIvm.ItemValue = Radeon3D.Standard;
                    }
                    else if (caiValueInt == 2)
                    {
                        CAIvm.ItemValue = Radeon3D.Advanced;
                    }

                    rowViewModels.Add(CAIvm);
                }
            }
            catch (System.Exception ex)
            {
                LogMessages.LogError(string.Format("Error creating RowViewModel CatalystAI\n{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// Construct RowViewModels for Surface Format Replacement
        /// </summary>
        /// <param name="properties">Table with the GPU's setting</param>
        /// <param name="sRadeon3D">SRadeon3D of the GPU</param>
        /// <param name="rowViewModels">Input-Output rowViewModels</param>
        private void ParseSurfaceFormatReplacement(SortedDictionary<string, string> properties, SRadeon3D sRadeon3D, ref List<RowViewModel> rowViewModels)
        {
            try
            {
                if (properties.ContainsKey(sRadeon3D.SurfaceFormatReplacements.Control.InstanceName))
                {
                    RowViewModel SFRvm = new RowViewModel();
                    string sfrValueStr = properties[sRadeon3D.SurfaceFormatReplacements.Control.InstanceName];
                    int sfrValueInt = -1;
                    int.TryParse(sfrValueStr, out sfrValueInt);

                    SFRvm.ItemLabel = Radeon3D.SurfaceFormatReplacement;

                    // Only 1 shows Enabled; non-numeric text parses to 0 and shows Disabled.
                    if (sfrValueInt == 1)
                    {
                        SFRvm.ItemValue = Radeon3D.Enabled;
                    }
                    else
                    {
                        SFRvm.ItemValue = Radeon3D.Disabled;
                    }

                    rowViewModels.Add(SFRvm);
                }
            }
            catch (System.Exception ex)
            {
                LogMessages.LogError(string.Format("Error creating RowViewModel SurfaceFormatReplacement\n{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// Construct RowViewModels for Texture Fillering Quality 
        /// In the new drivers (10.9 and later), TFO and SFRandom are moved to CAI.
        /// </summary>
        /// <param name="properties">Table with the GPU's setting</param>
        /// <param name="sRadeon3D">SRadeon3D of the GPU</param>
        /// <param name="rowViewModels">Input-Output rowViewModels</param>
        private void ParseTFQ(SortedDictionary<string, string> properties, SRadeon3D sRadeon3D, ref List<RowViewModel> rowViewModels)
        {
            try
            {
                if (properties.ContainsKey(sRadeon3D.TextureFilteringQuality.Control.InstanceName))
                {
                    RowViewModel TFQvm = new RowViewModel();
                    string tfqValueStr = properties[sRadeon3D.TextureFilteringQuality.Control.InstanceName];
                    int tfqValueInt = -1;
                    int.TryParse(tfqValueStr, out tfqValueInt);

                    TFQvm.ItemLabel = Radeon3D.TextureFilteringQuality;

                    // The scale runs downward in quality: 0 HighQuality, 1 Quality, 2 Performance.
                    // Other values leave the value text unset.
                    if (tfqValueInt == 2)
                    {
                        TFQvm.ItemValue = Radeon3D.Performance;
                    }
                    else if (tfqValueInt == 1)
                    {
                        TFQvm.ItemValue = Radeon3D.Quality;
                    }
                    else if (tfqValueInt == 0)
                    {
                        TFQvm.ItemValue = Radeon3D.HighQuality;
                    }
                    rowViewModels.Add(TFQvm);
                }
            }
            catch (System.Exception ex)
            {
                LogMessages.LogError(string.Format("Error creating RowViewModel TFQ\n{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// Construct RowViewModels for AA Mode 
        /// </summary>
        /// <param name="properties">Table with the GPU's setting</param>
        /// <param name="sRadeon3D">SRadeon3D of the GPU</param>
        /// <param name="rowViewModels">Input-Output rowViewModels</param>
        private void ParseAAMode(SortedDictionary<string, string> properties, SRadeon3D sRadeon3D, ref List<RowViewModel> rowViewModels)
        {
            try
            {
                // All four keys must exist, including "AAModeSupported", whose value is never
                // read.
                if (properties.ContainsKey("AAModeSupported")
                    && properties.ContainsKey(sRadeon3D.AAMode.ASTTValue.InstanceName)
                    && properties.ContainsKey(sRadeon3D.AAMode.ASDValue.InstanceName)
                    && properties.ContainsKey(sRadeon3D.AAMode.ASEValue.InstanceName))
                {
                    RowViewModel AAMode = new RowViewModel();
                    string cvalueStr = properties[sRadeon3D.AAMode.ASTTValue.InstanceName];
                    string dvalueStr = properties[sRadeon3D.AAMode.ASDValue.InstanceName];
                    string evalueStr = properties[sRadeon3D.AAMode.ASEValue.InstanceName];
                    int cvalueInt = -1;
                    int dvalueInt = -1;
                    int evalueInt = -1;
                    int.TryParse(cvalueStr, out cvalueInt);
                    int.TryParse(dvalueStr, out dvalueInt);
                    int.TryParse(evalueStr, out evalueInt);
                    AAMode.ItemLabel = Radeon3D.AntiAliasingMode;
                    // Triples (c, d, e): (0, -1, 0) is multisample, (1, 1, 0) adaptive
                    // multisample, (1, 1, 1) supersample, and anything else multisample. d is -1
                    // only when the stored text is "-1", since a failed TryParse gives 0.
                    if (cvalueInt == 0 && dvalueInt == -1 && evalueInt == 0)
                    {
                        AAMode.ItemValue = Radeon3D.MultisampleAA;
                    }
                    else if (cvalueInt == 1 && dvalueInt == 1 && evalueInt == 0)
                    {
                        AAMode.ItemValue = Radeon3D.AdaptiveMultisampleAA;
                    }
                    else if (cvalueInt == 1 && dvalueInt == 1 && evalueInt == 1)
                    {
                        AAMode.ItemValue = Radeon3D.SupersampleAA;
                    }
                    else
                    {
                        AAMode.ItemValue = Radeon3D.MultisampleAA;
                    }
                    rowViewModels.Add(AAMode);
                }
            }
            catch (System.Exception ex)
            {
                LogMessages.LogError(string.Format("Error creating RowViewModel AAMode\n{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// Construct RowViewModels for Adaptive Anti Aliasing
        /// </summary>
        /// <param name="properties">Table with the GPU's setting</param>
        /// <param name="sRadeon3D">SRadeon3D of the GPU</param>
        /// <param name="rowViewModels">Input-Output rowViewModels</param>
        private void ParseAdaptiveAA(SortedDictionary<string, string> properties, SRadeon3D sRadeon3D, ref List<RowViewModel> rowViewModels)
        {
            try
            {
                // Needs the "AAASupported" key, whose value is not read, and the control key.
                if (properties.ContainsKey("AAASupported")
                    && properties.ContainsKey(sRadeon3D.AAA.AAAControl.InstanceName))
                {
                    RowViewModel AAAvm = new RowViewModel();
                    string aaaValueStr = properties[sRadeon3D.AAA.AAAControl.InstanceName];
                    int aaaValueInt = -1;
                    int.TryParse(aaaValueStr, out aaaValueInt);

                    AAAvm.ItemLabel = Radeon3D.AdaptiveAA;
                    if (aaaValueInt == 1)
                    {
                        AAAvm.ItemValue = Radeon3D.Enabled;
                        // When enabled, the method key must exist; otherwise the indexer throws
                        // and the catch drops the whole row.
                        string aaaMethodStr = properties[sRadeon3D.AAA.AAAMethod.InstanceName];
                        int aaaMethod = -1;
                        int.TryParse(aaaMethodStr, out aaaMethod);
                        // -1 marks a method as not defined. Enum.Parse accepts either a member
                        // name or a number, and a failed parse keeps -1.
                        SSAAA sSAAA = (SSAAA)(-1);
                        if (properties.ContainsKey("SSAAADef"))
                        {
                            try
                            {
                                sSAAA = (SSAAA)System.Enum.Parse(typeof(SSAAA), properties["SSAAADef"]);
                            }
                            catch { }
                        }
                        MSAAA mSAAA = (MSAAA)(-1);                      
                        if (properties.ContainsKey("MSAAADef"))
                        {
                            try
                            {
                                mSAAA = (MSAAA)System.Enum.Parse(typeof(MSAAA), properties["MSAAADef"]);
                            }
                            catch { }
                        }
                        // The list holds SSAAA before MSAAA. With both defined, stored method 0
                        // picks SSAAA and 1 picks MSAAA, and a Method line is shown. With one
                        // defined, it is used without a Method line. With none, no level line
                        // follows.
                        List<string> methodText = new List<string>();
                        if (sSAAA != (SSAAA)(-1))
                        {
                            methodText.Add(Radeon3D.SSAAA);
                        }

                        if (mSAAA != (MSAAA)(-1))
                        {
                            methodText.Add(Radeon3D.MSAAA);
                        }

                        string methodTextValue = string.Empty;
                        if (methodText.Count > 1)
                        {
                            // aaaMethod indexes the two-entry list; any value other than 0 or 1
                            // throws and drops the row.
                            methodTextValue = methodText[aaaMethod];
                            AAAvm.ItemValue += "\n" + Radeon3D.Method + ": " + methodTextValue;
                        }
                        else if(methodText.Count==1)
                        {
                            methodTextValue = methodText[0];
                        }

                        // The level line depends on the method. For SSAAA, 2 shows Performance and
                        // 1 shows Quality, and other values add no line. For MSAAA, the stored
                        // string is shown as it is.
                        if (methodTextValue.Equals(Radeon3D.SSAAA))
                        {
                            string aaaSSAALevel = properties[sRadeon3D.AAA.SSAAALevel.InstanceName];
                            int aaaSSAALevelInt = -1;
                            int.TryParse(aaaSSAALevel, out aaaSSAALevelInt);

                            if (aaaSSAALevelInt == 2)
                            {
                                AAAvm.ItemValue += "\n" + Radeon3D.Level + ": " + Radeon3D.Performance;
                            }
                            else if (aaaSSAALevelInt == 1)
                            {
                                AAAvm.ItemValue += "\n" + Radeon3D.Level + ": " + Radeon3D.Quality;
                            }
                        }
                        else if (methodTextValue.Equals(Radeon3D.MSAAA))
                        {
                            string aaaMSAALevel = properties[sRadeon3D.AAA.MSAAALevel.InstanceName];
                            AAAvm.ItemValue += "\n" + Radeon3D.Level + ": " + aaaMSAALevel;
                        }
                    }
                    else
                    {
                        // With the control at any value other than 1, only Disabled is shown and
                        // no method or level keys are read.
                        AAAvm.ItemValue = Radeon3D.Disabled;
                    }
                    
                    rowViewModels.Add(AAAvm);
                }
            }
            catch (System.Exception ex)
            {
                LogMessages.LogError(string.Format("Error creating RowViewModel AdaptiveAA\n{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// Construct RowViewModels for Geometry Instancing
        /// </summary>
        /// <param name="properties">Table with the GPU's setting</param>
        /// <param name="sRadeon3D">SRadeon3D of the GPU</param>
        /// <param name="rowViewModels">Input-Output rowViewModels</param>
        private void ParseGI(SortedDictionary<string, string> properties, SRadeon3D sRadeon3D, ref List<RowViewModel> rowViewModels)
        {
            try
            {
                if (properties.ContainsKey(sRadeon3D.GI_D3D.Control.InstanceName))
                {
                    RowViewModel GInstancingvm = new RowViewModel();
                    string giValueStr = properties[sRadeon3D.GI_D3D.Control.InstanceName];
                    int giValueInt = -1;
                    int.TryParse(giValueStr, out giValueInt);

                    GInstancingvm.ItemLabel = Radeon3D.GeometryInstancing;
                    if (giValueInt == 1)
                    {
                        GInstancingvm.ItemValue = Radeon3D.Enabled;
                    }
                    else
                    {
                        GInstancingvm.ItemValue = Radeon3D.Disabled;
                    }

                    rowViewModels.Add(GInstancingvm);
                }
            }
            catch (System.Exception ex)
            {
                LogMessages.LogError(string.Format("Error creating RowViewModel GI\n{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// Construct RowViewModels for CrossFire Logo
        /// </summary>
        /// <param name="properties">Table with the GPU's setting</param>
        /// <param name="sRadeon3D">SRadeon3D of the GPU</param>
        /// <param name="rowViewModels">Input-Output rowViewModels</param>
        private void ParseCrossFireLogo(SortedDictionary<string, string> properties, SRadeon3D sRadeon3D, ref List<RowViewModel> rowViewModels)
        {
            try
            {
                if (properties.ContainsKey(sRadeon3D.MultiVPULogo.InstanceName))
                {
                    RowViewModel CrossFireLogo = new RowViewModel();
                    string cfLogoValueStr = properties[sRadeon3D.MultiVPULogo.InstanceName];
                    int cfLogoInt = -1;
                    int.TryParse(cfLogoValueStr, out cfLogoInt);

                    // Only the label goes through GetCrossFireText; 1 shows Enabled, and anything
                    // else shows Disabled.
                    CrossFireLogo.ItemLabel = DB_Radeon3D.GetCrossFireText(Radeon3D.CrossFireLogo);

                    if (cfLogoInt == 1)
                    {
                        CrossFireLogo.ItemValue = Radeon3D.Enabled;
                    }
                    else
                    {
                        CrossFireLogo.ItemValue = Radeon3D.Disabled;
                    }
                    
                    rowViewModels.Add(CrossFireLogo);
                }
            }
            catch (System.Exception ex)
            {
                LogMessages.LogError(string.Format("Error creating RowViewModel CrossFireLogo\n{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// Construct RowViewModels for CrossFire Mode
        /// </summary>
        /// <param name="properties">Table with the GPU's setting</param>
        /// <param name="sRadeon3D">SRadeon3D of the GPU</param>
        /// <param name="rowViewModels">Input-Output rowViewModels</param>
        private void ParseCrossFireMode(SortedDictionary<string, string> properties, SRadeon3D sRadeon3D, ref List<RowViewModel> rowViewModels)
        {
            try
            {
                if (properties.ContainsKey(sRadeon3D.CrossFireMode.InstanceName))
                {
                    RowViewModel CrossFireMode = new RowViewModel();
                    string cfModeValueStr = properties[sRadeon3D.CrossFireMode.InstanceName];
                    int cfModeInt = -1;
                    int.TryParse(cfModeValueStr, out cfModeInt);

                    CrossFireMode.ItemLabel = DB_Radeon3D.GetCrossFireText(Radeon3D.CrossFireMode);
                    // 1 shows the DefaultCFM text, 0 DisabledCFM, 2 AFRCFM and 3 Render11CFM. 4
                    // also needs the "_EXE" companion key. Without that key, or for any other
                    // value, the row is added with its value text unset.
                    if (cfModeInt == 1)
                    {
                        CrossFireMode.ItemValue = DB_Radeon3D.GetCrossFireText(Radeon3D.DefaultCFM);
                    }
                    else if (cfModeInt == 0)
                    {
                        CrossFireMode.ItemValue = DB_Radeon3D.GetCrossFireText(Radeon3D.DisabledCFM);
                    }
                    else if (cfModeInt == 2)
                    {
                        CrossFireMode.ItemValue = DB_Radeon3D.GetCrossFireText(Radeon3D.AFRCFM);
                    }
                    else if (cfModeInt == 3)
                    {
                        CrossFireMode.ItemValue = DB_Radeon3D.GetCrossFireText(Radeon3D.Render11CFM);
                    }
                    else if (cfModeInt == 4 && properties.ContainsKey(sRadeon3D.CrossFireMode.InstanceName + "_EXE"))
                    {
                        CrossFireMode.ItemValue = DB_Radeon3D.GetCrossFireText(Radeon3D.PredefinedCFM);
                        string exeFile = properties[sRadeon3D.CrossFireMode.InstanceName + "_EXE"];
                        // Keeps only the text after the last colon: "game:run.exe" gives
                        // "run.exe". With no colon, start is 0 and the whole string stays. With a
                        // trailing colon, start equals the length and the string is left
                        // unchanged.
                        int start = exeFile.LastIndexOf(':') + 1;
                        if (0 <= start && start < exeFile.Length)
                        {
                            exeFile = exeFile.Substring(start);
                        }
                        // The shortened name is shown on its own line under the predefined-table
                        // caption.
                        CrossFireMode.ItemValue += "\n" + DB_Radeon3D.GetCrossFireText(Radeon3D.PredefinedTableHeader1) + ": " + exeFile;
                    }
                    rowViewModels.Add(CrossFireMode);
                }
            }
            catch (System.Exception ex)
            {
                LogMessages.LogError(string.Format("Error creating RowViewModel CrossFireMode\n{0}", ex.ToString()));
            }
        }
        #endregion

    }
}
