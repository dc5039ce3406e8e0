/*
 * Holds the BrateVan aspect state as six features, each built with boolean value handles, and
 * creates them either fresh or as a copy of an existing aspect. The fresh constructor lets the
 * base aspect produce the hasChanges and hasUpdated trackers, then hands those same trackers to
 * every feature. It returns each feature's usability, current and default handles to the caller
 * through out parameters. The copy constructor rebuilds every feature from its counterpart in the
 * old aspect and carries over the synchronization flag.
 */
using System;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.BrateVan.Platform.Shared
{
  [Serializable()]
  public sealed partial class SBrateVan : SAspect
  {
    public static readonly string AspectName;
    /// <summary>Whether the runtime found both the processor and a graphics OverDrive to show the control page for.</summary>
    public static bool ShowControlPage;

    public readonly BrateVanEnableAOD_Feature BrateVanEnableAOD;
    public readonly BrateVanEnableCOD_Feature BrateVanEnableCOD;
    public readonly BrateVanEnableGOD_Feature BrateVanEnableGOD;
    public readonly BrateVanConfigCOD_Feature BrateVanConfigCOD;
    public readonly BrateVanConfigGOD_Feature BrateVanConfigGOD;
    public readonly RestoreFactory_Feature RestoreFactory;
    /// <summary>Set on a put that only passes on another aspect's change, so that it is not sent back.</summary>
    public bool ForSynchronization;

#region Core
#region General

    static SBrateVan()
    {
      AspectName = "BrateVan";
      // The control page stays hidden until something sets this flag. Being static, it is one
      // value shared by every SBrateVan instance.
      ShowControlPage = false;
    }

    /// <summary>
    /// The value out parameters follow the order in which the features are built, and all usability
    /// handles come after them. Only the COD enable feature yields two value pairs, CODControl and
    /// CODIsEnabled.
    /// </summary>
    public SBrateVan(IAspect iAspect, out Secured<Usability, Value_Usability> usabilityAspect, out Tracking hasChanges, out Tracking hasUpdated, ProfileControllingOptions profileOptions, System.Boolean nulldriver, out Secured<bool, Value_bool> BrateVanEnableAOD_Current, out Secured<bool, Value_bool> BrateVanEnableAOD_Default, out Secured<bool, Value_bool> CODControl_Current, out Secured<bool, Value_bool> CODControl_Default, out Secured<bool, Value_bool> CODIsEnabled_Current, out Secured<bool, Value_bool> CODIsEnabled_Default, out Secured<bool, Value_bool> BrateVanEnableGOD_Current, out Secured<bool, Value_bool> BrateVanEnableGOD_Default, out Secured<bool, Value_bool> BrateVanConfigCOD_Current, out Secured<bool, Value_bool> BrateVanConfigCOD_Default, out Secured<bool, Value_bool> BrateVanConfigGOD_Current, out Secured<bool, Value_bool> BrateVanConfigGOD_Default, out Secured<bool, Value_bool> RestoreFactory_Current, out Secured<bool, Value_bool> RestoreFactory_Default, out Secured<Usability, Value_Usability> usabilityBrateVanEnableAOD, out Secured<Usability, Value_Usability> usabilityBrateVanEnableCOD, out Secured<Usability, Value_Usability> usabilityBrateVanEnableGOD, out Secured<Usability, Value_Usability> usabilityBrateVanConfigCOD, out Secured<Usability, Value_Usability> usabilityBrateVanConfigGOD, out Secured<Usability, Value_Usability> usabilityRestoreFactory)
       : base(AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, nulldriver)
    {
      // The base constructor assigns hasChanges and hasUpdated before this body runs, so both
      // trackers exist when each feature receives them.
      this.BrateVanEnableAOD = new BrateVanEnableAOD_Feature(hasChanges, hasUpdated, out usabilityBrateVanEnableAOD, out BrateVanEnableAOD_Current, out BrateVanEnableAOD_Default);
      this.BrateVanEnableCOD = new BrateVanEnableCOD_Feature(hasChanges, hasUpdated, out usabilityBrateVanEnableCOD, out CODControl_Current, out CODControl_Default, out CODIsEnabled_Current, out CODIsEnabled_Default);
      this.BrateVanEnableGOD = new BrateVanEnableGOD_Feature(hasChanges, hasUpdated, out usabilityBrateVanEnableGOD, out BrateVanEnableGOD_Current, out BrateVanEnableGOD_Default);
      this.BrateVanConfigCOD = new BrateVanConfigCOD_Feature(hasChanges, hasUpdated, out usabilityBrateVanConfigCOD, out BrateVanConfigCOD_Current, out BrateVanConfigCOD_Default);
      this.BrateVanConfigGOD = new BrateVanConfigGOD_Feature(hasChanges, hasUpdated, out usabilityBrateVanConfigGOD, out BrateVanConfigGOD_Current, out BrateVanConfigGOD_Default);
      this.RestoreFactory = new RestoreFactory_Feature(hasChanges, hasUpdated, out usabilityRestoreFactory, out RestoreFactory_Current, out RestoreFactory_Default);
      this.ForSynchronization = false;
      // Features lists five of the six features; RestoreFactory is reachable only through its own
      // field.
      this.Features = new Feature[] { this.BrateVanEnableAOD, this.BrateVanEnableCOD, this.BrateVanEnableGOD, this.BrateVanConfigCOD, this.BrateVanConfigGOD };
    }

    public SBrateVan(SBrateVan old)
       : base(old)
    {
      this.BrateVanEnableAOD = new BrateVanEnableAOD_Feature(old.BrateVanEnableAOD);
      this.BrateVanEnableCOD = new BrateVanEnableCOD_Feature(old.BrateVanEnableCOD);
      this.BrateVanEnableGOD = new BrateVanEnableGOD_Feature(old.BrateVanEnableGOD);
      this.BrateVanConfigCOD = new BrateVanConfigCOD_Feature(old.BrateVanConfigCOD);
      this.BrateVanConfigGOD = new BrateVanConfigGOD_Feature(old.BrateVanConfigGOD);
      this.RestoreFactory = new RestoreFactory_Feature(old.RestoreFactory);
      // The flag is copied rather than reset, so a copy taken during a synchronizing put stays
      // marked as one.
      this.ForSynchronization = old.ForSynchronization;
      this.Features = new Feature[] { this.BrateVanEnableAOD, this.BrateVanEnableCOD, this.BrateVanEnableGOD, this.BrateVanConfigCOD, this.BrateVanConfigGOD };
    }

#endregion
#endregion
  }
}
