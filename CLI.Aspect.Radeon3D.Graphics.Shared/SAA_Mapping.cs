/*
 * Read-only AAMappingSet setting that SEQAA builds as its MappingSet; its internal constructors
 * forward to Immutable by name, from a cousin, or as a copy.
 */
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared
{
    [System.Serializable]
    public sealed class SAA_Mapping : Immutable<AAMappingSet, Value_AAMappingSet>
    {
        internal SAA_Mapping(
          out Secured<AAMappingSet, Value_AAMappingSet> currentValue,
          Tracking hasUpdated,
          string name
        ) : base(name, hasUpdated, out currentValue) { }

        internal SAA_Mapping(
          out Secured<AAMappingSet, Value_AAMappingSet> currentValue,
          SAA_Mapping cousin_
        ) : base(cousin_, out currentValue) { }

        internal SAA_Mapping(SAA_Mapping old_) : base(old_) { }
    }
}
