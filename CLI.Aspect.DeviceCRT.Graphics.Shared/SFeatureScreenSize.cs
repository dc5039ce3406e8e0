/*
 * Turns a single SScreenSize_Control into a serializable feature: the control is kept in the
 * read-only Control field and also placed alone in _SProperties. Each internal constructor assigns
 * Control first and the array second; the first two also fill the caller's current and default
 * _ScreenSize_ and usability through out parameters.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Shared
{
    /// <summary>
    /// SFeatureScreenSize
    /// </summary>
    [Serializable]
    public sealed class SFeatureScreenSize : SFeature
    {
        /// <summary>
        /// The name of this Feature.
        /// </summary>
        public static readonly string FeatureName = "ScreenSize";

        /// <summary>
        /// SScreenSize_Control
        /// </summary>
        public readonly SScreenSize_Control Control;

        /// <summary>
        /// SFeatureScreenSize
        /// </summary>
        internal SFeatureScreenSize(
            out _ScreenSize_ current_,
            out _ScreenSize_ default_,
            out _Usability_ usability_,
            _boolean_ hasChanges_,
            _boolean_ hasUpdated_,
            string name_) :
            base(name_, out usability_, hasChanges_, hasUpdated_)
        {
            // current_ and default_ get their values only from this call, as out arguments of the
            // control's constructor.
            Control = new SScreenSize_Control(out current_, out default_, hasChanges_, hasUpdated_, name_);

            _SProperties = new SProperty[] { Control };
        }

        /// <summary>
        /// SFeatureScreenSize
        /// </summary>
        internal SFeatureScreenSize(
            out _ScreenSize_ current_,
            out _ScreenSize_ default_,
            out _Usability_ usability_,
            SFeatureScreenSize cousin_) :
            base(out usability_, cousin_)
        {
            // Mirrors the path above, but the control is built from cousin_.Control while still
            // filling current_ and default_.
            Control = new SScreenSize_Control(out current_, out default_, cousin_.Control);

            _SProperties = new SProperty[] { Control };
        }

        /// <summary>
        /// SFeatureScreenSize
        /// </summary>
        internal SFeatureScreenSize(SFeatureScreenSize old_)
            : base(old_)
        {
            Control = new SScreenSize_Control(old_.Control);

            _SProperties = new SProperty[] { Control };
        }
    }
}
