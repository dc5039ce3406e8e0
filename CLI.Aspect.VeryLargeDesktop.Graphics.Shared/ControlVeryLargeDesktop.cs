/*
 * Wraps VeryLargeDesktopInfo for the settings framework, in layers. Value_VeryLargeDesktopInfo
 * holds a private copy of the info and compares, parses and clones through it.
 * VeryLargeDesktopInfo_Control is the single writeable setting built on that wrapper.
 * VeryLargeDesktopInfo_Feature exposes the control, and SVeryLargeDesktop is the aspect that owns
 * the feature plus participant, arrangement and state data. Each of the three classes has a fresh
 * constructor, a cousin constructor and a copy constructor: fresh ones create the shared objects
 * and hand them back through out parameters, cousin ones reuse the cousin's objects, and copy ones
 * take over an existing instance.
 */
using System;
using System.Collections.Generic;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.VeryLargeDesktop.Graphics.Shared
{
    [Serializable]
    public struct Value_VeryLargeDesktopInfo: IValue<VeryLargeDesktopInfo>, IEquatable<VeryLargeDesktopInfo>
    {
        /// <summary>
        /// Holds its own instance: the constructor and the setter copy incoming values, so the
        /// participant list is never the caller's list.
        /// </summary>
        private VeryLargeDesktopInfo Value_;
        public override string ToString()
        { return Value_.ToString(); }

        public Value_VeryLargeDesktopInfo(VeryLargeDesktopInfo value)
        {
            // The copy constructor builds a new participant list, so later changes to the
            // argument's list do not reach this wrapper; -1 entries are dropped on the way.
            Value_ = new VeryLargeDesktopInfo(value);
        }

        public VeryLargeDesktopInfo Value
        {
            get
            {
                return Value_;
            }
            set
            {
                // TryValidate accepts every value, so any assignment reaches the clone step.
                if (TryValidating(value))
                {
                    Value_ = GetClone(value);
                }
            }
        }

        /// <summary>
        /// Reads the same text layout that VeryLargeDesktopInfo.ToString writes.
        /// </summary>
        public static bool TryParse(string s, out VeryLargeDesktopInfo result)
        { return VeryLargeDesktopInfo.TryParse(s, out result); }
        public bool TryParsing(string s, out VeryLargeDesktopInfo result)
        { return TryParse(s, out result); }
        
        public bool Equals(VeryLargeDesktopInfo value)
        { return Equals(value, false); }
        /// <summary>
        /// With the flag set, two values that both have Status false compare equal whatever their
        /// arrangements and participants.
        /// </summary>
        public bool Equals(VeryLargeDesktopInfo value, bool checkSlavesOnlyVeryLargeDesktopEnable)
        { return Value_.Equals(value, checkSlavesOnlyVeryLargeDesktopEnable); }
        /// <summary>
        /// A boxed Value_VeryLargeDesktopInfo is not equal here, because
        /// VeryLargeDesktopInfo.Equals(Object) requires the exact type VeryLargeDesktopInfo.
        /// </summary>
        public override bool Equals(Object obj)
        { return Value_.Equals(obj); }
        public override int GetHashCode()
        { return Value_.GetHashCode(); }

        public static bool TryValidate(VeryLargeDesktopInfo value)
        {
            return true;
        }
        public bool TryValidating(VeryLargeDesktopInfo value)
        { return TryValidate(value); }
        public VeryLargeDesktopInfo GetClone(VeryLargeDesktopInfo value)
        { return new VeryLargeDesktopInfo(value); }
    }

    [Serializable]
    public sealed class VeryLargeDesktopInfo_Control : Writeable<VeryLargeDesktopInfo, Value_VeryLargeDesktopInfo>
    {
        public static readonly String MyName = "VeryLargeDesktop_Control";

        /// <summary>
        /// Fresh control: passes the tracking objects to the base, which supplies the current and
        /// default value holders through the out parameters.
        /// </summary>
        internal VeryLargeDesktopInfo_Control(Tracking hasChanges, Tracking hasUpdated,
            out Secured<VeryLargeDesktopInfo, Value_VeryLargeDesktopInfo> currentValue,
            out Secured<VeryLargeDesktopInfo, Value_VeryLargeDesktopInfo> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }

        /// <summary>
        /// Built from a cousin control; the base receives the cousin and fills the out holders.
        /// </summary>
        internal VeryLargeDesktopInfo_Control(VeryLargeDesktopInfo_Control cousin,
            out Secured<VeryLargeDesktopInfo, Value_VeryLargeDesktopInfo> currentValue,
            out Secured<VeryLargeDesktopInfo, Value_VeryLargeDesktopInfo> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        {
        }

        internal VeryLargeDesktopInfo_Control(VeryLargeDesktopInfo_Control old)
            : base(old)
        { 
            // An initialized empty value, used as a baseline before the old control's values are
            // copied in.
            VeryLargeDesktopInfo veryLargeDesktopInfoEmpty = new VeryLargeDesktopInfo();
            veryLargeDesktopInfoEmpty.Initialize();
            //We don't want to use current value here
            //These lines need to poke directly to Value_
            Requested = veryLargeDesktopInfoEmpty;
            //So then copy
            Requested = old.Requested;
            // Same two-step pattern for Client: reset to the empty value, then take the old
            // control's value.
            Client = veryLargeDesktopInfoEmpty;
            Client = old.Client;
        }

        /// <summary>
        /// Uses the wrapper's rule, which accepts every value.
        /// </summary>
        protected override bool Validate(VeryLargeDesktopInfo value)
        {
            return Value_VeryLargeDesktopInfo.TryValidate(value);
        }
    }

    #region Aspect Features

    /// <summary>
    /// Feature with exactly one writeable, its VeryLargeDesktopInfo_Control, marked as
    /// profile-controllable in all three constructors.
    /// </summary>
    [Serializable]
    public sealed class VeryLargeDesktopInfo_Feature : Feature
    {
        public static readonly String MyName = "VeryLargeDesktopInfo";

        public readonly VeryLargeDesktopInfo_Control Control;

        internal VeryLargeDesktopInfo_Feature(Tracking hasChanges, Tracking hasUpdated,
            out Secured<Usability, Value_Usability> usability,
            out Secured<VeryLargeDesktopInfo, Value_VeryLargeDesktopInfo> currentValue,
            out Secured<VeryLargeDesktopInfo, Value_VeryLargeDesktopInfo> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            // The control receives the same Tracking objects as the feature, and its value holders
            // go straight out to the caller.
            Control = new VeryLargeDesktopInfo_Control(hasChanges, hasUpdated, out currentValue, out defaultValue);
            Writeables = new IWriteable[] { Control };
            ProfileControlling_ = ProfileControllingOptions.ProfileControllable;
        }

        internal VeryLargeDesktopInfo_Feature(VeryLargeDesktopInfo_Feature cousin,
            out Secured<Usability, Value_Usability> usability,
            out Secured<VeryLargeDesktopInfo, Value_VeryLargeDesktopInfo> currentValue,
            out Secured<VeryLargeDesktopInfo, Value_VeryLargeDesktopInfo> defaultValue)
            : base(cousin, out usability)
        {
            // The new control is built from the cousin's control rather than from fresh tracking
            // objects.
            Control = new VeryLargeDesktopInfo_Control(cousin.Control, out currentValue, out defaultValue);
            Writeables = new IWriteable[] { Control };

            ProfileControlling_ = ProfileControllingOptions.ProfileControllable;
        }

        internal VeryLargeDesktopInfo_Feature(VeryLargeDesktopInfo_Feature old)
            : base(old)
        {
            // Copies the old control, including its requested and client values.
            Control = new VeryLargeDesktopInfo_Control(old.Control);
            Writeables = new IWriteable[] { Control };

            ProfileControlling_ = ProfileControllingOptions.ProfileControllable;
        }
    }

    #endregion Aspect Features

    /// <summary>
    /// Aspect holding one feature plus the participant list, arrangement list and state reported
    /// for the display manager.
    /// </summary>
    [Serializable]
    public sealed class SVeryLargeDesktop : SAspect
    {
        public static readonly String AspectName = "VeryLargeDesktop";
        public readonly VeryLargeDesktopInfo_Feature VeryLargeDesktop;

        /// <summary>
        /// Holder for the state value; VLDSTATE_OK (0) marks the OK state.
        /// </summary>
        private Secured<int, Value_int> VeryLargeDesktopState_;

        public static readonly long VLDSTATE_OK = 0;
        /// <summary>
        /// Reads through the Secured holder and then the Value_int wrapper to the raw int.
        /// </summary>
        public int VeryLargeDesktopState { get { return VeryLargeDesktopState_.Value.Value; } }

        // available driver monitors for display manager
        private List<int> Participants_;
        public int[] Participants
        {
            get
            {
                int[] participants = null;
                // Returns a new array copy, or null when no list is set, so callers cannot change
                // the stored list through it.
                if (Participants_ != null)
                    participants = Participants_.ToArray();
                return participants;
            }
        }

        // available DCE arrangements for display manager
        private List<string> Arrangements_;
        public string[] Arrangements
        {
            get
            {
                string[] arrangements = null;
                if (Arrangements_ != null)
                    arrangements = Arrangements_.ToArray();
                return arrangements;
            }
        }

        public SVeryLargeDesktop(IAspect iAspect,
             out Secured<Usability, Value_Usability> usabilityAspect,
             out Tracking hasChanges, out Tracking hasUpdated,
             ProfileControllingOptions profileOptions,
             bool nulldriver,
             out Secured<VeryLargeDesktopInfo, Value_VeryLargeDesktopInfo> VeryLargeDesktopCurrent,
             out Secured<VeryLargeDesktopInfo, Value_VeryLargeDesktopInfo> VeryLargeDesktopDefault, 
             out Secured<Usability, Value_Usability> usabilityVeryLargeDesktop,
             out Secured<int, Value_int> vld_state, 
             out List<int> participants, out List<string> arrangements
             ) : base(AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, nulldriver)
        {

            VeryLargeDesktop =
                new VeryLargeDesktopInfo_Feature(hasChanges, hasUpdated, out usabilityVeryLargeDesktop,
                    out VeryLargeDesktopCurrent, out VeryLargeDesktopDefault);

            Features = new Feature[]
                {
                    VeryLargeDesktop
                };
            // The new lists and state holder are stored here and also returned to the caller, so
            // whatever the caller adds to them is what this aspect reports.
            Participants_ = participants = new List<int>();
            Arrangements_ = arrangements = new List<string>();
            VeryLargeDesktopState_ = vld_state = new Secured<int, Value_int>();
        }

        public SVeryLargeDesktop(IAspect iAspect,
            out Secured<Usability, Value_Usability> usabilityAspect,
            out Tracking hasChanges, out Tracking hasUpdated,
            ProfileControllingOptions profileOptions, 
            out Secured<VeryLargeDesktopInfo, Value_VeryLargeDesktopInfo> VeryLargeDesktopCurrent,
            out Secured<VeryLargeDesktopInfo, Value_VeryLargeDesktopInfo> VeryLargeDesktopDefault,
            out Secured<Usability, Value_Usability> usabilityVeryLargeDesktop,
            out Secured<int, Value_int> vld_state, out List<int> participants, out List<string> arrangements, 
            SVeryLargeDesktop cousin)
            : base(AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, cousin)
        {

            VeryLargeDesktop =
                new VeryLargeDesktopInfo_Feature(cousin.VeryLargeDesktop, out usabilityVeryLargeDesktop,
                    out VeryLargeDesktopCurrent, out VeryLargeDesktopDefault);

            Features = new Feature[]
                {
                    VeryLargeDesktop
                };
            // Shares the cousin's lists and state holder by reference, so updates made through
            // either aspect are seen by both.
            Participants_ = participants = cousin.Participants_;
            Arrangements_ = arrangements = cousin.Arrangements_;
            VeryLargeDesktopState_ = vld_state = cousin.VeryLargeDesktopState_;
        }

        public SVeryLargeDesktop(SVeryLargeDesktop old)
            : base(old)
        {
            //if you make a new one instead of copy, you miss out updates 
            VeryLargeDesktop =
                new VeryLargeDesktopInfo_Feature(old.VeryLargeDesktop);

            Features = new Feature[]
                {
                    VeryLargeDesktop
                };
            // The lists stay shared with the old aspect, while the state is copied into a new
            // holder below, so later state changes on the old aspect are not seen here.
            Participants_ = old.Participants_;
            Arrangements_ = old.Arrangements_;

            VeryLargeDesktopState_ = new Secured<int, Value_int>();
            VeryLargeDesktopState_.SetValue(old.VeryLargeDesktopState_.Value.Value);
        }
    }

    /// <summary>
    /// Aspect interface adding three operations on top of the listed base interfaces.
    /// </summary>
    public interface IVeryLargeDesktopAspect : IAspect, ICCAAFP, IMBRO, ICCAA
    {
        int GetCurrentEnabledVeryLargeDesktop();
        void requestRefreshNow();
        void disableAllAdaptersVeryLargeDesktop(bool apply_after);

    }
}
