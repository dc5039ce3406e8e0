namespace VELVIVEX.CLI.Aspect.Settings.HydraVision.Dashboard
{
    partial class AutoWarningDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoWarningDialog));
            this.pbWarning = new System.Windows.Forms.PictureBox();
            this.OkButton_ = new System.Windows.Forms.Button();
            this.DoNotShowCheckBox_ = new System.Windows.Forms.CheckBox();
            this.WarningText1Label_ = new System.Windows.Forms.Label();
            this.WarningText2Label_ = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.checkBoxDoNotShow = new System.Windows.Forms.CheckBox();
            this.OKButton = new System.Windows.Forms.Button();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.pictureBoxInfo = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbWarning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // pbWarning
            // 
            resources.ApplyResources(this.pbWarning, "pbWarning");
            this.pbWarning.Name = "pbWarning";
            this.pbWarning.TabStop = false;
            // 
            // OkButton_
            // 
            this.OkButton_.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.OkButton_, "OkButton_");
            this.OkButton_.Name = "OkButton_";
            this.OkButton_.UseVisualStyleBackColor = true;
            // 
            // DoNotShowCheckBox_
            // 
            resources.ApplyResources(this.DoNotShowCheckBox_, "DoNotShowCheckBox_");
            this.DoNotShowCheckBox_.Name = "DoNotShowCheckBox_";
            this.DoNotShowCheckBox_.UseVisualStyleBackColor = true;
            // 
            // WarningText1Label_
            // 
            this.WarningText1Label_.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.WarningText1Label_, "WarningText1Label_");
            this.WarningText1Label_.Name = "WarningText1Label_";
            // 
            // WarningText2Label_
            // 
            this.WarningText2Label_.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.WarningText2Label_, "WarningText2Label_");
            this.WarningText2Label_.Name = "WarningText2Label_";
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // checkBoxDoNotShow
            // 
            resources.ApplyResources(this.checkBoxDoNotShow, "checkBoxDoNotShow");
            this.checkBoxDoNotShow.Name = "checkBoxDoNotShow";
            this.checkBoxDoNotShow.UseVisualStyleBackColor = true;
            this.checkBoxDoNotShow.CheckedChanged += new System.EventHandler(this.checkBoxDoNotShow_CheckedChanged);
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.OKButton, "OKButton");
            this.OKButton.Name = "OKButton";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // pictureBoxInfo
            // 
            resources.ApplyResources(this.pictureBoxInfo, "pictureBoxInfo");
            this.pictureBoxInfo.Name = "pictureBoxInfo";
            this.pictureBoxInfo.TabStop = false;
            // 
            // AutoWarningDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pictureBoxInfo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.checkBoxDoNotShow);
            this.Controls.Add(this.OKButton);
            this.Name = "AutoWarningDialog";
            ((System.ComponentModel.ISupportInitialize)(this.pbWarning)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.PictureBox pbWarning;
        private System.Windows.Forms.Button OkButton_;
        private System.Windows.Forms.CheckBox DoNotShowCheckBox_;
        private System.Windows.Forms.Label WarningText1Label_;
        private System.Windows.Forms.Label WarningText2Label_;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox checkBoxDoNotShow;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.PictureBox pictureBoxInfo;
    }
}
