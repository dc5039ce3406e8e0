/*
 * Declares an internal enum of three members, implicitly numbered 0, 1 and 2.
 */
namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Dashboard {
    internal enum Devices {

        /// <summary>
        /// Being 0, this is the value of any uninitialized field of this type.
        /// </summary>
        Device_NumNone,

        Device_NumOne,

        Device_NumTwo
    };
}
