/*
 * Packages a single SMonitorInfo_Control as a serializable feature, reachable through Control and
 * through the one-element _SProperties array set in each constructor. All three constructors are
 * internal, and two of them report the control's current and default _MonitorInfo_ values plus the
 * base's usability through out parameters.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Shared
{
    /// <summary>
    /// SFeatureMonitorInfo
    /// </summary>
    [Serializable]
    public sealed class SFeatureMonitorInfo : SFeature
    {
        /// <summary>
        /// The name of this Feature.
        /// </summary>
        public static readonly string FeatureName = "MonitorInfo";

        /// <summary>
        /// SMonitorInfo_Control
        /// </summary>
        public readonly SMonitorInfo_Control Control;

        /// <summary>
        /// SFeatureMonitorInfo
        /// </summary>
        internal SFeatureMonitorInfo(
            out _MonitorInfo_ current_,
            out _MonitorInfo_ default_,
            out _Usability_ usability_,
            _boolean_ hasChanges_,
            _boolean_ hasUpdated_,
            string name_) :
            base(name_, out usability_, hasChanges_, hasUpdated_)
        {
            // The same hasChanges_ and hasUpdated_ arguments given to the base are passed to the
            // control, along with name_.
            Control = new SMonitorInfo_Control(out current_, out default_, hasChanges_, hasUpdated_, name_);

            // Order matters: the array takes the Control reference as it stands, so it must come
            // after the line above.
            _SProperties = new SProperty[] { Control };
        }

        /// <summary>
        /// SFeatureMonitorInfo
        /// </summary>
        internal SFeatureMonitorInfo(
            out _MonitorInfo_ current_,
            out _MonitorInfo_ default_,
            out _Usability_ usability_,
            SFeatureMonitorInfo cousin_) :
            base(out usability_, cousin_)
        {
            Control = new SMonitorInfo_Control(out current_, out default_, cousin_.Control);

            _SProperties = new SProperty[] { Control };
        }

        /// <summary>
        /// SFeatureMonitorInfo
        /// </summary>
        internal SFeatureMonitorInfo(SFeatureMonitorInfo old_)
            : base(old_)
        {
            // The copy gets a separate control object constructed from old_.Control rather than
            // reusing old_'s control.
            Control = new SMonitorInfo_Control(old_.Control);

            _SProperties = new SProperty[] { Control };
        }
    }
}
