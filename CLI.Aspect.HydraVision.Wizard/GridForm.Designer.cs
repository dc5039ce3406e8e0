namespace VELVIVEX.CLI.Aspect.HydraVision.Wizard
{
    partial class GridForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GridForm));
            this.lblSelectGridAspect = new System.Windows.Forms.Label();
            this.chkShowIconOnTray = new System.Windows.Forms.CheckBox();
            this.chkShowGridMoving = new System.Windows.Forms.CheckBox();
            this.btnGridVertical = new System.Windows.Forms.Button();
            this.btnGridHorizontal = new System.Windows.Forms.Button();
            this.btnGrid2SquareLeft = new System.Windows.Forms.Button();
            this.btnGrid2SquareRight = new System.Windows.Forms.Button();
            this.btnGrid2SquareTop = new System.Windows.Forms.Button();
            this.btnGrid2SquareBottom = new System.Windows.Forms.Button();
            this.btnGrid3Horizontal = new System.Windows.Forms.Button();
            this.btnGrid3Vertical = new System.Windows.Forms.Button();
            this.btnGrid4Pane = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBoxBlue = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBlue)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSelectGridAspect
            // 
            resources.ApplyResources(this.lblSelectGridAspect, "lblSelectGridAspect");
            this.lblSelectGridAspect.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblSelectGridAspect.Name = "lblSelectGridAspect";
            // 
            // chkShowIconOnTray
            // 
            resources.ApplyResources(this.chkShowIconOnTray, "chkShowIconOnTray");
            this.chkShowIconOnTray.Name = "chkShowIconOnTray";
            this.chkShowIconOnTray.UseVisualStyleBackColor = true;
            this.chkShowIconOnTray.Click += new System.EventHandler(this.chkShowIconOnTray_Click);
            // 
            // chkShowGridMoving
            // 
            resources.ApplyResources(this.chkShowGridMoving, "chkShowGridMoving");
            this.chkShowGridMoving.Name = "chkShowGridMoving";
            this.chkShowGridMoving.UseVisualStyleBackColor = true;
            this.chkShowGridMoving.Click += new System.EventHandler(this.chkShowGridMoving_Click);
            // 
            // btnGridVertical
            // 
            this.btnGridVertical.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnGridVertical, "btnGridVertical");
            this.btnGridVertical.Name = "btnGridVertical";
            this.btnGridVertical.UseVisualStyleBackColor = true;
            this.btnGridVertical.Click += new System.EventHandler(this.btnGridVertical_Click);
            // 
            // btnGridHorizontal
            // 
            this.btnGridHorizontal.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnGridHorizontal, "btnGridHorizontal");
            this.btnGridHorizontal.Name = "btnGridHorizontal";
            this.btnGridHorizontal.UseVisualStyleBackColor = true;
            this.btnGridHorizontal.Click += new System.EventHandler(this.btnGridHorizontal_Click);
            // 
            // btnGrid2SquareLeft
            // 
            this.btnGrid2SquareLeft.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnGrid2SquareLeft, "btnGrid2SquareLeft");
            this.btnGrid2SquareLeft.Name = "btnGrid2SquareLeft";
            this.btnGrid2SquareLeft.UseVisualStyleBackColor = true;
            this.btnGrid2SquareLeft.Click += new System.EventHandler(this.btnGrid2SquareLeft_Click);
            // 
            // btnGrid2SquareRight
            // 
            this.btnGrid2SquareRight.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnGrid2SquareRight, "btnGrid2SquareRight");
            this.btnGrid2SquareRight.Name = "btnGrid2SquareRight";
            this.btnGrid2SquareRight.UseVisualStyleBackColor = true;
            this.btnGrid2SquareRight.Click += new System.EventHandler(this.btnGrid2SquareRight_Click);
            // 
            // btnGrid2SquareTop
            // 
            this.btnGrid2SquareTop.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnGrid2SquareTop, "btnGrid2SquareTop");
            this.btnGrid2SquareTop.Name = "btnGrid2SquareTop";
            this.btnGrid2SquareTop.UseVisualStyleBackColor = true;
            this.btnGrid2SquareTop.Click += new System.EventHandler(this.btnGrid2SquareTop_Click);
            // 
            // btnGrid2SquareBottom
            // 
            this.btnGrid2SquareBottom.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnGrid2SquareBottom, "btnGrid2SquareBottom");
            this.btnGrid2SquareBottom.Name = "btnGrid2SquareBottom";
            this.btnGrid2SquareBottom.UseVisualStyleBackColor = true;
            this.btnGrid2SquareBottom.Click += new System.EventHandler(this.btnGrid2SquareBottom_Click);
            // 
            // btnGrid3Horizontal
            // 
            this.btnGrid3Horizontal.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnGrid3Horizontal, "btnGrid3Horizontal");
            this.btnGrid3Horizontal.Name = "btnGrid3Horizontal";
            this.btnGrid3Horizontal.UseVisualStyleBackColor = true;
            this.btnGrid3Horizontal.Click += new System.EventHandler(this.btnGrid3Horizontal_Click);
            // 
            // btnGrid3Vertical
            // 
            this.btnGrid3Vertical.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnGrid3Vertical, "btnGrid3Vertical");
            this.btnGrid3Vertical.Name = "btnGrid3Vertical";
            this.btnGrid3Vertical.UseVisualStyleBackColor = true;
            this.btnGrid3Vertical.Click += new System.EventHandler(this.btnGrid3Vertical_Click);
            // 
            // btnGrid4Pane
            // 
            this.btnGrid4Pane.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnGrid4Pane, "btnGrid4Pane");
            this.btnGrid4Pane.Name = "btnGrid4Pane";
            this.btnGrid4Pane.UseVisualStyleBackColor = true;
            this.btnGrid4Pane.Click += new System.EventHandler(this.btnGrid4Pane_Click);
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // pictureBoxBlue
            // 
            resources.ApplyResources(this.pictureBoxBlue, "pictureBoxBlue");
            this.pictureBoxBlue.Name = "pictureBoxBlue";
            this.pictureBoxBlue.TabStop = false;
            // 
            // GridForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btnGrid4Pane);
            this.Controls.Add(this.btnGrid3Vertical);
            this.Controls.Add(this.btnGrid3Horizontal);
            this.Controls.Add(this.btnGrid2SquareBottom);
            this.Controls.Add(this.btnGrid2SquareTop);
            this.Controls.Add(this.btnGrid2SquareRight);
            this.Controls.Add(this.btnGrid2SquareLeft);
            this.Controls.Add(this.btnGridHorizontal);
            this.Controls.Add(this.btnGridVertical);
            this.Controls.Add(this.chkShowGridMoving);
            this.Controls.Add(this.chkShowIconOnTray);
            this.Controls.Add(this.lblSelectGridAspect);
            this.Controls.Add(this.pictureBoxBlue);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Name = "GridForm";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBlue)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblSelectGridAspect;
        private System.Windows.Forms.CheckBox chkShowIconOnTray;
        private System.Windows.Forms.CheckBox chkShowGridMoving;
        private System.Windows.Forms.Button btnGridVertical;
        private System.Windows.Forms.Button btnGridHorizontal;
        private System.Windows.Forms.Button btnGrid2SquareLeft;
        private System.Windows.Forms.Button btnGrid2SquareRight;
        private System.Windows.Forms.Button btnGrid2SquareTop;
        private System.Windows.Forms.Button btnGrid2SquareBottom;
        private System.Windows.Forms.Button btnGrid3Horizontal;
        private System.Windows.Forms.Button btnGrid3Vertical;
        private System.Windows.Forms.Button btnGrid4Pane;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBoxBlue;
    }
}
