/*
 * Holds one connector's type, index, offset and length. Each setter stores the new value before
 * calling OnPropertyChanged with that property's name, so the notification sees the updated field.
 * SlotInformation groups these objects in its connector list.
 */
using VELVIVEX.CLI.Aspect.EDID.Graphics.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;

namespace VELVIVEX.CLI.Aspect.EDID.Graphics.Dashboard
{
    public class ConnectorInformation : BaseViewModel
    {
        #region Fields
        private ConnectorTypes connectorType_;
        private int connectorIndex_;
        private int connectorOffset_;
        private int connectorlength_;
        #endregion

        #region Properties
        public ConnectorTypes ConnectorType
        {
            get
            {
                return connectorType_;
            }

            set
            {
                connectorType_ = value;
                // This string must match the property name exactly. The call runs on every
                // assignment, even when the value is unchanged.
                OnPropertyChanged("ConnectorType");
            }
        }

        public int ConnectorIndex
        {
            get
            {
                return connectorIndex_;
            }

            set
            {
                connectorIndex_ = value;
                OnPropertyChanged("ConnectorIndex");
            }
        }

        public int ConnectorOffset
        {
            get
            {
                return connectorOffset_;
            }

            set
            {
                connectorOffset_ = value;
                OnPropertyChanged("ConnectorOffset");
            }
        }

        public int ConnectorLength
        {
            get
            {
                return connectorlength_;
            }

            set
            {
                connectorlength_ = value;
                OnPropertyChanged("ConnectorLength");
            }
        }
        #endregion

        /// <summary>
        /// Internal, so only code in this assembly can create connectors. The name is passed to
        /// BaseViewModel unchanged.
        /// </summary>
        internal ConnectorInformation(string name) 
            : base(name)
        {
        }

        /// <summary>
        /// Sealed, so subclasses cannot replace it. The body is empty.
        /// </summary>
        public sealed override void Destroy()
        {
        }
    }
}
