/*
 * Shows and edits the global tessellation settings by reading and writing the Requested values on
 * TessellationPerformance, not a profile map. ParseTessellation turns the LanletraControl and
 * UseAppControl pair into a three-way mode choice, and turns Samples into a level list drawn from
 * Sets.Current.tessSet. Update maps the chosen mode and level back onto those same three
 * properties. The two are inverses: mode 0 sets Lanletra on and application off, mode 1 the
 * reverse, and override turns both off, which ParseTessellation reads back as override. Nothing is
 * shown unless VisibleToPRIRETIA is true.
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

    public class TessellationGlobalSettingGroup : IRadeon3DSettingGroup
    {
        SRadeon3D sRadeon3D;
        public TessellationGlobalSettingGroup(SRadeon3D s)
        {
            sRadeon3D = s;
        }

        public Radeon3DFeatureViewModel CreateViewModels()
        {
            Radeon3DFeatureViewModel viewModel = GetTesSettings();
            return viewModel;
        }

        /// <summary>
        /// Update must read the mode first, because isOverride decides whether the level is
        /// written. With no mode entry in the dictionary, Samples is never changed.
        /// </summary>
        public void Update(Dictionary<string, Radeon3DFeatureSettingViewModel> viewModelDictionary)
        {
            Radeon3DFeatureSettingViewModel viewModel = null;
            bool isOverride = false;

            if (viewModelDictionary.TryGetValue(Radeon3D.lblstrTessellationMode, out viewModel))
            {
                // The indices follow the order of the option list in ParseTessellation: 0 is
                // Lanletra control, 1 is use application, and anything else is override, with both
                // control flags turned off.
                if (viewModel.SelectedIndex == 0)
                {
                    sRadeon3D.TessellationPerformance.LanletraControl.Requested = DE.Enable;
                    sRadeon3D.TessellationPerformance.UseAppControl.Requested = DE.Disable;

                    isOverride = false; 
                }
                else if (viewModel.SelectedIndex == 1)
                {
                    sRadeon3D.TessellationPerformance.LanletraControl.Requested = DE.Disable;
                    sRadeon3D.TessellationPerformance.UseAppControl.Requested = DE.Enable;
                    isOverride = false;
                }
                else
                {
                    // Override is stored as both flags disabled, a pair that ParseTessellation
                    // does not match in either of its first two branches.
                    sRadeon3D.TessellationPerformance.LanletraControl.Requested = DE.Disable;
                    sRadeon3D.TessellationPerformance.UseAppControl.Requested = DE.Disable;
                    isOverride = true;
                }
            }

            if (viewModelDictionary.TryGetValue(Radeon3D.lblstrTessellationMaxLevel, out viewModel))
            {
                //Off = index 0
                if (isOverride)
                {
                    if (viewModel.SettingValues[viewModel.SelectedIndex] == Radeon3D.lblstrOff)
                    {
                        // Off is stored as a sample count of 1, the skipped tessSet[0] value. On
                        // reload, unless a later entry is also 1, the selection stays at Off.
                        sRadeon3D.TessellationPerformance.Samples.Requested = 1;
                    }
                    else if (viewModel.SettingValues[viewModel.SelectedIndex].Contains(DB_Radeon3D.AASuffix))
                    {
                        string strValue = viewModel.SettingValues[viewModel.SelectedIndex].TrimEnd(DB_Radeon3D.AASuffix.ToCharArray());
                        // TrimEnd strips any trailing characters that appear in the suffix, so 16
                        // plus the suffix becomes "16". Int32.Parse then reads that text. Parse
                        // errors are not caught in Update and reach its caller.
                        sRadeon3D.TessellationPerformance.Samples.Requested = Int32.Parse(strValue);
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when the setting is not visible, because then nothing was added to the
        /// list.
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
                if (sRadeon3D.TessellationPerformance.VisibleToPRIRETIA)
                {
                    bool tessControl = false;
                    bool startOn = false;
                    int tessSamples;
                    int sampleIndex = -1;

                    {
                        // Only the exact pairs Enable/Disable and Disable/Enable select the first
                        // two modes. Both enabled, both disabled, or any other value falls through
                        // to override.
                        if ((sRadeon3D.TessellationPerformance.LanletraControl.Requested == DE.Enable) && (sRadeon3D.TessellationPerformance.UseAppControl.Requested == DE.Disable)) //Start at LANLETRA Setting
                        {
                            sampleIndex = 0;
                            tessControl = false;
                            // startOn matters only when tessControl is false. It chooses which
                            // single label the disabled level list shows.
                            startOn = true;
                        }
                        else if ((sRadeon3D.TessellationPerformance.LanletraControl.Requested == DE.Disable) && (sRadeon3D.TessellationPerformance.UseAppControl.Requested == DE.Enable)) //Start at Use App
                        {
                            sampleIndex = 1;
                            tessControl = false;
                            startOn = false;
                        }
                        else
                        {
                            sampleIndex = 2;
                            tessControl = true;
                            startOn = false;
                        }

                        Radeon3DFeatureSettingViewModel viewModel = new Radeon3DFeatureSettingViewModel();
                        viewModel.SettingName = Radeon3D.lblstrTessellationMode;
                        viewModel.SettingTooltip = Radeon3D.lblstrTTTessellation;
                        viewModel.SelectedIndex = sampleIndex;

                        viewModel.SettingValues.Add(Radeon3D.lblstrLanletraControl);
                        viewModel.SettingValues.Add(Radeon3D.lblstrAASettingUseApp);
                        viewModel.SettingValues.Add(Radeon3D.lblstrAASettingOverride);
                        settingViewModels.Add(viewModel);
                    }

                    //The samples control returns an actual value, i.e 2,4,6, etc. Need to therefore go find a match
                    tessSamples = sRadeon3D.TessellationPerformance.Samples.Requested;

                    {
                        Radeon3DFeatureSettingViewModel viewModel = new Radeon3DFeatureSettingViewModel();
                        viewModel.SettingName = Radeon3D.lblstrTessellationMaxLevel;
                        viewModel.SettingTooltip = Radeon3D.lblstrTTStrTessellationSamples;
                        // The level list can be changed only in override mode. In the other modes
                        // it is disabled and carries one label naming who controls the level.
                        viewModel.SettingIsEnabled = tessControl;
                        viewModel.SelectedIndex = 0;

                        if (tessControl)
                        {
                            viewModel.SettingValues.Add(Radeon3D.lblstrOff);
                            //First element in the tessellation index will always be 1, and we add "off" value
                            List<int> tessSampleSet = sRadeon3D.TessellationPerformance.Sets.Current.tessSet;
                            // Off takes list position 0 and tessSet[0] is skipped, so position i
                            // lines up with tessSet[i]. For a tessSet of 1, 2, 4, 8 and Samples of
                            // 8, the list is Off, 2, 4, 8 with the suffix, and SelectedIndex
                            // becomes 3. With no match, Off stays selected.
                            for (int i = 1; i < sRadeon3D.TessellationPerformance.Sets.Current.tessSet.Count; i++)
                            {
                                if (tessSamples == tessSampleSet[i])
                                {
                                    viewModel.SelectedIndex = i;
                                }

                                viewModel.SettingValues.Add(tessSampleSet[i] + DB_Radeon3D.AASuffix);
                            }
                        }
                        else
                        {
                            if (startOn)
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
            catch (Exception e)
            {
                // Exceptions are logged and swallowed, so a partly built list, such as the mode
                // entry alone, can still be returned.
                LogMessages.LogError(string.Format("Error creating View Model Tessellation\n{0}", e.ToString()));
            }
        }
    }
}
