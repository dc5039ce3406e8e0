/*
 * Defines the TFQ feature, which owns one TFQ_Control setting over TFQ_HQP values, checked by
 * Value_TFQ_HQP.TryValidate. The feature and its control are named alike and share the Tracking
 * objects, and Writeables holds just the control. As with the other features, there are three
 * constructor forms: fresh, from a cousin_, or a copy of old_; only the first two hand Secured
 * handles back to the caller.
 */
using System;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared
{
    /// <summary>
    /// contains the Control used for the feature
    /// </summary>
    [Serializable]
    public sealed class TFQ_Control : Writeable<TFQ_HQP, Value_TFQ_HQP>
    {
        internal TFQ_Control(out Secured<TFQ_HQP, Value_TFQ_HQP> currentValue, out Secured<TFQ_HQP, Value_TFQ_HQP> defaultValue, Tracking hasChanges, Tracking hasUpdated, string name)
            : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        { }

        internal TFQ_Control(out Secured<TFQ_HQP, Value_TFQ_HQP> currentValue, out Secured<TFQ_HQP, Value_TFQ_HQP> defaultValue, TFQ_Control cousin_)
            : base(cousin_, out currentValue, out defaultValue)
        { }

        internal TFQ_Control(TFQ_Control old_)
            : base(old_)
        { }

        /// <summary>
        /// The TFQ_HQP value is accepted or rejected entirely by Value_TFQ_HQP.TryValidate.
        /// </summary>
        protected override bool Validate(TFQ_HQP value)
        {
            return Value_TFQ_HQP.TryValidate(value);
        }

    } // class TFQ_Control

    /// <summary>
    /// feature definition
    /// </summary>
    [Serializable]
    public sealed class TFQ : Feature
    {
        public TFQ_Control Control;

        internal TFQ(out Secured<TFQ_HQP, Value_TFQ_HQP> currentValue, out Secured<TFQ_HQP, Value_TFQ_HQP> defaultValue, out Secured<Usability, Value_Usability> usability_, Tracking hasChanges, Tracking hasUpdated, string name)
            : base(name, hasChanges, hasUpdated, out usability_)
        {
            // The feature's name is reused for the control, and the control's handles go straight
            // out through this constructor's parameters.
            Control = new TFQ_Control(out currentValue, out defaultValue, hasChanges, hasUpdated, name);
            Writeables = new IWriteable[] { Control };
        }

        internal TFQ(out Secured<TFQ_HQP, Value_TFQ_HQP> currentValue, out Secured<TFQ_HQP, Value_TFQ_HQP> defaultValue, out Secured<Usability, Value_Usability> usability_, TFQ cousin_)
            : base(cousin_, out usability_)
        {
            // Reads cousin_.Control, so the cousin must already have its control; handles for the
            // new control are returned through the out parameters.
            Control = new TFQ_Control(out currentValue, out defaultValue, cousin_.Control);
            Writeables = new IWriteable[] { Control };
        }

        internal TFQ(TFQ old_)
            : base(old_)
        {
            // Copies old_'s control and rebuilds Writeables around the copy; no handles are
            // returned.
            Control = new TFQ_Control(old_.Control);
            Writeables = new IWriteable[] { Control };
        }
    } // class TFQ

}
