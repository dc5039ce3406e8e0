/*
 * Hue setting that keeps a min, max and step beside the float property it wraps. Its Validate
 * override accepts only values inside the inclusive range; SHue_Control forwards its arguments
 * unchanged.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
{
    [Serializable]
    public abstract class SPropertySetting_Hue
        : SPropertySetting_Float
    {
        public float min;
        public float max;
        public float step;
        public bool adjustable;

        protected SPropertySetting_Hue(SProperty_Float R, float minValue, float maxValue, float Step, string Name)
            : base(R, Name)
        {
            this.min = minValue;
            this.max = maxValue;
            this.step = Step;
        }

        protected override bool Validate(float Source)
        {
            bool rv = false;
            // If min is greater than max, no value can satisfy both tests, so every input is
            // rejected.
            if (Source >= min && Source <= max)
                rv = true;
            return rv;
        }
    }

    [Serializable]
    public sealed class SHue_Control
        : SPropertySetting_Hue
    {
        public SHue_Control(SProperty_Float R, float minValue, float maxValue, float Step, string name)
            : base( R, minValue, maxValue, Step, name )
        {
        }
    }
}
