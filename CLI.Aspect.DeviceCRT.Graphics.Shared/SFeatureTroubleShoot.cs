/*
 * Places one STroubleShoot_Control inside a serializable feature and registers it as the only
 * entry of _SProperties. All three constructors are public, so callers outside the assembly can
 * create one from a name and change flags, from a cousin feature, or by copying an existing
 * instance.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Shared
{
    /// <summary>
    /// SFeatureTroubleShoot
    /// </summary>
    [Serializable]
    public sealed class SFeatureTroubleShoot : SFeature
    {
        /// <summary>
        /// The name of this Feature.
        /// </summary>
        public static readonly string FeatureName = "TroubleShoot";

        /// <summary>
        /// STroubleShoot_Control
        /// </summary>
        public readonly STroubleShoot_Control Control;

        /// <summary>
        /// SFeatureTroubleShoot
        /// </summary>
        public SFeatureTroubleShoot(
            out _TroubleShoot_ current_,
            out _TroubleShoot_ default_,
            out _Usability_ usability_,
            _boolean_ hasChanges_,
            _boolean_ hasUpdated_,
            string name_) :
            base(name_, out usability_, hasChanges_, hasUpdated_)
        {
            // Both flags and name_ go to the control as well as the base, and the control sets
            // current_ and default_ through its out parameters.
            Control = new STroubleShoot_Control(out current_, out default_, hasChanges_, hasUpdated_, name_);

            _SProperties = new SProperty[] { Control };
        }

        /// <summary>
        /// SFeatureTroubleShoot
        /// </summary>
        public SFeatureTroubleShoot(
            out _TroubleShoot_ current_,
            out _TroubleShoot_ default_,
            out _Usability_ usability_,
            SFeatureTroubleShoot cousin_) :
            base(out usability_, cousin_)
        {
            // Reads cousin_.Control, so cousin_ must be non-null.
            Control = new STroubleShoot_Control(out current_, out default_, cousin_.Control);

            _SProperties = new SProperty[] { Control };
        }

        /// <summary>
        /// SFeatureTroubleShoot
        /// </summary>
        public SFeatureTroubleShoot(SFeatureTroubleShoot old_)
            : base(old_)
        {
            Control = new STroubleShoot_Control(old_.Control);

            // Set after Control so that the array holds the new control rather than null.
            _SProperties = new SProperty[] { Control };
        }
    }
}
