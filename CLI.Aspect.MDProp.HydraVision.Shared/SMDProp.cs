/*
 * Assembles one aspect from five settings, four boolean and one integer, each built as a feature
 * holding one control. The main constructor runs the aspect base first, which hands out the
 * aspect's usability holder and the hasChanges and hasUpdated trackers. It then builds every
 * feature on those same two trackers and passes each feature's usability, current and default
 * holders back to the caller through out parameters. The copy constructor rebuilds each feature
 * from the old aspect's matching one, and both constructors end by collecting the five features
 * into Features in the same order.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.MDProp.HydraVision.Shared
{
    [System.Serializable]
    public sealed partial class SMDProp : SAspect
    {
        /// <summary>
        /// Every value and usability holder comes back as an out parameter, so the caller keeps
        /// direct references to all of them; the base runs first with
        /// ProfileControllingOptions.None and receives nulldriver unchanged.
        /// </summary>
        public SMDProp(IAspect                        iAspect,
                   out Secured<Usability, Value_Usability> usabilityAspect,
                   out Tracking                           hasChanges,
                   out Tracking                           hasUpdated,
                   out Secured<bool, Value_bool>         EnableMD_Current,
                   out Secured<bool, Value_bool>         EnableMD_Default,
                   out Secured<int, Value_int>         DeskCount_Current,
                   out Secured<int, Value_int>         DeskCount_Default,
                   out Secured<bool, Value_bool>            Mousewheel_Current,
                   out Secured<bool, Value_bool>            Mousewheel_Default,
                   out Secured<bool, Value_bool>         PreserveSettings_Current,
                   out Secured<bool, Value_bool>         PreserveSettings_Default,
                   out Secured<bool, Value_bool>         ShowIcon_Current,
                   out Secured<bool, Value_bool>         ShowIcon_Default,
                   out Secured<Usability, Value_Usability>  usabilityEnableMD,
                   out Secured<Usability, Value_Usability>  usabilityDeskCount,
                   out Secured<Usability, Value_Usability>  usabilityMousewheel,
                   out Secured<Usability, Value_Usability>  usabilityPreserveSettings,
                   out Secured<Usability, Value_Usability>  usabilityShowIcon,
                   bool nulldriver)
            : base(AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, ProfileControllingOptions.None, nulldriver)
        {
            // hasChanges and hasUpdated are already assigned by the base call here, since C#
            // refuses to read an out parameter before assignment, and each of the five features
            // receives this same pair.
            EnableMDFeature = new EnableMD_Feature(hasChanges,
                                                   hasUpdated,
                                                   out usabilityEnableMD,
                                                   out EnableMD_Current,
                                                   out EnableMD_Default);

            DeskCountFeature = new DeskCount_Feature(hasChanges,
                                                     hasUpdated,
                                                     out usabilityDeskCount,
                                                     out DeskCount_Current,
                                                     out DeskCount_Default);

            MousewheelFeature = new Mousewheel_Feature(hasChanges,
                                                       hasUpdated,
                                                       out usabilityMousewheel,
                                                       out Mousewheel_Current,
                                                       out Mousewheel_Default);

            PreserveSettingsFeature = new PreserveSettings_Feature(hasChanges,
                                                                   hasUpdated,
                                                                   out usabilityPreserveSettings,
                                                                   out PreserveSettings_Current,
                                                                   out PreserveSettings_Default);

            ShowIconFeature = new ShowIcon_Feature(hasChanges,
                                                   hasUpdated,
                                                   out usabilityShowIcon,
                                                   out ShowIcon_Current,
                                                   out ShowIcon_Default);

            // The array fixes the order EnableMD, DeskCount, Mousewheel, PreserveSettings,
            // ShowIcon, and the copy constructor rebuilds it in that same order.
            Features = new Feature[] { 
                                       EnableMDFeature,
                                       DeskCountFeature,
                                       MousewheelFeature,
                                       PreserveSettingsFeature,
                                       ShowIconFeature
                                     };
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        public SMDProp(SMDProp old) : base(old)
        {
            // Each feature is rebuilt from the old aspect's matching feature through its copy
            // constructor instead of being shared by reference.
            EnableMDFeature = new EnableMD_Feature(old.EnableMDFeature);

            DeskCountFeature = new DeskCount_Feature(old.DeskCountFeature);

            MousewheelFeature = new Mousewheel_Feature(old.MousewheelFeature);

            PreserveSettingsFeature = new PreserveSettings_Feature(old.PreserveSettingsFeature);

            ShowIconFeature = new ShowIcon_Feature(old.ShowIconFeature);

            // A fresh array is built over the new features, so it refers to none of the old
            // aspect's feature objects.
            Features = new Feature[] { 
                                       EnableMDFeature,
                                       DeskCountFeature,
                                       MousewheelFeature,
                                       PreserveSettingsFeature,
                                       ShowIconFeature
                                     };
        }


        /// <summary>
        /// Runs once before the first instance is built, so AspectName is set by the time the main
        /// constructor passes it to its base.
        /// </summary>
        static SMDProp()
        {
            AspectName = "MDProp";
            APPIANMESSAGESTRING = "WM_BRALATIA_MULTIVIEW";
            // Starts at zero whenever the type is initialized, before any instance exists.
            WM_BRALATIA_MULTIVIEW = 0;
            MDClassName = "wcBralatiaViewPort";
        }
    }
}
