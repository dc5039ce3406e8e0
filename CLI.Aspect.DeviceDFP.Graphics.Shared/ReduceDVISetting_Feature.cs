/*
 * Defines the Reduce DVI Setting feature, one bool control inside a Feature. Each constructor runs
 * the base first, then the control, then the single-entry Writeables array, so the array always
 * holds the control made by that same constructor.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared
{
    /// <summary>
    /// This class contains the information that defines the ReduceDVISetting feature
    /// </summary>
    [System.Serializable()]
    public sealed class ReduceDVISetting_Feature : Feature
    {
        public static readonly string MyName = "Reduce DVI Setting";

        public ReduceDVISetting_Control Control;

        /// <summary>
        /// Fresh build from two Tracking objects: the base fills the usability handle, and the
        /// control fills the current-value and default-value handles.
        /// </summary>
        public ReduceDVISetting_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability,out Secured<bool, Value_bool> currentValue,out Secured<bool, Value_bool> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            Control = new ReduceDVISetting_Control(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue);

            //Update the writeable control array
            Writeables = new IWriteable[] { Control };

            // A fresh feature starts with no profile control; the other constructors copy this
            // option from their source instead.
            ProfileControlling_ = ProfileControllingOptions.None;
        }

        public ReduceDVISetting_Feature(ReduceDVISetting_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
            : base(cousin, out usability)
        {
            Control = new ReduceDVISetting_Control(cousin.Control, out currentValue, out defaultValue);

            //Update the writeable control array
            Writeables = new IWriteable[] { Control };

            ProfileControlling_ = cousin.ProfileControlling_;
        }

        /// <summary>
        /// Copy constructor: it returns no handles and only duplicates the source's base part and
        /// control.
        /// </summary>
        public ReduceDVISetting_Feature(ReduceDVISetting_Feature old)
            : base(old)
        {
            Control = new ReduceDVISetting_Control(old.Control);

            //Update the writeable control array
            Writeables = new IWriteable[] { Control };

            ProfileControlling_ = old.ProfileControlling_;
        }
    }
}
