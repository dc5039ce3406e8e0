/*
 * Builds the HydraVision caste, which holds a component reference and a single feature,
 * Samplefeature1. The base constructor fills the change and update trackers first. The feature is
 * then made with those same trackers and hands its secured values back through out parameters. The
 * copy constructor rebuilds the feature from the old caste's feature.
 */
namespace VELVIVEX.CLI.Caste.HydraVision.Shared
{
  using System;
  using VELVIVEX.CLI.Foundation;

  [Serializable]
  public sealed partial class SHVCaste : SCaste
  {
    public static readonly string CasteName;
    public readonly IComponent IComponent;
    public readonly Samplefeature1_Feature Samplefeature1;

    static SHVCaste()
    {
       CasteName = "HydraVision";
    }

    public SHVCaste(ICaste iCaste, IComponent iComponent, out Tracking hasChanges, out Tracking hasUpdated, out Secured<bool, Value_bool> samplefeature1_Current, out Secured<bool, Value_bool> samplefeature1_Default, out Secured<Usability, Value_Usability> usabilitySamplefeature1, bool nulldriver, out Secured<Usability, Value_Usability> usability) : base(SHVCaste.CasteName, iCaste, out hasChanges, out hasUpdated, ProfileControllingOptions.None, nulldriver, out usability)
    {
       IComponent = iComponent;
       // Uses hasChanges and hasUpdated, which the base constructor call above has already
       // assigned, so the feature reports into the caste's own trackers.
       Samplefeature1 = new Samplefeature1_Feature(hasChanges, hasUpdated, out usabilitySamplefeature1, out samplefeature1_Current, out samplefeature1_Default);
       Feature[] features = new Feature[1];
       features[0] = Samplefeature1;
       Features = features;
    }
    
    public SHVCaste(SHVCaste old) : base(old)
    {
       IComponent = old.IComponent;
       Samplefeature1 = new Samplefeature1_Feature(old.Samplefeature1);
       Feature[] features = new Feature[1];
       features[0] = Samplefeature1;
       Features = features;
    }
  }
}
