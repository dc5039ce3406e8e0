/*
 * Describes one slot by its index, width, length and bracket length, plus the ConnectorInformation
 * objects that belong to it. As in ConnectorInformation, each setter assigns its field and then
 * calls OnPropertyChanged with the property's name.
 */
using VELVIVEX.CLI.Component.Client.Shared.Private;
using System.Collections.Generic;

namespace VELVIVEX.CLI.Aspect.EDID.Graphics.Dashboard
{
    public class SlotInformation : BaseViewModel
    {
        #region Fields
        private int slotIndex_;
        private int slotWidth_;
        private int slotlength_;
        private int slotBracketlength_;

        /// <summary>
        /// Null until ConnectorsInformation is assigned, because the constructor leaves it unset.
        /// </summary>
        private List<ConnectorInformation> connectorInformation_;
        #endregion

        #region Properties
        public int SlotLength
        {
            get
            {
                return slotlength_;
            }

            set
            {
                slotlength_ = value;
                OnPropertyChanged("SlotLength");
            }
        }

        public int SlotBracketlength
        {
            get
            {
                return slotBracketlength_;
            }

            set
            {
                slotBracketlength_ = value;
                // The string keeps the lowercase "l" of SlotBracketlength and must stay identical
                // to the property name.
                OnPropertyChanged("SlotBracketlength");
            }
        }

        public int SlotWidth
        {
            get
            {
                return slotWidth_;
            }

            set
            {
                slotWidth_ = value;
                OnPropertyChanged("SlotWidth");
            }
        }

        public int SlotIndex
        {
            get
            {
                return slotIndex_;
            }

            set
            {
                slotIndex_ = value;
                OnPropertyChanged("SlotIndex");
            }
        }

        public List<ConnectorInformation> ConnectorsInformation
        {
            get
            {
                return connectorInformation_;

            }

            // Notifies only when the whole list is replaced. Adding or removing connectors through
            // the getter calls OnPropertyChanged nowhere, because List<T> raises no change events.
            set
            {
                connectorInformation_ = value;
                OnPropertyChanged("ConnectorsInformation");
            }
        }

        #endregion

        internal SlotInformation(string name)
            : base(name)
        {

        }

        /// <summary>
        /// Sealed and empty, so destroying a slot leaves its connector list and each connector in
        /// it untouched.
        /// </summary>
        public sealed override void Destroy()
        {

        }
    }
}
