/*
 * Gathers the global 3D graphics options of one Radeon3D snapshot into setting groups, turns them
 * into view models for display, and writes edited view models back. The constructor builds its own
 * SRadeon3D from the one passed in, then creates four listed groups plus a separate CrossFire
 * group. Update hands every edited setting to each listed group by name. It then picks the main
 * control's requested mode from whether any of ten controls report unapplied changes, and sends
 * the whole snapshot through IAspect.Put. UpdateCrossFire does the same for the CrossFire group
 * alone.
 */
#region Headers
using VELVIVEX.CLI.Foundation;

using System.Collections.Generic;
using System.Text;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;

using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
using System.Collections.ObjectModel;

#endregion

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Dashboard
{
    public class Global3DSettings : IRadeon3DSettings
    {
        /// <summary>
        /// List order sets the order of the feature view models that CreateViewModels returns:
        /// anti-aliasing, texture filtering, frame rate, tessellation.
        /// </summary>
        private List<IRadeon3DSettingGroup> SettingGroups = new List<IRadeon3DSettingGroup>();
        private SRadeon3D sRadeon3D;

        IRadeon3DApplicationProfilesAspect rt3DAppProfile;
        /// <summary>
        /// Kept out of SettingGroups, so CreateViewModels and Update skip it. Only
        /// CreateCrossFireViewModel and UpdateCrossFire reach it.
        /// </summary>
        private CrossFireGlobalSettingGroup CrossFireGroup;



        public Global3DSettings(SRadeon3D s)
        {
            // Every group is built on this one instance, so their changes collect in the object
            // that Put later sends.
            this.sRadeon3D = new SRadeon3D(s);

            this.rt3DAppProfile = this.sRadeon3D.IAspect as IRadeon3DApplicationProfilesAspect;
            AntiAliasingGlobalSettingGroup antiAliasingGroup = new AntiAliasingGlobalSettingGroup(this.sRadeon3D);
            SettingGroups.Add(antiAliasingGroup);
            TextureFilteringGlobalSettingGroup textureFilteringGroup = new TextureFilteringGlobalSettingGroup(this.sRadeon3D);
            SettingGroups.Add(textureFilteringGroup);
            FrameRateGlobalSettingGroup frameRateGroup = new FrameRateGlobalSettingGroup(this.sRadeon3D);
            SettingGroups.Add(frameRateGroup);
            TessellationGlobalSettingGroup tessellationGroup = new TessellationGlobalSettingGroup(this.sRadeon3D);
            SettingGroups.Add(tessellationGroup);
            CrossFireGroup = new CrossFireGlobalSettingGroup(this.sRadeon3D);

        }

        /// <summary>
        /// Reports false whatever the groups hold.
        /// </summary>
        public bool Changed
        {
            get
            {
                return false;
            }
        }

        public ObservableCollection<Radeon3DFeatureViewModel> CreateViewModels()
        {
            ObservableCollection<Radeon3DFeatureViewModel> featureViewModels = new ObservableCollection<Radeon3DFeatureViewModel>();
            if (sRadeon3D != null)
            {
                Radeon3DFeatureViewModel featureModel;
                foreach (IRadeon3DSettingGroup g in SettingGroups)
                {

                    featureModel = g.CreateViewModels();
                    // A group that returns null adds no entry, so the collection can hold fewer
                    // than four items.
                    if (featureModel != null)
                    {
                        featureViewModels.Add(featureModel);
                    }
                }
            }

            return featureViewModels;
        }

        public Radeon3DCrossFireViewModel CreateCrossFireViewModel()
        {
            return CrossFireGroup.CreateViewModels();
        }

        public void Update(ObservableCollection<Radeon3DFeatureViewModel> featureViewModels)
        {
            Dictionary<string, Radeon3DFeatureSettingViewModel> viewModelSettingMap = new Dictionary<string, Radeon3DFeatureSettingViewModel>();
            // Collect the settings into the map
            foreach (Radeon3DFeatureViewModel featureViewModel in featureViewModels)
            {
                foreach (Radeon3DFeatureSettingViewModel setting in featureViewModel.FeatureSettings)
                {
                    // Keyed by SettingName, so if two features share a setting name, the later one
                    // wins.
                    viewModelSettingMap[setting.SettingName] = setting;
                }
            }

            // Update each setting group
            foreach (IRadeon3DSettingGroup g in SettingGroups)
            {
                // Each group picks out its own settings from the shared map by name.
                g.Update(viewModelSettingMap);
            }
            // do the force
            if ( this.sRadeon3D.AA.Control.UnApplied() ||
                 this.sRadeon3D.AA.Samples.UnApplied() ||
                 this.sRadeon3D.EQAA.Control.UnApplied() ||
                 this.sRadeon3D.AF.Control.UnApplied() ||
                 this.sRadeon3D.AF.Samples.UnApplied() ||
                 this.sRadeon3D.VS_OGL.Control.UnApplied() ||
                 this.sRadeon3D.SurfaceFormatReplacements.Control.UnApplied() ||
                 this.sRadeon3D.TL.Control.UnApplied() ||
                 this.sRadeon3D.TB_OGL.Control.UnApplied() ||
                 this.sRadeon3D.TextureFilteringQuality.Control.UnApplied()
                ) 
            {
                // A single pending change among the ten controls switches the main control to
                // COPBQO.CusSelection. The check runs after the groups have written their values,
                // so it sees the edits from this call.
                this.sRadeon3D.Main.Control.Requested = COPBQO.CusSelection;
            }
            else
            {
                // With nothing pending, the main control's request is set back to its current
                // value before the snapshot is sent.
                this.sRadeon3D.Main.Control.Requested = this.sRadeon3D.Main.Control.Current;
            }
                    

            this.sRadeon3D.IAspect.Put(this.sRadeon3D);
        }

        public void UpdateCrossFire(Radeon3DCrossFireViewModel crossFireViewModel)
        {
            CrossFireGroup.Update(crossFireViewModel);
            // Unlike Update, this leaves the main control's request as it was before Put.
            this.sRadeon3D.IAspect.Put(this.sRadeon3D);
        }

        public void Save()
        {
        }

        private void CheckGlobalSettings()
        {
            StringBuilder sb = new StringBuilder();
            foreach (Feature f in sRadeon3D.Features)
            {
                if (!(f is MultiVPULogo_Feature) && f.VisibleToPRIRETIA)
                {
                    foreach (IWriteable w in f.Writeables)
                    {
                        sb.AppendLine(w.InstanceName + ": " + w.GetCurrentValue() + " - " + w.GetRequestedValue());
                    }
                }
            }
            System.Windows.MessageBox.Show(sb.ToString());
        }
    }
}
