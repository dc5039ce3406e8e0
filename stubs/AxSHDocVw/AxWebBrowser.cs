// Stand-in for AxSHDocVw.AxWebBrowser, the ActiveX host of the Internet Explorer web browser control, which
// cannot be had on this machine (Mono has no ActiveX, and its own WebBrowser shows nothing without a Gecko
// engine). It is a plain WinForms control with the members 131 WelcomeDisplay calls: Navigate opens a local
// page and shows its text without the markup; a page that cannot be opened leaves the control empty.
namespace AxSHDocVw
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Net;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    public class AxWebBrowser : TextBox, ISupportInitialize
    {
        public AxWebBrowser()
        {
            Multiline = true;
            ReadOnly = true;
            ScrollBars = ScrollBars.Vertical;
        }

        /// <summary>
        /// The designer-saved control state; with no ActiveX control there is nothing to restore from it.
        /// </summary>
        public AxHost.State OcxState { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// URL is a local file path or a file: URL; the frame, post data and headers do not apply to a local page.
        /// </summary>
        public void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
        {
            Uri uri;
            string path = Uri.TryCreate(URL, UriKind.Absolute, out uri) && uri.IsFile ? uri.LocalPath : URL;
            string html = File.Exists(path) ? File.ReadAllText(path) : string.Empty;
            html = Regex.Replace(html, @"<(script|style)\b.*?</\1>", string.Empty, RegexOptions.Singleline | RegexOptions.IgnoreCase);
            html = Regex.Replace(html, @"<(br|/p|/div|/h\d|/li|/tr)\b[^>]*>", Environment.NewLine, RegexOptions.IgnoreCase);
            Text = WebUtility.HtmlDecode(Regex.Replace(html, "<[^>]*>", string.Empty)).Trim();
        }
    }
}
