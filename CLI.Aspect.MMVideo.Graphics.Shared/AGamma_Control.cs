/*
 * Gamma setting for a float property with a stored range and step. Validate admits a value only
 * between min and max, and the sealed subclass only forwards its constructor arguments.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
{
    [Serializable]
    public abstract class SPropertySetting_Gamma 
        : SPropertySetting_Float
    {
        public float min;
        public float max;
        public float step;
        public bool adjustable;

        protected SPropertySetting_Gamma( SProperty_Float R, float minValue, float maxValue, float Step, string Name )
            : base(R, Name)
        {
            this.min = minValue;
            this.max = maxValue;
            this.step = Step;
        }

        /// <summary>
        /// Only the range is tested and step is ignored: with min 0, max 1 and step 0.25, the value
        /// 0.3 still passes.
        /// </summary>
        protected override bool Validate(float Source)
        {
            bool rv = false;
            if (Source >= min && Source <= max)
                rv = true;
            return rv;
        }
    }

    [Serializable]
    public sealed class SGamma_Control
        : SPropertySetting_Gamma
    {
        public SGamma_Control(SProperty_Float R, float minValue, float maxValue, float Step, string name)
            : base( R, minValue, maxValue, Step, name )
        {
        }
    }
}
