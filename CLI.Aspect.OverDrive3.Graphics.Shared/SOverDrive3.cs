/*
 * Holds a serializable aspect's state as seven feature objects, each handing its secured values
 * back to the caller through out parameters. Three constructors exist. The first builds fresh
 * features that share the change and update trackers produced by the base constructor. The second
 * builds each feature from the matching feature of a cousin instance while still producing new out
 * values. The third copies an existing instance. Every constructor ends by filling Features in one
 * fixed order, so code that iterates or indexes Features sees the same sequence whichever
 * constructor ran.
 */
using System;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.OverDrive3.Graphics.Shared 
{
  [Serializable]
  public sealed partial class SOverDrive3 : SAspect
  {
    /// <summary>
    /// The first two constructors pass this name to the base constructor; the copy constructor
    /// passes only old to its base.
    /// </summary>
    public static readonly string AspectName = "Overdrive3";

    // hotkey constants
    public const string HK_PF_OVERDRIVE= "Restore default VPU and memory clocks";

    // read only feature references
    public readonly Enabled_Feature Enable3D;
    /// <summary>
    /// These feature fields are readonly, so they are set only in the constructors below.
    /// </summary>
    public readonly Enabled_Feature EnableLogon;
    public readonly Clock_Feature CoreClock;
    public readonly Clock_Feature MemoryClock;
    public readonly Temperature_Feature Temperature;
    public readonly Available_Feature AutoClockConfig;
    public readonly Available_Feature Accelerated3D;
    
    /// <summary>
    /// hasChanges and hasUpdated are out parameters filled by the base constructor, which runs
    /// before this body. That is why they are definitely assigned when the first four feature
    /// constructors receive them. Every other out parameter is assigned by the feature constructor
    /// it is passed to.
    /// </summary>
    public SOverDrive3(
        IAspect iAspect,
        out Secured<Usability, Value_Usability> usabilityAspect,
        out Tracking hasChanges,
        out Tracking hasUpdated,
        ProfileControllingOptions profileOptions,
        bool nulldriver,
        out Secured<bool, Value_bool> Enabled_3DOnly_C,
        out Secured<bool, Value_bool> Enabled_3DOnly_D,
        out Secured<bool, Value_bool> Enabled_Logon_C,
        out Secured<bool, Value_bool> Enabled_Logon_D,
        out Secured<int, Value_int> Temperature_C,
        out Secured<int, Value_int> CoreClock_C,
        out Secured<int, Value_int> CoreClock_D,
        out Secured<int, Value_int> ActualCoreClock,
        out Secured<int, Value_int> MinCoreClock,
        out Secured<int, Value_int> MaxCoreClock,
        out Secured<int, Value_int> StepCoreClock,
        out Secured<string, Value_string> userAgreementCoreClock,
        out Secured<int, Value_int> MemoryClock_C,
        out Secured<int, Value_int> MemoryClock_D,
        out Secured<int, Value_int> ActualMemoryClock,
        out Secured<int, Value_int> MinMemoryClock,
        out Secured<int, Value_int> MaxMemoryClock,
        out Secured<int, Value_int> StepMemoryClock,
        out Secured<string, Value_string> userAgreementMemoryClock,
        out Secured<bool, Value_bool> AutoClockConfigAvailable,
        out Secured<bool, Value_bool> Accelerated3DAvailable,
        out Secured<Usability, Value_Usability> usability3DOnly,
        out Secured<Usability, Value_Usability> usabilityLogon,
        out Secured<Usability, Value_Usability> usabilityCore,
        out Secured<Usability, Value_Usability> usabilityMemory,
        out Secured<Usability, Value_Usability> usabilityTemperature,
        out Secured<Usability, Value_Usability> usabilityAutoClockConfig,
        out Secured<Usability, Value_Usability> usabilityAccelerated3D
    )
        : base(AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, nulldriver)
    {
      // The trailing string gives each feature its name. The same Enabled_Feature type backs both
      // Enable3D and EnableLogon, told apart only by this name and their own out values.
      this.Enable3D = new Enabled_Feature(hasChanges, hasUpdated, out usability3DOnly, out Enabled_3DOnly_C, out Enabled_3DOnly_D, "Enable3D");
      this.EnableLogon = new Enabled_Feature(hasChanges, hasUpdated, out usabilityLogon, out Enabled_Logon_C, out Enabled_Logon_D, "EnableLogon");
      this.CoreClock = new Clock_Feature(hasChanges, hasUpdated, out usabilityCore, out CoreClock_C, out CoreClock_D, out ActualCoreClock, out MinCoreClock, out MaxCoreClock, out StepCoreClock, out userAgreementCoreClock, "CoreClock");
      this.MemoryClock = new Clock_Feature(hasChanges, hasUpdated, out usabilityMemory, out MemoryClock_C, out MemoryClock_D, out ActualMemoryClock, out MinMemoryClock, out MaxMemoryClock, out StepMemoryClock, out userAgreementMemoryClock, "MemoryClock");
      // Temperature and the two availability features get only this.HasUpdated and no change
      // tracker. The four features above take both hasChanges and hasUpdated.
      this.Temperature = new Temperature_Feature(this.HasUpdated, out usabilityTemperature, out Temperature_C);
      this.AutoClockConfig = new Available_Feature(this.HasUpdated, out usabilityAutoClockConfig, out AutoClockConfigAvailable, "AutoClockConfig");
      this.Accelerated3D = new Available_Feature(this.HasUpdated, out usabilityAccelerated3D, out Accelerated3DAvailable, "Accelerated3D");
      // This order is repeated in each constructor: Enable3D, EnableLogon, CoreClock, MemoryClock,
      // Temperature, AutoClockConfig, Accelerated3D.
      this.Features = new Feature[] { this.Enable3D, this.EnableLogon, this.CoreClock, this.MemoryClock, this.Temperature, this.AutoClockConfig, this.Accelerated3D };
    }

    /// <summary>
    /// Unlike the first constructor, this one passes cousin to the base instead of the nulldriver
    /// flag. No tracker is handed to the features here; each takes cousin's matching feature plus
    /// fresh out parameters.
    /// </summary>
    public SOverDrive3(
        IAspect iAspect,
        out Secured<Usability, Value_Usability> usabilityAspect,
        out Tracking hasChanges,
        out Tracking hasUpdated,
        ProfileControllingOptions profileOptions,
        out Secured<bool, Value_bool> Enabled_3DOnly_C,
        out Secured<bool, Value_bool> Enabled_3DOnly_D,
        out Secured<bool, Value_bool> Enabled_Logon_C,
        out Secured<bool, Value_bool> Enabled_Logon_D,
        out Secured<int, Value_int> Temperature_C,
        out Secured<int, Value_int> CoreClock_C,
        out Secured<int, Value_int> CoreClock_D,
        out Secured<int, Value_int> ActualCoreClock,
        out Secured<int, Value_int> MinCoreClock,
        out Secured<int, Value_int> MaxCoreClock,
        out Secured<int, Value_int> StepCoreClock,
        out Secured<string, Value_string> userAgreementCoreClock,
        out Secured<int, Value_int> MemoryClock_C,
        out Secured<int, Value_int> MemoryClock_D,
        out Secured<int, Value_int> ActualMemoryClock,
        out Secured<int, Value_int> MinMemoryClock,
        out Secured<int, Value_int> MaxMemoryClock,
        out Secured<int, Value_int> StepMemoryClock,
        out Secured<string, Value_string> userAgreementMemoryClock,
        out Secured<bool, Value_bool> AutoClockConfigAvailable,
        out Secured<bool, Value_bool> Accelerated3DAvailable,
        out Secured<Usability, Value_Usability> usability3DOnly,
        out Secured<Usability, Value_Usability> usabilityLogon,
        out Secured<Usability, Value_Usability> usabilityCore,
        out Secured<Usability, Value_Usability> usabilityMemory,
        out Secured<Usability, Value_Usability> usabilityTemperature,
        out Secured<Usability, Value_Usability> usabilityAutoClockConfig,
        out Secured<Usability, Value_Usability> usabilityAccelerated3D,
        SOverDrive3 cousin
    )
        : base(AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, cousin)
    {
        // cousin is dereferenced without a check, so a null cousin ends in a
        // NullReferenceException here unless the base constructor throws first.
        this.Enable3D = new Enabled_Feature(cousin.Enable3D, out usability3DOnly, out Enabled_3DOnly_C, out Enabled_3DOnly_D);
        this.EnableLogon = new Enabled_Feature(cousin.EnableLogon, out usabilityLogon, out Enabled_Logon_C, out Enabled_Logon_D);
        this.CoreClock = new Clock_Feature(cousin.CoreClock, out usabilityCore, out CoreClock_C, out CoreClock_D, out ActualCoreClock, out MinCoreClock, out MaxCoreClock, out StepCoreClock, out userAgreementCoreClock);
        this.MemoryClock = new Clock_Feature(cousin.MemoryClock, out usabilityMemory, out MemoryClock_C, out MemoryClock_D, out ActualMemoryClock, out MinMemoryClock, out MaxMemoryClock, out StepMemoryClock, out userAgreementMemoryClock);
        this.Temperature = new Temperature_Feature(cousin.Temperature, out usabilityTemperature, out Temperature_C);
        this.AutoClockConfig = new Available_Feature(cousin.AutoClockConfig, out usabilityAutoClockConfig, out AutoClockConfigAvailable);
        this.Accelerated3D = new Available_Feature(cousin.Accelerated3D, out usabilityAccelerated3D, out Accelerated3DAvailable);
        // Features is rebuilt from this instance's new feature objects rather than taken from
        // cousin.Features.
        this.Features = new Feature[] { this.Enable3D, this.EnableLogon, this.CoreClock, this.MemoryClock, this.Temperature, this.AutoClockConfig, this.Accelerated3D };
    }

    /// <summary>
    /// base(old) runs before the null check below, so the base constructor receives old whether or
    /// not it is null.
    /// </summary>
    public SOverDrive3(SOverDrive3 old): base(old)
    {
      // The check reports a null old before the feature copies below dereference it.
      if (old == null)
      { LogMessages.ReportNullArgumentAndThrowException("old"); }

      // Each feature is made with new from old's matching feature, so this instance never holds
      // old's feature references in its fields.
      this.Enable3D = new Enabled_Feature(old.Enable3D);
      this.EnableLogon = new Enabled_Feature(old.EnableLogon);
      this.CoreClock = new Clock_Feature(old.CoreClock);
      this.MemoryClock = new Clock_Feature(old.MemoryClock);
      this.Temperature = new Temperature_Feature(old.Temperature);
      this.AutoClockConfig = new Available_Feature(old.AutoClockConfig);
      this.Accelerated3D = new Available_Feature(old.Accelerated3D);
      // Features points at the freshly made features, keeping the array and the named fields in
      // step, instead of sharing old.Features.
      this.Features = new Feature[] { this.Enable3D, this.EnableLogon, this.CoreClock, this.MemoryClock, this.Temperature, this.AutoClockConfig, this.Accelerated3D };
    }
  }
}
