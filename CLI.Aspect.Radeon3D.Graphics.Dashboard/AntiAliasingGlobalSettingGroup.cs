/*
 * Builds the anti-aliasing part of a settings screen from the requested values held in an
 * SRadeon3D object, and writes a user's choices back into those same requested values.
 * CreateViewModels runs ParseAA, which adds the mode entry and then, through ParseAASamples and
 * ParseAAMode, the level, filter and method entries, before ParseMLF adds the MLF entry. Each
 * entry pairs a list of display strings with a selected index. Update takes the edited entries
 * keyed by setting name and maps each selected string back to enum, sample and filter values. The
 * parse and update sides match on display strings and list order, so a label or ordering change on
 * one side needs the same change on the other.
 */
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
using System;
using System.Collections.Generic;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.Localization.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Dashboard
{
    using Radeon3D = VELVIVEX.Localization.Foundation.Private.Radeon3D;

    /// <summary>
    /// Holds nothing besides the SRadeon3D reference, so each CreateViewModels call rebuilds the
    /// entries from whatever Requested values that object holds at the time, including values
    /// written by an earlier Update.
    /// </summary>
    public class AntiAliasingGlobalSettingGroup : IRadeon3DSettingGroup
    {
        private SRadeon3D sRadeon3D;

        public AntiAliasingGlobalSettingGroup(SRadeon3D s)
        {
            sRadeon3D = s;
        }

        /// <summary>
        /// Returns null rather than an empty model when no entry was added; see GetAASettings.
        /// </summary>
        public Radeon3DFeatureViewModel CreateViewModels()
        {
            var returnValue = GetAASettings();
            return returnValue;
        }

        /// <summary>
        /// Handles the keys in a fixed order: mode, method, filter, level, then MLF. The mode block
        /// sets isEQAAChecked and the EQAA request that the level block starts from. The filter
        /// block sets the filter value and name that the level block compares and writes. A key
        /// absent from the dictionary leaves its part untouched, except that a missing mode key
        /// leaves isEQAAChecked false, so the level block writes zero samples.
        /// </summary>
        public void Update(Dictionary<string, Radeon3DFeatureSettingViewModel> viewModelDictionary)
        {
            bool isEQAAChecked = false;
            string filterValue = "";
            // Stays "0" when the filter key is absent or no display name matches, and that "0" is
            // still written to the filter request if the level key is present.
            string updatedFilterValue = "0";
            string selectedFilterName = "";
            Radeon3DFeatureSettingViewModel AAViewModel = null;
            OAO requestedAA_AAD;
            EQAA_CoverageSamples requestedEQAA_AAD;
            if (viewModelDictionary.TryGetValue(Radeon3D.SmoothAAMode, out AAViewModel))
            {
                requestedAA_AAD = sRadeon3D.AA.Control.Requested;
                requestedEQAA_AAD = sRadeon3D.EQAA.Control.Requested;

                // Override maps to On and keeps the stored EQAA request, which the level block
                // later replaces according to the chosen level's suffix. Any other string maps to
                // App, with Enhance only for the enhance-app label. The three entries built by
                // ParseAA therefore come back as (On, kept), (App, Enhance) and (App, None).
                if (AAViewModel.SettingValues[AAViewModel.SelectedIndex] == Radeon3D.lblstrAASettingOverride)
                {
                    requestedAA_AAD = (OAO)(int)OAO.On;
                    isEQAAChecked = true;
                }
                else
                {
                    requestedAA_AAD = (OAO)(int)OAO.App;
                    isEQAAChecked = false;
                    requestedEQAA_AAD = EQAA_CoverageSamples.None;
                    if (AAViewModel.SettingValues[AAViewModel.SelectedIndex] == Radeon3D.lblstrAASettingEnhanceApp)
                        requestedEQAA_AAD = (EQAA_CoverageSamples)(int)EQAA_CoverageSamples.Enhance;

                }
                sRadeon3D.AA.Control.Requested = requestedAA_AAD;
                sRadeon3D.EQAA.Control.Requested = requestedEQAA_AAD;
            }

            // Writes the AAMode triple and the matching AAA pair together. ParseAAMode reads only
            // the AAMode triple, so the three combinations here must stay the ones it tests for
            // index 0, 1 and 2. Any string other than the first two labels is treated as the
            // third.
            if (viewModelDictionary.TryGetValue(Radeon3D.SmoothAAMethod, out AAViewModel) && sRadeon3D.AAMode.VisibleToPRIRETIA)
            {
                if (AAViewModel.SettingValues[AAViewModel.SelectedIndex] == Radeon3D.Multisampling)
                {
                    sRadeon3D.AAMode.ASTTValue.Requested = DE.Disable;
                    sRadeon3D.AAMode.ASDValue.Requested = (SSAAA)(int)SSAAA.Disabled;
                    sRadeon3D.AAMode.ASEValue.Requested = AAMode.MS;

                    sRadeon3D.AAA.AAAControl.Requested = DE.Disable;
                    sRadeon3D.AAA.SSAAALevel.Requested = (SSAAA)(int)SSAAA.Disabled;
                }
                else if (AAViewModel.SettingValues[AAViewModel.SelectedIndex] == Radeon3D.AdaptiveMultisampling)
                {
                    sRadeon3D.AAMode.ASTTValue.Requested = (DE)(int)DE.Enable;
                    sRadeon3D.AAMode.ASDValue.Requested = (SSAAA)(int)SSAAA.Quality;
                    sRadeon3D.AAMode.ASEValue.Requested = AAMode.MS;

                    sRadeon3D.AAA.AAAControl.Requested = (DE)(int)DE.Enable;
                    sRadeon3D.AAA.SSAAALevel.Requested = (SSAAA)(int)SSAAA.Quality;
                }
                else
                {
                    sRadeon3D.AAMode.ASTTValue.Requested = (DE)(int)DE.Enable;
                    sRadeon3D.AAMode.ASDValue.Requested = (SSAAA)(int)SSAAA.Quality;
                    sRadeon3D.AAMode.ASEValue.Requested = (AAMode)(int)AAMode.SS;

                    sRadeon3D.AAA.AAAControl.Requested = (DE)(int)DE.Enable;
                    sRadeon3D.AAA.SSAAALevel.Requested = (SSAAA)(int)SSAAA.Quality;
                }
            }

            if (viewModelDictionary.TryGetValue(Radeon3D.ResolveFilter, out AAViewModel))
            {
                filterValue = AAViewModel.SettingValues[AAViewModel.SelectedIndex];
                foreach (var item in sRadeon3D.AAF.ValueSet.Current.ValueSet)
                {
                    // Display names are built as ParseAASamples builds them: value 0 shows as the
                    // standard label, value 3 as the edge-detect label, and others by their own
                    // name. For example, choosing the edge-detect label finds the item with value
                    // 3, giving updatedFilterValue "3" and selectedFilterName that item's raw
                    // name.
                    string displayName = item.filterValue == 0 ? Radeon3D.Standard : item.filterValue == 3 ? Radeon3D.FilterNameEdgedetect : item.filterName;
                    if (displayName == filterValue)
                    {
                        updatedFilterValue = item.filterValue.ToString();
                        selectedFilterName = item.filterName;
                        break;
                    }
                }
            }

            if (viewModelDictionary.TryGetValue(Radeon3D.SmoothAALevel, out AAViewModel))
            {
                // Starts from the EQAA request the mode block may just have written, and from the
                // stored sample count, which is kept unless a mapping entry matches below.
                EQAA_CoverageSamples requestedEQAAMASK = sRadeon3D.EQAA.Control.Requested;
                int requestedAA = sRadeon3D.AA.Samples.Requested;

                string selectedAalevel = AAViewModel.SettingValues[AAViewModel.SelectedIndex];
                if (isEQAAChecked)
                {
                    // These three labels carry no level number, so they mean no forced samples.
                    if (selectedAalevel == Radeon3D.lblAANone || selectedAalevel == Radeon3D.lblstrAASettingEnhanceApp || selectedAalevel == Radeon3D.lblstrAASettingUseApp)
                        requestedAA = 0;
                    else
                    {
                        String adjustedAALevel = "";
                        // A level string is an effective sample number followed by a suffix. The
                        // EQAA suffix selects Enhance and the plain one None. IndexOf > 0 requires
                        // at least one character before the suffix.
                        if (selectedAalevel.IndexOf(DB_Radeon3D.EQAASuffix) > 0)
                        {
                            adjustedAALevel = selectedAalevel.Replace(DB_Radeon3D.EQAASuffix, string.Empty);
                            requestedEQAAMASK = EQAA_CoverageSamples.Enhance;
                        }
                        else
                        {
                            adjustedAALevel = selectedAalevel.Replace(DB_Radeon3D.AASuffix, string.Empty);
                            requestedEQAAMASK = EQAA_CoverageSamples.None;
                        }
                        int adjustedAALevelValue = -1;
                        int.TryParse(adjustedAALevel, out adjustedAALevelValue);
                        // The filter read here is the one stored before this update, because the
                        // new value is only written at the end of this block. Its display name
                        // goes into translatedFilterName for the change test below.
                        String curFilterValue = sRadeon3D.AAF.Filter.Requested;
                        int filterValueInteger = 0;
                        int.TryParse(curFilterValue, out filterValueInteger);
                        String filterName = "";
                        String translatedFilterName = "";
                        foreach (var item in sRadeon3D.AAF.ValueSet.Current.ValueSet)
                        {
                            if (item.filterValue == filterValueInteger)
                            {
                                filterName = item.filterName;
                                translatedFilterName = filterName;
                                if (item.filterValue == 0)
                                {
                                    translatedFilterName = Radeon3D.Standard;
                                    break;
                                }
                                else if (item.filterValue == 3)
                                {
                                    translatedFilterName = Radeon3D.FilterNameEdgedetect;
                                    break;
                                }
                                break;
                            }
                        }
                        List<AAFMappingStruct> mappingSet = new List<AAFMappingStruct>();
                        // Maps the effective number back to a device sample level for the stored
                        // filter. There is no break, so the last matching entry wins. Example: an
                        // entry with that filter, AALevel 2 and EffectiveAA 4 turns a selection of
                        // 4 plus the AA suffix into requestedAA 2. Entries with AALevel 0 are
                        // skipped, and if nothing matches, the previous sample count stays.
                        foreach (AAFMappingStruct s in sRadeon3D.AAF.MappingSet.Current.MappingSet)
                        {
                            mappingSet.Add(s);
                            if (s.FilterName == filterName && s.AALevel != 0 && s.EffectiveAA == adjustedAALevelValue)
                                requestedAA = s.AALevel;
                        }

                        // Both sides of this comparison are display names: the stored filter's
                        // name, and the name chosen in this same edit.
                        if (translatedFilterName != filterValue)
                        {
                            bool isAssignableFilterName = false;
                            //Isue: Reset to AA 'None' as the Filter sample is not available for selected AALevel when selected filter is changed
                            //Solution: When filter changes, then verify if new filter set is applicable for existing AA selection,
                            //if not reset AA 'None'
                            foreach (AAFMappingStruct s in mappingSet)
                            {
                                if (s.AALevel == requestedAA)
                                {
                                    if (s.FilterName == selectedFilterName)
                                    {
                                        isAssignableFilterName = true;
                                        break;
                                    }
                                }
                            }
                            if (!isAssignableFilterName)
                                requestedAA = 0;
                        }
                    }
                }
                else
                    requestedAA = 0;

                // All three requests are written together, so a present level key also stores the
                // filter value worked out above, or "0" if the filter key was absent.
                sRadeon3D.AA.Samples.Requested = requestedAA;
                sRadeon3D.EQAA.Control.Requested = requestedEQAAMASK;
                sRadeon3D.AAF.Filter.Requested = updatedFilterValue;
            }

            if (viewModelDictionary.TryGetValue(Radeon3D.MLF, out AAViewModel) && sRadeon3D.MorphologicalFiltering.VisibleToPRIRETIA)
            {
                // The selected index is cast straight to DE. This relies on ParseMLF listing Off
                // at index 0 and the on label at index 1, the same cast ParseMLF uses in reverse.
                sRadeon3D.MorphologicalFiltering.Control.Requested = (DE)AAViewModel.SelectedIndex;
            }
        }

        /// <summary>
        /// Entries come out in this order: mode, level, filter and method from ParseAA, then MLF.
        /// ParseAA catches and logs its own errors and keeps whatever it added before the failure.
        /// ParseMLF does not catch, so an exception there leaves CreateViewModels.
        /// </summary>
        private Radeon3DFeatureViewModel GetAASettings()
        {
            Radeon3DFeatureViewModel Radeon3DFeatureViewModel = new Radeon3DFeatureViewModel();
            Radeon3DFeatureViewModel.FeatureName = Radeon3D.SmoothAAShort;

            List<Radeon3DFeatureSettingViewModel> settingViewModels = new List<Radeon3DFeatureSettingViewModel>();

            ParseAA(ref settingViewModels);
            ParseMLF(ref settingViewModels);
            
            foreach(var settingViewModel in settingViewModels)
            {
                Radeon3DFeatureViewModel.FeatureSettings.Add(settingViewModel);
            }

            // Gives null instead of a feature model with no settings.
            if (Radeon3DFeatureViewModel.FeatureSettings.Count > 0)
            {
                return Radeon3DFeatureViewModel;
            }
            else
            {
                return null;
            }
        }

        #region Parsing

        /// <summary>
        /// Off, or App with EQAA None, maps to index 0, and App with Enhance maps to index 1.
        /// Anything else, such as On, counts as override: index 2 when the enhance-app label is
        /// present, 1 when it is not. When EQAA is hidden, EQAAMASK stays None, so App never
        /// reaches the Enhance branch.
        /// </summary>
        private void ParseAA(ref List<Radeon3DFeatureSettingViewModel> settingViewModels)
        {
            bool EQAAChecked = false;
            var EQAAMASK = EQAA_CoverageSamples.None;
            try
            {
                if (sRadeon3D.AA.VisibleToPRIRETIA)
                {
                    var settingViewModel = new Radeon3DFeatureSettingViewModel();
                    settingViewModel.SettingName = Radeon3D.SmoothAAMode;
                    settingViewModel.SettingTooltip = Radeon3D.lblstrTTAA;
                    bool isEQAAVisible = sRadeon3D.EQAA.VisibleToPRIRETIA;
                    var requestedAA = sRadeon3D.AA.Control.Requested;

                    if (isEQAAVisible)
                    {
                        EQAAMASK = sRadeon3D.EQAA.Control.Requested;
                    }
                    if (requestedAA == OAO.Off || ((requestedAA == OAO.App) && EQAAMASK == EQAA_CoverageSamples.None))
                    {
                        EQAAChecked = false;
                        settingViewModel.SelectedIndex = 0;
                    }
                    else if (requestedAA == (OAO)(int)OAO.App && EQAAMASK == EQAA_CoverageSamples.Enhance)
                    {
                        EQAAChecked = false;
                        settingViewModel.SelectedIndex = 1;
                    }
                    else
                    {
                        EQAAChecked = true;
                        if (isEQAAVisible)
                            settingViewModel.SelectedIndex = 2;
                        else
                            settingViewModel.SelectedIndex = 1;
                    }

                    // Values are added after the index is chosen. The index assumes this exact
                    // order, with the enhance-app label only when EQAA is visible.
                    settingViewModel.SettingValues.Add(Radeon3D.lblstrAASettingUseApp);
                    if (isEQAAVisible)
                        settingViewModel.SettingValues.Add(Radeon3D.lblstrAASettingEnhanceApp);
                    settingViewModel.SettingValues.Add(Radeon3D.lblstrAASettingOverride);
                    settingViewModels.Add(settingViewModel);

                    // Passes the EQAA value and the override flag, so the level entry is built
                    // either enabled with numbered levels or disabled with one app label.
                    ParseAASamples((int)EQAAMASK, EQAAChecked, ref settingViewModels);
                    ParseAAMode(ref settingViewModels);
                }
            }
            catch (Exception e)
            {
                LogMessages.LogError(string.Format("Error creating View Model AntiAlias\n{0}", e.ToString()));
            }
        }

        /// <summary>
        /// Maps the three stored AAMode values to the method list; the combinations are the ones
        /// Update writes. When none of them matches, SelectedIndex keeps the view model's default.
        /// </summary>
        private void ParseAAMode(ref List<Radeon3DFeatureSettingViewModel> settingViewModels)
        {
            if (sRadeon3D.AAMode.VisibleToPRIRETIA)
            {
                SSAAA aaModeASD = sRadeon3D.AAMode.ASDValue.Requested;
                AAMode aaModeASE = sRadeon3D.AAMode.ASEValue.Requested;
                DE aaModeASTT = sRadeon3D.AAMode.ASTTValue.Requested;

                var settingViewModel = new Radeon3DFeatureSettingViewModel();
                settingViewModel.SettingTooltip = Radeon3D.lblstrTTAAMode;
                settingViewModel.SettingName = Radeon3D.SmoothAAMethod;
                settingViewModel.SettingValues.Add(Radeon3D.Multisampling);
                settingViewModel.SettingValues.Add(Radeon3D.AdaptiveMultisampling);
                settingViewModel.SettingValues.Add(Radeon3D.Supersampling);

                if (aaModeASTT == DE.Disable && aaModeASD == SSAAA.Disabled && aaModeASE == AAMode.MS)
                    settingViewModel.SelectedIndex = 0;
                else if (aaModeASTT == DE.Enable && aaModeASD == SSAAA.Quality && aaModeASE == AAMode.MS)
                    settingViewModel.SelectedIndex = 1;
                else if (aaModeASTT == (DE)(int)DE.Enable && aaModeASD == (SSAAA)(int)SSAAA.Quality && aaModeASE == (AAMode)(int)AAMode.SS)
                    settingViewModel.SelectedIndex = 2;

                settingViewModels.Add(settingViewModel);
            }
        }

        /// <summary>
        /// Builds the filter entry first, because its selected filter name picks the mapping
        /// entries used for the level list, then adds the level entry ahead of the filter entry.
        /// Only filter values 0 and 3 get a label here. When the stored filter matches, the
        /// selected index is the position of the last label added so far.
        /// </summary>
        private void ParseAASamples(int eqaaValue, bool overrideAA, ref List<Radeon3DFeatureSettingViewModel> settingViewModels)
        {
            try
            {
                if (sRadeon3D.AAF.VisibleToPRIRETIA)
                {
                    String filterValue = sRadeon3D.AAF.Filter.Requested;

                    int iFilterValue = -1;
                    int.TryParse(filterValue, out iFilterValue);
                    List<AAFValueStruct> filterValueSet = new List<AAFValueStruct>();
                    foreach (var valueItem in sRadeon3D.AAF.ValueSet.Current.ValueSet)
                    {
                        filterValueSet.Add(valueItem);
                    }
                    var fSetting = new Radeon3DFeatureSettingViewModel();
                    fSetting.SettingName = Radeon3D.ResolveFilter;
                    fSetting.SettingTooltip = Radeon3D.lblstrTTAAF;
                    String aafValue = "";
                    for (int i = 0; i < filterValueSet.Count; ++i)
                    {
                        String filterName = filterValueSet[i].filterName;
                        if (filterValueSet[i].filterValue == 0)
                        {
                            fSetting.SettingValues.Add(Radeon3D.Standard);
                        }
                        else if (filterValueSet[i].filterValue == 3)
                        {
                            fSetting.SettingValues.Add(Radeon3D.FilterNameEdgedetect);
                        }

                        if (filterValueSet[i].filterValue == iFilterValue)
                        {
                            aafValue = filterName;
                            fSetting.SelectedIndex = fSetting.SettingValues.Count == 0 ? 0 : fSetting.SettingValues.Count - 1;
                        }
                    }


                    {
                        // Both entries are added only when AA is visible, so a visible filter
                        // without AA produces neither.
                        if (sRadeon3D.AA.VisibleToPRIRETIA)
                        {
                            int aaValue = sRadeon3D.AA.Samples.Requested;
                            int effectiveAA = -1;

                            var AAViewModel = new Radeon3DFeatureSettingViewModel();
                            AAViewModel.SettingName = Radeon3D.SmoothAALevel;
                            AAViewModel.SettingTooltip = Radeon3D.lblstrTTAALevel;
                            AAViewModel.SettingIsEnabled = overrideAA;

                            if (overrideAA)
                            {
                                List<int> avialableEQAAModeSet = new List<int>();
                                if (sRadeon3D.EQAA.VisibleToPRIRETIA)
                                {
                                    foreach (var item in sRadeon3D.EQAA.EQAASet.Current.aaSet)
                                    {
                                        avialableEQAAModeSet.Add(item);
                                    }
                                }
                                List<int> avialableAAModeSet = new List<int>();
                                foreach (var item in sRadeon3D.AA.AASet.Current.aaSet)
                                {
                                    avialableAAModeSet.Add(item);
                                }
                                List<AAFMappingStruct> mappingSet = new List<AAFMappingStruct>();
                                // Keeps only the mapping entries for the stored filter's raw name.
                                // From those, effectiveAA is taken from the entry whose AALevel
                                // equals the stored sample count, with the last match winning and
                                // -1 if none matches.
                                foreach (AAFMappingStruct s in sRadeon3D.AAF.MappingSet.Current.MappingSet)
                                {
                                    if (s.FilterName == aafValue)
                                    {
                                        mappingSet.Add(s);
                                        if (s.AALevel == aaValue)
                                            effectiveAA = s.EffectiveAA;
                                    }
                                }
                                List<string> validAALevelSet = new List<string>();

                                // Each nonzero level offered by the device becomes a label: its
                                // mapped effective number plus the AA suffix for the AA set, or
                                // plus the EQAA suffix for the EQAA set, which is empty when EQAA
                                // is hidden. Example: AA set {0, 2} with an entry AALevel 2,
                                // EffectiveAA 4 gives one label, 4 plus the AA suffix.
                                foreach (var item in avialableAAModeSet) {
                                    if (item != 0) {
                                        foreach (var i in mappingSet)
                                        {
                                            if (i.AALevel == item)
                                            {
                                                validAALevelSet.Add(i.EffectiveAA + DB_Radeon3D.AASuffix);
                                            }
                                        }
                                    }
                                }
                                foreach (var item in avialableEQAAModeSet)
                                {
                                    if (item != 0)
                                    {
                                        foreach (var i in mappingSet)
                                        {
                                            if (i.AALevel == item)
                                            {
                                                validAALevelSet.Add(i.EffectiveAA + DB_Radeon3D.EQAASuffix);
                                            }
                                        }
                                    }
                                }
                                // Sorting happens before the none label is inserted, so that label
                                // stays first at index 0, which Update reads as zero samples.
                                validAALevelSet.Sort(new sortAALevel());
                                validAALevelSet.Insert(0, Radeon3D.lblAANone);

                                foreach (var i in validAALevelSet)
                                {
                                    AAViewModel.SettingValues.Add(i);
                                }
                                string selectedLevel = "";
                                // A stored sample count of 0 selects the none label. Otherwise the
                                // label is rebuilt from effectiveAA and the EQAA value and found
                                // by exact string match, in the same form Update parses back.
                                if (aaValue == 0)
                                {
                                    AAViewModel.SelectedIndex = 0;
                                }
                                else
                                {
                                    if(eqaaValue == (int)EQAA_CoverageSamples.Enhance)
                                    {
                                        selectedLevel = effectiveAA + DB_Radeon3D.EQAASuffix;
                                    }
                                    else
                                    {
                                        selectedLevel = effectiveAA + DB_Radeon3D.AASuffix;
                                    }
                                    int selectedIndex = validAALevelSet.IndexOf(selectedLevel);
                                    AAViewModel.SelectedIndex = selectedIndex;
                                }
                            }
                            else
                            {
                                // Without override, the level entry is disabled and shows only the
                                // app label matching the EQAA state, at index 0.
                                if (eqaaValue == (int)EQAA_CoverageSamples.Enhance)
                                    AAViewModel.SettingValues.Add(Radeon3D.lblstrAASettingEnhanceApp);
                                else
                                    AAViewModel.SettingValues.Add(Radeon3D.lblstrAASettingUseApp);
                                AAViewModel.SelectedIndex = 0;
                            }

                            settingViewModels.Add(AAViewModel);
                            settingViewModels.Add(fSetting);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.LogError(string.Format("Error creating View Model AAF\n{0}", e.ToString()));
            }
        }

        /// <summary>
        /// The stored control value is used directly as the selected index, so Off must be at index
        /// 0 and the on label at index 1, mirroring the cast in Update.
        /// </summary>
        private void ParseMLF(ref List<Radeon3DFeatureSettingViewModel> settingViewModels)
        {
            if (sRadeon3D.MorphologicalFiltering.VisibleToPRIRETIA)
            {
                int MLFValue = (int)sRadeon3D.MorphologicalFiltering.Control.Requested;
                var MLFFsetting = new Radeon3DFeatureSettingViewModel();
                MLFFsetting.SettingName = Radeon3D.MLF;

                // The tooltip choice depends only on the OS version reported by Utilities,
                // compared against the two LOG_OperatingSystemVersion values.
                if ((int)Utilities.OSVersion >= (int)LOG_OperatingSystemVersion.W8_M || (int)Utilities.OSVersion >= (int)LOG_OperatingSystemVersion.W9)
                {
                    MLFFsetting.SettingTooltip = Radeon3D.lblstrTTMLFW8;
                }
                else
                {
                    MLFFsetting.SettingTooltip = Radeon3D.lblstrTTMLF;
                }

                MLFFsetting.SettingValues.Add(Radeon3D.lblstrOff);
                MLFFsetting.SettingValues.Add(Radeon3D.MLFGlobalOn);
                MLFFsetting.SelectedIndex = MLFValue;
                settingViewModels.Add(MLFFsetting);
            }
        }

        #endregion
    }
}
