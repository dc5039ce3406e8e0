using System;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    /// <summary>
    /// The display types as DisplayInfo.DisplayType and DisplayShowType number them. CRT to CV
    /// are the connector kinds the driver reports (NUM_DISPLAY_TYPE of them); the others are kinds
    /// the panel shows on its own.
    /// </summary>
    public static class DisplayType
    {
        public const int NUM_DISPLAY_TYPE = 5;
        public const int Generic = -1;
        public const int CRT = 0;
        public const int TV = 1;
        public const int LCD = 2;
        public const int DFP = 3;
        public const int CV = 4;
        public const int WD = 5;
        public const int Network = 6;
        public const int VectorSplit = 7;
    }

    /// <summary>
    /// One display of an adapter as the runtime found it: where it sits (adapter, controller,
    /// index), what it is (type, the type shown to the user, connector, name) and whether it is
    /// connected.
    /// </summary>
    [Serializable]
    public struct DisplayInfo : IEquatable<DisplayInfo>
    {
        public int AdapterIndex;
        public int ControllerIndex;
        public int DisplayIndex;
        public int DisplayType;
        public int DisplayShowType;
        public int DisplayOutputType;
        public string DisplayName;
        /// <summary>
        /// True when the display is connected.
        /// </summary>
        public bool DisplayStatus;
        public bool MVPUSupported;
        public bool IsLANLETRADisplay;
        public DisplayIDInfo DisplayID;
        public DisplaySplitDisplay DisplaySplitDisplay;

        public DisplayInfo(DisplayInfo displayInfo)
        {
            this = displayInfo;
            this.DisplayID = new DisplayIDInfo(displayInfo.DisplayID);
            this.DisplaySplitDisplay = new DisplaySplitDisplay(displayInfo.DisplaySplitDisplay);
        }

        /// <summary>
        /// The same display in the same state: place, kind, name and connection.
        /// </summary>
        public bool Equals(DisplayInfo other)
        {
            return this.AdapterIndex == other.AdapterIndex
                && this.ControllerIndex == other.ControllerIndex
                && this.DisplayIndex == other.DisplayIndex
                && this.DisplayType == other.DisplayType
                && this.DisplayShowType == other.DisplayShowType
                && this.DisplayOutputType == other.DisplayOutputType
                && string.Equals(this.DisplayName, other.DisplayName)
                && this.DisplayStatus == other.DisplayStatus
                && this.MVPUSupported == other.MVPUSupported
                && this.IsLANLETRADisplay == other.IsLANLETRADisplay
                && this.DisplayID.Equals(other.DisplayID);
        }

        public override bool Equals(object obj)
        {
            return obj is DisplayInfo && this.Equals((DisplayInfo)obj);
        }

        public override int GetHashCode()
        {
            return (this.AdapterIndex << 16) ^ (this.DisplayIndex << 4) ^ this.DisplayType;
        }

        public override string ToString()
        {
            return string.Format("Adapter {0} Controller {1} Display {2} Type {3} {4}", this.AdapterIndex, this.ControllerIndex, this.DisplayIndex, this.DisplayType, this.DisplayName);
        }
    }
}
