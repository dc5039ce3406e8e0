namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Dashboard
{
    internal sealed partial class NotAvailableForm
    {
        private System.Windows.Forms.Label lblstrALIEnabled;

        /// <summary>
        /// Builds the controls of the page.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NotAvailableForm));
            this.lblstrALIEnabled = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblstrALIEnabled
            // 
            resources.ApplyResources(this.lblstrALIEnabled, "lblstrALIEnabled");
            this.lblstrALIEnabled.Name = "lblstrALIEnabled";
            // 
            // NotAvailableForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lblstrALIEnabled);
            this.Name = "NotAvailableForm";
            this.ResumeLayout(false);
        }
    }
}
