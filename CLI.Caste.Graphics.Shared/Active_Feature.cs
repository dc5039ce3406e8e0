using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    [Serializable]
    public sealed class Active_Feature : Feature
    {
        public static readonly string MyName = "Active"; 
        public readonly Active_Control Control;

        /// <summary>
        /// Every out value comes from the control or the base Feature, so the caller gets the
        /// Secured handles needed to set usability, current and default values.
        /// </summary>
        internal Active_Feature(Tracking hasChanges, Tracking hasUpdated,
                out Secured<Usability, Value_Usability> usability,
                out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            // Create Active_Feature Control
            Control = new Active_Control(hasChanges, hasUpdated, out currentValue, out defaultValue);
            // Add the Active_Control to the Feature
            Writeables = new IWriteable[] { Control };
            // Indicate that this feature has its own way of determining part of its ProfileControlling flag
            ProfileControlling_ = ProfileControllingOptions.UpdatesProfileControlling;
        }

        internal Active_Feature(Active_Feature cousin,
                out Secured<Usability, Value_Usability> usability,
                out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
            : base(cousin, out usability)
        {
            // Create Active_Feature Control
            Control = new Active_Control(cousin.Control, out currentValue, out defaultValue);
            // Add the Active_Control to the Feature
            Writeables = new IWriteable[] { Control };
            // Indicate that this feature has its own way of determining part of its ProfileControlling flag
            ProfileControlling_ = ProfileControllingOptions.UpdatesProfileControlling;
        }

        /// <summary>
        /// Copy from an existing feature, building a new control from the old one rather than
        /// sharing it.
        /// </summary>
        internal Active_Feature(Active_Feature old)
            : base(old)
        {
            // Create Active_Feature Control
            Control = new Active_Control(old.Control);
            // Add the Active_Control to the Feature
            Writeables = new IWriteable[] { Control };
            // Indicate that this feature has its own way of determining part of its ProfileControlling flag
            ProfileControlling_ = ProfileControllingOptions.UpdatesProfileControlling;
        }
    }
}
