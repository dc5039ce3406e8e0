/*
 * Wraps the troubleshoot value as a feature holding one STroubleShoot_Control, which each
 * constructor also makes the only entry of _SProperties. The constructors are internal, so only
 * this assembly creates the feature; they build fresh holders, share a cousin's, or copy old_'s
 * values.
 */
using System;
using VELVIVEX.CLI.Foundation;
using System.Security.Permissions;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared
{
    [Serializable()]
    public sealed class SFeatureTroubleShoot : SFeature
    {
        public STroubleShoot_Control Control;

        internal SFeatureTroubleShoot(out _TroubleShoot_ current_, out _TroubleShoot_ default_, out _Usability_ usability_, _boolean_ hasChanges_, _boolean_ hasUpdated_, String name_) : base(name_, out usability_, hasChanges_, hasUpdated_)
        {
            Control = new STroubleShoot_Control(out current_, out default_, hasChanges_, hasUpdated_, name_);
            this._SProperties = new SProperty[] { Control };
        }

        /// <summary>
        /// The returned current_ and default_ are the cousin's own holders, so both features see
        /// the same values.
        /// </summary>
        internal SFeatureTroubleShoot(out _TroubleShoot_ current_, out _TroubleShoot_ default_, out _Usability_ usability_, SFeatureTroubleShoot cousin_) : base(out usability_, (SFeature)cousin_)
        {
            Control = new STroubleShoot_Control(out current_, out default_, cousin_.Control);
            this._SProperties = new SProperty[] { Control };
        }

        internal SFeatureTroubleShoot(SFeatureTroubleShoot old_) :
            base((SFeature)old_)
        {
            Control = new STroubleShoot_Control(old_.Control);
            this._SProperties = new SProperty[] { Control };
        }


        #region SProperty

        #endregion
        public static readonly string FeatureName = "Trouble Shoot";
    }
}
