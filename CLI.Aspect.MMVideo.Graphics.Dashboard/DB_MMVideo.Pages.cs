using System.Windows;
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard
{
    /// <summary>
    /// What the video pages ask the aspect about its card: linked mode, and whether the steady video
    /// and the notices about battery power and DX11 playback apply.
    /// </summary>
    public sealed partial class DB_MMVideo
    {
        private const string FeatureSteadyVideoOnly = "BSSteadyVidOnly";
        private const string FeatureAllFeatures = "BSAllFeatures";
        private const string FeatureVQOnDX11 = "vqondx11";

        /// <summary>
        /// The dashboard castes call the aspects' shutdown by this name (DBCaste.Destroy_Client).
        /// </summary>
        public static void Cleanup_DB()
        {
            Cleanup_Client();
        }

        internal bool GetAALinkedModeGPU()
        {
            return isAALinkedModeGPU;
        }

        /// <summary>
        /// The card lists the steady video feature, visible and active.
        /// </summary>
        internal bool SteadyVideoVisible
        {
            get { return ShownFeature(SAspect as SMMVideo, FeatureSteadyVideoOnly) != null; }
        }

        /// <summary>
        /// On battery power with steady video off (and all features off, or not listed), the page
        /// says that turning them on saves power.
        /// </summary>
        internal bool InfoMessageBatteryStateShown
        {
            get
            {
                SMMVideo s = SAspect as SMMVideo;
                if (s == null || !s.isBatteryPowerSource)
                {
                    return false;
                }
                Video_Feature steady = ShownFeature(s, FeatureSteadyVideoOnly);
                if (steady == null || steady.ValuesControl.Current.BCurrent)
                {
                    return false;
                }
                Video_Feature all = ShownFeature(s, FeatureAllFeatures);
                return all == null || !all.ValuesControl.Current.BCurrent;
            }
        }

        /// <summary>
        /// With the video quality for DX11 playback listed and off, the page says the settings don't
        /// reach DX11 video.
        /// </summary>
        internal bool InfoMessageVQOnDX11Shown
        {
            get
            {
                Video_Feature vq = ShownFeature(SAspect as SMMVideo, FeatureVQOnDX11);
                return vq != null && !vq.ValuesControl.Current.BCurrent;
            }
        }

        private static Video_Feature ShownFeature(SMMVideo s, string name)
        {
            if (s == null || s.videoFeatureList == null)
            {
                return null;
            }
            int id = s.GetVideoFeatureID(name);
            if (id == -1)
            {
                return null;
            }
            Video_Feature feature = s.videoFeatureList[id];
            return (feature.VisibleToPRIRETIA && feature.Active) ? feature : null;
        }
    }

    /// <summary>
    /// The notices as the WPF pages take them. (Kept off DB_MMVideo itself, whose type the Runtime loads when
    /// the page registers with it, where there is no WPF.)
    /// </summary>
    internal static class DB_MMVideoNotices
    {
        internal static Visibility GetInfoMessageBatteryState_Visibility(this DB_MMVideo aspect)
        {
            return aspect.InfoMessageBatteryStateShown ? Visibility.Visible : Visibility.Collapsed;
        }

        internal static Visibility GetInfoMessageVQOnDX11_Visibility(this DB_MMVideo aspect)
        {
            return aspect.InfoMessageVQOnDX11Shown ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
