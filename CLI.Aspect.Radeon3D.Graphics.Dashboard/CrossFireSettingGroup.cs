using System;
using System.Collections.Generic;

using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Client;
using System.Windows;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Dashboard
{
    /// <summary>
    /// Represents a specific ProfileSetting: CrossFire.
    /// </summary>
    public class CrossFireAppProfileSettingGroup
    {
        /// <summary>
        /// Application-profile variant: reads and writes the per-application dictionaries instead
        /// of the Requested values on sRadeon3D.
        /// </summary>
        private SRadeon3D sRadeon3D;
        private SortedDictionary<string, string> profileSettings;
        private SortedDictionary<string, string> crossFireSettings;
        private IRadeon3DApplicationProfilesAspect rt3DAppProfile;

        /// <summary>
        /// Constructs a new CrossFireAppProfileSettingGroup.
        /// </summary>
        /// <param name="s"> The S3D aspect created from the XML data.  Defines what the available choices there are.</param>
        /// <param name="profile"> The application profile.  Can be null if there is no Application (Global) Profile.</param>
        /// <param name="cf"> The CrossFire Application profile.  Can be null if there is no CrossFire (Global) Profile.</param>
        /// <param name="rt3D"> The Radeon3D Profile Manager</param>
        public CrossFireAppProfileSettingGroup(SRadeon3D s, SortedDictionary<string, string> profile, SortedDictionary<string, string> cf, IRadeon3DApplicationProfilesAspect rt3D)
        {
            sRadeon3D = s;
            profileSettings = profile;
            crossFireSettings = cf;
            rt3DAppProfile = rt3D;
        }

        /// <summary>
        /// Creates and returns corresponding ViewModels for all of the settings in CrossFireSettingGroup.
        /// </summary>
        /// <returns> A Radeon3DCrossFireViewModel containing instances of Radeon3DFeatureViewModels that define the CrossFire section.</returns>
        public Radeon3DCrossFireViewModel CreateViewModels()
        {
            Radeon3DCrossFireViewModel viewmodel = new Radeon3DCrossFireViewModel();
            Radeon3DFeatureViewModel viewmodel_crossfire = new Radeon3DFeatureViewModel();
            viewmodel_crossfire.FeatureSettings = new System.Collections.ObjectModel.ObservableCollection<Radeon3DFeatureSettingViewModel>();
            viewmodel.CrossFireFeatureSetting = viewmodel_crossfire;
            // Anti-Stuttering
            CreateAntiStutteringViewModel(ref viewmodel);

            // CrossFireMode
            CreateCrossFireModeViewModel(ref viewmodel);


            return viewmodel;
        }

        /// <summary>
        /// Updates the in-memory profile data from the changes made in the UI before writing out to file.
        /// </summary>
        /// <param name="crossFireViewModel">The collection of ViewModels from the UI, containing the new settings values.</param>
        public void Update(Radeon3DCrossFireViewModel crossFireViewModel, ref bool Changed_)
        {
            if (crossFireViewModel.CrossFireFeatureSetting == null || crossFireViewModel.CrossFireFeatureSetting.FeatureSettings == null)
                return;

            foreach (var vm in crossFireViewModel.CrossFireFeatureSetting.FeatureSettings)
            {
                // The mode combo's index is stored as the profile value, so the order in which
                // CreateCrossFireModeViewModel adds entries must match the numeric mode values.
                if (vm.SettingID.Equals(SRadeon3D.CrossFireModeName))
                {
                    //Update the User Selection
                    int i = vm.SelectedIndex;
                    if (crossFireSettings.ContainsKey(sRadeon3D.CrossFireMode.InstanceName))
                    {
                        if (crossFireSettings[sRadeon3D.CrossFireMode.InstanceName] != i.ToString())
                        {
                            Changed_ = true;
                            crossFireSettings[sRadeon3D.CrossFireMode.InstanceName] = i.ToString();
                        }
                    }
                    // The "_EXE" key is written only if the profile already holds it; it is never
                    // created here.
                    if (crossFireSettings.ContainsKey(sRadeon3D.CrossFireMode.InstanceName + "_EXE"))
                    {
                        //Update the Embedded Application Name String
                        string app = "";
                        // Only Predefined mode keeps an application; any other mode stores an
                        // empty string, which clears a previously chosen application.
                        if (i == (int)PredefinedCrossFireMode.NotSet)
                        {
                            BuiltIn3DApplication temp = crossFireViewModel.SelectedProfile;
                            if (temp != null)
                                app = temp.Path + ":" + temp.FileName;
                        }
                        if (crossFireSettings[sRadeon3D.CrossFireMode.InstanceName + "_EXE"] != app)
                        {
                            Changed_ = true;
                            crossFireSettings[sRadeon3D.CrossFireMode.InstanceName + "_EXE"] = app;
                        }
                    }
                }
                if (vm.SettingID.Equals(SRadeon3D.AntiStutteringName))
                {
                    //Update the User Selection
                    if (profileSettings.ContainsKey(sRadeon3D.AntiStuttering.InstanceName) || (sRadeon3D.AntiStuttering).VisibleToPRIRETIA)
                    {
                        if (!profileSettings.ContainsKey(sRadeon3D.AntiStuttering.Control.InstanceName) || profileSettings[sRadeon3D.AntiStuttering.Control.InstanceName] != vm.SelectedIndex.ToString())
                        {
                            Changed_ = true;
                            profileSettings[sRadeon3D.AntiStuttering.Control.InstanceName] = vm.SelectedIndex.ToString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Groups together the CrossFire Mode-related Setting View Models (MGPU Acceleration, Predefined Masks)
        /// Note - These settings all must be visible because the event handlers they contain are never fired if not,
        /// and the data associated with Predefined Masking Mode is sorely needed.
        /// </summary>
        /// <param name="crossFireViewModel"> A Radeon3DCrossFireViewModel that is used to represents the CrossFire View Models.</param>
        private void CreateCrossFireModeViewModel(ref Radeon3DCrossFireViewModel crossFireViewModel)
        {
            //MGPU Acceleration
            Radeon3DFeatureSettingViewModel crossFireModeViewModel = new Radeon3DFeatureSettingViewModel();
            crossFireModeViewModel.SettingID = SRadeon3D.CrossFireModeName;
            crossFireModeViewModel.SettingName = DB_Radeon3D.GetCrossFireText(Localization.Foundation.Private.Radeon3D.CrossFireMode);
            string tooltip = DB_Radeon3D.GetCrossFireText(Localization.Foundation.Private.Radeon3D.CrossFireModeTooltip) + "\n";
            
            // The entries follow the order of the predefined mode set, and the selected index is
            // later taken as the numeric mode value. Modes not matched below add no entry and
            // would shift the indices.
            foreach (PredefinedCrossFireMode cfmValue in (sRadeon3D.CrossFireMode.CrossFireMode_PredefinedModesSet.Current.CrossFireModes))
            {
                //Add each value to the combo box, with corresponding tooltip text.
                if (cfmValue == PredefinedCrossFireMode.Default)
                {
                    crossFireModeViewModel.SettingValues.Add(Localization.Foundation.Private.Radeon3D.DefaultCFM);
                    tooltip += "\n" + DB_Radeon3D.GetCrossFireText(Localization.Foundation.Private.Radeon3D.DefaultCFM) + "\n" +
                                        DB_Radeon3D.GetCrossFireText(Localization.Foundation.Private.Radeon3D.DefaultCFMTooltip) + "\n";
                }
                else if (cfmValue == PredefinedCrossFireMode.Disabled)
                {
                    crossFireModeViewModel.SettingValues.Add(Localization.Foundation.Private.Radeon3D.DisabledCFM);
                    tooltip += "\n" + DB_Radeon3D.GetCrossFireText(Localization.Foundation.Private.Radeon3D.DisabledCFM) + "\n" +
                                        DB_Radeon3D.GetCrossFireText(Localization.Foundation.Private.Radeon3D.DisabledCFMTooltip) + "\n";
                }
                else if (cfmValue == PredefinedCrossFireMode.AFRFriendly)
                {
                    crossFireModeViewModel.SettingValues.Add(Localization.Foundation.Private.Radeon3D.AFRCFM);
                    tooltip += "\n" + DB_Radeon3D.GetCrossFireText(Localization.Foundation.Private.Radeon3D.AFRCFM) + "\n" +
                                        DB_Radeon3D.GetCrossFireText(Localization.Foundation.Private.Radeon3D.AFRCFMTooltip) + "\n";
                }
                else if (cfmValue == PredefinedCrossFireMode.RenderAll_1by1)
                {
                    crossFireModeViewModel.SettingValues.Add(Localization.Foundation.Private.Radeon3D.Render11CFM);
                    tooltip += "\n" + DB_Radeon3D.GetCrossFireText(Localization.Foundation.Private.Radeon3D.Render11CFM) + "\n" +
                                        DB_Radeon3D.GetCrossFireText(Localization.Foundation.Private.Radeon3D.Render11CFMTooltip) + "\n";
                }
                else if (cfmValue == PredefinedCrossFireMode.NotSet)
                {
                    crossFireModeViewModel.SettingValues.Add(Localization.Foundation.Private.Radeon3D.PredefinedCFM);
                    tooltip += "\n" + DB_Radeon3D.GetCrossFireText(Localization.Foundation.Private.Radeon3D.PredefinedCFM) + "\n" +
                                        DB_Radeon3D.GetCrossFireText(Localization.Foundation.Private.Radeon3D.PredefinedCFMTooltip) + "\n";
                }
                else if (cfmValue == PredefinedCrossFireMode.CompatibleAFR)
                {
                    crossFireModeViewModel.SettingValues.Add(Localization.Foundation.Private.Radeon3D.CompatibleAFRCFM);
                    tooltip += "\n" + DB_Radeon3D.GetCrossFireText(Localization.Foundation.Private.Radeon3D.CompatibleAFRCFM) + "\n" +
                                        DB_Radeon3D.GetCrossFireText(Localization.Foundation.Private.Radeon3D.CompatibleAFRCFMTooltip) + "\n";
                }
            }
            crossFireModeViewModel.SettingTooltip = tooltip;

            //Predefined Masking Modes
            System.Collections.ObjectModel.ObservableCollection<BuiltIn3DApplication> builtInAppsVM = 
                new System.Collections.ObjectModel.ObservableCollection<BuiltIn3DApplication>();
            // The built-in application list is loaded even when Predefined mode is not selected,
            // so the dropdown is ready if the user switches to it.
            List<BuiltIn3DApplication> builtInApps = rt3DAppProfile.GetBuiltIn3DApplications();
            foreach (BuiltIn3DApplication b in builtInApps)
                builtInAppsVM.Add(b);

            crossFireViewModel.BuiltInApps = builtInAppsVM;

            // Determine the current selection stored in the profile if they exist in the profile (customized setting) or XML (no customization yet)
            bool hasData = false;

            if (crossFireSettings.ContainsKey(sRadeon3D.CrossFireMode.InstanceName))
            {
                //Set the CrossFireMode to User's Customized setting
                hasData = true;
                // int.Parse throws on a value that is not a number; nothing here catches it,
                // unlike the anti-stuttering path.
                int up_vsi = int.Parse(crossFireSettings[sRadeon3D.CrossFireMode.InstanceName]);
                crossFireModeViewModel.SelectedIndex = up_vsi;
                //Handle Predefined CF Mode Data
                if (up_vsi == (int)PredefinedCrossFireMode.NotSet)
                {
                    crossFireViewModel.BuiltInAppsVisibility = Visibility.Visible;

                    //Predefined a knowable top-left item in the "Override Predefined Mode With:" dropdown menu selection.
                    string fileNameIn = "";
                    if (crossFireSettings.ContainsKey(sRadeon3D.CrossFireMode.InstanceName + "_EXE"))
                        fileNameIn = crossFireSettings[sRadeon3D.CrossFireMode.InstanceName + "_EXE"];

                    string pathIn = "";
                    string nameIn = "";
                    // The split uses the last ':', so a path that itself contains ':' stays whole.
                    // Example: "C:\Games:a.exe" gives path "C:\Games" and name "a.exe".
                    int path_indx = fileNameIn.LastIndexOf(':');
                    if (path_indx >= 0)
                    {
                        pathIn = fileNameIn.Substring(0, path_indx);
                        nameIn = fileNameIn.Substring(path_indx + 1);
                    }

                    //default string to something simple to default to if there is trouble
                    bool found = false;
                    foreach (BuiltIn3DApplication b in crossFireViewModel.BuiltInApps)
                    {
                        if (b.FileName == nameIn && b.Path == pathIn)
                        {
                            //Update the selected item in the list.  
                            found = true;
                            crossFireViewModel.SelectedProfile = b;
                            break;
                        }
                    }
                    // When no application matches and the list is not empty, the first entry is
                    // chosen, and it is written back only if the "_EXE" key already exists. An
                    // empty list leaves SelectedProfile unset.
                    if (!found && crossFireViewModel.BuiltInApps.Count > 0)
                    {
                        //If there is no BuiltIn app chosen, just default to the first element and save to profile settings.
                        crossFireViewModel.SelectedProfile = crossFireViewModel.BuiltInApps[0];
                        if (crossFireSettings.ContainsKey(sRadeon3D.CrossFireMode.InstanceName + "_EXE"))
                        {
                            string app = crossFireViewModel.SelectedProfile.Path + ":" + crossFireViewModel.SelectedProfile.FileName;
                            crossFireSettings[sRadeon3D.CrossFireMode.InstanceName + "_EXE"] = app;
                        }
                    }
                }
                else
                {
                    crossFireViewModel.BuiltInAppsVisibility = Visibility.Collapsed;
                }
            }
            //If in the XML and the Feature is Visible, it's viewable.  Just load it's Default and save to profile.
            else if ((sRadeon3D.CrossFireMode).VisibleToPRIRETIA)
            {
                hasData = true;
                crossFireModeViewModel.SelectedIndex = (int)sRadeon3D.CrossFireMode.CrossFireMode_Control.Default;
                crossFireSettings[sRadeon3D.CrossFireMode.InstanceName] = crossFireModeViewModel.SelectedIndex.ToString();
            }
            //It's either in the Profile or the XML, and we can add it's ViewModel.
            if (hasData)
            {
                Radeon3DFeatureViewModel settingsVM = crossFireViewModel.CrossFireFeatureSetting;
                settingsVM.FeatureSettings.Add(crossFireModeViewModel);
            }
        }

        /// <summary>
        /// Converts the LHS data from the in-memory profile used to represent the XML and LHS profile data to a form usable by the View Models for the View Models for the AntiStuttering setting.
        /// </summary>
        /// <param name="crossFireViewModel">The Radeon3DCrossFireViewModel representing the CrossFire View Models.</param>
        private void CreateAntiStutteringViewModel(ref Radeon3DCrossFireViewModel crossFireViewModel)
        {
            // A failure is logged and swallowed, so the CrossFire mode row can still be built.
            try
            {
                Radeon3DFeatureSettingViewModel antiStutteringViewModel = new Radeon3DFeatureSettingViewModel();
                antiStutteringViewModel.SettingID = SRadeon3D.AntiStutteringName;
                antiStutteringViewModel.SettingName = Localization.Foundation.Private.Radeon3D.AntiStuttering;
                antiStutteringViewModel.SettingTooltip = Localization.Foundation.Private.Radeon3D.AntiStutteringTooltip;
                antiStutteringViewModel.SettingValues.Add(Localization.Foundation.Private.Radeon3D.lblstrOff);
                antiStutteringViewModel.SettingValues.Add(Localization.Foundation.Private.Radeon3D.lblstrOn);
                if (profileSettings.ContainsKey(sRadeon3D.AntiStuttering.Control.InstanceName))
                {
                    // Get the saved value from the user profile
                    string anValue = profileSettings[sRadeon3D.AntiStuttering.Control.InstanceName];
                    int selectedIndex = -1;
                    // TryParse sets selectedIndex to 0 on failure, not -1, so a corrupt value
                    // shows as Off.
                    int.TryParse(anValue, out selectedIndex);
                    antiStutteringViewModel.SelectedIndex = selectedIndex;

                    Radeon3DFeatureViewModel settingsVM = crossFireViewModel.CrossFireFeatureSetting;
                    settingsVM.FeatureSettings.Add(antiStutteringViewModel);
                }
                else if ((sRadeon3D.AntiStuttering).VisibleToPRIRETIA)
                {
                    // This maps the default onto the Off/On order added above: On is 1, anything
                    // else 0.
                    antiStutteringViewModel.SelectedIndex = sRadeon3D.AntiStuttering.Control.Default == DE.Enable ? 1 : 0;
                    Radeon3DFeatureViewModel settingsVM = crossFireViewModel.CrossFireFeatureSetting;
                    settingsVM.FeatureSettings.Add(antiStutteringViewModel);
                }
            }
            catch (Exception ex)
            {
                LOG.Foundation.LogMessages.LogError(string.Format("Error creating View Model AntiStuttering\n{0}", ex.ToString()));
            }
        }
    }


    /// <summary>
    /// Represents the CrossFire portions of the Control Panel.
    /// </summary>
    public class CrossFireGlobalSettingGroup
    {
        SRadeon3D sRadeon3D;

        /// <summary>
        /// Constructs a new CrossFireGlobalSettingGroup.
        /// </summary>
        /// <param name="s"> The S3D aspect created from the XML data.  Defines what the available choices there are.</param>
        public CrossFireGlobalSettingGroup(SRadeon3D s)
        {
            sRadeon3D = s;
        }

        /// <summary>
        /// Creates and returns corresponding ViewModels for all of the settings in CrossFireSettingGroup.
        /// </summary>
        /// <returns> A Radeon3DCrossFireViewModel containing instances of Radeon3DFeatureViewModels that define the CrossFire section.</returns>
        public Radeon3DCrossFireViewModel CreateViewModels()
        {
            Radeon3DCrossFireViewModel viewmodel = new Radeon3DCrossFireViewModel();
            Radeon3DFeatureViewModel viewmodel_crossfire = new Radeon3DFeatureViewModel();
            viewmodel_crossfire.FeatureSettings = new System.Collections.ObjectModel.ObservableCollection<Radeon3DFeatureSettingViewModel>();
            viewmodel.CrossFireFeatureSetting = viewmodel_crossfire;
            // Anti-Stuttering
            CreateAntiStutteringViewModel(ref viewmodel);

            return viewmodel;
        }

        /// <summary>
        /// Updates the in-memory profile data from the changes made in the UI before writing out to file.
        /// </summary>
        /// <param name="viewModels">The collection of ViewModels from the UI, containing the new settings values.</param>
        public void Update(Radeon3DCrossFireViewModel viewModels)
        {
            // Casting the index straight to DE relies on Off/On being added in the same order as
            // DE's numeric values.
            foreach (var vm in viewModels.CrossFireFeatureSetting.FeatureSettings)
            {
                if (vm.SettingID.Equals(SRadeon3D.AntiStutteringName))
                {
                    //Update the User Selection
                    sRadeon3D.AntiStuttering.Control.Requested = (DE)vm.SelectedIndex;
                }
            }
        }

        /// <summary>
        /// Converts the LHS data from the XML to a form usable by the View Models for the AntiStuttering setting.
        /// </summary>
        /// <param name="crossFireViewModel">The Radeon3DCrossFireViewModel representing the CrossFire View Models.</param>
        private void CreateAntiStutteringViewModel(ref Radeon3DCrossFireViewModel crossFireViewModel)
        {
            if (sRadeon3D.AntiStuttering.VisibleToPRIRETIA)
            {
                Radeon3DFeatureSettingViewModel antiStutteringViewModel = new Radeon3DFeatureSettingViewModel();
                antiStutteringViewModel.SettingID = SRadeon3D.AntiStutteringName;
                antiStutteringViewModel.SettingName = Localization.Foundation.Private.Radeon3D.AntiStuttering;
                antiStutteringViewModel.SettingTooltip = Localization.Foundation.Private.Radeon3D.AntiStutteringTooltip;
                antiStutteringViewModel.SettingValues.Add(Localization.Foundation.Private.Radeon3D.lblstrOff);
                antiStutteringViewModel.SettingValues.Add(Localization.Foundation.Private.Radeon3D.lblstrOn);
                // Any Requested value other than On shows as Off.
                antiStutteringViewModel.SelectedIndex = sRadeon3D.AntiStuttering.Control.Requested == DE.Enable ? 1 : 0;
                Radeon3DFeatureViewModel settingsVM = crossFireViewModel.CrossFireFeatureSetting;
                settingsVM.FeatureSettings.Add(antiStutteringViewModel);
            }
        }
    }
}
