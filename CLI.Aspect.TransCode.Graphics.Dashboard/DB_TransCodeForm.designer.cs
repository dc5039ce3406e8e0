namespace VELVIVEX.CLI.Aspect.TransCode.Graphics.Dashboard {
    sealed partial class DB_TransCodeForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DB_TransCodeForm));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.grbxVideoConverter = new System.Windows.Forms.GroupBox();
            this.btnLaunchVideoConverter = new System.Windows.Forms.Button();
            this.lblVideoConverter = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.grbxDragAndDrop = new System.Windows.Forms.GroupBox();
            this.chkbxEnableAccelaration = new System.Windows.Forms.CheckBox();
            this.lblDragAndDrop = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.grbxVideoConverter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.grbxDragAndDrop.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.grbxVideoConverter, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.grbxDragAndDrop, 0, 1);
            this.tableLayoutPanel1.MinimumSize = new System.Drawing.Size(400, 335);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // grbxVideoConverter
            // 
            this.grbxVideoConverter.Controls.Add(this.btnLaunchVideoConverter);
            this.grbxVideoConverter.Controls.Add(this.lblVideoConverter);
            this.grbxVideoConverter.Controls.Add(this.pictureBox1);
            resources.ApplyResources(this.grbxVideoConverter, "grbxVideoConverter");
            this.grbxVideoConverter.MinimumSize = new System.Drawing.Size(392, 232);
            this.grbxVideoConverter.Name = "grbxVideoConverter";
            this.grbxVideoConverter.TabStop = false;
            // 
            // btnLaunchVideoConverter
            // 
            resources.ApplyResources(this.btnLaunchVideoConverter, "btnLaunchVideoConverter");
            this.btnLaunchVideoConverter.Name = "btnLaunchVideoConverter";
            this.btnLaunchVideoConverter.UseVisualStyleBackColor = true;
            this.btnLaunchVideoConverter.Click += new System.EventHandler(this.btnLaunchVideoConverter_Click);
            // 
            // lblVideoConverter
            // 
            resources.ApplyResources(this.lblVideoConverter, "lblVideoConverter");
            this.lblVideoConverter.Name = "lblVideoConverter";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BackColor = System.Drawing.SystemColors.Control;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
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
            // DB_TransCodeForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = FORM_NAME;
            this.Tag = "FULL";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.grbxVideoConverter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.grbxDragAndDrop.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox grbxVideoConverter;
        private System.Windows.Forms.Button btnLaunchVideoConverter;
        private System.Windows.Forms.Label lblVideoConverter;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.GroupBox grbxDragAndDrop;
        private System.Windows.Forms.CheckBox chkbxEnableAccelaration;
        private System.Windows.Forms.Label lblDragAndDrop;
    }
}
