using System;
using System.IO;
using System.Net;
using System.Windows.Forms;

using VELVIVEX.CLI.Foundation.Client.Controls;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.UpdateNotification.Graphics.Runtime
{
    /// <summary>
    /// The update notification dialog: asks the update server for the newest driver package of the adapter
    /// (its device and revision IDs), compares it with the installed version and offers to download it,
    /// to be reminded later or to close. The server's address is the user setting
    /// Graphics\UpdateNotification\Server; each answer line of the server is "package|version|download link".
    /// </summary>
    internal sealed class UpdateNotificationDlg : Form
    {
        private static readonly string[] UpdateNotification_Prefix = { "Graphics", "UpdateNotification" };
        private static readonly string[] Catalyst_Prefix = { "Graphics", "UpdateNotification", "Catalyst" };
        private static readonly string Server_Default = "http://localhost:8086/";

        private readonly Label Message_ = new Label { Dock = DockStyle.Top, Height = 60 };

        public string AdapterDEVID { get; set; }
        public string AdapterREVID { get; set; }
        public bool UpdateIsAvailable { get; private set; }
        public string DownloadLink { get; private set; }
        public string AvailableVersion { get; private set; }
        public UpdateAction Action { get; private set; }

        public UpdateNotificationDlg()
        {
            Text = "UpdateNotification";
            Width = 420;
            Height = 160;
            Action = UpdateAction.Close;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36 };
            buttons.Controls.Add(MakeButton("btnDownload", UpdateAction.Download));
            buttons.Controls.Add(MakeButton("btnRemindMe", UpdateAction.Ignore));
            buttons.Controls.Add(MakeButton("btnClose", UpdateAction.Close));
            Controls.Add(buttons);
            Controls.Add(Message_);
            Load += (sender, e) => { if (AvailableVersion == null) { CheckforUpdates(false); } };
        }

        private Button MakeButton(string name, UpdateAction action)
        {
            var button = new Button { Name = name, Text = name, AutoSize = true };
            button.Click += (sender, e) => { Action = action; Close(); };
            return button;
        }

        /// <summary>
        /// Asks the server; true when it answered. UpdateIsAvailable tells whether its version of the driver
        /// package is newer than the installed one.
        /// </summary>
        public bool CheckforUpdates(bool silent)
        {
            string installed = Settings.ReadSetting(Catalyst_Prefix, "CurrentVersion") ?? string.Empty;
            string server = Settings.ReadSetting(UpdateNotification_Prefix, "Server");
            if (string.IsNullOrEmpty(server)) { server = Server_Default; }
            UpdateIsAvailable = false;
            try
            {
                string query = server + "?devid=" + Uri.EscapeDataString(AdapterDEVID ?? string.Empty)
                    + "&revid=" + Uri.EscapeDataString(AdapterREVID ?? string.Empty);
                using (var client = new WebClient())
                using (var reader = new StringReader(client.DownloadString(query)))
                {
                    for (string line = reader.ReadLine(); line != null; line = reader.ReadLine())
                    {
                        string[] part = line.Split('|');
                        if (part.Length == 3 && part[0] == "Catalyst")
                        {
                            AvailableVersion = part[1];
                            DownloadLink = part[2];
                        }
                    }
                }
                UpdateIsAvailable = AvailableVersion != null && IsNewer(AvailableVersion, installed);
                Message_.Text = UpdateIsAvailable ? "lblUpdateAvailable: " + installed + " -> " + AvailableVersion : "lblNoUpdate: " + installed;
                LogMessages.LogDebug("Update check: installed " + installed + ", server " + (AvailableVersion ?? "none") + ", update " + UpdateIsAvailable);
                return true;
            }
            catch (Exception x)
            {
                AvailableVersion = string.Empty;
                Message_.Text = "lblCheckFailed";
                if (!silent) { LogMessages.Exception(x); }
                LogMessages.LogDebug("Update check failed: " + x.Message);
                return false;
            }
        }

        /// <summary>
        /// Versions as dotted numbers (8.632.1.2000); one that isn't is compared as text.
        /// </summary>
        internal static bool IsNewer(string available, string installed)
        {
            Version a, i;
            if (Version.TryParse(available, out a) && Version.TryParse(installed, out i)) { return a > i; }
            return !string.IsNullOrEmpty(available) && string.CompareOrdinal(available, installed) > 0;
        }
    }
}
