using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using VELVIVEX.CLI.Aspect.TransCode.Graphics.Shared;
using VELVIVEX.Localization.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.TransCode.Graphics.Wizard
{
    /// <summary>
    /// Runs the conversion the component is set up for and shows how far it has got; Cancel stops it. The
    /// result is OK when the conversion ran to its end and Cancel when it was stopped.
    /// </summary>
    internal sealed class EncodingProgress : Form
    {
        private readonly TC_Component component;
        private readonly ProgressBar progress = new ProgressBar { Dock = DockStyle.Top, Minimum = 0, Maximum = 100 };

        internal EncodingProgress(TC_Component component)
        {
            this.component = component;
            UC_StringHolder strings = new UC_StringHolder();
            Text = strings.lblTranscoderTitle.Text;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 90);

            Button cancel = new Button { Text = Common.Alt_Cancel, Dock = DockStyle.Bottom };
            cancel.Click += delegate { component.Stop(); };
            Controls.Add(new Label { Text = component.EncodingDestination, Dock = DockStyle.Fill });
            Controls.Add(progress);
            Controls.Add(cancel);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            new Thread(() =>
            {
                // A failed conversion ends the dialog as Cancel, so the user stays on the step.
                try { component.Encode(null, OnGoing, null, OnEnded); }
                catch (ApplicationException) { OnEnded(true); }
            }) { IsBackground = true }.Start();
        }

        private void OnGoing(int percent, long totalTimeEstimated)
        {
            BeginInvoke((MethodInvoker)delegate { progress.Value = Math.Max(0, Math.Min(100, percent)); });
        }

        private void OnEnded(bool byCancel)
        {
            BeginInvoke((MethodInvoker)delegate
            {
                DialogResult = byCancel ? DialogResult.Cancel : DialogResult.OK;
                Close();
            });
        }
    }
}
