using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

using MonitorID = System.Int32;

namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared
{
}
