/*
 * Wraps one SSync_Control as a serializable feature whose only listed property is that control.
 * The first two constructors are internal and return current and default _Sync_ values and
 * usability through out parameters, while the copy constructor is public.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Shared
{
    /// <summary>
    /// SFeatureSync
    /// </summary>
    [Serializable]
    public sealed class SFeatureSync : SFeature
    {
        /// <summary>
        /// The name of this Feature.
        /// </summary>
        public static readonly string FeatureName = "Sync";

        /// <summary>
        /// SSync_Control
        /// </summary>
        public readonly SSync_Control Control;

        /// <summary>
        /// SFeatureSync
        /// </summary>
        internal SFeatureSync(
            out _Sync_ current_,
            out _Sync_ default_,
            out _Usability_ usability_,
            _boolean_ hasChanges_,
            _boolean_ hasUpdated_,
            string name_) :
            base(name_, out usability_, hasChanges_, hasUpdated_)
        {
            // Control is readonly, so it can be set only in a constructor, which is why each
            // constructor builds it.
            Control = new SSync_Control(out current_, out default_, hasChanges_, hasUpdated_, name_);
            
            // The single-element array is created after Control so it captures the new control
            // instead of null.
            _SProperties = new SProperty[] { Control };
        }

        /// <summary>
        /// SFeatureSync
        /// </summary>
        internal SFeatureSync(
            out _Sync_ current_,
            out _Sync_ default_,
            out _Usability_ usability_,
            SFeatureSync cousin_) :
            base(out usability_, cousin_)
        {
            Control = new SSync_Control(out current_, out default_, cousin_.Control);

            _SProperties = new SProperty[] { Control };
        }

        /// <summary>
        /// SFeatureSync
        /// </summary>
        public SFeatureSync(SFeatureSync old_)
            : base(old_)
        {
            // The public copy needs a non-null old_, whose Control is read here.
            Control = new SSync_Control(old_.Control);

            _SProperties = new SProperty[] { Control };
        }
    }
}
