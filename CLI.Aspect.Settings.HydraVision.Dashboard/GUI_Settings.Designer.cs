using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.Settings.HydraVision.Dashboard
{
    partial class GUI_Settings
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.PictureBox pictureBoxMaxCorners;
        private System.Windows.Forms.PictureBox pictureBoxMaxFull;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ComboBox comboBoxMaxToCorners;
        private System.Windows.Forms.ComboBox comboBoxMaxToDisplay;
        private System.Windows.Forms.Label labelAttachToGrid;
        private System.Windows.Forms.Label labelWinCorners;
        private System.Windows.Forms.Label labelSingleDisplay;
        private System.Windows.Forms.ComboBox comboBoxAttachToGrid;
        private System.Windows.Forms.Label labelEntireDesktop;
        private System.Windows.Forms.ComboBox comboBoxMaxToMain;
        private System.Windows.Forms.ComboBox comboBoxMaxToDesktop;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label labelMainDisplay;
        private System.Windows.Forms.PictureBox pictureBoxAttachToGrid;
        private System.Windows.Forms.PictureBox pictureBoxMaxToDisplay;
        private System.Windows.Forms.PictureBox pictureBoxMaxToMain;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GUI_Settings));
            this.labelMainDisplay = new System.Windows.Forms.Label();
            this.comboBoxMaxToDesktop = new System.Windows.Forms.ComboBox();
            this.comboBoxMaxToMain = new System.Windows.Forms.ComboBox();
            this.labelEntireDesktop = new System.Windows.Forms.Label();
            this.labelWinCorners = new System.Windows.Forms.Label();
            this.labelSingleDisplay = new System.Windows.Forms.Label();
            this.comboBoxMaxToCorners = new System.Windows.Forms.ComboBox();
            this.comboBoxMaxToDisplay = new System.Windows.Forms.ComboBox();
            this.pictureBoxMaxFull = new System.Windows.Forms.PictureBox();
            this.pictureBoxMaxCorners = new System.Windows.Forms.PictureBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBoxAttachToGrid = new System.Windows.Forms.ComboBox();
            this.labelAttachToGrid = new System.Windows.Forms.Label();
            this.pictureBoxMaxToMain = new System.Windows.Forms.PictureBox();
            this.pictureBoxAttachToGrid = new System.Windows.Forms.PictureBox();
            this.pictureBoxMaxToDisplay = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMaxFull)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMaxCorners)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMaxToMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAttachToGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMaxToDisplay)).BeginInit();
            this.SuspendLayout();
            // 
            // labelMainDisplay
            // 
            resources.ApplyResources(this.labelMainDisplay, "labelMainDisplay");
            this.labelMainDisplay.Name = "labelMainDisplay";
            // 
            // comboBoxMaxToDesktop
            // 
            resources.ApplyResources(this.comboBoxMaxToDesktop, "comboBoxMaxToDesktop");
            this.comboBoxMaxToDesktop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMaxToDesktop.FormattingEnabled = true;
            this.comboBoxMaxToDesktop.Name = "comboBoxMaxToDesktop";
            this.comboBoxMaxToDesktop.SelectedIndexChanged += new System.EventHandler(this.comboBoxMaxToDesktop_SelectedIndexChanged);
            this.comboBoxMaxToDesktop.MouseEnter += new System.EventHandler(this.comboBoxMaxToDesktop_MouseEnter);
            this.comboBoxMaxToDesktop.MouseLeave += new System.EventHandler(this.comboBoxMaxToDesktop_MouseLeave);
            this.comboBoxMaxToDesktop.MouseHover += new System.EventHandler(this.comboBoxMaxToDesktop_MouseHover);
            // 
            // comboBoxMaxToMain
            // 
            resources.ApplyResources(this.comboBoxMaxToMain, "comboBoxMaxToMain");
            this.comboBoxMaxToMain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMaxToMain.FormattingEnabled = true;
            this.comboBoxMaxToMain.Name = "comboBoxMaxToMain";
            this.comboBoxMaxToMain.SelectedIndexChanged += new System.EventHandler(this.comboBoxMaxToMain_SelectedIndexChanged);
            this.comboBoxMaxToMain.MouseEnter += new System.EventHandler(this.comboBoxMaxToMain_MouseEnter);
            this.comboBoxMaxToMain.MouseLeave += new System.EventHandler(this.comboBoxMaxToMain_MouseLeave);
            // 
            // labelEntireDesktop
            // 
            resources.ApplyResources(this.labelEntireDesktop, "labelEntireDesktop");
            this.labelEntireDesktop.Name = "labelEntireDesktop";
            // 
            // labelWinCorners
            // 
            resources.ApplyResources(this.labelWinCorners, "labelWinCorners");
            this.labelWinCorners.Name = "labelWinCorners";
            // 
            // labelSingleDisplay
            // 
            resources.ApplyResources(this.labelSingleDisplay, "labelSingleDisplay");
            this.labelSingleDisplay.Name = "labelSingleDisplay";
            // 
            // comboBoxMaxToCorners
            // 
            resources.ApplyResources(this.comboBoxMaxToCorners, "comboBoxMaxToCorners");
            this.comboBoxMaxToCorners.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMaxToCorners.FormattingEnabled = true;
            this.comboBoxMaxToCorners.Name = "comboBoxMaxToCorners";
            this.comboBoxMaxToCorners.SelectedIndexChanged += new System.EventHandler(this.comboBoxMaxToCorners_SelectedIndexChanged);
            this.comboBoxMaxToCorners.MouseEnter += new System.EventHandler(this.comboBoxMaxToCorners_MouseEnter);
            this.comboBoxMaxToCorners.MouseLeave += new System.EventHandler(this.comboBoxMaxToCorners_MouseLeave);
            // 
            // comboBoxMaxToDisplay
            // 
            resources.ApplyResources(this.comboBoxMaxToDisplay, "comboBoxMaxToDisplay");
            this.comboBoxMaxToDisplay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMaxToDisplay.FormattingEnabled = true;
            this.comboBoxMaxToDisplay.Name = "comboBoxMaxToDisplay";
            this.comboBoxMaxToDisplay.SelectedIndexChanged += new System.EventHandler(this.comboBoxMaxToDisplay_SelectedIndexChanged);
            this.comboBoxMaxToDisplay.MouseEnter += new System.EventHandler(this.comboBoxMaxToDisplay_MouseEnter);
            this.comboBoxMaxToDisplay.MouseLeave += new System.EventHandler(this.comboBoxMaxToDisplay_MouseLeave);
            // 
            // pictureBoxMaxFull
            // 
            resources.ApplyResources(this.pictureBoxMaxFull, "pictureBoxMaxFull");
            this.pictureBoxMaxFull.Name = "pictureBoxMaxFull";
            this.pictureBoxMaxFull.TabStop = false;
            // 
            // pictureBoxMaxCorners
            // 
            resources.ApplyResources(this.pictureBoxMaxCorners, "pictureBoxMaxCorners");
            this.pictureBoxMaxCorners.Name = "pictureBoxMaxCorners";
            this.pictureBoxMaxCorners.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.comboBoxMaxToDesktop);
            this.groupBox3.Controls.Add(this.comboBoxAttachToGrid);
            this.groupBox3.Controls.Add(this.comboBoxMaxToMain);
            this.groupBox3.Controls.Add(this.labelAttachToGrid);
            this.groupBox3.Controls.Add(this.labelEntireDesktop);
            this.groupBox3.Controls.Add(this.labelWinCorners);
            this.groupBox3.Controls.Add(this.labelMainDisplay);
            this.groupBox3.Controls.Add(this.comboBoxMaxToDisplay);
            this.groupBox3.Controls.Add(this.comboBoxMaxToCorners);
            this.groupBox3.Controls.Add(this.labelSingleDisplay);
            this.groupBox3.Controls.Add(this.pictureBoxMaxToMain);
            this.groupBox3.Controls.Add(this.pictureBoxAttachToGrid);
            this.groupBox3.Controls.Add(this.pictureBoxMaxFull);
            this.groupBox3.Controls.Add(this.pictureBoxMaxCorners);
            this.groupBox3.Controls.Add(this.pictureBoxMaxToDisplay);
            this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // comboBoxAttachToGrid
            // 
            resources.ApplyResources(this.comboBoxAttachToGrid, "comboBoxAttachToGrid");
            this.comboBoxAttachToGrid.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAttachToGrid.FormattingEnabled = true;
            this.comboBoxAttachToGrid.Name = "comboBoxAttachToGrid";
            this.comboBoxAttachToGrid.SelectedIndexChanged += new System.EventHandler(this.comboBoxAttachToGrid_SelectedIndexChanged);
            this.comboBoxAttachToGrid.MouseEnter += new System.EventHandler(this.comboBoxAttachToGrid_MouseEnter);
            this.comboBoxAttachToGrid.MouseLeave += new System.EventHandler(this.comboBoxAttachToGrid_MouseLeave);
            // 
            // labelAttachToGrid
            // 
            resources.ApplyResources(this.labelAttachToGrid, "labelAttachToGrid");
            this.labelAttachToGrid.Name = "labelAttachToGrid";
            // 
            // pictureBoxMaxToMain
            // 
            resources.ApplyResources(this.pictureBoxMaxToMain, "pictureBoxMaxToMain");
            this.pictureBoxMaxToMain.Name = "pictureBoxMaxToMain";
            this.pictureBoxMaxToMain.TabStop = false;
            // 
            // pictureBoxAttachToGrid
            // 
            resources.ApplyResources(this.pictureBoxAttachToGrid, "pictureBoxAttachToGrid");
            this.pictureBoxAttachToGrid.Name = "pictureBoxAttachToGrid";
            this.pictureBoxAttachToGrid.TabStop = false;
            // 
            // pictureBoxMaxToDisplay
            // 
            resources.ApplyResources(this.pictureBoxMaxToDisplay, "pictureBoxMaxToDisplay");
            this.pictureBoxMaxToDisplay.Name = "pictureBoxMaxToDisplay";
            this.pictureBoxMaxToDisplay.TabStop = false;
            // 
            // GUI_Settings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.groupBox3);
            this.Name = "GUI_Settings";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMaxFull)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMaxCorners)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMaxToMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAttachToGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMaxToDisplay)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
