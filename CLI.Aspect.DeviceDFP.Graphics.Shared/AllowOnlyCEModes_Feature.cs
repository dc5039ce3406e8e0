/*
 * Defines a serializable feature that holds one boolean control and exposes it as its only
 * writeable item. One constructor builds it from change-tracking objects, one derives it from a
 * cousin, and one copies an existing instance. The first two hand usability, current-value and
 * default-value handles back through out parameters, and all three set profile controlling to
 * none.
 */
using System;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared
{
    [Serializable]
    public sealed class AllowOnlyCEModes_Feature : Feature
    {
        #region Fields
        public static readonly String MyName = "AllowOnlyCEModes";
        #endregion Fields

        #region Controls
        public AllowOnlyCEModes_Control Control;
        #endregion Controls

        #region Constructors
        public AllowOnlyCEModes_Feature(Tracking hasChanges, Tracking hasUpdated,
            out Secured<Usability, Value_Usability> usability,
			out Secured<Boolean, Value_bool> currentValue,
            out Secured<Boolean, Value_bool> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            // The control gets the same trackers as the base, and it fills the current and default
            // handles.
            Control = new AllowOnlyCEModes_Control(hasChanges, hasUpdated, out currentValue, out defaultValue);

            // Each constructor rebuilds this array so it points at this instance's own control.
            this.Writeables = new IWriteable[1] { Control };
            
            ProfileControlling_ = ProfileControllingOptions.None;
        }

        public AllowOnlyCEModes_Feature(AllowOnlyCEModes_Feature cousin,
			out Secured<Usability, Value_Usability> usability,
			out Secured<Boolean, Value_bool> currentValue,
            out Secured<Boolean, Value_bool> defaultValue)
            : base(cousin, out usability)
        {
			// The value handles come from the control built here, not from the cousin's control.
			Control = new AllowOnlyCEModes_Control(cousin.Control, out currentValue, out defaultValue);

            this.Writeables = new IWriteable[1] { Control };

            ProfileControlling_ = ProfileControllingOptions.None;
        }

        public AllowOnlyCEModes_Feature(AllowOnlyCEModes_Feature old)
            : base(old)
        {
            // This copy has no out parameters, so the caller gets no value handles back.
            Control = new AllowOnlyCEModes_Control(old.Control);

            this.Writeables = new IWriteable[1] { Control };

            ProfileControlling_ = ProfileControllingOptions.None;
        }
        #endregion Constructors
    }
}
