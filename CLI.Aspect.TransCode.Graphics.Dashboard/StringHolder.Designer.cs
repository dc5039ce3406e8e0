using System.Windows.Forms;

namespace VELVIVEX.CLI.Aspect.TransCode.Graphics.Dashboard
{
    sealed class StringHolder : UserControl
    {
        internal Label lblstrTTLaunchVideoConverter;
        internal Label lblstrTTEnableAccelaration;

        internal StringHolder()
        {
            InitializeComponent();
            ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);
        }

        protected override void Dispose(bool isDisposing_)
        {
            base.Dispose(isDisposing_);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources_ = new System.ComponentModel.ComponentResourceManager(typeof(StringHolder));
            lblstrTTLaunchVideoConverter = new System.Windows.Forms.Label();
            lblstrTTEnableAccelaration = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblstrTTLaunchVideoConverter
            // 
            resources_.ApplyResources(lblstrTTLaunchVideoConverter, "lblstrTTLaunchVideoConverter");
            lblstrTTLaunchVideoConverter.Name = "lblstrTTLaunchVideoConverter";
            // 
            // lblstrTTEnableAccelaration
            // 
            resources_.ApplyResources(lblstrTTEnableAccelaration, "lblstrTTEnableAccelaration");
            lblstrTTEnableAccelaration.Name = "lblstrTTEnableAccelaration";
            // 
            // StringHolder
            // 
            this.Controls.Add(lblstrTTEnableAccelaration);
            this.Controls.Add(lblstrTTLaunchVideoConverter);
            resources_.ApplyResources(this, "$this");
            this.Name = "StringHolder";
            this.ResumeLayout(false);
        }
    }
}
