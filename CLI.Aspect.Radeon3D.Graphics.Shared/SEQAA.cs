/*
 * Defines a writeable EQAA_Control and the SEQAA feature that groups it with two read-only
 * settings, an SAA_Set and an SAA_Mapping. Each SEQAA constructor builds all three children and
 * threads the caller's out parameters through them. The caller receives five handles: usability
 * from the Feature base, the control's current and default values, and the two read-only values.
 * The children are then listed in Writeables and Immutables.
 */
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared
{
    [System.Serializable]
    public sealed class EQAA_Control : Writeable<EQAA_CoverageSamples, Value_EQAA_CoverageSamples>
    {
        internal EQAA_Control
        (
          out Secured<EQAA_CoverageSamples, Value_EQAA_CoverageSamples> currentValue,
          out Secured<EQAA_CoverageSamples, Value_EQAA_CoverageSamples> defaultValue,
          Tracking hasChanges,
          Tracking hasUpdated,
          string name
        ) : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue) { }

        internal EQAA_Control(
          out Secured<EQAA_CoverageSamples, Value_EQAA_CoverageSamples> currentValue,
          out Secured<EQAA_CoverageSamples, Value_EQAA_CoverageSamples> defaultValue,
          EQAA_Control cousin_
        ) : base(cousin_, out currentValue, out defaultValue) { }

        internal EQAA_Control(EQAA_Control old_) : base(old_) { }

        protected override bool Validate(EQAA_CoverageSamples value)
        {
            return Value_EQAA_CoverageSamples.TryValidate(value);
        }
    }

    [System.Serializable]
    public sealed class SEQAA : Feature
    {
        /// <summary>
        /// Each constructor repeats the child and array setup, so a new member must be added in all
        /// three.
        /// </summary>
        public EQAA_Control Control;
        public SAA_Set EQAASet;
        public SAA_Mapping MappingSet;

        /// <summary>
        /// hasChanges goes only to the control, while hasUpdated is shared by the feature and all
        /// three children. The control takes the feature's own name; the read-only settings take
        /// nameAASet and nameAAMappingSet.
        /// </summary>
        internal SEQAA
        (
          out Secured<EQAA_CoverageSamples, Value_EQAA_CoverageSamples> appPreference_Current_,
          out Secured<EQAA_CoverageSamples, Value_EQAA_CoverageSamples> appPreference_Default_,
          out Secured<AASet, Value_AASet> aaSet_,
          out Secured<AAMappingSet, Value_AAMappingSet> aaMappingSet_,
          out Secured<Usability, Value_Usability> usability_,
          Tracking hasChanges,
          Tracking hasUpdated,
          string name,
          string nameAASet,
          string nameAAMappingSet
        ) : base(name, hasChanges, hasUpdated, out usability_)
        {
            Control = new EQAA_Control(out appPreference_Current_, out appPreference_Default_, hasChanges, hasUpdated, name);
            EQAASet = new SAA_Set(out aaSet_, hasUpdated, nameAASet);
            MappingSet = new SAA_Mapping(out aaMappingSet_, hasUpdated, nameAAMappingSet);
            // The arrays are built after the children exist, so they hold the new instances rather
            // than nulls.
            Writeables = new IWriteable[] { Control };
            Immutables = new IImmutable[] { EQAASet, MappingSet };
        }

        internal SEQAA(
          out Secured<EQAA_CoverageSamples, Value_EQAA_CoverageSamples> appPreference_Current_,
          out Secured<EQAA_CoverageSamples, Value_EQAA_CoverageSamples> appPreference_Default_,
          out Secured<AASet, Value_AASet> aaSet_,
          out Secured<AAMappingSet, Value_AAMappingSet> aaMappingSet_,
          out Secured<Usability, Value_Usability> usability_,
          SEQAA cousin_
        ) : base(cousin_, out usability_)
        {
            // Each child is paired with the matching child of cousin_, so cousin_ and its members
            // must not be null.
            Control = new EQAA_Control(out appPreference_Current_, out appPreference_Default_, cousin_.Control);
            EQAASet = new SAA_Set(out aaSet_, cousin_.EQAASet);
            MappingSet = new SAA_Mapping(out aaMappingSet_, cousin_.MappingSet);
            Writeables = new IWriteable[] { Control };
            Immutables = new IImmutable[] { EQAASet, MappingSet };
        }

        internal SEQAA(SEQAA old_) : base(old_)
        {
            // The children are copied too, so the new feature's arrays point at its own copies,
            // not at old_'s instances.
            Control = new EQAA_Control(old_.Control);
            EQAASet = new SAA_Set(old_.EQAASet);
            MappingSet = new SAA_Mapping(old_.MappingSet);
            Writeables = new IWriteable[] { Control };
            Immutables = new IImmutable[] { EQAASet, MappingSet };
        }
    }
}
