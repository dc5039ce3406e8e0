namespace VELVIVEX.LOG.Foundation.Private
{
    using System.Diagnostics;

    public static partial class Utilities
    {
        /// <summary>
        /// Opens a web address in the user's browser; an address without a scheme ("www.example.com") is taken as http.
        /// </summary>
        public static void Browse(string address)
        {
            Process.Start(address.Contains("://") ? address : "http://" + address);
        }
    }
}
