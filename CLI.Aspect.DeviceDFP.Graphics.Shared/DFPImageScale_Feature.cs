/*
 * Wraps the panel's image-scale setting as a feature with one writeable control, whose values are
 * checked by Value_DFPImageScale.TryValidate. Each of the feature's three constructors builds that
 * control: fresh, from a cousin's control, or as a copy. Each then lists the control as the
 * feature's only writeable. The cousin and copy forms also carry over the source feature's
 * ProfileControlling_ setting.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared
{
    [Serializable]
    public sealed class DFPImageScale_Control : Writeable<DFPImageScale, Value_DFPImageScale>
    {
        /// <summary>
        /// Fresh control; the base constructor creates the current and default holders and hands
        /// them back through the out parameters.
        /// </summary>
        internal DFPImageScale_Control(string name, Tracking hasChanges, Tracking hasUpdated,
            out Secured<DFPImageScale, Value_DFPImageScale> currentValue,
            out Secured<DFPImageScale, Value_DFPImageScale> defaultValue)
            : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }

        /// <summary>
        /// Built from the cousin's control; the base hands this control's holders back through the
        /// out parameters.
        /// </summary>
        internal DFPImageScale_Control(DFPImageScale_Control cousin,
            out Secured<DFPImageScale, Value_DFPImageScale> currentValue,
            out Secured<DFPImageScale, Value_DFPImageScale> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        {
        }

        internal DFPImageScale_Control(DFPImageScale_Control old)
            : base(old)
        {
        }

        /// <summary>
        /// A value is accepted only when Value_DFPImageScale.TryValidate returns true, so the rule
        /// lives with the value type.
        /// </summary>
        protected override bool Validate(DFPImageScale value)
        {
            return Value_DFPImageScale.TryValidate(value);
        }
    }

    /// <summary>
    /// The panel's image scaling, one writeable control.
    /// </summary>
    [Serializable]
    public sealed class DFPImageScale_Feature : Feature
    {
        /// <summary>
        /// Used both as the feature's name and as its control's name.
        /// </summary>
        public static readonly string MyName = "DFP Image Scale";

        public readonly DFPImageScale_Control Control;

        public DFPImageScale_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability,
            out Secured<DFPImageScale, Value_DFPImageScale> currentValue, out Secured<DFPImageScale, Value_DFPImageScale> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            Control = new DFPImageScale_Control(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue);
            // The only writeable is the same object held in Control.
            Writeables = new IWriteable[] { Control };
        }

        public DFPImageScale_Feature(DFPImageScale_Feature cousin, out Secured<Usability, Value_Usability> usability,
            out Secured<DFPImageScale, Value_DFPImageScale> currentValue, out Secured<DFPImageScale, Value_DFPImageScale> defaultValue)
            : base(cousin, out usability)
        {
            Control = new DFPImageScale_Control(cousin.Control, out currentValue, out defaultValue);
            Writeables = new IWriteable[] { Control };
            // Taken from the cousin after the base call; the fresh constructor does not assign
            // ProfileControlling_ at all.
            ProfileControlling_ = cousin.ProfileControlling_;
        }

        public DFPImageScale_Feature(DFPImageScale_Feature old)
            : base(old)
        {
            Control = new DFPImageScale_Control(old.Control);
            Writeables = new IWriteable[] { Control };
            ProfileControlling_ = old.ProfileControlling_;
        }
    }
}
