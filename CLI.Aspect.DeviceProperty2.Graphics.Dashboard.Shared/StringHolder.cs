/*
 * A user control whose three labels take font, location, size, alignment and text from its
 * resource set.
 */
namespace VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Dashboard.Shared
{
	// Disregarding compiler warnings because presently this is only used as a resource holder
    #pragma warning disable 649
    internal sealed class StringHolder : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Dispose skips this when it is null. InitializeComponent does not assign it.
        /// </summary>
        private System.ComponentModel.Container components;
        internal System.Windows.Forms.Label lblHueTooltip;
        internal System.Windows.Forms.Label lblTemperatureTooltip;
        internal System.Windows.Forms.Label lblSaturationTooltip;

        internal StringHolder()
        {
            InitializeComponent();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Layout stays suspended while the labels are set up. ResumeLayout(false) then resumes it
        /// without forcing an immediate layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(StringHolder));
            this.lblHueTooltip = new System.Windows.Forms.Label();
            this.lblSaturationTooltip = new System.Windows.Forms.Label();
            this.lblTemperatureTooltip = new System.Windows.Forms.Label();
            this.SuspendLayout();

            this.lblHueTooltip.Font = (System.Drawing.Font)(resources.GetObject("lblHueTooltip.Font"));
            this.lblHueTooltip.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblHueTooltip.Location = (System.Drawing.Point)(resources.GetObject("lblHueTooltip.Location"));
            this.lblHueTooltip.Name = "lblHueTooltip";
            this.lblHueTooltip.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("lblHueTooltip.RightToLeft"));
            this.lblHueTooltip.Size = (System.Drawing.Size)(resources.GetObject("lblHueTooltip.Size"));
            this.lblHueTooltip.TabIndex = 0;
            this.lblHueTooltip.Text = resources.GetString("lblHueTooltip.Text");
            this.lblHueTooltip.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("lblHueTooltip.TextAlign"));

            this.lblSaturationTooltip.Font = (System.Drawing.Font)(resources.GetObject("lblSaturationTooltip.Font"));
            this.lblSaturationTooltip.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblSaturationTooltip.Location = (System.Drawing.Point)(resources.GetObject("lblSaturationTooltip.Location"));
            this.lblSaturationTooltip.Name = "lblSaturationTooltip";
            this.lblSaturationTooltip.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("lblSaturationTooltip.RightToLeft"));
            this.lblSaturationTooltip.Size = (System.Drawing.Size)(resources.GetObject("lblSaturationTooltip.Size"));
            this.lblSaturationTooltip.TabIndex = 1;
            this.lblSaturationTooltip.Text = resources.GetString("lblSaturationTooltip.Text");
            this.lblSaturationTooltip.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("lblSaturationTooltip.TextAlign"));

            this.lblTemperatureTooltip.Font = (System.Drawing.Font)(resources.GetObject("lblTemperatureTooltip.Font"));
            this.lblTemperatureTooltip.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblTemperatureTooltip.Location = (System.Drawing.Point)(resources.GetObject("lblTemperatureTooltip.Location"));
            this.lblTemperatureTooltip.Name = "lblTemperatureTooltip";
            this.lblTemperatureTooltip.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("lblTemperatureTooltip.RightToLeft"));
            this.lblTemperatureTooltip.Size = (System.Drawing.Size)(resources.GetObject("lblTemperatureTooltip.Size"));
            this.lblTemperatureTooltip.TabIndex = 2;
            this.lblTemperatureTooltip.Text = resources.GetString("lblTemperatureTooltip.Text");
            this.lblTemperatureTooltip.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("lblTemperatureTooltip.TextAlign"));

            this.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.Controls.Add(this.lblTemperatureTooltip);
            this.Controls.Add(this.lblSaturationTooltip);
            this.Controls.Add(this.lblHueTooltip);
            this.Enabled = true;
            this.Font = (System.Drawing.Font)(resources.GetObject("$this.Font"));
            this.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Location = (System.Drawing.Point)(resources.GetObject("$this.Location"));
            this.Name = "StringHolder";
            this.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft"));
            this.Size = (System.Drawing.Size)(resources.GetObject("$this.Size"));
            this.ResumeLayout(false);
        }
    }
    #pragma warning restore 649
}
