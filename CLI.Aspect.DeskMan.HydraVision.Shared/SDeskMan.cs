/*
 * Defines a serializable aspect named "Desktop Manager" that groups eight settings features and
 * hands their values back to callers through out parameters. The main constructor lets the base
 * class create the usability and change-tracking objects first. It then builds each feature with
 * those same two trackers, and each feature returns its own usability plus current and default
 * secured values. A second constructor copies an existing instance feature by feature. Both
 * constructors finish by collecting the features into the Features array in one fixed order.
 */
using System;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeskMan.HydraVision.Shared
{
  [Serializable]
  public sealed partial class SDeskMan : VELVIVEX.CLI.Foundation.SAspect
  {
    /// <summary>
    /// Every out parameter is set here: the base call fills usabilityAspect, hasChanges and
    /// hasUpdated, and each feature constructor fills its own usability, current and default
    /// values. nulldriver is only forwarded to the base, together with
    /// ProfileControllingOptions.None.
    /// </summary>
    public SDeskMan(VELVIVEX.CLI.Foundation.IAspect iAspect, out Secured<Usability, Value_Usability> usabilityAspect, out VELVIVEX.CLI.Foundation.Tracking hasChanges, out VELVIVEX.CLI.Foundation.Tracking hasUpdated,
      out Secured<bool, Value_bool> EnableDM_Current, out Secured<bool, Value_bool> EnableDM_Default,
      out Secured<bool, Value_bool> SingleWindowMode_Current, out Secured<bool, Value_bool> SingleWindowMode_Default,
      out Secured<int, Value_int> MaximizeButtonControl_Current, out Secured<int, Value_int> MaximizeButtonControl_Default,
      out Secured<bool, Value_bool> ChildMaxEnabled_Current, out Secured<bool, Value_bool> ChildMaxEnabled_Default,
      out Secured<bool, Value_bool> DialogPositionEnabled_Current, out Secured<bool, Value_bool> DialogPositionEnabled_Default,
      out Secured<int, Value_int> DialogPositionControl_Current, out Secured<int, Value_int> DialogPositionControl_Default,
      out Secured<int, Value_int> DialogMonitorNumber_Current, out Secured<int, Value_int> DialogMonitorNumber_Default,
      out Secured<bool, Value_bool> PreserveAPS_Current, out Secured<bool, Value_bool> PreserveAPS_Default,
      out Secured<Usability, Value_Usability> usabilityEnableDM,
      out Secured<Usability, Value_Usability> usabilitySingleWindowMode,
      out Secured<Usability, Value_Usability> usabilityMaximizeButtonControl,
      out Secured<Usability, Value_Usability> usabilityChildMaxEnabled,
      out Secured<Usability, Value_Usability> usabilityDialogPositionEnabled,
      out Secured<Usability, Value_Usability> usabilityDialogPositionControl,
      out Secured<Usability, Value_Usability> usabilityDialogMonitorNumber,
      out Secured<Usability, Value_Usability> usabilityPreserveAPS,
      bool nulldriver
      )
      : base(AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, ProfileControllingOptions.None, nulldriver)
    {
      // These calls must come after the base call because they read hasChanges and hasUpdated,
      // which the base's out parameters have assigned by then. All eight features receive the same
      // two tracker instances.
      EnableDMFeature = new EnableDM_Feature(hasChanges, hasUpdated, out usabilityEnableDM, out EnableDM_Current, out EnableDM_Default);
      SingleWindowModeFeature = new SingleWindowMode_Feature(hasChanges, hasUpdated, out usabilitySingleWindowMode, out  SingleWindowMode_Current, out  SingleWindowMode_Default);
      MaximizeButtonControlFeature = new MaximizeButtonControl_Feature(hasChanges, hasUpdated, out usabilityMaximizeButtonControl, out  MaximizeButtonControl_Current, out  MaximizeButtonControl_Default);
      ChildMaxEnabledFeature = new ChildMaxEnabled_Feature(hasChanges, hasUpdated, out usabilityChildMaxEnabled, out  ChildMaxEnabled_Current, out  ChildMaxEnabled_Default);
      DialogPositionEnabledFeature = new DialogPositionEnabled_Feature(hasChanges, hasUpdated, out usabilityDialogPositionEnabled, out  DialogPositionEnabled_Current, out  DialogPositionEnabled_Default);
      DialogPositionControlFeature = new DialogPositionControl_Feature(hasChanges, hasUpdated, out usabilityDialogPositionControl, out  DialogPositionControl_Current, out  DialogPositionControl_Default);
      DialogMonitorNumberFeature = new DialogMonitorNumber_Feature(hasChanges, hasUpdated, out usabilityDialogMonitorNumber, out  DialogMonitorNumber_Current, out  DialogMonitorNumber_Default);
      PreserveAPSFeature = new PreserveAPS_Feature(hasChanges, hasUpdated, out usabilityPreserveAPS, out  PreserveAPS_Current, out  PreserveAPS_Default);

      Features = new Feature[] {
        EnableDMFeature, SingleWindowModeFeature, MaximizeButtonControlFeature, ChildMaxEnabledFeature, DialogPositionEnabledFeature, DialogPositionControlFeature, DialogMonitorNumberFeature, PreserveAPSFeature,
      };
    }
    /// <summary>
    /// Each feature is rebuilt through its own copy constructor from the matching feature of old,
    /// so the copy holds new feature objects rather than old's.
    /// </summary>
    public SDeskMan(VELVIVEX.CLI.Aspect.DeskMan.HydraVision.Shared.SDeskMan old) : base((VELVIVEX.CLI.Foundation.SAspect)old)
    {
      EnableDMFeature = new EnableDM_Feature(old.EnableDMFeature);
      SingleWindowModeFeature = new SingleWindowMode_Feature(old.SingleWindowModeFeature);
      MaximizeButtonControlFeature = new MaximizeButtonControl_Feature(old.MaximizeButtonControlFeature);
      ChildMaxEnabledFeature = new ChildMaxEnabled_Feature(old.ChildMaxEnabledFeature);
      DialogPositionEnabledFeature = new DialogPositionEnabled_Feature(old.DialogPositionEnabledFeature);
      DialogPositionControlFeature = new DialogPositionControl_Feature(old.DialogPositionControlFeature);
      DialogMonitorNumberFeature = new DialogMonitorNumber_Feature(old.DialogMonitorNumberFeature);
      PreserveAPSFeature = new PreserveAPS_Feature(old.PreserveAPSFeature);

      // Features is rebuilt after the copies exist so that it refers to this instance's features,
      // not old's. The order matches the main constructor, so the arrays of an original and its
      // copy line up element by element.
      Features = new Feature[] {
        EnableDMFeature, SingleWindowModeFeature, MaximizeButtonControlFeature, ChildMaxEnabledFeature, DialogPositionEnabledFeature, DialogPositionControlFeature, DialogMonitorNumberFeature, PreserveAPSFeature,
      };
    }
    /// <summary>
    /// The main constructor passes this to the base as the aspect's name, while the copy
    /// constructor leaves naming to the base copy.
    /// </summary>
    public static readonly string AspectName = "Desktop Manager";
    public static readonly string APPIANMESSAGESTRING = "WM_BRALATIA_MULTIVIEW";
    /// <summary>
    /// Starts at zero; RT_DeskMan assigns it from APPIANMESSAGESTRING.
    /// </summary>
    public static int WM_BRALATIA_MULTIVIEW = 0;
    public static readonly string DMClassName = "wcBralatiaDesktop";
    /// <summary>
    /// Ends with a backslash, so text appended to it joins as a further path segment without an
    /// added separator.
    /// </summary>
    public static readonly string HKCUEyefinity = @"Software\PRIRETIA\HydraVision2k\";
  }
}
