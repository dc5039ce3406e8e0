/*
 * The demo aspect's three settings are built here as features. Each feature wraps exactly one
 * writeable control: an int control for the screen saver index, an int control for the wait time,
 * and a bool control for the password. A feature's first constructor passes the shared Tracking
 * objects to its base and to its control. Through out parameters it returns the Secured handles
 * for usability, current value and default value, so whoever builds the feature can reach them.
 * The copy constructors build a new control from the old one's and a new Writeables array, so a
 * copy never lists the original's control. Validation is left wholly to Value_int and Value_bool.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DemoAspect.Demo.Shared
{
    /// <summary>
    /// The chosen screen saver: its index in SDemoAspect.screenSaverList, 0 being no screen saver.
    /// </summary>
    [Serializable]
    public sealed class ScreenSaver_Feature : Feature
    {
        /// <summary>
        /// The name handed to the base constructor; being static, every ScreenSaver_Feature carries
        /// the same one.
        /// </summary>
        public static readonly string MyName = "ScreenSaver";
        /// <summary>
        /// Readonly and set in both constructors, so a feature never changes which control object
        /// it holds.
        /// </summary>
        public readonly ScreenSaver_Control Control;

        /// <summary>
        /// The base assigns usability before this body runs, and the control assigns currentValue
        /// and defaultValue, so all three out parameters are set when the constructor returns.
        /// </summary>
        internal ScreenSaver_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue) : base(MyName, hasChanges, hasUpdated, out usability)
        {
            Control = new ScreenSaver_Control(hasChanges, hasUpdated, out currentValue, out defaultValue);
            // Lists the single control as the feature's only writeable; every feature in this file
            // keeps this one-element shape.
            Writeables = new IWriteable[] { Control };
        }

        internal ScreenSaver_Feature(ScreenSaver_Feature old) : base(old)
        {
            // A new control built from the old feature's control, so the copy and the original
            // hold different control objects.
            Control = new ScreenSaver_Control(old.Control);
            Writeables = new IWriteable[] { Control };
        }
    }

    [Serializable]
    public sealed class ScreenSaver_Control : Writeable<int, Value_int>
    {
        /// <summary>
        /// The control's own name, a separate value from the feature's MyName.
        /// </summary>
        public static readonly string MyName = "ScreenSaver_Control";

        internal ScreenSaver_Control(Tracking hasChanges, Tracking hasUpdated, out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }

        internal ScreenSaver_Control(ScreenSaver_Control old) : base(old)
        {
        }

        /// <summary>
        /// Adds no range of its own: any int that Value_int.TryValidate accepts passes, so the
        /// index is not checked against screenSaverList here.
        /// </summary>
        protected override bool Validate(int value)
        {
            return Value_int.TryValidate(value);
        }
    }

    /// <summary>
    /// The minutes without input before the screen saver starts.
    /// </summary>
    [Serializable]
    public sealed class WaitTime_Feature : Feature
    {
        public static readonly string MyName = "WaitTime";
        public readonly WaitTime_Control Control;

        /// <summary>
        /// Built exactly like ScreenSaver_Feature; only the name and the control type differ.
        /// </summary>
        internal WaitTime_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue) : base(MyName, hasChanges, hasUpdated, out usability)
        {
            Control = new WaitTime_Control(hasChanges, hasUpdated, out currentValue, out defaultValue);
            Writeables = new IWriteable[] { Control };
        }

        internal WaitTime_Feature(WaitTime_Feature old) : base(old)
        {
            Control = new WaitTime_Control(old.Control);
            Writeables = new IWriteable[] { Control };
        }
    }

    [Serializable]
    public sealed class WaitTime_Control : Writeable<int, Value_int>
    {
        public static readonly string MyName = "WaitTime_Control";

        internal WaitTime_Control(Tracking hasChanges, Tracking hasUpdated, out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }

        internal WaitTime_Control(WaitTime_Control old) : base(old)
        {
        }

        /// <summary>
        /// As with the screen saver, no bound is added here, so the minutes are limited only by
        /// what Value_int.TryValidate rejects.
        /// </summary>
        protected override bool Validate(int value)
        {
            return Value_int.TryValidate(value);
        }
    }

    /// <summary>
    /// Whether ending the screen saver asks for the password.
    /// </summary>
    [Serializable]
    public sealed class Password_Feature : Feature
    {
        public static readonly string MyName = "Password";
        public readonly Password_Control Control;

        /// <summary>
        /// Same shape as the int features, but the control and both value handles carry a bool.
        /// </summary>
        internal Password_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue) : base(MyName, hasChanges, hasUpdated, out usability)
        {
            Control = new Password_Control(hasChanges, hasUpdated, out currentValue, out defaultValue);
            Writeables = new IWriteable[] { Control };
        }

        internal Password_Feature(Password_Feature old) : base(old)
        {
            Control = new Password_Control(old.Control);
            Writeables = new IWriteable[] { Control };
        }
    }

    [Serializable]
    public sealed class Password_Control : Writeable<bool, Value_bool>
    {
        public static readonly string MyName = "Password_Control";

        internal Password_Control(Tracking hasChanges, Tracking hasUpdated, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }

        internal Password_Control(Password_Control old) : base(old)
        {
        }

        /// <summary>
        /// Defers wholly to Value_bool.TryValidate; this class adds no rule.
        /// </summary>
        protected override bool Validate(bool value)
        {
            return Value_bool.TryValidate(value);
        }
    }
}
