/*
 * Read-only AASet setting used as SEQAA's EQAASet; its internal constructors forward to Immutable
 * and, unlike the writeable controls, take no hasChanges tracker.
 */
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared
{
    [System.Serializable]
    public sealed class SAA_Set : Immutable<AASet, Value_AASet>
    {
        internal SAA_Set(
          out Secured<AASet, Value_AASet> currentValue,
          Tracking hasUpdated,
          string name
        ) : base(name, hasUpdated, out currentValue) { }

        internal SAA_Set(
          out Secured<AASet, Value_AASet> currentValue,
          SAA_Set cousin_
        ) : base(cousin_, out currentValue) { }

        internal SAA_Set(SAA_Set old_) : base(old_) { }
    }
}
