/*
 * Wraps one SMonitorAttr_Control in a serializable feature, exposing it both as Control and as the
 * only entry of the inherited _SProperties array. Three constructors build it from a name and
 * change flags, from a cousin feature, or as a copy of an existing instance.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Shared
{
    /// <summary>
    /// SFeatureMonitorAttr
    /// </summary>
    [Serializable]
    public sealed class SFeatureMonitorAttr : SFeature
    {
        /// <summary>
        /// The name of this Feature.
        /// </summary>
        public static readonly string FeatureName = "MonitorAttr";

        /// <summary>
        /// SMonitorAttr_Control
        /// </summary>
        public readonly SMonitorAttr_Control Control;

        /// <summary>
        /// SFeatureMonitorAttr
        /// </summary>
        internal SFeatureMonitorAttr(
            out _MonitorAttr_ current_,
            out _MonitorAttr_ default_,
            out _Usability_ usability_,
            _boolean_ hasChanges_,
            _boolean_ hasUpdated_,
            string name_) :
            base(name_, out usability_, hasChanges_, hasUpdated_)
        {
            // The control receives current_ and default_ as out arguments and so assigns them,
            // meeting the language rule that out parameters are set before the constructor
            // returns; usability_ was already set by the base call.
            Control = new SMonitorAttr_Control(out current_, out default_, hasChanges_, hasUpdated_, name_);

            // Built after Control is assigned, because the array stores Control's value at this
            // point and would otherwise hold null.
            _SProperties = new SProperty[] { Control };
        }

        /// <summary>
        /// SFeatureMonitorAttr
        /// </summary>
        internal SFeatureMonitorAttr(
            out _MonitorAttr_ current_,
            out _MonitorAttr_ default_,
            out _Usability_ usability_,
            SFeatureMonitorAttr cousin_) :
            base(out usability_, cousin_)
        {
            // cousin_ must not be null, since its Control is read here.
            Control = new SMonitorAttr_Control(out current_, out default_, cousin_.Control);

            _SProperties = new SProperty[] { Control };
        }

        /// <summary>
        /// SFeatureMonitorAttr
        /// </summary>
        public SFeatureMonitorAttr(SFeatureMonitorAttr old_)
            : base(old_)
        {
            Control = new SMonitorAttr_Control(old_.Control);

            _SProperties = new SProperty[] { Control };
        }
    }
}
