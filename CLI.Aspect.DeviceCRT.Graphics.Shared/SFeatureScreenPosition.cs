/*
 * Holds one SScreenPosition_Control inside a serializable feature and lists it as the sole member
 * of the inherited _SProperties array, so _SProperties and Control refer to the same object.
 * Instances come from a name and change flags, from a cousin feature, or from an existing
 * instance, and every constructor is internal.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Shared
{
    /// <summary>
    /// SFeatureScreenPosition
    /// </summary>
    [Serializable]
    public sealed class SFeatureScreenPosition : SFeature
    {
        /// <summary>
        /// The name of this Feature.
        /// </summary>
        public static readonly string FeatureName = "ScreenPosition";

        /// <summary>
        /// SScreenPosition_Control
        /// </summary>
        public readonly SScreenPosition_Control Control;

        /// <summary>
        /// SFeatureScreenPosition
        /// </summary>
        internal SFeatureScreenPosition(
            out _ScreenPosition_ current_,
            out _ScreenPosition_ default_,
            out _Usability_ usability_,
            _boolean_ hasChanges_,
            _boolean_ hasUpdated_,
            string name_) :
            base(name_, out usability_, hasChanges_, hasUpdated_)
        {
            Control = new SScreenPosition_Control(out current_, out default_, hasChanges_, hasUpdated_, name_);

            _SProperties = new SProperty[] { Control };
        }

        /// <summary>
        /// SFeatureScreenPosition
        /// </summary>
        internal SFeatureScreenPosition(
            out _ScreenPosition_ current_,
            out _ScreenPosition_ default_,
            out _Usability_ usability_,
            SFeatureScreenPosition cousin_) :
            base(out usability_, cousin_)
        {
            // The base takes its usability from cousin_ and the control is built from
            // cousin_.Control, so a null cousin_ fails no later than this read.
            Control = new SScreenPosition_Control(out current_, out default_, cousin_.Control);

            _SProperties = new SProperty[] { Control };
        }

        /// <summary>
        /// SFeatureScreenPosition
        /// </summary>
        internal SFeatureScreenPosition(SFeatureScreenPosition old_)
            : base(old_)
        {
            // A new control object is built from old_.Control rather than reusing it.
            Control = new SScreenPosition_Control(old_.Control);

            // Assigned last so the array holds the control just created, not null.
            _SProperties = new SProperty[] { Control };
        }
    }
}
