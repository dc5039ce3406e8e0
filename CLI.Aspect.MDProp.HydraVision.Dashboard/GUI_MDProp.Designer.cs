namespace VELVIVEX.CLI.Aspect.MDProp.HydraVision.Dashboard
{
    partial class GUI_MDProp
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkBoxEnableMD;
        private System.Windows.Forms.PictureBox pictureBoxEnableMD;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkBoxMousewheel;
        private System.Windows.Forms.CheckBox checkBoxShowIcon;
        private System.Windows.Forms.CheckBox checkBoxPreserveDisplaySettings;
        private System.Windows.Forms.PictureBox pictureBoxMouseWheel;
        private System.Windows.Forms.PictureBox pictureBoxPreserveSettings;
        private System.Windows.Forms.PictureBox pictureBoxShowIcon;
        private System.Windows.Forms.PictureBox pictureBoxEnd;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.PictureBox pictureBoxTo1;
        private System.Windows.Forms.PictureBox pictureBoxStart;
        private System.Windows.Forms.PictureBox pictureBoxTo2;
        private System.Windows.Forms.ComboBox comboBoxDeskCount;
        private System.Windows.Forms.Button buttonRestoreWarnings;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GUI_MDProp));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBoxEnableMD = new System.Windows.Forms.CheckBox();
            this.pictureBoxEnableMD = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBoxMousewheel = new System.Windows.Forms.CheckBox();
            this.checkBoxShowIcon = new System.Windows.Forms.CheckBox();
            this.checkBoxPreserveDisplaySettings = new System.Windows.Forms.CheckBox();
            this.pictureBoxMouseWheel = new System.Windows.Forms.PictureBox();
            this.pictureBoxPreserveSettings = new System.Windows.Forms.PictureBox();
            this.pictureBoxShowIcon = new System.Windows.Forms.PictureBox();
            this.pictureBoxEnd = new System.Windows.Forms.PictureBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.comboBoxDeskCount = new System.Windows.Forms.ComboBox();
            this.pictureBoxTo2 = new System.Windows.Forms.PictureBox();
            this.pictureBoxStart = new System.Windows.Forms.PictureBox();
            this.pictureBoxTo1 = new System.Windows.Forms.PictureBox();
            this.buttonRestoreWarnings = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEnableMD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMouseWheel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreserveSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxShowIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEnd)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTo2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTo1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBoxEnableMD);
            this.groupBox1.Controls.Add(this.pictureBoxEnableMD);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // checkBoxEnableMD
            // 
            resources.ApplyResources(this.checkBoxEnableMD, "checkBoxEnableMD");
            this.checkBoxEnableMD.Name = "checkBoxEnableMD";
            this.checkBoxEnableMD.UseVisualStyleBackColor = true;
            this.checkBoxEnableMD.Click += new System.EventHandler(this.checkBoxEnableMD_Click);
            // 
            // pictureBoxEnableMD
            // 
            this.pictureBoxEnableMD.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pictureBoxEnableMD, "pictureBoxEnableMD");
            this.pictureBoxEnableMD.Name = "pictureBoxEnableMD";
            this.pictureBoxEnableMD.TabStop = false;
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // checkBoxMousewheel
            // 
            resources.ApplyResources(this.checkBoxMousewheel, "checkBoxMousewheel");
            this.checkBoxMousewheel.Name = "checkBoxMousewheel";
            this.checkBoxMousewheel.UseVisualStyleBackColor = true;
            this.checkBoxMousewheel.Click += new System.EventHandler(this.checkBoxMousewheel_Click);
            // 
            // checkBoxShowIcon
            // 
            resources.ApplyResources(this.checkBoxShowIcon, "checkBoxShowIcon");
            this.checkBoxShowIcon.Name = "checkBoxShowIcon";
            this.checkBoxShowIcon.UseVisualStyleBackColor = true;
            this.checkBoxShowIcon.Click += new System.EventHandler(this.checkBoxShowIcon_Click);
            // 
            // checkBoxPreserveDisplaySettings
            // 
            resources.ApplyResources(this.checkBoxPreserveDisplaySettings, "checkBoxPreserveDisplaySettings");
            this.checkBoxPreserveDisplaySettings.Name = "checkBoxPreserveDisplaySettings";
            this.checkBoxPreserveDisplaySettings.Click += new System.EventHandler(this.checkBoxPreserveDisplaySettings_Click);
            // 
            // pictureBoxMouseWheel
            // 
            resources.ApplyResources(this.pictureBoxMouseWheel, "pictureBoxMouseWheel");
            this.pictureBoxMouseWheel.Name = "pictureBoxMouseWheel";
            this.pictureBoxMouseWheel.TabStop = false;
            // 
            // pictureBoxPreserveSettings
            // 
            resources.ApplyResources(this.pictureBoxPreserveSettings, "pictureBoxPreserveSettings");
            this.pictureBoxPreserveSettings.Name = "pictureBoxPreserveSettings";
            this.pictureBoxPreserveSettings.TabStop = false;
            // 
            // pictureBoxShowIcon
            // 
            resources.ApplyResources(this.pictureBoxShowIcon, "pictureBoxShowIcon");
            this.pictureBoxShowIcon.Name = "pictureBoxShowIcon";
            this.pictureBoxShowIcon.TabStop = false;
            // 
            // pictureBoxEnd
            // 
            resources.ApplyResources(this.pictureBoxEnd, "pictureBoxEnd");
            this.pictureBoxEnd.Name = "pictureBoxEnd";
            this.pictureBoxEnd.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.comboBoxDeskCount);
            this.groupBox2.Controls.Add(this.pictureBoxTo2);
            this.groupBox2.Controls.Add(this.pictureBoxEnd);
            this.groupBox2.Controls.Add(this.pictureBoxStart);
            this.groupBox2.Controls.Add(this.pictureBoxTo1);
            this.groupBox2.Controls.Add(this.pictureBoxShowIcon);
            this.groupBox2.Controls.Add(this.pictureBoxPreserveSettings);
            this.groupBox2.Controls.Add(this.pictureBoxMouseWheel);
            this.groupBox2.Controls.Add(this.checkBoxPreserveDisplaySettings);
            this.groupBox2.Controls.Add(this.checkBoxShowIcon);
            this.groupBox2.Controls.Add(this.checkBoxMousewheel);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.buttonRestoreWarnings);
            this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // comboBoxDeskCount
            // 
            resources.ApplyResources(this.comboBoxDeskCount, "comboBoxDeskCount");
            this.comboBoxDeskCount.FormattingEnabled = true;
            this.comboBoxDeskCount.Name = "comboBoxDeskCount";
            this.comboBoxDeskCount.SelectedIndexChanged += new System.EventHandler(this.comboBoxDeskCount_SelectedIndexChanged);
            // 
            // pictureBoxTo2
            // 
            resources.ApplyResources(this.pictureBoxTo2, "pictureBoxTo2");
            this.pictureBoxTo2.Name = "pictureBoxTo2";
            this.pictureBoxTo2.TabStop = false;
            // 
            // pictureBoxStart
            // 
            resources.ApplyResources(this.pictureBoxStart, "pictureBoxStart");
            this.pictureBoxStart.Name = "pictureBoxStart";
            this.pictureBoxStart.TabStop = false;
            // 
            // pictureBoxTo1
            // 
            resources.ApplyResources(this.pictureBoxTo1, "pictureBoxTo1");
            this.pictureBoxTo1.Name = "pictureBoxTo1";
            this.pictureBoxTo1.TabStop = false;
            // 
            // buttonRestoreWarnings
            // 
            resources.ApplyResources(this.buttonRestoreWarnings, "buttonRestoreWarnings");
            this.buttonRestoreWarnings.Name = "buttonRestoreWarnings";
            this.buttonRestoreWarnings.UseVisualStyleBackColor = true;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Name = "GUI_MDProp";
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEnableMD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMouseWheel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreserveSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxShowIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEnd)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTo2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTo1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
