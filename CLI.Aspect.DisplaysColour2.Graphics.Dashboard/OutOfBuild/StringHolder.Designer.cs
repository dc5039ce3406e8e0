namespace VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Dashboard
{
    partial class StringHolder
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.lblstrTTReactivate = new System.Windows.Forms.Label();
            this.lblstrTTBrightReset = new System.Windows.Forms.Label();
            this.lblstrTTGamaReset = new System.Windows.Forms.Label();
            this.lblstrTTContrastSlider = new System.Windows.Forms.Label();
            this.lblstrTTBrightSlider = new System.Windows.Forms.Label();
            this.lblstrTTContrastReset = new System.Windows.Forms.Label();
            this.lblstrTTGamaSlider = new System.Windows.Forms.Label();
            this.lblstrTTDesktopPreview = new System.Windows.Forms.Label();
            this.lblstrAllChannels = new System.Windows.Forms.Label();
            this.lblstrRed = new System.Windows.Forms.Label();
            this.lblstrGreen = new System.Windows.Forms.Label();
            this.lblstrBlue = new System.Windows.Forms.Label();
            this.lblstrDesktop = new System.Windows.Forms.Label();
            this.lblStrTTPCStandard = new System.Windows.Forms.Label();
            this.lblStrTTMSMCE = new System.Windows.Forms.Label();
            this.lblstrTTColourModeDesktop = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblstrBannerText
            // 
            resources.ApplyResources(this.lblstrBannerText, "lblstrBannerText");
            this.lblstrBannerText.Name = "lblstrBannerText";
            // 
            // lblstrTTReactivate
            // 
            resources.ApplyResources(this.lblstrTTReactivate, "lblstrTTReactivate");
            this.lblstrTTReactivate.Name = "lblstrTTReactivate";
            // 
            // lblstrTTBrightReset
            // 
            resources.ApplyResources(this.lblstrTTBrightReset, "lblstrTTBrightReset");
            this.lblstrTTBrightReset.Name = "lblstrTTBrightReset";
            // 
            // lblstrTTGamaReset
            // 
            resources.ApplyResources(this.lblstrTTGamaReset, "lblstrTTGamaReset");
            this.lblstrTTGamaReset.Name = "lblstrTTGamaReset";
            // 
            // lblstrTTContrastSlider
            // 
            resources.ApplyResources(this.lblstrTTContrastSlider, "lblstrTTContrastSlider");
            this.lblstrTTContrastSlider.Name = "lblstrTTContrastSlider";
            // 
            // lblstrTTBrightSlider
            // 
            resources.ApplyResources(this.lblstrTTBrightSlider, "lblstrTTBrightSlider");
            this.lblstrTTBrightSlider.Name = "lblstrTTBrightSlider";
            // 
            // lblstrTTContrastReset
            // 
            resources.ApplyResources(this.lblstrTTContrastReset, "lblstrTTContrastReset");
            this.lblstrTTContrastReset.Name = "lblstrTTContrastReset";
            // 
            // lblstrTTGamaSlider
            // 
            resources.ApplyResources(this.lblstrTTGamaSlider, "lblstrTTGamaSlider");
            this.lblstrTTGamaSlider.Name = "lblstrTTGamaSlider";
            // 
            // lblstrTTDesktopPreview
            // 
            resources.ApplyResources(this.lblstrTTDesktopPreview, "lblstrTTDesktopPreview");
            this.lblstrTTDesktopPreview.Name = "lblstrTTDesktopPreview";
            this.lblstrTTDesktopPreview.Tag = "";
            // 
            // lblstrAllChannels
            // 
            resources.ApplyResources(this.lblstrAllChannels, "lblstrAllChannels");
            this.lblstrAllChannels.Name = "lblstrAllChannels";
            // 
            // lblstrRed
            // 
            resources.ApplyResources(this.lblstrRed, "lblstrRed");
            this.lblstrRed.Name = "lblstrRed";
            // 
            // lblstrGreen
            // 
            resources.ApplyResources(this.lblstrGreen, "lblstrGreen");
            this.lblstrGreen.Name = "lblstrGreen";
            // 
            // lblstrBlue
            // 
            resources.ApplyResources(this.lblstrBlue, "lblstrBlue");
            this.lblstrBlue.Name = "lblstrBlue";
            // 
            // lblstrDesktop
            // 
            resources.ApplyResources(this.lblstrDesktop, "lblstrDesktop");
            this.lblstrDesktop.Name = "lblstrDesktop";
            // 
            // lblStrTTPCStandard
            // 
            resources.ApplyResources(this.lblStrTTPCStandard, "lblStrTTPCStandard");
            this.lblStrTTPCStandard.Name = "lblStrTTPCStandard";
            // 
            // lblStrTTMSMCE
            // 
            resources.ApplyResources(this.lblStrTTMSMCE, "lblStrTTMSMCE");
            this.lblStrTTMSMCE.Name = "lblStrTTMSMCE";
            // 
            // lblstrTTColourModeDesktop
            // 
            resources.ApplyResources(this.lblstrTTColourModeDesktop, "lblstrTTColourModeDesktop");
            this.lblstrTTColourModeDesktop.Name = "lblstrTTColourModeDesktop";
            // 
            // StringHolder
            // 
            this.Controls.Add(this.lblstrTTColourModeDesktop);
            this.Controls.Add(this.lblStrTTMSMCE);
            this.Controls.Add(this.lblStrTTPCStandard);
            this.Controls.Add(this.lblstrTTReactivate);
            this.Controls.Add(this.lblstrTTBrightReset);
            this.Controls.Add(this.lblstrTTGamaReset);
            this.Controls.Add(this.lblstrTTContrastSlider);
            this.Controls.Add(this.lblstrTTBrightSlider);
            this.Controls.Add(this.lblstrTTContrastReset);
            this.Controls.Add(this.lblstrTTGamaSlider);
            this.Controls.Add(this.lblstrTTDesktopPreview);
            this.Controls.Add(this.lblstrAllChannels);
            this.Controls.Add(this.lblstrRed);
            this.Controls.Add(this.lblstrGreen);
            this.Controls.Add(this.lblstrBlue);
            this.Controls.Add(this.lblstrDesktop);
            this.Controls.Add(this.lblstrBannerText);
            resources.ApplyResources(this, "$this");
            this.Name = "StringHolder";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
