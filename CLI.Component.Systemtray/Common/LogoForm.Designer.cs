namespace VELVIVEX.CLI.Component.Common
{
    partial class LogoForm
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogoForm));
            this.RadionPicturBox = new System.Windows.Forms.PictureBox();
            this.FireMVPictureBox = new System.Windows.Forms.PictureBox();
            this.FireGlPictureBox = new System.Windows.Forms.PictureBox();
            this.fireGLURL = new System.Windows.Forms.Label();
            this.fireMVURL = new System.Windows.Forms.Label();
            this.XGPPictureBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.RadionPicturBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FireMVPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FireGlPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.XGPPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // RadionPicturBox
            // 
            this.RadionPicturBox.Image = ((System.Drawing.Image)(resources.GetObject("RadionPicturBox.Image")));
            this.RadionPicturBox.Location = new System.Drawing.Point(18, 12);
            this.RadionPicturBox.Name = "RadionPicturBox";
            this.RadionPicturBox.Size = new System.Drawing.Size(100, 106);
            this.RadionPicturBox.TabIndex = 0;
            this.RadionPicturBox.TabStop = false;
            // 
            // FireMVPictureBox
            // 
            this.FireMVPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("FireMVPictureBox.Image")));
            this.FireMVPictureBox.Location = new System.Drawing.Point(145, 16);
            this.FireMVPictureBox.Name = "FireMVPictureBox";
            this.FireMVPictureBox.Size = new System.Drawing.Size(100, 106);
            this.FireMVPictureBox.TabIndex = 1;
            this.FireMVPictureBox.TabStop = false;
            // 
            // FireGlPictureBox
            // 
            this.FireGlPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("FireGlPictureBox.Image")));
            this.FireGlPictureBox.Location = new System.Drawing.Point(284, 30);
            this.FireGlPictureBox.Name = "FireGlPictureBox";
            this.FireGlPictureBox.Size = new System.Drawing.Size(100, 106);
            this.FireGlPictureBox.TabIndex = 2;
            this.FireGlPictureBox.TabStop = false;
            // 
            // fireGLURL
            // 
            this.fireGLURL.AutoSize = true;
            this.fireGLURL.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.fireGLURL.Location = new System.Drawing.Point(213, 0);
            this.fireGLURL.Name = "fireGLURL";
            this.fireGLURL.Size = new System.Drawing.Size(129, 13);
            this.fireGLURL.TabIndex = 22;
            this.fireGLURL.Text = "www.vendor.example/firepro";
            this.fireGLURL.Visible = false;
            // 
            // fireMVURL
            // 
            this.fireMVURL.AutoSize = true;
            this.fireMVURL.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.fireMVURL.Location = new System.Drawing.Point(116, 12);
            this.fireMVURL.Name = "fireMVURL";
            this.fireMVURL.Size = new System.Drawing.Size(129, 13);
            this.fireMVURL.TabIndex = 21;
            this.fireMVURL.Text = "www.vendor.example/firepro";
            this.fireMVURL.Visible = false;
            // 
            // XGPPictureBox
            // 
            this.XGPPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("XGPPictureBox.Image")));
            this.XGPPictureBox.Location = new System.Drawing.Point(145, 145);
            this.XGPPictureBox.Name = "XGPPictureBox";
            this.XGPPictureBox.Size = new System.Drawing.Size(131, 106);
            this.XGPPictureBox.TabIndex = 24;
            this.XGPPictureBox.TabStop = false;
            // 
            // LogoForm
            // 
            this.Controls.Add(this.XGPPictureBox);
            this.Controls.Add(this.fireGLURL);
            this.Controls.Add(this.fireMVURL);
            this.Controls.Add(this.FireGlPictureBox);
            this.Controls.Add(this.FireMVPictureBox);
            this.Controls.Add(this.RadionPicturBox);
            this.Name = "LogoForm";
            this.Size = new System.Drawing.Size(590, 267);
            ((System.ComponentModel.ISupportInitialize)(this.RadionPicturBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FireMVPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FireGlPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.XGPPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        public System.Windows.Forms.PictureBox RadionPicturBox;
        public System.Windows.Forms.PictureBox FireMVPictureBox;
        public System.Windows.Forms.Label fireGLURL;
        public System.Windows.Forms.Label fireMVURL;
        public System.Windows.Forms.PictureBox XGPPictureBox;
        public System.Windows.Forms.PictureBox FireGlPictureBox;
    }
}
