namespace VELVIVEX.CLI.Aspect.HotkeysHandling.Graphics.Shared
{
   /// <summary>
   /// SHotkeysHandling : serializable version of HotkeysHandling aspect.
   /// </summary>
   [global::System.Serializable]
   public sealed partial class SHotkeysHandling : global::VELVIVEX.CLI.Foundation.SAspect
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="SHotkeysHandling"/> class.
      /// </summary>
      /// <param name="iAspect">The i aspect.</param>
      /// <param name="usabilityAspect">The usability aspect.</param>
      /// <param name="hasChanges">The has changes.</param>
      /// <param name="hasUpdated">The has updated.</param>
      /// <param name="profileOptions">The profile options.</param>
      public SHotkeysHandling(global::VELVIVEX.CLI.Foundation.IAspect iAspect, out global::VELVIVEX.CLI.Foundation.Secured<global::VELVIVEX.CLI.Foundation.Usability, global::VELVIVEX.CLI.Foundation.Value_Usability> usabilityAspect, out global::VELVIVEX.CLI.Foundation.Tracking hasChanges, out global::VELVIVEX.CLI.Foundation.Tracking hasUpdated, global::VELVIVEX.CLI.Foundation.ProfileControllingOptions profileOptions)
         : base(SHotkeysHandling.AspectName, iAspect, ref usabilityAspect, ref hasChanges, ref hasUpdated, profileOptions)
      {
         // The feature list is set to an empty array, not left null, so code that walks Features
         // finds no entries and does not fail. The base constructor has already run with the
         // aspect name and the out tracking values at this point, so replacing Features here does
         // not affect what the base set up from them.
         base.Features = new global::VELVIVEX.CLI.Foundation.Feature[]
         {
         };
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="SHotkeysHandling"/> class.
      /// </summary>
      /// <param name="old">The old.</param>
      public SHotkeysHandling(SHotkeysHandling old)
         : base(old)
      {
         // The copy constructor does not carry over the Features array from the old instance. It
         // starts again with an empty array, the same as the other constructor, so the two
         // constructors give the same starting state.
         base.Features = new global::VELVIVEX.CLI.Foundation.Feature[]
         {
         };
      }

      /// <summary>
      /// This name is passed to the base constructor to identify the aspect. Static initializers
      /// run before any instance constructor, so the value is always set when the constructor uses
      /// it. Changing the text changes the key under which the aspect is identified.
      /// </summary>
      public static readonly string AspectName = "HotkeysHandling";

      #region supported Features
      #region DM_Hotkey_Rotate0 Feature
      [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1600:DoNotUseRefsOutsideTechnicalAdapter")]
      public static string DM_Hotkey_Rotate0 = DM_Hotkey_Rotate0_;
      #endregion

      #region DM_Hotkey_Rotate90 Feature
      [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1600:DoNotUseRefsOutsideTechnicalAdapter")]
      public static string DM_Hotkey_Rotate90 = DM_Hotkey_Rotate90_;
      #endregion

      #region DM_Hotkey_Rotate180 Feature
      [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1600:DoNotUseRefsOutsideTechnicalAdapter")]
      public static string DM_Hotkey_Rotate180 = DM_Hotkey_Rotate180_;
      #endregion

      #region DM_Hotkey_Rotate270 Feature
      [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1600:DoNotUseRefsOutsideTechnicalAdapter")]
      public static string DM_Hotkey_Rotate270 = DM_Hotkey_Rotate270_;
      #endregion

      #region DM_Hotkey_ToggleRotation0_180 Feature
      /// <summary>
      /// This toggles between only two rotations, 0 and 180, unlike the four fixed rotation keys
      /// above.
      /// </summary>
      [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1600:DoNotUseRefsOutsideTechnicalAdapter")]
      public static string DM_Hotkey_ToggleRotation0_180 = DM_Hotkey_ToggleRotation0_180_;
      #endregion

      #region DM_Hotkey_SwapDisplayMapping Feature
      [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1600:DoNotUseRefsOutsideTechnicalAdapter")]
      public static string DM_Hotkey_SwapDisplayMapping = DM_Hotkey_SwapDisplayMapping_;
      #endregion

      #region DM_Hotkey_SwitchAmongstDisplay Feature
      [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1600:DoNotUseRefsOutsideTechnicalAdapter")]
      public static string DM_Hotkey_SwitchAmongstDisplay = DM_Hotkey_SwitchAmongstDisplay_;
      #endregion

      #region DM_Hotkey_DisableAllNonPrimary Feature
      [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1600:DoNotUseRefsOutsideTechnicalAdapter")]
      public static string DM_Hotkey_DisableAllNonPrimary = DM_Hotkey_DisableAllNonPrimary_;
      #endregion

      #region DM_Hotkey_EnableClone Feature
      [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1600:DoNotUseRefsOutsideTechnicalAdapter")]
      public static string DM_Hotkey_EnableClone = DM_Hotkey_EnableClone_;
      #endregion

      #region DM_Hotkey_EnableExtended Feature
      [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1600:DoNotUseRefsOutsideTechnicalAdapter")]
      public static string DM_Hotkey_EnableExtended = DM_Hotkey_EnableExtended_;
      #endregion

      #region DM_Hotkey_SwitchAmongstPanelScalingModes Feature
      [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1600:DoNotUseRefsOutsideTechnicalAdapter")]
      public static string DM_Hotkey_SwitchAmongstPanelScalingModes = DM_Hotkey_SwitchAmongstPanelScalingModes_;
      #endregion

      #region DM_Hotkey_TogglePossibleModes Feature
      [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1600:DoNotUseRefsOutsideTechnicalAdapter")]
      public static string DM_Hotkey_TogglePossibleModes = DM_Hotkey_TogglePossibleModes_;
      #endregion

      #region DM_Hotkey_PC_Standard_black_white Feature
      /// <summary>
      /// The two remote-control keys below follow the same pattern as the keyboard keys. Each is a
      /// separate feature key.
      /// </summary>
      [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1600:DoNotUseRefsOutsideTechnicalAdapter")]
      public static string DM_Hotkey_PC_Standard_black_white = DM_Hotkey_PC_Standard_black_white_;
      #endregion

      #region DM_Hotkey_Microsoft_MCE_black_white Feature
      [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1600:DoNotUseRefsOutsideTechnicalAdapter")]
      public static string DM_Hotkey_Microsoft_MCE_black_white = DM_Hotkey_Microsoft_MCE_black_white_;
      #endregion
      #endregion
   } // SHotkeysHandling
} // VELVIVEX.CLI.Aspect.HotkeysHandling.Graphics.Shared
