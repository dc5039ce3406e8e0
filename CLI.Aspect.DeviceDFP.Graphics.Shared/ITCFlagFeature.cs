/*
 * ITCFlag_Control is a boolean setting control that accepts what Value_bool.TryValidate accepts,
 * and ITCFlag_Feature wraps one such control as a Feature. Each feature constructor builds its
 * base from the matching source, creates the control from the same kind of source, and sets
 * Writeables to a one-element array that holds it. The feature and the control each declare their
 * own MyName with the same text, so both carry the name "ITC Flag".
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared
{
    [Serializable]
    public sealed class ITCFlag_Control : Writeable<bool, Value_bool>
    {
        internal ITCFlag_Control(
            Tracking hasChanges,
            Tracking hasUpdated,
            out VELVIVEX.CLI.Foundation.Secured<bool, Value_bool> currentValue,
            out VELVIVEX.CLI.Foundation.Secured<bool, Value_bool> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }

        internal ITCFlag_Control(
            ITCFlag_Control cousin,
            out VELVIVEX.CLI.Foundation.Secured<bool, Value_bool> currentValue,
            out VELVIVEX.CLI.Foundation.Secured<bool, Value_bool> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        {
        }

        internal ITCFlag_Control(
            ITCFlag_Control old)
           : base(old)
        {
        }

        protected override bool Validate(bool value)
        {
            return Value_bool.TryValidate(value);
        }

        /// <summary>
        /// This is a separate field from ITCFlag_Feature.MyName, so changing one leaves the feature
        /// and control names out of step.
        /// </summary>
        public static readonly string MyName = "ITC Flag";
    }

    [Serializable]
    public sealed class ITCFlag_Feature : Feature
    {
        /// <summary>
        /// Set by every constructor, and also the only entry in Writeables.
        /// </summary>
        public ITCFlag_Control Control;

        #region Construction

        /// <summary>
        /// usability comes from the base feature, and currentValue and defaultValue come from the
        /// new control.
        /// </summary>
        public ITCFlag_Feature(
            Tracking hasChanges,
            Tracking hasUpdated,
            out VELVIVEX.CLI.Foundation.Secured<Usability, Value_Usability> usability,
            out VELVIVEX.CLI.Foundation.Secured<bool, Value_bool> currentValue,
            out VELVIVEX.CLI.Foundation.Secured<bool, Value_bool> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            Control = new ITCFlag_Control(hasChanges, hasUpdated, out currentValue, out defaultValue);

            Writeables = new IWriteable[] { Control };

            ProfileControlling_ = ProfileControllingOptions.None;
        }

        public ITCFlag_Feature(
            ITCFlag_Feature cousin,
            out VELVIVEX.CLI.Foundation.Secured<Usability, Value_Usability> usability,
            out VELVIVEX.CLI.Foundation.Secured<bool, Value_bool> currentValue,
            out VELVIVEX.CLI.Foundation.Secured<bool, Value_bool> defaultValue)
            : base(cousin, out usability)
        {
            Control = new ITCFlag_Control(cousin.Control, out currentValue, out defaultValue);

            Writeables = new IWriteable[] { Control };

            // Always None here, even when built from a cousin, so the cousin's ProfileControlling_
            // is not carried over.
            ProfileControlling_ = ProfileControllingOptions.None;
        }

        public ITCFlag_Feature(
            ITCFlag_Feature old)
           : base(old)
        {
            Control = new ITCFlag_Control(old.Control);

            Writeables = new IWriteable[] { Control };

            // Likewise set to None rather than to old's value.
            ProfileControlling_ = ProfileControllingOptions.None;
        }

        public static readonly string MyName = "ITC Flag";

        #endregion
    }
}
