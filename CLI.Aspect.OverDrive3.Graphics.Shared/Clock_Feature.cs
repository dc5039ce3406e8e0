/*
 * Models a writable integer clock setting with range and step data beside it. Clock_Control
 * extends Writeable with five extra Secured holders: the actual value, tracked by hasChanges, and
 * min, max, step and user agreement, tracked by hasUpdated. Clock_Feature creates the control with
 * the same name and the same out parameters, then lists it as its only writeable. Validate ties
 * these together, since the limits and agreement that the caller fills in through the out holders
 * decide which values a write accepts.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.OverDrive3.Graphics.Shared
{
    [Serializable]
    public sealed class Clock_Control : Writeable<int, Value_int>
    {
        /// <summary>
        /// Held beside the base's current and default values; Validate reads the limits and
        /// agreement, and the getters read all of them.
        /// </summary>
        private Secured<int, Value_int> MinLimit_, MaxLimit_, Step_, Actual_;
        private Secured<string, Value_string> UserAgreement_;

        internal Clock_Control(Tracking hasChanges, Tracking hasUpdated
            , out Secured<int, Value_int> currentValue
            , out Secured<int, Value_int> defaultValue
            , out Secured<int, Value_int> actualValue
            , out Secured<int, Value_int> minValue
            , out Secured<int, Value_int> maxValue
            , out Secured<int, Value_int> stepValue
            , out Secured<string, Value_string> userAgreement
            , string MyName

        ) : base( MyName, hasChanges, hasUpdated
                , out currentValue, out defaultValue
        ) {
            // Each holder is stored in the field and also returned through the matching out
            // parameter, so the caller and this control refer to the same object.
            Actual_     = actualValue   = new Secured<int, Value_int>(hasChanges);
            MinLimit_   = minValue      = new Secured<int, Value_int>(hasUpdated);
            MaxLimit_   = maxValue      = new Secured<int, Value_int>(hasUpdated);
            Step_       = stepValue     = new Secured<int, Value_int>(hasUpdated);
            UserAgreement_ = userAgreement = new Secured<string, Value_string>(hasUpdated);
        }

        internal Clock_Control(Clock_Control cousin
            , out Secured<int, Value_int> currentValue
            , out Secured<int, Value_int> defaultValue
            , out Secured<int, Value_int> actualValue
            , out Secured<int, Value_int> minValue
            , out Secured<int, Value_int> maxValue
            , out Secured<int, Value_int> stepValue
            , out Secured<string, Value_string> userAgreement
        ) : base(cousin, out currentValue, out defaultValue ) {
            // Takes the cousin's own holders rather than new ones, so both controls share these
            // extra values and a change through one is seen by the other.
            Actual_     = actualValue   = cousin.Actual_;
            MinLimit_   = minValue      = cousin.MinLimit_;
            MaxLimit_   = maxValue      = cousin.MaxLimit_;
            Step_       = stepValue     = cousin.Step_;
            UserAgreement_ = userAgreement = cousin.UserAgreement_;
        }

        internal Clock_Control(Clock_Control old) : base(old)
        {
            // Builds separate Secured instances from the old control's holders, unlike the cousin
            // form, which shares them.
            Actual_     = new Secured<int, Value_int>(old.Actual_);
            MinLimit_   = new Secured<int, Value_int>(old.MinLimit_);
            MaxLimit_   = new Secured<int, Value_int>(old.MaxLimit_);
            Step_       = new Secured<int, Value_int>(old.Step_);
            UserAgreement_ = new Secured<string, Value_string>(old.UserAgreement_);
        }

        /// <summary>
        /// The checks run in order and stop at the first failure. If MinLimit is larger than
        /// MaxLimit, no value can pass, the default included.
        /// </summary>
        protected override bool Validate(int value)
        {
            // Both limits are inclusive. With min 500 and max 2000, the values 500 and 2000 pass
            // and 2001 fails. Step is not checked here, so values off the step grid still pass
            // this check. Before the user agreed (the agreement date is DateTime.MinValue) only the
            // card's own clock, the default, passes.
            return (UserAgreement_.Value.Value != DateTime.MinValue.ToString() || value == Default)
                && Value_int.TryValidate(value)
                && value <= MaxLimit_.Value.Value
                && value >= MinLimit_.Value.Value
            ;
        }

        public int MinLimit => MinLimit_.Value.Value;
        public int MaxLimit => MaxLimit_.Value.Value;
        public int Step => Step_.Value.Value;
        public int Actual => Actual_.Value.Value;
        public string UserAgreement
        {
            get => UserAgreement_.Value.Value;
            // Writing the agreement changes what Validate accepts on the next write.
            set { UserAgreement_.SetValue(value); }
        }
    }

    [Serializable]
    public sealed class Clock_Feature : Feature
    {
        public readonly Clock_Control Control;

        internal Clock_Feature(Tracking hasChanges, Tracking hasUpdated
            , out Secured<Usability, Value_Usability> usability
            , out Secured<int, Value_int> currentValue
            , out Secured<int, Value_int> defaultValue
            , out Secured<int, Value_int> actualValue
            , out Secured<int, Value_int> minValue
            , out Secured<int, Value_int> maxValue
            , out Secured<int, Value_int> stepValue
            , out Secured<string, Value_string> userAgreement
            , string MyName
        ) : base(MyName, hasChanges, hasUpdated, out usability)
        {
            // The feature's name is also given to the control, so both carry the same name.
            Control = new Clock_Control( hasChanges, hasUpdated
                , out currentValue, out defaultValue, out actualValue
                , out minValue, out maxValue, out stepValue, out userAgreement
                , MyName
            );
            // Set only after Control exists, with the control as the feature's only writeable.
            base.Writeables = new IWriteable[] { Control };
        }

        internal Clock_Feature(Clock_Feature cousin
            , out Secured<Usability, Value_Usability> usability
            , out Secured<int, Value_int> currentValue
            , out Secured<int, Value_int> defaultValue
            , out Secured<int, Value_int> actualValue
            , out Secured<int, Value_int> minValue
            , out Secured<int, Value_int> maxValue
            , out Secured<int, Value_int> stepValue
            , out Secured<string, Value_string> userAgreement
        ) : base(cousin, out usability)
        {
            // Forwards the cousin's control, so the new feature shares its extra holders just as
            // Clock_Control's cousin form does.
            Control = new Clock_Control( cousin.Control
                , out currentValue, out defaultValue, out actualValue
                , out minValue, out maxValue, out stepValue, out userAgreement
            );
            base.Writeables = new IWriteable[] { Control };
        }

        internal Clock_Feature(Clock_Feature old) : base(old)
        {
            // Copies the old control through its copy constructor before registering it.
            Control = new Clock_Control(old.Control);
            base.Writeables = new IWriteable[] { Control };
        }
    }
}
