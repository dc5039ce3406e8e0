/*
 * Builds a LanviNex aspect that holds two boolean features, AllowWebContent and ShowPageOnStartup,
 * in one of three ways: from scratch, as a copy of a cousin, or from an old instance. The base
 * SAspect constructor runs first and assigns the hasChanges and hasUpdated trackers, which the
 * body then hands to both features so that all three share them. The first two constructors return
 * the usability, current and default handles through out parameters. Every constructor finishes by
 * listing both features in Features in the same fixed order.
 */
namespace VELVIVEX.CLI.Aspect.LanviNex.Graphics.Shared
{
  using System;
  using VELVIVEX.CLI.Foundation;

  /// <summary>
  /// Static LanviNex aspect
  /// </summary>
  [Serializable]
  public sealed partial class SLanviNex : SAspect
  {
    /// <summary>
    /// Assigned once in the static constructor and passed to every base call as the aspect's name.
    /// </summary>
    public static readonly string AspectName;
    public readonly AllowWebContent_Feature AllowWebContent;
    public readonly ShowPageOnStartup_Feature ShowPageOnStartup;

    static SLanviNex()
    {
      AspectName = "LanviNex";
    }

    #region Constructor
    #region Constructors: Used only by class SAspect

    /// <summary>
    /// Step 1: Create the aspect and its features
    /// </summary>
    public SLanviNex(IAspect iAspect,
             out Secured<Usability, Value_Usability> usabilityAspect, out Tracking hasChanges, out Tracking hasUpdated, ProfileControllingOptions profileOptions, Boolean nulldriver,
             out Secured<Usability, Value_Usability> usabilityAllowWebContent, out Secured<Usability, Value_Usability> usabilityShowPageOnStartup, out Secured<bool, Value_bool> currentAllowWebContent, out Secured<bool, Value_bool> defaultAllowWebContent, out Secured<bool, Value_bool> currentShowPageOnStartup, out Secured<bool, Value_bool> defaultShowPageOnStartup)
      : base(AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, nulldriver)
    {

      // The trackers are already assigned by the base call, so each feature records changes into
      // the aspect's own Tracking objects.
      this.AllowWebContent = new AllowWebContent_Feature(hasChanges, hasUpdated, out usabilityAllowWebContent, out currentAllowWebContent, out defaultAllowWebContent);
      this.ShowPageOnStartup = new ShowPageOnStartup_Feature(hasChanges, hasUpdated, out usabilityShowPageOnStartup, out currentShowPageOnStartup, out defaultShowPageOnStartup);
      // Features is populated only after both fields are set, so it never holds a null entry.
      this.Features = new Feature[]
      {
        this.AllowWebContent,
        this.ShowPageOnStartup
      };
    }

    /// <summary>
    /// Step 2: Create a copy from a cousin
    /// </summary>
    public SLanviNex(IAspect iAspect,
   out Secured<Usability, Value_Usability> usabilityAspect, out Tracking hasChanges, out Tracking hasUpdated, ProfileControllingOptions profileOptions,
   out Secured<Usability, Value_Usability> usabilityAllowWebContent, out Secured<Usability, Value_Usability> usabilityShowPageOnStartup, out Secured<bool, Value_bool> currentAllowWebContent, out Secured<bool, Value_bool> defaultAllowWebContent, out Secured<bool, Value_bool> currentShowPageOnStartup, out Secured<bool, Value_bool> defaultShowPageOnStartup, SLanviNex cousin)
      : base(AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, cousin)
    {

      // Each feature is built from the matching cousin feature, and its secured handles go back to
      // the caller through the out parameters.
      this.AllowWebContent = new AllowWebContent_Feature(cousin.AllowWebContent, out usabilityAllowWebContent, out currentAllowWebContent, out defaultAllowWebContent);
      this.ShowPageOnStartup = new ShowPageOnStartup_Feature(cousin.ShowPageOnStartup, out usabilityShowPageOnStartup, out currentShowPageOnStartup, out defaultShowPageOnStartup);
      this.Features = new Feature[]
      {
        this.AllowWebContent,
        this.ShowPageOnStartup
      };
    }
    #endregion

    #region Old Constructor

    /// <summary>
    /// Step 3: Create from old if the old value is specified
    /// </summary>
    /// <param name="old">previous aspect</param>
    public SLanviNex(SLanviNex old)
      : base(old)
    {

      // Unlike the other two constructors, this one returns no secured handles.
      this.AllowWebContent = new AllowWebContent_Feature(old.AllowWebContent);
      this.ShowPageOnStartup = new ShowPageOnStartup_Feature(old.ShowPageOnStartup);
      this.Features = new Feature[]
      {
        this.AllowWebContent,
        this.ShowPageOnStartup
      };
    }
    #endregion
    #endregion
  }
}
