using System;
using System.Collections.Generic;

using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Client;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Dashboard
{
    /// <summary>
    /// Represents the Frame Rate Control settings of an application profile.
    /// </summary>
    public class FrameRateAppProfileSettingGroup : IRadeon3DSettingGroup
    {
        /// <summary>
        /// Only settings whose keys already exist in profileSettings are shown or written; this
        /// class never adds keys.
        /// </summary>
        SRadeon3D sRadeon3D;
        SortedDictionary<string, string> profileSettings;

        /// <summary>
        /// Constructs a new FrameRateAppProfileSettingGroup.
        /// </summary>
        /// <param name="s"> The S3D aspect created from the XML data.  Defines what the available choices there are.</param>
        /// <param name="profile"> The application profiles.  Can be null if there is no Application (Global) Profile Settings.</param>
        public FrameRateAppProfileSettingGroup(SRadeon3D s, SortedDictionary<string, string> profile)
        {
            sRadeon3D = s;
            profileSettings = profile;
        }

        #region Common Methods

        /// <summary>
        /// Creates and returns corresponding ViewModels for all of the settings in FrameRateControlSettingGroup.
        /// </summary>
        /// <returns> A Radeon3DFeatureViewModel defining the Frame Rate Control section.</returns>
        public Radeon3DFeatureViewModel CreateViewModels()
        {
            Radeon3DFeatureViewModel feature_frc = this.GetFRCSettings();
            return feature_frc;
        }

        /// <summary>
        /// Updates the in-memory profile data from the changes made in the UI before writing out to file.
        /// </summary>
        /// <param name="viewModelDictionary"> A dictionary of ViewModels from the UI, containing the new settings values.</param>
        public void Update(Dictionary<string, Radeon3DFeatureSettingViewModel> viewModelDictionary)
        {
            Radeon3DFeatureSettingViewModel viewModel = null;
            if (profileSettings == null)
            {
                return;
            }
            // The view models are looked up by their localized display names, so SettingName must
            // match these keys exactly.
            if (viewModelDictionary.TryGetValue(Localization.Foundation.Private.Radeon3D.VSync, out viewModel))
            {
                // A setting with no key in the profile is skipped even if the UI reports a value.
                if (profileSettings.ContainsKey(sRadeon3D.VS_OGL.Control.InstanceName))
                {
                    // Unlike the CrossFire group, this writes without comparing, and it reports no
                    // change flag.
                    string vsValue = viewModel.SelectedIndex.ToString();
                    profileSettings[sRadeon3D.VS_OGL.Control.InstanceName] = vsValue;
                }
            }

            if (viewModelDictionary.TryGetValue(Localization.Foundation.Private.Radeon3D.OpenGLTripleBuffering, out viewModel))
            {
                if (profileSettings.ContainsKey(sRadeon3D.TB_OGL.Control.InstanceName))
                {
                    string tbValue = viewModel.SelectedIndex.ToString();
                    profileSettings[sRadeon3D.TB_OGL.Control.InstanceName] = tbValue;
                }
            }
        }

        /// <summary>
        /// Converts the LHS data from the in-memory profile used to represent the XML and LHS profile data to a form usable by the View Models.
        /// </summary>
        /// <returns> A Radeon3DFeatureViewModel defining the Frame Rate Control section.</returns>
        private Radeon3DFeatureViewModel GetFRCSettings()
        {
            Radeon3DFeatureViewModel viewModel = new Radeon3DFeatureViewModel();
            // This feature name is a fixed literal, while the global variant uses a localized
            // string.
            viewModel.FeatureName = "Frame Rate Control";
            List<Radeon3DFeatureSettingViewModel> settingViewModels = new List<Radeon3DFeatureSettingViewModel>();

            ParseVSync(ref settingViewModels);
            ParseTripleBuffering(ref settingViewModels);

            foreach (var svm in settingViewModels)
            {
                viewModel.FeatureSettings.Add(svm);
            }

            // Null means "nothing to show"; callers must handle a missing section.
            if (viewModel.FeatureSettings.Count > 0)
            {
                return viewModel;
            }
            return null;
        }
        #endregion //Common Methods

        #region Visibility-specific Methods
        /// <summary>
        /// Converts the LHS data from the in-memory profile used to represent the XML and LHS profile data to a form usable by the View Models for the VSync setting.
        /// </summary>
        /// <param name="settingViewModels"> The collection of Radeon Feature Setting View Models stored in the Feature View Model to up-cast to after modification.</param>
        private void ParseVSync(ref List<Radeon3DFeatureSettingViewModel> settingViewModels)
        {
            try
            {
                if (profileSettings.ContainsKey(sRadeon3D.VS_OGL.Control.InstanceName))
                {
                    // Get the saved value from the user profile
                    string vsValue = profileSettings[sRadeon3D.VS_OGL.Control.InstanceName];
                    int selectedIndex = -1;
                    // On a failed parse TryParse leaves 0, so a bad value selects the first entry,
                    // "Always Off".
                    int.TryParse(vsValue, out selectedIndex);

                    Radeon3DFeatureSettingViewModel settingViewModel = new Radeon3DFeatureSettingViewModel();
                    settingViewModel.SettingTooltip = Localization.Foundation.Private.Radeon3D.lblstrTTVSync;
                    // These four entries are in index order; the stored number is the index, so
                    // reordering them would change what is saved.
                    settingViewModel.SettingValues.Add(Localization.Foundation.Private.Radeon3D.VSync_AlwaysOff);
                    settingViewModel.SettingValues.Add(Localization.Foundation.Private.Radeon3D.VSync_OffUnlessApplication);
                    settingViewModel.SettingValues.Add(Localization.Foundation.Private.Radeon3D.VSync_OnUnlessApplication);
                    settingViewModel.SettingValues.Add(Localization.Foundation.Private.Radeon3D.VSync_AlwaysOn);
                    settingViewModel.SettingName = Localization.Foundation.Private.Radeon3D.VSync;
                    settingViewModel.SelectedIndex = selectedIndex;

                    settingViewModels.Add(settingViewModel);
                }
            }
            catch (Exception ex)
            {
                LOG.Foundation.LogMessages.LogError(string.Format("Error creating View Model VSync\n{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// Converts the LHS data from the in-memory profile used to represent the XML and LHS profile data to a form usable by the View Models for the TripleBuffering setting.
        /// </summary>
        /// <param name="settingViewModels"> The collection of Radeon Feature Setting View Models stored in the Feature View Model to up-cast to after modification.</param>
        private void ParseTripleBuffering(ref List<Radeon3DFeatureSettingViewModel> settingViewModels)
        {
            try
            {
                if (profileSettings.ContainsKey(sRadeon3D.TB_OGL.Control.InstanceName))
                {
                    // Get the saved value from the user profile
                    string tbValue = profileSettings[sRadeon3D.TB_OGL.Control.InstanceName];
                    int selectedIndex = -1;
                    // As with VSync, a bad stored value parses to 0, which is Off.
                    int.TryParse(tbValue, out selectedIndex);

                    Radeon3DFeatureSettingViewModel settingViewModel = new Radeon3DFeatureSettingViewModel();
                    settingViewModel.SettingName = Localization.Foundation.Private.Radeon3D.OpenGLTripleBuffering;
                    settingViewModel.SettingTooltip = Localization.Foundation.Private.Radeon3D.lblstrTTTripleBuffering;
                    settingViewModel.SelectedIndex = selectedIndex;
                    settingViewModel.SettingValues.Add(Localization.Foundation.Private.Radeon3D.lblstrOff);
                    settingViewModel.SettingValues.Add(Localization.Foundation.Private.Radeon3D.lblstrOn);
                    settingViewModels.Add(settingViewModel);
                }
            }
            catch (Exception ex)
            {
                LOG.Foundation.LogMessages.LogError(string.Format("Error creating View Model TripleBuffering\n{0}", ex.ToString()));
            }
        }
        #endregion //Visibility-specific Methods
    }

    /// <summary>
    /// Represents the Frame Rate Control portions of the Control Panel.
    /// </summary>
    public class FrameRateGlobalSettingGroup : IRadeon3DSettingGroup
    {
        SRadeon3D sRadeon3D;

        public FrameRateGlobalSettingGroup(SRadeon3D s)
        {
            sRadeon3D = s;
        }

        #region Common Methods

        /// <summary>
        /// Creates and returns corresponding ViewModels for all of the settings in FrameRateControlSettingGroup.
        /// </summary>
        /// <returns> A Radeon3DFeatureViewModel defining the Frame Rate Control section.</returns>
        public Radeon3DFeatureViewModel CreateViewModels()
        {
            Radeon3DFeatureViewModel feature_frc = this.GetFRCSettings();
            return feature_frc;
        }

        /// <summary>
        /// Updates the in-memory profile data from the changes made in the UI before writing out to file.
        /// </summary>
        /// <param name="viewModelDictionary"> A dictionary of ViewModels from the UI, containing the new settings values.</param>
        public void Update(Dictionary<string, Radeon3DFeatureSettingViewModel> viewModelDictionary)
        {
            Radeon3DFeatureSettingViewModel viewModel = null;
            if (viewModelDictionary.TryGetValue(Localization.Foundation.Private.Radeon3D.VSync, out viewModel))
            {
                // The index is cast straight to OPQO, so the combo order must match that enum's
                // numeric values.
                sRadeon3D.VS_OGL.Control.Requested = (OPQO)viewModel.SelectedIndex;
            }

            if (viewModelDictionary.TryGetValue(Localization.Foundation.Private.Radeon3D.OpenGLTripleBuffering, out viewModel))
            {
                // Off/On indices 0 and 1 are cast straight to DE values.
                sRadeon3D.TB_OGL.Control.Requested = (DE)viewModel.SelectedIndex;
            }
        }

        /// <summary>
        /// Converts the LHS data from the in-memory profile used to represent the XML and LHS profile data to a form usable by the View Models.
        /// </summary>
        /// <returns> A Radeon3DFeatureViewModel defining the Frame Rate Control section.</returns>
        private Radeon3DFeatureViewModel GetFRCSettings()
        {
            Radeon3DFeatureViewModel viewModel = new Radeon3DFeatureViewModel();
            viewModel.FeatureName = Localization.Foundation.Private.Radeon3D.FrameRateControl;
            List<Radeon3DFeatureSettingViewModel> settingViewModels = new List<Radeon3DFeatureSettingViewModel>();

            ParseVSync(ref settingViewModels);
            ParseTripleBuffering(ref settingViewModels);

            foreach (var svm in settingViewModels)
            {
                viewModel.FeatureSettings.Add(svm);
            }

            if (viewModel.FeatureSettings.Count > 0)
            {
                return viewModel;
            }
            return null;
        }
        #endregion //Common Methods

        #region Visibility-specific Methods
        /// <summary>
        /// Converts the LHS data from the in-memory profile used to represent the XML and LHS profile data to a form usable by the View Models for the VSync setting.
        /// </summary>
        /// <param name="settingViewModels"> The collection of Radeon Feature Setting View Models stored in the Feature View Model to up-cast to after modification.</param>
        private void ParseVSync(ref List<Radeon3DFeatureSettingViewModel> settingViewModels)
        {
            try
            {
                if (sRadeon3D.VS_OGL.VisibleToPRIRETIA)
                {
                    // The enum value is used directly as the combo index; a value outside 0–3
                    // selects no listed entry.
                    int vsValue = (int)sRadeon3D.VS_OGL.Control.Requested;

                    Radeon3DFeatureSettingViewModel settingViewModel = new Radeon3DFeatureSettingViewModel();
                    settingViewModel.SettingTooltip = Localization.Foundation.Private.Radeon3D.lblstrTTVSync;
                    settingViewModel.SettingValues.Add(Localization.Foundation.Private.Radeon3D.VSync_AlwaysOff);
                    settingViewModel.SettingValues.Add(Localization.Foundation.Private.Radeon3D.VSync_OffUnlessApplication);
                    settingViewModel.SettingValues.Add(Localization.Foundation.Private.Radeon3D.VSync_OnUnlessApplication);
                    settingViewModel.SettingValues.Add(Localization.Foundation.Private.Radeon3D.VSync_AlwaysOn);
                    settingViewModel.SettingName = Localization.Foundation.Private.Radeon3D.VSync;
                    settingViewModel.SelectedIndex = vsValue;

                    settingViewModels.Add(settingViewModel);
                }
            }
            catch (Exception ex)
            {
                LOG.Foundation.LogMessages.LogError(string.Format("Error creating View Model VSync\n{0}", ex.ToString()));
            }
        }

        /// <summary>
        /// Converts the LHS data from the in-memory profile used to represent the XML and LHS profile data to a form usable by the View Models for the TripleBuffering setting.
        /// </summary>
        /// <param name="settingViewModels"> The collection of Radeon Feature Setting View Models stored in the Feature View Model to up-cast to after modification.</param>
        private void ParseTripleBuffering(ref List<Radeon3DFeatureSettingViewModel> settingViewModels)
        {
            try
            {
                // Global settings appear only when the XML marks them visible.
                if (sRadeon3D.TB_OGL.VisibleToPRIRETIA)
                {
                    int tbValue = (int)sRadeon3D.TB_OGL.Control.Requested;

                    Radeon3DFeatureSettingViewModel settingViewModel = new Radeon3DFeatureSettingViewModel();
                    settingViewModel.SettingName = Localization.Foundation.Private.Radeon3D.OpenGLTripleBuffering;
                    settingViewModel.SettingTooltip = Localization.Foundation.Private.Radeon3D.lblstrTTTripleBuffering;
                    settingViewModel.SelectedIndex = tbValue;
                    settingViewModel.SettingValues.Add(Localization.Foundation.Private.Radeon3D.lblstrOff);
                    settingViewModel.SettingValues.Add(Localization.Foundation.Private.Radeon3D.lblstrOn);
                    settingViewModels.Add(settingViewModel);
                }
            }
            catch (Exception ex)
            {
                LOG.Foundation.LogMessages.LogError(string.Format("Error creating View Model TripleBuffering\n{0}", ex.ToString()));
            }
        }
        #endregion //Visibility-specific Methods
    }
}
