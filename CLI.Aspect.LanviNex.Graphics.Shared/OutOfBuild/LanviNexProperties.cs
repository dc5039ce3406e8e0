namespace VELVIVEX.CLI.Aspect.LanviNex.Graphics.Shared
{
  using System;
  using VELVIVEX.CLI.Foundation;

  /// <summary>
  /// Boolean Writeable
  /// </summary>
  [Serializable]
  public sealed partial class BooleanWriteableProperty : Writeable<bool, Value_bool>
  {
    /// <summary>
    /// MyName is a static inherited from the base, so each subclass's static constructor sets it
    /// before the first instance passes it to the base constructor.
    /// </summary>
    static BooleanWriteableProperty()
    {
      // The name passed to the base constructor; keep it matching the class name, because every
      // instance of this class reports it.
      MyName = "BooleanWriteableProperty";
    }

    /// <summary>
    /// Step 1: Constructors
    /// </summary>
    /// <param name="hasChanges">change tracking</param>
    /// <param name="hasUpdated">update tracking</param>
    /// <param name="currentValue">receives the current value (out)</param>
    /// <param name="defaultValue">receives the default value (out)</param>
    internal BooleanWriteableProperty(Tracking hasChanges, Tracking hasUpdated, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
      : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
    {
    }

    /// <summary>
    /// Copy from a cousin: the new property's secured current and default values are handed back
    /// through the out parameters, so the caller holds them just as in the first-time constructor.
    /// </summary>
    internal BooleanWriteableProperty(BooleanWriteableProperty cousin, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
      : base(cousin, out currentValue, out defaultValue)
    {
    }

    /// <summary>
    /// Restore from an earlier state without exposing the secured values; only the base decides
    /// what is taken from the old property.
    /// </summary>
    internal BooleanWriteableProperty(BooleanWriteableProperty old)
      : base(old)
    {
    }

    /// <summary>
    /// Boolean Validation of new value
    /// </summary>
    /// <param name="value">new value</param>
    /// <returns>result of the validation</returns>
    protected override Boolean Validate(Boolean value)
    {
      // Every bool value is checked by Value_bool, so a value that Value_bool refuses never
      // reaches this property.
      return Value_bool.TryValidate(value);
    }
  }

  /// <summary>
  /// Feature
  /// </summary>
  [Serializable]
  public sealed partial class AllowWebContent_Feature : Feature
  {
    /// <summary>
    /// Sets the feature name that the first-time constructor hands to the base;
    /// ShowPageOnStartup_Feature sets its own name the same way.
    /// </summary>
    static AllowWebContent_Feature()
    {
      MyName = "AllowWebContent";
    }

    #region Constructor
    #region First time Constructor: Used only by class SAspect
    /// <summary>
    /// Step 1: Constructors
    /// </summary>
    /// <param name="hasChanges">change tracking</param>
    /// <param name="hasUpdated">update tracking</param>
    /// <param name="usability">receives the usability (out)</param>
    /// <param name="currentAllowWebContent">receives the current value (out)</param>
    /// <param name="defaultAllowWebContent">receives the default value (out)</param>
    public AllowWebContent_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> currentAllowWebContent, out Secured<bool, Value_bool> defaultAllowWebContent)
      : base(MyName, hasChanges, hasUpdated, out usability)
    {
      // The property shares the feature's change and update tracking, so a write to the value is
      // recorded on the same trackers as the aspect.
      this.AllowWebContent = new BooleanWriteableProperty(hasChanges, hasUpdated, out currentAllowWebContent, out defaultAllowWebContent);
      // Writeables must list every writeable property of the feature; leave one out and it is
      // skipped wherever the base walks this array.
      this.Writeables = new IWriteable[] { this.AllowWebContent };
    }
    #endregion

    #region Copy Constructor
    /// <summary>
    /// Step 2: Create a copy from a cousin
    /// </summary>
    /// <param name="cousin">feature to copy</param>
    /// <param name="usability">receives the usability (out)</param>
    /// <param name="currentAllowWebContent">receives the current value (out)</param>
    /// <param name="defaultAllowWebContent">receives the default value (out)</param>
    public AllowWebContent_Feature(AllowWebContent_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> currentAllowWebContent, out Secured<bool, Value_bool> defaultAllowWebContent)
      : base(cousin, out usability)
    {
      // Built from the cousin's property, so the copy starts from the same current and default
      // values while the caller gets its own secured handles.
      this.AllowWebContent = new BooleanWriteableProperty(cousin.AllowWebContent, out currentAllowWebContent, out defaultAllowWebContent);
      this.Writeables = new IWriteable[] { this.AllowWebContent };
    }
    #endregion

    #region Old Constructor
    /// <summary>
    /// Step 3: Create from old if the old value is specified
    /// </summary>
    /// <param name="old">previous feature</param>
    public AllowWebContent_Feature(AllowWebContent_Feature old)
      : base(old)
    {
      // The old constructor builds a new property from the old one instead of reusing it, so this
      // feature never shares that instance with the old feature.
      this.AllowWebContent = new BooleanWriteableProperty(old.AllowWebContent);
      // Rebuilt after AllowWebContent is assigned; an array built earlier would hold null.
      this.Writeables = new IWriteable[] { this.AllowWebContent };
    }
    #endregion
    #endregion
  }

  /// <summary>
  /// Feature
  /// </summary>
  [Serializable]
  public sealed partial class ShowPageOnStartup_Feature : Feature
  {
    static ShowPageOnStartup_Feature()
    {
      MyName = "ShowPageOnStartup";
    }

    #region Constructor
    #region First time Constructor: Used only by class SAspect
    /// <summary>
    /// Step 1: Constructors
    /// </summary>
    /// <param name="hasChanges">change tracking</param>
    /// <param name="hasUpdated">update tracking</param>
    /// <param name="usability">receives the usability (out)</param>
    /// <param name="currentShowPageOnStartup">receives the current value (out)</param>
    /// <param name="defaultShowPageOnStartup">receives the default value (out)</param>
    public ShowPageOnStartup_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> currentShowPageOnStartup, out Secured<bool, Value_bool> defaultShowPageOnStartup)
      : base(MyName, hasChanges, hasUpdated, out usability)
    {
      // Same pattern as AllowWebContent_Feature: the tracking objects are shared and the secured
      // values go back to the caller.
      this.ShowPageOnStartup = new BooleanWriteableProperty(hasChanges, hasUpdated, out currentShowPageOnStartup, out defaultShowPageOnStartup);
      this.Writeables = new IWriteable[] { this.ShowPageOnStartup };
    }
    #endregion

    #region Copy Constructor
    /// <summary>
    /// Step 2: Create a copy from a cousin
    /// </summary>
    /// <param name="cousin">feature to copy</param>
    /// <param name="usability">receives the usability (out)</param>
    /// <param name="currentShowPageOnStartup">receives the current value (out)</param>
    /// <param name="defaultShowPageOnStartup">receives the default value (out)</param>
    public ShowPageOnStartup_Feature(ShowPageOnStartup_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> currentShowPageOnStartup, out Secured<bool, Value_bool> defaultShowPageOnStartup)
      : base(cousin, out usability)
    {
      this.ShowPageOnStartup = new BooleanWriteableProperty(cousin.ShowPageOnStartup, out currentShowPageOnStartup, out defaultShowPageOnStartup);
      // The only writeable here; add any new property of this feature to this array as well.
      this.Writeables = new IWriteable[] { this.ShowPageOnStartup };
    }
    #endregion

    #region Old Constructor
    /// <summary>
    /// Step 3: Create from old if the old value is specified
    /// </summary>
    /// <param name="old">previous feature</param>
    public ShowPageOnStartup_Feature(ShowPageOnStartup_Feature old)
      : base(old)
    {
      this.ShowPageOnStartup = new BooleanWriteableProperty(old.ShowPageOnStartup);
      this.Writeables = new IWriteable[] { this.ShowPageOnStartup };
    }
    #endregion
    #endregion
  }
}
