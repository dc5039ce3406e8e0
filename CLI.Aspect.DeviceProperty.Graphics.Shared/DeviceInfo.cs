using System;

namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared
{
    /// <summary>
    /// Device Information Class
    /// </summary>
    [Serializable]
    public sealed class DeviceInfo
    {
        public Int32 DisplayIndex;
        public Int32 ControllerIndex;
        public Int32 ActualAdapterIndex;
        public DevicePropertyState DisplayState;

        /// <summary>
        /// Initializes a new instance of the DeviceInfo class
        /// Default constructor for DeviceInfo
        /// </summary>
        public DeviceInfo()
        {
            // -1 marks each index as not yet assigned, and a new device starts Disabled.
            DisplayIndex = -1;
            ControllerIndex = -1;
            ActualAdapterIndex = -1;
            DisplayState = DevicePropertyState.Disabled;
        }

        /// <summary>
        /// Initializes a new instance of the DeviceInfo class
        /// Copy Constructor.
        /// </summary>
        /// <param name="info"></param>
        public DeviceInfo(DeviceInfo info)
        {
            // This constructor skips the default constructor. For a null info, CloneInfo changes
            // nothing, so the indices stay 0 rather than -1.
            this.CloneInfo(info);
        }

        /// <summary>
        /// Deter whether the device info is equals.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // The type must match exactly, so a derived type is never equal. All four fields must
            // match.
            if (obj == null || obj.GetType() != typeof(DeviceInfo))
            {
                return false;
            }

            DeviceInfo other = (DeviceInfo)obj;

            return (ActualAdapterIndex == other.ActualAdapterIndex)
                && (ControllerIndex == other.ControllerIndex)
                && (DisplayIndex == other.DisplayIndex)
                && (DisplayState == other.DisplayState);
        }

        /// <summary>
        /// Gets the hash code of the device info object.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            return DisplayIndex;
        }

        /// <summary>
        /// A null source leaves this instance unchanged.
        /// </summary>
        public void CloneInfo(DeviceInfo source)
        {
            if (source != null)
            {
                this.ActualAdapterIndex = source.ActualAdapterIndex;
                this.ControllerIndex = source.ControllerIndex;
                this.DisplayIndex = source.DisplayIndex;
                this.DisplayState = source.DisplayState;
            }
        }
    }
}
