/*
 * Defines Samplefeature2, a feature whose single writeable is a Samplefeature2_Control. Each
 * constructor pairs a base Feature constructor with the matching control constructor (fresh, from
 * a cousin, or a copy) and then sets Writeables to a one-element array holding that control. In
 * the fresh form the feature and its control share the caller's trackers.
 */
namespace VELVIVEX.CLI.Caste.HydraVision.Shared
{
  using VELVIVEX.CLI.Foundation;
  using System;

  [Serializable]
  public sealed partial class Samplefeature2_Feature : Feature
  {
    public static readonly string MyName;
    public readonly Samplefeature2_Control Control;

    static Samplefeature2_Feature()
    {
       MyName = "Samplefeature2";
    }

    internal Samplefeature2_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue) : base(Samplefeature2_Feature.MyName, hasChanges, hasUpdated, out usability)
    {
       // Runs after the base call has filled usability and then fills the current and default out
       // parameters, so all three are set by the time the constructor returns.
       Control = new Samplefeature2_Control(hasChanges, hasUpdated, out currentValue, out defaultValue);
       IWriteable[] writeables = new IWriteable[1];
       writeables[0] = Control;
       Writeables = writeables;
    }
    
    internal Samplefeature2_Feature(Samplefeature2_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue) : base(cousin, out usability)
    {
       Control = new Samplefeature2_Control(cousin.Control, out currentValue, out defaultValue);
       IWriteable[] writeables = new IWriteable[1];
       writeables[0] = Control;
       Writeables = writeables;
    }

    internal Samplefeature2_Feature(Samplefeature2_Feature old) : base(old)
    {
       Control = new Samplefeature2_Control(old.Control);
       IWriteable[] writeables = new IWriteable[1];
       writeables[0] = Control;
       Writeables = writeables;    
    }
  }
}
