/*
 * Writeable integer setting whose public constructors forward to Writeable by name with change and
 * update trackers, from a cousin, or as a copy.
 */
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared
{
    [System.Serializable]
    public sealed class SAA_Samples : Writeable<int, Value_int>
    {
        public SAA_Samples
        (
          out Secured<int, Value_int> currentValue,
          out Secured<int, Value_int> defaultValue,
          Tracking hasChanges,
          Tracking hasUpdated,
          string name
        ) : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue) { }

        public SAA_Samples(
          out Secured<int, Value_int> currentValue,
          out Secured<int, Value_int> defaultValue,
          SAA_Samples cousin_
        ) : base(cousin_, out currentValue, out defaultValue) { }

        public SAA_Samples(SAA_Samples old) : base(old) { }

        /// <summary>
        /// Every int passes, including zero and negatives, so no range is enforced at this level.
        /// </summary>
        protected override bool Validate(int Source)
        {
            return true;
        }
    }
}
