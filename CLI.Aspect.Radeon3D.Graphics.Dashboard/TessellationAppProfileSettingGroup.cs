/*
 * Presents and edits the tessellation settings kept in a per-application profile, a sorted
 * string-to-string map passed in by the caller. CreateViewModels reads two profile entries and
 * turns them into a mode list and a level list. The mode entry is keyed by
 * TessellationPerformance.InstanceName plus "_OPTION", and the level entry by InstanceName alone.
 * Update writes the user's choices back into the same map, and only for keys that are already
 * present, so it never adds entries. The level is decoded from the selected label text rather than
 * from its list position.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Dashboard
{
    using VELVIVEX.Localization.Foundation.Private;

    public class TessellationAppProfileSettingGroup : IRadeon3DSettingGroup
    {
        SRadeon3D sRadeon3D;
        SortedDictionary<string, string> profileSettings;
        public TessellationAppProfileSettingGroup(SRadeon3D s, SortedDictionary<string, string> profile)
        {
            sRadeon3D = s;
            profileSettings = profile;
        }

        public Radeon3DFeatureViewModel CreateViewModels()
        {
            Radeon3DFeatureViewModel viewModel = GetTesSettings();
            return viewModel;
        }

        /// <summary>
        /// Update must handle the mode before the level, because isOverride is set only from the
        /// mode entry. If the mode entry is missing from the dictionary, or its profile key is
        /// absent, the stored level is left unchanged.
        /// </summary>
        public void Update(Dictionary<string, Radeon3DFeatureSettingViewModel> viewModelDictionary)
        {
            Radeon3DFeatureSettingViewModel viewModel = null;
            bool isOverride = false;

            if (viewModelDictionary.TryGetValue(Radeon3D.lblstrTessellationMode, out viewModel))
            {
                if (profileSettings.ContainsKey(sRadeon3D.TessellationPerformance.InstanceName + "_OPTION"))
                {
                    // Override is decided by comparing the selected label text. The index itself
                    // is then stored as the mode value, so the third entry built by
                    // ParseTessellation writes "2".
                    isOverride = viewModel.SettingValues[viewModel.SelectedIndex] == Radeon3D.lblstrAASettingOverride;

                    int value = viewModel.SelectedIndex;
                    profileSettings[sRadeon3D.TessellationPerformance.InstanceName + "_OPTION"] = value.ToString();
                }
            }

            if (viewModelDictionary.TryGetValue(Radeon3D.lblstrTessellationMaxLevel, out viewModel))
            {
                if (profileSettings.ContainsKey(sRadeon3D.TessellationPerformance.InstanceName))
                {
                    // Outside override mode the level list holds only one descriptive label, so
                    // nothing is written and the stored level stays as it was.
                    if (isOverride)
                    {
                        //Off = index 0
                        if (viewModel.SettingValues[viewModel.SelectedIndex] == Radeon3D.lblstrOff)
                        {
                            // Off is stored as 1, the tessSet[0] value that ParseTessellation
                            // skips. On reload, unless a later tessSet entry also equals 1, no
                            // entry matches and the selection stays at position 0, which is Off.
                            profileSettings[sRadeon3D.TessellationPerformance.InstanceName] = "1";
                        }
                        else if (viewModel.SettingValues[viewModel.SelectedIndex].Contains(DB_Radeon3D.AASuffix))
                        {
                            // TrimEnd removes any trailing characters found in the suffix, not the
                            // suffix as a unit. For a label of 8 plus the suffix this leaves "8",
                            // which is stored as text without being parsed.
                            string strValue = viewModel.SettingValues[viewModel.SelectedIndex].TrimEnd(DB_Radeon3D.AASuffix.ToCharArray());
                            profileSettings[sRadeon3D.TessellationPerformance.InstanceName] = strValue;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns null rather than an empty feature when the profile lacks the mode key, so
        /// callers get no tessellation feature at all.
        /// </summary>
        Radeon3DFeatureViewModel GetTesSettings()
        {
            Radeon3DFeatureViewModel viewModel = new Radeon3DFeatureViewModel();
            viewModel.FeatureName = Radeon3D.lblstrTessellation;

            List<Radeon3DFeatureSettingViewModel> settingViewModelsList = new List<Radeon3DFeatureSettingViewModel>();
            ParseTessellation(ref settingViewModelsList);
            foreach (Radeon3DFeatureSettingViewModel viewModelEntry in settingViewModelsList)
            {
                viewModel.FeatureSettings.Add(viewModelEntry);
            }

            if (viewModel.FeatureSettings.Count > 0)
                return viewModel;

            return null;
        }

        private void ParseTessellation(ref List<Radeon3DFeatureSettingViewModel> settingViewModels)
        {
            try
            {
                if (profileSettings.ContainsKey(sRadeon3D.TessellationPerformance.InstanceName + "_OPTION"))// Setting supported as it is in the profile
                {
                    string selectedValue = profileSettings[sRadeon3D.TessellationPerformance.InstanceName + "_OPTION"];
                    int index = -1;
                    // int.TryParse sets index to 0, not -1, when the text is not a number, and 0
                    // selects the first mode.
                    int.TryParse(selectedValue, out index);
                    // Mode positions are 0 for Lanletra control, 1 for use application and 2 for
                    // override. Any other number is neither override nor mode 0, so the level list
                    // shows the use-application label.
                    bool isOverride = index == 2;
                    bool isLANLETRASettings = index == 0;

                    {
                        Radeon3DFeatureSettingViewModel viewModel = new Radeon3DFeatureSettingViewModel();
                        viewModel.SettingName = Radeon3D.lblstrTessellationMode;
                        viewModel.SettingTooltip = Radeon3D.lblstrTTTessellation;
                        viewModel.SelectedIndex = index;

                        // Enum values must align with string positions as well as Writeable values have to be in 0,1 position to save properly.
                        viewModel.SettingValues.Add(Radeon3D.lblstrLanletraControl);
                        viewModel.SettingValues.Add(Radeon3D.lblstrAASettingUseApp);
                        viewModel.SettingValues.Add(Radeon3D.lblstrAASettingOverride);
                        // The mode entry is added before the level key is checked, so a profile
                        // holding only the mode key yields a feature with a single setting.
                        settingViewModels.Add(viewModel);

                        if (profileSettings.ContainsKey(sRadeon3D.TessellationPerformance.InstanceName)
                            )// Setting supported as it is in the profile
                        {
                            selectedValue = profileSettings[sRadeon3D.TessellationPerformance.InstanceName];
                            index = -1;
                            int.TryParse(selectedValue, out index);
                            viewModel = new Radeon3DFeatureSettingViewModel();
                            viewModel.SettingName = Radeon3D.lblstrTessellationMaxLevel;
                            viewModel.SettingTooltip = Radeon3D.lblstrTTStrTessellationSamples;
                            viewModel.SettingIsEnabled = isOverride;
                            viewModel.SelectedIndex = 0;
                            if (isOverride)
                            {
                                viewModel.SettingValues.Add(Radeon3D.lblstrOff);
                                //First element in the tessellation index will always be 1, and we add "off" value
                                List<int> tessSampleSet = sRadeon3D.TessellationPerformance.Sets.Current.tessSet;
                                // Off fills position 0 and tessSet[0] is skipped, so list position
                                // i lines up with tessSet[i]. With a tessSet of 1, 2, 4, 8 and a
                                // stored level of "4", the list is Off, 2, 4, 8, each with the
                                // suffix, and SelectedIndex becomes 2. If nothing matches, Off
                                // stays selected.
                                for (int i = 1; i < sRadeon3D.TessellationPerformance.Sets.Current.tessSet.Count; i++)
                                {
                                    if (index == tessSampleSet[i])
                                    {
                                        viewModel.SelectedIndex = i;
                                    }

                                    viewModel.SettingValues.Add(tessSampleSet[i] + DB_Radeon3D.AASuffix);
                                }
                            } else
                            {
                                if (isLANLETRASettings)
                                {
                                    viewModel.SettingValues.Add(Radeon3D.lblstrLanletraControl);
                                }
                                else
                                {
                                    viewModel.SettingValues.Add(Radeon3D.lblstrAASettingUseApp);
                                }
                            }

                            settingViewModels.Add(viewModel);

                        }

                    }

                }
            }
            catch (Exception e)
            {
                // Errors are logged, not rethrown. Entries already added stay in the list, so a
                // failure while building the level list still leaves the mode entry shown.
                LogMessages.LogError(string.Format("Error creating View Model Tessellation\n{0}", e.ToString()));
            }
        }
    }
}
