/*
 * Read-only integer setting with no default value, change tracker or Validate override; its three
 * constructors just forward to Immutable by name, from a cousin, or as a copy.
 */
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared
{
    [System.Serializable]
    public sealed class SAA_MVPU : Immutable<int, Value_int>
    {
        public SAA_MVPU(
          out Secured<int, Value_int> currentValue,
          Tracking hasUpdated,
          string name
        ) : base(name, hasUpdated, out currentValue) { }

        public SAA_MVPU(
          out Secured<int, Value_int> currentValue,
          SAA_MVPU cousin_
        ) : base(cousin_, out currentValue) { }

        public SAA_MVPU(SAA_MVPU old) : base(old) { }
    }
}
