namespace VELVIVEX.LOG.Foundation.Private
{
    #region Using Directives
    using System;
    using System.IO;
    #endregion

    public static partial class Utilities
    {
        /// <summary>
        /// The problem report wizard's program, installed beside the control centre's programs.
        /// </summary>
        private const string PRW_EXECUTABLE = "PRWExecutable.exe";

        /// <summary>
        /// The path of the problem report wizard; empty when it is not installed.
        /// </summary>
        public static string IsPRWInstalled()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, PRW_EXECUTABLE);
            return File.Exists(path) ? path : string.Empty;
        }
    }
}
