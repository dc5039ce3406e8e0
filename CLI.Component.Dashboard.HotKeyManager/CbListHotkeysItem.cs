#region Using Directives

//  Microsoft


#endregion

namespace VELVIVEX.CLI.Component.Dashboard.HotKeyManager
{
    /// <summary>
    /// Creates custom data source for Hotkey Manager Adapter dropdown menu
    /// </summary>
    internal class CbListHotkeysItem
    {
        #region --- PRIVATE VARIABLES, PROPERTIES ---

        //  Creating variables for the friendly name and adapter name / GUID
        private string FriendlyName_;
        /// <summary>
        /// Null when the entry was built with only a friendly name. Callers must check for null
        /// before using it as an adapter identifier.
        /// </summary>
        private string AdapterName_;

        /// <summary>
        /// Gets the Hotkey friendly name
        /// </summary>
        public string FriendlyName
        {
            get
            {
                return this.FriendlyName_;
            }
        }

        /// <summary>
        /// Gets the Hotkey adapter name
        /// </summary>
        public string AdapterName
        {
            get
            {
                return this.AdapterName_;
            }
        }

        #endregion

        /// <summary>
        /// Hotkey Manager custom data source object
        /// </summary>
        /// <param name="friendlyName">Custom data source friendly name</param>
        public CbListHotkeysItem(string friendlyName)
        {
            // Explicit null so single-argument entries never carry an adapter name. The
            // two-argument constructor overwrites this after chaining here.
            this.AdapterName_ = null;
            this.FriendlyName_ = friendlyName;
        }

        /// <summary>
        /// Hotkey Manager custom data source object
        /// </summary>
        /// <param name="friendlyName">Custom data source friendly name</param>
        /// <param name="adapterName">Custom data source adapter name (GUID)</param>
        public CbListHotkeysItem(string friendlyName, string adapterName)
            : this(friendlyName)
        {
            // Runs after the chained constructor, so the given adapter name replaces the null set
            // there.
            this.AdapterName_ = adapterName;
        }

        /// <summary>
        /// Method ToString(). Converts custom data source object into string object
        /// </summary>
        public override string ToString()
        {
            // The dropdown shows this text, so two entries with the same friendly name look
            // identical even when their adapter names differ.
            return this.FriendlyName_;
        }
    }
}
