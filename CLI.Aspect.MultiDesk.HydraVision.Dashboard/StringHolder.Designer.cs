namespace VELVIVEX.CLI.Aspect.MultiDesk.HydraVision.Dashboard
{
	partial class StringHolder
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

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringHolder));
            this.lblstrBannerText = new System.Windows.Forms.Label();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.lblstrMenuName = new System.Windows.Forms.Label();
            this.pbBannerImageVD = new System.Windows.Forms.PictureBox();
            this.lblstrUntitledWindow = new System.Windows.Forms.Label();
            this.lblstrHVError = new System.Windows.Forms.Label();
            this.lblstrTTSwitchTo = new System.Windows.Forms.Label();
            this.lblstrHKNextDesktop = new System.Windows.Forms.Label();
            this.lblstrClearThisDesktop = new System.Windows.Forms.Label();
            this.lblstrClearAllDesktops = new System.Windows.Forms.Label();
            this.pictureBoxSave = new System.Windows.Forms.PictureBox();
            this.pictureBoxRestore = new System.Windows.Forms.PictureBox();
            this.pictureBoxRemove = new System.Windows.Forms.PictureBox();
            this.pictureBoxClear = new System.Windows.Forms.PictureBox();
            this.lblstrTTCurrentDesktop = new System.Windows.Forms.Label();
            this.lblstrTTConfiguredDesktop = new System.Windows.Forms.Label();
            this.lblstrTTName = new System.Windows.Forms.Label();
            this.lblstrTTRunningApps = new System.Windows.Forms.Label();
            this.lblstrTTMoveTo = new System.Windows.Forms.Label();
            this.lblstrTTMoveToIcon = new System.Windows.Forms.Label();
            this.lblstrTTMoveToName = new System.Windows.Forms.Label();
            this.lblstrTTActive = new System.Windows.Forms.Label();
            this.lblstrTTInactive = new System.Windows.Forms.Label();
            this.lblstrTTDisabled = new System.Windows.Forms.Label();
            this.lblstrTTApplyToAllClear = new System.Windows.Forms.Label();
            this.lblstrTTSave = new System.Windows.Forms.Label();
            this.lblstrTTRestore = new System.Windows.Forms.Label();
            this.lblstrTTRemove = new System.Windows.Forms.Label();
            this.lblstrTTClearTo = new System.Windows.Forms.Label();
            this.lblstrTTClearIcon = new System.Windows.Forms.Label();
            this.lblstrTTClearName = new System.Windows.Forms.Label();
            this.lblstrAppCount = new System.Windows.Forms.Label();
            this.lblstrDesktop = new System.Windows.Forms.Label();
            this.lblstrHKPreviousDesktop = new System.Windows.Forms.Label();
            this.lblstrHKSwitchToDesktop1 = new System.Windows.Forms.Label();
            this.lblstrHKMoveAllToDesktop1 = new System.Windows.Forms.Label();
            this.lblstrTTApplyToAll = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbBannerImageVD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRestore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRemove)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxClear)).BeginInit();
            this.SuspendLayout();
            // 
            // lblstrBannerText
            // 
            resources.ApplyResources(this.lblstrBannerText, "lblstrBannerText");
            this.lblstrBannerText.Name = "lblstrBannerText";
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "Virtualdsktop_16x16.png");
            this.imageList.Images.SetKeyName(1, "no1_32x32.ico");
            this.imageList.Images.SetKeyName(2, "no2_32x32.ico");
            this.imageList.Images.SetKeyName(3, "no3_32x32.ico");
            this.imageList.Images.SetKeyName(4, "no4_32x32.ico");
            this.imageList.Images.SetKeyName(5, "no5_32x32.ico");
            this.imageList.Images.SetKeyName(6, "no6_32x32.ico");
            this.imageList.Images.SetKeyName(7, "no7_32x32.ico");
            this.imageList.Images.SetKeyName(8, "no8_32x32.ico");
            this.imageList.Images.SetKeyName(9, "no9_32x32.ico");
            // 
            // lblstrMenuName
            // 
            resources.ApplyResources(this.lblstrMenuName, "lblstrMenuName");
            this.lblstrMenuName.Name = "lblstrMenuName";
            // 
            // pbBannerImageVD
            // 
            resources.ApplyResources(this.pbBannerImageVD, "pbBannerImageVD");
            this.pbBannerImageVD.Name = "pbBannerImageVD";
            this.pbBannerImageVD.TabStop = false;
            // 
            // lblstrUntitledWindow
            // 
            resources.ApplyResources(this.lblstrUntitledWindow, "lblstrUntitledWindow");
            this.lblstrUntitledWindow.Name = "lblstrUntitledWindow";
            // 
            // lblstrHVError
            // 
            resources.ApplyResources(this.lblstrHVError, "lblstrHVError");
            this.lblstrHVError.Name = "lblstrHVError";
            // 
            // lblstrTTSwitchTo
            // 
            resources.ApplyResources(this.lblstrTTSwitchTo, "lblstrTTSwitchTo");
            this.lblstrTTSwitchTo.Name = "lblstrTTSwitchTo";
            // 
            // lblstrHKNextDesktop
            // 
            resources.ApplyResources(this.lblstrHKNextDesktop, "lblstrHKNextDesktop");
            this.lblstrHKNextDesktop.Name = "lblstrHKNextDesktop";
            // 
            // lblstrClearThisDesktop
            // 
            resources.ApplyResources(this.lblstrClearThisDesktop, "lblstrClearThisDesktop");
            this.lblstrClearThisDesktop.Name = "lblstrClearThisDesktop";
            // 
            // lblstrClearAllDesktops
            // 
            resources.ApplyResources(this.lblstrClearAllDesktops, "lblstrClearAllDesktops");
            this.lblstrClearAllDesktops.Name = "lblstrClearAllDesktops";
            // 
            // pictureBoxSave
            // 
            resources.ApplyResources(this.pictureBoxSave, "pictureBoxSave");
            this.pictureBoxSave.Name = "pictureBoxSave";
            this.pictureBoxSave.TabStop = false;
            // 
            // pictureBoxRestore
            // 
            resources.ApplyResources(this.pictureBoxRestore, "pictureBoxRestore");
            this.pictureBoxRestore.Name = "pictureBoxRestore";
            this.pictureBoxRestore.TabStop = false;
            // 
            // pictureBoxRemove
            // 
            resources.ApplyResources(this.pictureBoxRemove, "pictureBoxRemove");
            this.pictureBoxRemove.Name = "pictureBoxRemove";
            this.pictureBoxRemove.TabStop = false;
            // 
            // pictureBoxClear
            // 
            resources.ApplyResources(this.pictureBoxClear, "pictureBoxClear");
            this.pictureBoxClear.Name = "pictureBoxClear";
            this.pictureBoxClear.TabStop = false;
            // 
            // lblstrTTCurrentDesktop
            // 
            resources.ApplyResources(this.lblstrTTCurrentDesktop, "lblstrTTCurrentDesktop");
            this.lblstrTTCurrentDesktop.Name = "lblstrTTCurrentDesktop";
            // 
            // lblstrTTConfiguredDesktop
            // 
            resources.ApplyResources(this.lblstrTTConfiguredDesktop, "lblstrTTConfiguredDesktop");
            this.lblstrTTConfiguredDesktop.Name = "lblstrTTConfiguredDesktop";
            // 
            // lblstrTTName
            // 
            resources.ApplyResources(this.lblstrTTName, "lblstrTTName");
            this.lblstrTTName.Name = "lblstrTTName";
            // 
            // lblstrTTRunningApps
            // 
            resources.ApplyResources(this.lblstrTTRunningApps, "lblstrTTRunningApps");
            this.lblstrTTRunningApps.Name = "lblstrTTRunningApps";
            // 
            // lblstrTTMoveTo
            // 
            resources.ApplyResources(this.lblstrTTMoveTo, "lblstrTTMoveTo");
            this.lblstrTTMoveTo.Name = "lblstrTTMoveTo";
            // 
            // lblstrTTMoveToIcon
            // 
            resources.ApplyResources(this.lblstrTTMoveToIcon, "lblstrTTMoveToIcon");
            this.lblstrTTMoveToIcon.Name = "lblstrTTMoveToIcon";
            // 
            // lblstrTTMoveToName
            // 
            resources.ApplyResources(this.lblstrTTMoveToName, "lblstrTTMoveToName");
            this.lblstrTTMoveToName.Name = "lblstrTTMoveToName";
			// 
            // lblstrTTActive
			// 
            resources.ApplyResources(this.lblstrTTActive, "lblstrTTActive");
            this.lblstrTTActive.Name = "lblstrTTActive";
			// 
			// lblstrTTInactive
			// 
            resources.ApplyResources(this.lblstrTTInactive, "lblstrTTInactive");
            this.lblstrTTInactive.Name = "lblstrTTInactive";
			// 
			// lblstrTTDisabled
			// 
            resources.ApplyResources(this.lblstrTTDisabled, "lblstrTTDisabled");
            this.lblstrTTDisabled.Name = "lblstrTTDisabled";
			// 
            // lblstrTTApplyToAllClear
			// 
            resources.ApplyResources(this.lblstrTTApplyToAllClear, "lblstrTTApplyToAllClear");
            this.lblstrTTApplyToAllClear.Name = "lblstrTTApplyToAllClear";
            // 
            // lblstrTTSave
            // 
            resources.ApplyResources(this.lblstrTTSave, "lblstrTTSave");
            this.lblstrTTSave.Name = "lblstrTTSave";
			// 
            // lblstrTTRestore
			// 
            resources.ApplyResources(this.lblstrTTRestore, "lblstrTTRestore");
            this.lblstrTTRestore.Name = "lblstrTTRestore";
			// 
            // lblstrTTRemove
			// 
            resources.ApplyResources(this.lblstrTTRemove, "lblstrTTRemove");
            this.lblstrTTRemove.Name = "lblstrTTRemove";
			// 
            // lblstrTTClearTo
			// 
            resources.ApplyResources(this.lblstrTTClearTo, "lblstrTTClearTo");
            this.lblstrTTClearTo.Name = "lblstrTTClearTo";
			// 
            // lblstrTTClearIcon
			// 
            resources.ApplyResources(this.lblstrTTClearIcon, "lblstrTTClearIcon");
            this.lblstrTTClearIcon.Name = "lblstrTTClearIcon";
            // 
            // lblstrTTClearName
            // 
            resources.ApplyResources(this.lblstrTTClearName, "lblstrTTClearName");
            this.lblstrTTClearName.Name = "lblstrTTClearName";
            // 
            // lblstrAppCount
            // 
            resources.ApplyResources(this.lblstrAppCount, "lblstrAppCount");
            this.lblstrAppCount.Name = "lblstrAppCount";
			// 
            // lblstrDesktop
			// 
            resources.ApplyResources(this.lblstrDesktop, "lblstrDesktop");
            this.lblstrDesktop.Name = "lblstrDesktop";
            // 
            // lblstrHKPreviousDesktop
            // 
            resources.ApplyResources(this.lblstrHKPreviousDesktop, "lblstrHKPreviousDesktop");
            this.lblstrHKPreviousDesktop.Name = "lblstrHKPreviousDesktop";
            // 
            // lblstrHKSwitchToDesktop1
            // 
            resources.ApplyResources(this.lblstrHKSwitchToDesktop1, "lblstrHKSwitchToDesktop1");
            this.lblstrHKSwitchToDesktop1.Name = "lblstrHKSwitchToDesktop1";
            // 
            // lblstrHKMoveAllToDesktop1
            // 
            resources.ApplyResources(this.lblstrHKMoveAllToDesktop1, "lblstrHKMoveAllToDesktop1");
            this.lblstrHKMoveAllToDesktop1.Name = "lblstrHKMoveAllToDesktop1";
            // 
            // lblstrTTApplyToAll
            // 
            resources.ApplyResources(this.lblstrTTApplyToAll, "lblstrTTApplyToAll");
            this.lblstrTTApplyToAll.Name = "lblstrTTApplyToAll";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblstrTTApplyToAll);
            this.Controls.Add(this.lblstrHKMoveAllToDesktop1);
            this.Controls.Add(this.lblstrHKSwitchToDesktop1);
            this.Controls.Add(this.lblstrHKPreviousDesktop);
            this.Controls.Add(this.lblstrDesktop);
            this.Controls.Add(this.lblstrAppCount);
            this.Controls.Add(this.lblstrTTClearName);
            this.Controls.Add(this.lblstrTTClearIcon);
            this.Controls.Add(this.lblstrTTClearTo);
            this.Controls.Add(this.lblstrTTRemove);
            this.Controls.Add(this.lblstrTTRestore);
            this.Controls.Add(this.lblstrTTSave);
            this.Controls.Add(this.lblstrTTApplyToAllClear);
            this.Controls.Add(this.lblstrTTDisabled);
            this.Controls.Add(this.lblstrTTInactive);
            this.Controls.Add(this.lblstrTTActive);
            this.Controls.Add(this.lblstrTTMoveToName);
            this.Controls.Add(this.lblstrTTMoveToIcon);
            this.Controls.Add(this.lblstrTTMoveTo);
            this.Controls.Add(this.lblstrTTRunningApps);
            this.Controls.Add(this.lblstrTTName);
            this.Controls.Add(this.lblstrTTConfiguredDesktop);
            this.Controls.Add(this.lblstrTTCurrentDesktop);
            this.Controls.Add(this.pictureBoxClear);
            this.Controls.Add(this.pictureBoxRemove);
            this.Controls.Add(this.pictureBoxRestore);
            this.Controls.Add(this.pictureBoxSave);
            this.Controls.Add(this.lblstrClearAllDesktops);
            this.Controls.Add(this.lblstrClearThisDesktop);
            this.Controls.Add(this.lblstrHVError);
            this.Controls.Add(this.lblstrUntitledWindow);
            this.Controls.Add(this.pbBannerImageVD);
            this.Controls.Add(this.lblstrTTSwitchTo);
            this.Controls.Add(this.lblstrHKNextDesktop);
            this.Controls.Add(this.lblstrBannerText);
            this.Controls.Add(this.lblstrMenuName);
            this.Name = "StringHolder";
            ((System.ComponentModel.ISupportInitialize)(this.pbBannerImageVD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRestore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRemove)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxClear)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		internal System.Windows.Forms.Label lblstrBannerText;
		internal System.Windows.Forms.ImageList imageList;
        internal System.Windows.Forms.Label lblstrMenuName;
        internal System.Windows.Forms.PictureBox pbBannerImageVD;
		internal System.Windows.Forms.Label lblstrUntitledWindow;
		internal System.Windows.Forms.Label lblstrHVError;
		internal System.Windows.Forms.Label lblstrTTSwitchTo;
        internal System.Windows.Forms.Label lblstrHKNextDesktop;
        internal System.Windows.Forms.Label lblstrClearThisDesktop;
        internal System.Windows.Forms.Label lblstrClearAllDesktops;
		private System.Windows.Forms.PictureBox pictureBoxSave;
		private System.Windows.Forms.PictureBox pictureBoxRestore;
		private System.Windows.Forms.PictureBox pictureBoxRemove;
		private System.Windows.Forms.PictureBox pictureBoxClear;
		internal System.Windows.Forms.Label lblstrTTCurrentDesktop;
		internal System.Windows.Forms.Label lblstrTTConfiguredDesktop;
		internal System.Windows.Forms.Label lblstrTTName;
		internal System.Windows.Forms.Label lblstrTTRunningApps;
		internal System.Windows.Forms.Label lblstrTTMoveTo;
		internal System.Windows.Forms.Label lblstrTTMoveToIcon;
		internal System.Windows.Forms.Label lblstrTTMoveToName;
		internal System.Windows.Forms.Label lblstrTTActive;
		internal System.Windows.Forms.Label lblstrTTInactive;
		internal System.Windows.Forms.Label lblstrTTDisabled;
		internal System.Windows.Forms.Label lblstrTTApplyToAllClear;
		internal System.Windows.Forms.Label lblstrTTSave;
		internal System.Windows.Forms.Label lblstrTTRestore;
		internal System.Windows.Forms.Label lblstrTTRemove;
		internal System.Windows.Forms.Label lblstrTTClearTo;
		internal System.Windows.Forms.Label lblstrTTClearIcon;
		internal System.Windows.Forms.Label lblstrTTClearName;
		internal System.Windows.Forms.Label lblstrAppCount;
        internal System.Windows.Forms.Label lblstrDesktop;
        internal System.Windows.Forms.Label lblstrHKPreviousDesktop;
        internal System.Windows.Forms.Label lblstrHKSwitchToDesktop1;
        internal System.Windows.Forms.Label lblstrHKMoveAllToDesktop1;
        internal System.Windows.Forms.Label lblstrTTApplyToAll;
    }
}
