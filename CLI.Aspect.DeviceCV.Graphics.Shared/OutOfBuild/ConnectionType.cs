/*
 * Serializable holder whose only member is the DongleType field of type ConnectType.
 */
namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared
{
    using System;

    [Serializable]
    public sealed class ConnectionType
    {
        public ConnectType DongleType;
    }
}
