/*
 * Provides the screen saver choice page. Populate binds it to the wizard's SDemoAspect, lists the
 * aspect's screen savers and selects the requested one. Each later selection writes its index back
 * and puts the aspect at once. Destroy hides the page and drops the aspect references, so Populate
 * must run again before the page is used.
 */
#region using
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Configuration.Assemblies;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Clients;
using VELVIVEX.CLI.Aspect.DemoAspect.Demo.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.LOG.Foundation;
#endregion
namespace VELVIVEX.CLI.Aspect.DemoAspect.Demo.Wizard
{
    internal sealed class WZ_DemoAspectFormChooseSS : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.GroupBox gb_ScreenSaverControl;
        private System.Windows.Forms.GroupBox gb_ScreenSaverChoice;
        private System.Windows.Forms.ComboBox cb_ScreenSaver;
        private System.Windows.Forms.Button b_Preview;
        private System.Windows.Forms.Button b_Configure;
        private System.Windows.Forms.Label l_PleaseChooseScreenSaver;
        private System.ComponentModel.Container components = null;
        private IWZAspect iWZAspect;
        private SDemoAspect sDemoAspect;

        internal WZ_DemoAspectFormChooseSS()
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

        internal void Populate(IWZAspect _iWZAspect, bool showControls)
        {
            iWZAspect = _iWZAspect;
            // This is assigned before the combo is touched, because changing SelectedIndex below
            // raises SelectedIndexChanged, whose handler reads sDemoAspect.
            sDemoAspect = iWZAspect.SAspect as SDemoAspect;

            // The Preview and Configure group is hidden and disabled when showControls is false,
            // which WZ_Step_ChooseSS passes for the task named "SSandP".
            gb_ScreenSaverControl.Enabled = showControls;
            gb_ScreenSaverControl.Visible = showControls;

            // As the Demo page does: the combo lists the aspect's screen savers in order, so that an index is an entry
            // of screenSaverList, and selects the requested one.
            cb_ScreenSaver.Items.Clear();
            foreach (ScreenSaverInfo screenSaver in sDemoAspect.screenSaverList)
            {
                cb_ScreenSaver.Items.Add(screenSaver.Description);
            }
            // When the feature is inactive, the current choice is still shown but cannot be
            // changed.
            cb_ScreenSaver.Enabled = sDemoAspect.screenSaverFeature.Active;
            // Requested is a position in screenSaverList. With three entries, Requested 1 selects
            // the second entry and -1 selects none, while any other value throws
            // ArgumentOutOfRangeException.
            cb_ScreenSaver.SelectedIndex = sDemoAspect.screenSaverFeature.Control.Requested;

            Visible = true;
            this.Show();
            return;
        }

        /// <summary>
        /// The control is hidden, not disposed, so the step can reuse the same instance on its next
        /// ShowStep.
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
            this.cb_ScreenSaver = new System.Windows.Forms.ComboBox();
            this.l_PleaseChooseScreenSaver = new System.Windows.Forms.Label();
            this.gb_ScreenSaverControl = new System.Windows.Forms.GroupBox();
            this.b_Configure = new System.Windows.Forms.Button();
            this.b_Preview = new System.Windows.Forms.Button();
            this.gb_ScreenSaverChoice = new System.Windows.Forms.GroupBox();
            this.gb_ScreenSaverControl.SuspendLayout();
            this.gb_ScreenSaverChoice.SuspendLayout();
            this.SuspendLayout();
            // 
            // cb_ScreenSaver
            // 
            this.cb_ScreenSaver.Location = new System.Drawing.Point(56, 56);
            this.cb_ScreenSaver.Name = "cb_ScreenSaver";
            this.cb_ScreenSaver.Size = new System.Drawing.Size(344, 21);
            this.cb_ScreenSaver.TabIndex = 0;
            this.cb_ScreenSaver.SelectedIndexChanged += new System.EventHandler(this.cb_ScreenSaver_SelectedIndexChanged);
            // 
            // l_PleaseChooseScreenSaver
            // 
            this.l_PleaseChooseScreenSaver.Location = new System.Drawing.Point(64, 24);
            this.l_PleaseChooseScreenSaver.Name = "l_PleaseChooseScreenSaver";
            this.l_PleaseChooseScreenSaver.Size = new System.Drawing.Size(328, 24);
            this.l_PleaseChooseScreenSaver.TabIndex = 1;
            this.l_PleaseChooseScreenSaver.Text = "Please choose a screen saver.";
            this.l_PleaseChooseScreenSaver.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gb_ScreenSaverControl
            // 
            this.gb_ScreenSaverControl.Controls.Add(this.b_Configure);
            this.gb_ScreenSaverControl.Controls.Add(this.b_Preview);
            this.gb_ScreenSaverControl.Location = new System.Drawing.Point(64, 152);
            this.gb_ScreenSaverControl.Name = "gb_ScreenSaverControl";
            this.gb_ScreenSaverControl.Size = new System.Drawing.Size(448, 88);
            this.gb_ScreenSaverControl.TabIndex = 2;
            this.gb_ScreenSaverControl.TabStop = false;
            this.gb_ScreenSaverControl.Text = "Screen Saver Control";
            // 
            // b_Configure
            // 
            this.b_Configure.Location = new System.Drawing.Point(320, 32);
            this.b_Configure.Name = "b_Configure";
            this.b_Configure.Size = new System.Drawing.Size(75, 23);
            this.b_Configure.TabIndex = 1;
            this.b_Configure.Text = "Configure";
            // 
            // b_Preview
            // 
            this.b_Preview.Location = new System.Drawing.Point(56, 32);
            this.b_Preview.Name = "b_Preview";
            this.b_Preview.Size = new System.Drawing.Size(75, 23);
            this.b_Preview.TabIndex = 0;
            this.b_Preview.Text = "Preview";
            // 
            // gb_ScreenSaverChoice
            // 
            this.gb_ScreenSaverChoice.Controls.Add(this.l_PleaseChooseScreenSaver);
            this.gb_ScreenSaverChoice.Controls.Add(this.cb_ScreenSaver);
            this.gb_ScreenSaverChoice.Location = new System.Drawing.Point(64, 40);
            this.gb_ScreenSaverChoice.Name = "gb_ScreenSaverChoice";
            this.gb_ScreenSaverChoice.Size = new System.Drawing.Size(448, 88);
            this.gb_ScreenSaverChoice.TabIndex = 3;
            this.gb_ScreenSaverChoice.TabStop = false;
            this.gb_ScreenSaverChoice.Text = "Screen Saver Choice";
            // 
            // WZ_DemoAspectFormChooseSS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.gb_ScreenSaverChoice);
            this.Controls.Add(this.gb_ScreenSaverControl);
            this.Name = "WZ_DemoAspectFormChooseSS";
            this.Size = new System.Drawing.Size(576, 312);
            this.gb_ScreenSaverControl.ResumeLayout(false);
            this.gb_ScreenSaverChoice.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// The choice is put back to the aspect at once; the step's Apply applies it.
        /// </summary>
        private void cb_ScreenSaver_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Picking the third entry sets Requested to 2, and then the whole aspect is passed to
            // Put.
            sDemoAspect.screenSaverFeature.Control.Requested = cb_ScreenSaver.SelectedIndex;
            sDemoAspect.IAspect.Put(sDemoAspect);
        }
    }
}
