/*
 * Defines the SAAF feature, made of one writeable string filter and two read-only sets of AAF
 * values and mappings. Each SAAF constructor creates the three properties and passes on the out
 * Secured slots, so the caller gets handles for the filter's current and default values and for
 * both sets. It then registers the filter as the only writeable and the two sets as the
 * immutables. The fresh constructor shares hasUpdated with all three properties but gives
 * hasChanges only to the feature and the filter, because the read-only sets take no change
 * tracker.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared
{
  /// <summary>
  /// AAF Value Query
  /// </summary>
  [Serializable]
  public sealed class AAF_Value : Immutable<AAFValueSet, Value_AAFValueSet>
  {
    internal AAF_Value(out Secured<AAFValueSet, Value_AAFValueSet> currentValue, Tracking hasUpdated, string name) :
      base(name, hasUpdated, out currentValue) { }
    internal AAF_Value(out Secured<AAFValueSet, Value_AAFValueSet> currentValue, AAF_Value cousin_) :
      base(cousin_, out currentValue) { }
    internal AAF_Value(AAF_Value old_) :
      base(old_) { }
  }

  [Serializable]
  public sealed class AAF_Mapping : Immutable<AAFMappingSet, Value_AAFMappingSet>
  {
    internal AAF_Mapping(out Secured<AAFMappingSet, Value_AAFMappingSet> currentValue, Tracking hasUpdated, string name) :
      base(name, hasUpdated, out currentValue) { }
    internal AAF_Mapping(out Secured<AAFMappingSet, Value_AAFMappingSet> currentValue, AAF_Mapping cousin_) :
      base(cousin_, out currentValue) { }
    internal AAF_Mapping(AAF_Mapping old_) :
      base(old_) { }
  }

  [Serializable]
  public sealed class AAF_Filter : Writeable<string, Value_string>
  {
    public AAF_Filter(out Secured<string, Value_string> aafFilter_current, out Secured<string, Value_string> aafFilter_default, Tracking hasChanges, Tracking hasUpdated, string name) :
      base(name, hasChanges, hasUpdated, out aafFilter_current, out aafFilter_default) { }
    public AAF_Filter(out Secured<string, Value_string> aafFilter_current, out Secured<string, Value_string> aafFilter_default, AAF_Filter cousin_) :
      base(cousin_, out aafFilter_current, out aafFilter_default) { }
    public AAF_Filter(AAF_Filter old) :
      base(old)
    { }
    /// <summary>
    /// Accepts any string, so the filter rejects no value at this level.
    /// </summary>
    protected override bool Validate(string Source)
    {
      return true;
    }
  }

  [Serializable]
  public sealed class SAAF : Feature
  {
    public AAF_Filter Filter;
    public AAF_Value ValueSet;
    public AAF_Mapping MappingSet;

    /// <summary>
    /// The feature itself is registered under nameFilter, the same name given to Filter; nameValue
    /// and nameMapping only label the two sets.
    /// </summary>
    internal SAAF(out Secured<string, Value_string> aafFilter_current, out Secured<string, Value_string> aafFilter_default, out Secured<AAFValueSet, Value_AAFValueSet> aafValueSet, out Secured<AAFMappingSet, Value_AAFMappingSet> aafMappingSet,
                  out Secured<Usability, Value_Usability> usability_, Tracking hasChanges, Tracking hasUpdated, string nameFilter, string nameValue, string nameMapping) :
      base(nameFilter, hasChanges, hasUpdated, out usability_)
    {
      Filter = new AAF_Filter(out aafFilter_current, out aafFilter_default, hasChanges, hasUpdated, nameFilter);
      ValueSet = new AAF_Value(out aafValueSet, hasUpdated, nameValue);
      MappingSet = new AAF_Mapping(out aafMappingSet, hasUpdated, nameMapping);

      base.Writeables = new IWriteable[] { Filter };
      base.Immutables = new IImmutable[] { ValueSet, MappingSet };
    }

    internal SAAF(out Secured<string, Value_string> aafFilter_current, out Secured<string, Value_string> aafFilter_default, out Secured<AAFValueSet, Value_AAFValueSet> aafValueSet, out Secured<AAFMappingSet, Value_AAFMappingSet> aafMappingSet,
                  out Secured<Usability, Value_Usability> usability_, SAAF cousin_) :
      base(cousin_, out usability_)
    {
      Filter = new AAF_Filter(out aafFilter_current, out aafFilter_default, cousin_.Filter);
      ValueSet = new AAF_Value(out aafValueSet, cousin_.ValueSet);
      MappingSet = new AAF_Mapping(out aafMappingSet, cousin_.MappingSet);

      // Both arrays must be rebuilt after the new children exist; otherwise the base would still
      // list the cousin's properties instead of this instance's.
      base.Writeables = new IWriteable[] { Filter };
      base.Immutables = new IImmutable[] { ValueSet, MappingSet };
    }

    /// <summary>
    /// Copy path: each child is copied with its own copy constructor, so no Secured slots are
    /// handed out and none of the source's property objects are reused.
    /// </summary>
    internal SAAF(SAAF old_) :
      base(old_)
    {
      Filter = new AAF_Filter(old_.Filter);
      ValueSet = new AAF_Value(old_.ValueSet);
      MappingSet = new AAF_Mapping(old_.MappingSet);

      base.Writeables = new IWriteable[] { Filter };
      base.Immutables = new IImmutable[] { ValueSet, MappingSet };
    }

  }
}
