namespace VELVIVEX.LOG.Foundation.Private
{
    using System;
    using System.Diagnostics;

    public static partial class Utilities
    {
        /// <summary>
        /// Opens a web address in the user's browser; an address without a scheme ("www.example.com") is taken as http.
        /// </summary>
        public static void Browse(string address)
        {
            Open(address.Contains("://") ? address : "http://" + address);
        }

        /// <summary>
        /// Opens a document or an address in the program the desktop opens it with. Mono starts only programs, so
        /// there the desktop's opener (xdg-open) is asked.
        /// </summary>
        public static void Open(string target)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                Process.Start("xdg-open", "\"" + target + "\"");
            }
            else
            {
                Process.Start(target);
            }
        }
    }
}
