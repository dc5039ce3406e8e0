using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.APM.Foundation;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Common;

using DashboardStrings = VELVIVEX.Localization.Foundation.Private.Dashboard;

namespace VELVIVEX.CLI.Component.Systemtray
{
    /// <summary>
    /// The icon in the system tray, which the Runtime starts when the setting Runtime\Systemtray is on. Its menu is
    /// built each time it opens: the profiles that the tray triggers (EventType.SystemTray), which it applies; the
    /// Dashboard; the web link of the adapters' product (ProductImage); and exit. The tray ends with the Runtime.
    /// </summary>
    public sealed class Systemtray : ClientUIComponent
    {
        private const string MyName = "Systemtray";
        private const string PROFILEMANAGER_NAME = "ProfileManager";
        private const string DASHBOARD_NAME = "Dashboard";
        private const string START_NAME = "Start";
        private const string BRANDING_ICON_FILE_NAME = "branding.ico";
        private const string BRANDING_ICON_PACKAGE = "Core-Static";
        private const string MENU_EXIT = "menuExit";

        private ApplicationContext Context_;
        private NotifyIcon NotifyIcon_;
        private ContextMenuStrip Menu_;
        private NotifyComponentVoid RuntimeExiting_;

        public Systemtray(string[] args, AutoResetEvent cccContext)
            : base(MyName, args, new object(), cccContext)
        {
            RuntimeExiting_ = new NotifyComponentVoid(NotifyeeRuntimeExiting);
        }

        #region ClientUIComponent

        protected override void Create_UI()
        {
            // A control of the tray's thread, through which the Runtime's notices and the calls of other
            // processes reach the icon.
            control = new Control();
            control.CreateControl();

            Menu_ = new ContextMenuStrip();
            Menu_.Opening += new CancelEventHandler(Menu_Opening);

            NotifyIcon_ = new NotifyIcon();
            NotifyIcon_.Icon = Brandings.GetIcon(BRANDING_ICON_PACKAGE, BRANDING_ICON_FILE_NAME) ?? BlankIcon();
            NotifyIcon_.Text = DashboardStrings.CCCTitle;
            NotifyIcon_.ContextMenuStrip = Menu_;
            NotifyIcon_.DoubleClick += new EventHandler(OpenDashboard_Click);

            Context_ = new ApplicationContext();
        }

        protected override void DerivedRun()
        {
            ComponentExiting += RuntimeExiting_;
            try
            {
                NotifyIcon_.Visible = true;
                // Blocks until exit is chosen, the Runtime exits or PleaseExit is called.
                Application.Run(Context_);
                NotifyIcon_.Visible = false;
            }
            finally
            {
                ComponentExiting -= RuntimeExiting_;
            }
        }

        protected override void Destroy_UI()
        {
            if (NotifyIcon_ != null)
            {
                NotifyIcon_.Dispose();
                NotifyIcon_ = null;
            }
            if (Menu_ != null)
            {
                Menu_.Dispose();
                Menu_ = null;
            }
            if (control != null)
            {
                control.Dispose();
                control = null;
            }
            Context_ = null;
        }

        protected override void DerivedPleaseExit()
        {
            OnTrayThread(delegate { Context_.ExitThread(); });
        }

        protected override void ShowClient(string[] args)
        {
            OnTrayThread(delegate { NotifyIcon_.Visible = true; });
        }

        protected override void HideClient()
        {
            OnTrayThread(delegate { NotifyIcon_.Visible = false; });
        }

        protected override void DerivedDetection()
        {
        }

        protected override void PreRun()
        {
        }

        #endregion

        /// <summary>
        /// Runs the call on the tray's thread; nothing while there is no tray.
        /// </summary>
        private void OnTrayThread(MethodInvoker call)
        {
            Control threadSwitch = control;
            if (threadSwitch != null && !threadSwitch.IsDisposed)
            {
                threadSwitch.BeginInvoke(call);
            }
        }

        /// <summary>
        /// The Runtime exits (the notice arrives on the tray's thread).
        /// </summary>
        private void NotifyeeRuntimeExiting()
        {
            Context_.ExitThread();
        }

        private void Menu_Opening(object sender, CancelEventArgs e)
        {
            Menu_.Items.Clear();

            Profile[] profiles = GetTrayProfiles();
            foreach (Profile profile in profiles)
            {
                Menu_.Items.Add(profile.Name, null, new EventHandler(Profile_Click)).Tag = profile.Name;
            }
            if (profiles.Length > 0)
            {
                Menu_.Items.Add(new ToolStripSeparator());
            }

            Menu_.Items.Add(DashboardStrings.CCCTitle, null, new EventHandler(OpenDashboard_Click));

            ProductLogo logo = ProductImage.GetProductLogo(GetSAdapters());
            Menu_.Items.Add(logo.LogoLink, null, new EventHandler(Link_Click)).Tag = logo.LogoLink;

            Menu_.Items.Add(new ToolStripSeparator());
            Menu_.Items.Add(MENU_EXIT, null, new EventHandler(Exit_Click));

            e.Cancel = false;
        }

        /// <summary>
        /// The profiles whose trigger is the system tray; none when the profile manager cannot be reached.
        /// </summary>
        private Profile[] GetTrayProfiles()
        {
            try
            {
                IPM profileManager = Communications.ConnectToObject(PROFILEMANAGER_NAME) as IPM;
                if (profileManager != null)
                {
                    return profileManager.GetProfileList(EventType.SystemTray);
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
            return new Profile[0];
        }

        /// <summary>
        /// The adapters of the Runtime's graphics caste; null when there is none.
        /// </summary>
        private SAdapter[] GetSAdapters()
        {
            try
            {
                SCaste sCaste = IRuntime.GetSCaste(SGraphicsCaste.CasteName);
                if (sCaste != null)
                {
                    return sCaste.ICaste.GetSAdapters();
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
            return null;
        }

        private void Profile_Click(object sender, EventArgs e)
        {
            string profileName = (string)((ToolStripItem)sender).Tag;
            try
            {
                IPM profileManager = Communications.ConnectToObject(PROFILEMANAGER_NAME) as IPM;
                profileManager.ApplyProfile(profileName);
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex, profileName);
            }
        }

        private void OpenDashboard_Click(object sender, EventArgs e)
        {
            Communications.CallMOM(START_NAME, DASHBOARD_NAME);
        }

        private void Link_Click(object sender, EventArgs e)
        {
            string link = (string)((ToolStripItem)sender).Tag;
            try
            {
                VELVIVEX.LOG.Foundation.Private.Utilities.Browse(link);
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex, link);
            }
        }

        private void Exit_Click(object sender, EventArgs e)
        {
            Context_.ExitThread();
        }

        /// <summary>
        /// The placeholder for a missing branding icon: blank.
        /// </summary>
        private static Icon BlankIcon()
        {
            return Icon.FromHandle(new Bitmap(16, 16).GetHicon());
        }
    }
}
