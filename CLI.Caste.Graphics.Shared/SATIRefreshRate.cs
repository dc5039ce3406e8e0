/*
 * Declares an integer setting and a feature that exposes it as its only property, under the name
 * held in FeatureName. Both types only forward their constructor arguments: the control to
 * SPropertySetting_int and the feature to SFeature. The control's current and default values reach
 * the feature's caller through out parameters.
 */
using System;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    /// <summary>
    /// Adds nothing to SPropertySetting_int beyond three internal constructors: a fresh one taking
    /// flags and a name, one built from a cousin, and one copying an existing control.
    /// </summary>
    [Serializable()]
    public sealed class SATIRefreshRate_Control : VELVIVEX.CLI.Foundation.SPropertySetting_int
    {
        internal SATIRefreshRate_Control(out VELVIVEX.CLI.Foundation._int_ current_, out VELVIVEX.CLI.Foundation._int_ default_, VELVIVEX.CLI.Foundation._boolean_ hasChanges_, VELVIVEX.CLI.Foundation._boolean_ hasUpdated_, string name_)
            : base(out current_, out default_, hasChanges_, hasUpdated_, name_)
        { }
        internal SATIRefreshRate_Control(out VELVIVEX.CLI.Foundation._int_ current_, out VELVIVEX.CLI.Foundation._int_ default_, SATIRefreshRate_Control cousin_)
            : base(out current_, out default_, cousin_)
        { }
        internal SATIRefreshRate_Control(SATIRefreshRate_Control old_)
            : base(old_)
        { }
    }

    [Serializable()]
    public sealed class SATIRefreshRate : VELVIVEX.CLI.Foundation.SFeature
    {
        /// <summary>
        /// The single property, also stored as the only entry of _SProperties.
        /// </summary>
        public readonly SATIRefreshRate_Control Control;

        /// <summary>
        /// Static, so the name can be read without an instance.
        /// </summary>
        public static readonly string FeatureName = "PRIRETIARefreshRate";
        /// <summary>
        /// current_ and default_ come straight from the new control's constructor, and usability_
        /// from SFeature's.
        /// </summary>
        internal SATIRefreshRate(out VELVIVEX.CLI.Foundation._int_ current_, out VELVIVEX.CLI.Foundation._int_ default_, out VELVIVEX.CLI.Foundation._Usability_ usability_, VELVIVEX.CLI.Foundation._boolean_ hasChanges_, VELVIVEX.CLI.Foundation._boolean_ hasUpdated_, string name_)
            : base(name_, out usability_, hasChanges_, hasUpdated_)
        {
            Control = new SATIRefreshRate_Control(out current_, out default_, hasChanges_, hasUpdated_, name_);
            this._SProperties = new VELVIVEX.CLI.Foundation.SProperty[] { Control };
        }
        /// <summary>
        /// The control is built from the cousin's control; SPropertySetting_int decides what the
        /// two share.
        /// </summary>
        internal SATIRefreshRate(out VELVIVEX.CLI.Foundation._int_ current_, out VELVIVEX.CLI.Foundation._int_ default_, out VELVIVEX.CLI.Foundation._Usability_ usability_, SATIRefreshRate cousin_)
            : base(out usability_, cousin_)
        {
            Control = new SATIRefreshRate_Control(out current_, out default_, cousin_.Control);
            this._SProperties = new VELVIVEX.CLI.Foundation.SProperty[] { Control };
        }
        /// <summary>
        /// Copy form: the control is copied from old_.Control rather than reused.
        /// </summary>
        internal SATIRefreshRate(SATIRefreshRate old_)
            : base(old_)
        {
            Control = new SATIRefreshRate_Control(old_.Control);
            this._SProperties = new VELVIVEX.CLI.Foundation.SProperty[] { Control };
        }
    }
}
