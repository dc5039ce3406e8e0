/*
 * Wraps a single read-only boolean property as a Feature of the OverDrive5 aspect and lists it as
 * the only entry of the Immutables array in every constructor.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using VELVIVEX.CLI.Foundation;

// ReSharper disable CheckNamespace
namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Shared
// ReSharper restore CheckNamespace
{
  /// <summary>
  /// Definition an Immutable boolean feature 
  /// </summary>
  [Serializable]
  public sealed class BooleanImmutableFeature : Feature
  {
    public readonly BooleanImmutableProperty Value;

    /// <summary>
    /// The inner property shares the feature's update tracker and name, and its current-value
    /// holder goes straight back to the caller. Only this constructor assigns PersistentID here.
    /// </summary>
    internal BooleanImmutableFeature(Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> currentValue, string myName, string persistenceName) :
		  base(myName, SOverDrive5.AspectName, hasUpdated, out usability)
    {
      PersistentID = persistenceName;

      Value = new BooleanImmutableProperty(hasUpdated, out currentValue, myName);

      Immutables = new IImmutable[] { Value };
    }

    internal BooleanImmutableFeature(BooleanImmutableFeature cousin, out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> currentValue)
      : base(cousin, out usability)
    {
      // Builds the inner property from the cousin's property, so the feature and its property
      // follow the same cousin relationship.
      Value = new BooleanImmutableProperty(cousin.Value, out currentValue);

      Immutables = new IImmutable[] { Value };
    }

    internal BooleanImmutableFeature(BooleanImmutableFeature old)
      : base(old)
    {
      Value = new BooleanImmutableProperty(old.Value);

      Immutables = new IImmutable[] { Value };
    }

  }

}
