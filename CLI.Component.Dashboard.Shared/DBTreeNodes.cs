/*
 * Gives each shared dashboard tree section one string constant, so the code adding pages and the
 * tree building sections use the same instance name.
 */
namespace VELVIVEX.CLI.Component.Dashboard.Shared
{
  /// <summary>
  /// The instance names of the shared sections of the dashboard tree, which aspects add their pages
  /// under (IDBTreeNodeParent.Add). A section's title and description are looked up as
  /// "&lt;name&gt;_Title" and "&lt;name&gt;_Desc" in the Navigation strings.
  /// </summary>
  public static class DBTreeNodes
  {

    /// <summary>
    /// The string values are what aspects pass as instance names and what the Navigation keys are
    /// built from. Renaming a constant is harmless, but changing a value loses that section's title
    /// and description strings.
    /// </summary>
    public const string SUB_DISPLAY                      = "Sub_Display";
    public const string SUB_DISPLAY_MANAGER              = "Sub_Display_Manager";
    public const string SUB_DISPLAY_DESKTOP              = "Sub_Display_Desktop";
    /// <summary>
    /// The value differs from the constant name. This section's keys are "Sub_Display_OnOff_Title"
    /// and "Sub_Display_OnOff_Desc", with no underscore between On and Off.
    /// </summary>
    public const string SUB_DISPLAY_ON_OFF               = "Sub_Display_OnOff";
    public const string SUB_COMMON_DISPLAY_TASKS         = "Sub_Common_Display_Tasks";
    public const string SUB_ADV_LANLETRA_EYEFINITY       = "Sub_Adv_LANLETRA_Eyefinity";
    public const string SUB_LANLETRA_EYEFINITY           = "Sub_LANLETRA_Eyefinity";
    /// <summary>
    /// The display type sections drop the Display part of the constant name, so SUB_DISPLAY_DFP
    /// looks up "Sub_DFP_Title".
    /// </summary>
    public const string SUB_DISPLAY_DFP                  = "Sub_DFP";
    public const string SUB_DISPLAY_LCD                  = "Sub_LCD";
    public const string SUB_DISPLAY_CRT                  = "Sub_CRT";
    public const string SUB_DISPLAY_TV                   = "Sub_TV";
    public const string SUB_DISPLAY_CV                   = "Sub_CV";
    public const string SUB_FIREPRO                      = "Sub_FirePro";
    public const string SUB_EMBEDDED                     = "Sub_Embedded";
    public const string SUB_DISPLAYCONFIGURATION         = "Sub_DisplayConfiguration";
    public const string SUB_EMBEDDEDDISPLAYCONFIGURATION = "Sub_EmbeddedDisplayConfiguration";
    public const string SUB_HYDRAVISION                  = "Sub_HydraVision";
    public const string SUB_SYSTEM                       = "Sub_System";
    public const string SUB_INFOCENTER                   = "Sub_InfoCenter";
    public const string SUB_VIDEO                        = "Sub_Video";
    public const string SUB_VIDEO_COLOR                  = "Sub_Video_Color";
    public const string SUB_VIDEO_QUALITY                = "Sub_Video_Quality";
    public const string SUB_3D                           = "Sub_3D";
    public const string SUB_3D_IMAGEQUALITY              = "Sub_3D_ImageQuality";
    public const string SUB_3D_PERFORMANCE               = "Sub_3D_Performance";
    public const string SUB_POWER                        = "Sub_Power";
    public const string SUB_PERFORMANCE                  = "Sub_Performance";
    public const string SUB_GRAPHICSPERFORMANCE          = "Sub_GraphicsPerformance";
    public const string SUB_CLOCKCONTROLS                = "Sub_ClockControls";
    public const string SUB_AUDIO                        = "Sub_Audio";
    public const string SUB_WIRELESSDISPLAY              = "Sub_WirelessDisplay";
    public const string SUB_SAMPLE                       = "Sub_Sample";

    /// <summary>
    /// The user type of the advanced view (IDBTreeNodeRoot.UserType).
    /// </summary>
    public const UserType USER_ADVANCED                  = UserType.Advanced;

  }
}
