/*
 * Defines the show-grid setting as a boolean writeable. The constructor gives the shared tracking
 * objects to the base and returns the current and default value holders through out parameters.
 */
using VELVIVEX.CLI.Foundation;
using System;

namespace VELVIVEX.CLI.Aspect.Grid.HydraVision.Shared {
  [Serializable]
  public sealed class ShowGrid_Control : Writeable<bool, Value_bool> {
    public static readonly string MyName = "ShowGrid_Control";
    internal ShowGrid_Control(Tracking hasChanges, Tracking hasUpdated, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue) : base( MyName, hasChanges, hasUpdated, out currentValue, out defaultValue ) { }
    internal ShowGrid_Control(ShowGrid_Control old) : base( old ) { }
    protected override bool Validate( bool value ) => Value_bool.TryValidate( value );
  } // class ShowGrid_Control
} // namespace VELVIVEX.CLI.Aspect.Grid.HydraVision.Shared
