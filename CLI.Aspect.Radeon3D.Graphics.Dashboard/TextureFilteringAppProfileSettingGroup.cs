/*
 * Presents and edits three texture settings stored in a per-application profile map: the AF level,
 * texture filtering quality and surface format replacement. GetTFSettings runs one parser per
 * setting, and each parser adds entries only when its profile key exists. Update writes the
 * choices back into the same map, and only for keys already present. The AF setting keeps both
 * mode and level in a single profile value: 0 means use application, and any other number is the
 * sample level under override. So its two list entries are derived from, and written back to, one
 * key. The other two settings store the selected list position as text.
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

    public class TextureFilteringAppProfileSettingGroup : IRadeon3DSettingGroup
    {
        SRadeon3D sRadeon3D;
        SortedDictionary<string, string> profileSettings;
        public TextureFilteringAppProfileSettingGroup(SRadeon3D s, SortedDictionary<string, string> profile)
        {
            sRadeon3D = s;
            profileSettings = profile;
        }

        public Radeon3DFeatureViewModel CreateViewModels()
        {
            Radeon3DFeatureViewModel viewModel = GetTFSettings();
            return viewModel;
        }

        /// <summary>
        /// Update must handle the mode before the level, since isOverride comes only from the AF
        /// mode entry. A missing mode entry makes the level write "0".
        /// </summary>
        public void Update(Dictionary<string, Radeon3DFeatureSettingViewModel> viewModelDictionary)
        {
            Radeon3DFeatureSettingViewModel viewModel = null;
            bool isOverride = false;

            if (viewModelDictionary.TryGetValue(Radeon3D.SmoothAFMode, out viewModel))
            {
                string label = viewModel.SettingName;
                if (profileSettings.ContainsKey(sRadeon3D.AF.Samples.InstanceName)) // Setting supported as it is in the profile
                {
                    // Nothing is written for the mode itself. Its only effect is to decide what
                    // the level entry writes, since both share the AF.Samples key.
                    isOverride = viewModel.SettingValues[viewModel.SelectedIndex] == Radeon3D.lblstrAASettingOverride;
                }
            }

            if (viewModelDictionary.TryGetValue(Radeon3D.SmoothAFLevel, out viewModel))
            {
                string label = viewModel.SettingName;
                if (profileSettings.ContainsKey(sRadeon3D.AF.Samples.InstanceName))
                {
                    string levelValue = viewModel.SettingValues[viewModel.SelectedIndex];
                    if (isOverride)
                    {
                        // Override with a suffixed label stores its number: TrimEnd drops trailing
                        // characters found in the suffix, so 8 plus the suffix becomes "8".
                        // Selected text without the suffix stores "2" instead.
                        if (levelValue.Contains(DB_Radeon3D.AASuffix))
                        {
                            levelValue = levelValue.TrimEnd(DB_Radeon3D.AASuffix.ToCharArray());
                        }
                        else
                        {
                            levelValue = "2";
                        }
                    }
                    else
                    {
                        // Use application is stored as 0, whatever level was selected, and ParseAF
                        // reads 0 back as not override.
                        levelValue = "0";
                    }
                    profileSettings[sRadeon3D.AF.Samples.InstanceName] = levelValue;
                }
            }

            if (viewModelDictionary.TryGetValue(Radeon3D.TextureFilteringQuality, out viewModel))
            {
                string label = viewModel.SettingName;
                if (profileSettings.ContainsKey(sRadeon3D.TextureFilteringQuality.Control.InstanceName))
                {
                    // The selected position is stored directly. ParseTFQ lists High quality,
                    // Standard and Performance in that order, so choosing Performance writes "2".
                    profileSettings[sRadeon3D.TextureFilteringQuality.Control.InstanceName] = viewModel.SelectedIndex.ToString();
                }
            }

            if (viewModelDictionary.TryGetValue(Radeon3D.SurfaceFormatReplacement, out viewModel))
            {
                string label = viewModel.SettingName;
                if (profileSettings.ContainsKey(sRadeon3D.SurfaceFormatReplacements.Control.InstanceName))
                {
                    // The value is stored as the position in the Off, On list built by ParseSFR,
                    // so Off writes "0" and On writes "1".
                    profileSettings[sRadeon3D.SurfaceFormatReplacements.Control.InstanceName] = viewModel.SelectedIndex.ToString();
                }
            }
        }

        /// <summary>
        /// The parsers run in display order: AF, quality, then replacement. Each has its own try
        /// block, so one failing does not stop the others. Returns null when the profile has none
        /// of the three keys.
        /// </summary>
        Radeon3DFeatureViewModel GetTFSettings()
        {
            Radeon3DFeatureViewModel viewModel = new Radeon3DFeatureViewModel();
            viewModel.FeatureName = Radeon3D.TextureFiltering;

            List<Radeon3DFeatureSettingViewModel> settingViewModelsList = new List<Radeon3DFeatureSettingViewModel>();
            ParseAF(ref settingViewModelsList);
            ParseTFQ(ref settingViewModelsList);
            ParseSFR(ref settingViewModelsList);
            foreach (Radeon3DFeatureSettingViewModel viewModelEntry in settingViewModelsList)
            {
                viewModel.FeatureSettings.Add(viewModelEntry);
            }

            if (viewModel.FeatureSettings.Count > 0)
                return viewModel;

            return null;
        }

        private void ParseAF(ref List<Radeon3DFeatureSettingViewModel> settingViewModels)
        {
            try
            {
                if (profileSettings.ContainsKey(sRadeon3D.AF.Samples.InstanceName)) // Setting supported as it is in the profile
                {
                    string selectedValue = profileSettings[sRadeon3D.AF.Samples.InstanceName];
                    int index = -1;
                    // Non-numeric text parses to 0, which is read as use application.
                    int.TryParse(selectedValue, out index);
                    // Any nonzero value, including a negative one, counts as override and is the
                    // sample level to look for in the list.
                    bool isOverride = index != 0;
                    {
                        Radeon3DFeatureSettingViewModel viewModel = new Radeon3DFeatureSettingViewModel();
                        viewModel.SettingName = Radeon3D.SmoothAFMode;
                        viewModel.SettingTooltip = Radeon3D.lblstrTTAF;
                        viewModel.SelectedIndex = isOverride ? 1 : 0;
                        viewModel.SettingValues.Add(Radeon3D.lblstrAASettingUseApp);
                        viewModel.SettingValues.Add(Radeon3D.lblstrAASettingOverride);
                        settingViewModels.Add(viewModel);

                        viewModel = new Radeon3DFeatureSettingViewModel();
                        viewModel.SettingName = Radeon3D.SmoothAFLevel;
                        viewModel.SettingTooltip = Radeon3D.lblstrTTAFLevel;
                        viewModel.SettingIsEnabled = isOverride;
                        viewModel.SelectedIndex = 0;
                        if (isOverride)
                        {
                            int[] arraySamples = sRadeon3D.AF.Samples.Set;
                            // Set[0] is skipped and no Off entry is added, so list position is i -
                            // 1. For a Set whose entries after the first are 2, 4, 8, 16 and a
                            // stored "8", the list is 2, 4, 8, 16 with the suffix and
                            // SelectedIndex is 2. If no entry matches, the first level stays
                            // selected.
                            for (int i = 1; i < arraySamples.Length; i++)
                            {
                                if (index == arraySamples[i])
                                {
                                    viewModel.SelectedIndex = i - 1;
                                }

                                viewModel.SettingValues.Add(arraySamples[i] + DB_Radeon3D.AASuffix);
                            }
                        }
                        else
                        {
                            // Outside override the level list is disabled and shows only the
                            // use-application label.
                            viewModel.SettingValues.Add(Radeon3D.lblstrAASettingUseApp);
                        }

                        settingViewModels.Add(viewModel);
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged and swallowed. If the failure happens after the mode entry is
                // added, the mode appears without its level.
                LogMessages.LogError(string.Format("Error creating View Model AF\n{0}", e.ToString()));
            }
        }

        private void ParseTFQ(ref List<Radeon3DFeatureSettingViewModel> settingViewModels)
        {
            try
            {
                if (profileSettings.ContainsKey(sRadeon3D.TextureFilteringQuality.Control.InstanceName)) // Setting supported as it is in the profile
                {
                    string selectedValue = profileSettings[sRadeon3D.TextureFilteringQuality.Control.InstanceName];
                    int index = -1;
                    int.TryParse(selectedValue, out index);

                    Radeon3DFeatureSettingViewModel viewModel = new Radeon3DFeatureSettingViewModel();
                    viewModel.SettingName = Radeon3D.TextureFilteringQuality;
                    viewModel.SettingTooltip = Radeon3D.lblstrTTTFQ;
                    // The stored number is used as the list position, matching what Update writes
                    // back. Non-numeric text gives 0, the first entry.
                    viewModel.SelectedIndex = index;
                    viewModel.SettingValues.Add(Radeon3D.HighQuality);
                    viewModel.SettingValues.Add(Radeon3D.Standard);
                    viewModel.SettingValues.Add(Radeon3D.Performance);
                    settingViewModels.Add(viewModel);
                }
            }
            catch (Exception e)
            {
                LogMessages.LogError(string.Format("Error creating View Model TFQ\n{0}", e.ToString()));
            }
        }

        private void ParseSFR(ref List<Radeon3DFeatureSettingViewModel> settingViewModels)
        {
            try
            {
                if (profileSettings.ContainsKey(sRadeon3D.SurfaceFormatReplacements.Control.InstanceName)
                     ) // Setting supported as it is in the profile
                {
                    string selectedValue = profileSettings[sRadeon3D.SurfaceFormatReplacements.Control.InstanceName];
                    int index = -1;
                    int.TryParse(selectedValue, out index);

                    Radeon3DFeatureSettingViewModel viewModel = new Radeon3DFeatureSettingViewModel();
                    viewModel.SettingName = Radeon3D.SurfaceFormatReplacement;
                    viewModel.SettingTooltip = Radeon3D.lblstrTTSurfaceFormatReplacements;
                    // This follows the same scheme as quality: the stored number is the position
                    // in the Off, On list, and non-numeric text gives 0, which is Off.
                    viewModel.SelectedIndex = index;
                    viewModel.SettingValues.Add(Radeon3D.lblstrOff);
                    viewModel.SettingValues.Add(Radeon3D.lblstrOn);
                    settingViewModels.Add(viewModel);
                }
            }
            catch (Exception e)
            {
                LogMessages.LogError(string.Format("Error creating View Model SurfaceFormatReplacement\n{0}", e.ToString()));
            }
        }
    }
}
