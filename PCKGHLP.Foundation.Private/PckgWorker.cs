using System.IO;
using System.Windows.Forms;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Components.Tests")]

namespace VELVIVEX.PCKGHLP.Foundation.Private
{
    /// <summary>
    /// The program's help, kept in a help package of its own: the package "Help" (registered like every package, see
    /// Settings.ReadPackage, with its manifest Help.xml, which may hold no component) holds one folder per language with one page per help topic, &lt;language&gt;\&lt;topic&gt;.htm.
    /// A page is opened in the program this machine opens .htm files with; without the package or the page the request
    /// is logged and nothing opens.
    /// </summary>
    public static class PckgWorker
    {
        internal const string HelpPackage = "Help";
        internal const string PageExtension = ".htm";

        public static void ShowHelp(string helpRelativeURL, string language, bool showNavigation, Control owner = null)
        {
            string page = HelpPage(Settings.ReadPackage(HelpPackage).Location, helpRelativeURL, language);
            if (page == null)
            {
                LogMessages.LogError("No help is installed for \"" + helpRelativeURL + "\" in " + language);
                return;
            }
            // The page opens in a window of its own, so neither the owner nor the navigation choice change it.
            Utilities.Open(page);
        }

        /// <summary>
        /// The page of a help topic in a language in the help package's folder, or null when the package or the page
        /// is not there; an empty topic is the index.
        /// </summary>
        internal static string HelpPage(string location, string helpRelativeURL, string language)
        {
            if (string.IsNullOrEmpty(location))
            {
                return null;
            }
            string topic = string.IsNullOrEmpty(helpRelativeURL) ? "index" : helpRelativeURL;
            string page = Path.Combine(location, language, topic + PageExtension);
            return File.Exists(page) ? page : null;
        }
    }
}
