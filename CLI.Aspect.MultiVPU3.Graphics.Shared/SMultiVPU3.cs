/*
 * Holds the shared state of the MultiVPU3 aspect: a writeable on/off and slave request wrapped in
 * a feature, plus the figures and adapter lists reported for the set. The first SMultiVPU3
 * constructor creates each Secured value and list once and hands it back through an out parameter,
 * so whoever builds the aspect writes into the very objects the getters read. The cousin
 * constructor hands out those same objects again, so two aspects see one state. The copy
 * constructor builds separate values and lists for a client. The interface adds a refresh request,
 * a per-slave state query and an apply without refresh to the inherited aspect interfaces.
 */
using System;
using System.Collections.Generic;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.MultiVPU3.Graphics.Shared
{
    // The MultiVPU3 state is the multi-GPU state of the first version's model (on/off and the slave adapter).
    using MultiVPU3Info = VELVIVEX.CLI.Aspect.MultiVPU.Graphics.Shared.MultiVPUInfo;
    using Value_MultiVPU3Info = VELVIVEX.CLI.Aspect.MultiVPU.Graphics.Shared.Value_MultiVPUInfo;

    /// <summary>
    /// The CrossFire on/off and slave request of a MultiVPU3 aspect; it becomes current once applied.
    /// </summary>
    [Serializable]
    public sealed class MultiVPU3Info_Control : Writeable<MultiVPU3Info, Value_MultiVPU3Info>
    {
        /// <summary>
        /// Name passed to the Writeable base by the first constructor.
        /// </summary>
        public static readonly String MyName = "MultiVPU3_Control";

        /// <summary>
        /// Builds a new control; the base hands back its current and default Secured values through
        /// the out parameters, and the feature and aspect pass them on to their own caller.
        /// </summary>
        internal MultiVPU3Info_Control(Tracking hasChanges, Tracking hasUpdated,
            out Secured<MultiVPU3Info, Value_MultiVPU3Info> currentValue, out Secured<MultiVPU3Info, Value_MultiVPU3Info> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }

        /// <summary>
        /// Builds the control from the cousin's control, again handing the current and default
        /// values out through the out parameters.
        /// </summary>
        internal MultiVPU3Info_Control(MultiVPU3Info_Control cousin,
            out Secured<MultiVPU3Info, Value_MultiVPU3Info> currentValue, out Secured<MultiVPU3Info, Value_MultiVPU3Info> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        {
        }

        /// <summary>
        /// Copy constructor, reached when the feature and aspect are copied for a client.
        /// </summary>
        internal MultiVPU3Info_Control(MultiVPU3Info_Control old)
            : base(old)
        {
        }

        protected override Boolean Validate(MultiVPU3Info value)
        {
            // Delegating to the value type means the control accepts exactly what
            // Value_MultiVPU3Info.TryValidate accepts.
            return Value_MultiVPU3Info.TryValidate(value);
        }
    }

    /// <summary>
    /// Wraps the control as a feature; each constructor mirrors one of the control's, so fresh,
    /// cousin and copied features always hold a matching control.
    /// </summary>
    [Serializable]
    public sealed class MultiVPU3Info_Feature : Feature
    {
        public static readonly String MyName = "MultiVPU3Info";
        public readonly MultiVPU3Info_Control Control;

        internal MultiVPU3Info_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability,
            out Secured<MultiVPU3Info, Value_MultiVPU3Info> currentValue, out Secured<MultiVPU3Info, Value_MultiVPU3Info> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            // The base sets usability and the control sets the current and default values, so all
            // three out parameters are assigned before the constructor returns, as C# requires.
            this.Control = new MultiVPU3Info_Control(hasChanges, hasUpdated, out currentValue, out defaultValue);
            // The control is the feature's only writeable; it is listed only after it exists.
            this.Writeables = new IWriteable[] { this.Control };
        }

        internal MultiVPU3Info_Feature(MultiVPU3Info_Feature cousin, out Secured<Usability, Value_Usability> usability,
            out Secured<MultiVPU3Info, Value_MultiVPU3Info> currentValue, out Secured<MultiVPU3Info, Value_MultiVPU3Info> defaultValue)
            : base(cousin, out usability)
        {
            // The control follows the cousin's control, in step with the base being built from the
            // cousin.
            this.Control = new MultiVPU3Info_Control(cousin.Control, out currentValue, out defaultValue);
            this.Writeables = new IWriteable[] { this.Control };
        }

        internal MultiVPU3Info_Feature(MultiVPU3Info_Feature old)
            : base(old)
        {
            this.Control = new MultiVPU3Info_Control(old.Control);
            this.Writeables = new IWriteable[] { this.Control };
        }
    }

    /// <summary>
    /// The CrossFire (MultiVPU3) aspect of a master adapter: its on/off request, the state the driver reports
    /// (MVPUSTATE_ bits), the frame buffer and pipes, the adapters that can be masters and slaves, and the
    /// master adapter of the set.
    /// </summary>
    [Serializable]
    public sealed class SMultiVPU3 : SAspect
    {
        /// <summary>
        /// Name under which the aspect is passed to its base in both state constructors.
        /// </summary>
        public static readonly String AspectName = "MultiVPU3";
        /// <summary>
        /// No bit set means no problem is reported; test it by equality, since masking with 0
        /// always gives 0.
        /// </summary>
        public static readonly Int64 MVPUSTATE_OK = 0;
        /// <summary>
        /// Each state is one bit, so several combine by OR: a state of 5 is NOINTERCONNECT (1) with
        /// DOWNGRADEMEM (4). Bits 12 to 15, 18 and 21 carry no name here.
        /// </summary>
        public static readonly Int64 MVPUSTATE_NOINTERCONNECT = 1 << 0;
        public static readonly Int64 MVPUSTATE_DOWNGRADEPIPES = 1 << 1;
        public static readonly Int64 MVPUSTATE_DOWNGRADEMEM = 1 << 2;
        public static readonly Int64 MVPUSTATE_REVERSERECOMMENDED = 1 << 3;
        public static readonly Int64 MVPUSTATE_3DACTIVE = 1 << 4;
        public static readonly Int64 MVPUSTATE_MASTERONSLAVE = 1 << 5;
        public static readonly Int64 MVPUSTATE_NODISPLAYCONNECT = 1 << 6;
        public static readonly Int64 MVPUSTATE_NOPRIMARYVIEW = 1 << 7;
        public static readonly Int64 MVPUSTATE_DOWNGRADEVISMEM = 1 << 8;
        public static readonly Int64 MVPUSTATE_LESSTHAN8LANE_MASTER = 1 << 9;
        public static readonly Int64 MVPUSTATE_LESSTHAN8LANE_SLAVE = 1 << 10;
        public static readonly Int64 MVPUSTATE_PEERTOPEERFAILED = 1 << 11;
        /// <summary>
        /// From here the named bits are no longer contiguous: 1 &lt;&lt; 16 is 65536, and bit 18 is
        /// skipped after 1 &lt;&lt; 17.
        /// </summary>
        public static readonly Int64 MVPUSTATE_MEMISDOWNGRADED = 1 << 16;
        public static readonly Int64 MVPUSTATE_PIPESDOWNGRADED = 1 << 17;
        public static readonly Int64 MVPUSTATE_VISMEMISDOWNGRADED = 1 << 19;
        public static readonly Int64 MVPUSTATE_INVALIDINTERCONNECTION = 1 << 20;
        /// <summary>
        /// The CIMVPUSTATE_ names use the same bit space as the MVPUSTATE_ ones, so one mask can
        /// mix them.
        /// </summary>
        public static readonly Int64 CIMVPUSTATE_DOWNGRADEMEMBANKS = 1 << 22;
        public static readonly Int64 CIMVPUSTATE_MEMBANKSDOWNGRADED = 1 << 23;
        public static readonly Int64 CIMVPUSTATE_DUALDISPLAYSALLOWED = 1 << 24;
        public static readonly Int64 CIMVPUSTATE_DRV_HANDLE_DOWNGRADE_KEY = 1 << 25;
        public static readonly Int64 CIMVPUSTATE_ENABLE_CF_REBOOT_REQUIRED = 1 << 26;
        public static readonly Int64 CIMVPUSTATE_DISABLE_CF_REBOOT_REQUIRED = 1 << 27;
        /// <summary>
        /// 1L makes the shift happen in 64 bits, giving 2147483648; an Int32 shift of 1 &lt;&lt; 31
        /// would give -2147483648.
        /// </summary>
        public static readonly Int64 MVPUSTATE_ERRORGETTINGSTATUS = 1L << 31;

        /// <summary>
        /// The request feature, and the only entry of Features.
        /// </summary>
        public readonly MultiVPU3Info_Feature MultiVPU3;
        /// <summary>
        /// The reported figures live in Secured values written through the out parameters of the
        /// constructors; the properties below read them.
        /// </summary>
        private readonly Secured<Int32, Value_int> MVPUState_;
        private readonly Secured<Int32, Value_int> MVPUFBSize_;
        private readonly Secured<Int32, Value_int> MVPUFBBankSize_;
        private readonly Secured<Int32, Value_int> MVPUVisibleFBSize_;
        private readonly Secured<Int32, Value_int> MVPUPipes_;
        private readonly Secured<Int32, Value_int> MasterAdapterIndex_;
        /// <summary>
        /// Adapter indices that can act as masters and slaves, filled by whoever holds the out
        /// references.
        /// </summary>
        private readonly List<Int32> MastersList_;
        private readonly List<Int32> SlavesList_;

        /// <summary>
        /// Reads the secured value's inner Value; a result of 0 equals MVPUSTATE_OK.
        /// </summary>
        public Int32 MVPUState { get { return this.MVPUState_.Value.Value; } }
        public Int32 MVPUFBSize { get { return this.MVPUFBSize_.Value.Value; } }
        public Int32 MVPUFBBankSize { get { return this.MVPUFBBankSize_.Value.Value; } }
        public Int32 MVPUVisibleFBSize { get { return this.MVPUVisibleFBSize_.Value.Value; } }
        public Int32 MVPUPipes { get { return this.MVPUPipes_.Value.Value; } }
        public Int32 MasterAdapterIndex { get { return this.MasterAdapterIndex_.Value.Value; } }
        /// <summary>
        /// ToArray returns a fresh array on each call, so a caller can't change the aspect's lists
        /// through it.
        /// </summary>
        public Int32[] MastersList { get { return this.MastersList_.ToArray(); } }
        public Int32[] SlavesList { get { return this.SlavesList_.ToArray(); } }

        /// <summary>
        /// Fresh aspect: every Secured value and list is new, and each field and its out parameter
        /// are assigned in one statement so both refer to the same object.
        /// </summary>
        public SMultiVPU3(IAspect iAspect, out Secured<Usability, Value_Usability> usabilityAspect,
            out Tracking hasChanges, out Tracking hasUpdated, ProfileControllingOptions profileOptions, Boolean nulldriver,
            out Secured<MultiVPU3Info, Value_MultiVPU3Info> multiVPU3InfoCurrent, out Secured<MultiVPU3Info, Value_MultiVPU3Info> multiVPU3InfoDefault,
            out Secured<Usability, Value_Usability> usabilityMultiVPU3Info,
            out Secured<Int32, Value_int> mvpuState, out Secured<Int32, Value_int> mvpuFBSize, out Secured<Int32, Value_int> mvpuFBBankSize,
            out Secured<Int32, Value_int> mvpuVisibleFBSize, out Secured<Int32, Value_int> mvpuPipes,
            out List<Int32> mastersList, out List<Int32> slavesList, out Secured<Int32, Value_int> masterAdapterIndex)
            : base(AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, nulldriver)
        {
            // The feature must exist before Features can list it.
            this.MultiVPU3 = new MultiVPU3Info_Feature(hasChanges, hasUpdated, out usabilityMultiVPU3Info, out multiVPU3InfoCurrent, out multiVPU3InfoDefault);
            this.Features = new Feature[] { this.MultiVPU3 };
            this.MVPUState_ = mvpuState = new Secured<Int32, Value_int>();
            this.MVPUFBSize_ = mvpuFBSize = new Secured<Int32, Value_int>();
            this.MVPUFBBankSize_ = mvpuFBBankSize = new Secured<Int32, Value_int>();
            this.MVPUVisibleFBSize_ = mvpuVisibleFBSize = new Secured<Int32, Value_int>();
            this.MVPUPipes_ = mvpuPipes = new Secured<Int32, Value_int>();
            this.MasterAdapterIndex_ = masterAdapterIndex = new Secured<Int32, Value_int>();
            this.MastersList_ = mastersList = new List<Int32>();
            this.SlavesList_ = slavesList = new List<Int32>();
        }

        /// <summary>The aspect of the set's other adapter shares the cousin's state.</summary>
        public SMultiVPU3(IAspect iAspect, out Secured<Usability, Value_Usability> usabilityAspect,
            out Tracking hasChanges, out Tracking hasUpdated, ProfileControllingOptions profileOptions,
            out Secured<MultiVPU3Info, Value_MultiVPU3Info> multiVPU3InfoCurrent, out Secured<MultiVPU3Info, Value_MultiVPU3Info> multiVPU3InfoDefault,
            out Secured<Usability, Value_Usability> usabilityMultiVPU3Info,
            out Secured<Int32, Value_int> mvpuState, out Secured<Int32, Value_int> mvpuFBSize, out Secured<Int32, Value_int> mvpuFBBankSize,
            out Secured<Int32, Value_int> mvpuVisibleFBSize, out Secured<Int32, Value_int> mvpuPipes,
            out List<Int32> mastersList, out List<Int32> slavesList, out Secured<Int32, Value_int> masterAdapterIndex, SMultiVPU3 cousin)
            : base(AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, cousin)
        {
            this.MultiVPU3 = new MultiVPU3Info_Feature(cousin.MultiVPU3, out usabilityMultiVPU3Info, out multiVPU3InfoCurrent, out multiVPU3InfoDefault);
            this.Features = new Feature[] { this.MultiVPU3 };
            // These are the cousin's own Secured objects, not copies, so a value written for one
            // adapter reads back on the other, and the out parameters give the caller those shared
            // objects.
            this.MVPUState_ = mvpuState = cousin.MVPUState_;
            this.MVPUFBSize_ = mvpuFBSize = cousin.MVPUFBSize_;
            this.MVPUFBBankSize_ = mvpuFBBankSize = cousin.MVPUFBBankSize_;
            this.MVPUVisibleFBSize_ = mvpuVisibleFBSize = cousin.MVPUVisibleFBSize_;
            this.MVPUPipes_ = mvpuPipes = cousin.MVPUPipes_;
            this.MasterAdapterIndex_ = masterAdapterIndex = cousin.MasterAdapterIndex_;
            // The lists are shared too: an index added through either aspect shows in both.
            this.MastersList_ = mastersList = cousin.MastersList_;
            this.SlavesList_ = slavesList = cousin.SlavesList_;
        }

        /// <summary>The copy a client gets: the figures as they are now, the lists as they are now.</summary>
        public SMultiVPU3(SMultiVPU3 old)
            : base(old)
        {
            // The feature is rebuilt through its copy constructor, matching the base built from
            // the old aspect.
            this.MultiVPU3 = new MultiVPU3Info_Feature(old.MultiVPU3);
            this.Features = new Feature[] { this.MultiVPU3 };
            // A new Secured object is built from each old one, so the copy holds none of the
            // objects written through the out references.
            this.MVPUState_ = new Secured<Int32, Value_int>(old.MVPUState_);
            this.MVPUFBSize_ = new Secured<Int32, Value_int>(old.MVPUFBSize_);
            this.MVPUFBBankSize_ = new Secured<Int32, Value_int>(old.MVPUFBBankSize_);
            this.MVPUVisibleFBSize_ = new Secured<Int32, Value_int>(old.MVPUVisibleFBSize_);
            this.MVPUPipes_ = new Secured<Int32, Value_int>(old.MVPUPipes_);
            this.MasterAdapterIndex_ = new Secured<Int32, Value_int>(old.MasterAdapterIndex_);
            // The List constructor copies the elements, so indices added to the aspect's lists
            // later don't reach this copy.
            this.MastersList_ = new List<Int32>(old.MastersList_);
            this.SlavesList_ = new List<Int32>(old.SlavesList_);
        }
    }

    /// <summary>
    /// Aspect interface of MultiVPU3, adding three calls to the inherited ones.
    /// </summary>
    public interface IMultiVPU3Aspect : IAspect, ICCAAFP, IMBRO, ICCAA
    {
        void requestRefreshNow();
        /// <summary>The MVPUSTATE_ bits the driver reports for CrossFire with the given slave adapter.</summary>
        Int32 GetMVPUStateInfo(Int32 slaveIndex);
        void requestNoRefreshApply();
    }
}
