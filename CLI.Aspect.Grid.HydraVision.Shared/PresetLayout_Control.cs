/*
 * Holds the preset grid layout as an integer writeable whose value must fall within the layout
 * enumeration's range.
 */
using VELVIVEX.CLI.Foundation;
using System;

namespace VELVIVEX.CLI.Aspect.Grid.HydraVision.Shared {
  [Serializable]
  public sealed class PresetLayout_Control : Writeable<int, Value_int> {
    public static readonly string MyName = "PresetLayout_Control";
    /// <summary>
    /// Because LAYOUT_UNKNOWN is -1, the other members count from 0. LAYOUT_HORIZONTAL is 0,
    /// LAYOUT_4PANE is 8, and LAYOUT_NUMBER is 9, the count of real layouts.
    /// </summary>
    public enum Grid_PresetLayouts { LAYOUT_UNKNOWN = -1, LAYOUT_HORIZONTAL, LAYOUT_VERTICAL, LAYOUT_2SQUARELEFT, LAYOUT_2SQUARERIGHT, LAYOUT_2SQUARETOP, LAYOUT_2SQUAREBOTTOM, LAYOUT_3HORIZONTAL, LAYOUT_3VERTICAL, LAYOUT_4PANE, LAYOUT_NUMBER };
    /// <summary>
    /// A new control starts with both its default and current value at LAYOUT_UNKNOWN.
    /// </summary>
    internal PresetLayout_Control(Tracking hasChanges, Tracking hasUpdated, out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue) : base( MyName, hasChanges, hasUpdated, out currentValue, out defaultValue ) { defaultValue.SetValue( (int)Grid_PresetLayouts.LAYOUT_UNKNOWN ); currentValue.SetValue( (int)Grid_PresetLayouts.LAYOUT_UNKNOWN ); }
    internal PresetLayout_Control(PresetLayout_Control old) : base( old ) { }
    /// <summary>
    /// Accepts -1 through 8. LAYOUT_NUMBER (9) and anything below -1 fail.
    /// </summary>
    protected override bool Validate( int value ) => value >= (int)Grid_PresetLayouts.LAYOUT_UNKNOWN && value < (int)Grid_PresetLayouts.LAYOUT_NUMBER;
  } // class PresetLayout_Control
} // namespace VELVIVEX.CLI.Aspect.Grid.HydraVision.Shared
