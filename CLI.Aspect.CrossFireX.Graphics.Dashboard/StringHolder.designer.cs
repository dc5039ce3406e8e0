namespace VELVIVEX.CLI.Aspect.CrossFireX.Graphics.Dashboard
{
    partial class StringHolder
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringHolder));
            this.lbStrTTEnableCrossFireX = new System.Windows.Forms.Label();
            this.lbStrTTConfigureHK = new System.Windows.Forms.Label();
            this.lbStrTTDisableCrossFireX = new System.Windows.Forms.Label();
            this.lbStrTTAutoSwitch = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbStrTTEnableCrossFireX
            // 
            resources.ApplyResources(this.lbStrTTEnableCrossFireX, "lbStrTTEnableCrossFireX");
            this.lbStrTTEnableCrossFireX.Name = "lbStrTTEnableCrossFireX";
            // 
            // lbStrTTConfigureHK
            // 
            resources.ApplyResources(this.lbStrTTConfigureHK, "lbStrTTConfigureHK");
            this.lbStrTTConfigureHK.Name = "lbStrTTConfigureHK";
            // 
            // lbStrTTDisableCrossFireX
            // 
            resources.ApplyResources(this.lbStrTTDisableCrossFireX, "lbStrTTDisableCrossFireX");
            this.lbStrTTDisableCrossFireX.Name = "lbStrTTDisableCrossFireX";
            // 
            // lbStrTTAutoSwitch
            // 
            resources.ApplyResources(this.lbStrTTAutoSwitch, "lbStrTTAutoSwitch");
            this.lbStrTTAutoSwitch.Name = "lbStrTTAutoSwitch";
            // 
            // StringHolder
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbStrTTAutoSwitch);
            this.Controls.Add(this.lbStrTTDisableCrossFireX);
            this.Controls.Add(this.lbStrTTConfigureHK);
            this.Controls.Add(this.lbStrTTEnableCrossFireX);
            this.Name = "StringHolder";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal System.Windows.Forms.Label lbStrTTEnableCrossFireX;
        internal System.Windows.Forms.Label lbStrTTConfigureHK;
        internal System.Windows.Forms.Label lbStrTTDisableCrossFireX;
        internal System.Windows.Forms.Label lbStrTTAutoSwitch;

    }
}
