/*
 * Two property wrappers each keep a private LCDInfo or LCDImageScale value and route every read
 * and write through the IAccess handed to the base class. They use callbacks built once in the
 * constructor. A read returns a new instance built from the held value, and a write passes the
 * incoming value to the held instance's Set. Two serializable setting classes bind these
 * properties to fixed names.
 */
namespace VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Shared
{
    using System;
    
    using VELVIVEX.CLI.Foundation;
    using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;

    public sealed class SProperty_LCDInfo : RProperty
    {
        /// <summary>
        /// Built once in the constructor, so every Access call reuses the same delegate.
        /// </summary>
        private readonly AccessCallBack CallDoGet;
        private readonly AccessCallBack CallDoSet;

        private LCDInfo _V;

        public SProperty_LCDInfo(IAccess inIAccess)
            : base(inIAccess)
        {
            _V = new LCDInfo();
            CallDoGet = new AccessCallBack(DoGet);
            CallDoSet = new AccessCallBack(DoSet);
        }

        public object DoGet(object Value)
        {
            // The argument is ignored, and the caller gets a new object rather than _V itself.
            return new LCDInfo(_V);
        }

        public object DoSet(object Value)
        {
            // A non-LCDInfo argument throws InvalidCastException here, while null passes the cast.
            _V.Set((LCDInfo)Value);
            return Value;
        }

        public LCDInfo V
        {
            // If Access returns anything other than an LCDInfo, the as cast yields null.
            get { return iAccess.Access(CallDoGet, null, false) as LCDInfo; }
            set { iAccess.Access(CallDoSet, value); }
        }
    }

    public sealed class SProperty_LCDImageScale : RProperty
    {
        private readonly AccessCallBack CallDoGet;
        private readonly AccessCallBack CallDoSet;

        private LCDImageScale _V;

        public SProperty_LCDImageScale(IAccess inIAccess)
            : base(inIAccess)
        {
            _V = new LCDImageScale();
            CallDoGet = new AccessCallBack(DoGet);
            CallDoSet = new AccessCallBack(DoSet);
        }

        public object DoGet(object Value)
        {
            return new LCDImageScale(_V);
        }

        public object DoSet(object Value)
        {
            _V.Set((LCDImageScale)Value);
            return Value;
        }

        public LCDImageScale V
        {
            get { return iAccess.Access(CallDoGet, null, false) as LCDImageScale; }
            set { iAccess.Access(CallDoSet, value); }
        }
    }

    [Serializable]
    public sealed class SFeatureLCDInfo_Control : SPropertySetting_LCDInfo
    {
        public SFeatureLCDInfo_Control(SProperty_LCDInfo R)
            : base(R, "FeatureLCDInfo")
        {
        }
    }

    [Serializable]
    public sealed class SFeatureImageScale_Control : SPropertySetting_LCDImageScale
    {
        public SFeatureImageScale_Control(SProperty_LCDImageScale R)
            : base(R, "FeatureImageScale")
        {
        }
    }
}
