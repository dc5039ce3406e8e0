/*
 * Wraps a DE or ED value in property objects: reads return a stored field, and writes go to an
 * IAccess instance together with a callback that stores the value. A feature named
 * VPUEnableSubmissionBox wraps one DE property in a setting of the same name and registers it as
 * its single property.
 */
using System;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.VPURecover.Graphics.Shared
{
    public sealed class SProperty_DE : RProperty
    {
        private readonly AccessCallBack CallDoSet;
        private DE _V;
        public SProperty_DE(IAccess inIAccess) :
            base(inIAccess)
        {
            // Created once, so each set reuses this delegate rather than building a new one.
            CallDoSet = DoSet;
        }

        public object DoSet(object Value)
        {
            // A value of another type throws InvalidCastException here.
            _V = (DE)Value;
            return Value;
        }

        public DE V
        {
            get
            {
                return _V;
            }
            set
            {
                iAccess.Access(CallDoSet, value);
            }
        }
    }

    public sealed class SProperty_ED : RProperty
    {
        private readonly AccessCallBack CallDoSet;
        private ED _V;
        public SProperty_ED(IAccess inIAccess) :
            base(inIAccess)
        {
            CallDoSet = DoSet;
        }

        public object DoSet(object Value)
        {
            _V = (ED)Value;
            return Value;
        }

        public ED V
        {
            get
            {
                return _V;
            }
            set
            {
                iAccess.Access(CallDoSet, value);
            }
        }
    }

    [System.Serializable]
    public sealed class SVPUEnableSubmissionBox_Control : SPropertySetting_DE
    {
        public SVPUEnableSubmissionBox_Control(SProperty_DE R) : 
                base(R, "VPUEnableSubmissionBox")
        {
        }
    }

    [System.Serializable]
    public sealed class SVPUEnableSubmissionBox : SFeature
    {
        public SVPUEnableSubmissionBox_Control Control;

        public SVPUEnableSubmissionBox(SProperty_DE VPUEnableSubmissionBox_C) :
                base("VPUEnableSubmissionBox")
        {
            Control = new SVPUEnableSubmissionBox_Control(VPUEnableSubmissionBox_C);

            // Control is the array's only entry.
            _SProperties = new SProperty[] { Control };
        }
    }
}
