/*
 * Wraps one image-scale setting as a feature holding a single SDFPImageScale_Control, which each
 * constructor also lists as the only entry of _SProperties. The first constructor makes fresh
 * value holders and returns them through current_ and default_. The second shares the cousin's
 * holders, and the third builds new holders from old_'s values.
 */
using System;
using VELVIVEX.CLI.Foundation;
using System.Security.Permissions;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared
{
    [Serializable()]
    public sealed class SFeatureDFPImageScale : SFeature
    {
        public SDFPImageScale_Control Control;

        public SFeatureDFPImageScale(out _DFPImageScale_ current_, out _DFPImageScale_ default_, out _Usability_ usability_, _boolean_ hasChanges_, _boolean_ hasUpdated_, String name_) : base(name_, out usability_, hasChanges_, hasUpdated_)
        {
            Control = new SDFPImageScale_Control(out current_, out default_, hasChanges_, hasUpdated_, name_);
            this._SProperties = new SProperty[] { Control };
        }

        public SFeatureDFPImageScale(out _DFPImageScale_ current_, out _DFPImageScale_ default_, out _Usability_ usability_, SFeatureDFPImageScale cousin_) : base(out usability_, (SFeature)cousin_)
        {
            Control = new SDFPImageScale_Control(out current_, out default_, cousin_.Control);
            this._SProperties = new SProperty[] { Control };
        }

        public SFeatureDFPImageScale(SFeatureDFPImageScale old_) :
            base((SFeature)old_)
        {
            Control = new SDFPImageScale_Control(old_.Control);
            this._SProperties = new SProperty[] { Control };
        }


        #region SProperty

        #endregion
        /// <summary>
        /// Static name for this feature; no constructor here reads it, and the first constructor
        /// takes its name from name_.
        /// </summary>
        public static readonly string FeatureName = "DFPImage Scale";
    }
}
