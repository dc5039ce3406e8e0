/*
 * Bit flags: 1 and 2 combine freely; Default, zero, sets neither.
 */
using System;

namespace VELVIVEX.CLI.Component.Dashboard.Shared
{

  [Flags]
  public enum AdapterStateChangeOption
  {

    Default = 0,

    OnCurrentDisabledWaitForEnabled = 1,
    OnEnabledSwitchToIt             = 2

  }

}
