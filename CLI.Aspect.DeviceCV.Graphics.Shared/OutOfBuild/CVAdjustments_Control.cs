/*
 * Integer setting whose accepted values are limited to an inclusive range, defaulting to -100 to
 * 100. The Writeable base handles the name, change tracking and the current and default values;
 * this class adds only the range check and copies the bounds when built from another instance.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared
{
    [Serializable()]
    public sealed class CVAdjustments_Control : Writeable<int, Value_int>
    {
        /// <summary>
        /// Validate reads these bounds on every call, so changing them affects later checks.
        /// </summary>
        public int CV_MAX_VALUE = 100;
        public int CV_MIN_VALUE = -100;
        public int Step = 1;

        public CVAdjustments_Control(string name, Tracking hasChanges, Tracking hasUpdated, out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue)
            : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }

        public CVAdjustments_Control(CVAdjustments_Control cousin, out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        {
            CV_MAX_VALUE = cousin.CV_MAX_VALUE;
            CV_MIN_VALUE = cousin.CV_MIN_VALUE;
        }

        public CVAdjustments_Control(CVAdjustments_Control old)
            : base(old)
        {
            CV_MAX_VALUE = old.CV_MAX_VALUE;
            CV_MIN_VALUE = old.CV_MIN_VALUE;
        }

        protected override bool Validate(int Source)
        {
            // Both ends are inclusive: 100 and -100 pass, 101 fails.
            return (CV_MIN_VALUE <= Source) && !(Source > CV_MAX_VALUE);
        }
    }
}
