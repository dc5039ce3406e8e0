using System;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Component.Dashboard.Shared
{
  /// <summary>
  /// Returns a bool from the revert prompt.
  /// </summary>
  public delegate bool RequestRevertDialog();

  /// <summary>
  /// Returns the user's restart choice: no, yes or force.
  /// </summary>
  public delegate RebootAction RequestRebootDialog();

  public delegate void TransactionUpdater(object[] args);

  public enum NodePersistentDataConstruct
  {

    Field,
    SerializedString

  } // end of enum

  public enum TreeImpact
  {

    None,
    Localized,
    Broad

  } // end of enum

  /// <summary>
  /// Flags enum: All is 1|2|4|8 = 15, so any new field needs a new power of two and must be added
  /// to All.
  /// </summary>
  [Flags]
  public enum PagePersistentDataFields
  {

    None                = 0,
    LeafName            = 1,
    AspectName          = 2,
    AdapterName         = 4,
    CasteName           = 8,
    All                 = LeafName             | 
                          AspectName           | 
                          AdapterName          | 
                          CasteName

  } // end of enum

  public enum DBComponentType
  {

    Dashboard,
    SingleAspectPage

  } // end of enum

  public enum UserType
  { 

    Standard,
    Advanced,

    // The names the video pages use: the standard view (features marked standard) and the advanced one.
    OD_USER = Standard, DEFAULT = Standard, User = Standard, External_ = Standard, Any = Standard,
    Admin = Advanced, PRIRETIA = Advanced, Internal_ = Advanced, PreSales = Advanced,
    GENERAL_USER = Standard, NORMAL = Standard, EndUser = Standard, USER_EndUser = Standard,
    ADMINISTRATOR = Advanced, PowerUser = Advanced, PRIRETIA_INTERNAL_USER = Advanced, ADVANCED = Advanced,
    // The LanviNex page's name for the standard view.
    Presentation = Standard,
    // The OverDrive 5 page's name for it.
    STANDARD = Standard,
    // The Displays Manager page's name for the advanced view.
    Administrator = Advanced,
    // The Displays Manager 2 dashboard's name for the view its desktop and display pages are in.
    OS = Advanced, Novice = Standard

  } // end of enum

  /// <summary>
  /// Force (2) is a separate choice from Yes (1) and is not a flag combination.
  /// </summary>
  public enum RebootAction
  {

    No          = 0,
    Yes         = 1,
    Force       = 2,
    DoReboot    = Yes

  } // enum end
 
} // end of namespace
