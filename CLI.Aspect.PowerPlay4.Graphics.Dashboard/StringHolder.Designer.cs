namespace VELVIVEX.CLI.Aspect.PowerPlay4.Graphics.Dashboard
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringHolder));
            this.lblstrBannerText = new System.Windows.Forms.Label();
            this.lblstrMenuName = new System.Windows.Forms.Label();
            this.ilNodeImage = new System.Windows.Forms.ImageList(this.components);
            this.pbBannerImage = new System.Windows.Forms.PictureBox();
            this.lblstrDisabled = new System.Windows.Forms.Label();
            this.lblstrTTtbPluggedIn = new System.Windows.Forms.Label();
            this.lblstrTTtbBattery = new System.Windows.Forms.Label();
            this.lblstrTTtbLowBattery = new System.Windows.Forms.Label();
            this.lblstrTTcbEnablePowerPlay = new System.Windows.Forms.Label();
            this.lblstrTTcbAllowColorDepthReduction = new System.Windows.Forms.Label();
            this.lblstrTTcbAllowRefreshRateReduction = new System.Windows.Forms.Label();
            this.lblstrTTvsbLevel = new System.Windows.Forms.Label();
            this.lblstrTTtbBatteryLevelPercentage = new System.Windows.Forms.Label();
            this.lblstrOptimalBatteryLife = new System.Windows.Forms.Label();
            this.lblstrHighBatteryLife = new System.Windows.Forms.Label();
            this.lblstrBalanced = new System.Windows.Forms.Label();
            this.lblstrHighPerformance = new System.Windows.Forms.Label();
            this.lblstrMaxlPerformance = new System.Windows.Forms.Label();
            this.lblstrPluggedIn = new System.Windows.Forms.Label();
            this.lblstrBattery = new System.Windows.Forms.Label();
            this.lblstrRunningBattery = new System.Windows.Forms.Label();
            this.lblstrTTcbEnableVariBright = new System.Windows.Forms.Label();
            this.lblstrEnablePowerPlay = new System.Windows.Forms.Label();
            this.lblstrDisablePowerPlay = new System.Windows.Forms.Label();
            this.lblstrNotConnected = new System.Windows.Forms.Label();
            this.lblstrTTtbVariBright = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbBannerImage)).BeginInit();
            this.SuspendLayout();
            // 
            // lblstrBannerText
            // 
            resources.ApplyResources(this.lblstrBannerText, "lblstrBannerText");
            this.lblstrBannerText.Name = "lblstrBannerText";
            // 
            // lblstrMenuName
            // 
            resources.ApplyResources(this.lblstrMenuName, "lblstrMenuName");
            this.lblstrMenuName.Name = "lblstrMenuName";
            // 
            // ilNodeImage
            // 
            this.ilNodeImage.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilNodeImage.ImageStream")));
            this.ilNodeImage.TransparentColor = System.Drawing.Color.Transparent;
            this.ilNodeImage.Images.SetKeyName(0, "PowerPlay.bmp");
            // 
            // pbBannerImage
            // 
            resources.ApplyResources(this.pbBannerImage, "pbBannerImage");
            this.pbBannerImage.Name = "pbBannerImage";
            this.pbBannerImage.TabStop = false;
            // 
            // lblstrDisabled
            // 
            resources.ApplyResources(this.lblstrDisabled, "lblstrDisabled");
            this.lblstrDisabled.Name = "lblstrDisabled";
            // 
            // lblstrTTtbPluggedIn
            // 
            resources.ApplyResources(this.lblstrTTtbPluggedIn, "lblstrTTtbPluggedIn");
            this.lblstrTTtbPluggedIn.Name = "lblstrTTtbPluggedIn";
            // 
            // lblstrTTtbBattery
            // 
            resources.ApplyResources(this.lblstrTTtbBattery, "lblstrTTtbBattery");
            this.lblstrTTtbBattery.Name = "lblstrTTtbBattery";
            // 
            // lblstrTTtbLowBattery
            // 
            resources.ApplyResources(this.lblstrTTtbLowBattery, "lblstrTTtbLowBattery");
            this.lblstrTTtbLowBattery.Name = "lblstrTTtbLowBattery";
            // 
            // lblstrTTcbEnablePowerPlay
            // 
            resources.ApplyResources(this.lblstrTTcbEnablePowerPlay, "lblstrTTcbEnablePowerPlay");
            this.lblstrTTcbEnablePowerPlay.Name = "lblstrTTcbEnablePowerPlay";
            // 
            // lblstrTTcbAllowColorDepthReduction
            // 
            resources.ApplyResources(this.lblstrTTcbAllowColorDepthReduction, "lblstrTTcbAllowColorDepthReduction");
            this.lblstrTTcbAllowColorDepthReduction.Name = "lblstrTTcbAllowColorDepthReduction";
            // 
            // lblstrTTcbAllowRefreshRateReduction
            // 
            resources.ApplyResources(this.lblstrTTcbAllowRefreshRateReduction, "lblstrTTcbAllowRefreshRateReduction");
            this.lblstrTTcbAllowRefreshRateReduction.Name = "lblstrTTcbAllowRefreshRateReduction";
            // 
            // lblstrTTvsbLevel
            // 
            resources.ApplyResources(this.lblstrTTvsbLevel, "lblstrTTvsbLevel");
            this.lblstrTTvsbLevel.Name = "lblstrTTvsbLevel";
            // 
            // lblstrTTtbBatteryLevelPercentage
            // 
            resources.ApplyResources(this.lblstrTTtbBatteryLevelPercentage, "lblstrTTtbBatteryLevelPercentage");
            this.lblstrTTtbBatteryLevelPercentage.Name = "lblstrTTtbBatteryLevelPercentage";
            // 
            // lblstrOptimalBatteryLife
            // 
            resources.ApplyResources(this.lblstrOptimalBatteryLife, "lblstrOptimalBatteryLife");
            this.lblstrOptimalBatteryLife.Name = "lblstrOptimalBatteryLife";
            // 
            // lblstrHighBatteryLife
            // 
            resources.ApplyResources(this.lblstrHighBatteryLife, "lblstrHighBatteryLife");
            this.lblstrHighBatteryLife.Name = "lblstrHighBatteryLife";
            // 
            // lblstrBalanced
            // 
            resources.ApplyResources(this.lblstrBalanced, "lblstrBalanced");
            this.lblstrBalanced.Name = "lblstrBalanced";
            // 
            // lblstrHighPerformance
            // 
            resources.ApplyResources(this.lblstrHighPerformance, "lblstrHighPerformance");
            this.lblstrHighPerformance.Name = "lblstrHighPerformance";
            // 
            // lblstrMaxlPerformance
            // 
            resources.ApplyResources(this.lblstrMaxlPerformance, "lblstrMaxlPerformance");
            this.lblstrMaxlPerformance.Name = "lblstrMaxlPerformance";
            // 
            // lblstrPluggedIn
            // 
            resources.ApplyResources(this.lblstrPluggedIn, "lblstrPluggedIn");
            this.lblstrPluggedIn.Name = "lblstrPluggedIn";
            // 
            // lblstrBattery
            // 
            resources.ApplyResources(this.lblstrBattery, "lblstrBattery");
            this.lblstrBattery.Name = "lblstrBattery";
            // 
            // lblstrRunningBattery
            // 
            resources.ApplyResources(this.lblstrRunningBattery, "lblstrRunningBattery");
            this.lblstrRunningBattery.Name = "lblstrRunningBattery";
            // 
            // lblstrTTcbEnableVariBright
            // 
            resources.ApplyResources(this.lblstrTTcbEnableVariBright, "lblstrTTcbEnableVariBright");
            this.lblstrTTcbEnableVariBright.Name = "lblstrTTcbEnableVariBright";
            // 
            // lblstrEnablePowerPlay
            // 
            resources.ApplyResources(this.lblstrEnablePowerPlay, "lblstrEnablePowerPlay");
            this.lblstrEnablePowerPlay.Name = "lblstrEnablePowerPlay";
            // 
            // lblstrDisablePowerPlay
            // 
            resources.ApplyResources(this.lblstrDisablePowerPlay, "lblstrDisablePowerPlay");
            this.lblstrDisablePowerPlay.Name = "lblstrDisablePowerPlay";
            // 
            // lblstrNotConnected
            // 
            resources.ApplyResources(this.lblstrNotConnected, "lblstrNotConnected");
            this.lblstrNotConnected.Name = "lblstrNotConnected";
            // 
            // lblstrTTtbVariBright
            // 
            resources.ApplyResources(this.lblstrTTtbVariBright, "lblstrTTtbVariBright");
            this.lblstrTTtbVariBright.Name = "lblstrTTtbVariBright";
            // 
            // StringHolder
            // 
            this.Controls.Add(this.lblstrTTtbVariBright);
            this.Controls.Add(this.pbBannerImage);
            this.Controls.Add(this.lblstrNotConnected);
            this.Controls.Add(this.lblstrDisablePowerPlay);
            this.Controls.Add(this.lblstrEnablePowerPlay);
            this.Controls.Add(this.lblstrTTcbEnableVariBright);
            this.Controls.Add(this.lblstrRunningBattery);
            this.Controls.Add(this.lblstrBattery);
            this.Controls.Add(this.lblstrPluggedIn);
            this.Controls.Add(this.lblstrMaxlPerformance);
            this.Controls.Add(this.lblstrHighPerformance);
            this.Controls.Add(this.lblstrBalanced);
            this.Controls.Add(this.lblstrHighBatteryLife);
            this.Controls.Add(this.lblstrOptimalBatteryLife);
            this.Controls.Add(this.lblstrTTtbBatteryLevelPercentage);
            this.Controls.Add(this.lblstrTTvsbLevel);
            this.Controls.Add(this.lblstrTTcbAllowRefreshRateReduction);
            this.Controls.Add(this.lblstrTTcbAllowColorDepthReduction);
            this.Controls.Add(this.lblstrTTcbEnablePowerPlay);
            this.Controls.Add(this.lblstrTTtbLowBattery);
            this.Controls.Add(this.lblstrTTtbBattery);
            this.Controls.Add(this.lblstrTTtbPluggedIn);
            this.Controls.Add(this.lblstrDisabled);
            this.Controls.Add(this.lblstrMenuName);
            this.Controls.Add(this.lblstrBannerText);
            resources.ApplyResources(this, "$this");
            this.Name = "StringHolder";
            ((System.ComponentModel.ISupportInitialize)(this.pbBannerImage)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        internal System.Windows.Forms.Label lblstrBannerText;
        internal System.Windows.Forms.Label lblstrMenuName;
        internal System.Windows.Forms.ImageList ilNodeImage;
        internal System.Windows.Forms.PictureBox pbBannerImage;
        internal System.Windows.Forms.Label lblstrDisabled;
        internal System.Windows.Forms.Label lblstrOptimalBatteryLife;
        internal System.Windows.Forms.Label lblstrHighBatteryLife;
        internal System.Windows.Forms.Label lblstrBalanced;
        internal System.Windows.Forms.Label lblstrHighPerformance;
        internal System.Windows.Forms.Label lblstrMaxlPerformance;
        internal System.Windows.Forms.Label lblstrPluggedIn;
        internal System.Windows.Forms.Label lblstrBattery;
        internal System.Windows.Forms.Label lblstrRunningBattery;
        internal System.Windows.Forms.Label lblstrTTtbPluggedIn;
        internal System.Windows.Forms.Label lblstrTTtbBattery;
        internal System.Windows.Forms.Label lblstrTTtbLowBattery;
        internal System.Windows.Forms.Label lblstrTTcbAllowColorDepthReduction;
        internal System.Windows.Forms.Label lblstrTTcbAllowRefreshRateReduction;
        internal System.Windows.Forms.Label lblstrTTvsbLevel;
        internal System.Windows.Forms.Label lblstrTTcbEnablePowerPlay;
        internal System.Windows.Forms.Label lblstrTTtbBatteryLevelPercentage;
        internal System.Windows.Forms.Label lblstrTTcbEnableVariBright;
        internal System.Windows.Forms.Label lblstrEnablePowerPlay;
        internal System.Windows.Forms.Label lblstrDisablePowerPlay;
        internal System.Windows.Forms.Label lblstrNotConnected;
        internal System.Windows.Forms.Label lblstrTTtbVariBright;
    }
}
