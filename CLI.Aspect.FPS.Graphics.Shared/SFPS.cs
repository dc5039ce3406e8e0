/*
 * Defines the FPS aspect's settings: two features of one shape, one named for AC and one for DC,
 * each holding three immutable integers (Min, Max, Step), a writeable boolean CheckedStatus and a
 * writeable integer Want that is checked against those three. Every type has three construction
 * paths: a fresh one that takes Tracking objects and a name, a cousin one that builds from a
 * linked instance, and a copy one that builds from an old instance. SFPS gets hasChanges and
 * hasUpdated from its base and hands the same two trackers to both features, so every property in
 * the aspect shares them. The Secured values that each property's base constructor produces are
 * passed up through chained out parameters to whoever constructs SFPS. Inside a feature, Min, Max,
 * Step and CheckedStatus must exist before Want, because Want keeps references to them.
 */
using System;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.FPS.Graphics.Shared
{
    //---------------------------------------------------------------------------------------------
#region BooleanWriteableProperty
    [Serializable]
    public sealed class BooleanWriteableProperty : Writeable<Boolean, Value_bool>
    {
        /// <summary>
        /// The fresh path passes the name and both trackers to the base constructor, which assigns
        /// the current and default Secured out values before the empty body runs.
        /// </summary>
        internal BooleanWriteableProperty (
            Tracking hasChanges, Tracking hasUpdated,
            out Secured<Boolean, Value_bool> currentValue,
            out Secured<Boolean, Value_bool> defaultValue,
            String myName)
            : base(myName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
            // empty
        }

        /// <summary>
        /// Builds from a cousin instance instead of a name and trackers. The base constructor still
        /// produces a new pair of Secured out values for the caller.
        /// </summary>
        internal BooleanWriteableProperty (
            BooleanWriteableProperty cousin,
            out Secured<Boolean, Value_bool> currentValue,
            out Secured<Boolean, Value_bool> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        {
            // empty
        }

        /// <summary>
        /// The copy path takes no out parameters, so it hands the caller no new Secured values.
        /// </summary>
        internal BooleanWriteableProperty (BooleanWriteableProperty old)
            : base(old)
        {
            // empty
        }

        /// <summary>
        /// Acceptance of a boolean is left entirely to Value_bool.TryValidate; this class adds no
        /// rule of its own.
        /// </summary>
        protected override bool Validate (bool value)
        {
            return Value_bool.TryValidate(value);
        }
    }
#endregion BooleanWriteableProperty

    //---------------------------------------------------------------------------------------------
#region IntegerImmutableProperty
    [Serializable]
    public sealed class IntegerImmutableProperty : Immutable<Int32, Value_int>
    {
        /// <summary>
        /// Unlike the writeable properties, this takes only the hasUpdated tracker and yields a
        /// single Secured value with no separate default.
        /// </summary>
        internal IntegerImmutableProperty (
            Tracking hasUpdated,
            out Secured<Int32, Value_int> currentValue,
            String myName)
            : base(myName, hasUpdated, out currentValue)
        {
            // empty
        }

        /// <summary>
        /// Cousin path for an immutable integer: one Secured out value, produced by the base
        /// constructor.
        /// </summary>
        internal IntegerImmutableProperty (
            IntegerImmutableProperty cousin,
            out Secured<Int32, Value_int> currentValue)
            : base(cousin, out currentValue)
        {
            // empty
        }

        /// <summary>
        /// Copy path with no out values; the enclosing feature uses it when it copies itself.
        /// </summary>
        internal IntegerImmutableProperty (IntegerImmutableProperty old)
            : base(old)
        {
            // empty
        }
    }
#endregion IntegerImmutableProperty

    //---------------------------------------------------------------------------------------------
#region IntegerStepsProperty
    [Serializable]
    public sealed partial class IntegerStepsProperty : Writeable<Int32, Value_int>
    {
        /// <summary>
        /// Min, Max, Step and CheckedStatus are stored as property objects rather than as numbers.
        /// Validate and the getters therefore read whatever those objects hold at the time of the
        /// call, not at construction.
        /// </summary>
        internal IntegerStepsProperty (
            Tracking hasChanges, Tracking hasUpdated,
            out Secured<Int32, Value_int> currentValue,
            out Secured<Int32, Value_int> defaultValue,
            IntegerImmutableProperty min,
            IntegerImmutableProperty max,
            IntegerImmutableProperty step,
            BooleanWriteableProperty checkedStatus,
            String myName)
            : base(myName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
            this._Min = min;
            this._Max = max;
            this._Step = step;
            this._CheckedStatus = checkedStatus;
        }

        /// <summary>
        /// The enclosing feature's cousin path uses this overload and passes the limit objects it
        /// has just created.
        /// </summary>
        internal IntegerStepsProperty (
            IntegerStepsProperty cousin,
            out Secured<Int32, Value_int> currentValue,
            out Secured<Int32, Value_int> defaultValue,
            IntegerImmutableProperty min,
            IntegerImmutableProperty max,
            IntegerImmutableProperty step,
            BooleanWriteableProperty checkedStatus)
            : base(cousin, out currentValue, out defaultValue)
        {
            // The limits are the given properties of the linked feature, not the cousin's.
            this._Min = min;
            this._Max = max;
            this._Step = step;
            this._CheckedStatus = checkedStatus;
        }

        /// <summary>
        /// This overload reuses the cousin's own limit objects, so the new instance and the cousin
        /// read the same Min, Max, Step and CheckedStatus.
        /// </summary>
        internal IntegerStepsProperty (
            IntegerStepsProperty cousin,
            out Secured<Int32, Value_int> currentValue,
            out Secured<Int32, Value_int> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        {
            this._Min = cousin._Min;
            this._Max = cousin._Max;
            this._Step = cousin._Step;
            this._CheckedStatus = cousin._CheckedStatus;
        }

        internal IntegerStepsProperty (
            IntegerStepsProperty old,
            IntegerImmutableProperty min,
            IntegerImmutableProperty max,
            IntegerImmutableProperty step,
            BooleanWriteableProperty checkedStatus)
            : base(old)
        {
            // The limits are the given properties: the new Min, Max, Step and CheckedStatus that
            // the enclosing feature creates in its own copy constructor, not old's.
            this._Min = min;
            this._Max = max;
            this._Step = step;
            this._CheckedStatus = checkedStatus;
        }

        /// <summary>
        /// Checks a candidate Want value against the current limits. CheckedStatus plays no part in
        /// the check.
        /// </summary>
        protected override bool Validate (int value)
        {
            // A step of zero turns off every check, so any value is accepted, including ones
            // outside Min and Max.
            if (this._Step.Current == 0)
                return true;
            // For example, with Min 30, Max 144 and Step 6: 60 passes because (60 - 30) % 6 is 0;
            // 61 fails because the remainder is 1; 150 fails because it is above Max. A negative
            // step fails the 0 < Step test, so no value is accepted.
            return ((value >= this._Min.Current) && (value <= this._Max.Current) && (0 < this._Step.Current) && (((value - this.Min) % this._Step.Current) == 0));
        }

        /// <summary>
        /// Min, Max and Step return the Current value of the linked immutable property. They are
        /// read-only here because the objects they come from are immutable.
        /// </summary>
        public int Min
        {
            get { return this._Min.Current; }
        }

        public int Max
        {
            get { return this._Max.Current; }
        }

        public int Step
        {
            get { return this._Step.Current; }
        }

        /// <summary>
        /// Exposes the linked boolean property's current value. The same object is also listed
        /// separately among the enclosing feature's Writeables.
        /// </summary>
        public bool CheckedStatus
        {
            get { return this._CheckedStatus.Current; }
        }
    }
#endregion IntegerStepsProperty

    //---------------------------------------------------------------------------------------------
#region GlobalFPSSettingsFeature
    [Serializable]
    public sealed partial class GlobalFPSSettingsFeature : Feature
    {
        /// <summary>
        /// Sets the names that the fresh constructor gives to the five properties. The field
        /// PropertyName_Enabled holds the name used for CheckedStatus.
        /// </summary>
        static GlobalFPSSettingsFeature ()
        {
            PropertyName_Mininum = @"Mininum";
            PropertyName_Maximum = @"Maximum";
            PropertyName_Step = @"Step";
            PropertyName_Want = @"Want";
            PropertyName_Enabled = @"CheckedStatus";
        }

        /// <summary>
        /// Builds a feature from scratch under SFPS.AspectName. hasUpdated reaches all five
        /// properties, but hasChanges goes only to the two writeable ones.
        /// </summary>
        internal GlobalFPSSettingsFeature (
            Tracking hasChanges,
                Tracking hasUpdated,
                out Secured<Usability, Value_Usability> usability,
                    out Secured<Boolean, Value_bool> enabledCurrent,
                    out Secured<Boolean, Value_bool> enabledDefault,
                    out Secured<Int32, Value_int> currentValue,
                    out Secured<Int32, Value_int> defaultValue,
                    out Secured<Int32, Value_int> minValue,
                    out Secured<Int32, Value_int> maxValue,
                    out Secured<Int32, Value_int> stepValue,
                    String myName)
            : base(myName, SFPS.AspectName, hasChanges, hasUpdated, out usability)
        {
            // Step, Min and Max are created first, because Want is given these very instances as
            // its limits.
            this.Step = new IntegerImmutableProperty(hasUpdated, out stepValue, GlobalFPSSettingsFeature.PropertyName_Step);
            this.Min = new IntegerImmutableProperty(hasUpdated, out minValue, GlobalFPSSettingsFeature.PropertyName_Mininum);
            this.Max = new IntegerImmutableProperty(hasUpdated, out maxValue, GlobalFPSSettingsFeature.PropertyName_Maximum);

            // The checked state is a separate writeable property, so it has its own current and
            // default Secured values, apart from Want's.
            this.CheckedStatus = new BooleanWriteableProperty(hasChanges, hasUpdated,
                out enabledCurrent, out enabledDefault, GlobalFPSSettingsFeature.PropertyName_Enabled);

            // Want gets the same Min, Max, Step and CheckedStatus objects that are stored on the
            // feature, so both read identical limits.
            this.Want = new IntegerStepsProperty(hasChanges, hasUpdated,
                out currentValue,
                out defaultValue,
                this.Min, this.Max, this.Step, this.CheckedStatus, GlobalFPSSettingsFeature.PropertyName_Want);

            // Each of the five properties appears in exactly one of the two arrays: the three
            // integer limits are Immutables, and CheckedStatus and Want are Writeables.
            this.Immutables = new IImmutable[] { this.Min, this.Max, this.Step, };
            this.Writeables = new IWriteable[] { this.CheckedStatus, this.Want, };
        }

        /// <summary>
        /// Cousin path: every property is built from the matching property of the cousin feature,
        /// and each step produces new Secured out values for the caller.
        /// </summary>
        internal GlobalFPSSettingsFeature (
            GlobalFPSSettingsFeature cousin,
                out Secured<Usability, Value_Usability> usability,
                    out Secured<Boolean, Value_bool> enabledCurrent,
                    out Secured<Boolean, Value_bool> enabledDefault,
                    out Secured<Int32, Value_int> currentValue,
                    out Secured<Int32, Value_int> defaultValue,
                    out Secured<Int32, Value_int> minValue,
                    out Secured<Int32, Value_int> maxValue,
                    out Secured<Int32, Value_int> stepValue)
            : base(cousin, out usability)
        {
            // As in the fresh path, the limits come before Want so that Want can take these new
            // instances.
            this.Step = new IntegerImmutableProperty(cousin.Step, out stepValue);
            this.Min = new IntegerImmutableProperty(cousin.Min, out minValue);
            this.Max = new IntegerImmutableProperty(cousin.Max, out maxValue);

            this.CheckedStatus = new BooleanWriteableProperty(cousin.CheckedStatus, out enabledCurrent, out enabledDefault);

            // Want is linked through cousin.Want, and its limits are the linked Step, Min, Max
            // and CheckedStatus made above.
            this.Want = new IntegerStepsProperty(cousin.Want,
                out currentValue,
                out defaultValue,
                this.Min, this.Max, this.Step, this.CheckedStatus);

            this.Immutables = new IImmutable[] { this.Min, this.Max, this.Step, };
            this.Writeables = new IWriteable[] { this.CheckedStatus, this.Want, };
        }

        /// <summary>
        /// Copy path: each property is copied from old, and no Secured values are handed out.
        /// </summary>
        internal GlobalFPSSettingsFeature (GlobalFPSSettingsFeature old)
            : base(old)
        {
            // The limits are copied first so that the copied Want can be pointed at them rather
            // than at old's limits.
            this.Step = new IntegerImmutableProperty(old.Step);
            this.Min = new IntegerImmutableProperty(old.Min);
            this.Max = new IntegerImmutableProperty(old.Max);

            this.CheckedStatus = new BooleanWriteableProperty(old.CheckedStatus);

            // Want is copied from old.Want, and its limits are the Min, Max, Step and
            // CheckedStatus created just above.
            this.Want = new IntegerStepsProperty(old.Want, this.Min, this.Max, this.Step, this.CheckedStatus);

            // The arrays are rebuilt from the new instances, so no entry refers to a property of
            // old.
            this.Immutables = new IImmutable[] { this.Min, this.Max, this.Step, };
            this.Writeables = new IWriteable[] { this.CheckedStatus, this.Want, };
        }
    }
#endregion GlobalFPSSettingsFeature

    //---------------------------------------------------------------------------------------------
#region SFPS
    [Serializable]
    public sealed partial class SFPS : SAspect
    {
        /// <summary>
        /// Sets the aspect name that is passed to both the SFPS base and the feature base, and the
        /// names that the fresh constructor gives to the two features.
        /// </summary>
        static SFPS ()
        {
            AspectName = @"FPS";
            ACFPSSettings_Name = @"GlobalACFPSSettings";
            DCFPSSettings_Name = @"GlobalDCFPSSettings";
        }

        /// <summary>
        /// Fresh path. The base constructor assigns hasChanges and hasUpdated as out values, so
        /// they are already set when the body passes them to both features. The AC and DC groups of
        /// out parameters each return one feature's nine Secured values.
        /// </summary>
        public SFPS (IAspect iAspect,
            out Secured<Usability, Value_Usability> usabilityAspect,
            out Tracking hasChanges, out Tracking hasUpdated, ProfileControllingOptions profileOptions,
            bool nulldriver,

                    out Secured<Boolean, Value_bool> GACFPSEnabled_Current,
                    out Secured<Boolean, Value_bool> GACFPSEnabled_Default,
                    out Secured<Int32, Value_int> GACFPS_Current,
                    out Secured<Int32, Value_int> GACFPS_Default,
                    out Secured<Int32, Value_int> GACFPS_Min,
                    out Secured<Int32, Value_int> GACFPS_Max,
                    out Secured<Int32, Value_int> GACFPS_Step,
                out Secured<Usability, Value_Usability> usabilityGlobalACFPSSettings,

                    out Secured<Boolean, Value_bool> GDCFPSEnabled_Current,
                    out Secured<Boolean, Value_bool> GDCFPSEnabled_Default,
                    out Secured<Int32, Value_int> GDCFPS_Current,
                    out Secured<Int32, Value_int> GDCFPS_Default,
                    out Secured<Int32, Value_int> GDCFPS_Min,
                    out Secured<Int32, Value_int> GDCFPS_Max,
                    out Secured<Int32, Value_int> GDCFPS_Step,
                out Secured<Usability, Value_Usability> usabilityGlobalDCFPSSettings)

            : base(SFPS.AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, nulldriver)

        {
            // The AC feature fills the GACFPS outputs and its own usability output, in the order
            // the feature constructor declares them.
            this.GlobalACFPSSettings = new GlobalFPSSettingsFeature(hasChanges, hasUpdated,
                out usabilityGlobalACFPSSettings,
                    out GACFPSEnabled_Current,
                    out GACFPSEnabled_Default,
                    out GACFPS_Current,
                    out GACFPS_Default,
                    out GACFPS_Min,
                    out GACFPS_Max,
                    out GACFPS_Step,

                    SFPS.ACFPSSettings_Name);

            // The DC feature is built the same way but fills the GDCFPS outputs. It shares the AC
            // feature's trackers.
            this.GlobalDCFPSSettings = new GlobalFPSSettingsFeature(hasChanges, hasUpdated,
                out usabilityGlobalDCFPSSettings,
                    out GDCFPSEnabled_Current,
                    out GDCFPSEnabled_Default,
                    out GDCFPS_Current,
                    out GDCFPS_Default,
                    out GDCFPS_Min,
                    out GDCFPS_Max,
                    out GDCFPS_Step,

                    SFPS.DCFPSSettings_Name
                );

            // Features lists AC first and DC second.
            this.Features = new Feature[] { this.GlobalACFPSSettings, this.GlobalDCFPSSettings, };
        }

        /// <summary>
        /// Cousin path. It has no nulldriver parameter; the base receives the cousin instead, and
        /// each feature is built from the cousin's matching feature.
        /// </summary>
        public SFPS (IAspect iAspect,
            out Secured<Usability, Value_Usability> usabilityAspect,
            out Tracking hasChanges, out Tracking hasUpdated, ProfileControllingOptions profileOptions,

                    out Secured<Boolean, Value_bool> GACFPSEnabled_Current,
                    out Secured<Boolean, Value_bool> GACFPSEnabled_Default,
                    out Secured<Int32, Value_int> GACFPS_Current,
                    out Secured<Int32, Value_int> GACFPS_Default,
                    out Secured<Int32, Value_int> GACFPS_Min,
                    out Secured<Int32, Value_int> GACFPS_Max,
                    out Secured<Int32, Value_int> GACFPS_Step,
                out Secured<Usability, Value_Usability> usabilityGlobalACFPSSettings,

                    out Secured<Boolean, Value_bool> GDCFPSEnabled_Current,
                    out Secured<Boolean, Value_bool> GDCFPSEnabled_Default,
                    out Secured<Int32, Value_int> GDCFPS_Current,
                    out Secured<Int32, Value_int> GDCFPS_Default,
                    out Secured<Int32, Value_int> GDCFPS_Min,
                    out Secured<Int32, Value_int> GDCFPS_Max,
                    out Secured<Int32, Value_int> GDCFPS_Step,
                out Secured<Usability, Value_Usability> usabilityGlobalDCFPSSettings,

            SFPS cousin)
            : base(SFPS.AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, cousin)

        {
            // Pairs AC with AC, so the AC outputs come from cousin.GlobalACFPSSettings.
            this.GlobalACFPSSettings = new GlobalFPSSettingsFeature(cousin.GlobalACFPSSettings, out usabilityGlobalACFPSSettings,
                    out GACFPSEnabled_Current,
                    out GACFPSEnabled_Default,
                    out GACFPS_Current,
                    out GACFPS_Default,
                    out GACFPS_Min,
                    out GACFPS_Max,
                    out GACFPS_Step);

            // Pairs DC with DC, so the DC outputs come from cousin.GlobalDCFPSSettings.
            this.GlobalDCFPSSettings = new GlobalFPSSettingsFeature(cousin.GlobalDCFPSSettings, out usabilityGlobalDCFPSSettings,
                    out GDCFPSEnabled_Current,
                    out GDCFPSEnabled_Default,
                    out GDCFPS_Current,
                    out GDCFPS_Default,
                    out GDCFPS_Min,
                    out GDCFPS_Max,
                    out GDCFPS_Step);

            this.Features = new Feature[] { this.GlobalACFPSSettings, this.GlobalDCFPSSettings, };
        }

        /// <summary>
        /// Copy path. Both features are copied from old, and no trackers or Secured values are
        /// handed out.
        /// </summary>
        public SFPS (SFPS old)
            : base(old)
        {
            this.GlobalACFPSSettings = new GlobalFPSSettingsFeature(old.GlobalACFPSSettings);
            this.GlobalDCFPSSettings = new GlobalFPSSettingsFeature(old.GlobalDCFPSSettings);
            // The Features array is rebuilt from the new copies, not taken from old.
            this.Features = new Feature[] { this.GlobalACFPSSettings, this.GlobalDCFPSSettings, };
        }
    }
#endregion SFPS
}
