/*
 * Holds the aspect's localised texts and images as a user control. InitializeComponent fills each
 * child label and picture box from the resource entry named after it, and the internal fields let
 * other code in the assembly read them. DB_HydraGrid keeps one instance of this control in a
 * lazily filled static property.
 */
using System.Windows.Forms;
using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.Grid.HydraVision.Dashboard
{
	/// <summary>
	/// This holds all the localised strings for the HydraGrid Dashboard aspect
	/// </summary>
	internal class StringHolder : UserControl
	{
		internal StringHolder()
		{
			// This runs first, so the child controls exist and carry their names before the
			// instance goes to ResourceManager.ApplyResources.
			InitializeComponent();
			ResourceManager.ApplyResources(this);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// The components container, which owns the image list, is disposed only on explicit
		/// disposal; base.Dispose then releases the control and its children.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Each control uses its own name as the resource key, and the control itself uses "$this".
		/// The image list is read from "imageList.ImageStream", and its single image is keyed
		/// hydragrid.png.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringHolder));
			this.lblstrTTShowHydraGridWhileMoving = new System.Windows.Forms.Label();
			this.lblstrHKShowGrid = new System.Windows.Forms.Label();
			this.pbBannerImage = new System.Windows.Forms.PictureBox();
			this.lblstrBannerText = new System.Windows.Forms.Label();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.lblstrMenuName = new System.Windows.Forms.Label();
			this.lblstrHKEditHydraGrid = new System.Windows.Forms.Label();
			this.pictureBoxEnabledGrid = new System.Windows.Forms.PictureBox();
			this.pictureBoxDisabledGrid = new System.Windows.Forms.PictureBox();
			this.lblstrEnableHydraGrid = new System.Windows.Forms.Label();
			this.lblstrDisableHydraGrid = new System.Windows.Forms.Label();
			this.lblstrTTShowGridIcon = new System.Windows.Forms.Label();
			this.lblstrTTShowGrid = new System.Windows.Forms.Label();
			this.lblstrTTEditGrid = new System.Windows.Forms.Label();
			this.lblstrTTLoadUnloadGrid = new System.Windows.Forms.Label();
			this.lblstrTTPictureButton = new System.Windows.Forms.Label();
			this.lblstrCannotFind = new System.Windows.Forms.Label();
			this.pictureBoxBigGridEnabled = new System.Windows.Forms.PictureBox();
			this.pictureBoxBigGridDisabled = new System.Windows.Forms.PictureBox();
			this.lblstrInfo = new System.Windows.Forms.Label();
			this.pictureBoxEnabled = new System.Windows.Forms.PictureBox();
			this.pictureBoxDisabled = new System.Windows.Forms.PictureBox();
			this.lblstrHKShowIcon = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pbBannerImage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxEnabledGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxDisabledGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxBigGridEnabled)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxBigGridDisabled)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxEnabled)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxDisabled)).BeginInit();
			this.SuspendLayout();
			// 
			// lblstrTTShowHydraGridWhileMoving
			// 
			this.lblstrTTShowHydraGridWhileMoving.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblstrTTShowHydraGridWhileMoving, "lblstrTTShowHydraGridWhileMoving");
			this.lblstrTTShowHydraGridWhileMoving.Name = "lblstrTTShowHydraGridWhileMoving";
			// 
			// lblstrHKShowGrid
			// 
			this.lblstrHKShowGrid.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblstrHKShowGrid, "lblstrHKShowGrid");
			this.lblstrHKShowGrid.Name = "lblstrHKShowGrid";
			// 
			// pbBannerImage
			// 
			resources.ApplyResources(this.pbBannerImage, "pbBannerImage");
			this.pbBannerImage.Name = "pbBannerImage";
			this.pbBannerImage.TabStop = false;
			// 
			// lblstrBannerText
			// 
			this.lblstrBannerText.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblstrBannerText, "lblstrBannerText");
			this.lblstrBannerText.Name = "lblstrBannerText";
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, "hydragrid.png");
			// 
			// lblstrMenuName
			// 
			this.lblstrMenuName.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblstrMenuName, "lblstrMenuName");
			this.lblstrMenuName.Name = "lblstrMenuName";
			// 
			// lblstrHKEditHydraGrid
			// 
			resources.ApplyResources(this.lblstrHKEditHydraGrid, "lblstrHKEditHydraGrid");
			this.lblstrHKEditHydraGrid.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblstrHKEditHydraGrid.Name = "lblstrHKEditHydraGrid";
			// 
			// pictureBoxEnabledGrid
			// 
			resources.ApplyResources(this.pictureBoxEnabledGrid, "pictureBoxEnabledGrid");
			this.pictureBoxEnabledGrid.Name = "pictureBoxEnabledGrid";
			this.pictureBoxEnabledGrid.TabStop = false;
			// 
			// pictureBoxDisabledGrid
			// 
			resources.ApplyResources(this.pictureBoxDisabledGrid, "pictureBoxDisabledGrid");
			this.pictureBoxDisabledGrid.Name = "pictureBoxDisabledGrid";
			this.pictureBoxDisabledGrid.TabStop = false;
			// 
			// lblstrEnableHydraGrid
			// 
			resources.ApplyResources(this.lblstrEnableHydraGrid, "lblstrEnableHydraGrid");
			this.lblstrEnableHydraGrid.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblstrEnableHydraGrid.Name = "lblstrEnableHydraGrid";
			// 
			// lblstrDisableHydraGrid
			// 
			resources.ApplyResources(this.lblstrDisableHydraGrid, "lblstrDisableHydraGrid");
			this.lblstrDisableHydraGrid.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblstrDisableHydraGrid.Name = "lblstrDisableHydraGrid";
			// 
			// lblstrTTShowGridIcon
			// 
			this.lblstrTTShowGridIcon.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblstrTTShowGridIcon, "lblstrTTShowGridIcon");
			this.lblstrTTShowGridIcon.Name = "lblstrTTShowGridIcon";
			// 
			// lblstrTTShowGrid
			// 
			this.lblstrTTShowGrid.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblstrTTShowGrid, "lblstrTTShowGrid");
			this.lblstrTTShowGrid.Name = "lblstrTTShowGrid";
			// 
			// lblstrTTEditGrid
			// 
			this.lblstrTTEditGrid.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblstrTTEditGrid, "lblstrTTEditGrid");
			this.lblstrTTEditGrid.Name = "lblstrTTEditGrid";
			// 
			// lblstrTTLoadUnloadGrid
			// 
			this.lblstrTTLoadUnloadGrid.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblstrTTLoadUnloadGrid, "lblstrTTLoadUnloadGrid");
			this.lblstrTTLoadUnloadGrid.Name = "lblstrTTLoadUnloadGrid";
			// 
			// lblstrTTPictureButton
			// 
			this.lblstrTTPictureButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblstrTTPictureButton, "lblstrTTPictureButton");
			this.lblstrTTPictureButton.Name = "lblstrTTPictureButton";
			// 
			// lblstrCannotFind
			// 
			this.lblstrCannotFind.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblstrCannotFind, "lblstrCannotFind");
			this.lblstrCannotFind.Name = "lblstrCannotFind";
			// 
			// pictureBoxBigGridEnabled
			// 
			resources.ApplyResources(this.pictureBoxBigGridEnabled, "pictureBoxBigGridEnabled");
			this.pictureBoxBigGridEnabled.Name = "pictureBoxBigGridEnabled";
			this.pictureBoxBigGridEnabled.TabStop = false;
			// 
			// pictureBoxBigGridDisabled
			// 
			resources.ApplyResources(this.pictureBoxBigGridDisabled, "pictureBoxBigGridDisabled");
			this.pictureBoxBigGridDisabled.Name = "pictureBoxBigGridDisabled";
			this.pictureBoxBigGridDisabled.TabStop = false;
			// 
			// lblstrInfo
			// 
			this.lblstrInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblstrInfo, "lblstrInfo");
			this.lblstrInfo.Name = "lblstrInfo";
			// 
			// pictureBoxEnabled
			// 
			resources.ApplyResources(this.pictureBoxEnabled, "pictureBoxEnabled");
			this.pictureBoxEnabled.Name = "pictureBoxEnabled";
			this.pictureBoxEnabled.TabStop = false;
			// 
			// pictureBoxDisabled
			// 
			resources.ApplyResources(this.pictureBoxDisabled, "pictureBoxDisabled");
			this.pictureBoxDisabled.Name = "pictureBoxDisabled";
			this.pictureBoxDisabled.TabStop = false;
			// 
			// lblstrHKShowIcon
			// 
			this.lblstrHKShowIcon.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblstrHKShowIcon, "lblstrHKShowIcon");
			this.lblstrHKShowIcon.Name = "lblstrHKShowIcon";
			// 
			// StringHolder
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblstrHKShowIcon);
			this.Controls.Add(this.pictureBoxDisabled);
			this.Controls.Add(this.pictureBoxEnabled);
			this.Controls.Add(this.lblstrInfo);
			this.Controls.Add(this.pictureBoxBigGridDisabled);
			this.Controls.Add(this.pictureBoxBigGridEnabled);
			this.Controls.Add(this.lblstrCannotFind);
			this.Controls.Add(this.lblstrTTPictureButton);
			this.Controls.Add(this.lblstrTTLoadUnloadGrid);
			this.Controls.Add(this.lblstrTTEditGrid);
			this.Controls.Add(this.lblstrTTShowGrid);
			this.Controls.Add(this.lblstrTTShowGridIcon);
			this.Controls.Add(this.lblstrDisableHydraGrid);
			this.Controls.Add(this.lblstrEnableHydraGrid);
			this.Controls.Add(this.pictureBoxDisabledGrid);
			this.Controls.Add(this.pictureBoxEnabledGrid);
			this.Controls.Add(this.lblstrHKEditHydraGrid);
			this.Controls.Add(this.lblstrTTShowHydraGridWhileMoving);
			this.Controls.Add(this.lblstrHKShowGrid);
			this.Controls.Add(this.pbBannerImage);
			this.Controls.Add(this.lblstrBannerText);
			this.Controls.Add(this.lblstrMenuName);
			this.Name = "StringHolder";
			((System.ComponentModel.ISupportInitialize)(this.pbBannerImage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxEnabledGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxDisabledGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxBigGridEnabled)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxBigGridDisabled)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxEnabled)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxDisabled)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		/// <summary>
		/// Each field is internal so the aspect can read its text or image, and each Name set above
		/// matches the field's name.
		/// </summary>
		internal System.Windows.Forms.Label lblstrTTShowHydraGridWhileMoving;
		internal System.Windows.Forms.Label lblstrHKShowGrid;
		internal System.Windows.Forms.Label lblstrHKEditHydraGrid;
        internal System.Windows.Forms.PictureBox pbBannerImage;
        internal System.Windows.Forms.Label lblstrBannerText;
        internal System.Windows.Forms.ImageList imageList;
        internal System.Windows.Forms.Label lblstrMenuName;
		/// <summary>
		/// Owns only the image list, which is the one component built with this container.
		/// </summary>
		private System.ComponentModel.IContainer components;
		internal System.Windows.Forms.PictureBox pictureBoxDisabledGrid;
		internal System.Windows.Forms.PictureBox pictureBoxEnabledGrid;
		internal System.Windows.Forms.Label lblstrEnableHydraGrid;
		internal System.Windows.Forms.Label lblstrDisableHydraGrid;
		internal System.Windows.Forms.Label lblstrTTShowGridIcon;
		internal System.Windows.Forms.Label lblstrTTShowGrid;
		internal System.Windows.Forms.Label lblstrTTEditGrid;
		internal System.Windows.Forms.Label lblstrTTLoadUnloadGrid;
		internal System.Windows.Forms.Label lblstrTTPictureButton;
		internal System.Windows.Forms.Label lblstrCannotFind;
		internal System.Windows.Forms.PictureBox pictureBoxBigGridEnabled;
		internal System.Windows.Forms.PictureBox pictureBoxBigGridDisabled;
		internal System.Windows.Forms.Label lblstrInfo;
		internal System.Windows.Forms.PictureBox pictureBoxEnabled;
		internal System.Windows.Forms.PictureBox pictureBoxDisabled;
		internal System.Windows.Forms.Label lblstrHKShowIcon;
        #endregion
    }
}
