/*
 * Feature carrying one ColourSetting_Control and exposing it as the sole entry of Writeables. The
 * fresh constructor hands its own name to the control, so feature and control share it; the cousin
 * and copy constructors take no name and build the control from the source feature's control.
 * SDisplaysColour2 builds two of these, "Desktop" and "FullScreen3D".
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Shared
{
    [Serializable]
    public sealed class DisplaysColour2_Feature : Feature
    {
        public readonly ColourSetting_Control Control;
        #region Constructors
        internal DisplaysColour2_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability,
                    out Secured<ColourSetting, Value_ColourSetting> currentValue, out Secured<ColourSetting, Value_ColourSetting> defaultValue,
                    string MyName)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            // The same Tracking objects go to the control as to the base Feature.
            Control = new ColourSetting_Control(hasChanges, hasUpdated, out currentValue, out defaultValue, MyName);
            Writeables = new IWriteable[] { Control };
        }

        internal DisplaysColour2_Feature(DisplaysColour2_Feature cousin, out Secured<Usability, Value_Usability> usability,
                                     out Secured<ColourSetting, Value_ColourSetting> currentValue, out Secured<ColourSetting, Value_ColourSetting> defaultValue)
            : base(cousin, out usability)
        {
            Control = new ColourSetting_Control(cousin.Control, out currentValue, out defaultValue);
            Writeables = new IWriteable[] { Control };
        }
        internal DisplaysColour2_Feature(DisplaysColour2_Feature old)
            : base(old)
        {
            Control = new ColourSetting_Control(old.Control);
            Writeables = new IWriteable[] { Control };
        }
        #endregion
    }
}
