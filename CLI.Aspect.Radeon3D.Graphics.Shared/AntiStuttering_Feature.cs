/*
 * Wraps a single writable DE setting in a feature: AntiStuttering_Control holds the value and
 * checks candidate values through Value_DE, and AntiStuttering_Feature owns one such control as
 * its only writeable. Both classes offer three matching constructor forms: one from a name and two
 * Tracking objects, one modelled on a cousin, and one copying an old instance. The first two forms
 * hand the Secured current and default handles back to the caller through out parameters, and the
 * feature passes the handles straight through from its control.
 */
using System;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared
{
    [Serializable]
    public sealed class AntiStuttering_Control : Writeable<DE, Value_DE>
    {
        // -- Constructors
        internal AntiStuttering_Control (out Secured<DE, Value_DE> currentValue,
                                         out Secured<DE, Value_DE> defaultValue,
                                         Tracking hasChanges, Tracking hasUpdated,
                                         string name) : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue) { }
        /// <summary>
        /// Builds the control from cousin_ while still returning new current and default handles
        /// through the out parameters.
        /// </summary>
        internal AntiStuttering_Control (out Secured<DE, Value_DE> currentValue,
                                         out Secured<DE, Value_DE> defaultValue,
                                         AntiStuttering_Control cousin_) : base(cousin_,
                                                                                out currentValue,
                                                                                out defaultValue) { }
        /// <summary>
        /// Copy form: it has no out parameters, so no Secured handles from this control reach the
        /// caller.
        /// </summary>
        internal AntiStuttering_Control (AntiStuttering_Control old_) : base(old_) { }

        /// <summary>
        /// Accepts or rejects a DE value purely on the result of Value_DE.TryValidate; no other
        /// state of the control is consulted.
        /// </summary>
        protected override bool Validate (DE value)
        {
            return Value_DE.TryValidate(value);
        }
    }

    [Serializable]
    public sealed class AntiStuttering_Feature : Feature
    {
        public AntiStuttering_Control Control;

        // -- Constructors
        internal AntiStuttering_Feature (out Secured<DE, Value_DE> currentValue,
                                         out Secured<DE, Value_DE> defaultValue,
                                         out Secured<Usability, Value_Usability> usability_,
                                         Tracking hasChanges, Tracking hasUpdated,
                                         string name) : base(name, hasChanges, hasUpdated, out usability_)
        {
            // The same hasChanges and hasUpdated instances go to both the feature base and the
            // control, so both hold references to one pair of trackers.
            Control = new AntiStuttering_Control(out currentValue, out defaultValue, hasChanges, hasUpdated, name);

            Writeables = new IWriteable[1] { Control };
        }
        internal AntiStuttering_Feature (out Secured<DE, Value_DE> currentValue, out Secured<DE, Value_DE> defaultValue,
                                                  out Secured<Usability, Value_Usability> usability_, AntiStuttering_Feature cousin_) : base(cousin_, out usability_)
        {
            Control = new AntiStuttering_Control (out currentValue, out defaultValue, cousin_.Control);
            Writeables = new IWriteable[1] { Control };
        }
        internal AntiStuttering_Feature (AntiStuttering_Feature old_) : base(old_)
        {
            Control = new AntiStuttering_Control (old_.Control);
            Writeables = new IWriteable[1] { Control };
        }
    }
}
