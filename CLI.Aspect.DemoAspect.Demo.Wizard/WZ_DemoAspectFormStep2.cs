/*
 * Shows a fixed thank-you page inside the wizard's plug-in panel. Populate records the aspect and
 * shows the control, and Destroy hides it and clears those references. The control survives
 * Destroy, so one instance can be populated again later.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Configuration.Assemblies;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Clients;
using VELVIVEX.CLI.Aspect.DemoAspect.Demo.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DemoAspect.Demo.Wizard
{
    internal sealed class WZ_DemoAspectFormStep2 : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.Label l_ThankYou;
        private System.ComponentModel.Container components = null;
        private IWZAspect iWZAspect;
        private SDemoAspect sDemoAspect;

        internal WZ_DemoAspectFormStep2()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This takes the aspect the same way as the screen saver page, so every step form is shown
        /// through a Populate call.
        /// </summary>
        internal void Populate(IWZAspect _iWZAspect)
        {
            iWZAspect = _iWZAspect;
            sDemoAspect = iWZAspect.SAspect as SDemoAspect;

            Visible = true;
            this.Show();
            return;
        }

        /// <summary>
        /// Hiding instead of disposing lets WZ_Step_ThankYou keep its single static instance.
        /// Disposal is left to that step's Cleanup.
        /// </summary>
        internal void Destroy()
        {
            Visible = false;
            this.Hide();
            iWZAspect = null;
            sDemoAspect = null;
            return;
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.l_ThankYou = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // l_ThankYou
            // 
            this.l_ThankYou.Location = new System.Drawing.Point(56, 104);
            this.l_ThankYou.Name = "l_ThankYou";
            this.l_ThankYou.Size = new System.Drawing.Size(448, 88);
            this.l_ThankYou.TabIndex = 0;
            this.l_ThankYou.Text = "Thank you for choosing PRIRETIA Products.";
            this.l_ThankYou.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // WZ_DemoAspectFormStep2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.l_ThankYou);
            this.Name = "WZ_DemoAspectFormStep2";
            this.Size = new System.Drawing.Size(576, 312);
            this.ResumeLayout(false);
        }
        #endregion
     }
}
