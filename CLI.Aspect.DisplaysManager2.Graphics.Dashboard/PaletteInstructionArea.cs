/*
 * A user control for an instruction strip holding a text label, a notification arrow, a progress
 * bar and a detect-displays button. The host drives it through setter properties and listens on
 * DetectPressed. Label text comes from ShowText or, through ShowDefaultText, from the string
 * holder, which also supplies the detect button's tooltip when the control loads.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    internal partial class PaletteInstructionArea : UserControl
    {
        /// <summary>
        /// This stays null until the StringHolder setter is used. Every reader checks for null and
        /// then does nothing.
        /// </summary>
        StringHolder1 StringHolder_ = null;

        #region ToolTip Lables and delegates

        public StringHolder1 StringHolder
        {
            set { StringHolder_ = value; }
        }

        // Event for detect displays button
        public delegate void DetectPressedDelegate();
        private event DetectPressedDelegate DetectPressed_;
        /// <summary>
        /// The public add and remove forward to the private DetectPressed_, which the detect
        /// button's click handler raises.
        /// </summary>
        public event DetectPressedDelegate DetectPressed
        {
            add { DetectPressed_ += value; }
            remove { DetectPressed_ -= value; }
        }

        #endregion

        #region Properties

        //Show/hide the detect displays button
        bool ShowDetectButton_ = false;
        public bool ShowDetectButton
        {
            set { btnPIADetect.Visible = value; ShowDetectButton_ = value; }
        }


        //Show/hide the up arrow
        public bool ShowNotification
        {
            set { pbNotifyArrow.Visible = value; }
        }

        // Show/hide the progress bar
        public bool ShowProgressBar
        {
            set { progressBar1.Visible = value; }
            get { return progressBar1.Visible; }
        }

        public int ProgressBarValue
        {
          // A WinForms ProgressBar throws on values outside Minimum..Maximum, and the designer
          // sets Maximum to 0, so set ProgressBarMaxValue before assigning a positive value.
          set { progressBar1.Value = value; }
          get { return progressBar1.Value; }
        }

        public int ProgressBarMaxValue
        {
            set { progressBar1.Maximum = value; }
            get { return progressBar1.Maximum; }
        }

        #endregion

        // Constructor instantiates components and sets start-up variables
        public PaletteInstructionArea()
        {
            InitializeComponent();
            ResourceManager.ApplyResources(this);
            // The arrow is hidden after resources are applied, so it starts hidden whatever the
            // resources say, until ShowNotification turns it on.
            pbNotifyArrow.Visible = false;
        }

        /// <summary>
        /// Writes text to the Palette Instruction Area
        /// </summary>
        /// <param name="text"></param>
        public void ShowText(string text)
        {
            lblPIA.Text = text;
        }

        /// <summary>
        /// Shows the default text from the string holder, if one is set.
        /// </summary>
        public void ShowDefaultText()
        {
            if (StringHolder_ != null)
            {
                ShowText(StringHolder_.lblPIADefaultText.Text);
            }
        }

        #region Event Handlers

        //Make sure the PIA resizes corrrectly
        private void PaletteInstructionArea_SizeChanged(object sender, EventArgs e)
        {
            // Caps the label's maximum size at the control's own size each time the control
            // resizes.
            lblPIA.MaximumSize = this.Size;
        }


        // detect displays button handler
        private void btnPIADetect_Click(object sender, EventArgs e)
        {
            if (DetectPressed_ != null)
            {
                // Each subscriber is called separately and its exception is logged, so one failing
                // handler does not stop the rest from running.
                foreach (DetectPressedDelegate del in DetectPressed_.GetInvocationList())
                {
                    try
                    {
                        del();
                    }
                    catch (Exception ex)
                    {
                        LogMessages.Exception(ex);
                    }
                }
            }
        }

        private void PaletteInstructionArea_Load(object sender, EventArgs e)
        {
            // The tooltip is attached only if StringHolder was set before the control loaded;
            // setting it later adds none.
            if (StringHolder_ != null)
            {
                VELVIVEX.CLI.Component.Dashboard.Shared.DBUI.IDBForm.AddToolTip(btnPIADetect, StringHolder_.lblstrDetectDisplaysButtonToolTip.Text);
            }
        }

        #endregion //Event Handlers
    }
}
