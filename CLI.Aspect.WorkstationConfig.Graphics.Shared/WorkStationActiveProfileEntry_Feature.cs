/*
 * Wraps a single active workstation profile control as a feature named by MyName. Each of the
 * three constructors mirrors one in the aspect: built from tracking values, from a cousin feature,
 * or as a copy. In each, the control is created after the base call and becomes the only entry of
 * Writeables. The out parameters return the control's reboot bits and its current and default
 * values, and the base's usability.
 */
using System;

namespace VELVIVEX.CLI.Aspect.WorkstationConfig.Graphics.Shared
{
    [Serializable]
    public sealed class WorkStationActiveProfileEntry_Feature : Foundation.Feature
    {
        /// <summary>
        /// The first constructor passes this name to both the base and the control.
        /// </summary>
        public static readonly string MyName = "SWorkStationActiveProfileEntry";

        public WorkStationActiveProfile_Control Control;

        public WorkStationActiveProfileEntry_Feature(out Foundation.Secured<int, Foundation.Value_int> rebootBits,
            out Foundation.Secured<int, Foundation.Value_int> rebootExBits,
            out Foundation.Secured<WorkStationActiveProfile, Value_WorkStationActiveProfile> currentValue,
            out Foundation.Secured<WorkStationActiveProfile, Value_WorkStationActiveProfile> defaultValue,
            out Foundation.Secured<Foundation.Usability, Foundation.Value_Usability> usability,
            Foundation.Tracking hasChanges, Foundation.Tracking hasUpdated) : base(MyName, hasChanges, hasUpdated,
            out usability)
        {
            // The control fills the reboot bits and the current and default values, and it
            // receives the same hasChanges and hasUpdated as the base.
            Control = new WorkStationActiveProfile_Control(
                out rebootBits,
                out rebootExBits,
                out currentValue,
                out defaultValue,
                hasChanges,
                hasUpdated,
                MyName);

            // Writeables holds exactly one entry. Each constructor rebuilds it so that it points
            // to this instance's Control.
            Writeables = new Foundation.IWriteable[] {Control};
        }

        public WorkStationActiveProfileEntry_Feature(out Foundation.Secured<int, Foundation.Value_int> rebootBits,
            out Foundation.Secured<int, Foundation.Value_int> rebootExBits,
            out Foundation.Secured<WorkStationActiveProfile, Value_WorkStationActiveProfile> currentValue,
            out Foundation.Secured<WorkStationActiveProfile, Value_WorkStationActiveProfile> defaultValue,
            out Foundation.Secured<Foundation.Usability, Foundation.Value_Usability> usability,
            WorkStationActiveProfileEntry_Feature cousin)
            : base(cousin, out usability)
        {
            // The control is built from the cousin's control, which requires cousin to be
            // non-null.
            Control = new WorkStationActiveProfile_Control(out rebootBits, out rebootExBits, out currentValue,
                out defaultValue, cousin.Control);

            Writeables = new Foundation.IWriteable[] {Control};
        }

        public WorkStationActiveProfileEntry_Feature(WorkStationActiveProfileEntry_Feature old) : base(old)
        {
            // The copy gets its own control built from old's, so its Writeables refers to a new
            // control instance, not to old's.
            Control = new WorkStationActiveProfile_Control(old.Control);

            Writeables = new Foundation.IWriteable[] {Control};
        }
    }
}
