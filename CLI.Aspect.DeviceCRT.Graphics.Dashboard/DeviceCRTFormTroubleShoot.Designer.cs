namespace VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Dashboard
{
   partial class DeviceCRTFormTroubleShoot
   {
      /// <summary> 
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.Container components = null;

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected sealed override void Dispose (bool disposing)
      {
         // Check to see if Dispose has already been called.
         if (!disposed)
         {
            // Set disposed to true.
            disposed = true;
            try
            {
               if (disposing)
               {
                  Reset();

                  if (components != null)
                  {
                     components.Dispose();
                     components = null;
                  }
               }
            }
            finally
            {
               base.Dispose(disposing);
            }
         }
      }

      #region Windows Form Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent ()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceCRTFormTroubleShoot));
         this.lblTitleWarning = new System.Windows.Forms.Label();
         this.groupBoxTroubleshooting = new System.Windows.Forms.GroupBox();
         this.checkedListBox_HDTVModes = new Foundation.Controls.CustomCheckedListBox();
         this.lblForceWarning = new System.Windows.Forms.Label();
         this.pbWarning = new System.Windows.Forms.PictureBox();
         this.groupBoxTroubleshooting.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.pbWarning)).BeginInit();
         this.SuspendLayout();
         // 
         // lblTitleWarning
         // 
         this.lblTitleWarning.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
         resources.ApplyResources(this.lblTitleWarning, "lblTitleWarning");
         this.lblTitleWarning.Name = "lblTitleWarning";
         // 
         // groupBoxTroubleshooting
         // 
         this.groupBoxTroubleshooting.Controls.Add(this.checkedListBox_HDTVModes);
         this.groupBoxTroubleshooting.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
         resources.ApplyResources(this.groupBoxTroubleshooting, "groupBoxTroubleshooting");
         this.groupBoxTroubleshooting.Name = "groupBoxTroubleshooting";
         this.groupBoxTroubleshooting.TabStop = false;
         this.groupBoxTroubleshooting.Enter += new System.EventHandler(this.groupBoxTroubleshooting_Enter);
         // 
         // checkedListBox_HDTVModes
         // 
         resources.ApplyResources(this.checkedListBox_HDTVModes, "checkedListBox_HDTVModes");
         this.checkedListBox_HDTVModes.FormattingEnabled = true;
         this.checkedListBox_HDTVModes.Name = "checkedListBox_HDTVModes";
         this.checkedListBox_HDTVModes.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBoxHDTVModes_ItemCheck);
         // 
         // lblForceWarning
         // 
         this.lblForceWarning.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
         resources.ApplyResources(this.lblForceWarning, "lblForceWarning");
         this.lblForceWarning.Name = "lblForceWarning";
         // 
         // pbWarning
         // 
         resources.ApplyResources(this.pbWarning, "pbWarning");
         this.pbWarning.Name = "pbWarning";
         this.pbWarning.TabStop = false;
         // 
         // DeviceCRTFormTroubleShoot
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
         this.Controls.Add(this.pbWarning);
         this.Controls.Add(this.lblForceWarning);
         this.Controls.Add(this.groupBoxTroubleshooting);
         this.Controls.Add(this.lblTitleWarning);
         this.Name = DeviceCRTFormTroubleShoot.FORM_NAME;
         this.groupBoxTroubleshooting.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.pbWarning)).EndInit();
         this.ResumeLayout(false);

      }
      #endregion
      private Foundation.Controls.CustomCheckedListBox checkedListBox_HDTVModes;
      private System.Windows.Forms.Label lblTitleWarning;
      private System.Windows.Forms.GroupBox groupBoxTroubleshooting;
      private System.Windows.Forms.Label lblForceWarning;
      private System.Windows.Forms.PictureBox pbWarning;
   }
}
