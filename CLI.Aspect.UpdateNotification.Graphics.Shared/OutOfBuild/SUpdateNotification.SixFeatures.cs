/*
 * Assembles the UpdateNotification aspect from six features: two boolean features
 * (AutoUpdateNotification, TriggerUpdateCheck) that take the change tracker and hand back current
 * and default values, and four string features (CurrentVersion, CatalystWebLink,
 * LastUpdateCheckDate, LastUpdateDate) that hand back only a current value. There are three ways
 * to build it: from an IAspect with a nulldriver flag, from an IAspect mirroring an existing
 * instance (cousin), or as a plain copy of another instance. The first two give the caller the
 * features' secured value and usability handles through out parameters. Every path fills the six
 * named properties first and then collects them into Features.
 */
using System;
using VELVIVEX.CLI.Foundation ;
namespace VELVIVEX.CLI.Aspect.UpdateNotification.Graphics.Shared
{
    [Serializable]
    public sealed partial class SUpdateNotification : SAspect
    {
        /// <summary>
        /// The base constructor runs first and produces usabilityAspect, hasChanges and hasUpdated.
        /// Those Tracking objects are then given to the features below, so all six share the same
        /// trackers.
        /// </summary>
        public SUpdateNotification(IAspect iAspect, out Secured<Usability,Value_Usability> usabilityAspect,
            out Tracking hasChanges, out Tracking hasUpdated,
            ProfileControllingOptions profileOptions, bool nulldriver,
            out Secured<bool, Value_bool> autoUpdateFeature_Current,
            out Secured<bool, Value_bool> autoUpdateFeature_Default,
            out Secured<bool,Value_bool> triggerUpdateCheck_Current,
            out Secured<bool,Value_bool> triggerUpdateCheck_Default,
            out Secured<string,Value_string> currentVersionFeature_Current,
            out Secured<string,Value_string> catalystWebLinkFeature_Current,
            out Secured<string,Value_string> lastUpdateCheckDateFeature_Current,
            out Secured<string,Value_string> lastUpdateDateFeature_Current,
            out Secured<Usability,Value_Usability> usabilityAutoUpdateNotification,
            out Secured<Usability,Value_Usability> usabilityTriggerUpdateCheck

            )
            : base(AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, nulldriver)
        {
            // Only the two boolean features receive hasChanges as well as hasUpdated, and only
            // they produce a default handle and their own usability handle.
            AutoUpdateNotification = new AutoUpdateNotification_Feature(hasChanges, hasUpdated, out usabilityAutoUpdateNotification, out autoUpdateFeature_Current, out autoUpdateFeature_Default);
            TriggerUpdateCheck = new TriggerUpdateCheck_Feature(hasChanges, hasUpdated, out usabilityTriggerUpdateCheck, out triggerUpdateCheck_Current, out triggerUpdateCheck_Default);

            // One local is the usability out target for all four string features in turn, so after
            // the last call it holds the value produced by LastUpdateDate_Feature.
            Secured<Usability, Value_Usability> usability = new Secured<Usability, Value_Usability>();
            usability.SetValue(new Usability(true));

            CurrentVersion = new CurrentVersion_Feature(hasUpdated, out usability, out currentVersionFeature_Current);
            CatalystWebLink = new CatalystWebLink_Feature(hasUpdated, out usability, out catalystWebLinkFeature_Current);
            LastUpdateCheckDate = new LastUpdateCheckDate_Feature(hasUpdated, out usability, out lastUpdateCheckDateFeature_Current);
            LastUpdateDate = new LastUpdateDate_Feature(hasUpdated, out usability, out lastUpdateDateFeature_Current);

            // All three constructors build this array from the same six features in the same
            // order. Keep them matched when a feature is added or removed.
            Features = new Feature[]{AutoUpdateNotification, TriggerUpdateCheck, CurrentVersion, CatalystWebLink, LastUpdateCheckDate, LastUpdateDate };
         
        }

        /// <summary>
        /// Passes cousin to the base instead of nulldriver and builds each feature from cousin's
        /// matching feature, so cousin must be non-null. The caller still receives the same set of
        /// out handles as with the first constructor.
        /// </summary>
        public SUpdateNotification(IAspect iAspect, out Secured<Usability,Value_Usability> usabilityAspect,
            out Tracking hasChanges, out Tracking hasUpdated,
            ProfileControllingOptions profileOptions,
            out Secured<bool, Value_bool> autoUpdateFeature_Current,
            out Secured<bool, Value_bool> autoUpdateFeature_Default,
            out Secured<bool,Value_bool> triggerUpdateCheck_Current,
            out Secured<bool,Value_bool> triggerUpdateCheck_Default,
            out Secured<string,Value_string> currentVersionFeature_Current,
            out Secured<string,Value_string> catalystWebLinkFeature_Current,
            out Secured<string,Value_string> lastUpdateCheckDateFeature_Current,
            out Secured<string,Value_string> lastUpdateDateFeature_Current,
            out Secured<Usability,Value_Usability> usabilityAutoUpdateNotification,
            out Secured<Usability,Value_Usability> usabilityTriggerUpdateCheck,
            SUpdateNotification cousin)
            : base(AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, cousin)
        {

            AutoUpdateNotification = new AutoUpdateNotification_Feature(cousin.AutoUpdateNotification, out usabilityAutoUpdateNotification, out autoUpdateFeature_Current, out autoUpdateFeature_Default);
            TriggerUpdateCheck = new TriggerUpdateCheck_Feature(cousin.TriggerUpdateCheck, out usabilityTriggerUpdateCheck, out triggerUpdateCheck_Current, out triggerUpdateCheck_Default);

            //This Feature is readonly, so Usability==true
            Secured<Usability, Value_Usability> usability = new Secured<Usability, Value_Usability>() ;
            usability.SetValue(new Usability(true));
 
            CurrentVersion = new CurrentVersion_Feature(cousin.CurrentVersion, out  usability, out  currentVersionFeature_Current);
            CatalystWebLink = new CatalystWebLink_Feature(cousin.CatalystWebLink, out  usability, out  catalystWebLinkFeature_Current);
            LastUpdateCheckDate = new LastUpdateCheckDate_Feature(cousin.LastUpdateCheckDate, out  usability, out  lastUpdateCheckDateFeature_Current);
            LastUpdateDate = new LastUpdateDate_Feature(cousin.LastUpdateDate, out  usability, out  lastUpdateDateFeature_Current);
           
            Features = new Feature[] { AutoUpdateNotification, TriggerUpdateCheck, CurrentVersion, CatalystWebLink, LastUpdateCheckDate, LastUpdateDate  };
        }

        /// <summary>
        /// Copies each feature through its own copy constructor and returns no handles. Callers
        /// that need the secured values must keep them from one of the other constructors.
        /// </summary>
        public SUpdateNotification(SUpdateNotification old)
            : base(old)
        {
            AutoUpdateNotification = new AutoUpdateNotification_Feature(old.AutoUpdateNotification);
            TriggerUpdateCheck = new TriggerUpdateCheck_Feature(old.TriggerUpdateCheck);
            CurrentVersion = new CurrentVersion_Feature(old.CurrentVersion);
            CatalystWebLink = new CatalystWebLink_Feature(old.CatalystWebLink);
            LastUpdateCheckDate = new LastUpdateCheckDate_Feature(old.LastUpdateCheckDate);
            LastUpdateDate = new LastUpdateDate_Feature(old.LastUpdateDate);


            Features = new Feature[] { AutoUpdateNotification, TriggerUpdateCheck, CurrentVersion, CatalystWebLink, LastUpdateCheckDate, LastUpdateDate  };
        }

        /// <summary>
        /// Runs before the first instance is created, so the first two constructors pass
        /// "UpdateNotification" to the base as AspectName.
        /// </summary>
        static SUpdateNotification()
        {
            AspectName = "UpdateNotification";
        }
    }
}
