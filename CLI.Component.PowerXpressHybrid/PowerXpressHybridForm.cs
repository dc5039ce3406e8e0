/*
 * Shows a small fixed dialog for the component with a banner, a title for one of two modes and an
 * OK button, and implements IDBForm so dashboard code can host it. The constructor picks the
 * mode's text and image once. ForceExit and ForceShow may be called from any thread and move
 * themselves onto the form's thread. Most IDBForm members return fixed values.
 */
using System;
using System.Windows.Forms;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.LOG.Foundation;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Components.Tests")]

namespace VELVIVEX.CLI.Component.PowerXpressHybrid
{
    /// <summary>
    /// The PowerXpress hybrid window: the banner and title of the mode the graphics caste reports
    /// (PowerXpress, or PowerXpress hybrid), and an OK button that closes it.
    /// </summary>
    internal sealed class PowerXpressHybridForm : Form, IDBForm
    {
        private readonly PowerXpressHybrid Component_;
        private readonly ToolTip ToolTip_ = new ToolTip();
        private readonly PictureBox pbBanner = new PictureBox();
        private readonly Label lblTitle = new Label();
        private readonly Button btnOK = new Button();

        internal PowerXpressHybridForm(PowerXpressHybrid component_, bool bHybridXp_)
        {
            Component_ = component_;
            // The texts and the banner of both modes are kept in StringHolder.
            using (StringHolder strings = new StringHolder())
            {
                // The flag chooses one label and one banner from StringHolder, and the same title
                // text becomes both the window caption and lblTitle.
                Label title = bHybridXp_ ? strings.lblPowerXpress : strings.lblPowerXpressHybrid;
                PictureBox banner = bHybridXp_ ? strings.pbBannerImagePX : strings.pbBannerImage;
                Text = lblTitle.Text = title.Text;
                pbBanner.Image = banner.Image;
            }

            pbBanner.Dock = DockStyle.Top;
            pbBanner.Height = 60;
            lblTitle.Dock = DockStyle.Fill;
            lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            btnOK.Text = VELVIVEX.Localization.Foundation.Private.Common.Alt_OK;
            btnOK.Dock = DockStyle.Bottom;
            btnOK.Click += delegate { Close(); };
            // Docking is laid out from the last added control back to the first. btnOK and
            // pbBanner therefore claim their edges before lblTitle, which was added first, fills
            // the space between them.
            Controls.Add(lblTitle);
            Controls.Add(pbBanner);
            Controls.Add(btnOK);
            // AcceptButton lets Enter close the window through the same OK click handler.
            AcceptButton = btnOK;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new System.Drawing.Size(360, 160);
        }

        internal void ForceExit()
        {
            // Invoke runs this same method on the form's thread and waits for it, so Close and the
            // window state changes always happen there.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(ForceExit));
                return;
            }
            Close();
        }

        internal void ForceShow()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(ForceShow));
                return;
            }
            // Restoring the window first brings a minimized window back before Activate gives it
            // focus.
            WindowState = FormWindowState.Normal;
            Activate();
        }

        public Form Form { get { return this; } }

        public event RequestRebootDialog RebootAfterComponentUpdated;
        public event RequestRevertDialog RevertAfterComponentUpdated;

        public UserType UserType { get { return UserType.Advanced; } }
        /// <summary>
        /// The form reports itself as an advanced view page of the graphics caste with no adapter,
        /// and it uses the aspect name as its leaf name.
        /// </summary>
        public string CasteName { get { return SGraphicsCaste.CasteName; } }
        public string AdapterName { get { return string.Empty; } }
        public string AspectName { get { return PowerXpressHybrid.ASPECT_NAME; } }
        public string LeafName { get { return AspectName; } }
        public bool ModalState { get; set; }
        public DockStyle AspectUIDockStyle { get { return DockStyle.Fill; } }

        public void SelectCurrentView(UserType user, string newCasteName, string newAdapterName, string newAspectName, string newLeafName)
        {
        }

        public void AddLocalisation(ILocalisationKey key, string entry)
        {
        }

        /// <summary>
        /// All tooltips share the one ToolTip_ instance.
        /// </summary>
        public void AddToolTip(Control control, string tip)
        {
            ToolTip_.SetToolTip(control, tip);
        }

        public void ReSkinPictureBox(PictureBox pictureBox)
        {
        }

        public void ShowHelp(IDBTreeNodeLeaf leafNode)
        {
        }

        public void LaunchHotkeyManager(string groupName, string subGroupName)
        {
        }
    }
}
