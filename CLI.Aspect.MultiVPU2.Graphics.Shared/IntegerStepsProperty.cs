/*
 * Integer property whose writes are checked against three immutable integer properties, Min, Max
 * and Step, which it holds by reference and reads at validation time. Constructors either take the
 * three bounds explicitly or, in the plain cousin form, reuse the cousin's own bound objects, so
 * both share the same limits. The caller passes in the name rather than the class fixing it.
 */
using System;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.MultiVPU2.Graphics.Shared
{
    [Serializable]
    public sealed class IntegerStepsProperty : Writeable<int, Value_int>
    {
        /// <summary>
        /// Validate reads these through .Current on each call; the values are not copied.
        /// </summary>
        readonly IntegerImmutableProperty Min;
        readonly IntegerImmutableProperty Max;
        readonly IntegerImmutableProperty Step;

        internal IntegerStepsProperty(Tracking hasChanges, Tracking hasUpdated,
                                out Secured<int, Value_int> currentValue,
                                out Secured<int, Value_int> defaultValue,
                                IntegerImmutableProperty min,
                                IntegerImmutableProperty max,
                                IntegerImmutableProperty step,
                                string myName)
            : base(myName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
            this.Min = min;
            this.Max = max;
            this.Step = step;
        }

        internal IntegerStepsProperty(IntegerStepsProperty cousin,
                            out Secured<int, Value_int> currentValue,
                            out Secured<int, Value_int> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        {
            this.Min = cousin.Min;
            this.Max = cousin.Max;
            this.Step = cousin.Step;
        }

        internal IntegerStepsProperty(IntegerStepsProperty cousin,
                            out Secured<int, Value_int> currentValue,
                            out Secured<int, Value_int> defaultValue,
                            IntegerImmutableProperty min,
                            IntegerImmutableProperty max,
                            IntegerImmutableProperty step)
            : base(cousin, out currentValue, out defaultValue)
        {
            this.Min = min;
            this.Max = max;
            this.Step = step;
        }

        internal IntegerStepsProperty(IntegerStepsProperty old,
                            IntegerImmutableProperty min,
                            IntegerImmutableProperty max,
                            IntegerImmutableProperty step)
            : base(old)
        {
            this.Min = min;
            this.Max = max;
            this.Step = step;
        }

        protected override bool Validate(int value)
        {
            ////MultiVPU2 Does not support stepping

            if (Step.Current == 0)
            {
                return true;
            }

            return value >= Min.Current && value <= Max.Current && 0 < Step.Current;
        }
    }
}
