/*
 * Wraps one writeable boolean property as an OverDrive5 Feature. Each constructor builds the Want
 * property, lists it as the only Writeables entry and sets profile control to Default.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using VELVIVEX.CLI.Foundation;

// ReSharper disable CheckNamespace
namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Shared
// ReSharper restore CheckNamespace
{
  /// <summary>
  /// Definition an Writeable boolean feature 
  /// </summary>
  [Serializable]
  public sealed class BooleanWriteableFeature : Feature
  {
    public readonly BooleanWriteableProperty Want;

    /// <summary>
    /// Both trackers go to the base and to Want, so the feature and its property share the same
    /// change and update tracking. The current and default holders come back from Want's
    /// constructor.
    /// </summary>
    internal BooleanWriteableFeature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue, string myName, string persistenceName) :
		  base(myName, SOverDrive5.AspectName, hasChanges, hasUpdated, out usability)
    {
      PersistentID = persistenceName;

      Want = new BooleanWriteableProperty(hasChanges, hasUpdated, out currentValue, out defaultValue, myName);

      Writeables = new IWriteable[] { Want };
      ProfileControlling_ = ProfileControllingOptions.Default;
    }

    internal BooleanWriteableFeature(BooleanWriteableFeature cousin, out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
      : base(cousin, out usability)
    {
      // The holders returned here come from the cousin-based property constructor, not from the
      // feature's base call.
      Want = new BooleanWriteableProperty(cousin.Want, out currentValue, out defaultValue);

      Writeables = new IWriteable[] { Want };
      ProfileControlling_ = ProfileControllingOptions.Default;
    }

    /// <summary>
    /// On the copy path, Want is copied from old.Want, and profile control is set to Default after
    /// the base call, so the copy always ends at Default.
    /// </summary>
    internal BooleanWriteableFeature(BooleanWriteableFeature old)
      : base(old)
    {
      Want = new BooleanWriteableProperty(old.Want);

      Writeables = new IWriteable[] { Want };
      ProfileControlling_ = ProfileControllingOptions.Default;
    }
  }

}
