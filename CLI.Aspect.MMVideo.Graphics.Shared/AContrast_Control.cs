/*
 * Contrast setting for a float property that holds a min, max and step and accepts a value only
 * within the range. The sealed subclass adds nothing and hands its arguments to the abstract base.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
{
    [Serializable]
    public abstract class SPropertySetting_Contrast
        : SPropertySetting_Float
    {
        public float min;
        public float max;
        public float step;
        public bool adjustable;

        protected SPropertySetting_Contrast(SProperty_Float R, float minValue, float maxValue, float Step, string Name)
            : base(R, Name)
        {
            this.min = minValue;
            this.max = maxValue;
            this.step = Step;
        }

        protected override bool Validate(float Source)
        {
            bool rv = false;
            // Both bounds are inclusive: with min 0 and max 2, the value 2 passes and 2.01 fails.
            // NaN fails either comparison, so it is rejected.
            if (Source >= min && Source <= max)
                rv = true;
            return rv;
        }
    }

    [Serializable]
    public sealed class SContrast_Control
        : SPropertySetting_Contrast
    {
        public SContrast_Control( SProperty_Float R, float minValue, float maxValue, float Step, string name )
            : base( R, minValue, maxValue, Step, name )
        {
        }
    }
}
