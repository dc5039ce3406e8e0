/*
 * Holds the CrossFire (MultiVPU2) state of one adapter: three features, a set of figures reported
 * by the driver, and the lists of master and slave adapters. The first constructor creates every
 * holder and hands the same objects back through out parameters, so the caller fills them while
 * this object only reads them. The cousin constructor takes the other adapter's holders and lists
 * by reference, so both adapters see one shared state. The copy constructor builds new holders and
 * new lists from an existing instance, and the read-only properties read the current inner value
 * of each holder.
 */
using System;
using System.Collections.Generic;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.MultiVPU2.Graphics.Shared
{
    /// <summary>
    /// The CrossFire (MultiVPU2) aspect of a master adapter: the on/off and slave request, CrossFire for
    /// applications without a profile, the displays the slaves may drive (local display), the state the
    /// driver reports (MVPUSTATE_ bits), and the adapters that can be masters and slaves.
    /// </summary>
    [Serializable]
    public sealed class SMultiVPU2 : SAspect
    {
        /// <summary>
        /// Passed to the base constructor by both the first and the cousin constructor, so an
        /// aspect and its cousin carry the same name.
        /// </summary>
        public static readonly String AspectName = "MultiVPU2";
        /// <summary>
        /// Only the first constructor passes this name to the IntegerStepsFeature; the cousin
        /// constructor builds its feature from the cousin's feature instead.
        /// </summary>
        public static readonly String LocalDisplaySupportName = "LocalDisplaySupport";
        /// <summary>
        /// The state is a bit set: zero means no flag is raised, and each flag below owns one bit,
        /// so several can be set at once; test one with (state &amp; flag) != 0. For example, a
        /// state of 65 is 1 | 64, which is MVPUSTATE_NOINTERCONNECT together with
        /// MVPUSTATE_NODISPLAYCONNECT.
        /// </summary>
        public static readonly Int64 MVPUSTATE_OK = 0;
        public static readonly Int64 MVPUSTATE_NOINTERCONNECT = 1 << 0;
        public static readonly Int64 MVPUSTATE_DOWNGRADEPIPES = 1 << 1;
        public static readonly Int64 MVPUSTATE_DOWNGRADEMEM = 1 << 2;
        public static readonly Int64 MVPUSTATE_3DACTIVE = 1 << 4;
        public static readonly Int64 MVPUSTATE_NODISPLAYCONNECT = 1 << 6;
        public static readonly Int64 MVPUSTATE_NOPRIMARYVIEW = 1 << 7;
        public static readonly Int64 MVPUSTATE_DOWNGRADEVISMEM = 1 << 8;
        public static readonly Int64 MVPUSTATE_LESSTHAN8LANE_MASTER = 1 << 9;
        public static readonly Int64 MVPUSTATE_LESSTHAN8LANE_SLAVE = 1 << 10;
        public static readonly Int64 MVPUSTATE_PEERTOPEERFAILED = 1 << 11;
        public static readonly Int64 CIMVPUSTATE_SDI_ENABLED = 1 << 15;
        public static readonly Int64 MVPUSTATE_MEMISDOWNGRADED = 1 << 16;
        public static readonly Int64 MVPUSTATE_PIPESDOWNGRADED = 1 << 17;
        public static readonly Int64 MVPUSTATE_VISMEMISDOWNGRADED = 1 << 19;
        public static readonly Int64 MVPUSTATE_INVALIDINTERCONNECTION = 1 << 20;
        public static readonly Int64 CIMVPUSTATE_DOWNGRADEMEMBANKS = 1 << 22;
        public static readonly Int64 CIMVPUSTATE_MEMBANKSDOWNGRADED = 1 << 23;
        public static readonly Int64 CIMVPUSTATE_DUALDISPLAYSALLOWED = 1 << 24;
        public static readonly Int64 CIMVPUSTATE_ENABLE_CF_REBOOT_REQUIRED = 1 << 26;
        public static readonly Int64 CIMVPUSTATE_DISABLE_CF_REBOOT_REQUIRED = 1 << 27;
        /// <summary>
        /// The 1L literal keeps the shift in 64 bits, so the constant is 2147483648; an Int32 state
        /// with bit 31 set reads as negative, but after widening to Int64 the AND with this flag is
        /// still nonzero.
        /// </summary>
        public static readonly Int64 MVPUSTATE_ERRORGETTINGSTATUS = 1L << 31;

        /// <summary>
        /// The three public features are placed in Features in this same order by every
        /// constructor.
        /// </summary>
        public readonly MultiVPU2Info_Feature MultiVPU2;
        public readonly MultiVPU2AppProfileFeature MultiVPU2AppProfile;
        public readonly IntegerStepsFeature LocalDisplaySupport;
        /// <summary>
        /// The holders below have no setter in this class; their values change only through the
        /// references that the first constructor hands out.
        /// </summary>
        private readonly Secured<Int32, Value_int> MVPUState_;
        private readonly Secured<Int32, Value_int> MVPUFBSize_;
        private readonly Secured<Int32, Value_int> MVPUFBBankSize_;
        private readonly Secured<Int32, Value_int> MVPUVisibleFBSize_;
        private readonly Secured<Int32, Value_int> MVPUPipes_;
        private readonly Secured<Boolean, Value_bool> SDIState_;
        private readonly Secured<Int32, Value_int> MasterAdapterIndex_;
        private readonly Secured<Int32, Value_int> TitleStyle_;
        private readonly Secured<Int32, Value_int> DescriptionStyle_;
        private readonly Secured<Boolean, Value_bool> MasterGPUFusionType_;
        private readonly Secured<Boolean, Value_bool> SlaveGPUFusionType_;
        /// <summary>
        /// In the cousin constructor this list and the slaves list are the cousin's own objects, so
        /// an item added for one adapter also shows up for the other.
        /// </summary>
        private readonly List<Int32> MastersList_;
        private readonly List<SlaveAdapterStruct> SlavesList_;

        /// <summary>
        /// Each figure property reads the holder's current inner value, so two reads can differ if
        /// the holder was written in between.
        /// </summary>
        public Int32 MVPUState { get { return this.MVPUState_.Value.Value; } }
        public Int32 MVPUFBSize { get { return this.MVPUFBSize_.Value.Value; } }
        public Int32 MVPUFBBankSize { get { return this.MVPUFBBankSize_.Value.Value; } }
        public Int32 MVPUVisibleFBSize { get { return this.MVPUVisibleFBSize_.Value.Value; } }
        public Int32 MVPUPipes { get { return this.MVPUPipes_.Value.Value; } }
        public Boolean SDIState { get { return this.SDIState_.Value.Value; } }
        public Int32 MasterAdapterIndex { get { return this.MasterAdapterIndex_.Value.Value; } }
        /// <summary>0 for a plain adapter; otherwise the page shows the multi-GPU (dual graphics) title.</summary>
        public Int32 TitleStyle { get { return this.TitleStyle_.Value.Value; } }
        public Int32 DescriptionStyle { get { return this.DescriptionStyle_.Value.Value; } }
        public Boolean MasterGPUFusionType { get { return this.MasterGPUFusionType_.Value.Value; } }
        public Boolean SlaveGPUFusionType { get { return this.SlaveGPUFusionType_.Value.Value; } }
        /// <summary>
        /// ToArray builds a new array on every call, so changing the returned array never touches
        /// the list; an empty list gives an empty array.
        /// </summary>
        public Int32[] MastersList { get { return this.MastersList_.ToArray(); } }
        public SlaveAdapterStruct[] SlavesList { get { return this.SlavesList_.ToArray(); } }

        /// <summary>
        /// Every out parameter is assigned before the constructor returns; through them the caller
        /// gets the only write access to the features' values and to the figures and lists.
        /// </summary>
        public SMultiVPU2(IAspect iAspect, out Secured<Usability, Value_Usability> usabilityAspect,
            out Tracking hasChanges, out Tracking hasUpdated, ProfileControllingOptions profileOptions, Boolean nulldriver,
            out Secured<MultiVPU2Info, Value_MultiVPU2Info> multiVPU2InfoCurrent, out Secured<MultiVPU2Info, Value_MultiVPU2Info> multiVPU2InfoDefault,
            out Secured<Usability, Value_Usability> usabilityMultiVPU2Info,
            out Secured<Int32, Value_int> mvpuState, out Secured<Int32, Value_int> mvpuFBSize, out Secured<Int32, Value_int> mvpuFBBankSize,
            out Secured<Int32, Value_int> mvpuVisibleFBSize, out Secured<Int32, Value_int> mvpuPipes, out Secured<Boolean, Value_bool> sdiState,
            out List<Int32> mastersList, out List<SlaveAdapterStruct> slavesList, out Secured<Int32, Value_int> masterAdapterIndex,
            out Secured<Int32, Value_int> titleStyle, out Secured<Int32, Value_int> descriptionStyle,
            out Secured<Boolean, Value_bool> masterGPUFusionType, out Secured<Boolean, Value_bool> slaveGPUFusionType,
            out Secured<Boolean, Value_bool> cfModeNonAppProfileCurrent, out Secured<Boolean, Value_bool> cfModeNonAppProfileDefault,
            out Secured<Usability, Value_Usability> usabilityAppProfile, out Secured<Usability, Value_Usability> usabilityLocalDisplaySupport,
            out Secured<Int32, Value_int> localDisplaySupportCurrent, out Secured<Int32, Value_int> localDisplaySupportDefault,
            out Secured<Int32, Value_int> localDisplaySupportMin, out Secured<Int32, Value_int> localDisplaySupportMax,
            out Secured<Int32, Value_int> localDisplaySupportStep)
            : base(AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, nulldriver)
        {
            // The base constructor runs first and assigns hasChanges and hasUpdated, so the
            // features here can all share those two tracking objects.
            this.MultiVPU2 = new MultiVPU2Info_Feature(hasChanges, hasUpdated, out usabilityMultiVPU2Info, out multiVPU2InfoCurrent, out multiVPU2InfoDefault);
            this.MultiVPU2AppProfile = new MultiVPU2AppProfileFeature(hasChanges, hasUpdated, out usabilityAppProfile, out cfModeNonAppProfileCurrent, out cfModeNonAppProfileDefault);
            // The name goes to the feature together with its current, default, min, max and step
            // holders, which come back to the caller through the out parameters.
            this.LocalDisplaySupport = new IntegerStepsFeature(hasChanges, hasUpdated, out usabilityLocalDisplaySupport, out localDisplaySupportCurrent,
                out localDisplaySupportDefault, out localDisplaySupportMin, out localDisplaySupportMax, out localDisplaySupportStep, LocalDisplaySupportName);
            this.Features = new Feature[] { this.MultiVPU2, this.MultiVPU2AppProfile, this.LocalDisplaySupport };
            // The chained assignment stores one new holder both in the field and in the out
            // parameter, so a value the caller writes later is the value this property returns.
            this.MVPUState_ = mvpuState = new Secured<Int32, Value_int>();
            this.MVPUFBSize_ = mvpuFBSize = new Secured<Int32, Value_int>();
            this.MVPUFBBankSize_ = mvpuFBBankSize = new Secured<Int32, Value_int>();
            this.MVPUVisibleFBSize_ = mvpuVisibleFBSize = new Secured<Int32, Value_int>();
            this.MVPUPipes_ = mvpuPipes = new Secured<Int32, Value_int>();
            this.SDIState_ = sdiState = new Secured<Boolean, Value_bool>();
            this.MasterAdapterIndex_ = masterAdapterIndex = new Secured<Int32, Value_int>();
            this.TitleStyle_ = titleStyle = new Secured<Int32, Value_int>();
            this.DescriptionStyle_ = descriptionStyle = new Secured<Int32, Value_int>();
            this.MasterGPUFusionType_ = masterGPUFusionType = new Secured<Boolean, Value_bool>();
            this.SlaveGPUFusionType_ = slaveGPUFusionType = new Secured<Boolean, Value_bool>();
            // Both lists start empty; what fills them comes through the out references, not
            // through this class.
            this.MastersList_ = mastersList = new List<Int32>();
            this.SlavesList_ = slavesList = new List<SlaveAdapterStruct>();
        }

        /// <summary>The aspect of the set's other adapter shares the cousin's state.</summary>
        public SMultiVPU2(IAspect iAspect, out Secured<Usability, Value_Usability> usabilityAspect,
            out Tracking hasChanges, out Tracking hasUpdated, ProfileControllingOptions profileOptions,
            out Secured<MultiVPU2Info, Value_MultiVPU2Info> multiVPU2InfoCurrent, out Secured<MultiVPU2Info, Value_MultiVPU2Info> multiVPU2InfoDefault,
            out Secured<Usability, Value_Usability> usabilityMultiVPU2Info,
            out Secured<Int32, Value_int> mvpuState, out Secured<Int32, Value_int> mvpuFBSize, out Secured<Int32, Value_int> mvpuFBBankSize,
            out Secured<Int32, Value_int> mvpuVisibleFBSize, out Secured<Int32, Value_int> mvpuPipes, out Secured<Boolean, Value_bool> sdiState,
            out List<Int32> mastersList, out List<SlaveAdapterStruct> slavesList, out Secured<Int32, Value_int> masterAdapterIndex,
            out Secured<Int32, Value_int> titleStyle, out Secured<Int32, Value_int> descriptionStyle,
            out Secured<Boolean, Value_bool> masterGPUFusionType, out Secured<Boolean, Value_bool> slaveGPUFusionType,
            out Secured<Boolean, Value_bool> cfModeNonAppProfileCurrent, out Secured<Boolean, Value_bool> cfModeNonAppProfileDefault,
            out Secured<Usability, Value_Usability> usabilityAppProfile, out Secured<Usability, Value_Usability> usabilityLocalDisplaySupport,
            out Secured<Int32, Value_int> localDisplaySupportCurrent, out Secured<Int32, Value_int> localDisplaySupportDefault,
            out Secured<Int32, Value_int> localDisplaySupportMin, out Secured<Int32, Value_int> localDisplaySupportMax,
            out Secured<Int32, Value_int> localDisplaySupportStep, SMultiVPU2 cousin)
            : base(AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, cousin)
        {
            // Each feature is built from the matching feature of the cousin rather than from new
            // tracking objects, and its value holders still come back through the out parameters.
            this.MultiVPU2 = new MultiVPU2Info_Feature(cousin.MultiVPU2, out usabilityMultiVPU2Info, out multiVPU2InfoCurrent, out multiVPU2InfoDefault);
            this.MultiVPU2AppProfile = new MultiVPU2AppProfileFeature(cousin.MultiVPU2AppProfile, out usabilityAppProfile, out cfModeNonAppProfileCurrent, out cfModeNonAppProfileDefault);
            this.LocalDisplaySupport = new IntegerStepsFeature(cousin.LocalDisplaySupport, out usabilityLocalDisplaySupport, out localDisplaySupportCurrent,
                out localDisplaySupportDefault, out localDisplaySupportMin, out localDisplaySupportMax, out localDisplaySupportStep);
            // Features is built in the same order as in the first constructor, so code that
            // indexes it finds the same feature at each position.
            this.Features = new Feature[] { this.MultiVPU2, this.MultiVPU2AppProfile, this.LocalDisplaySupport };
            // Unlike the first constructor, nothing new is created here: the field and the out
            // parameter both get the cousin's holder, so a write through either adapter is seen by
            // both.
            this.MVPUState_ = mvpuState = cousin.MVPUState_;
            this.MVPUFBSize_ = mvpuFBSize = cousin.MVPUFBSize_;
            this.MVPUFBBankSize_ = mvpuFBBankSize = cousin.MVPUFBBankSize_;
            this.MVPUVisibleFBSize_ = mvpuVisibleFBSize = cousin.MVPUVisibleFBSize_;
            this.MVPUPipes_ = mvpuPipes = cousin.MVPUPipes_;
            this.SDIState_ = sdiState = cousin.SDIState_;
            this.MasterAdapterIndex_ = masterAdapterIndex = cousin.MasterAdapterIndex_;
            this.TitleStyle_ = titleStyle = cousin.TitleStyle_;
            this.DescriptionStyle_ = descriptionStyle = cousin.DescriptionStyle_;
            this.MasterGPUFusionType_ = masterGPUFusionType = cousin.MasterGPUFusionType_;
            this.SlaveGPUFusionType_ = slaveGPUFusionType = cousin.SlaveGPUFusionType_;
            // Sharing the list objects means that clearing or refilling them for one adapter
            // changes MastersList and SlavesList of the other one as well.
            this.MastersList_ = mastersList = cousin.MastersList_;
            this.SlavesList_ = slavesList = cousin.SlavesList_;
        }

        /// <summary>The copy a client gets: the figures and lists as they are now.</summary>
        public SMultiVPU2(SMultiVPU2 old)
            : base(old)
        {
            // Each feature is rebuilt from the old instance's feature, so the copy has its own
            // feature objects rather than the old ones.
            this.MultiVPU2 = new MultiVPU2Info_Feature(old.MultiVPU2);
            this.MultiVPU2AppProfile = new MultiVPU2AppProfileFeature(old.MultiVPU2AppProfile);
            this.LocalDisplaySupport = new IntegerStepsFeature(old.LocalDisplaySupport);
            // Features is rebuilt from the new features, so it never points to the old instance's
            // objects.
            this.Features = new Feature[] { this.MultiVPU2, this.MultiVPU2AppProfile, this.LocalDisplaySupport };
            // Each new holder is built from the old holder, and the copy's fields no longer refer
            // to the old holder object.
            this.MVPUState_ = new Secured<Int32, Value_int>(old.MVPUState_);
            this.MVPUFBSize_ = new Secured<Int32, Value_int>(old.MVPUFBSize_);
            this.MVPUFBBankSize_ = new Secured<Int32, Value_int>(old.MVPUFBBankSize_);
            this.MVPUVisibleFBSize_ = new Secured<Int32, Value_int>(old.MVPUVisibleFBSize_);
            this.MVPUPipes_ = new Secured<Int32, Value_int>(old.MVPUPipes_);
            this.SDIState_ = new Secured<Boolean, Value_bool>(old.SDIState_);
            this.MasterAdapterIndex_ = new Secured<Int32, Value_int>(old.MasterAdapterIndex_);
            this.TitleStyle_ = new Secured<Int32, Value_int>(old.TitleStyle_);
            this.DescriptionStyle_ = new Secured<Int32, Value_int>(old.DescriptionStyle_);
            this.MasterGPUFusionType_ = new Secured<Boolean, Value_bool>(old.MasterGPUFusionType_);
            this.SlaveGPUFusionType_ = new Secured<Boolean, Value_bool>(old.SlaveGPUFusionType_);
            // The List constructor builds a new list holding the same elements, so later adds or
            // removes on the old list do not reach this copy.
            this.MastersList_ = new List<Int32>(old.MastersList_);
            this.SlavesList_ = new List<SlaveAdapterStruct>(old.SlavesList_);
        }
    }

    /// <summary>
    /// GetMVPUStateInfo returns an Int32, while the MVPUSTATE_ flags of SMultiVPU2 are Int64, so
    /// the returned value is widened when it is tested with a bitwise AND against them.
    /// </summary>
    public interface IMultiVPU2Aspect : IAspect, ICCAAFP, IMBRO, ICCAA
    {
        void requestRefreshNow();
        /// <summary>The MVPUSTATE_ bits the driver reports for CrossFire with the given slave adapter.</summary>
        Int32 GetMVPUStateInfo(Int32 slaveIndex);
        void requestNoRefreshApply();
    }
}
