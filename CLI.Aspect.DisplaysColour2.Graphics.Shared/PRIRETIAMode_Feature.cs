/*
 * Feature wrapping one PRIRETIAMode_Control. Each constructor lets the base Feature set up
 * usability first, then builds the control from the matching source: the shared Tracking objects
 * and the caller's name, a cousin's control, or an old feature's control. The control is kept in
 * Control and is the only element of Writeables.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Shared
{
    [Serializable]
    public sealed class PRIRETIAMode_Feature : Feature
    {
        public readonly PRIRETIAMode_Control Control;
        #region Constructors
        internal PRIRETIAMode_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability,
                    out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue,
                    string MyName)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            // The feature's name is reused for the control, e.g. "PRIRETIAMode_Desktop" in
            // SDisplaysColour2.
            Control = new PRIRETIAMode_Control(hasChanges, hasUpdated, out currentValue, out defaultValue, MyName);
            Writeables = new IWriteable[] { Control };
        }

        internal PRIRETIAMode_Feature(PRIRETIAMode_Feature cousin, out Secured<Usability, Value_Usability> usability,
                                     out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
            : base(cousin, out usability)
        {
            Control = new PRIRETIAMode_Control(cousin.Control, out currentValue, out defaultValue);
            Writeables = new IWriteable[] { Control };
        }
        internal PRIRETIAMode_Feature(PRIRETIAMode_Feature old)
            : base(old)
        {
            Control = new PRIRETIAMode_Control(old.Control);
            Writeables = new IWriteable[] { Control };
        }
        #endregion
    }
}
