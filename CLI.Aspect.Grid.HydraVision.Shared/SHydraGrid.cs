/*
 * Builds the grid aspect from four features (show grid, show icon, enable grid and preset layout)
 * and defines command codes, names and a time unit. The main constructor lets the base create the
 * change-tracking objects and passes them to every feature. It hands each feature's usability,
 * current and default value holders back to the caller through out parameters. The copy
 * constructor rebuilds each feature from its counterpart in another instance.
 */
using VELVIVEX.CLI.Foundation;
using System;

namespace VELVIVEX.CLI.Aspect.Grid.HydraVision.Shared {
  [Serializable]
  public sealed class SHydraGrid : SAspect {
    public static readonly string AspectName = "HydraGrid";
    /// <summary>
    /// The codes are not contiguous, because 5 and 7 are unused, so the values cannot serve as
    /// dense array indices.
    /// </summary>
    public enum Grid_Commands {
      GRIDCMD_CLOSE = 0,  //! turn off grid
      GRIDCMD_EDIT = 1,  //! edit the active grid
      GRIDCMD_SHOWMOVE = 2,  //! show or hide the grid movement
      GRIDCMD_SHOWGRID = 3,  //! show or hide the grid lines
      GRIDCMD_SHOWICON = 4,  //! show or hide the grid icon
      GRIDCMD_GRIDCOLOR = 6,  //! grid color
      GRIDCMD_ENABLEGRID = 8,  //! enable / disable the grid submenu
      GRIDCMD_PRESETLAYOUT = 9,
      GRIDCMD_ATTACHKEY = 10
    }
    public const string HK_EditHydraGrid = "Edit HydraGrid";
    public const string HK_ShowGrid = "Show HydraGrid";
    public const string HK_ShowIcon = "Show/Hide HydraGrid Icon";
    public const string GridTitleGUID = "GRID_TITLE_{EF25BC85-FF67-4416-8ADF-E70FB1B75D31}";
    /// <summary>
    /// 1000 * 1000 * 10 gives 10,000,000 units of 100 ns each, which is one second.
    /// </summary>
    public const long ONE_SECOND = 1000 * 1000 * 10 * 1;/// a number of 100 nano seconds
    public readonly ShowGrid_Feature ShowGridFeature;
    public readonly ShowIcon_Feature ShowIconFeature;
    public readonly EnableGrid_Feature EnableGridFeature;
    public readonly PresetLayout_Feature PresetLayoutFeature;
    /// <summary>
    /// Every out parameter is assigned before the constructor returns. The caller therefore
    /// receives the holders for all four features plus the aspect's own usability.
    /// </summary>
    public SHydraGrid(IAspect iAspect, out Secured<Usability, Value_Usability> usabilityAspect,
      out Tracking hasChanges, out Tracking hasUpdated,
      out Secured<bool, Value_bool> ShowGrid_Current,
      out Secured<bool, Value_bool> ShowGrid_Default,
      out Secured<bool, Value_bool> ShowIcon_Current,
      out Secured<bool, Value_bool> ShowIcon_Default,
      out Secured<bool, Value_bool> EnableGrid_Current,
      out Secured<bool, Value_bool> EnableGrid_Default,
      out Secured<int, Value_int> PresetLayout_Current,
      out Secured<int, Value_int> PresetLayout_Default,
      out Secured<Usability, Value_Usability> usabilityShowGrid,
      out Secured<Usability, Value_Usability> usabilityShowIcon,
      out Secured<Usability, Value_Usability> usabilityEnableGrid,
      out Secured<Usability, Value_Usability> usabilityPresetLayout,
      bool nulldriver
      ) : base( AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, ProfileControllingOptions.none, nulldriver ) {
      // The base call has already assigned hasChanges and hasUpdated by this point, so each
      // feature gets the same two tracking objects.
      ShowGridFeature = new ShowGrid_Feature( hasChanges, hasUpdated, out usabilityShowGrid, out ShowGrid_Current, out ShowGrid_Default );
      ShowIconFeature = new ShowIcon_Feature( hasChanges, hasUpdated, out usabilityShowIcon, out ShowIcon_Current, out ShowIcon_Default );
      EnableGridFeature = new EnableGrid_Feature( hasChanges, hasUpdated, out usabilityEnableGrid, out EnableGrid_Current, out EnableGrid_Default );
      PresetLayoutFeature = new PresetLayout_Feature( hasChanges, hasUpdated, out usabilityPresetLayout, out PresetLayout_Current, out PresetLayout_Default );
      Features = new Feature[] { ShowGridFeature, ShowIconFeature, EnableGridFeature, PresetLayoutFeature };
    }
    public SHydraGrid(SHydraGrid old) : base( old ) {
      ShowGridFeature = new ShowGrid_Feature( old.ShowGridFeature );
      ShowIconFeature = new ShowIcon_Feature( old.ShowIconFeature );
      EnableGridFeature = new EnableGrid_Feature( old.EnableGridFeature );
      PresetLayoutFeature = new PresetLayout_Feature( old.PresetLayoutFeature );
      // The copy's Features array refers to the newly built features, not to those of old.
      Features = new Feature[] { ShowGridFeature, ShowIconFeature, EnableGridFeature, PresetLayoutFeature };
    }
  } // class SHydraGrid
} // namespace VELVIVEX.CLI.Aspect.Grid.HydraVision.Shared
