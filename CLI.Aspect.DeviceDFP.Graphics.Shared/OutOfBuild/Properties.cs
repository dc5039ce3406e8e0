/*
 * Exposes three adapter values (DFP info, image scale and troubleshoot) as property objects whose
 * reads and writes both pass through the IAccess object's Access call. Each property keeps a
 * private instance: reads return a new object built from it, and writes pass the incoming value to
 * its Set method. Setting classes bind a property to a feature name string. Only the image-scale
 * setting is wrapped in an SFeature here.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared
{
    #region IAdapterSpecific

    /// <summary>
    /// DFP INFO
    /// </summary>
    public sealed class SProperty_DFPInfo : RProperty
    {
        /// <summary>
        /// Both delegates are built once in the constructor, so every V access hands the same
        /// callback objects to iAccess.Access.
        /// </summary>
        readonly AccessCallBack CallDoGet;
        readonly AccessCallBack CallDoSet;

        public SProperty_DFPInfo(IAccess inIAccess) : base(inIAccess)
        {
            // _V must exist before any access, because both DoGet and DoSet dereference it.
            _V = new DFPInfo();
            CallDoGet = new AccessCallBack(DoGet);
            CallDoSet = new AccessCallBack(DoSet);
        }

        private DFPInfo _V;
        public object DoGet(object Value)
        {
            // Returns a new DFPInfo built from _V rather than the field itself, so the caller gets
            // a different object from the one stored.
            return new DFPInfo(_V);
        }

        public object DoSet(object Value)
        {
            // _V itself is never replaced; the incoming value goes to its Set method. A value that
            // is not a DFPInfo throws InvalidCastException at this cast.
            _V.Set((DFPInfo)Value);
            return Value;
        }

        public DFPInfo V
        {
            get
            {
                // Runs DoGet through iAccess.Access with a null argument and false as the third
                // argument. The as cast yields null if the result is not a DFPInfo.
                return iAccess.Access(CallDoGet, null, false) as DFPInfo;
            }
            set
            {
                // Uses the two-argument Access call; DoSet's return value is discarded here.
                iAccess.Access(CallDoSet, value);
            }
        }
    }

    /// <summary>
    /// DFP Image Scale
    /// </summary>
    public sealed class SProperty_DFPImageScale : RProperty
    {
        readonly AccessCallBack CallDoGet;
        readonly AccessCallBack CallDoSet;

        public SProperty_DFPImageScale(IAccess inIAccess)
            : base(inIAccess)
        {
            _V = new DFPImageScale();
            CallDoGet = new AccessCallBack(DoGet);
            CallDoSet = new AccessCallBack(DoSet);
        }

        private DFPImageScale _V;
        public object DoGet(object Value)
        {
            // Same pattern as DFPInfo: callers get a new object built from the stored scale.
            return new DFPImageScale(_V);
        }

        public object DoSet(object Value)
        {
            _V.Set((DFPImageScale)Value);
            return Value;
        }

        public DFPImageScale V
        {
            get
            {
                return iAccess.Access(CallDoGet, null, false) as DFPImageScale;
            }
            set
            {
                iAccess.Access(CallDoSet, value);
            }
        }
    }
    /// <summary>
    /// TroubleShoot
    /// </summary>
    public sealed class SProperty_TroubleShoot : RProperty
    {
        readonly AccessCallBack CallDoGet;
        readonly AccessCallBack CallDoSet;

        public SProperty_TroubleShoot(IAccess inIAccess)
            : base(inIAccess)
        {
            _V = new TroubleShoot();
            CallDoGet = new AccessCallBack(DoGet);
            CallDoSet = new AccessCallBack(DoSet);
        }

        private TroubleShoot _V;
        public object DoGet(object Value)
        {
            // Same read pattern: a new TroubleShoot built from the stored instance.
            return new TroubleShoot(_V);
        }

        public object DoSet(object Value)
        {
            _V.Set((TroubleShoot)Value);
            return Value;
        }

        public TroubleShoot V
        {
            get
            {
                return iAccess.Access(CallDoGet, null, false) as TroubleShoot;
            }
            set
            {
                iAccess.Access(CallDoSet, value);
            }
        }
    }

    #endregion IAdapterSpecific

    #region Feature Set

    // NOTE: A property setting set is needed even if only used for discovery purposes.

    #region SFeatureDFPInfo

    [Serializable]
    public sealed class SFeatureDFPInfo_Control : SPropertySetting_DFPInfo
    {
        /// <summary>
        /// Ties the DFPInfo property to the name "FeatureDFPInfo"; per the note above, the setting
        /// is kept even with no SFeature wrapping it.
        /// </summary>
        public SFeatureDFPInfo_Control(SProperty_DFPInfo R)
            : base(R, "FeatureDFPInfo")
        {
        }
    }
    #endregion SFeatureDFPInfo
    #region SFeatureImageScale

    [Serializable]
    public sealed class SFeatureImageScale_Control : SPropertySetting_DFPImageScale
    {
        public SFeatureImageScale_Control(SProperty_DFPImageScale R)
            : base(R, "FeatureImageScale")
        {
        }
    }
    [Serializable]
    public sealed class SFeatureImageScale : SFeature
    {
        public SFeatureImageScale_Control Control;
        public SFeatureImageScale(SProperty_DFPImageScale ImageScale_C)
            : base("FeatureImageScale")
        {
            Control = new SFeatureImageScale_Control(ImageScale_C);

            // The single control is the feature's only listed property, and it uses the same
            // "FeatureImageScale" name as the feature.
            _SProperties = new SProperty[1] {
                Control
            };
        }
    }
    #endregion SFeatureImageScale
    #region SFeatureTroubleShoot

    [Serializable]
    public sealed class SFeatureTroubleShoot_Control : SPropertySetting_TroubleShoot
    {
        /// <summary>
        /// Ties the TroubleShoot property to "FeatureTroubleShoot"; like the DFPInfo control, no
        /// feature class wraps it here.
        /// </summary>
        public SFeatureTroubleShoot_Control(SProperty_TroubleShoot R)
            : base(R, "FeatureTroubleShoot")
        {
        }
    }
    #endregion SFeatureTroubleShoot

    #endregion Feature Set
}
