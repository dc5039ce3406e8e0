using System;
using System.Drawing;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    partial class HelpControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HelpControl));
            this.customToolTipPanel1 = new VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard.CustomToolTipPanel();
            this.pbNext = new System.Windows.Forms.PictureBox();
            this.pbPrev = new System.Windows.Forms.PictureBox();
            this.lblHelpTitle = new System.Windows.Forms.Label();
            this.lblHelpPage = new System.Windows.Forms.Label();
            this.pbClose = new System.Windows.Forms.PictureBox();
            this.customToolTipPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbNext)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPrev)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).BeginInit();
            this.SuspendLayout();
            // 
            // customToolTipPanel1
            // 
            this.customToolTipPanel1.ColumnCount = 4;
            this.customToolTipPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.customToolTipPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.customToolTipPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.customToolTipPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.customToolTipPanel1.Controls.Add(this.pbNext, 3, 2);
            this.customToolTipPanel1.Controls.Add(this.pbPrev, 2, 2);
            this.customToolTipPanel1.Controls.Add(this.lblHelpTitle, 0, 0);
            this.customToolTipPanel1.Controls.Add(this.lblHelpPage, 0, 1);
            this.customToolTipPanel1.Controls.Add(this.pbClose, 3, 0);
            this.customToolTipPanel1.CornerLocation = new System.Drawing.Point(0, 0);
            this.customToolTipPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.customToolTipPanel1.Location = new System.Drawing.Point(0, 0);
            this.customToolTipPanel1.Name = "customToolTipPanel1";
            this.customToolTipPanel1.RowCount = 4;
            this.customToolTipPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.customToolTipPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.customToolTipPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.customToolTipPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.customToolTipPanel1.Size = new System.Drawing.Size(380, 200);
            this.customToolTipPanel1.TabIndex = 0;
            // 
            // pbNext
            // 
            this.pbNext.Image = ((System.Drawing.Image)(resources.GetObject("pbNext.Image")));
            this.pbNext.Location = new System.Drawing.Point(343, 143);
            this.pbNext.Name = "pbNext";
            this.pbNext.Size = new System.Drawing.Size(16, 16);
            this.pbNext.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbNext.TabIndex = 9;
            this.pbNext.TabStop = false;
            this.pbNext.Visible = false;
            this.pbNext.Click += new System.EventHandler(this.pbNext_Click);
            // 
            // pbPrev
            // 
            this.pbPrev.Image = ((System.Drawing.Image)(resources.GetObject("pbPrev.Image")));
            this.pbPrev.Location = new System.Drawing.Point(320, 143);
            this.pbPrev.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.pbPrev.Name = "pbPrev";
            this.pbPrev.Size = new System.Drawing.Size(16, 16);
            this.pbPrev.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbPrev.TabIndex = 8;
            this.pbPrev.TabStop = false;
            this.pbPrev.Visible = false;
            this.pbPrev.Click += new System.EventHandler(this.pbPrev_Click);
            // 
            // lblHelpTitle
            // 
            this.lblHelpTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(216)))), ((int)(((byte)(226)))));
            this.lblHelpTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHelpTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblHelpTitle.Location = new System.Drawing.Point(10, 6);
            this.lblHelpTitle.Margin = new System.Windows.Forms.Padding(10, 6, 3, 0);
            this.lblHelpTitle.Name = "lblHelpTitle";
            this.lblHelpTitle.Size = new System.Drawing.Size(259, 20);
            this.lblHelpTitle.TabIndex = 2;
            // 
            // lblHelpPage
            // 
            this.lblHelpPage.BackColor = System.Drawing.Color.White;
            this.customToolTipPanel1.SetColumnSpan(this.lblHelpPage, 4);
            this.lblHelpPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHelpPage.Location = new System.Drawing.Point(3, 32);
            this.lblHelpPage.Name = "lblHelpPage";
            this.lblHelpPage.Size = new System.Drawing.Size(374, 108);
            this.lblHelpPage.TabIndex = 3;
            // 
            // pbClose
            // 
            this.pbClose.Image = ((System.Drawing.Image)(resources.GetObject("pbClose.Image")));
            this.pbClose.Location = new System.Drawing.Point(343, 6);
            this.pbClose.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.pbClose.Name = "pbClose";
            this.pbClose.Size = new System.Drawing.Size(16, 16);
            this.pbClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbClose.TabIndex = 6;
            this.pbClose.TabStop = false;
            this.pbClose.Click += new System.EventHandler(this.pbClose_Click);
            // 
            // HelpControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.customToolTipPanel1);
            this.Name = "HelpControl";
            this.Size = new System.Drawing.Size(380, 200);
            this.VisibleChanged += new System.EventHandler(this.HelpControl_VisibleChanged);
            this.customToolTipPanel1.ResumeLayout(false);
            this.customToolTipPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbNext)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPrev)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private CustomToolTipPanel customToolTipPanel1;
        private Label lblHelpPage;
        private Label lblHelpTitle;
        private PictureBox pbClose;
        private PictureBox pbPrev;
        private PictureBox pbNext;
        private string[] HelpPages_;
        private string HelpTitle_;
        private int Pages_;
    }
}
