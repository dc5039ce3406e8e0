using System.ComponentModel;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Aspect.Grid.HydraVision.Dashboard
{
	internal partial class GUI_HydraGrid
	{
		private IContainer components;
		private Button buttonShowGrid;
		private Button buttonEditGrid;
		private CheckBox checkBoxShowGridWhileMoving;
		private CheckBox checkBoxShowGridIcon;
		private GroupBox groupBox1;
		private PictureBox pictureBoxGrid;
		private GroupBox groupBox2;
		private CheckBox checkBoxEnableGrid;
		private PictureBox pictureBoxShowOnSysTray;
		private PictureBox pictureBoxShowMoving;
		private PictureBox pictureBoxInfo;
		private Label labelInfo;

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(GUI_HydraGrid));
			this.buttonShowGrid = new Button();
			this.buttonEditGrid = new Button();
			this.checkBoxShowGridWhileMoving = new CheckBox();
			this.checkBoxShowGridIcon = new CheckBox();
			this.groupBox1 = new GroupBox();
			this.checkBoxEnableGrid = new CheckBox();
			this.pictureBoxGrid = new PictureBox();
			this.groupBox2 = new GroupBox();
			this.pictureBoxShowMoving = new PictureBox();
			this.pictureBoxShowOnSysTray = new PictureBox();
			this.pictureBoxInfo = new PictureBox();
			this.labelInfo = new Label();
			this.groupBox1.SuspendLayout();
			((ISupportInitialize)this.pictureBoxGrid).BeginInit();
			this.groupBox2.SuspendLayout();
			((ISupportInitialize)this.pictureBoxShowMoving).BeginInit();
			((ISupportInitialize)this.pictureBoxShowOnSysTray).BeginInit();
			((ISupportInitialize)this.pictureBoxInfo).BeginInit();
			this.SuspendLayout();
			//
			// buttonShowGrid
			//
			this.buttonShowGrid.Cursor = Cursors.Hand;
			resources.ApplyResources(this.buttonShowGrid, "buttonShowGrid");
			this.buttonShowGrid.Name = "buttonShowGrid";
			this.buttonShowGrid.UseVisualStyleBackColor = true;
			this.buttonShowGrid.Click += new System.EventHandler(this.buttonShowGrid_Click);
			this.buttonShowGrid.KeyUp += new KeyEventHandler(this.buttonShowGrid_KeyUp);
			this.buttonShowGrid.MouseDown += new MouseEventHandler(this.buttonShowGrid_MouseDown);
			this.buttonShowGrid.MouseUp += new MouseEventHandler(this.buttonShowGrid_MouseUp);
			this.buttonShowGrid.PreviewKeyDown += new PreviewKeyDownEventHandler(this.buttonShowGrid_PreviewKeyDown);
			//
			// buttonEditGrid
			//
			this.buttonEditGrid.Cursor = Cursors.Hand;
			resources.ApplyResources(this.buttonEditGrid, "buttonEditGrid");
			this.buttonEditGrid.Name = "buttonEditGrid";
			this.buttonEditGrid.UseVisualStyleBackColor = true;
			this.buttonEditGrid.Click += new System.EventHandler(this.buttonEditGrid_Click);
			//
			// checkBoxShowGridWhileMoving
			//
			resources.ApplyResources(this.checkBoxShowGridWhileMoving, "checkBoxShowGridWhileMoving");
			this.checkBoxShowGridWhileMoving.Name = "checkBoxShowGridWhileMoving";
			this.checkBoxShowGridWhileMoving.Click += new System.EventHandler(this.checkBoxShowGridWhileMoving_Click);
			//
			// checkBoxShowGridIcon
			//
			resources.ApplyResources(this.checkBoxShowGridIcon, "checkBoxShowGridIcon");
			this.checkBoxShowGridIcon.Name = "checkBoxShowGridIcon";
			this.checkBoxShowGridIcon.UseVisualStyleBackColor = true;
			this.checkBoxShowGridIcon.Click += new System.EventHandler(this.checkBoxShowGridIcon_Click);
			//
			// groupBox1
			//
			this.groupBox1.Controls.Add(this.checkBoxEnableGrid);
			this.groupBox1.Controls.Add(this.pictureBoxGrid);
			this.groupBox1.Controls.Add(this.buttonShowGrid);
			this.groupBox1.Controls.Add(this.buttonEditGrid);
			this.groupBox1.FlatStyle = FlatStyle.System;
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			//
			// checkBoxEnableGrid
			//
			resources.ApplyResources(this.checkBoxEnableGrid, "checkBoxEnableGrid");
			this.checkBoxEnableGrid.Cursor = Cursors.Default;
			this.checkBoxEnableGrid.Name = "checkBoxEnableGrid";
			this.checkBoxEnableGrid.UseVisualStyleBackColor = true;
			this.checkBoxEnableGrid.Click += new System.EventHandler(this.checkBoxEnableGrid_Click);
			//
			// pictureBoxGrid
			//
			resources.ApplyResources(this.pictureBoxGrid, "pictureBoxGrid");
			this.pictureBoxGrid.Name = "pictureBoxGrid";
			this.pictureBoxGrid.TabStop = false;
			//
			// groupBox2
			//
			this.groupBox2.Controls.Add(this.pictureBoxShowMoving);
			this.groupBox2.Controls.Add(this.pictureBoxShowOnSysTray);
			this.groupBox2.Controls.Add(this.checkBoxShowGridIcon);
			this.groupBox2.Controls.Add(this.checkBoxShowGridWhileMoving);
			this.groupBox2.FlatStyle = FlatStyle.System;
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			//
			// pictureBoxShowMoving
			//
			this.pictureBoxShowMoving.Cursor = Cursors.Hand;
			resources.ApplyResources(this.pictureBoxShowMoving, "pictureBoxShowMoving");
			this.pictureBoxShowMoving.Name = "pictureBoxShowMoving";
			this.pictureBoxShowMoving.TabStop = false;
			this.pictureBoxShowMoving.MouseDown += new MouseEventHandler(this.pictureBoxShowMoving_MouseDown);
			this.pictureBoxShowMoving.MouseUp += new MouseEventHandler(this.pictureBoxShowMoving_MouseUp);
			//
			// pictureBoxShowOnSysTray
			//
			resources.ApplyResources(this.pictureBoxShowOnSysTray, "pictureBoxShowOnSysTray");
			this.pictureBoxShowOnSysTray.Name = "pictureBoxShowOnSysTray";
			this.pictureBoxShowOnSysTray.TabStop = false;
			//
			// pictureBoxInfo
			//
			resources.ApplyResources(this.pictureBoxInfo, "pictureBoxInfo");
			this.pictureBoxInfo.Name = "pictureBoxInfo";
			this.pictureBoxInfo.TabStop = false;
			this.pictureBoxInfo.MouseDoubleClick += new MouseEventHandler(this.pictureBoxInfo_MouseDoubleClick);
			//
			// labelInfo
			//
			this.labelInfo.Cursor = Cursors.Default;
			this.labelInfo.FlatStyle = FlatStyle.System;
			resources.ApplyResources(this.labelInfo, "labelInfo");
			this.labelInfo.Name = "labelInfo";
			//
			// GUI_HydraGrid
			//
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.Controls.Add(this.labelInfo);
			this.Controls.Add(this.pictureBoxInfo);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Name = "GUI_HydraGrid";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((ISupportInitialize)this.pictureBoxGrid).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((ISupportInitialize)this.pictureBoxShowMoving).EndInit();
			((ISupportInitialize)this.pictureBoxShowOnSysTray).EndInit();
			((ISupportInitialize)this.pictureBoxInfo).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
