namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Dashboard
{
    using System.Collections;

    using VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared;
    using VELVIVEX.CLI.Caste.Graphics.Shared;

    using VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared;

    /// <summary>
    /// Receives the adapter and adapter caste class
    /// to be displayed within the dashboard.
    /// </summary>
    public sealed class PopulateUIArgs
    {
        #region Public Globals

        /// <summary>
        /// Adapter and Adapter caste serialized classes
        /// </summary>
        public SDeviceCV sDeviceCV;

        /// <summary>
        /// Adapter shown on the page; left null until a caller assigns it.
        /// </summary>
        public SGraphicsAdapter sGraphicsAdapter;

        public SGraphicsCaste sGraphicsCaste;

        /// <summary>
        /// Adapter cycle event arguments.
        /// </summary>
        public ArrayList AdapterList;

        /// <summary>
        /// Checker used for custom display formats; it is left null until a caller assigns it.
        /// </summary>
        public ICustomFormatValidator iCustomFormatValidator;

        /// <summary>
        /// The registry prefixes.
        /// </summary>
        public readonly string[] RegistryPrefixes;
        #endregion Public Globals

        #region Constructors

        /// <summary>
        /// initializes the class properties
        /// </summary>

        public PopulateUIArgs(string _RegistryPrefixes)
        {
            // The array always holds exactly one entry, the prefix passed in, even when that
            // prefix is null or empty; the field is readonly, so the array reference cannot be
            // replaced after construction.
            RegistryPrefixes = new string[1];
            RegistryPrefixes[0] = _RegistryPrefixes;

        }
        #endregion Constructors
    }
}
