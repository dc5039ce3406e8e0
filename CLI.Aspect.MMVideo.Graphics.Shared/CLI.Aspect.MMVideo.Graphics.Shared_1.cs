/*
 * Defines a serializable BlueStretch feature holding one writable boolean named after the feature,
 * registered as its only writable in each of the three constructors.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared {
    /// <summary>This is related to BlueStretch feature</summary>
    [Serializable]
    public sealed class SBlueStretchFeature: Feature {
        //we don't want localization of string below for our apps
        private const string FeatureName = "BlueStretch";

        //IWriteable values
        public readonly BooleanWriteableProperty blueStretch;

        /// <summary>
        /// Creates the property from the trackers and hands its current and default secured
        /// booleans out to the caller; usability comes from the base constructor.
        /// </summary>
        public SBlueStretchFeature(out Secured<bool, Value_bool> blueStretchCurrent,
                                   out Secured<bool, Value_bool> blueStretcDefault, 
                                   out Secured<Usability, Value_Usability> usability,
                                   Tracking hasChanges, Tracking hasUpdated) :
            base(FeatureName, hasChanges, hasUpdated, out usability) {
                blueStretch = new BooleanWriteableProperty(hasChanges, hasUpdated, out blueStretchCurrent, out blueStretcDefault,FeatureName);
                this.Writeables = new IWriteable[] { blueStretch };
        }

        /// <summary>
        /// Builds the property from cousin while returning the new property's own current and
        /// default secured values.
        /// </summary>
        public SBlueStretchFeature(out Secured<bool, Value_bool> blueStretchCurrent,
                                   out Secured<bool, Value_bool> blueStretcDefault, 
                                   out Secured<Usability, Value_Usability> usability, SBlueStretchFeature cousin) :
            base(cousin, out usability) {
                blueStretch = new BooleanWriteableProperty(cousin.blueStretch, out blueStretchCurrent, out blueStretcDefault);
                this.Writeables = new IWriteable[] { blueStretch };
        }

        /// <summary>
        /// Plain copy of an existing feature; no secured values are handed out.
        /// </summary>
        public SBlueStretchFeature(SBlueStretchFeature old) : base(old) {
            blueStretch = new BooleanWriteableProperty(old.blueStretch);
            this.Writeables = new IWriteable[] { blueStretch };
        }
    }
}
