#region Using directives


using System;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG;

#endregion


namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    /// <summary>
    /// Mode info feature.
    /// </summary>
    [Serializable]
    public sealed class ModeInfo_Feature : Feature
    {
        /// <summary>
        /// My name
        /// </summary>
        public static readonly string MyName = "Mode";

        /// <summary>
        /// Control for controlling
        /// </summary>
        public readonly ModeInfo_Control Control;

        /// <summary>
        /// Initializes the feature
        /// </summary>
        ///
        /// <param name="hasChanges">    hasChanges</param>
        /// <param name="hasUpdated">   True to has updated</param>
        /// <param name="usability">    [out] usability</param>
        /// <param name="currentValue"> [out] currentValue</param>
        /// <param name="defaultValue"> [out] defaultValue</param>
        /// <param name="iGA">          IGA</param>
        internal ModeInfo_Feature(Tracking hasChanges, Tracking hasUpdated,
            out Secured<Usability, Value_Usability> usability,
            out Secured<ModeInfo, Value_ModeInfo> currentValue, out Secured<ModeInfo, Value_ModeInfo> defaultValue,
            IGraphicsAdapter iGA) : base(MyName, hasChanges, hasUpdated, out usability)
        {
            // The control shares the feature's Tracking objects so its changes are recorded by the
            // feature.
            Control = new ModeInfo_Control(hasChanges, hasUpdated,
                out currentValue, out defaultValue, iGA);

            // The mode feature holds exactly one writeable, its control.
            Writeables = new IWriteable[]
                {
                        Control
                };
            // Marks the mode as profile-controlled, so it travels with profile settings.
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
        internal ModeInfo_Feature(ModeInfo_Feature cousin, out Secured<Usability, Value_Usability> usability,
            out Secured<ModeInfo, Value_ModeInfo> currentValue, out Secured<ModeInfo, Value_ModeInfo> defaultValue)
            : base(cousin, out usability)
        {
            // Built from the cousin's control; the out parameters return the current and default
            // holders to the caller.
            Control = new ModeInfo_Control(cousin.Control, out currentValue, out defaultValue);

            // Rebuilt so the array refers to this feature's new control.
            Writeables = new IWriteable[]
                {
                        Control
                };
            // Set in each constructor so every construction path behaves the same for profiles.
            this.ProfileControlling = ProfileControllingOptions.IsAProfileControlling;
        }

        /// <summary>
        /// Initializes the feature
        /// </summary>
        ///
        /// <param name="old">   Core</param>
        internal ModeInfo_Feature(ModeInfo_Feature old)
            : base(old)
        {
            // A separate control copy, so this feature does not share a control object with old.
            this.Control = new ModeInfo_Control(old.Control);

            // Must reference the new control rather than old's.
            Writeables = new IWriteable[]
                {
                        Control
                };
            // Same profile setting as in the other constructors.
            this.ProfileControlling = ProfileControllingOptions.IsAProfileControlling;
        }
    }
}
