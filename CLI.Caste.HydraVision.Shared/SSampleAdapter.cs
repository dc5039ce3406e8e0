/*
 * Builds a sample adapter that carries a single feature, Samplefeature2, on top of the base
 * adapter's name, index, identifier and display state. Every constructor sets Features to a
 * one-element array holding that feature. The first constructor creates the feature fresh, wired
 * to the trackers the base constructor has just filled. The second creates it from a cousin
 * adapter's feature while still returning new secured values through out parameters. The third
 * copies an existing adapter.
 */
namespace VELVIVEX.CLI.Caste.HydraVision.Shared
{
  using System;
  using VELVIVEX.CLI.Foundation;

  [Serializable]
  public sealed partial class SSampleAdapter : SAdapter
  {
    public readonly Samplefeature2_Feature Samplefeature2;

    /// <summary>
    /// The base call receives index before udid, which is the reverse of the order in this
    /// signature.
    /// </summary>
    public SSampleAdapter(string name, string udid, int index, bool nulldriver, out Secured<int, Value_int> displayIndex, out Secured<bool, Value_bool> active, out Secured<bool, Value_bool> present, IAdapter iAdapter, out Tracking hasChanges, out Tracking hasUpdated, out Secured<bool, Value_bool> samplefeature2_Current, out Secured<bool, Value_bool> samplefeature2_Default, out Secured<Usability, Value_Usability> usabilitySamplefeature2, out Secured<Usability, Value_Usability> usability) : base(name, index, udid, iAdapter, out hasChanges, out hasUpdated, ProfileControllingOptions.None, nulldriver, out displayIndex, out active, out present, out usability)
    {
       Samplefeature2 = new Samplefeature2_Feature(hasChanges, hasUpdated, out usabilitySamplefeature2, out samplefeature2_Current, out samplefeature2_Default);
       Feature[] features = new Feature[1];
       features[0] = Samplefeature2;
       Features = features;
    }
    
    public SSampleAdapter(string name, string udid, int index, bool nulldriver, out Secured<int, Value_int> displayIndex, out Secured<bool, Value_bool> active, out Secured<bool, Value_bool> present, IAdapter iAdapter, out Tracking hasChanges, out Tracking hasUpdated, out Secured<bool, Value_bool> samplefeature2_Current, out Secured<bool, Value_bool> samplefeature2_Default, out Secured<Usability, Value_Usability> usabilitySamplefeature2, SSampleAdapter cousin, out Secured<Usability, Value_Usability> usability) : base(name, index, udid, iAdapter, out hasChanges, out hasUpdated, ProfileControllingOptions.None, nulldriver, out displayIndex, out active, out present, out usability)
    {
       // Reads cousin.Samplefeature2, so cousin must not be null. The feature built from the
       // cousin is not handed this adapter's trackers, although the base constructor still filled
       // them.
       Samplefeature2 = new Samplefeature2_Feature(cousin.Samplefeature2, out usabilitySamplefeature2, out samplefeature2_Current, out samplefeature2_Default);
       Feature[] features = new Feature[1];
       features[0] = Samplefeature2;
       Features = features;
    }

    public SSampleAdapter(SSampleAdapter old) : base(old)
    {
       Samplefeature2 = new Samplefeature2_Feature(old.Samplefeature2);
       Feature[] features = new Feature[1];
       features[0] = Samplefeature2;
       Features = features;    
    }
  }
}
