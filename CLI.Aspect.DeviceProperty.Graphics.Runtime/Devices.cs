namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Runtime
{
    /// <summary>Defines the number of device(s) to used for the application</summary>
    public enum Devices
    {
        /// <summary>None</summary>
        Device_NumNone = 0,

        /// <summary>Device 1</summary>
        Device_NumOne = 1,

        /// <summary>Devices 1 and 2</summary>
        Device_NumTwo = 2
    }
}
