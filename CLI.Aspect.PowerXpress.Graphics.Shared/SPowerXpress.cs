/*
 * Base for the PowerXpress aspect, carrying one PX scheme feature and a flag that tells whether a
 * dynamic scheme is supported. The three constructors follow the new, cousin and copy pattern.
 * Each builds PXSchemeFeature the matching way and copies the flag into a slot of its own. Each
 * then lists that feature as the only entry in Features.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Shared
{
    [Serializable]
    public abstract class SPowerXpress : SAspect
    {
        public static readonly string AspectName = "PowerXpress";

        public const String HK_SwitchToFixedScheme = @"Switch to Fixed Scheme";
        public const String HK_SwitchToDynamicScheme = @"Switch to Dynamic Scheme";

        /// <summary>
        /// Private slot owned by this aspect; every constructor creates it and then copies a flag
        /// value into it.
        /// </summary>
        private Secured<bool, Value_bool> SupportsDynamicScheme_;
        /// <summary>
        /// Reads the private slot, so it returns the value copied in at construction.
        /// </summary>
        public bool SupportsDynamicScheme { get { return SupportsDynamicScheme_.Value.Value; } }

        public readonly PXScheme_Feature PXSchemeFeature;

        public SPowerXpress(IAspect iAspect, Secured<bool, Value_bool> supportsDynamicScheme_, out Secured<Usability, Value_Usability> usabilityAspect, out Tracking hasChanges, out Tracking hasUpdated, ProfileControllingOptions profileOptions, bool nulldriver,
            out Secured<PXScheme, Value_PXScheme> pxSchemeCurrent, out Secured<PXScheme, Value_PXScheme> pxSchemeDefault, out Secured<Usability, Value_Usability> usabilityPXScheme)
            : base(AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, nulldriver)
        {
            // The feature gets the same hasChanges and hasUpdated trackers the base constructor
            // just produced.
            this.PXSchemeFeature = new PXScheme_Feature(hasChanges, hasUpdated, out usabilityPXScheme,
                out pxSchemeCurrent, out pxSchemeDefault);
            // Copies the bool into a slot of its own, so later changes to supportsDynamicScheme_ do
            // not reach this aspect.
            this.SupportsDynamicScheme_ = new Secured<bool, Value_bool>();
            this.SupportsDynamicScheme_.SetValue(supportsDynamicScheme_.Value.Value);
            this.Features = new Feature[] { PXSchemeFeature };
        }

        public SPowerXpress(IAspect iAspect, Secured<bool, Value_bool> supportsDynamicScheme_, out Secured<Usability, Value_Usability> usabilityAspect, out Tracking hasChanges, out Tracking hasUpdated, ProfileControllingOptions profileOptions,
            out Secured<PXScheme, Value_PXScheme> pxSchemeCurrent, out Secured<PXScheme, Value_PXScheme> pxSchemeDefault, out Secured<Usability, Value_Usability> usabilityPXScheme, SPowerXpress cousin)
            : base(AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, cousin)
        {
            // The feature is built from cousin's feature, and its slots come back through the out
            // parameters.
            this.PXSchemeFeature = new PXScheme_Feature(cousin.PXSchemeFeature, out usabilityPXScheme, out pxSchemeCurrent, out pxSchemeDefault);
            this.SupportsDynamicScheme_ = new Secured<bool, Value_bool>();
            // Here the flag comes from cousin's own slot.
            this.SupportsDynamicScheme_.SetValue(cousin.SupportsDynamicScheme_.Value.Value);
            this.Features = new Feature[] { PXSchemeFeature };
        }

        public SPowerXpress(SPowerXpress old)
            : base(old)
        {
            // The slot must exist before SetValue is called on it; its value is copied from old.
            this.SupportsDynamicScheme_ = new Secured<bool, Value_bool>();
            this.PXSchemeFeature = new PXScheme_Feature(old.PXSchemeFeature);
            this.SupportsDynamicScheme_.SetValue(old.SupportsDynamicScheme_.Value.Value);
            this.Features = new Feature[] { PXSchemeFeature };
        }
    }
}
