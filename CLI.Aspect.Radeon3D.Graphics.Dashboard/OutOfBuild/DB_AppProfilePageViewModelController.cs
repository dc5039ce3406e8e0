/*
 * Fills the application-profile page with the stored 3D application profiles and shows each
 * profile's settings per GPU. DoAspectValueChanges rebuilds the application list with icons and
 * keeps the previous selection when it is still present. Selecting an application splits that
 * profile's property table by GPU id and turns each GPU's properties into display rows through
 * GetRowViewModels and its chain of Parse methods. Remove and Load ask for confirmation and then
 * pass the selected application's full path to the profiles aspect. DoShow must run first, because
 * it caches the graphics caste that the GPU lookups and the hyperlink walk.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shell;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Client;
using VELVIVEX.CLI.Foundation.Client.Controls;
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.Localization.Foundation.Private;
using CCCMessageBox = VELVIVEX.CLI.Component.CCCMessageBox;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Dashboard
{
    using Radeon3D = VELVIVEX.Localization.Foundation.Private.Radeon3D;

    /// <summary>
    /// Part of MVC implementation
    /// </summary>
    sealed internal class DB_AppProfilePageViewModelController : DBPageViewModelController
    {
        #region Fields
        /// <summary>
        /// Typed view of the base class's ViewModel, set once in the constructor. The commands, the
        /// visibility flags, the application list and the per-GPU tables are all pushed to the page
        /// through this object.
        /// </summary>
        internal readonly DB_AppProfilePageViewModel DB_AppProfilePageViewModel_;
        /// <summary>
        /// Set by DoShow from the shown page's adapter. Link_Click, GetASICFromBDF and
        /// GetSRadeon3DFromBDF iterate its AdapterList, so they depend on DoShow having run before
        /// them.
        /// </summary>
        private IDBGraphicsCaste iDBGraphicsCaste;

        /// <summary>
        /// Current aspect state seen as SRadeon3D. It is null when there is no aspect state or when
        /// the state is a different type, so callers that dereference it need a Radeon3D aspect to
        /// be active.
        /// </summary>
        private SRadeon3D SRadeon3D
        {
            get
            {
                if (SAspect != null)
                {
                    return SAspect as SRadeon3D;
                }
                return null;
            }
        }

        /// <summary>
        /// Driver AA sample levels, as integers, in the order the aspect lists them. ParseEQAA and
        /// ParseGenericAA rebuild this list, and ParseAAFilter reads it afterwards within the same
        /// ParseAA call.
        /// </summary>
        private List<int> AASet = new List<int>();
        /// <summary>
        /// EQAA sample levels, filled only by ParseEQAA. ParseGenericAA does not clear this list,
        /// but in that path ParseAAFilter is told not to use the EQAA set, so older contents are
        /// not read.
        /// </summary>
        private List<int> EQAASet = new List<int>();
        /// <summary>
        /// Display strings for the AA and EQAA levels (level plus suffix), sorted by sortAALevel.
        /// The index of an entry in this sorted list is the slider position that ParseAAFilter
        /// later uses to look up its default sample text.
        /// </summary>
        private List<string> DisplayAASet = new List<string>();
        #endregion

        #region Constructors
        /// <summary>
        /// Builds the view model, binds the three commands to the private handlers and prepares the
        /// rich text shown when no profile exists.
        /// </summary>
        internal DB_AppProfilePageViewModelController(String name)
            : base(new DB_AppProfilePageViewModel(), name, null, DBPageViewModelController_Notification_Type.DBAspect_Changes)
        {
            // The base constructor stores the new view model in ViewModel, so this cast gives back
            // the same instance that was passed in.
            DB_AppProfilePageViewModel_ = this.ViewModel as DB_AppProfilePageViewModel;
            DB_AppProfilePageViewModel_.AppListBoxSelectionChangedCommand = new RelayCommand(AppListBoxSelectionChanged_Command);
            DB_AppProfilePageViewModel_.RemoveButtonCommand = new RelayCommand(RemoveButton_Command);
            DB_AppProfilePageViewModel_.LoadButtonCommand = new RelayCommand(LoadButton_Command);

            // Splits the localized no-profile message at its last "%s" marker and puts a clickable
            // hyperlink in place of the marker. The split assumes the localized text contains that
            // marker.
            List<Inline> headerInline = new List<Inline>();
            string noProfileMessageString = Radeon3D.NoProfileMessage;
            // Example: for "No profiles. See %s to add one." the marker index is 16, giving the
            // runs "No profiles. See ", the hyperlink, and " to add one.".
            int link_position = noProfileMessageString.LastIndexOf(@"%s", StringComparison.InvariantCulture);
            headerInline.Add(new System.Windows.Documents.Run(noProfileMessageString.Substring(0, link_position)));
            Hyperlink hyperlink = new System.Windows.Documents.Hyperlink(new Run(Localization.Foundation.Private.Navigation.Leaf_3D_NP_Title));
            hyperlink.Click += Link_Click;
            headerInline.Add(hyperlink);
            // The +2 skips the two characters of the "%s" marker itself.
            headerInline.Add(new System.Windows.Documents.Run(noProfileMessageString.Substring(link_position + 2)));
            DB_AppProfilePageViewModel_.NoProfileMessage = headerInline;
        }
        #endregion

        #region DBPageControllerContract
        /// <summary>
        /// Releases the view model before the base class tears down its own state.
        /// </summary>
        protected sealed override void DoDestroy()
        {
            DB_AppProfilePageViewModel_.Destroy();
            base.DoDestroy();
        }

        protected sealed override bool AtDefault() { return true; }

        protected sealed override bool ShowDefault() { return false; }

        /// <summary>
        /// Runs when the Radeon3D aspect reports changes. It reloads the profiles, rebuilds the
        /// application list, restores the selection and switches between the profile controls and
        /// the no-profile message. Any other state type is ignored.
        /// </summary>
        protected sealed override void DoAspectValueChanges(SCCAA newSCCAA)
        {
            SRadeon3D sr3D = newSCCAA as SRadeon3D;
            if (sr3D != null)
            {
                // The profiles aspect is read through the SRadeon3D property, that is the current
                // aspect state, while the application list below is read from the new state passed
                // in.
                IRadeon3DApplicationProfilesAspect profileAspect = SRadeon3D.IAspect as IRadeon3DApplicationProfilesAspect;

                try
                {
                    // A failed reload is only logged. The list is still rebuilt from whatever
                    // Application3DList currently holds.
                    profileAspect.Init3DApplicationProfiles();
                }
                catch (Exception ex)
                {
                    LogMessages.LogError("Error Init App Profile " + ex.ToString());
                }

                // The profiles are copied into a new list, so the loop below does not enumerate
                // the aspect's collection directly.
                Application3DList appList = sr3D.Application3DList.AppList.Current;
                List<Application3D> applications = new List<Application3D>(appList.Application3DProfiles);

                ObservableCollection<AppProfileAppViewModel> apps = new ObservableCollection<AppProfileAppViewModel>();

                // Creates one list entry per stored profile. Path and display path start out
                // identical, and the icon is loaded from path plus file name, so the path is
                // expected to end with its separator.
                foreach (Application3D item in applications)
                {
                    AppProfileAppViewModel appView = new AppProfileAppViewModel();
                    appView.AppFileName = item.FileName;
                    appView.AppPath = item.Path;
                    appView.AppDisplayPath = item.Path;
                    appView.AppProfileName = item.ProfileName;

                    // Extracts the executable's associated icon, encodes it as PNG in memory and
                    // decodes it into a WPF BitmapImage at the icon's own size.
                    try
                    {
                        BitmapImage bitmap = null;
                        using (System.Drawing.Icon icon = System.Drawing.Icon.ExtractAssociatedIcon(appView.AppDisplayPath + appView.AppFileName))
                        {
                            using (Bitmap bmp = icon.ToBitmap())
                            {
                                using (MemoryStream memory = new MemoryStream())
                                {
                                    // The GDI+ bitmap cannot be handed to WPF directly. Saving it
                                    // as PNG into a stream gives a format that BitmapImage can
                                    // decode.
                                    bmp.Save(memory, ImageFormat.Png);

                                    bitmap = new BitmapImage();
                                    bitmap.BeginInit();
                                    // OnLoad makes the image decode fully during EndInit. This is
                                    // needed because the memory stream is disposed as soon as the
                                    // using block ends.
                                    bitmap.CacheOption = BitmapCacheOption.OnLoad;
                                    bitmap.CreateOptions = BitmapCreateOptions.IgnoreColorProfile;
                                    bitmap.DecodePixelWidth = icon.Width;
                                    bitmap.DecodePixelHeight = icon.Height;
                                    bitmap.StreamSource = memory;
                                    bitmap.EndInit();
                                    // Freezing makes the image read-only, and that lets it be used
                                    // from threads other than the one that created it.
                                    bitmap.Freeze();
                                }
                            }
                        }
                        // The icon is only assigned when every step succeeded. On failure the
                        // entry keeps no icon but is still added to the list below.
                        appView.AppIcon = bitmap;
                    }
                    catch (Exception ex) 
                    {
                        LogMessages.LogError(string.Format("Error getting file icon {0}{1} {2}", appView.AppDisplayPath, appView.AppFileName, ex.ToString())); 
                    }

                    apps.Add(appView);
                }

                // Clears the settings table so the page shows no GPU details until a selection is
                // applied again.
                DB_AppProfilePageViewModel_.AppInfo = null;
                AppProfileAppViewModel lastSelectedApp = null;
                bool isApplicationSelectionFound = false;
                // The previous selection is captured before AppCollection is replaced, so it can
                // be looked up again in the new list.
                if(DB_AppProfilePageViewModel_.SelectedApp != null)
                {
                    lastSelectedApp = DB_AppProfilePageViewModel_.SelectedApp;
                    isApplicationSelectionFound = true;
                }

                DB_AppProfilePageViewModel_.AppCollection = apps;

                if (isApplicationSelectionFound)
                {
                    isApplicationSelectionFound = false;
                    // Matches entries by file name and path, not by reference, because every entry
                    // in the new collection is a new object. For example, a previously selected
                    // "game.exe" in "C:\Games\" is found again in the rebuilt list as long as the
                    // profile still exists.
                    foreach (AppProfileAppViewModel viewModel in DB_AppProfilePageViewModel_.AppCollection)
                    {
                        if(viewModel.AppFileName.Equals(lastSelectedApp.AppFileName) && viewModel.AppPath.Equals(lastSelectedApp.AppPath))
                        {
                            DB_AppProfilePageViewModel_.SelectedApp = viewModel;
                            isApplicationSelectionFound = true;
                            break;
                        }
                    }
                }

                // If no match is found, or nothing was selected before, the first application
                // becomes selected. With an empty list nothing is selected and only the no-profile
                // message is shown.
                if (DB_AppProfilePageViewModel_.AppCollection.Count > 0)
                {
                    if (!isApplicationSelectionFound)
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
            }
        }

        /// <summary>
        /// Caches the graphics caste of the adapter behind the shown page before the base class
        /// shows it. The GPU lookups and Link_Click use this cached value.
        /// </summary>
        protected override void DoShow(IDBTreePage pageToShow)
        {
            iDBGraphicsCaste = pageToShow.IDBAspect.Adapter.Caste as IDBGraphicsCaste;
            base.DoShow(pageToShow);
        }

        /// <summary>
        /// The page being hidden is not used. Both overloads take the same path through the
        /// single-argument DoShow.
        /// </summary>
        protected override void DoShow(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            DoShow(pageToShow);
        }
        #endregion
        #region Event Handling
        /// <summary>
        /// Builds the per-GPU settings tables for the selected application and publishes them as
        /// AppInfo. Nothing changes when no application is selected or when no profile has the
        /// selected profile name.
        /// </summary>
        private void AppListBoxSelectionChanged_Command(object arg)
        {
            if (DB_AppProfilePageViewModel_.SelectedApp != null)
            {
                SortedDictionary<string, SortedDictionary<string, string>> profileDataTablebyGPU = null;
                // Looks the profile up by profile name only. The first profile whose name matches
                // supplies the property table, keyed first by GPU id string and then by property
                // name.
                Application3DList appList = SRadeon3D.Application3DList.AppList.Current;
                List<Application3D> applications = new List<Application3D>(appList.Application3DProfiles);

                foreach (Application3D item in applications)
                {
                    if (item.ProfileName.Equals(DB_AppProfilePageViewModel_.SelectedApp.AppProfileName))
                    {
                        profileDataTablebyGPU = item.GetProfileDataTableByGPU();
                        break;
                    }
                }

                if (profileDataTablebyGPU != null)
                {
                    ObservableCollection<AppProfileGPUViewModel> gpuViewCollection = new ObservableCollection<AppProfileGPUViewModel>();
                    // The first GPU table is marked as the expanded one.
                    bool isExpanded = true;
                    foreach (KeyValuePair<string, SortedDictionary<string, string>> item in profileDataTablebyGPU)
                    {
                        // The "0xFFFF" entry is not treated as a GPU. Its properties are skipped
                        // in this pass and added to every GPU table in the second pass below.
                        if (!item.Key.Equals("0xFFFF"))
                        {
                            AppProfileGPUViewModel gpuView = new AppProfileGPUViewModel();
                            // The hex GPU id is split into bus, device and function numbers so it
                            // can be matched against the adapters and the Radeon3D aspects.
                            BDF bdf = ParseBDF(item.Key);
                            gpuView.GPUName = GetASICFromBDF(bdf);
                            gpuView.GPUBDF = bdf;
                            // When no adapter has this BDF, the raw GPU id string is used as the
                            // table title.
                            if(String.IsNullOrEmpty(gpuView.GPUName))
                            {
                                gpuView.GPUName = item.Key;
                            }
                            // This can be null when no aspect matches the BDF. Each Parse method
                            // then fails inside its own try block, logs the error and adds no row,
                            // so the table stays empty.
                            SRadeon3D rad3D = GetSRadeon3DFromBDF(bdf);

                            if (isExpanded) 
                            {
                                gpuView.IsTableExpanded = true; isExpanded = false;
                            }
                            else 
                            { 
                                gpuView.IsTableExpanded = true; 
                            }

                            // The collection is created before rows are added so the "0xFFFF" pass
                            // can append to it later.
                            gpuView.AppProfileSettings = new ObservableCollection<RowViewModel>();
                            List<RowViewModel> rows = GetRowViewModels(item.Value, rad3D);
                            if (rows != null)
                            {
                                foreach(RowViewModel rowItem in rows)
                                {
                                    gpuView.AppProfileSettings.Add(rowItem);
                                }
                            }

                            gpuViewCollection.Add(gpuView);
                        }
                    }

                    // Appends the rows built from the "0xFFFF" properties after each GPU's own
                    // rows. Each GPU's Radeon3D aspect is looked up again so the rows use that
                    // GPU's mapping sets and visibility flags.
                    if (profileDataTablebyGPU.ContainsKey("0xFFFF"))
                    {
                        SortedDictionary<string, string> properties = profileDataTablebyGPU["0xFFFF"];

                        foreach (AppProfileGPUViewModel item in gpuViewCollection)
                        {
                            SRadeon3D rad3D = GetSRadeon3DFromBDF(item.GPUBDF);

                            List<RowViewModel> rows = GetRowViewModels(properties, rad3D);
                            if (rows != null)
                            {
                                foreach (RowViewModel rowItem in rows)
                                {
                                    item.AppProfileSettings.Add(rowItem);
                                }
                            }
                        }
                    }

                    // A new collection replaces AppInfo in one assignment, so the page is given
                    // the complete set of tables at once.
                    DB_AppProfilePageViewModel_.AppInfo = gpuViewCollection;
                }
            }
        }

        /// <summary>
        /// Asks the user to confirm, then deletes the profile stored for the selected application's
        /// full path. A failed delete is only logged.
        /// </summary>
        private void RemoveButton_Command(object arg)
        {
            CCCMessageBox.CCCMessageBox msgbox = new CCCMessageBox.CCCMessageBox(Radeon3D.ProfileManageConfirmDeleteDialog,
                                                                                 Radeon3D.ProfileManageConfirmDeleteTitle,
                                                                                 CCCMessageBox.CCCMessageBox.IMAGEID.QUESTION,
                                                                                 CCCMessageBox.CCCMessageBox.DLGRESULT.YES_ID, CCCMessageBox.CCCMessageBox.DLGRESULT.NO_ID);

            long buttonId = msgbox.ShowDialog(DBUI.WPFWindow);

            // Any button other than Yes, including closing the dialog, leaves the profile
            // untouched.
            if (CCCMessageBox.CCCMessageBox.DLGRESULT.YES_ID == buttonId)
            {
                IRadeon3DApplicationProfilesAspect profileAspect = SRadeon3D.IAspect as IRadeon3DApplicationProfilesAspect;

                try
                {
                    if (DB_AppProfilePageViewModel_.SelectedApp != null)
                    {
                        // The key passed to the aspect is path plus file name, the same string
                        // used for the icon lookup.
                        string fullPath = DB_AppProfilePageViewModel_.SelectedApp.AppPath + DB_AppProfilePageViewModel_.SelectedApp.AppFileName;
                        profileAspect.Delete3DApplicationProfile(fullPath);
                    }
                }
                catch (Exception ex)
                {
                    LogMessages.LogError("Error Remove App Profile " + ex.ToString());
                }
            }
        }

        /// <summary>
        /// Asks the user to confirm, then makes the selected application's stored profile the
        /// current settings through the profiles aspect. A failed load is only logged.
        /// </summary>
        private void LoadButton_Command(object arg)
        {
            // The dialog texts go through GetCrossFireText, like the other CrossFire-related
            // strings in this page.
            CCCMessageBox.CCCMessageBox msgbox = new CCCMessageBox.CCCMessageBox(DB_Radeon3D.GetCrossFireText(Radeon3D.ProfileManageConfirmUseAsCurrentDialog),
                                                                                 DB_Radeon3D.GetCrossFireText(Radeon3D.ProfileManageConfirmUseAsCurrentTitle),
                                                                                 CCCMessageBox.CCCMessageBox.IMAGEID.QUESTION,
                                                                                 CCCMessageBox.CCCMessageBox.DLGRESULT.YES_ID, CCCMessageBox.CCCMessageBox.DLGRESULT.NO_ID);

            long buttonId = msgbox.ShowDialog(DBUI.WPFWindow);

            if (CCCMessageBox.CCCMessageBox.DLGRESULT.YES_ID == buttonId)
            {
                IRadeon3DApplicationProfilesAspect profileAspect = SRadeon3D.IAspect as IRadeon3DApplicationProfilesAspect;

                try
                {
                    if (DB_AppProfilePageViewModel_.SelectedApp != null)
                    {
                        string fullPath = DB_AppProfilePageViewModel_.SelectedApp.AppPath + DB_AppProfilePageViewModel_.SelectedApp.AppFileName;
                        profileAspect.Load3DApplicationProfile(fullPath);
                    }
                }
                catch (Exception ex)
                {
                    LogMessages.LogError("Error Load App Profile " + ex.ToString());
                }
            }
        }

        /// <summary>
        /// Navigates to the 3D view that has no preview. It searches every adapter for a
        /// DB_Radeon3D aspect and uses that aspect's instance name and no-preview leaf name as the
        /// target.
        /// </summary>
        private void Link_Click(Object sender, RoutedEventArgs e)
        {
            // These defaults are used as the target when no DB_Radeon3D aspect is found on any
            // adapter.
            string asicName = "Leaf_3D_NP";
            string profileName = "DB_Radeon3D";
            foreach (HAdapter aAdapter in iDBGraphicsCaste.AdapterList)
            {
                foreach (HAspect aAspect in aAdapter.AspectList)
                {
                    DB_Radeon3D db3d = aAspect as DB_Radeon3D;
                    if (null != db3d)
                    {
                        asicName = db3d.InstanceName;
                        profileName = db3d.NoPreview_LeafName;
                        // The break only leaves the inner loop. The outer loop keeps going, so a
                        // matching aspect on a later adapter replaces the names taken from an
                        // earlier one.
                        break;
                    }
                }
            }
            // Navigation happens only when a form is available. User type, caste and adapter are
            // kept from the form's current view.
            IDBForm idbForm = DBUI.IDBForm;
            if (null != idbForm)
                idbForm.SelectCurrentView(idbForm.UserType, idbForm.CasteName, idbForm.AdapterName, asicName, profileName);
        }
        #endregion
        #region Helpers
        /// <summary>
        /// Parses a hex GPU id, with or without the "0x" prefix, into PCI bus, device and function
        /// numbers. Text that is not valid hex throws FormatException.
        /// </summary>
        private BDF ParseBDF(string GpuId)
        {
            BDF result = new BDF();
            int screeninfo = int.Parse(GpuId.Replace(@"0x", ""), System.Globalization.NumberStyles.HexNumber);

            // Bits 8 to 15 hold the bus, bits 3 to 7 the device and bits 0 to 2 the function.
            // Example: "0x0208" is 520, which gives bus 2 (520 >> 8), device 1 ((520 >> 3) & 0x1F
            // = 65 & 31) and function 0 (520 & 7).
            result.BusNo = ((screeninfo >> 8) & 0xFF);
            result.DeviceNo = ((screeninfo >> 3) & 0x1F);
            result.FunctionNo = (screeninfo & 0x7);

            return result;
        }

        /// <summary>
        /// Returns the name of the adapter whose BDF matches all three numbers. It returns an empty
        /// string when none matches or when the lookup throws, for example before DoShow has set
        /// the caste.
        /// </summary>
        private string GetASICFromBDF(BDF bdf)
        {
            try
            {
                foreach (var adapter in iDBGraphicsCaste.AdapterList)
                {
                    SGraphicsAdapter gfxAdapter = adapter.SAdapter as SGraphicsAdapter;
                    if (gfxAdapter != null)
                    {
                        // Bus, device and function must all match. Adapters whose state is not
                        // SGraphicsAdapter are skipped.
                        if (gfxAdapter.BDF.BusNo == bdf.BusNo)
                        {
                            if (gfxAdapter.BDF.DeviceNo == bdf.DeviceNo)
                            {
                                if (gfxAdapter.BDF.FunctionNo == bdf.FunctionNo)
                                {
                                    return gfxAdapter.AdapterName;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.LogError("DB_AppProfilePageViewModelController - cannot get ASIC name\n" + ex.ToString());
            }
            return String.Empty;
        }

        /// <summary>
        /// Finds the Radeon3D aspect whose BDF matches all three numbers and returns its state as
        /// SRadeon3D. It returns null when none matches, when the state is another type, or when
        /// the search throws.
        /// </summary>
        private SRadeon3D GetSRadeon3DFromBDF(BDF bdf)
        {
            try
            {
                foreach (HAdapter aAdapter in iDBGraphicsCaste.AdapterList)
                {
                    foreach (HAspect aAspect in aAdapter.AspectList)
                    {
                        DB_Radeon3D db3d = aAspect as DB_Radeon3D;
                        if (db3d != null)
                        {
                            // The BDF here comes from the aspect itself, not from the adapter
                            // state, unlike in GetASICFromBDF.
                            BDF dbBdf = db3d.GetBDF();
                            if (dbBdf.BusNo == bdf.BusNo)
                            {
                                if (dbBdf.DeviceNo == bdf.DeviceNo)
                                {
                                    if (dbBdf.FunctionNo == bdf.FunctionNo)
                                    {
                                        return db3d.SAspect as SRadeon3D;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.LogError("DB_AppProfilePageViewModelController - cannot get ASIC name\n" + ex.ToString());
            }
            return null;
        }

        /// <summary>
        /// Turns one GPU's raw property table into display rows. It first renames the short keys to
        /// the full control names, then runs the Parse methods in a fixed order, which is also the
        /// order the rows appear in. Each Parse method catches its own errors, so one bad property
        /// drops only its own row.
        /// </summary>
        private List<RowViewModel> GetRowViewModels(SortedDictionary<string, string> temp, SRadeon3D sRadeon3D)
        {
            List<RowViewModel> results = new List<RowViewModel>();

            //--applying conversions
            Dictionary<string, string> conversion = new Dictionary<string, string>();
            // Maps each short key to its long name. Keys that are not in this table are kept as
            // they are.
            conversion["AntiAliasSmpls"] = "AntiAliasSamples";
            conversion["EnableTrplBffr"] = "EnableTripleBuffering";
            conversion["TmprlAAMltplr"] = "TemporalAAMultiplier";
            conversion["SrfcFrmtRplcmnt"] = "SurfaceFormatReplacements";
            conversion["DisplayCFLo"] = "DisplayCrossfireLogo";
            conversion["Tessellation_OP"] = "Tessellation_OPTION";

            SortedDictionary<string, string> properties = new SortedDictionary<string, string>();

            // The renamed keys go into a new sorted dictionary. If a short key and its long name
            // are both present, the value enumerated later in the source's sort order overwrites
            // the other.
            foreach (KeyValuePair<string, string> item in temp)
            {
                if (conversion.ContainsKey(item.Key))
                {
                    if (!properties.ContainsKey(conversion[item.Key]))
                    {
                        properties.Add(conversion[item.Key], item.Value);
                    }
                    else
                    {
                        properties[conversion[item.Key]] = item.Value;
                    }
                }
                else
                {
                    if (!properties.ContainsKey(item.Key))
                    {
                        properties.Add(item.Key, item.Value);
                    }
                    else
                    {
                        properties[item.Key] = item.Value;
                    }
                }
            }

            // The first group of rows: main 3D level, anti-aliasing, anisotropic filtering,
            // morphological filtering, tessellation, the texture options, mipmap detail and
            // vertical sync.
            ParseMain3D(properties, sRadeon3D, ref results);
            ParseAA(properties, sRadeon3D, ref results);
            ParseAF(properties, sRadeon3D, ref results);
            ParseMLF(properties, sRadeon3D, ref results);
            ParseTessellation(properties, sRadeon3D, ref results);
            ParseCatalystAI(properties, sRadeon3D, ref results);
            ParseTFQ(properties, sRadeon3D, ref results);
            ParseSurfaceFormatReplacement(properties, sRadeon3D, ref results);
            ParseMipmap(properties, sRadeon3D, ref results);
            ParseVSync(properties, sRadeon3D, ref results);

            // AA mode, adaptive AA and geometry instancing come after the basic rows. Triple
            // buffering and CrossFire mode come last.
            ParseAAMode(properties, sRadeon3D, ref results);
            ParseAdaptiveAA(properties, sRadeon3D, ref results);
            ParseGI(properties, sRadeon3D, ref results);

            ParseTripleBuffering(properties, sRadeon3D, ref results);
            ParseCrossFireMode(properties, sRadeon3D, ref results);

            return results;
        }

        /// <summary>
        /// Adds the main 3D quality level row. The stored integer indexes the six names below;
        /// anything outside 0 to 5 throws IndexOutOfRangeException, which is logged, and no row is
        /// added.
        /// </summary>
        private void ParseMain3D(SortedDictionary<string, string> properties, SRadeon3D sRadeon3D, ref List<RowViewModel> rowViewModels)
        {
            try
            {
                if (properties.ContainsKey(sRadeon3D.Main.Control.InstanceName))
                {
                    RowViewModel row = new RowViewModel();
                    string temp = properties[sRadeon3D.Main.Control.InstanceName];
                    int tempValue = -1;
                    // int.TryParse sets its out argument to 0 when the text is not a valid
                    // integer, so a malformed value is read as 0 (Custom Selection), not -1. The
                    // same happens in every Parse method below.
                    int.TryParse(temp, out tempValue);

                    string[] mainNames = new String[] { Radeon3D.CustomSelection, Radeon3D.OptimalPerformance, Radeon3D.HighPerformance, Radeon3D.Balanced, Radeon3D.HighQuality, Radeon3D.OptimalQuality };

                    row.ItemLabel = Radeon3D.Main3D_Name;
                    // Example: a stored "3" selects the fourth name, Balanced.
                    row.ItemValue = mainNames[tempValue];

                    rowViewModels.Add(row);
                }
            }
            catch (Exception ex)
            {
                LogMessages.LogError(string.Format("Error creating RowViewModel Main3D\n{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// Builds the anti-aliasing row. It picks a mode text from the AA control value and the
        /// EQAA slider value and, for enhance or override, adds the level, the sample count and the
        /// filter name. The row is only added when every step succeeds.
        /// </summary>
        private void ParseAA(SortedDictionary<string, string> properties, SRadeon3D sRadeon3D, ref List<RowViewModel> rowViewModels)
        {
            bool optionSettings = false;
            bool useEQAASet = false;
            int aaValue = -1;
            int aaSampleValue = -1;
            int sliderValue = 0;
            try
            {
                if (properties.ContainsKey(sRadeon3D.AA.Control.InstanceName))
                {
                    RowViewModel row = new RowViewModel();
                    string temp = properties[sRadeon3D.AA.Control.InstanceName];
                    // A malformed AA value reads as 0, which leads to the use-application text
                    // unless the slider value is 1.
                    int.TryParse(temp, out aaValue);

                    // Without a SmoothVision name the short label is used. Otherwise that name is
                    // prefixed to the SmoothAA label.
                    row.ItemLabel = String.IsNullOrEmpty(sRadeon3D.SmoothVision_Name) ? Radeon3D.SmoothAAShort : sRadeon3D.SmoothVision_Name + Radeon3D.SmoothAA;

                    // The visibility of the EQAA control decides whether the sample levels are
                    // resolved through the EQAA mapping set or the plain AA one.
                    useEQAASet = sRadeon3D.EQAA.VisibleToPRIRETIA;

                    // The slider value stays 0 when no EQAA property is stored.
                    if (properties.ContainsKey(sRadeon3D.EQAA.Control.InstanceName))
                    {
                        int.TryParse(properties[sRadeon3D.EQAA.Control.InstanceName], out sliderValue);
                    }

                    // Case order matters. AA 0 or 1 with slider 0 means use application; AA 1 with
                    // slider 1 means enhance; AA 0 with any other slider value means use
                    // application; every other combination means override. Example: AA 2 with
                    // slider 0 falls through to override.
                    if ((aaValue == 1 || aaValue == 0) && sliderValue == 0)
                    {
                        row.ItemValue = Radeon3D.lblstrAASettingUseApp;
                        optionSettings = false;
                    }
                    else if (aaValue == 1 && sliderValue == 1)
                    {
                        row.ItemValue = Radeon3D.lblstrAASettingEnhanceApp;
                        optionSettings = true;
                    }
                    else if (aaValue == 0)
                    {
                        row.ItemValue = Radeon3D.lblstrAASettingUseApp;
                        optionSettings = false;
                    }
                    else
                    {
                        row.ItemValue = Radeon3D.lblstrAASettingOverride;
                        optionSettings = true;
                    }

                    // --Apply specific setting here----
                    if (optionSettings && properties.ContainsKey(sRadeon3D.AA.Samples.InstanceName))
                    {
                        // Only enhance and override show extra details, and only when a sample
                        // count is stored. The details are produced from the driver sample value
                        // and the multi-GPU value.
                        int value = -1;
                        int supersampling = -1;
                        int mVPUValue = 0;
                        int displayAA = 0;
                        // supersampling stays -1 when no mapping entry matches the stored pair.
                        // The helpers below then fall back to the last entry of the level list.
                        int.TryParse(properties[sRadeon3D.AA.Samples.InstanceName], out value);

                        // The multi-GPU value defaults to 0 when it is not stored, so only mapping
                        // entries with MVPU 0 can match then.
                        if (properties.ContainsKey(sRadeon3D.AA.MultiVPU.InstanceName))
                        {
                            int.TryParse(properties[sRadeon3D.AA.MultiVPU.InstanceName], out mVPUValue);
                        }
                        // Translates the driver sample value and the multi-GPU value into the
                        // display sample level through the first mapping entry that matches both.
                        if (useEQAASet)
                        {
                            for (int i = 0; i < sRadeon3D.EQAA.MappingSet.Current.MappingSet.Count; ++i)
                            {
                                if (value == sRadeon3D.EQAA.MappingSet.Current.MappingSet[i].DriverAA
                                    && mVPUValue == sRadeon3D.EQAA.MappingSet.Current.MappingSet[i].MVPU)
                                {
                                    supersampling = sRadeon3D.EQAA.MappingSet.Current.MappingSet[i].DisplayAA;
                                    break;
                                }
                            }
                            // displayAA receives the index of the chosen level in the sorted
                            // DisplayAASet.
                            ParseEQAA(sliderValue, supersampling, sRadeon3D, ref row, ref displayAA);
                        }
                        else
                        {
                            for (int i = 0; i < sRadeon3D.AA.MappingSet.Current.MappingSet.Count; ++i)
                            {
                                if (value == sRadeon3D.AA.MappingSet.Current.MappingSet[i].DriverAA
                                    && mVPUValue == sRadeon3D.AA.MappingSet.Current.MappingSet[i].MVPU)
                                {
                                    supersampling = sRadeon3D.AA.MappingSet.Current.MappingSet[i].DisplayAA;
                                    break;
                                }
                            }

                            // Same lookup through the plain AA mapping set. ParseGenericAA always
                            // appends the level line.
                            ParseGenericAA(supersampling, sRadeon3D, ref row, ref displayAA);
                        }

                        // The filter details need the level lists that the helper just rebuilt, so
                        // this step must come after it.
                        if (properties.ContainsKey(sRadeon3D.AAF.Filter.InstanceName))
                        {
                            temp = properties[sRadeon3D.AAF.Filter.InstanceName];
                            int.TryParse(temp, out aaSampleValue);
                            
                            // The EQAA level list is used for the filter lookup only when the EQAA
                            // control is visible and the slider is at 1.
                            bool isEQAA = (useEQAASet && sliderValue == 1);
                            ParseAAFilter(aaSampleValue, supersampling, displayAA, isEQAA, sRadeon3D, ref row);
                        }
                    }

                    // The row is added only after all details are appended. An exception in any
                    // step above skips the Add, and the whole AA row is missing.
                    rowViewModels.Add(row);
                }
            }
            catch (Exception ex)
            {
                LogMessages.LogError(string.Format("Error creating RowViewModel AntiAlias\n{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// Rebuilds the AA and EQAA level lists and their combined sorted display list, then finds
        /// the display entry for the given sample level. It writes that entry's index to
        /// sliderValue and, for override only, appends the level text to the row.
        /// </summary>
        private void ParseEQAA(int eqaaValue, int sampleValue, SRadeon3D sRadeon3D, ref RowViewModel model, ref int sliderValue)
        {
            // These lists are fields shared with ParseGenericAA and ParseAAFilter, so they are
            // cleared before each rebuild to keep levels from earlier rows out.
            AASet.Clear();
            EQAASet.Clear();
            DisplayAASet.Clear();
            // Each AA level gets the AA suffix and each EQAA level gets the EQAA suffix, so the
            // same number can appear twice in the combined display list and still be told apart.
            for (int i = 0; i < sRadeon3D.AA.AASet.Current.aaSet.Count; i++)
            {
                AASet.Add((int)sRadeon3D.AA.AASet.Current.aaSet[i]);
                DisplayAASet.Add(sRadeon3D.AA.AASet.Current.aaSet[i] + PreviewForm.AASuffix);
            }
            for (int i = 0; i < sRadeon3D.EQAA.EQAASet.Current.aaSet.Count; i++)
            {
                EQAASet.Add((int)sRadeon3D.EQAA.EQAASet.Current.aaSet[i]);
                DisplayAASet.Add(sRadeon3D.EQAA.EQAASet.Current.aaSet[i] + PreviewForm.EQAASuffix);
            }

            // After sorting, list positions follow sortAALevel's order, not the insertion order
            // above.
            DisplayAASet.Sort(new sortAALevel());

            int index = -1;
            string value = String.Empty;
            
            // Slider value 1 means the stored level is an EQAA level; any other value means a
            // plain AA level.
            if (eqaaValue == 1) 
            {
                value = sampleValue.ToString() + PreviewForm.EQAASuffix;
            }
            else 
            {
                value = sampleValue.ToString() + PreviewForm.AASuffix;
            }
            index = DisplayAASet.IndexOf(value);
            // If the level is not listed, for example when supersampling is -1, the last EQAA
            // level is used while the EQAA control is requested as enabled, and otherwise the last
            // AA level.
            if (index < 0)
            {
                if (sRadeon3D.EQAA.Control.Requested == EQAA_CoverageSamples.Enabled)
                {
                    sampleValue = EQAASet[EQAASet.Count - 1];
                    value = sampleValue.ToString() + PreviewForm.EQAASuffix;
                }
                else
                {
                    sampleValue = AASet[AASet.Count - 1];
                    value = sampleValue.ToString() + PreviewForm.AASuffix;
                }
                index = DisplayAASet.IndexOf(value);
            }
            // If even the fallback is not found, sliderValue becomes -1, and ParseAAFilter then
            // cannot index DisplayAASet.
            sliderValue = index;
            // For the enhance mode the level text is computed but not shown.
            if(model.ItemValue.Equals(Radeon3D.lblstrAASettingOverride))
            {
                model.ItemValue += "\n" + Radeon3D.Level + ": " + value;
            }
        }

        /// <summary>
        /// AA-only form of ParseEQAA. It rebuilds AASet and DisplayAASet from the AA level set,
        /// finds the display entry for the sample level with the last AA level as fallback, and
        /// always appends the level line.
        /// </summary>
        private void ParseGenericAA(int sampleValue, SRadeon3D sRadeon3D, ref RowViewModel model, ref int sliderValue)
        {
            AASet.Clear();
            DisplayAASet.Clear();
            for (int i = 0; i < sRadeon3D.AA.AASet.Current.aaSet.Count; i++)
            {
                AASet.Add((int)sRadeon3D.AA.AASet.Current.aaSet[i]);
                DisplayAASet.Add(sRadeon3D.AA.AASet.Current.aaSet[i] + PreviewForm.AASuffix);
            }

            DisplayAASet.Sort(new sortAALevel());

            int index = -1;
            string value = String.Empty;

            // Example: with AA levels 2, 4 and 8 and a sample value of 4, the lookup text is "4"
            // plus the AA suffix. The index is where that text lands after sorting.
            value = sampleValue.ToString() + PreviewForm.AASuffix;
            index = DisplayAASet.IndexOf(value);
            if (index < 0)
            {
                sampleValue = AASet[AASet.Count - 1];
                value = sampleValue.ToString() + PreviewForm.AASuffix;
                index = DisplayAASet.IndexOf(value);
            }
            sliderValue = index;
            model.ItemValue += "\n" + Radeon3D.Level + ": " + value;
        }

        /// <summary>
        /// Appends the effective sample count and the filter name to the AA row. It uses the level
        /// list chosen by useEQAASet and the mapping and value sets of the AAF filter.
        /// </summary>
        private void ParseAAFilter(int aafValue, int sampleValue, int slideValue, bool useEQAASet, SRadeon3D sRadeon3D, ref RowViewModel model)
        {
            List<string> filterNames = new List<string>();
            string filterName = String.Empty;
            string value = String.Empty;
            int AAIndex = 0;

            List<int> tempSet = new List<int>();
            
            // The choice must match the list the earlier helper built. EQAASet is only current
            // after ParseEQAA has run.
            if (useEQAASet) 
            {
                tempSet = EQAASet;
            }
            else 
            { 
                tempSet = AASet; 
            }
            
            // A sample level that is not in the chosen list falls back to its last entry.
            AAIndex = tempSet.IndexOf(sampleValue);
            if (AAIndex < 0)
            {
                AAIndex = tempSet.Count - 1;
            }

            bool isRelatedFilterAAFound = false;
            // Collects the filters that the mapping set pairs with the current level, keeping only
            // filters that also have an entry in the value set.
            for (int i = 0; i < sRadeon3D.AAF.MappingSet.Current.MappingSet.Count; ++i)
            {
                if (sRadeon3D.AAF.MappingSet.Current.MappingSet[i].AALevel == (tempSet[AAIndex]))
                {
                    for (int j = 0; j < sRadeon3D.AAF.ValueSet.Current.ValueSet.Count; j++)
                    {
                        if (sRadeon3D.AAF.ValueSet.Current.ValueSet[j].filterName.Equals(sRadeon3D.AAF.MappingSet.Current.MappingSet[i].FilterName))
                        {
                            filterNames.Add(sRadeon3D.AAF.MappingSet.Current.MappingSet[i].FilterName);
                            isRelatedFilterAAFound = true;
                            break;
                        }
                    }
                }
            }


            // Without any filter for this level, neither the sample line nor the filter line is
            // added.
            if (!isRelatedFilterAAFound)
            {
                return;
            }

            // The chosen filter is the last value-set entry whose filter value equals the stored
            // one and whose name is in the collected list. If none matches, the filter name stays
            // empty.
            if (filterNames.Count > 0)
            {
                for (int j = 0; j < sRadeon3D.AAF.ValueSet.Current.ValueSet.Count; j++)
                {
                    if (sRadeon3D.AAF.ValueSet.Current.ValueSet[j].filterValue == (aafValue) && filterNames.Contains(sRadeon3D.AAF.ValueSet.Current.ValueSet[j].filterName))
                    {
                        filterName = sRadeon3D.AAF.ValueSet.Current.ValueSet[j].filterName;
                    }
                }

            }

            // The default sample text is the display entry at the slider index that ParseEQAA or
            // ParseGenericAA computed.
            value = DisplayAASet[slideValue];

            // The mapping entry for the chosen filter at the current level overrides that default
            // with its effective AA count and the matching suffix. With several matches the last
            // one wins.
            for (int i = 0; i < sRadeon3D.AAF.MappingSet.Current.MappingSet.Count; ++i)
            {
                if (sRadeon3D.AAF.MappingSet.Current.MappingSet[i].FilterName.Equals(filterName) && sRadeon3D.AAF.MappingSet.Current.MappingSet[i].AALevel == (tempSet[AAIndex]))
                {
                    if (useEQAASet)
                    {
                        int effectiveAA = sRadeon3D.AAF.MappingSet.Current.MappingSet[i].EffectiveAA;
                        value = effectiveAA.ToString() + PreviewForm.EQAASuffix;
                    }
                    else
                    {
                        int effectiveAA = sRadeon3D.AAF.MappingSet.Current.MappingSet[i].EffectiveAA;
                        value = effectiveAA.ToString() + PreviewForm.AASuffix;
                    }
                }
            }

            // Both lines are appended, even when the filter name is empty.
            model.ItemValue += "\n" + Radeon3D.Samples + ": " + value;
            model.ItemValue += "\n" + Radeon3D.SmoothAAFilter + ": " + filterName;
        }

        /// <summary>
        /// Builds the anisotropic filtering row from the stored sample count. It shows use
        /// application for 0 and override with the raw count otherwise, and it can add a
        /// high-quality AF line.
        /// </summary>
        private void ParseAF(SortedDictionary<string, string> properties, SRadeon3D sRadeon3D, ref List<RowViewModel> rowViewModels)
        {
            bool optionSettings = false;
            try
            {
                if (properties.ContainsKey(sRadeon3D.AF.Samples.InstanceName))
                {
                    RowViewModel row = new RowViewModel();
                    string temp = properties[sRadeon3D.AF.Samples.InstanceName];
                    int value = -1;
                    int.TryParse(temp, out value);

                    row.ItemLabel = String.IsNullOrEmpty(sRadeon3D.SmoothVision_Name) ? Radeon3D.SmoothAFShort : sRadeon3D.SmoothVision_Name + Radeon3D.SmoothAF;

                    // Any non-zero value, including a negative one, is shown as override.
                    if (value == 0)
                    {
                        row.ItemValue = Radeon3D.lblstrAASettingUseApp;
                    }
                    else
                    {
                        row.ItemValue = Radeon3D.lblstrAASettingOverride;
                        optionSettings = true;
                    }

                    // The stored text is shown as given, followed by "X". Example: "16" appears as
                    // "16X".
                    if (optionSettings)
                    {
                        row.ItemValue += "\n" + Radeon3D.PPSamples + ": ";

                        row.ItemValue += temp + "X";
                    }

                    // The high-quality line appears only when the property is stored and the
                    // control is available on this GPU. The label and the value each get their own
                    // extension.
                    if (properties.ContainsKey(sRadeon3D.AF.hqControl.InstanceName) && sRadeon3D.AF.hqControl.isAvailable == true)
                    {
                        temp = properties[sRadeon3D.AF.hqControl.InstanceName];
                        value = -1;
                        int.TryParse(temp, out value);

                        row.ItemLabel = row.ItemLabel + "\n" + Radeon3D.HighQualityAF + ": ";

                        if (value == 1)
                        {
                            row.ItemValue += Radeon3D.Enabled;
                        }
                        else
                        {
                            row.ItemValue += Radeon3D.Disabled;
                        }
                    }

                    rowViewModels.Add(row);
                }
            }
            catch (Exception ex)
            {
                LogMessages.LogError(string.Format("Error creating RowViewModel AF\n{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// Adds a morphological filtering row: 1 shows Enabled and every other value shows
        /// Disabled.
        /// </summary>
        private void ParseMLF(SortedDictionary<string, string> properties, SRadeon3D sRadeon3D, ref List<RowViewModel> rowViewModels)
        {
            try
            {
                if (properties.ContainsKey(sRadeon3D.MorphologicalFiltering.Control.InstanceName))
                {
                    RowViewModel row = new RowViewModel();
                    string temp = properties[sRadeon3D.MorphologicalFiltering.Control.InstanceName];
                    int value = -1;
                    int.TryParse(temp, out value);

                    row.ItemLabel = Radeon3D.MLF;

                    if (value == 1)
                    {
                        row.ItemValue = Radeon3D.Enabled;
                    }
                    else
                    {
                        row.ItemValue = Radeon3D.Disabled;
                    }

                    rowViewModels.Add(row);
                }
            }
            catch (Exception ex)
            {
                LogMessages.LogError(string.Format("Error creating RowViewModel MLF\n{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// Builds the tessellation row from the option value. 0, 1 and 2 select the three texts;
        /// with 2 the stored level is appended as raw text.
        /// </summary>
        private void ParseTessellation(SortedDictionary<string, string> properties, SRadeon3D sRadeon3D, ref List<RowViewModel> rowViewModels)
        {
            try
            {
                // The option property is looked up under the control's instance name plus
                // "_OPTION".
                if (properties.ContainsKey(sRadeon3D.TessellationPerformance.InstanceName + "_OPTION"))
                {
                    RowViewModel row = new RowViewModel();
                    string temp = properties[sRadeon3D.TessellationPerformance.InstanceName + "_OPTION"];
                    int value = -1;
                    int.TryParse(temp, out value);

                    row.ItemLabel = Radeon3D.lblstrTessellation;

                    // A value other than 0, 1 or 2 still adds the row, with no value text set.
                    if (value == 0)
                    {
                        row.ItemValue = Radeon3D.lblstrLanletraControl;
                    }
                    else if (value == 1)
                    {
                        row.ItemValue = Radeon3D.lblstrUseAppControl;
                    }
                    else if (value == 2)
                    {
                        row.ItemValue = Radeon3D.lblstrAASettingOverride;
                    }

                    // The level line only appears for override and only when the level property
                    // itself is stored. It shows the raw text, not the parsed number.
                    if (value == 2 && properties.ContainsKey(sRadeon3D.TessellationPerformance.InstanceName))
                    {
                        temp = properties[sRadeon3D.TessellationPerformance.InstanceName];
                        value = -1;
                        int.TryParse(temp, out value);

                        row.ItemValue += "\n" + Radeon3D.TessellationSamples + ": ";

                        row.ItemValue += temp;
                    }

                    rowViewModels.Add(row);
                }
            }
            catch (Exception ex)
            {
                LogMessages.LogError(string.Format("Error creating RowViewModel Tessellation\n{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// Adds the vertical sync row. The stored value indexes the four modes, from always off (0)
        /// to always on (3).
        /// </summary>
        private void ParseVSync(SortedDictionary<string, string> properties, SRadeon3D sRadeon3D, ref List<RowViewModel> rowViewModels)
        {
            try
            {
                if (properties.ContainsKey(sRadeon3D.VS_OGL.Control.InstanceName))
                {
                    string[] arys = new String[] { Radeon3D.VSync_AlwaysOff, Radeon3D.VSync_OffUnlessApplication, Radeon3D.VSync_OnUnlessApplication, Radeon3D.VSync_AlwaysOn };
                    RowViewModel row = new RowViewModel();
                    string temp = properties[sRadeon3D.VS_OGL.Control.InstanceName];
                    int value = -1;
                    int.TryParse(temp, out value);

                    row.ItemLabel = Radeon3D.VSync;
                    // A value outside 0 to 3 throws IndexOutOfRangeException, which is logged, and
                    // no row is added.
                    row.ItemValue = arys[value];

                    rowViewModels.Add(row);
                }
            }
            catch (Exception ex)
            {
                LogMessages.LogError(string.Format("Error creating RowViewModel VSync\n{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// Adds the mipmap detail row. The stored value indexes four levels, from high quality (0)
        /// to high performance (3); values outside that range are logged and no row is added.
        /// </summary>
        private void ParseMipmap(SortedDictionary<string, string> properties, SRadeon3D sRadeon3D, ref List<RowViewModel> rowViewModels)
        {
            try
            {
                if (properties.ContainsKey(sRadeon3D.TL.Control.InstanceName))
                {
                    string[] arys = new String[] { Radeon3D.HighQuality, Radeon3D.Quality, Radeon3D.Performance, Radeon3D.HighPerformance };
                    RowViewModel row = new RowViewModel();
                    string temp = properties[sRadeon3D.TL.Control.InstanceName];
                    int value = -1;
                    int.TryParse(temp, out value);

                    row.ItemLabel = Radeon3D.MipmapDetail;
                    row.ItemValue = arys[value];

                    rowViewModels.Add(row);
                }
            }
            catch (Exception ex)
            {
                LogMessages.LogError(string.Format("Error creating RowViewModel Mipmap\n{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// Adds an OpenGL settings row showing triple buffering: 1 shows Enabled and every other
        /// value shows Disabled.
        /// </summary>
        private void ParseTripleBuffering(SortedDictionary<string, string> properties, SRadeon3D sRadeon3D, ref List<RowViewModel> rowViewModels)
        {
            try
            {
                if (properties.ContainsKey(sRadeon3D.TB_OGL.Control.InstanceName))
                {
                    RowViewModel row = new RowViewModel();
                    string temp = properties[sRadeon3D.TB_OGL.Control.InstanceName];
                    int value = -1;
                    int.TryParse(temp, out value);
                    row.ItemLabel = Radeon3D.OpenGLSettings;
                    row.ItemValue = Radeon3D.TripleBuffering + ": ";

                    if (value == 1)
                    {
                        row.ItemValue += Radeon3D.Enabled;
                    }
                    else
                    {
                        row.ItemValue += Radeon3D.Disabled;
                    }

                    rowViewModels.Add(row);
                }
            }
            catch (Exception ex)
            {
                LogMessages.LogError(string.Format("Error creating RowViewModel TripleBuffering\n{0}", ex.ToString()));
            }
        }

        private void ParseTAA(SortedDictionary<string, string> properties, SRadeon3D sRadeon3D, ref List<RowViewModel> rowViewModels)
        {
            try
            {
                if (properties.ContainsKey(sRadeon3D.TAA_D3D.Control.InstanceName))
                {
                    RowViewModel row = new RowViewModel();
                    string temp = properties[sRadeon3D.TAA_D3D.Control.InstanceName];
                    int value = -1;
                    int.TryParse(temp, out value);

                    row.ItemLabel = Radeon3D.TemporalAA;

                    if (value == 1)
                    {
                        row.ItemValue = Radeon3D.Enabled;
                    }
                    else
                    {
                        row.ItemValue = Radeon3D.Disabled;
                    }

                    rowViewModels.Add(row);
                }
            }
            catch (Exception ex)
            {
                LogMessages.LogError(string.Format("Error creating RowViewModel TAA\n{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// Adds the Catalyst AI row, but only when neither texture filtering quality nor surface
        /// format replacement is visible on this GPU. So it never appears together with the rows of
        /// ParseTFQ or ParseSurfaceFormatReplacement.
        /// </summary>
        private void ParseCatalystAI(SortedDictionary<string, string> properties, SRadeon3D sRadeon3D, ref List<RowViewModel> rowViewModels)
        {
            try
            {
                // Values 0, 1 and 2 select Disabled, Standard and Advanced. Any other value adds
                // the row with no value text.
                if (properties.ContainsKey(sRadeon3D.CAI.Control.InstanceName) && sRadeon3D.TextureFilteringQuality.VisibleToPRIRETIA == false && sRadeon3D.SurfaceFormatReplacements.VisibleToPRIRETIA == false)
                {
                    RowViewModel row = new RowViewModel();
                    string temp = properties[sRadeon3D.CAI.Control.InstanceName];
                    int value = -1;
                    int.TryParse(temp, out value);

                    row.ItemLabel = Radeon3D.CatalystAI;

                    if (value == 0)
                    {
                        row.ItemValue = Radeon3D.Disabled;
                    }
                    else if (value == 1)
                    {
                        row.ItemValue = Radeon3D.Standard;
                    }
                    else if (value == 2)
                    {
                        row.ItemValue = Radeon3D.Advanced;
                    }

                    rowViewModels.Add(row);
                }
            }
            catch (Exception ex)
            {
                LogMessages.LogError(string.Format("Error creating RowViewModel CatalystAI\n{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// Adds the surface format replacement row only when that control is visible on this GPU: 1
        /// shows Enabled and everything else Disabled.
        /// </summary>
        private void ParseSurfaceFormatReplacement(SortedDictionary<string, string> properties, SRadeon3D sRadeon3D, ref List<RowViewModel> rowViewModels)
        {
            try
            {
                if (properties.ContainsKey(sRadeon3D.SurfaceFormatReplacements.Control.InstanceName) && sRadeon3D.SurfaceFormatReplacements.VisibleToPRIRETIA == true)
                {
                    RowViewModel row = new RowViewModel();
                    string temp = properties[sRadeon3D.SurfaceFormatReplacements.Control.InstanceName];
                    int value = -1;
                    int.TryParse(temp, out value);

                    row.ItemLabel = Radeon3D.SurfaceFormatReplacement;

                    if (value == 1)
                    {
                        row.ItemValue = Radeon3D.Enabled;
                    }
                    else
                    {
                        row.ItemValue = Radeon3D.Disabled;
                    }

                    rowViewModels.Add(row);
                }
            }
            catch (Exception ex)
            {
                LogMessages.LogError(string.Format("Error creating RowViewModel SurfaceFormatReplacement\n{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// Adds the texture filtering quality row only when that control is visible. The value maps
        /// 0 to High Quality, 1 to Quality and 2 to Performance.
        /// </summary>
        private void ParseTFQ(SortedDictionary<string, string> properties, SRadeon3D sRadeon3D, ref List<RowViewModel> rowViewModels)
        {
            try
            {
                if (properties.ContainsKey(sRadeon3D.TextureFilteringQuality.Control.InstanceName) && sRadeon3D.TextureFilteringQuality.VisibleToPRIRETIA == true)
                {
                    RowViewModel row = new RowViewModel();
                    string temp = properties[sRadeon3D.TextureFilteringQuality.Control.InstanceName];
                    int value = -1;
                    int.TryParse(temp, out value);

                    row.ItemLabel = Radeon3D.TextureFilteringQuality;

                    // The mapping counts down, so a higher value means lower quality. Other values
                    // add the row without a value text.
                    if (value == 2)
                    {
                        row.ItemValue = Radeon3D.Performance;
                    }
                    else if (value == 1)
                    {
                        row.ItemValue = Radeon3D.Quality;
                    }
                    else if (value == 0)
                    {
                        row.ItemValue = Radeon3D.HighQuality;
                    }

                    rowViewModels.Add(row);
                }
            }
            catch (Exception ex)
            {
                LogMessages.LogError(string.Format("Error creating RowViewModel TFQ\n{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// Adds the AA mode row. It needs the control to be visible and all three mode properties
        /// to be stored, and it chooses the mode from their combination.
        /// </summary>
        private void ParseAAMode(SortedDictionary<string, string> properties, SRadeon3D sRadeon3D, ref List<RowViewModel> rowViewModels)
        {
            try
            {
                if (sRadeon3D.AAMode.VisibleToPRIRETIA && properties.ContainsKey(sRadeon3D.AAMode.ASTTValue.InstanceName) && properties.ContainsKey(sRadeon3D.AAMode.ASDValue.InstanceName) && properties.ContainsKey(sRadeon3D.AAMode.ASEValue.InstanceName))
                {
                    RowViewModel row = new RowViewModel();
                    String asttvalueStr = properties[sRadeon3D.AAMode.ASTTValue.InstanceName];
                    String asdvalueStr = properties[sRadeon3D.AAMode.ASDValue.InstanceName];
                    String asevalueStr = properties[sRadeon3D.AAMode.ASEValue.InstanceName];
                    int asttvalue = -1, asdvalue = -1, asevalue = -1;
                    int.TryParse(asttvalueStr, out asttvalue);
                    int.TryParse(asdvalueStr, out asdvalue);
                    int.TryParse(asevalueStr, out asevalue);

                    row.ItemLabel = Radeon3D.AntiAliasingMode;

                    // 0, -1, 0 gives multisample; 1, 1, 0 gives adaptive multisample; 1, 1, 1
                    // gives supersample. Every other combination also shows multisample.
                    if (asttvalue == 0 && asdvalue == -1 && asevalue == 0)
                    {
                        row.ItemValue = Radeon3D.MultisampleAA;
                    }
                    else if (asttvalue == 1 && asdvalue == 1 && asevalue == 0)
                    {
                        row.ItemValue = Radeon3D.AdaptiveMultisampleAA;
                    }
                    else if (asttvalue == 1 && asdvalue == 1 && asevalue == 1)
                    {
                        row.ItemValue = Radeon3D.SupersampleAA;
                    }
                    else
                    {
                        row.ItemValue = Radeon3D.MultisampleAA;
                    }

                    rowViewModels.Add(row);
                }
            }
            catch (Exception ex)
            {
                LogMessages.LogError(string.Format("Error creating RowViewModel AAMode\n{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// Builds the adaptive AA row. When it is enabled, the method and its level are added, and
        /// the method names offered depend on which level controls have a default other than -1.
        /// </summary>
        private void ParseAdaptiveAA(SortedDictionary<string, string> properties, SRadeon3D sRadeon3D, ref List<RowViewModel> rowViewModels)
        {
            try
            {
                if (sRadeon3D.AAA.VisibleToPRIRETIA && properties.ContainsKey(sRadeon3D.AAA.AAAControl.InstanceName))
                {
                    RowViewModel row = new RowViewModel();
                    string temp = properties[sRadeon3D.AAA.AAAControl.InstanceName];
                    int value = -1;
                    int.TryParse(temp, out value);

                    row.ItemLabel = Radeon3D.AdaptiveAA;

                    if (value == 1)
                    {
                        row.ItemValue = Radeon3D.Enabled;
                        // This uses the indexer, so a missing method property throws
                        // KeyNotFoundException, which is logged, and no row is added.
                        string aaaMethodStr = properties[sRadeon3D.AAA.AAAMethod.InstanceName];
                        int aaaMethodValue = -1;
                        int.TryParse(aaaMethodStr, out aaaMethodValue);
                        List<string> aA = new List<string>();
                        // The name list has at most two entries, with SSAAA first, so when both
                        // are present, method 0 selects SSAAA and method 1 selects MSAAA.
                        if ((int)sRadeon3D.AAA.SSAAALevel.Default != -1)
                        {
                            aA.Add(Radeon3D.SSAAA);
                        }
                        if ((int)sRadeon3D.AAA.MSAAALevel.Default != -1)
                        {
                            aA.Add(Radeon3D.MSAAA);
                        }
                        string nameOfAAA = string.Empty;
                        // With a single name that name is used whatever the method value is. With
                        // no names, aA[0] throws and the row is dropped.
                        if (aA.Count > 1)
                        {
                            nameOfAAA = aA[aaaMethodValue];
                        }
                        else
                        {
                            nameOfAAA = aA[0];
                        }

                        row.ItemValue += "\n" + Radeon3D.Method + ": " + nameOfAAA;

                        // The SSAAA level maps 2 to Performance and 1 to Quality. Any other level
                        // adds no level line.
                        if (nameOfAAA.Equals(Radeon3D.SSAAA))
                        {
                            string ssaaaLevelStr = properties[sRadeon3D.AAA.SSAAALevel.InstanceName];
                            int ssaaaLevelValue = -1;
                            int.TryParse(ssaaaLevelStr, out ssaaaLevelValue);
                            if (ssaaaLevelValue == 2)
                            {
                                row.ItemValue += "\n" + Radeon3D.Level + ": " + Radeon3D.Performance;
                            }
                            else if (ssaaaLevelValue == 1)
                            {
                                row.ItemValue += "\n" + Radeon3D.Level + ": " + Radeon3D.Quality;
                            }
                        }
                        else if(nameOfAAA.Equals(Radeon3D.MSAAA))
                        {
                            // The MSAAA level is shown as the raw stored text.
                            string msaaaLevelStr = properties[sRadeon3D.AAA.MSAAALevel.InstanceName];
                            row.ItemValue += "\n" + Radeon3D.Level + ": " + msaaaLevelStr;
                        }
                    }
                    else
                    {
                        row.ItemValue = Radeon3D.Disabled;
                    }

                    rowViewModels.Add(row);
                }
            }
            catch (Exception ex)
            {
                LogMessages.LogError(string.Format("Error creating RowViewModel AdaptiveAA\n{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// Adds the geometry instancing row: 1 shows Enabled and every other value shows Disabled.
        /// </summary>
        private void ParseGI(SortedDictionary<string, string> properties, SRadeon3D sRadeon3D, ref List<RowViewModel> rowViewModels)
        {
            try
            {
                if (properties.ContainsKey(sRadeon3D.GI_D3D.Control.InstanceName))
                {
                    RowViewModel row = new RowViewModel();
                    string temp = properties[sRadeon3D.GI_D3D.Control.InstanceName];
                    int value = -1;
                    int.TryParse(temp, out value);

                    row.ItemLabel = Radeon3D.GeometryInstancing;

                    if (value == 1)
                    {
                        row.ItemValue = Radeon3D.Enabled;
                    }
                    else
                    {
                        row.ItemValue = Radeon3D.Disabled;
                    }

                    rowViewModels.Add(row);
                }
            }
            catch (Exception ex)
            {
                LogMessages.LogError(string.Format("Error creating RowViewModel GI\n{0}", ex.ToString()));
            }
        }

        private void ParseCrossFireLogo(SortedDictionary<string, string> properties, SRadeon3D sRadeon3D, ref List<RowViewModel> rowViewModels)
        {
            try
            {
                if (properties.ContainsKey(sRadeon3D.MultiVPULogo.InstanceName))
                {
                    RowViewModel row = new RowViewModel();
                    string temp = properties[sRadeon3D.MultiVPULogo.InstanceName];
                    int value = -1;
                    int.TryParse(temp, out value);

                    row.ItemLabel = DB_Radeon3D.GetCrossFireText(Radeon3D.CrossFireLogo);

                    if (value == 1)
                    {
                        row.ItemValue = Radeon3D.Enabled;
                    }
                    else
                    {
                        row.ItemValue = Radeon3D.Disabled;
                    }

                    rowViewModels.Add(row);
                }
            }
            catch (Exception ex)
            {
                LogMessages.LogError(string.Format("Error creating RowViewModel CrossFireLogo\n{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// Adds the CrossFire mode row. Values 0 to 3 select fixed texts; 4 shows the predefined
        /// mode with the executable named in the "_EXE" property. All texts go through
        /// GetCrossFireText.
        /// </summary>
        private void ParseCrossFireMode(SortedDictionary<string, string> properties, SRadeon3D sRadeon3D, ref List<RowViewModel> rowViewModels)
        {
            try
            {
                // Any value other than 0 to 3, including 4 without an "_EXE" property, adds the
                // row without a value text.
                if (properties.ContainsKey(sRadeon3D.CrossFireMode.InstanceName))
                {
                    RowViewModel row = new RowViewModel();
                    string temp = properties[sRadeon3D.CrossFireMode.InstanceName];
                    int value = -1;
                    int.TryParse(temp, out value);

                    row.ItemLabel = DB_Radeon3D.GetCrossFireText(Radeon3D.CrossFireMode);

                    if (value == 1)
                    {
                        row.ItemValue = DB_Radeon3D.GetCrossFireText(Radeon3D.DefaultCFM);
                    }
                    else if (value == 0)
                    {
                        row.ItemValue = DB_Radeon3D.GetCrossFireText(Radeon3D.DisabledCFM);
                    }
                    else if (value == 2)
                    {
                        row.ItemValue = DB_Radeon3D.GetCrossFireText(Radeon3D.AFRCFM);
                    }
                    else if (value == 3)
                    {
                        row.ItemValue = DB_Radeon3D.GetCrossFireText(Radeon3D.Render11CFM);
                    }
                    else if (value == 4 && properties.ContainsKey(sRadeon3D.CrossFireMode.InstanceName + "_EXE"))
                    {
                        // The predefined mode text is only set when the "_EXE" property exists.
                        row.ItemValue = DB_Radeon3D.GetCrossFireText(Radeon3D.PredefinedCFM);
                        string exeName = properties[sRadeon3D.CrossFireMode.InstanceName + "_EXE"];
                        // Keeps only the part after the last colon. Example: "1:game.exe" gives
                        // index 2 and "game.exe". Without a colon the index is 0 and the whole
                        // text stays; a trailing colon gives an index equal to the length, so the
                        // text stays unchanged too.
                        int index = exeName.LastIndexOf(':') + 1;
                        if (0 <= index && index < exeName.Length)
                        {
                            exeName = exeName.Substring(index);
                        }
                        // The executable name goes on its own line after the table header label.
                        row.ItemValue += "\n" + DB_Radeon3D.GetCrossFireText(Radeon3D.PredefinedTableHeader1) + ": " + exeName;
                    }

                    // The row is added in every case where the property exists, whether or not a
                    // value text was set.
                    rowViewModels.Add(row);
                }
            }
            catch (Exception ex)
            {
                LogMessages.LogError(string.Format("Error creating RowViewModel CrossFireMode\n{0}", ex.ToString()));
            }
        }
        #endregion
    }
}
