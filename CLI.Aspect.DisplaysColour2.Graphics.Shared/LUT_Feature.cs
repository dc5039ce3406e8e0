/*
 * Feature wrapping one LUT_Control, built fresh, from a cousin or as a copy of an old feature. In
 * each case the base Feature is set up first, then the control is built from the matching source
 * and stored both as Control and as the only element of Writeables. The fresh constructor passes
 * its own name and Tracking objects on to the control.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Shared
{
    [Serializable]
    public sealed class LUT_Feature : Feature
    {
        public readonly LUT_Control Control;
        #region Constructors
        internal LUT_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability,
                    out Secured<string, Value_string> currentValue, out Secured<string, Value_string> defaultValue,
                    string MyName)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            Control = new LUT_Control(hasChanges, hasUpdated, out currentValue, out defaultValue, MyName);
            Writeables = new IWriteable[] { Control };
        }

        internal LUT_Feature(LUT_Feature cousin, out Secured<Usability, Value_Usability> usability,
                                     out Secured<string, Value_string> currentValue, out Secured<string, Value_string> defaultValue)
            : base(cousin, out usability)
        {
            Control = new LUT_Control(cousin.Control, out currentValue, out defaultValue);
            Writeables = new IWriteable[] { Control };
        }
        internal LUT_Feature(LUT_Feature old)
            : base(old)
        {
            Control = new LUT_Control(old.Control);
            Writeables = new IWriteable[] { Control };
        }
        #endregion
    }
}
