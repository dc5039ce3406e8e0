/*
 * Models a writable boolean switch: Enabled_Control extends Writeable with a current and a default
 * value, tracked by hasChanges and hasUpdated, and Enabled_Feature holds it as its single
 * writeable. The feature's three constructors match the control's fresh, cousin and copy forms.
 * They pass the Secured holders out to the caller and register the control in base.Writeables once
 * it exists. The same name is given to both feature and control.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.OverDrive3.Graphics.Shared
{
    [Serializable]
    public sealed class Enabled_Control : Writeable<bool, Value_bool>
    {
        internal Enabled_Control(
              Tracking hasChanges, Tracking hasUpdated
            , out Secured<bool, Value_bool> currentValue
            , out Secured<bool, Value_bool> defaultValue
            , string MyName
        ) : base(MyName, hasChanges, hasUpdated
                , out currentValue, out defaultValue
        ) { }

        internal Enabled_Control(Enabled_Control cousin
            , out Secured<bool, Value_bool> currentValue
            , out Secured<bool, Value_bool> defaultValue
        ) : base(cousin, out currentValue, out defaultValue ) { }

        internal Enabled_Control(Enabled_Control old) : base(old) { }

        /// <summary>
        /// Accepts any value that Value_bool.TryValidate accepts; unlike the clock setting, there
        /// are no limits or agreement to check.
        /// </summary>
        protected override bool Validate(bool value)
        {
            return Value_bool.TryValidate(value);
        }
    }

    [Serializable]
    public sealed class Enabled_Feature : Feature
    {
        public readonly Enabled_Control Control;

        internal Enabled_Feature(Tracking hasChanges, Tracking hasUpdated
            , out Secured<Usability, Value_Usability> usability
            , out Secured<bool, Value_bool> currentValue
            , out Secured<bool, Value_bool> defaultValue
            , string MyName
        ) : base(MyName, hasChanges, hasUpdated, out usability)
        {
            Control = new Enabled_Control(hasChanges, hasUpdated, out currentValue, out defaultValue, MyName);
            base.Writeables = new IWriteable[] { Control };
        }

        internal Enabled_Feature(Enabled_Feature cousin
            , out Secured<Usability, Value_Usability> usability
            , out Secured<bool, Value_bool> currentValue
            , out Secured<bool, Value_bool> defaultValue
        ) : base(cousin, out usability)
        {
            // Passes the cousin's control, so the out holders come from the cousin form of
            // Enabled_Control.
            Control = new Enabled_Control(cousin.Control, out currentValue, out defaultValue);
            base.Writeables = new IWriteable[] { Control };
        }

        internal Enabled_Feature(Enabled_Feature old) : base(old)
        {
            Control = new Enabled_Control(old.Control);
            base.Writeables = new IWriteable[] { Control };
        }
    }
}
