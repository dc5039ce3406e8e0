/*
 * Defines Samplefeature1, a feature whose single writeable is a Samplefeature1_Control. Each
 * constructor pairs a base Feature constructor with the matching control constructor (fresh, from
 * a cousin, or a copy) and then sets Writeables to a one-element array holding that control. In
 * the fresh form the feature and its control share the caller's trackers.
 */
namespace VELVIVEX.CLI.Caste.HydraVision.Shared
{
  using VELVIVEX.CLI.Foundation;
  using System;

  [Serializable]
  public sealed partial class Samplefeature1_Feature : Feature
  {
    public static readonly string MyName;
    public readonly Samplefeature1_Control Control;

    static Samplefeature1_Feature()
    {
       MyName = "Samplefeature1";
    }

    internal Samplefeature1_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue) : base(Samplefeature1_Feature.MyName, hasChanges, hasUpdated, out usability)
    {
       // Runs after the base call has filled usability and then fills the current and default out
       // parameters, so all three are set by the time the constructor returns.
       Control = new Samplefeature1_Control(hasChanges, hasUpdated, out currentValue, out defaultValue);
       IWriteable[] writeables = new IWriteable[1];
       writeables[0] = Control;
       Writeables = writeables;
    }
    
    internal Samplefeature1_Feature(Samplefeature1_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue) : base(cousin, out usability)
    {
       Control = new Samplefeature1_Control(cousin.Control, out currentValue, out defaultValue);
       IWriteable[] writeables = new IWriteable[1];
       writeables[0] = Control;
       Writeables = writeables;
    }

    internal Samplefeature1_Feature(Samplefeature1_Feature old) : base(old)
    {
       Control = new Samplefeature1_Control(old.Control);
       IWriteable[] writeables = new IWriteable[1];
       writeables[0] = Control;
       Writeables = writeables;    
    }
  }
}
