/*
 * Declares a boolean setting and a feature named "Primary" that exposes it as its only property.
 * The control only forwards its arguments to SPropertySetting_bool, and the feature builds the
 * control and passes its current and default values out.
 */
using System;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    /// <summary>
    /// Offers three internal constructors: a fresh setting, one built from a cousin, and a copy.
    /// </summary>
    [Serializable()]
    public sealed class SPrimary_Control : VELVIVEX.CLI.Foundation.SPropertySetting_bool
    {
        internal SPrimary_Control(out VELVIVEX.CLI.Foundation._bool_ current_, out VELVIVEX.CLI.Foundation._bool_ default_, VELVIVEX.CLI.Foundation._boolean_ hasChanges_, VELVIVEX.CLI.Foundation._boolean_ hasUpdated_, string name_)
            : base(out current_, out default_, hasChanges_, hasUpdated_, name_)
        { }
        internal SPrimary_Control(out VELVIVEX.CLI.Foundation._bool_ current_, out VELVIVEX.CLI.Foundation._bool_ default_, SPrimary_Control cousin_)
            : base(out current_, out default_, cousin_)
        { }
        internal SPrimary_Control(SPrimary_Control old_)
            : base(old_)
        { }
    }

    [Serializable()]
    public sealed class SPrimary : VELVIVEX.CLI.Foundation.SFeature
    {
        /// <summary>
        /// The single property, also the only entry of _SProperties.
        /// </summary>
        public readonly SPrimary_Control Control;

        public static readonly string FeatureName = "Primary";
        /// <summary>
        /// Flags and name go both to SFeature and to the control; usability_ comes back from
        /// SFeature.
        /// </summary>
        internal SPrimary(out VELVIVEX.CLI.Foundation._bool_ current_, out VELVIVEX.CLI.Foundation._bool_ default_, out VELVIVEX.CLI.Foundation._Usability_ usability_, VELVIVEX.CLI.Foundation._boolean_ hasChanges_, VELVIVEX.CLI.Foundation._boolean_ hasUpdated_, string name_)
            : base(name_, out usability_, hasChanges_, hasUpdated_)
        {
            Control = new SPrimary_Control(out current_, out default_, hasChanges_, hasUpdated_, name_);
            this._SProperties = new VELVIVEX.CLI.Foundation.SProperty[] { Control };
        }
        /// <summary>
        /// The control is built from cousin_.Control; SPropertySetting_bool decides what is shared.
        /// </summary>
        internal SPrimary(out VELVIVEX.CLI.Foundation._bool_ current_, out VELVIVEX.CLI.Foundation._bool_ default_, out VELVIVEX.CLI.Foundation._Usability_ usability_, SPrimary cousin_)
            : base(out usability_, cousin_)
        {
            Control = new SPrimary_Control(out current_, out default_, cousin_.Control);
            this._SProperties = new VELVIVEX.CLI.Foundation.SProperty[] { Control };
        }
        /// <summary>
        /// Copy form: the control is copied from old_.Control.
        /// </summary>
        internal SPrimary(SPrimary old_)
            : base(old_)
        {
            Control = new SPrimary_Control(old_.Control);
            this._SProperties = new VELVIVEX.CLI.Foundation.SProperty[] { Control };
        }
    }
}
