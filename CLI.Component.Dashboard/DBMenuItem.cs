namespace VELVIVEX.CLI.Component.Dashboard
{
    #region Class: DBMenuItem
    /// <summary>
    ///   This class object defines a specific dashboard menu item.
    /// </summary>
    public class DBMenuItem
    {
        #region -- Type Properties --
        /// <summary>
        ///   Gets or sets the header value.
        /// </summary>
        public string Header { get; set; }

        /// <summary>
        ///   Gets or sets the description value.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        ///   Gets or sets the tag value.
        /// </summary>
        public object Tag { get; set; }
        #endregion
    }
    #endregion
}
