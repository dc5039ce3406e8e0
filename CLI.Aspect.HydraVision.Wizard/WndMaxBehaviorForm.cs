/*
 * Settings page for single-window mode and for how far the maximize button extends, bound to a
 * desk-manager snapshot. The two-argument Populate recounts the screens and sets visibility from
 * its flag. The one-argument Populate, called by WZ_HVTask.Refresh, keeps the last count and
 * always shows the page. UpdateUI copies the snapshot into the controls, and the click handlers
 * write a choice back into the snapshot and Put it through its aspect.
 */
using System;
using System.Windows.Forms;
using VELVIVEX.CLI.Aspect.DeskMan.HydraVision.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.HydraVision.Wizard
{
  public class WndMaxBehaviorForm : UserControl
  {
    /// <summary>
    /// Stays at 1 until the two-argument Populate reads Screen.AllScreens. With one display, all
    /// three mode controls are disabled.
    /// </summary>
    int                 NumberOfDisplays = 1;

    private IWZAspect iWZAspect;

    private StringHolder   stringHolder;
    private SDeskMan   sDesk;
    /// <summary>
    /// While this flag is set, the click handlers do nothing. UpdateUI sets it while it writes the
    /// controls.
    /// </summary>
    private bool populating;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label lblSelectCheckbox;
    private System.Windows.Forms.CheckBox checkBoxSingleWindowMode;
    private System.Windows.Forms.PictureBox pbFullDesktop;
    private System.Windows.Forms.PictureBox pbWndCorner;
    private System.Windows.Forms.RadioButton rbFullDesktop;
    private System.Windows.Forms.RadioButton rbWndCorner;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.PictureBox pictureBoxSpanning;

    public WndMaxBehaviorForm(IWZAspect _iWZAspect, StringHolder sh)
		{
      InitializeComponent();
      ResourceManager.ApplyResources(this);
            populating             = false;

            iWZAspect                = _iWZAspect;
            stringHolder             = sh;

            LoadTooltipResources();

            IWZForm iWZForm = WZUI.IWZForm;
            iWZForm.ReSkinPictureBox(pictureBox1);
    }

    /// <summary>
    /// Clearing sDesk makes the click handlers ignore input until the next Populate.
    /// </summary>
    internal void Destroy()
    {
      Visible = false;
      Hide();
      sDesk      = null;
      iWZAspect    = null;
    }

    internal void Populate(SDeskMan s, bool showControls)
    {
        sDesk = s;

        NumberOfDisplays           = System.Windows.Forms.Screen.AllScreens.Length;

        UpdateUI ();

        Visible                 = showControls;
        BringToFront();
        Show();
    }

    internal void Populate(SCCAA newSAspect)
    {
        // A snapshot of another type becomes null here, and UpdateUI then leaves the controls
        // unchanged.
        sDesk = newSAspect as SDeskMan;

        UpdateUI ();

        Visible                 = true;
        Show();
    }

    private void UpdateUI()
    {
        try
        {
            populating = true;
            
            if (sDesk != null)
            {
                bool multipleDispl = NumberOfDisplays > 1;

                // The checkbox shows the inverse of the single-window request. Requested true
                // leaves it unchecked, which also disables both radio buttons and shows the
                // spanning picture in place of the two maximize pictures.
                checkBoxSingleWindowMode.Checked = !sDesk.SingleWindowModeFeature.Control.Requested;
                // Requested 1 selects the corner option and 0 selects the full-desktop option. Any
                // other value leaves both unchecked.
                rbWndCorner              .Checked =  sDesk.MaximizeButtonControlFeature.Control.Requested == 1;
                rbFullDesktop            .Checked =  sDesk.MaximizeButtonControlFeature.Control.Requested == 0;

                checkBoxSingleWindowMode.Enabled = multipleDispl;
                // Example: two displays with single-window mode not requested give a checked box
                // and both radio buttons enabled. One display disables all three controls.
                rbFullDesktop            .Enabled   =  multipleDispl && checkBoxSingleWindowMode.Checked;
                rbWndCorner              .Enabled   =  multipleDispl && checkBoxSingleWindowMode.Checked;

                pictureBoxSpanning.Visible = sDesk.SingleWindowModeFeature.Control.Requested;
                pbWndCorner       .Visible = !pictureBoxSpanning.Visible;
                pbFullDesktop     .Visible = !pictureBoxSpanning.Visible;
            }

            populating = false;
        }
        catch (Exception e)
        {
          LogMessages.Exception(e);
        }
    }



    private void LoadTooltipResources ()
    {
      try
      {
        IWZForm iWZForm = WZUI.IWZForm;
        iWZForm.AddToolTip(checkBoxSingleWindowMode, stringHolder.lblstrTTSingleMonitor.Text);
        iWZForm.AddToolTip(rbFullDesktop,       stringHolder.lblstrTTMaxFull    .Text);
        iWZForm.AddToolTip(rbWndCorner,         stringHolder.lblstrTTMaxCorners .Text);
      }
      catch (Exception e)
      {
        LogMessages.Exception(e);
      }
    }




    /// <summary>
    /// The handler stores the inverse of the new check state and puts the whole snapshot back. The
    /// radio buttons are not re-enabled or disabled here.
    /// </summary>
    private void checkBoxSingleWindowMode_Click(object sender, System.EventArgs e)
    {
      if (!populating && sDesk != null)
      {
        sDesk.SingleWindowModeFeature.Control.Requested = !checkBoxSingleWindowMode.Checked;
        sDesk.IAspect.Put(sDesk);
      }
    }


    private void rbWndCorner_Click(object sender, System.EventArgs e)
    {
      // Acts only when the click leaves this button selected. It then stores 1 and puts the
      // snapshot.
      if (!populating && sDesk != null && rbWndCorner.Checked)
      {
        sDesk.MaximizeButtonControlFeature.Control.Requested = 1;
        sDesk.IAspect.Put(sDesk);
      }
    }


    private void rbFullDesktop_Click(object sender, System.EventArgs e)
    {
      if (!populating && sDesk != null && rbFullDesktop.Checked)
      {
        sDesk.MaximizeButtonControlFeature.Control.Requested = 0;
        sDesk.IAspect.Put(sDesk);
      }
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WndMaxBehaviorForm));
            this.lblSelectCheckbox = new System.Windows.Forms.Label();
            this.checkBoxSingleWindowMode = new System.Windows.Forms.CheckBox();
            this.pbFullDesktop = new System.Windows.Forms.PictureBox();
            this.pbWndCorner = new System.Windows.Forms.PictureBox();
            this.rbFullDesktop = new System.Windows.Forms.RadioButton();
            this.rbWndCorner = new System.Windows.Forms.RadioButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBoxSpanning = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbFullDesktop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbWndCorner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSpanning)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSelectCheckbox
            // 
            this.lblSelectCheckbox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblSelectCheckbox, "lblSelectCheckbox");
            this.lblSelectCheckbox.Name = "lblSelectCheckbox";
            // 
            // checkBoxSingleWindowMode
            // 
            resources.ApplyResources(this.checkBoxSingleWindowMode, "checkBoxSingleWindowMode");
            this.checkBoxSingleWindowMode.Name = "checkBoxSingleWindowMode";
            this.checkBoxSingleWindowMode.UseVisualStyleBackColor = true;
            this.checkBoxSingleWindowMode.Click += new System.EventHandler(this.checkBoxSingleWindowMode_Click);
            // 
            // pbFullDesktop
            // 
            resources.ApplyResources(this.pbFullDesktop, "pbFullDesktop");
            this.pbFullDesktop.Name = "pbFullDesktop";
            this.pbFullDesktop.TabStop = false;
            // 
            // pbWndCorner
            // 
            resources.ApplyResources(this.pbWndCorner, "pbWndCorner");
            this.pbWndCorner.Name = "pbWndCorner";
            this.pbWndCorner.TabStop = false;
            // 
            // rbFullDesktop
            // 
            resources.ApplyResources(this.rbFullDesktop, "rbFullDesktop");
            this.rbFullDesktop.Name = "rbFullDesktop";
            this.rbFullDesktop.TabStop = true;
            this.rbFullDesktop.UseVisualStyleBackColor = true;
            this.rbFullDesktop.Click += new System.EventHandler(this.rbFullDesktop_Click);
            // 
            // rbWndCorner
            // 
            resources.ApplyResources(this.rbWndCorner, "rbWndCorner");
            this.rbWndCorner.Name = "rbWndCorner";
            this.rbWndCorner.TabStop = true;
            this.rbWndCorner.UseVisualStyleBackColor = true;
            this.rbWndCorner.Click += new System.EventHandler(this.rbWndCorner_Click);
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // pictureBoxSpanning
            // 
            resources.ApplyResources(this.pictureBoxSpanning, "pictureBoxSpanning");
            this.pictureBoxSpanning.Name = "pictureBoxSpanning";
            this.pictureBoxSpanning.TabStop = false;
            // 
            // WndMaxBehaviorForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pictureBoxSpanning);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.rbWndCorner);
            this.Controls.Add(this.rbFullDesktop);
            this.Controls.Add(this.pbWndCorner);
            this.Controls.Add(this.pbFullDesktop);
            this.Controls.Add(this.checkBoxSingleWindowMode);
            this.Controls.Add(this.lblSelectCheckbox);
            this.Name = "WndMaxBehaviorForm";
            ((System.ComponentModel.ISupportInitialize)(this.pbFullDesktop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbWndCorner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSpanning)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

    }
    #endregion

      // end of class
  }
}
