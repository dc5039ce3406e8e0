/*
 * Defines a serializable feature whose only property is a single enable/disable control. Each of
 * the three constructors (from a name and change flags, from a cousin feature, or as a copy of an
 * old one) builds that control and then lists it as the feature's sole property.
 */
using System;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.OverDrive2.Graphics.Shared
{
    [Serializable]
    public sealed class SOverDriveFeature : SFeature
    {
        public SEnabled_Control Enabled;

        public SOverDriveFeature(string name_,
            out _bool_ Enabled_C_, out _bool_ Enabled_D_,
            out _bool_ available_, out _bool_ supported_,
            _boolean_ hasChanges_, _boolean_ hasUpdated_)
            : base(name_, out available_, out supported_, hasChanges_, hasUpdated_)
        {
            Enabled = new SEnabled_Control(out Enabled_C_, out Enabled_D_,
                hasChanges_, hasUpdated_,
                "Enable/Disable OverDrive2");

            // Set only after Enabled exists, so the property list holds the new control rather
            // than null.
            _SProperties = new SProperty[] { Enabled };
        }
        public SOverDriveFeature(
            out _bool_ Enabled_C_, out _bool_ Enabled_D_,
            out _bool_ available_, out _bool_ supported_,
            SOverDriveFeature cousin_)
            : base(out available_, out supported_, cousin_)
        {
            // Builds the control from the cousin's Enabled, returning its two flags through the
            // out parameters.
            Enabled = new SEnabled_Control(out Enabled_C_, out Enabled_D_,
                cousin_.Enabled);

            _SProperties = new SProperty[] { Enabled };
        }
        public SOverDriveFeature(SOverDriveFeature old_)
            : base(old_)
        {
            Enabled = new SEnabled_Control(old_.Enabled);

            _SProperties = new SProperty[] { Enabled };
        }
    }
}
