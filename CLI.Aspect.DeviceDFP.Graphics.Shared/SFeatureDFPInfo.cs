/*
 * Wraps the DFP information value as a feature with a single SDFPInfo_Control, listed as the only
 * entry of _SProperties. Each constructor sets the control once, using fresh holders returned
 * through current_ and default_, holders shared with a cousin, or new holders built from old_.
 */
using System;
using VELVIVEX.CLI.Foundation;
using System.Security.Permissions;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared
{
    [Serializable()]
    public sealed class SFeatureDFPInfo : SFeature
    {
        /// <summary>
        /// Readonly, unlike the Control fields of the other features, so it cannot be replaced
        /// after construction.
        /// </summary>
        public readonly SDFPInfo_Control Control;

        public SFeatureDFPInfo(out _DFPInfo_ current_, out _DFPInfo_ default_, out _Usability_ usability_, _boolean_ hasChanges_, _boolean_ hasUpdated_, String name_) : base(name_, out usability_, hasChanges_, hasUpdated_)
        {
            Control = new SDFPInfo_Control(out current_, out default_, hasChanges_, hasUpdated_, name_);
            this._SProperties = new SProperty[] { Control };
        }

        public SFeatureDFPInfo(out _DFPInfo_ current_, out _DFPInfo_ default_, out _Usability_ usability_, SFeatureDFPInfo cousin_) : base(out usability_, (SFeature)cousin_)
        {
            Control = new SDFPInfo_Control(out current_, out default_, cousin_.Control);
            this._SProperties = new SProperty[] { Control };
        }

        public SFeatureDFPInfo(SFeatureDFPInfo old_) :
            base((SFeature)old_)
        {
            Control = new SDFPInfo_Control(old_.Control);
            this._SProperties = new SProperty[] { Control };
        }


        #region SProperty

        #endregion
        public static readonly string FeatureName = "DFP Info";
    }
}
