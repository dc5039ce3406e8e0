/*
 * Models an integrated UMA frame buffer setting as an aspect that holds one UMA feature, which in
 * turn holds one integer control, plus a list of integer values. Each class has three construction
 * paths: a fresh one that hands the backing variables back through out parameters, a cousin one
 * that builds from an existing instance's control and list, and a copy constructor. The list
 * reference is shared across all three paths rather than duplicated, so values added through the
 * caller's list are visible in the aspect.
 */
namespace VELVIVEX.CLI.Aspect.IntegratedUMAFrameBuffer.Graphics.Shared
{
    using VELVIVEX.CLI.Foundation;
    using System;
    using System.Collections.Generic;

    [Serializable]
    public sealed class SUMA_Control : SPropertySetting_int
    {
        internal SUMA_Control(out _int_ current_, out _int_ default_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
            : base(out current_, out default_, hasChanges_, hasUpdated_, name_) { }

        internal SUMA_Control(out _int_ current_, out _int_ default_, SPropertySetting_int cousin_)
            : base(out current_, out default_, cousin_) { }

        internal SUMA_Control(SUMA_Control old_)
            : base(old_) { }
    }

    [Serializable]
    public sealed class SUMA : SFeature
    {
        static SUMA()
        {
            FeatureName = "UMA";
        }

        internal SUMA(out _int_ current_, out _int_ default_, out _Usability_ usability_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
            : base(name_, out usability_, hasChanges_, hasUpdated_)
        {
            // The control receives the feature's HasChanges and HasUpdated flags, so feature and
            // control start with the same flag values.
            Control = new SUMA_Control(out current_, out default_, HasChanges, HasUpdated, name_);
            // The feature exposes its single control as a one-element property array.
            this._SProperties = new SProperty[] { Control };
        }

        internal SUMA(out _int_ current_, out _int_ default_, out _Usability_ usability_, SUMA cousin_)
            : base(out usability_, cousin_)
        {
            Control = new SUMA_Control(out current_, out default_, cousin_.Control);
            this._SProperties = new SProperty[] { Control };
        }
        
        internal SUMA(SUMA old_)
            : base(old_)
        {
            Control = new SUMA_Control(old_.Control);
            this._SProperties = new SProperty[] { Control };
        }
    }

    [Serializable]
    public sealed class SIntegratedUMAFrameBuffer : SAspect
    {
        public int[] UMAList
        {
            get
            {
                int[] ReturnValue = null;

                if (null != _UMAList)
                {
                    // ToArray returns a snapshot, so callers cannot change the internal list
                    // through the result; the getter returns null when no list is set.
                    ReturnValue = _UMAList.ToArray();
                }
                return ReturnValue;
            }
        }

    static SIntegratedUMAFrameBuffer()
    {
        AspectName = "IntegratedUMAFrameBuffer";
    }

    public SIntegratedUMAFrameBuffer(IAspect iAspect,
                                     out _Usability_ aspectUsability_,
                                     out _int_ umaCurrent_, out _int_ umaDefault_, out _Usability_ umaUsability_,
                                     out _boolean_ hasChanges_, out _boolean_ hasUpdated_,
                                     out List<int> UMAList_) :
        base(AspectName, iAspect, out aspectUsability_, out hasChanges_, out hasUpdated_)
    {
        // The base call has already assigned the out flags, which lets them be passed here as
        // inputs.
        UMAFeature = new SUMA(out umaCurrent_, out umaDefault_, out umaUsability_, hasChanges_, hasUpdated_, SUMA.FeatureName);

        // The out parameter and the field refer to one list instance, so the caller fills the
        // aspect's list directly.
        _UMAList = UMAList_ = new List<int>();
        
        _SFeatures = new SFeature[] { UMAFeature };
        // A fresh aspect starts without profile support; the other constructors copy it.
        _SupportProfile = false;
    }

    public SIntegratedUMAFrameBuffer(IAspect iAspect,
                                     out _Usability_ aspectUsability_,
                                     out _int_ umaCurrent_, out _int_ umaDefault_, out _Usability_ umaUsability_,
                                     out _boolean_ hasChanges_, out _boolean_ hasUpdated_,
                                     out List<int> UMAList_,
                                     SIntegratedUMAFrameBuffer cousin_) :
        base(AspectName, iAspect, out aspectUsability_, out hasChanges_, out hasUpdated_, cousin_)
    {
        UMAFeature = new SUMA(out umaCurrent_, out umaDefault_, out umaUsability_, cousin_.UMAFeature);

        // The cousin's list instance is reused, not copied, so additions through either aspect
        // appear in both.
        _UMAList = UMAList_ = cousin_._UMAList;

        _SFeatures = new SFeature[] { UMAFeature };
        _SupportProfile = cousin_.SupportProfile;
    }

    public SIntegratedUMAFrameBuffer(SIntegratedUMAFrameBuffer old_)
        : base(old_)
    {
        UMAFeature = new SUMA(old_.UMAFeature);

        _SFeatures = new SFeature[] { UMAFeature };

        // This assignment copies the reference, so the copy shares the original's list.
        _UMAList = old_._UMAList;
        _SupportProfile = old_.SupportProfile;
    }
}
}
