using System;
using System.Drawing;
using System.Windows.Forms;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Dashboard
{
    /// <summary>
    /// DisplaysColour2WarningDlg is used to confirm whether this dialog's window opener
    /// would like to stop displaying this dialog's window from now on or not..
    /// </summary>
    sealed internal partial class DisplaysColour2WarningDlg : Form
    {
        public bool bHideWarning;

        private static readonly string BRANDING_ICON_FILE_NAME = "branding.ico";
        private static readonly string BRANDING_ICON_PACKAGE = "Core-Static";

        /// <summary>
        /// ctor
        /// </summary>
        /// 
        /// <param name="hideWarning_">
        /// value of hide warning.
        /// </param>
        public DisplaysColour2WarningDlg(bool hideWarning_)
        {
            // The field is set before InitializeComponent wires up CheckedChanged, so it already
            // holds the caller's value before any handler can run.
            bHideWarning = hideWarning_;
            this.InitializeComponent();
            VELVIVEX.ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);

            this.Icon = Brandings.GetIcon(BRANDING_ICON_PACKAGE, BRANDING_ICON_FILE_NAME);

            (this.pbWarning.Image as Bitmap).MakeTransparent(Color.Red);

            // Setting Checked raises CheckedChanged only when the value differs from the box's
            // current state. The handler copies the same value back, so bHideWarning still equals
            // hideWarning_ afterwards.
            this.cbNoWarning.Checked = hideWarning_;
        }

        /// <summary>
        /// See base class' description.
        /// </summary>
        protected override void Dispose(bool IsDisposing_)
        {
            if (IsDisposing_ && (null != this.components))
            {
                this.components.Dispose();
            }
            base.Dispose(IsDisposing_);
        }

        #region Dialog Events
        /// <summary>
        /// Confirm button events.
        /// </summary>
        private void Buttons_Click(object sender, System.EventArgs e)
        {
            Button pressedButton = sender as Button;

            try
            {
                // The choice depends on the button's Name. Any button other than btnYes, including
                // btnNo, results in Cancel.
                if ("btnYes" == pressedButton.Name)
                {  // yes
                    this.DialogResult = DialogResult.OK;
                }
                else
                {  // no
                    this.DialogResult = DialogResult.Cancel;
                }

                this.Close();
            }
            catch (Exception e_)
            {
                LogMessages.Exception(e_);
            }
        }

        /// <summary>
        /// handle 'NoWarning' controls event.
        /// </summary>
        private void cbNoWarning_CheckedChanged(object sender, EventArgs e)
        {
            // This updates on every toggle, not only on OK. The caller reads the final value
            // whether the dialog was confirmed or cancelled.
            this.bHideWarning = this.cbNoWarning.Checked;
        }
        #endregion
    }
}
