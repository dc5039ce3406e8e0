/*
 * Serializable carrier of a single reboot-required flag, which every new instance starts as false.
 */
using System;

namespace VELVIVEX.CLI.Aspect.SmartGart.Graphics.Shared
{
  [Serializable]
  public sealed class RebootRequest
  {
    public bool
      BRebootRequired;

    public RebootRequest()
    {
      BRebootRequired = false;
    }
  } // RebootRequest
} // CLI.Aspect.SmartGart.Graphics.Shared
