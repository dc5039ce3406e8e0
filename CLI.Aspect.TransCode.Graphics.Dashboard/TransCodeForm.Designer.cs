namespace VELVIVEX.CLI.Aspect.TransCode.Graphics.Dashboard
{
    partial class TransCodeForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransCodeForm));
            this.grbxDragAndDrop = new System.Windows.Forms.GroupBox();
            this.chkbxEnableAccelaration = new System.Windows.Forms.CheckBox();
            this.lblDragAndDrop = new System.Windows.Forms.Label();
            this.grbxDragAndDrop.SuspendLayout();
            this.SuspendLayout();
            // 
            // grbxDragAndDrop
            // 
            this.grbxDragAndDrop.Controls.Add(this.chkbxEnableAccelaration);
            this.grbxDragAndDrop.Controls.Add(this.lblDragAndDrop);
            resources.ApplyResources(this.grbxDragAndDrop, "grbxDragAndDrop");
            this.grbxDragAndDrop.Name = "grbxDragAndDrop";
            this.grbxDragAndDrop.TabStop = false;
            // 
            // chkbxEnableAccelaration
            // 
            resources.ApplyResources(this.chkbxEnableAccelaration, "chkbxEnableAccelaration");
            this.chkbxEnableAccelaration.Name = "chkbxEnableAccelaration";
            this.chkbxEnableAccelaration.UseVisualStyleBackColor = true;
            this.chkbxEnableAccelaration.CheckedChanged += new System.EventHandler(this.chkbxEnableAccelaration_CheckedChanged);
            // 
            // lblDragAndDrop
            // 
            resources.ApplyResources(this.lblDragAndDrop, "lblDragAndDrop");
            this.lblDragAndDrop.Name = "lblDragAndDrop";
            // 
            // TransCodeForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.grbxDragAndDrop);
            this.Name = "TransCodeForm";
            this.Tag = "FULL";
            this.grbxDragAndDrop.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Private Fields
        private System.Windows.Forms.GroupBox grbxDragAndDrop;
        private System.Windows.Forms.CheckBox chkbxEnableAccelaration;
        private System.Windows.Forms.Label lblDragAndDrop;
        #endregion
    }
}
