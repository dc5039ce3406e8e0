/*
 * Models a multi-VPU setting as a status flag plus a current slave index, with equality, hashing
 * and a "Status=…;SlaveID=…" text round trip. It wraps that value in Value_MultiVPUInfo, then in a
 * writeable control, which sits inside a feature, which sits inside the SMultiVPU aspect. The
 * aspect also holds read-only state numbers and master and slave index lists. Each layer has three
 * constructors: a fresh one, a cousin-based one and a copy one. The fresh and cousin constructors
 * pass tracking objects down and return the created holders to the caller through out parameters.
 */
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

using System;
using System.Collections.Generic;

namespace VELVIVEX.CLI.Aspect.MultiVPU.Graphics.Shared
{
    /// <summary>
    /// Plain value pair; the two-argument constructor, CloneInfo and TryParse are the ways its
    /// fields get set.
    /// </summary>
    [Serializable]
    public struct MultiVPUInfo 
    {
        public Boolean Status;
        /// <summary>
        /// Hashed only while Status is true; Equals compares it unless both statuses are false and
        /// the caller asks to skip it.
        /// </summary>
        public Int32 CurrentSlaveIndex;

        // Constructors.
        public MultiVPUInfo(Boolean statusInput, Int32 currentSlaveIndexInput)
        {
            this.Status = statusInput;
            this.CurrentSlaveIndex = currentSlaveIndexInput;
        }
        /// <summary>
        /// Copy constructor that chains to the field constructor with both values of the input.
        /// </summary>
        public MultiVPUInfo(MultiVPUInfo input)
            : this(input.Status, input.CurrentSlaveIndex)
        {
        }

        // Clone.
        public Boolean CloneInfo(MultiVPUInfo multiVPUInfo)
        {
            Boolean isSuccess = true;
            try
            {
                // Copies field by field into this instance; an exception is logged through
                // LogMessages instead of propagating.
                this.Status = multiVPUInfo.Status;
                this.CurrentSlaveIndex = multiVPUInfo.CurrentSlaveIndex;
            }
            catch (Exception e_)
            {
                LogMessages.Exception(e_);
            }
            return isSuccess;
        }

        // Equals.
        public override Boolean Equals(Object obj)
        {
            Boolean output = false;
            // The exact-type check means only a boxed MultiVPUInfo can match; it then goes through
            // the typed Equals with the relaxed check off.
            if (obj != null && this.GetType() == obj.GetType())
            {
                MultiVPUInfo temp = (MultiVPUInfo)obj;
                output = this.Equals(temp);
            }
            return output;
        }
        public override Int32 GetHashCode()
        {
            // Example: (true, 3) hashes to 3, while (false, 3) and (false, 7) both hash to 0.
            // Values that Equals accepts always share a hash, because a matching true status also
            // needs a matching index.
            return (this.Status == true) ? this.CurrentSlaveIndex : 0;
        }
        public Boolean Equals(MultiVPUInfo multiVPUInfo)
        {
            return this.Equals(multiVPUInfo, false);
        }
        /// <summary>
        /// Statuses must match first. With checkSlavesOnlyMultiVPUEnable false the indexes must
        /// also match. With it true, two false statuses are equal whatever their indexes. Example:
        /// (false, 2) vs (false, 5) gives true when relaxed and false when strict, and (true, 2) vs
        /// (true, 5) gives false either way.
        /// </summary>
        public Boolean Equals(MultiVPUInfo multiVPUInfo, Boolean checkSlavesOnlyMultiVPUEnable)
        {
            // The status field and if status is true then current slave index.
            Boolean output = false;
            try
            {
                if (this.Status == multiVPUInfo.Status)
                {
                    // Only this branch ignores the index, and it needs both statuses false plus
                    // the flag.
                    if (this.Status == false && checkSlavesOnlyMultiVPUEnable == true)
                    {
                        output = true;
                    }
                    else if (this.CurrentSlaveIndex == multiVPUInfo.CurrentSlaveIndex)
                    {
                        output = true;
                    }
                }
            }
            catch (Exception e_)
            {
                LogMessages.Exception(e_);
            }
            return output;
        }

        // ToString/TryParse.
        public override String ToString()
        {
            // Example: (true, 4) becomes "Status=True;SlaveID=4", which TryParse reads back to the
            // same pair.
            String output = "Status=";
            if (this.Status)
            {
                output += Boolean.TrueString;
            }
            else
            {
                output += Boolean.FalseString;
            }
            output += ";SlaveID=" + this.CurrentSlaveIndex.ToString();
            return output;
        }
        /// <summary>
        /// Returns false instead of throwing. A null string, a missing ';' or '=', or a bad number
        /// each raise an exception that the bare catch swallows.
        /// </summary>
        public static Boolean TryParse(String s_, out MultiVPUInfo result_)
        {
            // Starts from the default (false, 0). Fields are filled in order, so
            // "Status=True;SlaveID=x" returns false with Status already set to true.
            result_ = new MultiVPUInfo();
            try
            {
                // Expected format:
                // Status=True;SlaveID=0
                String[] parts = new String[2];
                String[] statusCheck = new String[2];
                String[] idCheck = new String[2];
                // Splits at the first ';' only, and later each part at its first '='. The key
                // names are never checked, so "A=True;B=4" parses like the expected format.
                // "Status=True;SlaveID=4;x" leaves "4;x" for Int32.Parse, which throws.
                parts = s_.Split(new Char[] { ';' }, 2);
                statusCheck = parts[0].Split(new Char[] { '=' }, 2);
                idCheck = parts[1].Split(new Char[] { '=' }, 2);
                // Exact, case-sensitive match with "True". "true", "TRUE" or any other text
                // becomes false rather than a failure.
                if (statusCheck[1] == Boolean.TrueString)
                {
                    result_.Status = true;
                }
                else
                {
                    result_.Status = false;
                }
                // Int32.Parse throws on non-numeric or out-of-range text; that lands in the catch
                // and the method returns false.
                result_.CurrentSlaveIndex = Int32.Parse(idCheck[1]);
                return true;
            }
            catch
            {
                // Fall through.
            }
            return false;
        }
    }

    /// <summary>
    /// Adapter that lets the generic IValue machinery store, validate, parse and compare a
    /// MultiVPUInfo; every member forwards to the wrapped value or to MultiVPUInfo.
    /// </summary>
    [Serializable]
    public struct Value_MultiVPUInfo : IValue<MultiVPUInfo>, IEquatable<MultiVPUInfo>
    {
        #region Data

        MultiVPUInfo Value_;

        #endregion

        #region Properties

        public MultiVPUInfo Value
        {
            get
            {
                return this.Value_;
            }

            set
            {
                // A value is stored only if validation passes, but TryValidate accepts everything,
                // so every assignment takes effect.
                if (TryValidating(value))
                    this.Value_ = value;
            }
        }
        #endregion

        #region Methods

        public Boolean TryValidating(MultiVPUInfo value)
        {
            return TryValidate(value);
        }
        /// <summary>
        /// Shared rule used by both this wrapper and MultiVPUInfo_Control.Validate; it returns true
        /// for any input.
        /// </summary>
        public static Boolean TryValidate(MultiVPUInfo value)
        {
            return true;
        }
        /// <summary>
        /// Returns the argument itself; MultiVPUInfo is a struct of a Boolean and an Int32, so the
        /// caller receives an independent copy.
        /// </summary>
        public MultiVPUInfo GetClone(MultiVPUInfo value)
        {
            return value;
        }
        public Boolean TryParsing(String s, out MultiVPUInfo result)
        {
            return TryParse(s, out result);
        }
        public static Boolean TryParse(String s, out MultiVPUInfo result)
        {
            return MultiVPUInfo.TryParse(s, out result);
        }
        public override String ToString()
        {
            return Value_.ToString();
        }

        // Equals.
        public override Boolean Equals(Object obj)
        {
            // Forwards to MultiVPUInfo.Equals(Object), so obj must be a boxed MultiVPUInfo with
            // matching fields to return true.
            return this.Value_.Equals(obj);
        }
        public Boolean Equals(MultiVPUInfo value)
        {
            return this.Equals(value, false);
        }
        public Boolean Equals(MultiVPUInfo value, Boolean checkSlavesOnlyMultiVPUEnable)
        {
            // Same status and index rules as MultiVPUInfo.Equals, including the relaxed comparison
            // of two false statuses.
            return this.Value_.Equals(value, checkSlavesOnlyMultiVPUEnable);
        }
        public override Int32 GetHashCode()
        {
            return this.Value_.GetHashCode();
        }
        #endregion
    }

    /// <summary>
    /// Writeable holder for the MultiVPUInfo value. Its base class builds the current and default
    /// Secured holders and returns them through out parameters; validation uses the shared
    /// TryValidate rule.
    /// </summary>
    [Serializable]
    public sealed class MultiVPUInfo_Control : Writeable<MultiVPUInfo, Value_MultiVPUInfo>
    {
        #region Data

        public static readonly String MyName = "MultiVPU_Control";

        #endregion

        #region Constructors

        /// <summary>
        /// Fresh control that shares the caller's change and update trackers.
        /// </summary>
        internal MultiVPUInfo_Control(
            Tracking hasChanges,
            Tracking hasUpdated,
            out Secured<MultiVPUInfo, Value_MultiVPUInfo> currentValue,
            out Secured<MultiVPUInfo, Value_MultiVPUInfo> defaultValue
            ) : base(
                MyName,
                hasChanges, hasUpdated,
                out currentValue, out defaultValue
                )
        {
        }
        /// <summary>
        /// Builds a control from a cousin; the base class decides what is shared with it.
        /// </summary>
        internal MultiVPUInfo_Control(
            MultiVPUInfo_Control cousin,
            out Secured<MultiVPUInfo, Value_MultiVPUInfo> currentValue,
            out Secured<MultiVPUInfo, Value_MultiVPUInfo> defaultValue
            ) : base(
                cousin,
                out currentValue, out defaultValue
                )
        {
        }
        internal MultiVPUInfo_Control(
            MultiVPUInfo_Control old
            ) : base(old)
        {
        }
        #endregion

        #region Methods

        /// <summary>
        /// Same acceptance rule as the value setter, so any MultiVPUInfo passes.
        /// </summary>
        protected override Boolean Validate(MultiVPUInfo value)
        {
            return Value_MultiVPUInfo.TryValidate(value);
        }
        #endregion
    }

    /// <summary>
    /// Feature named "MultiVPUInfo" whose only writeable part is Control.
    /// </summary>
    [Serializable]
    public sealed class MultiVPUInfo_Feature : Feature
    {
        #region Data

        public static readonly String MyName = "MultiVPUInfo";
        public readonly MultiVPUInfo_Control Control;

        #endregion

        #region Constructors

        internal MultiVPUInfo_Feature(
            Tracking hasChanges,
            Tracking hasUpdated,
            out Secured<Usability, Value_Usability> usability,
            out Secured<MultiVPUInfo, Value_MultiVPUInfo> currentValue,
            out Secured<MultiVPUInfo, Value_MultiVPUInfo> defaultValue
            ) : base(
                MyName,
                hasChanges, hasUpdated,
                out usability
                )
        {
            // The control gets the same trackers as the feature, and its value holders go straight
            // out to the caller.
            this.Control = new MultiVPUInfo_Control(
                hasChanges, hasUpdated,
                out currentValue, out defaultValue
                );
            // Writeables lists exactly this one control; every constructor rebuilds the array so
            // it always points at this instance's own control.
            this.Writeables = new IWriteable[1]{this.Control};
        }
        internal MultiVPUInfo_Feature(
            MultiVPUInfo_Feature cousin,
            out Secured<Usability, Value_Usability> usability,
            out Secured<MultiVPUInfo, Value_MultiVPUInfo> currentValue,
            out Secured<MultiVPUInfo, Value_MultiVPUInfo> defaultValue
            ) : base(
                cousin,
                out usability
                )
        {
            // The inner control is built from the cousin's control, mirroring the feature-level
            // cousin relation.
            this.Control = new MultiVPUInfo_Control(
                cousin.Control,
                out currentValue, out defaultValue
                );
            this.Writeables = new IWriteable[1] { this.Control };
        }
        internal MultiVPUInfo_Feature(
            MultiVPUInfo_Feature old
            ) : base(old)
        {
            // The copy constructor copies the control too, so the copy and the original each hold
            // their own control object.
            this.Control = new MultiVPUInfo_Control(old.Control);
            this.Writeables = new IWriteable[1] { this.Control };
        }
        #endregion
    }
    /// <summary>
    /// Aspect named "MultiVPU" that owns the MultiVPUInfo feature plus read-only state figures and
    /// master and slave index lists.
    /// </summary>
    [Serializable]
    public sealed class SMultiVPU : SAspect
    {
        #region Data

        public static readonly String AspectName = "MultiVPU";
        /// <summary>
        /// Single-bit state flags, tested with bitwise AND and combined with OR. For example,
        /// 3DACTIVE plus NOPRIMARYVIEW is 16 + 128 = 144. The bits are not in declaration order:
        /// 8–11 and 16–23 appear after 7.
        /// </summary>
        public static readonly Int64 MVPUSTATE_OK = 0;
        public static readonly Int64 MVPUSTATE_NOINTERCONNECT = 1 << 0;
        public static readonly Int64 MVPUSTATE_DOWNGRADEPIPES = 1 << 1;
        public static readonly Int64 MVPUSTATE_DOWNGRADEMEM = 1 << 2;
        public static readonly Int64 MVPUSTATE_REVERSERECOMMENDED = 1 << 3;
        public static readonly Int64 MVPUSTATE_3DACTIVE = 1 << 4;
        public static readonly Int64 MVPUSTATE_MASTERONSLAVE = 1 << 5;
        public static readonly Int64 MVPUSTATE_NODISPLAYCONNECT = 1 << 6;
        public static readonly Int64 MVPUSTATE_NOPRIMARYVIEW = 1 << 7;
        public static readonly Int64 MVPUSTATE_MEMISDOWNGRADED = 1 << 16;
        public static readonly Int64 MVPUSTATE_PIPESDOWNGRADED = 1 << 17;
        /// <summary>
        /// Written as 1L so the shift is done in Int64 and gives 2147483648. An Int32 1 &lt;&lt; 31
        /// would be negative and widen to a value with the upper 32 bits also set.
        /// </summary>
        public static readonly Int64 MVPUSTATE_ERRORGETTINGSTATUS = 1L << 31;
        public static readonly Int64 MVPUSTATE_DOWNGRADEVISMEM = 1 << 8;
        public static readonly Int64 MVPUSTATE_LESSTHAN8LANE_MASTER = 1 << 9;
        public static readonly Int64 MVPUSTATE_LESSTHAN8LANE_SLAVE = 1 << 10;
        public static readonly Int64 MVPUSTATE_PEERTOPEERFAILED = 1 << 11;
        public static readonly Int64 MVPUSTATE_VISMEMISDOWNGRADED = 1 << 19;
        public static readonly Int64 CIMVPUSTATE_DOWNGRADEMEMBANKS = 1 << 22;
        public static readonly Int64 CIMVPUSTATE_MEMBANKSDOWNGRADED = 1 << 23;
        public readonly MultiVPUInfo_Feature MultiVPU;
#pragma warning disable
        /// <summary>
        /// Filled only through the out parameters of the constructors or by the copy constructor;
        /// the class itself exposes them read-only.
        /// </summary>
        private readonly Secured<Int32, Value_int> MVPUState_;
        private readonly Secured<Int32, Value_int> MVPUFBSize_;
        private readonly Secured<Int32, Value_int> MVPUFBBankSize_;
        private readonly Secured<Int32, Value_int> MVPUVisibleFBSize_;
        private readonly Secured<Int32, Value_int> MVPUPipes_;
        private List<Int32> MastersList_;
        private List<Int32> SlavesList_;
#pragma warning restore

        #endregion

        #region Properties

        public Int32 MVPUState
        {
            get
            {
                // Returns the stored Int32. The flag constants are Int64, so the state widens when
                // ANDed with them, and sign extension keeps bit 31 intact.
                return this.MVPUState_.Value.Value;
            }
        }
        public Int32 MVPUFBSize
        {
            get
            {
                return this.MVPUFBSize_.Value.Value;
            }
        }
        public Int32 MVPUFBBankSize
        {
            get
            {
                return this.MVPUFBBankSize_.Value.Value;
            }
        }
        public Int32 MVPUVisibleFBSize
        {
            get
            {
                return this.MVPUVisibleFBSize_.Value.Value;
            }
        }
        public Int32 MVPUPipes
        {
            get
            {
                return this.MVPUPipes_.Value.Value;
            }
        }
        /// <summary>
        /// Hands out a new array from ToArray, so callers cannot change the internal list through
        /// it; returns null only when the list field is null.
        /// </summary>
        public Int32[] MastersList
        {
            get
            {
                Int32[] output = null;
                if (this.MastersList_ != null)
                {
                    output = this.MastersList_.ToArray();
                }
                return output;
            }
        }
        public Int32[] SlavesList
        {
            get
            {
                Int32[] output = null;
                if (this.SlavesList_ != null)
                {
                    output = this.SlavesList_.ToArray();
                }
                return output;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Fresh construction. The feature receives the aspect's trackers, Features holds just that
        /// feature, and new holders and empty lists are stored in the fields and also returned
        /// through the out parameters. The returned lists are the same List objects the aspect
        /// reads from.
        /// </summary>
        public SMultiVPU(
            IAspect iAspect,
            out Secured<Usability, Value_Usability> usabilityAspect,
            out Tracking hasChanges, out Tracking hasUpdated,
            ProfileControllingOptions profileOptions, Boolean nulldriver,
            out Secured<MultiVPUInfo, Value_MultiVPUInfo> multiVPUInfoCurrent,
            out Secured<MultiVPUInfo, Value_MultiVPUInfo> multiVPUInfoDefault,
            out Secured<Usability, Value_Usability> usabilityMultiVPUInfo,
            out Secured<Int32, Value_int> mvpuState,
            out Secured<Int32, Value_int> mvpuFBSize,
            out Secured<Int32, Value_int> mvpuFBBankSize,
            out Secured<Int32, Value_int> mvpuVisibleFBSize,
            out Secured<Int32, Value_int> mvpuPipes,
            out List<Int32> mastersList, out List<Int32> slavesList
            ) : base(
                AspectName,
                iAspect, out usabilityAspect,
                out hasChanges, out hasUpdated,
                profileOptions, nulldriver
                )
        {
            this.MultiVPU = new MultiVPUInfo_Feature(
                hasChanges, hasUpdated,
                out usabilityMultiVPUInfo,
                out multiVPUInfoCurrent, out multiVPUInfoDefault);
            // The aspect exposes exactly one feature.
            this.Features = new Feature[1]{this.MultiVPU};

            this.MVPUState_ = mvpuState = new Secured<Int32, Value_int>();
            this.MVPUFBSize_ = mvpuFBSize = new Secured<Int32, Value_int>();
            this.MVPUFBBankSize_ = mvpuFBBankSize = new Secured<Int32, Value_int>();
            this.MVPUVisibleFBSize_ = mvpuVisibleFBSize = new Secured<Int32, Value_int>();
            this.MVPUPipes_ = mvpuPipes = new Secured<Int32, Value_int>();
            this.MastersList_ = mastersList = new List<int>();
            this.SlavesList_ = slavesList = new List<int>();
        }

        /// <summary>
        /// Cousin construction: the feature is rebuilt from the cousin's feature, while the state
        /// holders and both lists are taken from the cousin.
        /// </summary>
        public SMultiVPU(
            IAspect iAspect,
            out Secured<Usability, Value_Usability> usabilityAspect,
            out Tracking hasChanges, out Tracking hasUpdated,
            ProfileControllingOptions profileOptions,
            out Secured<MultiVPUInfo, Value_MultiVPUInfo> multiVPUInfoCurrent,
            out Secured<MultiVPUInfo, Value_MultiVPUInfo> multiVPUInfoDefault,
            out Secured<Usability, Value_Usability> usabilityMultiVPUInfo,
            out Secured<Int32, Value_int> mvpuState,
            out Secured<Int32, Value_int> mvpuFBSize,
            out Secured<Int32, Value_int> mvpuFBBankSize,
            out Secured<Int32, Value_int> mvpuVisibleFBSize,
            out Secured<Int32, Value_int> mvpuPipes,
            out List<Int32> mastersList, out List<Int32> slavesList,
            SMultiVPU cousin
            ) : base(
                AspectName,
                iAspect, out usabilityAspect,
                out hasChanges, out hasUpdated,
                profileOptions, cousin
                )
        {
            this.MultiVPU = new MultiVPUInfo_Feature(
                cousin.MultiVPU, out usabilityMultiVPUInfo,
                out multiVPUInfoCurrent, out multiVPUInfoDefault);
            this.Features = new Feature[1] { this.MultiVPU };

            this.MVPUState_ = mvpuState = cousin.MVPUState_;
            this.MVPUFBSize_ = mvpuFBSize = cousin.MVPUFBSize_;
            this.MVPUFBBankSize_ = mvpuFBBankSize = cousin.MVPUFBBankSize_;
            this.MVPUVisibleFBSize_ = mvpuVisibleFBSize = cousin.MVPUVisibleFBSize_;
            this.MVPUPipes_ = mvpuPipes = cousin.MVPUPipes_;
            // The lists are the cousin's own List objects, so changes made through either aspect's
            // out parameters show up in both.
            this.MastersList_ = mastersList = cousin.MastersList_;
            this.SlavesList_ = slavesList = cousin.SlavesList_;
        }
        /// <summary>
        /// Copy construction. The feature is copied and new holders get the old values through
        /// SetValue, but the master and slave lists stay shared with the old aspect.
        /// </summary>
        public SMultiVPU(SMultiVPU old) : base(old)
        {
            this.MultiVPU = new MultiVPUInfo_Feature(old.MultiVPU);
            this.Features = new Feature[1]{ this.MultiVPU };
            this.MVPUState_ = new Secured<int, Value_int>();
            this.MVPUFBSize_ = new Secured<int, Value_int>();
            this.MVPUFBBankSize_ = new Secured<int, Value_int>();
            this.MVPUVisibleFBSize_ = new Secured<int, Value_int>();
            this.MVPUPipes_ = new Secured<int, Value_int>();
            // Reads each old value and writes it into the new holder, so this aspect does not hold
            // the old aspect's holders.
            this.MVPUState_.SetValue(old.MVPUState_.Value.Value);
            this.MVPUFBSize_.SetValue(old.MVPUFBSize_.Value.Value);
            this.MVPUFBBankSize_.SetValue(old.MVPUFBBankSize_.Value.Value);
            this.MVPUVisibleFBSize_.SetValue(old.MVPUVisibleFBSize_.Value.Value);
            this.MVPUPipes_.SetValue(old.MVPUPipes_.Value.Value);
            this.MastersList_ = old.MastersList_;
            this.SlavesList_ = old.SlavesList_;
        }
        #endregion
    }
    /// <summary>
    /// Aspect contract that adds refresh-request methods and GetMVPUStateInfo, which takes a slave
    /// index and returns an Int32.
    /// </summary>
    public interface IMultiVPUAspect: IAspect, ICCAAFP, IMBRO, ICCAA
    {
        void requestRefreshNow();
        Int32 GetMVPUStateInfo(Int32 slaveIndex_);
        void requestNoRefreshApply();
    }
}
