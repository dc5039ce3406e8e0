/*
 * Defines the enable-grid setting as a boolean writeable value. The constructor passes the shared
 * tracking objects to the base and returns its current and default value holders to the caller
 * through out parameters.
 */
using VELVIVEX.CLI.Foundation;
using System;

namespace VELVIVEX.CLI.Aspect.Grid.HydraVision.Shared {
  [Serializable]
  public sealed class EnableGrid_Control : Writeable<bool, Value_bool> {
    public static readonly string MyName = "EnableGrid_Control";
    internal EnableGrid_Control(Tracking hasChanges, Tracking hasUpdated, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue) : base( MyName, hasChanges, hasUpdated, out currentValue, out defaultValue ) { }
    internal EnableGrid_Control(EnableGrid_Control old) : base( old ) { }
    protected override bool Validate( bool value ) => Value_bool.TryValidate( value );
  } // class EnableGrid_Control
} // namespace VELVIVEX.CLI.Aspect.Grid.HydraVision.Shared
