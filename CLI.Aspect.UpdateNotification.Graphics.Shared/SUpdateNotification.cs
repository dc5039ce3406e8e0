/*
 * Assembles the update-notification aspect from four features: two writable booleans for automatic
 * notification and for triggering a check, and two read-only strings for a web link and the last
 * check date. The public constructors take a long list of out parameters and hand each one down
 * through a feature into its control, so the caller gets back every value and usability handle
 * those objects create. The SAspect base runs first and assigns hasChanges and hasUpdated, which
 * every feature then shares. All three constructors finish by filling Features in the same fixed
 * order.
 */
namespace VELVIVEX.CLI.Aspect.UpdateNotification.Graphics.Shared
{
    using VELVIVEX.CLI.Foundation;
    using System;

    [Serializable()]
    public sealed partial class SUpdateNotification : SAspect
    {
        /// <summary>
        /// Set by the static constructor before any instance exists, and passed to the base as the
        /// aspect's name.
        /// </summary>
        public static readonly string AspectName;
        public readonly AutoUpdateNotification_Feature AutoUpdateNotification;
        public readonly TriggerUpdateCheck_Feature TriggerUpdateCheck;
        public readonly CatalystWebLink_Feature CatalystWebLink;
        public readonly LastUpdateCheckDate_Feature LastUpdateCheckDate;

        public SUpdateNotification(IAspect iAspect, out Secured<Usability, Value_Usability> usabilityAspect, out Tracking hasChanges, out Tracking hasUpdated,
                                   ProfileControllingOptions profileOptions, bool nulldriver,
                                   out Secured<bool, Value_bool> autoUpdateFeature_Current, out Secured<bool, Value_bool> autoUpdateFeature_Default,
                                   out Secured<bool, Value_bool> triggerUpdateCheck_Current, out Secured<bool, Value_bool> triggerUpdateCheck_Default,
                                   out Secured<string, Value_string> catalystWebLinkFeature_Current, out Secured<string, Value_string> lastUpdateCheckDateFeature_Current,
                                   out Secured<Usability, Value_Usability> usabilityAutoUpdateNotification, out Secured<Usability, Value_Usability> usabilityTriggerUpdateCheck)
            : base(AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, nulldriver)
        {
            // hasChanges and hasUpdated are usable here only because the base constructor, which
            // runs first, has assigned them.
            this.AutoUpdateNotification = new AutoUpdateNotification_Feature(hasChanges, hasUpdated, out usabilityAutoUpdateNotification, out autoUpdateFeature_Current, out autoUpdateFeature_Default);
            this.TriggerUpdateCheck = new TriggerUpdateCheck_Feature(hasChanges, hasUpdated, out usabilityTriggerUpdateCheck, out triggerUpdateCheck_Current, out triggerUpdateCheck_Default);

            Secured<Usability, Value_Usability> alwaysReadOnlyFeature = new Secured<Usability, Value_Usability>();
            alwaysReadOnlyFeature.SetValue(new Usability(true));

            // The read-only features receive hasUpdated but not hasChanges, unlike the two
            // writable features above.
            this.CatalystWebLink = new CatalystWebLink_Feature(hasUpdated, out alwaysReadOnlyFeature, out catalystWebLinkFeature_Current);
            this.LastUpdateCheckDate = new LastUpdateCheckDate_Feature(hasUpdated, out alwaysReadOnlyFeature, out lastUpdateCheckDateFeature_Current);

            // The order is fixed: AutoUpdateNotification, TriggerUpdateCheck, CatalystWebLink,
            // LastUpdateCheckDate; the other two constructors use the same order.
            this.Features = new Feature[] { this.AutoUpdateNotification, this.TriggerUpdateCheck, this.CatalystWebLink, this.LastUpdateCheckDate };
        }

        /// <summary>
        /// Builds each feature from the matching feature of cousin and passes cousin to the base in
        /// place of nulldriver; every out parameter is still assigned.
        /// </summary>
        public SUpdateNotification(IAspect iAspect, out Secured<Usability, Value_Usability> usabilityAspect, out Tracking hasChanges, out Tracking hasUpdated,
                                    ProfileControllingOptions profileOptions,
                                    out Secured<bool, Value_bool> autoUpdateFeature_Current, out Secured<bool, Value_bool> autoUpdateFeature_Default,
                                    out Secured<bool, Value_bool> triggerUpdateCheck_Current, out Secured<bool, Value_bool> triggerUpdateCheck_Default,
                                    out Secured<string, Value_string> catalystWebLinkFeature_Current, out Secured<string, Value_string> lastUpdateCheckDateFeature_Current,
                                    out Secured<Usability, Value_Usability> usabilityAutoUpdateNotification, out Secured<Usability, Value_Usability> usabilityTriggerUpdateCheck,
                                    SUpdateNotification cousin)
            : base(AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, cousin)
        {
            // cousin's fields are dereferenced here, so a null cousin would throw.
            this.AutoUpdateNotification = new AutoUpdateNotification_Feature(cousin.AutoUpdateNotification, out usabilityAutoUpdateNotification, out autoUpdateFeature_Current, out autoUpdateFeature_Default);
            this.TriggerUpdateCheck = new TriggerUpdateCheck_Feature(cousin.TriggerUpdateCheck, out usabilityTriggerUpdateCheck, out triggerUpdateCheck_Current, out triggerUpdateCheck_Default);

            Secured<Usability, Value_Usability> alwaysReadOnlyFeature = new Secured<Usability, Value_Usability>();
            alwaysReadOnlyFeature.SetValue(new Usability(true));

            this.CatalystWebLink = new CatalystWebLink_Feature(cousin.CatalystWebLink, out alwaysReadOnlyFeature, out catalystWebLinkFeature_Current);
            this.LastUpdateCheckDate = new LastUpdateCheckDate_Feature(cousin.LastUpdateCheckDate, out alwaysReadOnlyFeature, out lastUpdateCheckDateFeature_Current);

            this.Features = new Feature[] { this.AutoUpdateNotification, this.TriggerUpdateCheck, this.CatalystWebLink, this.LastUpdateCheckDate };
        }

        /// <summary>
        /// Takes only an existing aspect and returns no handles; each feature is rebuilt from the
        /// old aspect's matching feature.
        /// </summary>
        public SUpdateNotification(SUpdateNotification old)
            : base(old)
        {
            this.AutoUpdateNotification = new AutoUpdateNotification_Feature(old.AutoUpdateNotification);
            this.TriggerUpdateCheck = new TriggerUpdateCheck_Feature(old.TriggerUpdateCheck);
            this.CatalystWebLink = new CatalystWebLink_Feature(old.CatalystWebLink);
            this.LastUpdateCheckDate = new LastUpdateCheckDate_Feature(old.LastUpdateCheckDate);

            this.Features = new Feature[] { this.AutoUpdateNotification, this.TriggerUpdateCheck, this.CatalystWebLink, this.LastUpdateCheckDate };
        }

        /// <summary>
        /// Runs before the first instance is created, so AspectName is set by the time any base
        /// call reads it.
        /// </summary>
        static SUpdateNotification()
        {
            AspectName = "UpdateNotification";
        }
    }
} 
