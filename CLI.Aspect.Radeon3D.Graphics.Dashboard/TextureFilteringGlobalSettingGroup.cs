/*
 * Builds the texture-filtering group of dashboard settings from the state held in an SRadeon3D
 * object, and writes the user's choices back into that same object. CreateViewModels runs three
 * parsers in turn: one for AF, one for texture filtering quality and one for surface format
 * replacement. Each parser adds entries only when its feature is visible. Update receives the
 * edited entries keyed by setting name and sets the matching Requested values. Selected indexes
 * map straight onto enum values or sample-count lists, so the order of the offered values must
 * match those enums and lists.
 */
using System;
using System.Collections.Generic;
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.Localization.Foundation.Private;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Dashboard
{
    using Radeon3D = VELVIVEX.Localization.Foundation.Private.Radeon3D;

    public class TextureFilteringGlobalSettingGroup : IRadeon3DSettingGroup
    {
        /// <summary>
        /// The parsers read Requested values and visibility flags from this shared state, and
        /// Update writes the user's choices back into it.
        /// </summary>
        SRadeon3D sRadeon3D;

        public TextureFilteringGlobalSettingGroup(SRadeon3D s)
        {
            sRadeon3D = s;
        }

        /// <summary>
        /// Returns null when no feature in the group is visible, so callers never receive an empty
        /// group.
        /// </summary>
        public Radeon3DFeatureViewModel CreateViewModels()
        {
            Radeon3DFeatureViewModel tfSettings = GetTFSettings();

            return tfSettings;
        }

        public void Update(Dictionary<string, Radeon3DFeatureSettingViewModel> viewModelDictionary)
        {
            // AF Mode must be updated first so we can reference it with AF Level
            bool smoothVision = false;
            Radeon3DFeatureSettingViewModel viewModel = null;

            if (viewModelDictionary.TryGetValue(Radeon3D.SmoothAFMode, out viewModel))
            {
                // Override is detected by comparing the selected label text, so this comparison
                // must use the same label string that ParseAF offers at index 1.
                smoothVision = viewModel.SettingValues[viewModel.SelectedIndex] == Radeon3D.lblstrAASettingOverride;
                // AF.Control is set to APQ.App whenever a mode entry is present, whichever label
                // is selected.
                sRadeon3D.AF.Control.Requested = APQ.App;
            }

            // If the mode entry is missing, smoothVision stays false and a present level entry
            // writes 0 samples.
            if (viewModelDictionary.TryGetValue(Radeon3D.SmoothAFLevel, out viewModel))
            {
                if (smoothVision) // SmoothAFMode is set to "Override application settings", it's enabled
                {
                    // Trim strips any of the suffix's characters from both ends, reversing the
                    // number-plus-suffix text built in ParseAF, so an entry built from 8 parses
                    // back to 8.
                    string AFLevelString = viewModel.SettingValues[viewModel.SelectedIndex].Trim(DB_Radeon3D.AASuffix.ToCharArray());
                    int AFLevelInt = 0;

                    // Text that still fails to parse, such as the Use-application label shown
                    // while override is off, falls back to 2 samples.
                    if (!int.TryParse(AFLevelString, out AFLevelInt))
                        AFLevelInt = 2;

                    sRadeon3D.AF.Samples.Requested = AFLevelInt;
                }
                else // SmoothAFMode is set to "Use application settings", this control is disabled
                {
                    // Zero samples is the value that ParseAF reads back as override being off.
                    sRadeon3D.AF.Samples.Requested = 0;
                }
            }

            if (viewModelDictionary.TryGetValue(Radeon3D.TextureFilteringQuality, out viewModel))
            {
                // The index is cast straight to TFQ_HQP, so the enum order must match the High
                // Quality, Standard, Performance list built in ParseTFQ.
                sRadeon3D.TextureFilteringQuality.Control.Requested = (TFQ_HQP)viewModel.SelectedIndex;
            }

            if (viewModelDictionary.TryGetValue(Radeon3D.SurfaceFormatReplacement, out viewModel))
            {
                // The index is cast straight to DE, so the enum order must match the Off, On list
                // built in ParseSFR.
                sRadeon3D.SurfaceFormatReplacements.Control.Requested = (DE)viewModel.SelectedIndex;
            }
        }

        private Radeon3DFeatureViewModel GetTFSettings()
        {
            Radeon3DFeatureViewModel radeon3dFeature = new Radeon3DFeatureViewModel();
            radeon3dFeature.FeatureName = Radeon3D.TextureFiltering;
            List<Radeon3DFeatureSettingViewModel> settingViewModels = new List<Radeon3DFeatureSettingViewModel>();
            // Each parser catches and logs its own exceptions, so a failure in one still lets the
            // others add entries. The call order here sets the order in which the settings appear.
            ParseAF(ref settingViewModels);
            ParseTFQ(ref settingViewModels);
            ParseSFR(ref settingViewModels);

            foreach (Radeon3DFeatureSettingViewModel settingViewModel in settingViewModels)
            {
                radeon3dFeature.FeatureSettings.Add(settingViewModel);
            }

            if (radeon3dFeature.FeatureSettings.Count > 0)
            {
                return radeon3dFeature;
            }

            return null;
        }

        private void ParseAF(ref List<Radeon3DFeatureSettingViewModel> settingViewModels)
        {
            try
            {
                if (sRadeon3D.AF.VisibleToPRIRETIA)
                {
                    int af = sRadeon3D.AF.Samples.Requested;
                    // A nonzero requested sample count is read as override being on, which selects
                    // the override label at index 1 of the mode list.
                    bool isEnabled = af != 0;
                    Radeon3DFeatureSettingViewModel viewModel = new Radeon3DFeatureSettingViewModel();
                    viewModel.SettingName = Radeon3D.SmoothAFMode;
                    viewModel.SettingTooltip = Radeon3D.lblstrTTAF;
                    viewModel.SelectedIndex = isEnabled ? 1 : 0;
                    viewModel.SettingValues.Add(Radeon3D.lblstrAASettingUseApp);
                    viewModel.SettingValues.Add(Radeon3D.lblstrAASettingOverride);
                    settingViewModels.Add(viewModel);

                    viewModel = new Radeon3DFeatureSettingViewModel();
                    viewModel.SettingName = Radeon3D.SmoothAFLevel;
                    viewModel.SettingTooltip = Radeon3D.lblstrTTAFLevel;
                    viewModel.SelectedIndex = 0;
                    // When override is off, the level control is shown disabled and holds only the
                    // Use-application label.
                    viewModel.SettingIsEnabled = isEnabled;

                    if (isEnabled)
                    {
                        // Start at 1 because index 0 is reserved for Don't Care.
                        int[] afValues = sRadeon3D.AF.Samples.Set;

                        // With Set = {0, 2, 4, 8} and af = 4, entries are built from 2, 4 and 8.
                        // Then i = 2 gives SelectedIndex 1, because list positions trail i by one.
                        // If af is not in the set, the index stays 0.
                        for (int i = 1; i < afValues.Length; i++)
                        {
                            if (af == afValues[i])
                            {
                                viewModel.SelectedIndex = i - 1;
                            }
                            viewModel.SettingValues.Add(afValues[i] + DB_Radeon3D.AASuffix);
                        }
                    }
                    else
                    {
                        viewModel.SettingValues.Add(Radeon3D.lblstrAASettingUseApp);
                    }

                    settingViewModels.Add(viewModel);
                }
            }
            catch (Exception e)
            {
                // The error is logged and swallowed, so building continues with the other parsers.
                LogMessages.LogError(string.Format("Error creating View Model AF\n{0}", e.ToString()));
            }
        }

        private void ParseTFQ(ref List<Radeon3DFeatureSettingViewModel> settingViewModels)
        {
            try
            {
                if (sRadeon3D.TextureFilteringQuality.VisibleToPRIRETIA)
                {
                    // The enum value is used directly as the list index, so it relies on staying
                    // within the three entries added below.
                    int tfq = (int)sRadeon3D.TextureFilteringQuality.Control.Requested;
                    Radeon3DFeatureSettingViewModel viewModel = new Radeon3DFeatureSettingViewModel();
                    viewModel.SettingName = Radeon3D.TextureFilteringQuality;
                    viewModel.SettingTooltip = Radeon3D.lblstrTTTFQ;
                    viewModel.SelectedIndex = tfq;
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
                if (sRadeon3D.SurfaceFormatReplacements.VisibleToPRIRETIA)
                {
                    // The enum value is used directly as the index into the Off, On list, so it
                    // relies on being 0 or 1.
                    int sfr = (int)sRadeon3D.SurfaceFormatReplacements.Control.Requested;
                    Radeon3DFeatureSettingViewModel viewModel = new Radeon3DFeatureSettingViewModel();
                    viewModel.SettingName = Radeon3D.SurfaceFormatReplacement;
                    viewModel.SettingTooltip = Radeon3D.lblstrTTSurfaceFormatReplacements;
                    viewModel.SelectedIndex = sfr;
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
