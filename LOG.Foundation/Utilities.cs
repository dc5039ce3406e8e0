namespace VELVIVEX.LOG.Foundation.Private
{
    #region Using Directives
    using System.IO;
    #endregion

    /// <summary>
    /// Small helpers of the program's domains.
    /// </summary>
    public static partial class Utilities
    {
        /// <summary>
        /// Whether the named file is in the user's local ACE data folder.
        /// </summary>
        public static bool LocalAppDataFileExists(string fileName)
        {
            return File.Exists(Services.LocalAppDataPath + fileName);
        }
    }
}
