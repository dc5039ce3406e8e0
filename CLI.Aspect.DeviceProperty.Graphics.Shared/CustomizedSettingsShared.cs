/*
 * Models whether the user has customised a device's settings, using a single boolean control
 * inside a feature. CustomizedSettings_Feature creates one CustomizedSettings_Control, places it
 * alone in Writeables and sets ProfileControlling_ to None, or copies it from the cousin or old
 * feature. The feature's three constructors match the control's fresh, cousin and copy
 * constructors, which are internal to the assembly.
 */
using System;

using VELVIVEX.CLI.Foundation;

// a customized setting tells you whether the user has done a customized setting of a given device

namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared
{
    /// <summary>
    /// Boolean Writeable whose Adjustable flag is a plain public field rather than a Secured
    /// holder, so it is not created with any Tracking object.
    /// </summary>
    [Serializable]
    public sealed class CustomizedSettings_Control : Writeable<bool, Value_bool>
    {
        public bool Adjustable;

        internal CustomizedSettings_Control(String name, Tracking hasChanges, Tracking hasUpdated, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
            : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
            Adjustable = false;
        }
        //--------------------------------------------------------------------------------------------------------
        internal CustomizedSettings_Control(CustomizedSettings_Control cousin, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        {
            Adjustable = cousin.Adjustable;
        }
        //--------------------------------------------------------------------------------------------------------
        internal CustomizedSettings_Control(CustomizedSettings_Control old)
            : base(old)
        {
            Adjustable = old.Adjustable;
        }
        //--------------------------------------------------------------------------------------------------------
        protected override bool Validate(bool value)
        {
            // Delegates to Value_bool's rule, so any bool that rule accepts is valid here.
            return (Value_bool.TryValidate(value));
        }
    }

    [Serializable]
    public sealed class CustomizedSettings_Feature : Feature
    {
        /// <summary>
        /// Used as both the feature name and the control name; the trailing space is part of the
        /// string.
        /// </summary>
        public static readonly String MyName = "Customized Settings ";

        public CustomizedSettings_Control Control;
        //--------------------------------------------------------------------------------------------------------
        public CustomizedSettings_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            Control = new CustomizedSettings_Control(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue);
            Writeables = new IWriteable[]{ Control };
            ProfileControlling_ = ProfileControllingOptions.None;
        }
        //--------------------------------------------------------------------------------------------------------
        public CustomizedSettings_Feature(CustomizedSettings_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
            : base(cousin, out usability)
        {
            Control = new CustomizedSettings_Control(cousin.Control, out currentValue, out defaultValue);
            Writeables = new IWriteable[] { Control };
            ProfileControlling_ = cousin.ProfileControlling_;
        }
        //--------------------------------------------------------------------------------------------------------
        public CustomizedSettings_Feature(CustomizedSettings_Feature old)
            : base(old)
        {
            // Copies the control with its copy constructor and keeps old's profile option.
            Control = new CustomizedSettings_Control(old.Control);
            Writeables = new IWriteable[] { Control };
            ProfileControlling_ = old.ProfileControlling_;
        }
    }
}
