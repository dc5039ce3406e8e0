/*
 * Holds a serializable settings aspect made of ten features, each with a usability state, a
 * current value and a default value. The main constructor lets the base aspect create the shared
 * change and update trackers first. It then hands those same trackers to every feature and passes
 * each feature's usability, current and default handles back to the caller through out parameters.
 * The copy constructor instead builds each feature from the matching feature of another instance.
 * Both constructors end by filling Features with the ten features in one fixed order, and static
 * members supply names, a key-modifier enumeration and numeric constants.
 */
namespace VELVIVEX.CLI.Aspect.Settings.HydraVision.Shared
{
  // ##accessibility## public
  [System.Serializable]
  public sealed class SSettings : VELVIVEX.CLI.Foundation.SAspect
  {
    /// <summary>
    /// A const string is compiled into every assembly that reads it, so changing this text or the
    /// other consts below means rebuilding the code that uses them.
    /// </summary>
    public const string HK_EnablePreserveAPS = "Enable/Disable Preserve APS";
    /// <summary>
    /// The braced part is a GUID inside the text; treat the whole string as one opaque identifier.
    /// </summary>
    public const string GridTitleGUID = "GRID_TITLE_{EF25BC85-FF67-4416-8ADF-E70FB1B75D31}";
    /// <summary>
    /// Passed to the base constructor as this aspect's name. Because it is static readonly rather
    /// than const, its value is read at run time and not copied into callers.
    /// </summary>
    public readonly static string AspectName = "HydraVision Settings";

    /// <summary>
    /// Each feature field is readonly and assigned once by whichever constructor runs. The same
    /// object is also stored in Features, so a field and its array entry are one reference.
    /// </summary>
    public readonly EnableDM_Feature EnableDMFeature;
    public readonly DialogPositionEnabled_Feature DialogPositionEnabledFeature;
    public readonly DialogPositionControl_Feature DialogPositionControlFeature;
    public readonly DialogMonitorNumber_Feature DialogMonitorNumberFeature;
    public readonly PreserveAPS_Feature PreserveAPSFeature;
    public readonly KeyAttachToGrid_Feature KeyAttachToGridFeature;
    public readonly KeyMaxToDisplay_Feature KeyMaxToDisplayFeature;
    public readonly KeyMaxToCorners_Feature KeyMaxToCornersFeature;
    public readonly KeyMaxToDesktop_Feature KeyMaxToDesktopFeature;
    public readonly KeyMaxToMain_Feature KeyMaxToMainFeature;

    /// <summary>
    /// Values run from 0 to 8 and are not bit flags: single modifiers take 2 to 4, and combinations
    /// take 5 to 8. For example, CTRL (3) OR ALT (2) gives 3, not KEY_CTRL_ALT (5), so map
    /// combinations explicitly.
    /// </summary>
    public enum KeyAccelerators
    {
      KEY_NONE = 0,

      KEY_DEFAULT = 1,
      KEY_ALT = 2,
      KEY_CTRL = 3,
      KEY_SHIFT = 4,

      KEY_CTRL_ALT = 5,
      KEY_CTRL_SHIFT = 6,
      KEY_ALT_SHIFT = 7,
      KEY_CTRL_ALT_SHIFT = 8
    };

    /// <summary>
    /// Unlike its neighbours, the int below is neither const nor readonly. It starts at 0 and is
    /// one public value shared and writable across every instance.
    /// </summary>
    public static readonly string APPIANMESSAGESTRING = "WM_BRALATIA_MULTIVIEW";
    public static int WM_BRALATIA_MULTIVIEW = 0;
    public static readonly string DMClassName = "wcBralatiaDesktop";

    /// <summary>
    /// Besides its own value, this constant sizes the Features array in both constructors. A sized
    /// C# array initializer must list exactly that many elements, so adding a feature means raising
    /// this number or the code will not compile.
    /// </summary>
    public const int GRIDCMD_ATTACHKEY = 10;

    /// <summary>
    /// 10,000,000 equals the number of 100-nanosecond ticks in one second, the same count as
    /// System.TimeSpan.TicksPerSecond.
    /// </summary>
    public const long ONE_SECOND = 10000000;

    /// <summary>
    /// The base constructor runs before the body and produces usabilityAspect, hasChanges and
    /// hasUpdated, which the body then needs. C# requires every out parameter to be assigned before
    /// returning, and the feature constructors assign the usability, current and default outs. Each
    /// feature line must therefore keep its matching out arguments, or the class will not compile.
    /// The nulldriver flag is only forwarded to the base, together with NOT_APPLICABLE as the
    /// profile option.
    /// </summary>
    public SSettings(VELVIVEX.CLI.Foundation.IAspect iAspect
                            , out VELVIVEX.CLI.Foundation.Secured<VELVIVEX.CLI.Foundation.Usability,
                                                                 VELVIVEX.CLI.Foundation.Value_Usability> usabilityAspect
                            , out VELVIVEX.CLI.Foundation.Tracking hasChanges
                            , out VELVIVEX.CLI.Foundation.Tracking hasUpdated
                            , out VELVIVEX.CLI.Foundation.Secured<bool, VELVIVEX.CLI.Foundation.Value_bool> EnableDM_Current
                            , out VELVIVEX.CLI.Foundation.Secured<bool, VELVIVEX.CLI.Foundation.Value_bool> EnableDM_Default
                            , out VELVIVEX.CLI.Foundation.Secured<bool, VELVIVEX.CLI.Foundation.Value_bool> DialogPositionEnabled_Current
                            , out VELVIVEX.CLI.Foundation.Secured<bool, VELVIVEX.CLI.Foundation.Value_bool> DialogPositionEnabled_Default
                            , out VELVIVEX.CLI.Foundation.Secured<int, VELVIVEX.CLI.Foundation.Value_int> DialogPositionControl_Current
                            , out VELVIVEX.CLI.Foundation.Secured<int, VELVIVEX.CLI.Foundation.Value_int> DialogPositionControl_Default
                            , out VELVIVEX.CLI.Foundation.Secured<int, VELVIVEX.CLI.Foundation.Value_int> DialogMonitorNumber_Current
                            , out VELVIVEX.CLI.Foundation.Secured<int, VELVIVEX.CLI.Foundation.Value_int> DialogMonitorNumber_Default
                            , out VELVIVEX.CLI.Foundation.Secured<bool, VELVIVEX.CLI.Foundation.Value_bool> PreserveAPS_Current
                            , out VELVIVEX.CLI.Foundation.Secured<bool, VELVIVEX.CLI.Foundation.Value_bool> PreserveAPS_Default
                            , out VELVIVEX.CLI.Foundation.Secured<int, VELVIVEX.CLI.Foundation.Value_int> KeyAttachToGrid_Current
                            , out VELVIVEX.CLI.Foundation.Secured<int, VELVIVEX.CLI.Foundation.Value_int> KeyAttachToGrid_Default
                            , out VELVIVEX.CLI.Foundation.Secured<int, VELVIVEX.CLI.Foundation.Value_int> KeyMaxToDisplay_Current
                            , out VELVIVEX.CLI.Foundation.Secured<int, VELVIVEX.CLI.Foundation.Value_int> KeyMaxToDisplay_Default
                            , out VELVIVEX.CLI.Foundation.Secured<int, VELVIVEX.CLI.Foundation.Value_int> KeyMaxToCorners_Current
                            , out VELVIVEX.CLI.Foundation.Secured<int, VELVIVEX.CLI.Foundation.Value_int> KeyMaxToCorners_Default
                            , out VELVIVEX.CLI.Foundation.Secured<int, VELVIVEX.CLI.Foundation.Value_int> KeyMaxToDesktop_Current
                            , out VELVIVEX.CLI.Foundation.Secured<int, VELVIVEX.CLI.Foundation.Value_int> KeyMaxToDesktop_Default
                            , out VELVIVEX.CLI.Foundation.Secured<int, VELVIVEX.CLI.Foundation.Value_int> KeyMaxToMain_Current
                            , out VELVIVEX.CLI.Foundation.Secured<int, VELVIVEX.CLI.Foundation.Value_int> KeyMaxToMain_Default
                            , out VELVIVEX.CLI.Foundation.Secured<VELVIVEX.CLI.Foundation.Usability,
                                                                 VELVIVEX.CLI.Foundation.Value_Usability> usabilityEnableDM
                            , out VELVIVEX.CLI.Foundation.Secured<VELVIVEX.CLI.Foundation.Usability,
                                                                 VELVIVEX.CLI.Foundation.Value_Usability> usabilityDialogPositionEnabled
                            , out VELVIVEX.CLI.Foundation.Secured<VELVIVEX.CLI.Foundation.Usability,
                                                                 VELVIVEX.CLI.Foundation.Value_Usability> usabilityDialogPositionControl
                            , out VELVIVEX.CLI.Foundation.Secured<VELVIVEX.CLI.Foundation.Usability,
                                                                 VELVIVEX.CLI.Foundation.Value_Usability> usabilityDialogMonitorNumber
                            , out VELVIVEX.CLI.Foundation.Secured<VELVIVEX.CLI.Foundation.Usability,
                                                                 VELVIVEX.CLI.Foundation.Value_Usability> usabilityPreserveAPS
                            , out VELVIVEX.CLI.Foundation.Secured<VELVIVEX.CLI.Foundation.Usability,
                                                                 VELVIVEX.CLI.Foundation.Value_Usability> usabilityKeyAttachToGrid
                            , out VELVIVEX.CLI.Foundation.Secured<VELVIVEX.CLI.Foundation.Usability,
                                                                 VELVIVEX.CLI.Foundation.Value_Usability> usabilityKeyMaxToDisplay
                            , out VELVIVEX.CLI.Foundation.Secured<VELVIVEX.CLI.Foundation.Usability,
                                                                 VELVIVEX.CLI.Foundation.Value_Usability> usabilityKeyMaxToCorners
                            , out VELVIVEX.CLI.Foundation.Secured<VELVIVEX.CLI.Foundation.Usability,
                                                                 VELVIVEX.CLI.Foundation.Value_Usability> usabilityKeyMaxToDesktop
                            , out VELVIVEX.CLI.Foundation.Secured<VELVIVEX.CLI.Foundation.Usability,
                                                                 VELVIVEX.CLI.Foundation.Value_Usability> usabilityKeyMaxToMain
                            , bool nulldriver
                            )
    : base(AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, VELVIVEX.CLI.Foundation.ProfileControllingOptions.NOT_APPLICABLE, nulldriver)
    {
      // All ten features receive the same two tracker objects from the base. Any change recorded
      // through one feature therefore lands on the trackers shared by the whole aspect.
      this.EnableDMFeature = new EnableDM_Feature(hasChanges, hasUpdated, out usabilityEnableDM, out EnableDM_Current, out EnableDM_Default);
      this.DialogPositionEnabledFeature = new DialogPositionEnabled_Feature(hasChanges, hasUpdated, out usabilityDialogPositionEnabled, out DialogPositionEnabled_Current, out DialogPositionEnabled_Default);
      this.DialogPositionControlFeature = new DialogPositionControl_Feature(hasChanges, hasUpdated, out usabilityDialogPositionControl, out DialogPositionControl_Current, out DialogPositionControl_Default);
      this.DialogMonitorNumberFeature = new DialogMonitorNumber_Feature(hasChanges, hasUpdated, out usabilityDialogMonitorNumber, out DialogMonitorNumber_Current, out DialogMonitorNumber_Default);
      this.PreserveAPSFeature = new PreserveAPS_Feature(hasChanges, hasUpdated, out usabilityPreserveAPS, out PreserveAPS_Current, out PreserveAPS_Default);
      this.KeyAttachToGridFeature = new KeyAttachToGrid_Feature(hasChanges, hasUpdated, out usabilityKeyAttachToGrid, out KeyAttachToGrid_Current, out KeyAttachToGrid_Default);
      this.KeyMaxToDisplayFeature = new KeyMaxToDisplay_Feature(hasChanges, hasUpdated, out usabilityKeyMaxToDisplay, out KeyMaxToDisplay_Current, out KeyMaxToDisplay_Default);
      this.KeyMaxToCornersFeature = new KeyMaxToCorners_Feature(hasChanges, hasUpdated, out usabilityKeyMaxToCorners, out KeyMaxToCorners_Current, out KeyMaxToCorners_Default);
      this.KeyMaxToDesktopFeature = new KeyMaxToDesktop_Feature(hasChanges, hasUpdated, out usabilityKeyMaxToDesktop, out KeyMaxToDesktop_Current, out KeyMaxToDesktop_Default);
      this.KeyMaxToMainFeature = new KeyMaxToMain_Feature(hasChanges, hasUpdated, out usabilityKeyMaxToMain, out KeyMaxToMain_Current, out KeyMaxToMain_Default);

      // The entries follow the field declaration order. A new feature needs a field, a line in
      // each constructor, an entry in both arrays and a larger GRIDCMD_ATTACHKEY.
      Features = new VELVIVEX.CLI.Foundation.Feature[GRIDCMD_ATTACHKEY] { EnableDMFeature
                                                                       , DialogPositionEnabledFeature
                                                                       , DialogPositionControlFeature
                                                                       , DialogMonitorNumberFeature
                                                                       , PreserveAPSFeature
                                                                       , KeyAttachToGridFeature
                                                                       , KeyMaxToDisplayFeature
                                                                       , KeyMaxToCornersFeature
                                                                       , KeyMaxToDesktopFeature
                                                                       , KeyMaxToMainFeature
                                                                       };
    }

    /// <summary>
    /// The base copies its own state from old first. Every feature is then a new object built from
    /// old's matching feature, so this instance does not share feature references with old.
    /// </summary>
    public SSettings(SSettings old)
    : base(old)
    {
      this.EnableDMFeature = new EnableDM_Feature(old.EnableDMFeature);
      this.DialogPositionEnabledFeature = new DialogPositionEnabled_Feature(old.DialogPositionEnabledFeature);
      this.DialogPositionControlFeature = new DialogPositionControl_Feature(old.DialogPositionControlFeature);
      this.DialogMonitorNumberFeature = new DialogMonitorNumber_Feature(old.DialogMonitorNumberFeature);
      this.PreserveAPSFeature = new PreserveAPS_Feature(old.PreserveAPSFeature);
      this.KeyAttachToGridFeature = new KeyAttachToGrid_Feature(old.KeyAttachToGridFeature);
      this.KeyMaxToDisplayFeature = new KeyMaxToDisplay_Feature(old.KeyMaxToDisplayFeature);
      this.KeyMaxToCornersFeature = new KeyMaxToCorners_Feature(old.KeyMaxToCornersFeature);
      this.KeyMaxToDesktopFeature = new KeyMaxToDesktop_Feature(old.KeyMaxToDesktopFeature);
      this.KeyMaxToMainFeature = new KeyMaxToMain_Feature(old.KeyMaxToMainFeature);

      // Rebuilt from the new feature objects rather than copied from old.Features, so every entry
      // refers to this instance's features.
      Features = new VELVIVEX.CLI.Foundation.Feature[GRIDCMD_ATTACHKEY] { EnableDMFeature
                                                                       , DialogPositionEnabledFeature
                                                                       , DialogPositionControlFeature
                                                                       , DialogMonitorNumberFeature
                                                                       , PreserveAPSFeature
                                                                       , KeyAttachToGridFeature
                                                                       , KeyMaxToDisplayFeature
                                                                       , KeyMaxToCornersFeature
                                                                       , KeyMaxToDesktopFeature
                                                                       , KeyMaxToMainFeature
                                                                       };

    }

  }





}
