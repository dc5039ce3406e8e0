using System.Windows.Forms;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Dashboard
{
    /// <summary>
    /// A structure that contains its controls initialization items calling their initialize_Client methods. This structure is to be used when creating most new controls.
    /// </summary>
    internal sealed class DB_DeviceCV2ControlArgs
    {
        #region public fields

        /// <summary>
        /// A reference to this control's owner aspect.
        /// </summary>
        internal IDBAspect iDBAspect;

        /// <summary>
        /// The drawing area on the formsManager that this control draws in to.  We're sharing one, so you'll need to clean yourself, and only self, up when you're called.
        /// </summary>
        internal Panel drawArea;

        /// <summary>
        /// The string holder that holds the names of this control, and all the resources it will want to draw.
        /// </summary>
        internal StringHolder stringHolder;

        /// <summary>
        /// The register prefix how this aspect address inside the registry
        /// </summary>
        internal readonly string[] RegistryPrefixes;
        #endregion

        /// <summary>
        /// Only the prefixes are fixed at construction; the owner fills in the other fields before
        /// calling the controls' Initialize_Client.
        /// </summary>
        internal DB_DeviceCV2ControlArgs(string[] _RegistryPrefixes)
        {
            this.stringHolder = null;
            this.drawArea = null;
            this.iDBAspect = null;

            this.RegistryPrefixes = _RegistryPrefixes;
        }

        internal bool AreFieldsNull()
        {
            // True when any field is unset, for example after Destroy_Client has cleared drawArea
            // and stringHolder.
            return (null == this.iDBAspect || null == this.drawArea || null == this.stringHolder || null == this.RegistryPrefixes);
        }
    }
}
