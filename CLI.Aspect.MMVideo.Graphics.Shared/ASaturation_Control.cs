/*
 * Saturation setting for a float property that stores an inclusive range and a step. The sealed
 * SSaturation_Control passes its arguments to the abstract base, whose Validate checks a candidate
 * against the range.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
{
    [Serializable]
    public abstract class SPropertySetting_Saturation
        : SPropertySetting_Float
    {
        public float min;
        public float max;
        public float step;
        public bool adjustable;

        protected SPropertySetting_Saturation(SProperty_Float R, float minValue, float maxValue, float Step, string Name)
            : base(R, Name)
        {
            this.min = minValue;
            this.max = maxValue;
            this.step = Step;
        }

        protected override bool Validate(float Source)
        {
            // The result starts false, so an out-of-range value, or a NaN that fails both
            // comparisons, yields false.
            bool rv = false;
            if (Source >= min && Source <= max)
                rv = true;
            return rv;
        }
    }

    [Serializable]
    public sealed class SSaturation_Control
        : SPropertySetting_Saturation
    {
        public SSaturation_Control(SProperty_Float R, float minValue, float maxValue, float Step, string name)
            : base( R, minValue, maxValue, Step, name )
        {
        }
    }
}
