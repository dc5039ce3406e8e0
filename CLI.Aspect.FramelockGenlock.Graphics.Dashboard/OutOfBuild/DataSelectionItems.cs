/*
 * Defines two list items, one for a display and one for a port, each holding the values that
 * identify it. ToString supplies the text that is shown for the item. Equals and GetHashCode
 * decide which items count as the same. A display's refresh-rate text is appended to its shown
 * name but plays no part in equality. A port is identified by its index alone.
 */
using VELVIVEX.CLI.Aspect.FramelockGenlock.Graphics.Shared;
using System;

namespace VELVIVEX.CLI.Aspect.FramelockGenlock.Graphics.Dashboard
{
    /*
     * Internal class that creates the display selection item.
     */
    internal class DisplaySelectionItem
    {
        private string FriendlyName_;
        private int GPUIndex_;
        private int DisplayIndex_;

        /// <summary>
        /// Holds the refresh-rate suffix shown after the name; it starts empty, so ToString gives
        /// the bare name until the setter is used.
        /// </summary>
        private string RefreshRateString_;

        public int GPUIndex
        {
            get
            {
                return this.GPUIndex_;
            }
        }

        public int DisplayIndex
        {
            get
            {
                return this.DisplayIndex_;
            }
        }

        public string FriendlyName
        {
            get
            {
                return this.FriendlyName_;
            }
        }

        public string RefreshRateString
        {
            set
            {
                // A leading space separates the suffix from the name, so name "Display" and value
                // "60Hz" show as "Display 60Hz".
                this.RefreshRateString_ = " " + value;
            }
        }

        public DisplaySelectionItem(string friendlyName, int gpuIndex, int displayIndex)
        {
            this.FriendlyName_ = friendlyName;
            this.GPUIndex_ = gpuIndex;
            this.DisplayIndex_ = displayIndex;
            this.RefreshRateString_ = string.Empty;
        }

        public override string ToString()
        {
            return this.FriendlyName_ + this.RefreshRateString_;
        }

        /// <summary>
        /// The refresh-rate suffix is ignored here, so the same display matches whatever rate text
        /// it carries.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (null != obj && obj is DisplaySelectionItem)
            {
                DisplaySelectionItem displaySelectionItem = obj as DisplaySelectionItem;

                if (displaySelectionItem.GPUIndex.Equals(this.GPUIndex) &&
                    displaySelectionItem.DisplayIndex.Equals(this.DisplayIndex) &&
                    displaySelectionItem.FriendlyName.Equals(this.FriendlyName))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Uses the same three values as Equals, so equal items hash alike; GPU 0, display 1, name
        /// "A" hashes the string "0_1_A".
        /// </summary>
        public override int GetHashCode()
        {
            // Combine both indices and the name into a hashcode to do a proper comparison
            return (this.GPUIndex.ToString() + "_" + this.DisplayIndex.ToString() + "_" + this.FriendlyName).GetHashCode();
        }
    }

    /*
     * Internal class that represents a port selection item.
     */
    internal class PortSelectionItem
    {
        private PortType PortType_;
        private int PortIndex_;

        public PortType PortType
        {
            get
            {
                return this.PortType_;
            }
        }

        public int PortIndex
        {
            get
            {
                return this.PortIndex_;
            }
        }

        public PortSelectionItem(PortType portType, int portIndex)
        {
            this.PortType_ = portType;
            this.PortIndex_ = portIndex;
        }

        public override string ToString()
        {
            // The text is looked up by port type, so ports with different indices but the same
            // type show the same text.
            return GUI_FramelockGenlock.DictionaryGLSPortType[this.PortType_];
        }

        /// <summary>
        /// Only the port index decides equality, so items of different port types with the same
        /// index count as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (null != obj && obj is PortSelectionItem)
            {
                PortSelectionItem portSelectionItem = obj as PortSelectionItem;

                if (portSelectionItem.PortIndex.Equals(this.PortIndex))
                {
                    return true;
                }
            }
            return false;
        }

        public override int GetHashCode()
        {
            // Hashes the index alone to stay consistent with Equals.
            return this.PortIndex.GetHashCode();
        }
    }
}
