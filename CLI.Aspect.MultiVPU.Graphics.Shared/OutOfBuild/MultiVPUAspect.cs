/*
 * Holds a MultiVPUInfo value behind an access object and exposes it through a feature control.
 * Reads return a fresh copy of the stored value. Writes copy the incoming value, let the aspect
 * adjust that copy through OnRemoteChanged, then copy it into the stored instance via DoSet.
 */
using System;
using Foundation = VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.MultiVPU.Graphics.Shared
{
    #region Local

    #region SProperty_MultiVPUInfo
    public sealed class SProperty_MultiVPUInfo : Foundation.RProperty
    {
        private readonly Foundation.AccessCallBack CallDoGet;
        private readonly Foundation.AccessCallBack CallDoSet;
        private readonly IMultiVPUAspect iMultiVPUAspect;

        /// <summary>
        /// Assigned only in the constructor; DoSet overwrites its contents in place rather than
        /// replacing the reference.
        /// </summary>
        private MultiVPUInfo _V;
        public MultiVPUInfo V
        {
            get
            {
                // The as cast yields null if Access returns anything other than a MultiVPUInfo.
                return iAccess.Access(CallDoGet, null, false) as MultiVPUInfo;
            }
            set
            {
                MultiVPUInfo cloneMultiVPUInfo = new MultiVPUInfo(value);
                // Passed by ref, so the aspect may modify or replace the copy before it is stored.
                iMultiVPUAspect.OnRemoteChanged(ref cloneMultiVPUInfo);
                iAccess.Access(CallDoSet, cloneMultiVPUInfo);
            }
        }
        #region cTor_SProperty_MultiVPUInfo
        public SProperty_MultiVPUInfo(Foundation.IAccess inIAccess, IMultiVPUAspect iInMultiVPUAspect) : base(inIAccess)
        {
            _V = new MultiVPUInfo();
            CallDoGet = new Foundation.AccessCallBack(DoGet);
            CallDoSet = new Foundation.AccessCallBack(DoSet);
            iMultiVPUAspect = iInMultiVPUAspect;
        }
        #endregion cTor_SProperty_MultiVPUInfo

        public Object DoGet(Object Value)
        {
            return new MultiVPUInfo(_V);
        }

        public Object DoSet(Object Value)
        {
            // The direct cast throws if Value is some other type.
            _V.CloneInfo((MultiVPUInfo)Value);
            return Value;
        }

    }
    #endregion SProperty_MultiVPUInfo

    [Serializable]
    public sealed class SMultiVPU_Feature : Foundation.SFeature
    {
        public SMultiVPUInfo_Control Control;
        #region cTor_SMultiVPU_Feature
        public SMultiVPU_Feature(SProperty_MultiVPUInfo MultiVPUInfo_C) : base("MultiVPU_Feature")
        {
            Control = new SMultiVPUInfo_Control(MultiVPUInfo_C);
            // The control is the feature's only listed property.
            _SProperties = new Foundation.SProperty[] { Control };
        }
        #endregion cTor_SMultiVPU_Feature

    }

    #endregion Local
}
