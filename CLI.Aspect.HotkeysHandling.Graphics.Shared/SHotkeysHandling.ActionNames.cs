/*
 * Holds the aspect's registration name and one public static string per hotkey action, each set
 * from a private constant of the same name with a trailing underscore. The field initializers run
 * first, and the static constructor in the other part of the class then assigns the same constants
 * again, so each public field equals its constant before any instance exists. An action reaches
 * IHotkeysHandlingAspect.OnHotkeysHandling as one of these strings, so the constant's text, not
 * the field's name, is what has to match.
 */
namespace VELVIVEX.CLI.Aspect.HotkeysHandling.Graphics.Shared
{
   /// <summary>
   /// SHotkeysHandling : serializable version of HotkeysHandling aspect.
   /// </summary>
   public sealed partial class SHotkeysHandling : global::VELVIVEX.CLI.Foundation.SAspect
   {
      /// <summary>
      /// This name is passed to the base constructor to identify the aspect. Static initializers
      /// run before any instance constructor, so the value is always set when the constructor uses
      /// it. Changing the text changes the key under which the aspect is identified.
      /// </summary>
      public static readonly string AspectName = "HotkeysHandling";

      #region supported Features
      #region DM_Hotkey_Rotate0 Feature
      /// <summary>
      /// The initializer reads a const declared further down, and consts are compile-time values,
      /// so declaration order has no effect here. The field is public and not readonly, and the
      /// static constructor runs only once, so any later assignment changes this name for all code
      /// that reads it afterwards.
      /// </summary>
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
      /// <summary>
      /// Here the public name and its value differ, because the constant below holds a readable
      /// phrase. Code that matches on the text "DM_Hotkey_SwitchAmongstPanelScalingModes" would not
      /// find this action.
      /// </summary>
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
      /// <summary>
      /// Like the PC standard key, this value is a phrase with spaces and a slash rather than the
      /// field's name.
      /// </summary>
      [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1600:DoNotUseRefsOutsideTechnicalAdapter")]
      public static string DM_Hotkey_Microsoft_MCE_black_white = DM_Hotkey_Microsoft_MCE_black_white_;
      #endregion

      /// <summary>
      /// This field is initialized the same way as the others and is assigned again in the static
      /// constructor along with them. Counting it, there are fifteen action names.
      /// </summary>
      public static string DM_Hotkey_Toggle_CrossDisplayMode = DM_Hotkey_Toggle_CrossDisplayMode_;
      #endregion

      #region action names
      // The hotkey action names: those of the Displays Manager actions of the caste are their key names; the
      // three that RT_HotkeysHandling dispatches are the names it compares with.
      private const string DM_Hotkey_Rotate0_ = "DM_Hotkey_Rotate0";
      /// <summary>
      /// Each constant repeats its field's name as its text, so the action string matches the
      /// identifier. The only exceptions are the three entries written as readable phrases.
      /// </summary>
      private const string DM_Hotkey_Rotate90_ = "DM_Hotkey_Rotate90";
      private const string DM_Hotkey_Rotate180_ = "DM_Hotkey_Rotate180";
      private const string DM_Hotkey_Rotate270_ = "DM_Hotkey_Rotate270";
      private const string DM_Hotkey_ToggleRotation0_180_ = "DM_Hotkey_ToggleRotation0_180";
      private const string DM_Hotkey_SwapDisplayMapping_ = "DM_Hotkey_SwapDisplayMapping";
      private const string DM_Hotkey_SwitchAmongstDisplay_ = "DM_Hotkey_SwitchAmongstDisplay";
      private const string DM_Hotkey_DisableAllNonPrimary_ = "DM_Hotkey_DisableAllNonPrimary";
      private const string DM_Hotkey_EnableClone_ = "DM_Hotkey_EnableClone";
      private const string DM_Hotkey_EnableExtended_ = "DM_Hotkey_EnableExtended";
      /// <summary>
      /// This text contains spaces and does not match the field name. Any place that stores or
      /// sends this action must use this exact phrase, and changing it here changes the name the
      /// action is known by.
      /// </summary>
      private const string DM_Hotkey_SwitchAmongstPanelScalingModes_ = "Toggle notebook panel scaling modes";
      private const string DM_Hotkey_TogglePossibleModes_ = "DM_Hotkey_TogglePossibleModes";
      /// <summary>
      /// The spaces and the slash are part of the action name. This line and the next must be kept
      /// exactly as written wherever the action is named.
      /// </summary>
      private const string DM_Hotkey_PC_Standard_black_white_ = "PC Standard black/white levels";
      private const string DM_Hotkey_Microsoft_MCE_black_white_ = "Microsoft MCE black/white levels";
      /// <summary>
      /// A new action needs three things: a constant here, a public field above set from it, and a
      /// matching assignment in the static constructor. With all three, both initialization paths
      /// give the field the same value.
      /// </summary>
      private const string DM_Hotkey_Toggle_CrossDisplayMode_ = "DM_Hotkey_Toggle_CrossDisplayMode";
      #endregion
   } // SHotkeysHandling
} // VELVIVEX.CLI.Aspect.HotkeysHandling.Graphics.Shared
