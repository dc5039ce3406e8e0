/*
 * Plain holder that groups a TV device state, a graphics adapter state and an adapter list; the
 * constructor sets nothing, so all three fields start null.
 */
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Shared;
using VELVIVEX.LOG.Foundation;
using System.Collections.Generic;

namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Dashboard
{
    public sealed class PopulateUIArgs
    {
        public SDeviceTV sDeviceTV;
        public Caste.Graphics.Shared.SGraphicsAdapter sGraphicsAdapter;
        public List<VELVIVEX.CLI.Foundation.HAdapter> AdapterList;

        public PopulateUIArgs() { }
    }
}
