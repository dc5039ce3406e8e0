/*
 * Models the OverDrive 3 aspect as a tree of serializable settings. SOverDrive3 holds one
 * SOverDriveFeature, which wraps the SProperty objects passed in as two enable toggles, a
 * temperature status and two clock settings. The clock settings filter writes made through T.
 * Until a user agreement date is set, a write restores the stored current value. After that, a
 * write is accepted only inside the min–max range. Limits, step, current value and agreement date
 * live on the setting object, while the live value lives in the wrapped SProperty_Int.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.OverDrive3.Graphics.Shared {
    [Serializable]
    public abstract partial class SPropertySetting_OverDrive : SPropertySetting_Int {
        /// <summary>
        /// R goes to the base and is also kept in _R, the property that T reads and writes. The
        /// arguments are stored as given, with no check that MinIn is at most MaxIn or that
        /// CurrentIn lies between them.
        /// </summary>
        protected SPropertySetting_OverDrive(SProperty_Int R,
                                             Int32 MinIn,
                                             Int32 MaxIn,
                                             Int32 CurrentIn,
                                             Int32 StepIn,
                                             DateTime UserAgreementIn,
                                             String NameIn)
            : base(R, NameIn) {
            _MinLimit = MinIn;
            _MaxLimit = MaxIn;
            _Step = StepIn;
            _Current = CurrentIn;
            _UserAgreement = UserAgreementIn;
            _R = R;
        }

        // **************************************
        // Min
        // **************************************
        public Int32 MinLimit {
            get { return _MinLimit; }
            // Changing MinLimit or MaxLimit changes what Validate accepts on the next write to T;
            // nothing keeps the two in order.
            set { _MinLimit = value; }
        }

        // **************************************
        // Max
        // **************************************
        public Int32 MaxLimit {
            get { return _MaxLimit; }
            set { _MaxLimit = value; }
        }

        // **************************************
        // Step
        // **************************************
        public Int32 Step {
            get { return _Step; }
            // Step is only stored here; neither Validate nor T checks that a written value falls
            // on a step.
            set { _Step = value; }
        }

        // **************************************
        // Current
        // **************************************
        public Int32 Current {
            get { return _Current; }
            // Current is the value T writes back to the property while no user agreement is
            // recorded.
            set { _Current = value; }
        }

        // **************************************
        // UserAgreement
        // **************************************
        public DateTime UserAgreement {
            get { return _UserAgreement; }
            // DateTime.MinValue here means that no agreement has been given, which locks T to
            // Current.
            set { _UserAgreement = value; }
        }

        // **************************************
        // Validate
        // **************************************
        protected override Boolean Validate(Int32 Source) {
            Boolean Retval = false;

            // Both bounds are inclusive. With Min 300 and Max 500, the values 300 and 500 pass and
            // 501 fails. If Min is greater than Max, no value passes.
            if ((Source >= _MinLimit) && (Source <= _MaxLimit)) {
                Retval = true;
            }

            return Retval;
        }

        public override Int32 T {
            set {
                // Without an agreement, the requested value is discarded. For example, with
                // Current 400, a write of 450 leaves V at 400.
                if (_UserAgreement.Equals(DateTime.MinValue)) {
                    _R.V = _Current;
                } else if (Validate(value)) {
                    _R.V = value;
                }
            }

            // The getter returns the wrapped property's value rather than any field of this
            // setting, so it reflects writes made to R by other code.
            get { return _R.V; }
        }
    }

    [Serializable]
    public sealed class SOverDrive_Control : SPropertySetting_OverDrive {
        public SOverDrive_Control(SProperty_Int R,
                                Int32 MinIn,
                                Int32 MaxIn,
                                Int32 CurrentIn,
                                Int32 StepIn,
                                DateTime UserAgreementIn,
                                String NameIn)
            : base(R, MinIn, MaxIn, CurrentIn, StepIn, UserAgreementIn, NameIn) {
        }
    }

    [Serializable]
    public abstract partial class SPropertySetting_Temperature : SPropertyStatus_Int {
        /// <summary>
        /// Temperature derives from the status base rather than the setting base, and its limits
        /// can only be set here because the properties below have no setters.
        /// </summary>
        protected SPropertySetting_Temperature(SProperty_Int R,
                                             Int32 MinIn,
                                             Int32 MaxIn,
                                             String Name)
            : base(R, Name) {
            _MinLimit = MinIn;
            _MaxLimit = MaxIn;
        }

        // **************************************
        // Min
        // **************************************
        public Int32 MinLimit {
            get { return _MinLimit; }
        }

        // **************************************
        // Max
        // **************************************
        public Int32 MaxLimit {
            get { return _MaxLimit; }
        }

        /// <summary>
        /// Always returns false for temperature, whatever value the wrapped property holds.
        /// </summary>
        public override Boolean UnApplied() {
            return false;
        }
    }

    [Serializable]
    public sealed class STemperature_Control : SPropertySetting_Temperature {
        public STemperature_Control(SProperty_Int R,
                                Int32 MinIn,
                                Int32 MaxIn,
                                String Name)
            : base(R, MinIn, MaxIn, Name) {
        }
    }

    [Serializable]
    public sealed partial class SOverDriveFeature : SFeature {
        public SOverDriveFeature(SProperty_Bool Enabled_3DOnly, 
                                 SProperty_Bool Enabled_Logon, 
                                 SProperty_Int Temperature_C,
                                 Int32 MinTemperature,
                                 Int32 MaxTemperature,
                                 SProperty_Int CoreClock_C,
                                 Int32 MinCoreClock,
                                 Int32 MaxCoreClock,
                                 Int32 CurrentCoreClock,
                                 Int32 StepCoreClock,
                                 SProperty_Int MemoryClock_C,
                                 Int32 MinMemoryClock,
                                 Int32 MaxMemoryClock,
                                 Int32 CurrentMemoryClock,
                                 Int32 StepMemoryClock,
                                 DateTime UserAgreement)
            : base("Overdrive3") {
            // The two toggles wrap their boolean properties directly, with labels fixed here.
            Enable3D = new SEnabled_Control(Enabled_3DOnly, "Enable OD3 for 3D Only");
            EnableLogon = new SEnabled_Control(Enabled_Logon, "Enable new settings at logon");
            Temperature = new STemperature_Control(Temperature_C, 
                                                   MinTemperature,
                                                   MaxTemperature,
                                                   "Core Temperature");
            // Both clock controls receive the same UserAgreement date, so one recorded agreement
            // unlocks writes to core and memory clocks together.
            CoreClock = new SOverDrive_Control(CoreClock_C, 
                                                 MinCoreClock, 
                                                 MaxCoreClock,
                                                 CurrentCoreClock,
                                                 StepCoreClock,
                                                 UserAgreement,
                                                 "CoreClock");
            MemoryClock = new SOverDrive_Control(MemoryClock_C,
                                                   MinMemoryClock,
                                                   MaxMemoryClock,
                                                   CurrentMemoryClock,
                                                   StepMemoryClock,
                                                   UserAgreement,
                                                   "MemoryClock");
            // The array holds four entries in this order: the two toggles, then core clock, then
            // memory clock. The temperature control is reachable only through Temperature.
            _SProperties = new SProperty[] {Enable3D, EnableLogon, CoreClock, MemoryClock};
        }
    }

    [Serializable]
    public sealed partial class SOverDrive3 : SAspect {
        public SOverDrive3(IAspect iAspect,
                           SProperty_Bool Enabled_3DOnly, 
                           SProperty_Bool Enabled_Logon, 
                           SProperty_Int Temperature_C,
                           Int32 MinTemperature,
                           Int32 MaxTemperature,
                           SProperty_Int CoreClock_C,
                           Int32 MinCoreClock,
                           Int32 MaxCoreClock,
                           Int32 CurrentCoreClock,
                           Int32 StepCoreClock,
                           SProperty_Int MemoryClock_C,
                           Int32 MinMemoryClock,
                           Int32 MaxMemoryClock,
                           Int32 CurrentMemoryClock,
                           Int32 StepMemoryClock,
                           DateTime UserAgreement) : base("Overdrive3", iAspect) {
            // All arguments are forwarded unchanged, so SOverDriveFeature does the construction
            // work and this aspect only wraps it.
            OverDrive = new SOverDriveFeature(Enabled_3DOnly,
                                              Enabled_Logon, 
                                              Temperature_C,
                                              MinTemperature,
                                              MaxTemperature,
                                              CoreClock_C,
                                              MinCoreClock,
                                              MaxCoreClock,
                                              CurrentCoreClock,
                                              StepCoreClock,
                                              MemoryClock_C,
                                              MinMemoryClock,
                                              MaxMemoryClock,
                                              CurrentMemoryClock,
                                              StepMemoryClock,
                                              UserAgreement);
            // The aspect exposes exactly one feature.
            _SFeatures = new SFeature[] {OverDrive};
            // Profile support is switched on in both constructors.
            _supportProfile = true;
        }

        /// <summary>
        /// Builds a new aspect for a different IAspect from the feature and feature list of
        /// sOverdrive3 instead of constructing new controls. A null sOverdrive3 throws
        /// NullReferenceException on the first member access.
        /// </summary>
        public SOverDrive3(IAspect iAspect, SOverDrive3 sOverdrive3)
            : base("Overdrive3", iAspect) {
            OverDrive = sOverdrive3.OverDrive;
            _SFeatures = sOverdrive3._SFeatures;
            _supportProfile = true;
        }
    }
}
