/*
 * A small fixed-size dialog built in code: a message label and an OK button, with texts taken from
 * StringHolder and the shared OK label. ForceShow may be called from any thread. Off the UI thread
 * it re-invokes itself through Invoke, and on the UI thread it shows and activates the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Component.Wizard
{
    /// <summary>
    /// Shown instead of the wizard when no wizard aspect is available on this system.
    /// </summary>
    internal sealed class NotSupportWarningMsgBox : Form
    {
        private readonly ForceShowDelegate ForceShow_func;
        private readonly Flesh Skin_;
        private Label lblMessage;
        private Button btnOK;

        internal NotSupportWarningMsgBox(Flesh skin)
        {
            Skin_ = skin;
            // Created once, so every cross-thread ForceShow passes the same delegate to Invoke.
            ForceShow_func = new ForceShowDelegate(ForceShow);
            StringHolder stringHolder = new StringHolder();

            lblMessage = new Label();
            lblMessage.Name = "lblMessage";
            lblMessage.Text = stringHolder.lblNoSupportMsg_CCCPro.Text;
            lblMessage.Location = new Point(12, 12);
            lblMessage.Size = new Size(360, 60);

            btnOK = new Button();
            btnOK.Name = "btnOK";
            btnOK.Text = VELVIVEX.Localization.Foundation.Private.Common.Alt_OK;
            btnOK.Location = new Point(297, 84);
            // OK is also the AcceptButton, so pressing Enter triggers it, and its click handler
            // closes the form.
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Click += new EventHandler(btnOK_Click);

            Text = stringHolder.lblWizardTitle_CCCPro.Text;
            ClientSize = new Size(384, 120);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            AcceptButton = btnOK;
            Controls.Add(lblMessage);
            Controls.Add(btnOK);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        public void ForceShow(object[] args)
        {
            if (InvokeRequired)
            {
                // args is wrapped in an outer array so that Invoke passes it as the single
                // object[] parameter instead of spreading its elements as separate arguments.
                Invoke(ForceShow_func, new object[] { args });
            }
            else
            {
                Show();
                // Activate follows Show so the window comes to the front and takes focus.
                Activate();
            }
        }

        internal void ForceHide()
        {
            Close();
        }
    }
}
