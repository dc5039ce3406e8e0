namespace VELVIVEX.CLI.Component.SingleAspectPage
{
	/// <summary>
	/// StringHolder class
	/// </summary>
	partial class StringHolder 
	{
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">The dispose flagg</param>
		/// <returns>NONE</returns>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		/// <returns>NONE</returns>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringHolder));
            this.lblPowerXpress = new System.Windows.Forms.Label();
            this.lblPowerXpressHybrid = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblPowerXpress
            // 
            resources.ApplyResources(this.lblPowerXpress, "lblPowerXpress");
            this.lblPowerXpress.Name = "lblPowerXpress";
            // 
            // lblPowerXpressHybrid
            // 
            resources.ApplyResources(this.lblPowerXpressHybrid, "lblPowerXpressHybrid");
            this.lblPowerXpressHybrid.Name = "lblPowerXpressHybrid";
            // 
            // StringHolder
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblPowerXpress);
            this.Controls.Add(this.lblPowerXpressHybrid);
            this.Name = "StringHolder";
            this.ResumeLayout(false);

		}

        #endregion

        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.Label lblPowerXpress;
        internal System.Windows.Forms.Label lblPowerXpressHybrid;
	}
}
