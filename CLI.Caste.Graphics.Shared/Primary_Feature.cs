#region Using directives


using System;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG;

#endregion


namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    /// <summary>
    /// Primary feature.
    /// </summary>
    [Serializable]
    public sealed class Primary_Feature : Feature
    {
        /// <summary>
        /// My name
        /// </summary>
        public static readonly string MyName = "Primary";

        /// <summary>
        /// Control for controlling
        /// </summary>
        public readonly Primary_Control Control;

        /// <summary>
        /// Initializes the feature
        /// </summary>
        ///
        /// <param name="hasChanges">    hasChanges</param>
        /// <param name="hasUpdated">   True to has updated</param>
        /// <param name="usability">    [out] usability</param>
        /// <param name="currentValue"> [out] currentValue</param>
        /// <param name="defaultValue"> [out] defaultValue</param>
        internal Primary_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability,
            out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue) :
            base(MyName, hasChanges, hasUpdated, out usability)
        {
            // The control shares the feature's Tracking objects, so changes to the flag are
            // recorded by the feature.
            Control = new Primary_Control(hasChanges, hasUpdated,
                out currentValue, out defaultValue);

            // The feature's only writeable is the primary flag control.
            Writeables = new IWriteable[]
                {
                        Control
                };
            // The primary flag is profile-controlled and travels with profile settings.
            this.ProfileControlling = ProfileControllingOptions.IsAProfileControlling;
        }

        /// <summary>
        /// Initializes the feature
        /// </summary>
        ///
        ///
        /// <param name="cousin">       cousin</param>
        /// <param name="usability">    [out] usability</param>
        /// <param name="currentValue"> [out] currentValue</param>
        /// <param name="defaultValue"> [out] defaultValue</param>
        internal Primary_Feature(Primary_Feature cousin, out Secured<Usability, Value_Usability> usability,
            out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
            : base(cousin, out usability)
        {
            // Built from the cousin's control; the out parameters return the current and default
            // holders.
            Control = new Primary_Control(cousin.Control, out currentValue, out defaultValue);

            // Rebuilt so the array refers to this feature's new control.
            Writeables = new IWriteable[]
                {
                        Control
                };
            // Same profile setting as the other constructors.
            this.ProfileControlling = ProfileControllingOptions.IsAProfileControlling;
        }

        /// <summary>
        /// Initializes the feature
        /// </summary>
        ///
        /// <param name="old">   Core</param>
        internal Primary_Feature(Primary_Feature old)
            : base(old)
        {
            // A separate control copy, so this feature does not share the control object with old.
            this.Control = new Primary_Control(old.Control);

            // Must reference the new control, not old's.
            Writeables = new IWriteable[]
                {
                        Control
                };
            // Same profile setting on every construction path.
            this.ProfileControlling = ProfileControllingOptions.IsAProfileControlling;
        }
    }
}
