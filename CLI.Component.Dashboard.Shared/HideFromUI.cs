namespace VELVIVEX.CLI.Component.Dashboard.Shared
{
  /// <summary>
  /// Whether a tree node added by an aspect is kept out of the user interface.
  /// </summary>
  public enum HideFromUI
  {

    NO,

    /// <summary>
    /// The same value under the other spellings that callers use.
    /// </summary>
    No = NO,
    NONE = NO

  } // end of enum
}
