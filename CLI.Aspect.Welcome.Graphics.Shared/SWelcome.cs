/*
 * Builds the Welcome aspect, which holds one WelcomeFeature and registers it as the only entry in
 * Features. Each constructor first lets the SAspect base run, which assigns the aspect's usability
 * handle and the change and update trackers. Only then is the feature built, so the trackers the
 * base produced exist when the first constructor passes them on. The out parameters give the
 * caller the secured usability, current and default slots of the feature and its properties. The
 * third constructor copies from an old aspect and gives back no slots.
 */
using System;
namespace VELVIVEX.CLI.Aspect.Welcome.Graphics.Shared
{
    using Foundation;
    [Serializable]
    public sealed class SWelcome : Foundation.SAspect
    {
        /// <summary>
        ///     static member that holds the name of this aspect
        /// </summary>
        public static readonly string AspectName = "Welcome";
        public readonly WelcomeFeature WelcomePage;
        /// <summary>
        /// The nulldriver flag goes only to the base; the feature itself never receives it.
        /// </summary>
        public SWelcome(IAspect iAspect,
            out Secured<Usability, Value_Usability> usabilityAspect,
            out Tracking hasChanges, out Tracking hasUpdated,
            ProfileControllingOptions profileOptions,
            bool nulldriver,
            out Secured<Usability, Value_Usability> usabilityWelcome,
            out Secured<bool, Value_bool> currentAllowWebContent, out Secured<bool, Value_bool> defaultAllowWebContent,
            out Secured<bool, Value_bool> currentAlwaysShowWelcomePage, out Secured<bool, Value_bool> defaultAlwaysShowWelcomePage,
            out Secured<ProductType, Value_ProductType> currentSystemProductType)
            : base(SWelcome.AspectName,
                iAspect,
                out usabilityAspect,
                out hasChanges, out hasUpdated,
                profileOptions,
                nulldriver)
        {
            // hasChanges and hasUpdated are out parameters that the base constructor has already
            // assigned, which is why they can be read here; the feature receives those same
            // trackers.
            this.WelcomePage = new WelcomeFeature(hasChanges, hasUpdated,
                out usabilityWelcome,
                out currentAllowWebContent, out defaultAllowWebContent,
                out currentAlwaysShowWelcomePage, out defaultAlwaysShowWelcomePage,
                out currentSystemProductType);
            // Features must be set after WelcomePage exists, or the array would hold a null entry.
            this.Features = new Feature[] { this.WelcomePage }; // load in the Features of this Aspect
        }
        ///<summary>Copy Constructor Clone paterned</summary>
        public SWelcome(IAspect iAspect,
            out Secured<Usability, Value_Usability> usabilityAspect,
            out Tracking hasChanges, out Tracking hasUpdated,
            ProfileControllingOptions profileOptions,
            out Secured<Usability, Value_Usability> usabilityWelcome,
            out Secured<bool, Value_bool> currentAllowWebContent, out Secured<bool, Value_bool> defaultAllowWebContent,
            out Secured<bool, Value_bool> currentAlwaysShowWelcomePage, out Secured<bool, Value_bool> defaultAlwaysShowWelcomePage, 
            out Secured<ProductType, Value_ProductType> currentSystemProductType,
            SWelcome cousin)
            : base(SWelcome.AspectName, 
                iAspect, 
                out usabilityAspect,
                out hasChanges, out hasUpdated,
                profileOptions,
                cousin)
        {
            // The feature is copied from the cousin's WelcomePage, while this call's own out
            // handles for usability and every property are still filled.
            this.WelcomePage = new WelcomeFeature(cousin.WelcomePage,
                out usabilityWelcome,
                out currentAllowWebContent, out defaultAllowWebContent,
                out currentAlwaysShowWelcomePage, out defaultAlwaysShowWelcomePage,
                out currentSystemProductType);
            // The array points at this instance's new feature, not the cousin's one.
            this.Features = new Feature[] { this.WelcomePage }; // load in the Features of this Aspect
        }
        ///<summary>Copy Constructor Assimilation paterned</summary>
        public SWelcome(SWelcome old)
            : base(old)
        {
            // This path has no out parameters, so the copied feature exposes no secured slots to
            // the caller.
            this.WelcomePage = new WelcomeFeature(old.WelcomePage); // load in the Features of this Aspect
            this.Features = new Feature[] { this.WelcomePage }; // load in the Features of this Aspect
        }
    }
}
