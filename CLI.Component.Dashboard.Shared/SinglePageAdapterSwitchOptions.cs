using System;

namespace VELVIVEX.CLI.Component.Dashboard.Shared
{
  /// <summary>
  /// How the single aspect page follows adapters (IDBAspect.SinglePageAdapterSwitchPolicy): when the shown
  /// page's adapter goes, show the first page of another adapter; when an adapter becomes active, show its page.
  /// </summary>
  [Flags]
  public enum SinglePageAdapterSwitchOptions
  {

    TRY_CUR_ADAPTER_FIRST           = 0x1,
    SWITCH_ADAPTER_WHEN_NEW_ACTIVE  = 0x2

  } // end of enum
}
