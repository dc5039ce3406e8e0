/*
 * Defines the GI feature, which owns a single GI_Control setting over DE values, checked by
 * Value_DE.TryValidate. The feature and its control take the same name and the same Tracking
 * objects, and Writeables lists only that control. Instances are built fresh, from a cousin_, or
 * as a copy of old_.
 */
using System;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared
{
    /// <summary>
    /// GI enable setting for the GI feature
    /// </summary>
    [Serializable]
    public sealed class GI_Control : Writeable<DE, Value_DE>
    {
        internal GI_Control(out Secured<DE, Value_DE> currentValue, out Secured<DE, Value_DE> defaultValue, Tracking hasChanges, Tracking hasUpdated, string name) :
        base(name, hasChanges, hasUpdated, out currentValue, out defaultValue) { }

        internal GI_Control(out Secured<DE, Value_DE> currentValue, out Secured<DE, Value_DE> defaultValue, GI_Control cousin_) :
        base(cousin_, out currentValue, out defaultValue) { }

        internal GI_Control(GI_Control old_) : base(old_) { }


        /// <summary>
        /// Same DE check as AAA_Control and ASTT_Value, so any DE accepted there is accepted here.
        /// </summary>
        protected override bool Validate(DE value) { return Value_DE.TryValidate(value); }

    } // class GI_Control


    /// <summary>
    /// GI feature definition
    /// </summary>
    [Serializable]
    public sealed class GI : Feature
    {
        public GI_Control Control;

        internal GI(out Secured<DE, Value_DE> currentValue, out Secured<DE, Value_DE> defaultValue, out Secured<Usability, Value_Usability> usability_,
                    Tracking hasChanges, Tracking hasUpdated, string name) :
            base(name, hasChanges, hasUpdated, out usability_)
        {
            // One name serves both the feature and its control; the control's current and default
            // handles pass straight out to the caller.
            Control = new GI_Control(out currentValue, out defaultValue, hasChanges, hasUpdated, name);
            Writeables = new IWriteable[] { Control };
        }

        internal GI(out Secured<DE, Value_DE> currentValue, out Secured<DE, Value_DE> defaultValue, out Secured<Usability, Value_Usability> usability_, GI cousin_) :
            base(cousin_, out usability_)
        {
            // Requires cousin_.Control to exist; the new control's handles come back through the
            // out parameters.
            Control = new GI_Control(out currentValue, out defaultValue, cousin_.Control);
            Writeables = new IWriteable[] { Control };
        }

        internal GI(GI old_) : base(old_) 
        {
            // The copied control replaces old_'s in this instance, and Writeables is rebuilt so it
            // does not keep pointing at old_'s control.
            Control = new GI_Control(old_.Control);
            Writeables = new IWriteable[] { Control };
        }
    } // class GI

}
