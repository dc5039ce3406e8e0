/*
 * Fills labels, a banner picture box and an image list from this type's resources, so other code
 * can read their localized text and images through the internal fields. The constructor first
 * builds the controls, then passes the whole control to a resource manager.
 */
namespace VELVIVEX.CLI.Aspect.PowerPlay3.Graphics.Dashboard
{
	using System.Windows.Forms;

	internal sealed class StringHolder : UserControl
	{
		internal Label lblstrBannerText;
		internal Label lblstrMenuName;
		internal System.Windows.Forms.ImageList ilNodeImage;
		internal System.Windows.Forms.PictureBox pbBannerImage;
		internal System.Windows.Forms.Label lblstrDisabled;
		internal System.Windows.Forms.Label lblstrOptimalBatteryLife;
		internal System.Windows.Forms.Label lblstrHighBatteryLife;
		internal System.Windows.Forms.Label lblstrBalanced;
		internal System.Windows.Forms.Label lblstrHighPerformance;
		internal System.Windows.Forms.Label lblstrOptimalPerformance;
		internal System.Windows.Forms.Label lblstrPluggedIn;
		internal System.Windows.Forms.Label lblstrHighBattery;
		internal System.Windows.Forms.Label lblstrLowBattery;
		internal System.Windows.Forms.Label lblstrRunningBattery;
		internal System.Windows.Forms.Label lblstrTTtbPluggedIn;
		internal System.Windows.Forms.Label lblstrTTtbHighBattery;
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
		/// <summary>
		/// Owns the image list, so disposing this container also releases the images.
		/// </summary>
		private System.ComponentModel.IContainer components;

		internal StringHolder()
		{
			// Runs first so every child control exists before the control goes to the resource
			// manager below.
			this.InitializeComponent();
			ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);
		}

		protected override void Dispose(bool disposing)
		{
			// Disposable children are released only when disposing is true and initialization has
			// created the container.
			if (disposing && components != null)
			{
				this.components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Each child takes its properties from the resource entry named after it. The image list
		/// loads its images from a serialized stream. Layout stays suspended until every control
		/// has been added.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VELVIVEX.CLI.Aspect.PowerPlay3.Graphics.Dashboard.StringHolder));
			this.lblstrBannerText = new System.Windows.Forms.Label();
			this.lblstrMenuName = new System.Windows.Forms.Label();
			this.ilNodeImage = new System.Windows.Forms.ImageList(this.components);
			this.pbBannerImage = new System.Windows.Forms.PictureBox();
			this.lblstrDisabled = new System.Windows.Forms.Label();
			this.lblstrTTtbPluggedIn = new System.Windows.Forms.Label();
			this.lblstrTTtbHighBattery = new System.Windows.Forms.Label();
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
			this.lblstrOptimalPerformance = new System.Windows.Forms.Label();
			this.lblstrPluggedIn = new System.Windows.Forms.Label();
			this.lblstrHighBattery = new System.Windows.Forms.Label();
			this.lblstrLowBattery = new System.Windows.Forms.Label();
			this.lblstrRunningBattery = new System.Windows.Forms.Label();
			this.lblstrTTcbEnableVariBright = new System.Windows.Forms.Label();
			this.lblstrEnablePowerPlay = new System.Windows.Forms.Label();
			this.lblstrDisablePowerPlay = new System.Windows.Forms.Label();
			this.lblstrNotConnected = new System.Windows.Forms.Label();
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
			// lblstrTTtbHighBattery
			// 
			resources.ApplyResources(this.lblstrTTtbHighBattery, "lblstrTTtbHighBattery");
			this.lblstrTTtbHighBattery.Name = "lblstrTTtbHighBattery";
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
			// lblstrOptimalPerformance
			// 
			resources.ApplyResources(this.lblstrOptimalPerformance, "lblstrOptimalPerformance");
			this.lblstrOptimalPerformance.Name = "lblstrOptimalPerformance";
			// 
			// lblstrPluggedIn
			// 
			resources.ApplyResources(this.lblstrPluggedIn, "lblstrPluggedIn");
			this.lblstrPluggedIn.Name = "lblstrPluggedIn";
			// 
			// lblstrHighBattery
			// 
			resources.ApplyResources(this.lblstrHighBattery, "lblstrHighBattery");
			this.lblstrHighBattery.Name = "lblstrHighBattery";
			// 
			// lblstrLowBattery
			// 
			resources.ApplyResources(this.lblstrLowBattery, "lblstrLowBattery");
			this.lblstrLowBattery.Name = "lblstrLowBattery";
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
			// StringHolder
			// 
			this.Controls.Add(this.lblstrNotConnected);
			this.Controls.Add(this.lblstrDisablePowerPlay);
			this.Controls.Add(this.lblstrEnablePowerPlay);
			this.Controls.Add(this.lblstrTTcbEnableVariBright);
			this.Controls.Add(this.lblstrRunningBattery);
			this.Controls.Add(this.lblstrLowBattery);
			this.Controls.Add(this.lblstrHighBattery);
			this.Controls.Add(this.lblstrPluggedIn);
			this.Controls.Add(this.lblstrOptimalPerformance);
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
			this.Controls.Add(this.lblstrTTtbHighBattery);
			this.Controls.Add(this.lblstrTTtbPluggedIn);
			this.Controls.Add(this.lblstrDisabled);
			this.Controls.Add(this.pbBannerImage);
			this.Controls.Add(this.lblstrMenuName);
			this.Controls.Add(this.lblstrBannerText);
			resources.ApplyResources(this, "$this");
			this.Name = "StringHolder";
			((System.ComponentModel.ISupportInitialize)(this.pbBannerImage)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
