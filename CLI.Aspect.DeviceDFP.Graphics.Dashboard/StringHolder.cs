#region Using Directives

using System;

using System.Windows.Forms;

using VELVIVEX.ResourceManagement.Foundation.Private;

#endregion

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Dashboard
{
    /// <summary>
    /// Holds localized strings and images used by the DFP pages
    /// </summary>
    internal sealed partial class StringHolder : UserControl
    {
        /// <summary>
        /// This control is only created to read localized label text and images from its labels.
        /// </summary>
        internal StringHolder()
        {
            this.InitializeComponent();
            // Callers read the label Text straight after construction, so resources are applied
            // here once the controls exist.
            ResourceManager.ApplyResources(this);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void lblMenu_DTV_DPText_Click(object sender, EventArgs e)
        {
        }
    }
}
