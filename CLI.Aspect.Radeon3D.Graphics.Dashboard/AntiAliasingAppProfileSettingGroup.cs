/*
 * Turns the application profile's anti-aliasing and morphological filtering entries, held as
 * string pairs in a sorted dictionary, into dashboard setting view models, and writes the user's
 * choices back into that same dictionary. CreateViewModels runs ParseAA, which adds the mode
 * radio, then the sample level and resolve filter radios through ParseAASamples, then the method
 * radio through ParseAAMode; ParseMLF adds the morphological filtering radio last. Update finds
 * each view model by its localized setting name and maps the selected label back to integer
 * strings. Its mode block sets a flag and its filter block picks a value that the later level
 * block depends on. Level choices become profile keys through UpdateAASettings on the application
 * profile aspect, and the returned pairs are merged into the dictionary.
 */
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using System;
using System.Collections.Generic;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Dashboard
{
    /// <summary>
    /// Radeon3D App Profile settings related to Antialiasing
    /// </summary>
    public class AntiAliasingAppProfileSettingGroup : IRadeon3DSettingGroup
    {
        #region Private Member Variables
        /// <summary>
        /// Supplies the profile key names through the InstanceName members of its nested settings;
        /// every lookup and write in this class uses those names or fixed literal keys such as
        /// "AAFValueSet".
        /// </summary>
        private SRadeon3D sRadeon3D;
        /// <summary>
        /// Key to string value map for one application profile. Parsing only reads it, while Update
        /// changes it in place, so the caller that passed it in sees the new values.
        /// </summary>
        private SortedDictionary<string, string> profileSettings;
        /// <summary>
        /// Used only in Update, where UpdateAASettings(level, eqaaOverlay) returns the key/value
        /// pairs that describe the chosen sample level.
        /// </summary>
        private IRadeon3DApplicationProfilesAspect rt3DAppProfile;
        #endregion

        #region Public Methods
        /// <summary>
        /// Stores the three references as given. The dictionary is a reference type, so later
        /// writes in Update land in the caller's instance rather than in a copy.
        /// </summary>
        public AntiAliasingAppProfileSettingGroup(SRadeon3D s, SortedDictionary<string, string> profile,
            IRadeon3DApplicationProfilesAspect rt3D)
        {
            this.sRadeon3D = s;
            this.profileSettings = profile;
            this.rt3DAppProfile = rt3D;
        }

        /// <summary>
        /// Creates the View Models depending upon the current
        /// Application Profile Settings.
        /// </summary>
        public Radeon3DFeatureViewModel CreateViewModels()
        {
            // Can return null when none of the anti-aliasing or morphological filtering keys are
            // in the profile, so callers must check before using the result.
            Radeon3DFeatureViewModel aaViewModel = this.GetAASettings();
            return aaViewModel;
        }

        /// <summary>
        /// Update the Application Profile settings to be saved on OK of the Dashboard
        /// against the current selections.
        /// </summary>
        public void Update(Dictionary<string, Radeon3DFeatureSettingViewModel> viewModelDictionary)
        {
            // A single variable is reused by every TryGetValue below; each block runs only when
            // the dashboard supplied a view model under that localized setting name.
            Radeon3DFeatureSettingViewModel viewModel = null;

            // These values carry state from earlier blocks into later ones: overrideAA comes from
            // the mode block, and selectedFilterString and selectedRadioButton come from the
            // filter block. Both are read by the level block, so the order of the blocks must be
            // kept.
            bool overrideAA = false;
            string selectedFilterString = "";
            // Filter value written to the AAF key when no AAFValueSet entry matches the selected
            // filter label or the filter view model is absent.
            String selectedRadioButton = "0";
            // The mode is written back only when the profile already has the AA control key,
            // matching the condition ParseAA uses to build this radio.
            if (viewModelDictionary.TryGetValue(Localization.Foundation.Private.Radeon3D.SmoothAAMode, out viewModel))
            {
                // Corresponds to the first radio with Name == Radeon3D.SmoothAAMode
                if (profileSettings.ContainsKey(sRadeon3D.AA.Control.InstanceName))
                {
                    // int.TryParse sets its out value to 0 on failure, so an unparsable stored
                    // mode becomes 0, not -1. The value read here is replaced by each branch below
                    // anyway.
                    int selectedAAMode = -1;
                    int eqaaSupported = 0;
                    int.TryParse(this.profileSettings[sRadeon3D.AA.Control.InstanceName], out selectedAAMode);
                    if (this.profileSettings.ContainsKey(sRadeon3D.EQAA.Control.InstanceName))
                    {
                        // In the override branch eqaaSupported is not reassigned, so the stored
                        // EQAA value, or 0 if it is missing or unparsable, is written back
                        // unchanged.
                        int.TryParse(this.profileSettings[sRadeon3D.EQAA.Control.InstanceName], out eqaaSupported);
                    }
                    // The selection is compared by its display string, so these labels must be the
                    // same localized strings ParseAA put into SettingValues.
                    if (viewModel.SettingValues[viewModel.SelectedIndex] == Localization.Foundation.Private.Radeon3D.lblstrAASettingOverride)
                    {
                        // Mode 2 is the value ParseAA reads back as override, since it is neither
                        // 0 nor 1.
                        selectedAAMode = 2;
                        overrideAA = true;
                    }
                    else if (viewModel.SettingValues[viewModel.SelectedIndex] == Localization.Foundation.Private.Radeon3D.lblstrAASettingEnhanceApp)
                    {
                        // Mode 1 with EQAA 1 is exactly the pair ParseAA maps to the "enhance
                        // application" entry.
                        selectedAAMode = 1;
                        overrideAA = false;
                        eqaaSupported = 1;
                    }
                    else
                    {
                        // Any other label, meaning "use application", is written as mode 1 with
                        // EQAA 0. ParseAA maps this pair and mode 0 to the same first entry.
                        selectedAAMode = 1;
                        overrideAA = false;
                        eqaaSupported = 0;
                    }
                    this.profileSettings[sRadeon3D.AA.Control.InstanceName] = selectedAAMode.ToString();

                    // The EQAA value is updated only when that key already exists; this block
                    // never adds it.
                    if (this.profileSettings.ContainsKey(sRadeon3D.EQAA.Control.InstanceName))
                    {
                        this.profileSettings[sRadeon3D.EQAA.Control.InstanceName] = eqaaSupported.ToString();
                    }
                }
            }

            // Corresponds to the second radio with Name == Radeon3D.SmoothAAMethod
            if (viewModelDictionary.TryGetValue(Localization.Foundation.Private.Radeon3D.SmoothAAMethod, out viewModel))
            {
                // These are the same four keys ParseAAMode checks, so the method is written only
                // for profiles that could have shown the method radio.
                if (this.profileSettings.ContainsKey("AAModeSupported") &&
                    this.profileSettings.ContainsKey(sRadeon3D.AAMode.ASTTValue.InstanceName) &&
                    this.profileSettings.ContainsKey(sRadeon3D.AAMode.ASDValue.InstanceName) &&
                    this.profileSettings.ContainsKey(sRadeon3D.AAMode.ASEValue.InstanceName))
                {
                    int compatibilityBit1 = -1;
                    int compatibilityBit2 = -1;
                    int compatibilityBit3 = -1;
                    // Multisampling is stored as (0, -1, 0), adaptive as (1, 1, 0) and
                    // supersampling as (1, 1, 1), which are the triples ParseAAMode decodes into
                    // indexes 0, 1 and 2.
                    if (viewModel.SettingValues[viewModel.SelectedIndex] == Localization.Foundation.Private.Radeon3D.Multisampling)
                    {
                        compatibilityBit1 = 0;
                        compatibilityBit2 = -1;
                        compatibilityBit3 = 0;
                    }
                    else if (viewModel.SettingValues[viewModel.SelectedIndex] == Localization.Foundation.Private.Radeon3D.AdaptiveMultisampling)
                    {
                        compatibilityBit1 = 1;
                        compatibilityBit2 = 1;
                        compatibilityBit3 = 0;
                    }
                    else
                    {
                        // Any label other than the first two, supersampling included, is stored as
                        // all ones.
                        compatibilityBit1 = 1;
                        compatibilityBit2 = 1;
                        compatibilityBit3 = 1;
                    }

                    // Stored as decimal strings, so multisampling writes "-1" for the second
                    // value.
                    this.profileSettings[sRadeon3D.AAMode.ASTTValue.InstanceName] = compatibilityBit1.ToString();
                    this.profileSettings[sRadeon3D.AAMode.ASDValue.InstanceName] = compatibilityBit2.ToString();
                    this.profileSettings[sRadeon3D.AAMode.ASEValue.InstanceName] = compatibilityBit3.ToString();
                }
            }

            /* This is required as we read filter as integer from the profile and compare for Standard*/
            if (viewModelDictionary.TryGetValue(Localization.Foundation.Private.Radeon3D.ResolveFilter, out viewModel))
            {
                // Only finds the numeric filter value here; it is written to the AAF key later,
                // inside the level block.
                if (this.profileSettings.ContainsKey(sRadeon3D.AAF.InstanceName))
                {
                    // The displayed label at the selected index; it stays in selectedFilterString
                    // for the level block's comparison.
                    selectedFilterString = viewModel.SettingValues[viewModel.SelectedIndex];
                    if (this.profileSettings.ContainsKey("AAFValueSet"))
                    {
                        string filterValueSetString = this.profileSettings["AAFValueSet"];
                        // Comma separated entries with empty pieces dropped; entries that
                        // AAFValueStruct.TryParse rejects are skipped.
                        string[] filterValueSet = filterValueSetString.Split(new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string filterValueEntryString in filterValueSet)
                        {
                            AAFValueStruct filterValueEntry = new AAFValueStruct();
                            if (AAFValueStruct.TryParse(filterValueEntryString, out filterValueEntry))
                            {
                                // Matches on filterName, so a value is found only when the
                                // displayed label equals an entry's filterName. The first match
                                // wins, and with no match selectedRadioButton stays "0".
                                if (selectedFilterString == filterValueEntry.filterName)
                                {
                                    selectedRadioButton = filterValueEntry.filterValue.ToString();
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            /* This is required as we read aa samples as integer from the profile */
            if (viewModelDictionary.TryGetValue(Localization.Foundation.Private.Radeon3D.SmoothAALevel, out viewModel))
            {
                // Level changes are applied only when the profile has the AA sample count key.
                if (this.profileSettings.ContainsKey(sRadeon3D.AA.Samples.InstanceName))
                {
                    // Stays empty unless a branch below assigns it, in which case the merge loop
                    // after the branches writes nothing.
                    Dictionary<String, String> radioSettingsDictionary = new Dictionary<string, string>();
                    int eqaaSupport = 0;
                    int eqaaLevel = 0;

                    if (this.profileSettings.ContainsKey(sRadeon3D.EQAA.Control.InstanceName))
                    {
                        int.TryParse(this.profileSettings[sRadeon3D.EQAA.Control.InstanceName], out eqaaSupport);
                    }

                    // Either a "none" or application label, or an effective level followed by
                    // DB_Radeon3D.AASuffix or DB_Radeon3D.EQAASuffix, as ParseAASamples builds
                    // them.
                    String selectedLevel = viewModel.SettingValues[viewModel.SelectedIndex];
                    // Outside override mode the level is always reset through UpdateAASettings(0,
                    // false), whatever radio is selected.
                    if (overrideAA)
                    {
                        // These labels carry no numeric level, so they reset the level to 0 with
                        // no EQAA overlay.
                        if (selectedLevel == Localization.Foundation.Private.Radeon3D.lblAANone ||
                            selectedLevel == Localization.Foundation.Private.Radeon3D.lblstrAASettingEnhanceApp ||
                            selectedLevel == Localization.Foundation.Private.Radeon3D.lblstrAASettingUseApp)
                        {
                            radioSettingsDictionary = this.rt3DAppProfile.UpdateAASettings(0, false);
                        }
                        else
                        {
                            string levelValue = "";
                            // IndexOf must be greater than 0, so the EQAA suffix has to come after
                            // at least one character of the level text; otherwise the plain AA
                            // suffix is stripped instead.
                            if (selectedLevel.IndexOf(DB_Radeon3D.EQAASuffix) > 0)
                            {
                                // For a label made of "8" plus the EQAA suffix, levelValue becomes
                                // "8" and the EQAA path is chosen.
                                levelValue = selectedLevel.Replace(DB_Radeon3D.EQAASuffix, String.Empty);
                                eqaaLevel = 1; // Enable EQAA path
                            }
                            else
                            {
                                levelValue = selectedLevel.Replace(DB_Radeon3D.AASuffix, String.Empty);
                                eqaaLevel = 0; // No overlay in non-EQAA path
                            }
                            // If the stripped text is not a number, TryParse leaves 0 here, and
                            // the mapping search below then needs an entry whose EffectiveAA is 0.
                            int effectiveAA = -1;
                            int.TryParse(levelValue, out effectiveAA);

                            // Reads the filter value stored in the profile before this update, not
                            // the one just chosen, because the level list on screen was built from
                            // the stored filter.
                            string filterIndex = "";
                            if (this.profileSettings.ContainsKey(sRadeon3D.AAF.InstanceName))
                            {
                                filterIndex = this.profileSettings[sRadeon3D.AAF.InstanceName];
                            }
                            int filterValue = 0;
                            int.TryParse(filterIndex, out filterValue);

                            // Name of the filter whose value equals the stored one; it stays empty
                            // if there is no AAFValueSet or no entry has that value.
                            string fakeSelectedFilter = "";
                            if (this.profileSettings.ContainsKey("AAFValueSet"))
                            {
                                string filterValueSetString = this.profileSettings["AAFValueSet"];
                                string[] filterValueSet = filterValueSetString.Split(new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                                foreach (string filterValueEntryString in filterValueSet)
                                {
                                    AAFValueStruct filterValueEntry = new AAFValueStruct();
                                    if (AAFValueStruct.TryParse(filterValueEntryString, out filterValueEntry))
                                    {
                                        if (filterValueEntry.filterValue == filterValue)
                                        {
                                            fakeSelectedFilter = filterValueEntry.filterName;
                                            break;
                                        }
                                    }
                                }
                            }

                            // Reverse lookup from the displayed effective level to the driver AA
                            // level under the stored filter. It stays 0 if nothing matches, and
                            // with several matches the last one wins, since the loop does not
                            // break. Example: entry (filter F, AALevel 4, EffectiveAA 8) with F
                            // stored and "8" selected gives 4.
                            int selectedAALevel = 0;
                            List<AAFMappingStruct> aafMappingInfoList = new List<AAFMappingStruct>();
                            if (this.profileSettings.ContainsKey("AAFMappingSet"))
                            {
                                string aafMappingStructSetString = this.profileSettings["AAFMappingSet"];
                                string[] aafMappingSet = aafMappingStructSetString.Split(new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                                foreach (string aafMappingStructString in aafMappingSet)
                                {
                                    AAFMappingStruct aafMappingStruct = new AAFMappingStruct();
                                    if (AAFMappingStruct.TryParse(aafMappingStructString, out aafMappingStruct))
                                    {
                                        // Every parsed entry is kept, whatever its filter, so the
                                        // match check below can search under the newly selected
                                        // filter.
                                        aafMappingInfoList.Add(aafMappingStruct);
                                        if (aafMappingStruct.FilterName == fakeSelectedFilter)
                                        {
                                            if (aafMappingStruct.AALevel != 0 && aafMappingStruct.EffectiveAA == effectiveAA)
                                            {
                                                selectedAALevel = aafMappingStruct.AALevel;
                                            }
                                        }
                                    }
                                }
                            }

                            // The filter shown as selected differs from the stored one, so the
                            // chosen level is valid only if the new filter also maps that AA
                            // level.
                            if (fakeSelectedFilter != selectedFilterString)
                            {
                                bool matchFound = false;
                                foreach (AAFMappingStruct item in aafMappingInfoList)
                                {
                                    if (item.AALevel == selectedAALevel && item.FilterName == selectedFilterString)
                                    {
                                        matchFound = true;
                                        break;
                                    }
                                }
                                // When no entry pairs the level with the new filter, the level is
                                // reset to 0. When a match exists, radioSettingsDictionary stays
                                // empty and no level keys are written by this block.
                                if (matchFound == false)
                                {
                                    radioSettingsDictionary = this.rt3DAppProfile.UpdateAASettings(0, false);
                                }
                            }
                            else
                            {
                                // Same filter as stored, so the level found above is applied, with
                                // the EQAA overlay set from the label's suffix.
                                bool eqaaOverLay = (eqaaLevel == 1) ? true : false;
                                radioSettingsDictionary = this.rt3DAppProfile.UpdateAASettings(selectedAALevel, eqaaOverLay);
                            }
                        }
                    }
                    else
                    {
                        radioSettingsDictionary = this.rt3DAppProfile.UpdateAASettings(0, false);
                    }
                    // Returned keys overwrite existing entries or are added to the profile.
                    foreach (KeyValuePair<string, string> items in radioSettingsDictionary)
                    {
                        this.profileSettings[items.Key] = items.Value;
                    }
                    // The AAF key is written only here, so a filter choice is saved only when the
                    // level view model and sample key exist; without the filter view model it gets
                    // "0".
                    this.profileSettings[sRadeon3D.AAF.InstanceName] = selectedRadioButton;
                    if (overrideAA && this.profileSettings.ContainsKey(sRadeon3D.EQAA.Control.InstanceName))
                    {
                        // In override mode this overwrites the EQAA value written by the mode block with the
                        // level-derived flag. In override mode with no EQAA suffix, EQAA therefore
                        // ends up as 0.
                        this.profileSettings[sRadeon3D.EQAA.Control.InstanceName] = eqaaLevel.ToString();
                    }
                }
            }

            /* This is required as we read MLF as integer from the profile and compare for standard*/
            if (viewModelDictionary.TryGetValue(Localization.Foundation.Private.Radeon3D.MLF, out viewModel))
            {
                // The morphological filtering key is updated only when it already exists.
                if (this.profileSettings.ContainsKey(sRadeon3D.MorphologicalFiltering.Control.InstanceName))
                {
                    // The radio position is stored as the value: index 0 is off and 1 is on, the
                    // reverse of how ParseMLF uses the stored value as the index.
                    this.profileSettings[sRadeon3D.MorphologicalFiltering.Control.InstanceName] = viewModel.SelectedIndex.ToString();
                }
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Determines and Parses the AA View Model
        /// </summary>
        /// <returns>The AA View Model</returns>
        private Radeon3DFeatureViewModel GetAASettings()
        {
            // The feature is labelled with the short anti-aliasing name, and the morphological
            // filtering setting is grouped under it.
            Radeon3DFeatureViewModel newViewModel = new Radeon3DFeatureViewModel();
            newViewModel.FeatureName = Localization.Foundation.Private.Radeon3D.SmoothAAShort;

            List<Radeon3DFeatureSettingViewModel> tempViewModels = new List<Radeon3DFeatureSettingViewModel>();
            // The order here fixes the order on screen: mode, level, filter and method from
            // ParseAA, then morphological filtering.
            this.ParseAA(ref tempViewModels);
            this.ParseMLF(ref tempViewModels);

            foreach (var item in tempViewModels)
            {
                newViewModel.FeatureSettings.Add(item);
            }

            // A feature with no settings is dropped by returning null instead of an empty view
            // model.
            if (newViewModel.FeatureSettings.Count > 0)
            {
                return newViewModel;
            }

            return null;
        }

        /// <summary>
        /// Determines and Parses the AA View Models
        /// </summary>
        /// <param name="settingViewModels">The set of View Models to add to</param>
        /// <returns>The set of View Models with the AA View Models added</returns>
        private void ParseAA(ref List<Radeon3DFeatureSettingViewModel> settingViewModels)
        {
            // overrideAA and eqaaValue are worked out here and passed to ParseAASamples, which
            // uses them to decide whether the level radio is editable and which suffix the current
            // level has.
            bool overrideAA = false;
            bool eqaaSupported = false;
            int selectedAAMode = -1;
            int eqaaValue = 0;

            try
            {
                if (this.profileSettings.ContainsKey(sRadeon3D.AA.Control.InstanceName))
                {
                    string controlEnableValueString = this.profileSettings[sRadeon3D.AA.Control.InstanceName];
                    // A failed parse leaves 0, which below selects the "use application" entry.
                    int.TryParse(controlEnableValueString, out selectedAAMode);

                    Radeon3DFeatureSettingViewModel settingViewModel = new Radeon3DFeatureSettingViewModel();
                    settingViewModel.SettingName = Localization.Foundation.Private.Radeon3D.SmoothAAMode;
                    settingViewModel.SettingTooltip = Localization.Foundation.Private.Radeon3D.lblstrTTAA;

                    // Read without a ContainsKey check; when the key is missing the indexer
                    // throws, the catch below logs it, and none of the AA view models are added.
                    string eqaaSupportString = this.profileSettings["EQAASupported"];
                    // bool.TryParse accepts "True" or "False" in any letter case; any other text
                    // leaves eqaaSupported false, which hides the "enhance application" entry.
                    bool.TryParse(eqaaSupportString, out eqaaSupported);

                    if (this.profileSettings.ContainsKey(sRadeon3D.EQAA.Control.InstanceName))
                    {
                        int.TryParse(this.profileSettings[sRadeon3D.EQAA.Control.InstanceName], out eqaaValue);
                    }

                    // Mode 0, or mode 1 without EQAA, selects "use application" at index 0.
                    if (selectedAAMode == 0 || (selectedAAMode == 1 && eqaaValue == 0))
                    {
                        overrideAA = false;
                        settingViewModel.SelectedIndex = 0;
                    }
                    else if (selectedAAMode == 1 && eqaaValue == 1)
                    {
                        overrideAA = false;
                        settingViewModel.SelectedIndex = 1;
                    }
                    else
                    {
                        // Mode 2 and any other mode value count as override. Its index is 2 when
                        // the "enhance application" entry is present and 1 when it is not, so it
                        // points to the last entry added below.
                        overrideAA = true;
                        if (eqaaSupported)
                        {
                            settingViewModel.SelectedIndex = 2;
                        }
                        else
                        {
                            settingViewModel.SelectedIndex = 1;
                        }
                    }

                    // Entries are added in the order the indexes above assume: "use application",
                    // then "enhance application" only when EQAA is supported, then override.
                    settingViewModel.SettingValues.Add(Localization.Foundation.Private.Radeon3D.lblstrAASettingUseApp);
                    if (eqaaSupported)
                    {
                        settingViewModel.SettingValues.Add(Localization.Foundation.Private.Radeon3D.lblstrAASettingEnhanceApp);
                    }
                    settingViewModel.SettingValues.Add(Localization.Foundation.Private.Radeon3D.lblstrAASettingOverride);

                    settingViewModels.Add(settingViewModel);

                    // Adds the level and filter radios after the mode radio, passing the stored
                    // EQAA value and the override flag worked out above.
                    this.ParseAASamples(eqaaValue, overrideAA, ref settingViewModels);

                    // Added last within ParseAA, so the method radio follows the level and filter
                    // radios.
                    this.ParseAAMode(ref settingViewModels);
                }
            }
            catch (Exception ex)
            {
                // Any exception in this block is logged and the remaining AA view models are not
                // added; ParseAASamples and ParseAAMode catch their own exceptions.
                LogMessages.LogError(string.Format("Error creating View Model AntiAlias\n{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// Determines and Parses the AA Mode View Model
        /// </summary>
        /// <param name="settingViewModels">The set of View Models to add to</param>
        /// <returns>The set of View Models with the AA Mode View Model added</returns>
        private void ParseAAMode(ref List<Radeon3DFeatureSettingViewModel> settingViewModels)
        {
            try
            {
                // The method radio appears only when the profile has the support marker key and
                // all three value keys.
                if (this.profileSettings.ContainsKey("AAModeSupported") &&
                    this.profileSettings.ContainsKey(sRadeon3D.AAMode.ASTTValue.InstanceName) &&
                    this.profileSettings.ContainsKey(sRadeon3D.AAMode.ASDValue.InstanceName) &&
                    this.profileSettings.ContainsKey(sRadeon3D.AAMode.ASEValue.InstanceName))
                {
                    string compatibilityBit1String = this.profileSettings[sRadeon3D.AAMode.ASTTValue.InstanceName];
                    string compatibilityBit2String = this.profileSettings[sRadeon3D.AAMode.ASDValue.InstanceName];
                    string compatibilityBit3String = this.profileSettings[sRadeon3D.AAMode.ASEValue.InstanceName];

                    int compatibilityBit1 = -1;
                    int compatibilityBit2 = -1;
                    int compatibilityBit3 = -1;
                    // A failed parse sets 0, so the second value is -1 only when the profile
                    // stores "-1".
                    int.TryParse(compatibilityBit1String, out compatibilityBit1);
                    int.TryParse(compatibilityBit2String, out compatibilityBit2);
                    int.TryParse(compatibilityBit3String, out compatibilityBit3);

                    Radeon3DFeatureSettingViewModel settingViewModel = new Radeon3DFeatureSettingViewModel();
                    settingViewModel.SettingTooltip = Localization.Foundation.Private.Radeon3D.lblstrTTAAMode;
                    settingViewModel.SettingName = Localization.Foundation.Private.Radeon3D.SmoothAAMethod;
                    settingViewModel.SettingValues.Add(Localization.Foundation.Private.Radeon3D.Multisampling);
                    settingViewModel.SettingValues.Add(Localization.Foundation.Private.Radeon3D.AdaptiveMultisampling);
                    settingViewModel.SettingValues.Add(Localization.Foundation.Private.Radeon3D.Supersampling);
                    // Decodes the triples Update writes: (0, -1, 0) is multisampling, (1, 1, 0)
                    // adaptive and (1, 1, 1) supersampling.
                    if (compatibilityBit1 == 0 && compatibilityBit2 == -1 && compatibilityBit3 == 0)
                    {
                        settingViewModel.SelectedIndex = 0;
                    }
                    else if (compatibilityBit1 == 1 && compatibilityBit2 == 1 && compatibilityBit3 == 0)
                    {
                        settingViewModel.SelectedIndex = 1;
                    }
                    else if (compatibilityBit1 == 1 && compatibilityBit2 == 1 && compatibilityBit3 == 1)
                    {
                        settingViewModel.SelectedIndex = 2;
                    }
                    else
                    {
                        // Any other combination falls back to multisampling.
                        settingViewModel.SelectedIndex = 0;
                    }

                    settingViewModels.Add(settingViewModel);
                }
            }
            catch (Exception ex)
            {
                LogMessages.LogError(string.Format("Error creating View Model AAMode\n{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// Determines and Parses the AA Samples and AAF View Models
        /// </summary>
        /// <param name="eqaaValue">The EQAA Setting</param>
        /// <param name="overrideAA">The AA Override Value</param>
        /// <param name="settingViewModels">The set of View Models to add to</param>
        /// <returns>The set of View Models with the AA Sample and AAF View Models added</returns>
        private void ParseAASamples(int eqaaValue, bool overrideAA, ref List<Radeon3DFeatureSettingViewModel> settingViewModels)
        {
            try
            {
                // Both the level and the filter radios need the stored filter key, and they need
                // the sample key checked below as well.
                if (this.profileSettings.ContainsKey(sRadeon3D.AAF.Filter.InstanceName))
                {
                    int filter = -1;
                    String filterIndex = profileSettings[sRadeon3D.AAF.Filter.InstanceName];
                    // Stays 0 if the stored text does not parse, which then selects any
                    // AAFValueSet entry whose value is 0.
                    int.TryParse(filterIndex, out filter);

                    List<AAFValueStruct> filterValueSet = new List<AAFValueStruct>();

                    if (this.profileSettings.ContainsKey("AAFValueSet"))
                    {
                        string filterValueSetString = this.profileSettings["AAFValueSet"];
                        // Entries that AAFValueStruct.TryParse rejects are skipped, so they create
                        // no radio entry.
                        string[] aafValueSetString = filterValueSetString.Split(new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string filterValueEntryString in aafValueSetString)
                        {
                            AAFValueStruct filterValueEntry = new AAFValueStruct();
                            if (AAFValueStruct.TryParse(filterValueEntryString, out filterValueEntry))
                            {
                                filterValueSet.Add(filterValueEntry);
                            }
                        }
                    }

                    Radeon3DFeatureSettingViewModel viewModelFilter = new Radeon3DFeatureSettingViewModel();
                    viewModelFilter.SettingName = Localization.Foundation.Private.Radeon3D.ResolveFilter;
                    viewModelFilter.SettingTooltip = Localization.Foundation.Private.Radeon3D.lblstrTTAAF;

                    string selectedFilter = "";
                    // SelectedIndex is the entry's position in filterValueSet. It equals the
                    // position in SettingValues only while every earlier entry adds a label, which
                    // only values 0 and 3 do.
                    for (int filterMapIndex = 0; filterMapIndex < filterValueSet.Count; filterMapIndex++)
                    {
                        string filterValueName = filterValueSet[filterMapIndex].filterName;
                        // Only filter value 0 gets the "Standard" label and only 3 gets the edge
                        // detect label; other values add no entry.
                        if (filterValueSet[filterMapIndex].filterValue == 0)
                        {
                            viewModelFilter.SettingValues.Add(Localization.Foundation.Private.Radeon3D.Standard);
                        }
                        else if (filterValueSet[filterMapIndex].filterValue == 3)
                        {
                            viewModelFilter.SettingValues.Add(Localization.Foundation.Private.Radeon3D.FilterNameEdgedetect);
                        }

                        // With several entries matching the stored value, the last one sets the
                        // selection and selectedFilter, because the loop does not break.
                        // selectedFilter is the entry's name, which the mapping filter below uses.
                        if (filterValueSet[filterMapIndex].filterValue == filter)
                        {
                            selectedFilter = filterValueName;
                            viewModelFilter.SelectedIndex = filterMapIndex;
                        }
                    }

                    // The sample key is required for both radios, so without it neither the level
                    // nor the filter view model is added.
                    if (this.profileSettings.ContainsKey(sRadeon3D.AA.Samples.InstanceName))
                    {
                        int appProfileAASetting = -1;
                        int appProfileEQAASetting = -1;
                        int mVPU = 0;

                        Radeon3DFeatureSettingViewModel viewModelAA = new Radeon3DFeatureSettingViewModel();
                        viewModelAA.SettingName = Localization.Foundation.Private.Radeon3D.SmoothAALevel;
                        viewModelAA.SettingTooltip = Localization.Foundation.Private.Radeon3D.lblstrTTAALevel;
                        // The level radio can be changed only in override mode; otherwise it shows
                        // a single fixed label.
                        viewModelAA.SettingIsEnabled = overrideAA;

                        if (overrideAA)
                        {
                            // The stored driver sample value; 0 if it does not parse.
                            int.TryParse(this.profileSettings[sRadeon3D.AA.Samples.InstanceName], out appProfileAASetting);

                            if (this.profileSettings.ContainsKey(sRadeon3D.AA.MultiVPU.InstanceName))
                            {
                                int.TryParse(this.profileSettings[sRadeon3D.AA.MultiVPU.InstanceName], out mVPU);
                            }

                            List<AAMappingStruct> aaMappingInfoList = new List<AAMappingStruct>();

                            string aaMappingStructrSetString;

                            // The EQAA mapping set is used when present. If neither set exists the
                            // indexer throws, the catch logs it, and neither radio is added.
                            if (this.profileSettings.ContainsKey("EQAAMappingSet"))
                            {
                                aaMappingStructrSetString = this.profileSettings["EQAAMappingSet"];
                            }
                            else
                            {
                                aaMappingStructrSetString = this.profileSettings["AAMappingSet"];
                            }


                            string[] aaMappingSet = aaMappingStructrSetString.Split(new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (string aaMappingStructString in aaMappingSet)
                            {
                                AAMappingStruct aaMappingEntry = new AAMappingStruct();
                                if (AAMappingStruct.TryParse(aaMappingStructString, out aaMappingEntry))
                                {
                                    aaMappingInfoList.Add(aaMappingEntry);
                                }
                            }

                            // Finds the first entry whose DriverAA and MVPU match the stored
                            // values; its DisplayAA becomes the level to select. With no match the
                            // value stays -1.
                            for (int mapIndex = 0; mapIndex < aaMappingInfoList.Count; mapIndex++)
                            {
                                if (appProfileAASetting == aaMappingInfoList[mapIndex].DriverAA &&
                                    mVPU == aaMappingInfoList[mapIndex].MVPU)
                                {
                                    appProfileEQAASetting = aaMappingInfoList[mapIndex].DisplayAA;
                                    break;
                                }
                            }

                            // Optional list of EQAA levels; entries that are not integers are
                            // dropped.
                            List<int> EQAASet = new List<int>();

                            if (this.profileSettings.ContainsKey("EQAASet"))
                            {
                                String EQAASetString = profileSettings["EQAASet"];
                                string[] EQAASetStringArray = EQAASetString.Split(new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                                foreach (string EQAASetEntry in EQAASetStringArray)
                                {
                                    int EQAAEntry = 0;
                                    if (int.TryParse(EQAASetEntry, out EQAAEntry))
                                    {
                                        EQAASet.Add(EQAAEntry);
                                    }
                                }
                            }

                            // Optional list of plain AA levels, parsed the same way as EQAASet.
                            List<int> AASet = new List<int>();
                            if (this.profileSettings.ContainsKey("AASet"))
                            {
                                String aaSetString = profileSettings["AASet"];
                                string[] aaSetStringArray = aaSetString.Split(new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                                foreach (string aaSetStringEntry in aaSetStringArray)
                                {
                                    int aaSetEntry = 0;
                                    if (int.TryParse(aaSetStringEntry, out aaSetEntry))
                                    {
                                        AASet.Add(aaSetEntry);
                                    }

                                }
                            }

                            List<AAFMappingStruct> aafMappingInfoList = new List<AAFMappingStruct>();

                            // Effective level of the last entry, under the selected filter, whose
                            // AALevel equals the level found above; it stays -1 when none does.
                            int lastWorkingEffectiveAA = -1;
                            if (this.profileSettings.ContainsKey("AAFMappingSet"))
                            {
                                string aafMappingStructrSetString = this.profileSettings["AAFMappingSet"];
                                string[] aafMappingSet = aafMappingStructrSetString.Split(new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                                foreach (string aafMappingStructString in aafMappingSet)
                                {
                                    AAFMappingStruct aafMappingEntry = new AAFMappingStruct();
                                    if (AAFMappingStruct.TryParse(aafMappingStructString, out aafMappingEntry))
                                    {
                                        // Only mappings for the currently selected filter are
                                        // kept, so the level labels depend on the filter chosen
                                        // above.
                                        if (aafMappingEntry.FilterName == selectedFilter)
                                        {
                                            aafMappingInfoList.Add(aafMappingEntry);
                                            if (aafMappingEntry.AALevel == appProfileEQAASetting)
                                            {
                                                lastWorkingEffectiveAA = aafMappingEntry.EffectiveAA;
                                            }
                                        }
                                    }
                                }
                            }

                            List<String> radioStringList = new List<string>();
                            // A level of 0 is skipped because "none" is added separately below.
                            foreach (int aaLevel in AASet)
                            {
                                if (aaLevel != 0)
                                {
                                    foreach (AAFMappingStruct item in aafMappingInfoList)
                                    {
                                        if (item.AALevel == aaLevel)
                                        {
                                            // Example: AASet "2,4" with mappings (AALevel 2,
                                            // EffectiveAA 2) and (AALevel 4, EffectiveAA 4) gives
                                            // "2" and "4", each followed by the AA suffix.
                                            radioStringList.Add((item.EffectiveAA) + DB_Radeon3D.AASuffix);
                                        }
                                    }
                                }
                            }

                            // Same expansion for EQAA levels, marked with the EQAA suffix that
                            // Update later detects and strips.
                            foreach (int eqaaLevel in EQAASet)
                            {
                                if (eqaaLevel != 0)
                                {
                                    foreach (AAFMappingStruct item in aafMappingInfoList)
                                    {
                                        if (item.AALevel == eqaaLevel)
                                        {
                                            radioStringList.Add((item.EffectiveAA) + DB_Radeon3D.EQAASuffix);
                                        }
                                    }
                                }
                            }

                            // The "none" label is inserted after sorting so it always stays at
                            // index 0.
                            radioStringList.Sort(new sortAALevel());
                            radioStringList.Insert(0, Localization.Foundation.Private.Radeon3D.lblAANone);
                            foreach (string item in radioStringList)
                            {
                                viewModelAA.SettingValues.Add(item);
                            }
                            string lastWorkingEffectiveAALevel = "";
                            // A display level of 0 selects "none"; any other value, including -1
                            // from a failed mapping lookup, goes through the label search.
                            if (appProfileEQAASetting == 0)
                            {
                                viewModelAA.SelectedIndex = 0;
                            }
                            else
                            {
                                // The suffix follows the stored EQAA value, so the same effective
                                // level is looked up as an EQAA or plain entry.
                                if (eqaaValue == 1)
                                {
                                    lastWorkingEffectiveAALevel = lastWorkingEffectiveAA + DB_Radeon3D.EQAASuffix;
                                }
                                else
                                {
                                    lastWorkingEffectiveAALevel = lastWorkingEffectiveAA + DB_Radeon3D.AASuffix;
                                }
                                // IndexOf returns -1 when no label equals the built string, for
                                // example "-1" plus a suffix after a failed lookup, and that -1
                                // becomes SelectedIndex.
                                int indexToLastLevel = radioStringList.IndexOf(lastWorkingEffectiveAALevel);
                                viewModelAA.SelectedIndex = indexToLastLevel;
                            }
                        }
                        else
                        {
                            // Without override, the single disabled entry reflects the stored EQAA
                            // value: "enhance application" for 1, "use application" otherwise.
                            if (eqaaValue == 1)
                            {
                                viewModelAA.SettingValues.Add(Localization.Foundation.Private.Radeon3D.lblstrAASettingEnhanceApp);
                            }
                            else
                            {
                                viewModelAA.SettingValues.Add(Localization.Foundation.Private.Radeon3D.lblstrAASettingUseApp);
                            }

                            viewModelAA.SelectedIndex = 0;
                        }

                        // Level is added before filter, so they appear in that order after the
                        // mode radio.
                        settingViewModels.Add(viewModelAA);
                        settingViewModels.Add(viewModelFilter);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.LogError(string.Format("Error creating View Model AAF\n{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// Determines and Parses the MLF View Model
        /// </summary>
        /// <param name="settingViewModels">The set of View Models to add to</param>
        /// <returns>The set of View Models with the MLF View Model added</returns>
        private void ParseMLF(ref List<Radeon3DFeatureSettingViewModel> settingViewModels)
        {
            try
            {
                // The morphological filtering radio appears only when its control key is in the
                // profile.
                if (this.profileSettings.ContainsKey(sRadeon3D.MorphologicalFiltering.Control.InstanceName))
                {
                    string enableValueString = this.profileSettings[sRadeon3D.MorphologicalFiltering.Control.InstanceName];

                    int enableValue = -1;
                    int.TryParse(enableValueString, out enableValue);
                    Radeon3DFeatureSettingViewModel settingViewModel = new Radeon3DFeatureSettingViewModel();
                    settingViewModel.SettingName = Localization.Foundation.Private.Radeon3D.MLF;
                    settingViewModel.SettingTooltip = Localization.Foundation.Private.Radeon3D.lblstrTTMLF;
                    settingViewModel.SettingValues.Add(Localization.Foundation.Private.Radeon3D.lblstrOff);
                    settingViewModel.SettingValues.Add(Localization.Foundation.Private.Radeon3D.MLFAppProfileOn);
                    // The stored value is used as the index directly: 0 is off and 1 is on, and a
                    // failed parse gives 0. Any other stored number is passed through as it is.
                    settingViewModel.SelectedIndex = enableValue;

                    settingViewModels.Add(settingViewModel);
                }
            }
            catch (Exception ex)
            {
                LogMessages.LogError(string.Format("Error creating View Model MLF\n{0}", ex.ToString()));
            }
        }

       
        #endregion
    }
}
