namespace VELVIVEX.CLI.Aspect.Settings.HydraVision.Dashboard
{
    internal sealed partial class AutoWarningDialog : System.Windows.Forms.Form
    {
        internal static readonly string HIDE_CONTROLAUTO_WARNING = "HideControlAutoWarning";

        // Local branding icons
        static readonly string BRANDING_ICON_FILE_NAME = "branding.ico";
        static readonly string BRANDING_ICON_PACKAGE = "Core-Static";

        // Contain the "path" to the regkey to descriminate the use 
        // of the warning box. Ex: HydraVision/Dashboard/Layout/Shown
        private string[] WarningRegLocation;

        // The actual regkey where to write in order to not show 
        // the dialog box again.
        private string WarningRegKey;

        public AutoWarningDialog(string[] wrl, string wrk)
        {
            // Set before InitializeComponent, so the settings path is already in place if
            // CheckedChanged fires during setup.
            WarningRegLocation = wrl;
            WarningRegKey = wrk;
            InitializeComponent();

            // Add localization to the following control/ routines
            VELVIVEX.ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);

            Icon = VELVIVEX.LOG.Foundation.Brandings.GetIcon(BRANDING_ICON_PACKAGE, BRANDING_ICON_FILE_NAME);
            ((System.Drawing.Bitmap)pbWarning.Image).MakeTransparent(System.Drawing.Color.Red);
        }

        private void checkBoxDoNotShow_CheckedChanged(object sender, System.EventArgs e)
        {
            // Writes on every toggle, not only on close, so unchecking writes false back and the
            // choice is kept however the dialog is closed.
            LOG.Foundation.Private.Settings.WriteDismissable(WarningRegLocation, WarningRegKey, checkBoxDoNotShow.Checked);
        }
        private void OKButton_Click(object sender, System.EventArgs e)
        {
            // Needed when shown modeless, where the button's DialogResult alone does not close the
            // form.
            Close();
        }
    }
}
