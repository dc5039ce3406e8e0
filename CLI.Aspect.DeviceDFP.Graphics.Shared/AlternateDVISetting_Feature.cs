/*
 * Defines the Alternate DVI Setting feature, a Feature that wraps one bool control. Each
 * constructor builds the base part first, then a matching control, then lists that control in
 * Writeables. The first two constructors also return Secured handles for usability, current value
 * and default value through out parameters.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared
{
    /// <summary>
    /// This class contains the information that defines the AlternateDVISetting feature
    /// </summary>
    [System.Serializable()]
    public sealed class AlternateDVISetting_Feature : Feature
    {

        /// <summary>
        /// The feature and its control share this name, since the fresh constructor passes it to
        /// both.
        /// </summary>
        public static readonly string MyName = "Alternate DVI Setting";

        public AlternateDVISetting_Control Control;

        public AlternateDVISetting_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability,Value_Usability> usability, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            Control = new AlternateDVISetting_Control(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue);

            //Update the writeable control array
            Writeables = new IWriteable[] { Control };

            ProfileControlling_ = ProfileControllingOptions.None;
        }

        /// <summary>
        /// Cousin build: copies from an existing feature but still returns new Secured handles,
        /// unlike the plain copy below.
        /// </summary>
        public AlternateDVISetting_Feature(AlternateDVISetting_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
            : base(cousin, out usability)
        {
            Control = new AlternateDVISetting_Control(cousin.Control, out currentValue, out defaultValue);

            //Update the writeable control array
            Writeables = new IWriteable[] { Control };

            ProfileControlling_ = cousin.ProfileControlling_;
        }

        /// <summary>
        /// Plain copy that returns no handles. Writeables is rebuilt so it points at this copy's
        /// control, not the source's.
        /// </summary>
        public AlternateDVISetting_Feature(AlternateDVISetting_Feature old)
            : base(old)
        {
            Control = new AlternateDVISetting_Control(old.Control);

            //Update the writeable control array
            Writeables = new IWriteable[] { Control };

            ProfileControlling_ = old.ProfileControlling_;
        }
    }
}
