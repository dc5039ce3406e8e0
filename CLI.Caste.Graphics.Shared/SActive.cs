/*
 * Declares a boolean setting and a feature named "Active" that exposes it as its single property.
 * The control adds nothing to SPropertySetting_bool, and the feature only builds the control and
 * hands its current and default values out through out parameters.
 */
using System;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    /// <summary>
    /// Its three internal constructors cover a fresh setting, one built from a cousin, and a copy.
    /// </summary>
    [Serializable()]
    public sealed class SActive_Control : VELVIVEX.CLI.Foundation.SPropertySetting_bool
    {
        internal SActive_Control(out VELVIVEX.CLI.Foundation._bool_ current_, out VELVIVEX.CLI.Foundation._bool_ default_, VELVIVEX.CLI.Foundation._boolean_ hasChanges_, VELVIVEX.CLI.Foundation._boolean_ hasUpdated_, string name_)
            : base(out current_, out default_, hasChanges_, hasUpdated_, name_)
        { }
        internal SActive_Control(out VELVIVEX.CLI.Foundation._bool_ current_, out VELVIVEX.CLI.Foundation._bool_ default_, SActive_Control cousin_)
            : base(out current_, out default_, cousin_)
        { }
        internal SActive_Control(SActive_Control old_)
            : base(old_)
        { }
    }

    [Serializable()]
    public sealed class SActive : VELVIVEX.CLI.Foundation.SFeature
    {
        /// <summary>
        /// The only property, also the single entry of _SProperties.
        /// </summary>
        public readonly SActive_Control Control;

        public static readonly string FeatureName = "Active";
        /// <summary>
        /// Flags and name go both to SFeature and to the new control; usability_ comes back from
        /// SFeature.
        /// </summary>
        internal SActive(out VELVIVEX.CLI.Foundation._bool_ current_, out VELVIVEX.CLI.Foundation._bool_ default_, out VELVIVEX.CLI.Foundation._Usability_ usability_, VELVIVEX.CLI.Foundation._boolean_ hasChanges_, VELVIVEX.CLI.Foundation._boolean_ hasUpdated_, string name_)
            : base(name_, out usability_, hasChanges_, hasUpdated_)
        {
            Control = new SActive_Control(out current_, out default_, hasChanges_, hasUpdated_, name_);
            this._SProperties = new VELVIVEX.CLI.Foundation.SProperty[] { Control };
        }
        /// <summary>
        /// Builds the control from cousin_.Control; SPropertySetting_bool decides what they share.
        /// </summary>
        internal SActive(out VELVIVEX.CLI.Foundation._bool_ current_, out VELVIVEX.CLI.Foundation._bool_ default_, out VELVIVEX.CLI.Foundation._Usability_ usability_, SActive cousin_)
            : base(out usability_, cousin_)
        {
            Control = new SActive_Control(out current_, out default_, cousin_.Control);
            this._SProperties = new VELVIVEX.CLI.Foundation.SProperty[] { Control };
        }
        /// <summary>
        /// Copy form: the control is copied from old_.Control.
        /// </summary>
        internal SActive(SActive old_)
            : base(old_)
        {
            Control = new SActive_Control(old_.Control);
            this._SProperties = new VELVIVEX.CLI.Foundation.SProperty[] { Control };
        }
    }
}
