/*
 * Exposes one boolean writeable pulldown setting as a Feature. Each of the three constructors
 * builds the pullDown property from its own source: trackers, a cousin feature, or an older
 * instance. Each then sets Writeables to an array holding only that property. The first two
 * constructors also return secured current, default and usability handles through out parameters.
 */
using System;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared {
    [Serializable()]
    public sealed class SPulldownFeature : Feature {

        /// <summary>
        /// Used as both the base feature name and the property's name in the tracker-based
        /// constructor.
        /// </summary>
        const string FeatureName = "3to2Pulldown";

        public readonly BooleanWriteableProperty pullDown;

        public SPulldownFeature(out Secured<bool, Value_bool> pullDownCurrent, out Secured<bool, Value_bool> pullDownDefault, out Secured<Usability, Value_Usability> usability, Tracking hasChanges, Tracking hasUpdated)
            : base(FeatureName, hasChanges, hasUpdated, out usability) {
            pullDown = new BooleanWriteableProperty(hasChanges, hasUpdated, out pullDownCurrent, out pullDownDefault, FeatureName);
            // Assigned only after pullDown exists, so the array never holds a null entry.
            this.Writeables = new IWriteable[] { pullDown };
        }

        public SPulldownFeature(out Secured<bool, Value_bool> pullDownCurrent, out Secured<bool, Value_bool> pullDownDefault, out Secured<Usability, Value_Usability> usability, SPulldownFeature cousin)
            : base(cousin, out usability) {
            // Built from the cousin's property rather than from trackers; the out handles come
            // from this new property.
            pullDown = new BooleanWriteableProperty(cousin.pullDown, out pullDownCurrent, out pullDownDefault);
            this.Writeables = new IWriteable[] { pullDown };
        }

        public SPulldownFeature(SPulldownFeature old)
            : base(old) {
            pullDown = new BooleanWriteableProperty(old.pullDown);
            this.Writeables = new IWriteable[] { pullDown };
        }

    } // Class        
} // Namespace
