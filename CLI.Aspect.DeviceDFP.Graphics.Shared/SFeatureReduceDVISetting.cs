/*
 * Defines a Boolean DVI setting as a feature with one control property.
 * SFeatureReduceDVISetting_Control forwards its constructors to SPropertySetting_bool unchanged.
 * Each feature constructor builds one control and makes it the sole entry of _SProperties.
 */
using System;
using VELVIVEX.CLI.Foundation;
using System.Security.Permissions;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared
{
    /// <summary>
    /// Adds nothing to SPropertySetting_bool; its public constructors let code outside the assembly
    /// create it.
    /// </summary>
    [Serializable()]
    public sealed class SFeatureReduceDVISetting_Control : SPropertySetting_bool
    {
        public SFeatureReduceDVISetting_Control(out _bool_ current_, out _bool_ default_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_) : base(out current_, out default_, hasChanges_, hasUpdated_, name_) { }

        public SFeatureReduceDVISetting_Control(out _bool_ current_, out _bool_ default_, SFeatureReduceDVISetting_Control cousin_) : base(out current_, out default_, (SPropertySetting_bool)cousin_) { }

        public SFeatureReduceDVISetting_Control(SFeatureReduceDVISetting_Control old_) :
            base((SPropertySetting_bool)old_) { }
    }
    [Serializable()]
    public sealed class SFeatureReduceDVISetting : SFeature
    {
        public SFeatureReduceDVISetting_Control Control;

        /// <summary>
        /// current_ and default_ are whatever the control's base constructor hands back.
        /// </summary>
        public SFeatureReduceDVISetting(out _bool_ current_, out _bool_ default_, out _Usability_ usability_, _boolean_ hasChanges_, _boolean_ hasUpdated_, String name_) : base(name_, out usability_, hasChanges_, hasUpdated_)
        {
            Control = new SFeatureReduceDVISetting_Control(out current_, out default_, hasChanges_, hasUpdated_, name_);
            this._SProperties = new SProperty[] { Control };
        }

        /// <summary>
        /// Pairs the new control with the cousin's control rather than building fresh state.
        /// </summary>
        public SFeatureReduceDVISetting(out _bool_ current_, out _bool_ default_, out _Usability_ usability_, SFeatureReduceDVISetting cousin_) : base(out usability_, (SFeature)cousin_)
        {
            Control = new SFeatureReduceDVISetting_Control(out current_, out default_, cousin_.Control);
            this._SProperties = new SProperty[] { Control };
        }

        /// <summary>
        /// Gives the copy its own control built from old_.Control.
        /// </summary>
        public SFeatureReduceDVISetting(SFeatureReduceDVISetting old_) :
            base((SFeature)old_)
        {
            Control = new SFeatureReduceDVISetting_Control(old_.Control);
            this._SProperties = new SProperty[] { Control };
        }


        #region SProperty

        #endregion
        /// <summary>
        /// Static name for this feature; no constructor here reads it.
        /// </summary>
        public static readonly string FeatureName = "Reduce DVI Setting";
    }
}
