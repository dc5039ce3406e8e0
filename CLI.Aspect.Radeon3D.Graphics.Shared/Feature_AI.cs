/*
 * Defines the AI feature, which owns a single AI_Control setting over DEE values, checked by
 * Value_DEE.TryValidate. The feature and its control share one name and the same Tracking objects,
 * and Writeables holds only that control. The three constructor forms match the other features:
 * fresh, from a cousin_, or copied from old_.
 */
using System;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared
{
    /// <summary>
    /// AI mode setting for the AI feature
    /// </summary>
    [Serializable]
    public sealed class AI_Control : Writeable<DEE, Value_DEE>
    {
        internal AI_Control(out Secured<DEE, Value_DEE> currentValue, out Secured<DEE, Value_DEE> defaultValue, Tracking hasChanges, Tracking hasUpdated, string name) :
        base(name, hasChanges, hasUpdated, out currentValue, out defaultValue) { }

        internal AI_Control(out Secured<DEE, Value_DEE> currentValue, out Secured<DEE, Value_DEE> defaultValue, AI_Control cousin_) :
        base(cousin_, out currentValue, out defaultValue) { }

        internal AI_Control(AI_Control old_) : base(old_) { }


        /// <summary>
        /// DEE values pass only through Value_DEE.TryValidate, separate from the DE check that the
        /// GI and AAA enable settings use.
        /// </summary>
        protected override bool Validate(DEE value) { return Value_DEE.TryValidate(value); }

    } // class AI_Control


    /// <summary>
    /// AI feature definition
    /// </summary>
    [Serializable]
    public sealed class AI : Feature
    {
        public AI_Control Control;

        internal AI(out Secured<DEE, Value_DEE> currentValue, out Secured<DEE, Value_DEE> defaultValue, out Secured<Usability, Value_Usability> usability_,
                    Tracking hasChanges, Tracking hasUpdated, string name) :
            base(name, hasChanges, hasUpdated, out usability_)
        {
            // The same name goes to both the feature base and its control, and the control's
            // handles go straight out to the caller.
            Control = new AI_Control(out currentValue, out defaultValue, hasChanges, hasUpdated, name);
            Writeables = new IWriteable[] { Control };
        }

        internal AI(out Secured<DEE, Value_DEE> currentValue, out Secured<DEE, Value_DEE> defaultValue, out Secured<Usability, Value_Usability> usability_, AI cousin_) :
            base(cousin_, out usability_)
        {
            // Reads cousin_.Control, so cousin_ must have a control; the handles for this instance
            // are returned through the out parameters.
            Control = new AI_Control(out currentValue, out defaultValue, cousin_.Control);
            Writeables = new IWriteable[] { Control };
        }

        internal AI(AI old_) : base(old_) 
        {
            // Copies old_'s control; Writeables is rebuilt so that it refers to the copy and not
            // to old_'s control.
            Control = new AI_Control(old_.Control);
            Writeables = new IWriteable[] { Control };
        }
    } // class AI

}
