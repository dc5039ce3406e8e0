/*
 * Holds one application's 3D profile settings for one GPU and converts them into feature view
 * models and back. The constructor takes two entries from a per-GPU table: the one keyed by this
 * GPU's packed bus/device/function string, and the "0xFFFF" entry. It renames abbreviated keys to
 * long names and gives the resulting dictionaries to four feature setting groups and a separate
 * CrossFire group. Update and UpdateCrossFire let those groups write view-model changes back into
 * the shared dictionaries and mark the profile changed. Save shortens the names again, pivots the
 * table so it is keyed by setting name, and passes it to the profile aspect.
 */
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using BDF = VELVIVEX.CLI.Caste.Graphics.Shared.BDF;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Dashboard
{
    #region AppProfileSettings

    public class AppProfileSettings : IRadeon3DSettings
    {
        #region Private Member
        /// <summary>
        /// Holds the anti-aliasing, texture filtering, frame rate and tessellation groups, in that
        /// order. CreateViewModels and Update walk them in this order, and the CrossFire group is
        /// kept out of this list.
        /// </summary>
        private readonly List<IRadeon3DSettingGroup> SettingGroups = new List<IRadeon3DSettingGroup>();
        
        //input to constructor
        private SortedDictionary<string, SortedDictionary<string, string>> profileSettingsByGPU;
        private BDF bdf;
        private string AppFileName_ = "";
        private string AppPath_ = "";

        /// <summary>
        /// This GPU's settings with long names, or null when the table has no entry for the BDF
        /// string, in which case CreateViewModels returns an empty collection. The same instance is
        /// given to every group.
        /// </summary>
        private SortedDictionary<string, string> profileSettings;
        /// <summary>
        /// Long-name copy of the "0xFFFF" entry, or null when that entry is absent; only the
        /// CrossFire group receives it.
        /// </summary>
        private SortedDictionary<string, string> crossFireSettings;
        private SRadeon3D sRadeon3D;
        /// <summary>
        /// Obtained with an as-cast in the constructor, so it is null when the aspect does not
        /// implement the interface. Save calls it to write the profile.
        /// </summary>
        private IRadeon3DApplicationProfilesAspect rt3DAppProfile;
        private CrossFireAppProfileSettingGroup CFGroup;
        /// <summary>
        /// Set by Update, possibly set by UpdateCrossFire through its ref argument, and cleared by
        /// Save.
        /// </summary>
        private bool Changed_ = false;

        #endregion Private Member


        #region Public Properties

        public string AppFileName
        {
            get
            {
                return AppFileName_;
            }
            set
            {
                AppFileName_ = value;
            }
        }

        /// <summary>
        /// Joined with AppFileName by a backslash in Save to form the file name passed to the
        /// profile aspect.
        /// </summary>
        public string AppPath
        {
            get
            {
                return AppPath_;
            }
            set
            {
                AppPath_ = value;
            }        
        }

        public bool Changed
        {
            get
            {
                return Changed_;
            }
            set
            {
                Changed_ = value;
            }
        }
        #endregion Public Properties



        #region Public Methods

        public AppProfileSettings(SRadeon3D s, SortedDictionary<string, SortedDictionary<string, string>> settings, BDF b)
        {
            bdf = b;

            // Only the outer level is copied, so the inner dictionaries are still the caller's
            // until ShortToLongPropNameTranslation builds new ones below.
            profileSettingsByGPU = new SortedDictionary<string, SortedDictionary<string, string>>(settings);
            profileSettings = null;

            // The key is built from the BDF passed in; for example bus 1, device 0, function 0
            // gives "0x0100", which has to match the key format of the incoming table.
            string strBDFNumber = GetBDFstr();
            if (profileSettingsByGPU.ContainsKey(strBDFNumber))
            {
                profileSettings = ShortToLongPropNameTranslation(profileSettingsByGPU[strBDFNumber]);
            }

            if (profileSettingsByGPU.ContainsKey("0xFFFF"))
            {
                crossFireSettings = ShortToLongPropNameTranslation(profileSettingsByGPU["0xFFFF"]);
            }

            sRadeon3D = new SRadeon3D(s);
            IRadeon3DApplicationProfilesAspect iAppProfile = sRadeon3D.IAspect as IRadeon3DApplicationProfilesAspect;
            rt3DAppProfile = iAppProfile;

            // Only the anti-aliasing and CrossFire groups receive the profile aspect; the others
            // get just the aspect object and the settings.
            AntiAliasingAppProfileSettingGroup SGroupAA = new AntiAliasingAppProfileSettingGroup(sRadeon3D, profileSettings, rt3DAppProfile);
            SettingGroups.Add(SGroupAA);

            TextureFilteringAppProfileSettingGroup SGroupTex = new TextureFilteringAppProfileSettingGroup(sRadeon3D, profileSettings);
            SettingGroups.Add(SGroupTex);

            FrameRateAppProfileSettingGroup SGroupFR = new FrameRateAppProfileSettingGroup(sRadeon3D, profileSettings);
            SettingGroups.Add(SGroupFR);

            TessellationAppProfileSettingGroup SGroupTes = new TessellationAppProfileSettingGroup(sRadeon3D, profileSettings);
            SettingGroups.Add(SGroupTes);

            // Created after the four groups but not added to SettingGroups, so it is reached only
            // through CreateCrossFireViewModel and UpdateCrossFire.
            CFGroup = new CrossFireAppProfileSettingGroup(sRadeon3D, profileSettings, crossFireSettings, rt3DAppProfile);
        }



        public ObservableCollection<Radeon3DFeatureViewModel> CreateViewModels()
        {
            ObservableCollection<Radeon3DFeatureViewModel> featureVmCollection = new ObservableCollection<Radeon3DFeatureViewModel>();

            // Without settings for this GPU no group is asked for a view model. A group may also
            // return null, which is skipped rather than added.
            if (profileSettings != null)
            {
                foreach (IRadeon3DSettingGroup group in SettingGroups)
                {
                    Radeon3DFeatureViewModel featureVmgroup = group.CreateViewModels();
                    if (featureVmgroup != null)
                    {
                        featureVmCollection.Add(featureVmgroup);
                    }
                }

            }

            return featureVmCollection;
        }


        /// <summary>
        /// Flattens every feature's settings into one lookup by setting name, lets each group read
        /// its values from it, then resets one entry. Changed is set even when nothing differs.
        /// </summary>
        public void Update(ObservableCollection<Radeon3DFeatureViewModel> appFeatureViewModels)
        {
            Changed_ = true;

            Dictionary<string, Radeon3DFeatureSettingViewModel> settingDictionary = new Dictionary<string, Radeon3DFeatureSettingViewModel>();
            foreach (Radeon3DFeatureViewModel appFeatureViewModel in appFeatureViewModels)
            {
                foreach (Radeon3DFeatureSettingViewModel settingsVM in appFeatureViewModel.FeatureSettings)
                {
                    // The indexer assignment means a repeated SettingName keeps the view model
                    // seen last instead of throwing.
                    settingDictionary[settingsVM.SettingName] = settingsVM;
                }
            }

            foreach (IRadeon3DSettingGroup group in SettingGroups)
            {
                group.Update(settingDictionary);
            }

            // If the settings contain a key equal to the aspect's main instance name, its value is
            // forced to "0" after the groups have written theirs.
            if (profileSettings.ContainsKey(sRadeon3D.Main.InstanceName))
            {
                profileSettings[sRadeon3D.Main.InstanceName] = "0";
            }
        }



        public Radeon3DCrossFireViewModel CreateCrossFireViewModel()
        {
            return CFGroup.CreateViewModels();
        }

        public void UpdateCrossFire(Radeon3DCrossFireViewModel crossFireViewModel)
        {
            // Changed_ is passed by reference so the CrossFire group can mark the profile as
            // changed.
            CFGroup.Update(crossFireViewModel, ref Changed_);
        }

        public void Save()
        {
            Changed_ = false;
            // Working on a copy leaves profileSettingsByGPU as the constructor built it. The two
            // assignments below replace or add this GPU's key and the "0xFFFF" key.
            SortedDictionary<string, SortedDictionary<string, string>> dictOfAppProfileSettingsIndexedBy4GPUBDF= new SortedDictionary<string, SortedDictionary<string, string>>(profileSettingsByGPU);

            SortedDictionary<string, string> profileSettingsWithShortNames = profileSettings == null ? null : LongToShortPropNameTranslation(profileSettings);

            string strBDFNumber = GetBDFstr();
            // A null value here, meaning no settings for this GPU, stays in the copy but is
            // skipped by GPUToPropNameTranslation.
            dictOfAppProfileSettingsIndexedBy4GPUBDF[strBDFNumber] = profileSettingsWithShortNames;

            dictOfAppProfileSettingsIndexedBy4GPUBDF["0xFFFF"] = crossFireSettings == null ? null : LongToShortPropNameTranslation(crossFireSettings);

            // The aspect receives the table keyed first by setting name and then by GPU key.
            Dictionary<string, Dictionary<string, string>> profileSettingsIndexedFirstByPropertyName = GPUToPropNameTranslation(dictOfAppProfileSettingsIndexedBy4GPUBDF);

            string filename = AppPath + "\\" + AppFileName;
            rt3DAppProfile.Update3DApplicationProfileFromTable(filename, profileSettingsIndexedFirstByPropertyName);
        }


        #region private methods

        /// <summary>
        /// Pivots the table from GPU key to setting name and skips null inner dictionaries.
        /// Example: {"0x0100": {"A": "1"}, "0xFFFF": {"A": "0"}} becomes {"A": {"0x0100": "1",
        /// "0xFFFF": "0"}}.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> GPUToPropNameTranslation(SortedDictionary<string, SortedDictionary<string, string>> source)
        {
            Dictionary<string, Dictionary<string, string>> target = new Dictionary<string, Dictionary<string, string>>();

            foreach (KeyValuePair<string, SortedDictionary<string, string>> pair in source)
            {
                if (pair.Value == null)
                {
                    continue;
                }
                foreach (KeyValuePair<string, string> settingPair in pair.Value)
                {
                    if (!target.ContainsKey(settingPair.Key))
                    {
                        target.Add(settingPair.Key, new Dictionary<string, string>());
                    }

                    if (target[settingPair.Key].ContainsKey(pair.Key))
                    {
                        target[settingPair.Key][pair.Key] = settingPair.Value;

                    }
                    else
                    {
                        target[settingPair.Key].Add(pair.Key, settingPair.Value);
                    }

                }

            }
            return target;
        }



        /// <summary>
        /// Renames the seven abbreviated setting names to their long forms and copies every other
        /// key unchanged. If two source keys map to the same target name, such as "AntiAliasSmpls"
        /// and "AntiAliasSamples", the one enumerated later in the sorted source overwrites the
        /// other.
        /// </summary>
        private SortedDictionary<string, string> ShortToLongPropNameTranslation(SortedDictionary<string, string> source)
        {
            Dictionary<string, string> Short2Long = new Dictionary<string, string>();
            Short2Long["AntiAliasSmpls"] = "AntiAliasSamples";
            Short2Long["EnableTrplBffr"] = "EnableTripleBuffering";
            Short2Long["TmprlAAMltplr"] = "TemporalAAMultiplier";
            Short2Long["SrfcFrmtRplcmnt"] = "SurfaceFormatReplacements";
            Short2Long["DisplayCFLo"] = "DisplayCrossfireLogo";
            Short2Long["Tessellation_OP"] = "Tessellation_OPTION";
            Short2Long["AdaptiveAAMeth"] = "AdaptiveAAMethod";

            SortedDictionary<string, string> target = new SortedDictionary<string, string>();
            foreach (KeyValuePair<string, string> settingPair in source)
            {
                if (Short2Long.ContainsKey(settingPair.Key))
                {
                    if (!target.ContainsKey(Short2Long[settingPair.Key]))
                    {
                        target.Add(Short2Long[settingPair.Key], settingPair.Value);
                    }
                    else
                    {
                        target[Short2Long[settingPair.Key]] = settingPair.Value;
                    }
                }
                else
                {
                    if (!target.ContainsKey(settingPair.Key))
                    {
                        target.Add(settingPair.Key, settingPair.Value);
                    }
                    else
                    {
                        target[settingPair.Key] = settingPair.Value;
                    }
                }
            }
            return target;
        }



        /// <summary>
        /// Reverses ShortToLongPropNameTranslation over the same seven pairs, so the table Save
        /// writes uses the abbreviated names. The same later-key-wins rule applies when names
        /// collide.
        /// </summary>
        private SortedDictionary<string, string> LongToShortPropNameTranslation(SortedDictionary<string, string> source)
        {
            Dictionary<string, string> Long2Short = new Dictionary<string, string>();
            Long2Short["AntiAliasSamples"] = "AntiAliasSmpls";
            Long2Short["EnableTripleBuffering"] = "EnableTrplBffr";
            Long2Short["TemporalAAMultiplier"] = "TmprlAAMltplr";
            Long2Short["SurfaceFormatReplacements"] = "SrfcFrmtRplcmnt";
            Long2Short["DisplayCrossfireLogo"] = "DisplayCFLo";
            Long2Short["Tessellation_OPTION"] = "Tessellation_OP";
            Long2Short["AdaptiveAAMethod"] = "AdaptiveAAMeth";

            SortedDictionary<string, string> target = new SortedDictionary<string, string>();
            foreach (KeyValuePair<string, string> settingPair in source)
            {
                if (Long2Short.ContainsKey(settingPair.Key))
                {
                    if (!target.ContainsKey(Long2Short[settingPair.Key]))
                    {
                        target.Add(Long2Short[settingPair.Key], settingPair.Value);
                    }
                    else
                    {
                        target[Long2Short[settingPair.Key]] = settingPair.Value;
                    }
                }
                else
                {
                    if (!target.ContainsKey(settingPair.Key))
                    {
                        target.Add(settingPair.Key, settingPair.Value);
                    }
                    else
                    {
                        target[settingPair.Key] = settingPair.Value;
                    }
                }
            }

            return target;
        }

        /// <summary>
        /// Packs the address into 16 bits: bus in bits 8–15, device in bits 3–7 and function in
        /// bits 0–2, each masked to its width first. Example: bus 3, device 2, function 1 gives
        /// 0x0300 | 0x0010 | 0x0001 = 0x0311.
        /// </summary>
        private int GetBDFint()
        {
            int busnum = bdf.BusNo;
            int devicenum = bdf.DeviceNo;
            int functionnum = bdf.FunctionNo;

            busnum = (busnum & 0xFF) << 8;
            devicenum = (devicenum & 0x1F) << 3;
            functionnum = functionnum & 0x07;
            int val = busnum | devicenum | functionnum;
            return val;
        }

        private string GetBDFstr()
        {
            int bdfnum = GetBDFint();
            // Produces four lowercase hex digits after "0x". For example, bus 0x1A, device 0,
            // function 0 gives "0x1a00".
            string str = "0x" + bdfnum.ToString("x4");
            return str;
        }

        #endregion


        #endregion Public Methods

    }
    #endregion AppProfileSettings

}
