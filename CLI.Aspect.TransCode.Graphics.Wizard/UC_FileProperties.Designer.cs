namespace VELVIVEX.CLI.Aspect.TransCode.Graphics.Wizard
{
    partial class UC_FileProperties
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_FileProperties));
            this.lvFileProperties = new System.Windows.Forms.ListView();
            this.chProperty = new System.Windows.Forms.ColumnHeader();
            this.chValue = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // lvFileProperties
            // 
            this.lvFileProperties.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chProperty,
            this.chValue});
            resources.ApplyResources(this.lvFileProperties, "lvFileProperties");
            this.lvFileProperties.FullRowSelect = true;
            this.lvFileProperties.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvFileProperties.Name = "lvFileProperties";
            this.lvFileProperties.UseCompatibleStateImageBehavior = false;
            this.lvFileProperties.View = System.Windows.Forms.View.Details;
            // 
            // chProperty
            // 
            resources.ApplyResources(this.chProperty, "chProperty");
            // 
            // chValue
            // 
            resources.ApplyResources(this.chValue, "chValue");
            // 
            // UC_FileProperties
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lvFileProperties);
            this.Name = "UC_FileProperties";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView lvFileProperties;
        private System.Windows.Forms.ColumnHeader chProperty;
        private System.Windows.Forms.ColumnHeader chValue;
    }
}
