namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Wizard
{
    internal sealed class StringHolder : System.Windows.Forms.UserControl
    {
        internal System.Windows.Forms.PictureBox pbLogo;
        //UserControl overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        internal System.Windows.Forms.Label lblStrDisplaySettingsStepTitleVideo;
        internal System.Windows.Forms.Label lblStrDisplaySettingsStepDescriptionVideo;
        internal System.Windows.Forms.Label lblStrDisplaySettingsStepTitleDesktop;
        internal System.Windows.Forms.Label lblStrDisplaySettingsStepDescriptionDesktop;

        internal System.Windows.Forms.Label lblStrDesktopModeSelectionTaskTitle;
        internal System.Windows.Forms.Label lblStrDisplaySettingsTaskTitle;
        internal System.Windows.Forms.Label lblStrDesktopRotationTaskTitle;
        internal System.Windows.Forms.Label lblStrDesktopConfigurationTaskTitle;

        internal System.Windows.Forms.Label lblStrDetectionStepTitle;
        internal System.Windows.Forms.Label lblStrDetectionStepDescription;
        internal System.Windows.Forms.Label lblStrDesktopModeSelectionStepTitle;
        internal System.Windows.Forms.Label lblStrDesktopModeSelectionStepDescription;
        internal System.Windows.Forms.Label lblStrDesktopAreaStepTitle;
        internal System.Windows.Forms.Label lblStrDesktopAreaStepDescription;
        internal System.Windows.Forms.Label lblStrDesktopRotationStepTitle;
        internal System.Windows.Forms.Label lblStrDesktopConfigurationStepDescription;
        internal System.Windows.Forms.ImageList ilMenuIcon;
        internal System.Windows.Forms.Label lblStrMenuText;
        internal System.Windows.Forms.Label lblStrDesktopConfigurationStepTitle;
        internal System.Windows.Forms.Label lblStrDesktopRotationStepDescription;
        internal System.Windows.Forms.Label lblStrDesktopModeSelectionTaskDescription;
        internal System.Windows.Forms.Label lblStrDisplaySettingsTaskDescription;
        internal System.Windows.Forms.Label lblStrDesktopRotationTaskDescription;
        internal System.Windows.Forms.Label lblStrDesktopConfigurationTaskDescription;
        internal System.Windows.Forms.Label lblStrDesktopModeSelectionTaskUnavailable;
        internal System.Windows.Forms.Label lblStrDisplaySettingsTaskUnavailable;
        internal System.Windows.Forms.Label lblStrDesktopRotationTaskUnavailable;
        internal System.Windows.Forms.Label lblStrDesktopConfigurationTaskUnavailable;
        internal System.Windows.Forms.Label lblStrEasyTaskTitle;
        internal System.Windows.Forms.Label lblStrTaskDescription;   

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;
        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        internal StringHolder()
        {
            InitializeComponent();
        }
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(StringHolder));
            this.pbLogo = new System.Windows.Forms.PictureBox();
            this.lblStrDesktopModeSelectionStepTitle = new System.Windows.Forms.Label();
            this.lblStrDesktopModeSelectionStepDescription = new System.Windows.Forms.Label();
            this.lblStrDesktopAreaStepTitle = new System.Windows.Forms.Label();
            this.lblStrDesktopAreaStepDescription = new System.Windows.Forms.Label();
            this.lblStrDesktopRotationStepTitle = new System.Windows.Forms.Label();
            this.lblStrDesktopRotationStepDescription = new System.Windows.Forms.Label();
            this.lblStrDesktopConfigurationStepTitle = new System.Windows.Forms.Label();
            this.lblStrDesktopConfigurationStepDescription = new System.Windows.Forms.Label();
            this.lblStrDisplaySettingsStepTitleVideo = new System.Windows.Forms.Label();
            this.lblStrDisplaySettingsStepDescriptionVideo = new System.Windows.Forms.Label();
            this.lblStrDisplaySettingsStepTitleDesktop = new System.Windows.Forms.Label();
            this.lblStrDisplaySettingsStepDescriptionDesktop = new System.Windows.Forms.Label();
            this.lblStrDesktopModeSelectionTaskTitle = new System.Windows.Forms.Label();
            this.lblStrDisplaySettingsTaskTitle = new System.Windows.Forms.Label();
            this.lblStrDesktopRotationTaskTitle = new System.Windows.Forms.Label();
            this.lblStrDesktopConfigurationTaskTitle = new System.Windows.Forms.Label();
            this.lblStrDetectionStepTitle = new System.Windows.Forms.Label();
            this.lblStrDetectionStepDescription = new System.Windows.Forms.Label();
            this.ilMenuIcon = new System.Windows.Forms.ImageList(this.components);
            this.lblStrMenuText = new System.Windows.Forms.Label();
            this.lblStrDesktopModeSelectionTaskDescription = new System.Windows.Forms.Label();
            this.lblStrDisplaySettingsTaskDescription = new System.Windows.Forms.Label();
            this.lblStrDesktopRotationTaskDescription = new System.Windows.Forms.Label();
            this.lblStrDesktopConfigurationTaskDescription = new System.Windows.Forms.Label();
            this.lblStrDesktopModeSelectionTaskUnavailable = new System.Windows.Forms.Label();
            this.lblStrDisplaySettingsTaskUnavailable = new System.Windows.Forms.Label();
            this.lblStrDesktopRotationTaskUnavailable = new System.Windows.Forms.Label();
            this.lblStrDesktopConfigurationTaskUnavailable = new System.Windows.Forms.Label();
            this.lblStrEasyTaskTitle = new System.Windows.Forms.Label();
            this.lblStrTaskDescription = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            //pbLogo
            //
            this.pbLogo.Font = ((System.Drawing.Font)(resources.GetObject("pbLogo.Font")));
            this.pbLogo.Image = ((System.Drawing.Image)(resources.GetObject("pbLogo.Image")));
            this.pbLogo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pbLogo.Location = ((System.Drawing.Point)(resources.GetObject("pbLogo.Location")));
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pbLogo.RightToLeft")));
            this.pbLogo.Size = ((System.Drawing.Size)(resources.GetObject("pbLogo.Size")));
            this.pbLogo.TabIndex = 22;
            this.pbLogo.TabStop = false;
            this.pbLogo.Text = resources.GetString("pbLogo.Text");
            //
            //lblStrDesktopModeSelectionStepTitle
            //
            this.lblStrDesktopModeSelectionStepTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblStrDesktopModeSelectionStepTitle.Font = ((System.Drawing.Font)(resources.GetObject("lblStrDesktopModeSelectionStepTitle.Font")));
            this.lblStrDesktopModeSelectionStepTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblStrDesktopModeSelectionStepTitle.Location = ((System.Drawing.Point)(resources.GetObject("lblStrDesktopModeSelectionStepTitle.Location")));
            this.lblStrDesktopModeSelectionStepTitle.Name = "lblStrDesktopModeSelectionStepTitle";
            this.lblStrDesktopModeSelectionStepTitle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblStrDesktopModeSelectionStepTitle.RightToLeft")));
            this.lblStrDesktopModeSelectionStepTitle.Size = ((System.Drawing.Size)(resources.GetObject("lblStrDesktopModeSelectionStepTitle.Size")));
            this.lblStrDesktopModeSelectionStepTitle.TabIndex = 105;
            this.lblStrDesktopModeSelectionStepTitle.Text = resources.GetString("lblStrDesktopModeSelectionStepTitle.Text");
            this.lblStrDesktopModeSelectionStepTitle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStrDesktopModeSelectionStepTitle.TextAlign")));
            //
            //lblStrDesktopModeSelectionStepDescription
            //
            this.lblStrDesktopModeSelectionStepDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblStrDesktopModeSelectionStepDescription.Font = ((System.Drawing.Font)(resources.GetObject("lblStrDesktopModeSelectionStepDescription.Font")));
            this.lblStrDesktopModeSelectionStepDescription.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblStrDesktopModeSelectionStepDescription.Location = ((System.Drawing.Point)(resources.GetObject("lblStrDesktopModeSelectionStepDescription.Location")));
            this.lblStrDesktopModeSelectionStepDescription.Name = "lblStrDesktopModeSelectionStepDescription";
            this.lblStrDesktopModeSelectionStepDescription.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblStrDesktopModeSelectionStepDescription.RightToLeft")));
            this.lblStrDesktopModeSelectionStepDescription.Size = ((System.Drawing.Size)(resources.GetObject("lblStrDesktopModeSelectionStepDescription.Size")));
            this.lblStrDesktopModeSelectionStepDescription.TabIndex = 106;
            this.lblStrDesktopModeSelectionStepDescription.Text = resources.GetString("lblStrDesktopModeSelectionStepDescription.Text");
            this.lblStrDesktopModeSelectionStepDescription.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStrDesktopModeSelectionStepDescription.TextAlign")));
            //
            //lblStrDesktopAreaStepTitle
            //
            this.lblStrDesktopAreaStepTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblStrDesktopAreaStepTitle.Font = ((System.Drawing.Font)(resources.GetObject("lblStrDesktopAreaStepTitle.Font")));
            this.lblStrDesktopAreaStepTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblStrDesktopAreaStepTitle.Location = ((System.Drawing.Point)(resources.GetObject("lblStrDesktopAreaStepTitle.Location")));
            this.lblStrDesktopAreaStepTitle.Name = "lblStrDesktopAreaStepTitle";
            this.lblStrDesktopAreaStepTitle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblStrDesktopAreaStepTitle.RightToLeft")));
            this.lblStrDesktopAreaStepTitle.Size = ((System.Drawing.Size)(resources.GetObject("lblStrDesktopAreaStepTitle.Size")));
            this.lblStrDesktopAreaStepTitle.TabIndex = 111;
            this.lblStrDesktopAreaStepTitle.Text = resources.GetString("lblStrDesktopAreaStepTitle.Text");
            this.lblStrDesktopAreaStepTitle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStrDesktopAreaStepTitle.TextAlign")));
            //
            //lblStrDesktopAreaStepDescription
            //
            this.lblStrDesktopAreaStepDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblStrDesktopAreaStepDescription.Font = ((System.Drawing.Font)(resources.GetObject("lblStrDesktopAreaStepDescription.Font")));
            this.lblStrDesktopAreaStepDescription.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblStrDesktopAreaStepDescription.Location = ((System.Drawing.Point)(resources.GetObject("lblStrDesktopAreaStepDescription.Location")));
            this.lblStrDesktopAreaStepDescription.Name = "lblStrDesktopAreaStepDescription";
            this.lblStrDesktopAreaStepDescription.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblStrDesktopAreaStepDescription.RightToLeft")));
            this.lblStrDesktopAreaStepDescription.Size = ((System.Drawing.Size)(resources.GetObject("lblStrDesktopAreaStepDescription.Size")));
            this.lblStrDesktopAreaStepDescription.TabIndex = 112;
            this.lblStrDesktopAreaStepDescription.Text = resources.GetString("lblStrDesktopAreaStepDescription.Text");
            this.lblStrDesktopAreaStepDescription.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStrDesktopAreaStepDescription.TextAlign")));
            //
            //lblStrDesktopRotationStepTitle
            //
            this.lblStrDesktopRotationStepTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblStrDesktopRotationStepTitle.Font = ((System.Drawing.Font)(resources.GetObject("lblStrDesktopRotationStepTitle.Font")));
            this.lblStrDesktopRotationStepTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblStrDesktopRotationStepTitle.Location = ((System.Drawing.Point)(resources.GetObject("lblStrDesktopRotationStepTitle.Location")));
            this.lblStrDesktopRotationStepTitle.Name = "lblStrDesktopRotationStepTitle";
            this.lblStrDesktopRotationStepTitle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblStrDesktopRotationStepTitle.RightToLeft")));
            this.lblStrDesktopRotationStepTitle.Size = ((System.Drawing.Size)(resources.GetObject("lblStrDesktopRotationStepTitle.Size")));
            this.lblStrDesktopRotationStepTitle.TabIndex = 113;
            this.lblStrDesktopRotationStepTitle.Text = resources.GetString("lblStrDesktopRotationStepTitle.Text");
            this.lblStrDesktopRotationStepTitle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStrDesktopRotationStepTitle.TextAlign")));
            //
            //lblStrDesktopRotationStepDescription
            //
            this.lblStrDesktopRotationStepDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblStrDesktopRotationStepDescription.Font = ((System.Drawing.Font)(resources.GetObject("lblStrDesktopRotationStepDescription.Font")));
            this.lblStrDesktopRotationStepDescription.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblStrDesktopRotationStepDescription.Location = ((System.Drawing.Point)(resources.GetObject("lblStrDesktopRotationStepDescription.Location")));
            this.lblStrDesktopRotationStepDescription.Name = "lblStrDesktopRotationStepDescription";
            this.lblStrDesktopRotationStepDescription.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblStrDesktopRotationStepDescription.RightToLeft")));
            this.lblStrDesktopRotationStepDescription.Size = ((System.Drawing.Size)(resources.GetObject("lblStrDesktopRotationStepDescription.Size")));
            this.lblStrDesktopRotationStepDescription.TabIndex = 114;
            this.lblStrDesktopRotationStepDescription.Text = resources.GetString("lblStrDesktopRotationStepDescription.Text");
            this.lblStrDesktopRotationStepDescription.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStrDesktopRotationStepDescription.TextAlign")));
            //
            //lblStrDesktopConfigurationStepTitle
            //
            this.lblStrDesktopConfigurationStepTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblStrDesktopConfigurationStepTitle.Font = ((System.Drawing.Font)(resources.GetObject("lblStrDesktopConfigurationStepTitle.Font")));
            this.lblStrDesktopConfigurationStepTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblStrDesktopConfigurationStepTitle.Location = ((System.Drawing.Point)(resources.GetObject("lblStrDesktopConfigurationStepTitle.Location")));
            this.lblStrDesktopConfigurationStepTitle.Name = "lblStrDesktopConfigurationStepTitle";
            this.lblStrDesktopConfigurationStepTitle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblStrDesktopConfigurationStepTitle.RightToLeft")));
            this.lblStrDesktopConfigurationStepTitle.Size = ((System.Drawing.Size)(resources.GetObject("lblStrDesktopConfigurationStepTitle.Size")));
            this.lblStrDesktopConfigurationStepTitle.TabIndex = 115;
            this.lblStrDesktopConfigurationStepTitle.Text = resources.GetString("lblStrDesktopConfigurationStepTitle.Text");
            this.lblStrDesktopConfigurationStepTitle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStrDesktopConfigurationStepTitle.TextAlign")));
            //
            //lblStrDesktopConfigurationStepDescription
            //
            this.lblStrDesktopConfigurationStepDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblStrDesktopConfigurationStepDescription.Font = ((System.Drawing.Font)(resources.GetObject("lblStrDesktopConfigurationStepDescription.Font")));
            this.lblStrDesktopConfigurationStepDescription.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblStrDesktopConfigurationStepDescription.Location = ((System.Drawing.Point)(resources.GetObject("lblStrDesktopConfigurationStepDescription.Location")));
            this.lblStrDesktopConfigurationStepDescription.Name = "lblStrDesktopConfigurationStepDescription";
            this.lblStrDesktopConfigurationStepDescription.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblStrDesktopConfigurationStepDescription.RightToLeft")));
            this.lblStrDesktopConfigurationStepDescription.Size = ((System.Drawing.Size)(resources.GetObject("lblStrDesktopConfigurationStepDescription.Size")));
            this.lblStrDesktopConfigurationStepDescription.TabIndex = 116;
            this.lblStrDesktopConfigurationStepDescription.Text = resources.GetString("lblStrDesktopConfigurationStepDescription.Text");
            this.lblStrDesktopConfigurationStepDescription.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStrDesktopConfigurationStepDescription.TextAlign")));
            //
            //lblStrDisplaySettingsStepTitleVideo
            //
            this.lblStrDisplaySettingsStepTitleVideo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblStrDisplaySettingsStepTitleVideo.Font = ((System.Drawing.Font)(resources.GetObject("lblStrDisplaySettingsStepTitleVideo.Font")));
            this.lblStrDisplaySettingsStepTitleVideo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblStrDisplaySettingsStepTitleVideo.Location = ((System.Drawing.Point)(resources.GetObject("lblStrDisplaySettingsStepTitleVideo.Location")));
            this.lblStrDisplaySettingsStepTitleVideo.Name = "lblStrDisplaySettingsStepTitleVideo";
            this.lblStrDisplaySettingsStepTitleVideo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblStrDisplaySettingsStepTitleVideo.RightToLeft")));
            this.lblStrDisplaySettingsStepTitleVideo.Size = ((System.Drawing.Size)(resources.GetObject("lblStrDisplaySettingsStepTitleVideo.Size")));
            this.lblStrDisplaySettingsStepTitleVideo.TabIndex = 120;
            this.lblStrDisplaySettingsStepTitleVideo.Text = resources.GetString("lblStrDisplaySettingsStepTitleVideo.Text");
            this.lblStrDisplaySettingsStepTitleVideo.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStrDisplaySettingsStepTitleVideo.TextAlign")));
            //
            //lblStrDisplaySettingsStepDescriptionVideo
            //
            this.lblStrDisplaySettingsStepDescriptionVideo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblStrDisplaySettingsStepDescriptionVideo.Font = ((System.Drawing.Font)(resources.GetObject("lblStrDisplaySettingsStepDescriptionVideo.Font")));
            this.lblStrDisplaySettingsStepDescriptionVideo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblStrDisplaySettingsStepDescriptionVideo.Location = ((System.Drawing.Point)(resources.GetObject("lblStrDisplaySettingsStepDescriptionVideo.Location")));
            this.lblStrDisplaySettingsStepDescriptionVideo.Name = "lblStrDisplaySettingsStepDescriptionVideo";
            this.lblStrDisplaySettingsStepDescriptionVideo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblStrDisplaySettingsStepDescriptionVideo.RightToLeft")));
            this.lblStrDisplaySettingsStepDescriptionVideo.Size = ((System.Drawing.Size)(resources.GetObject("lblStrDisplaySettingsStepDescriptionVideo.Size")));
            this.lblStrDisplaySettingsStepDescriptionVideo.TabIndex = 119;
            this.lblStrDisplaySettingsStepDescriptionVideo.Text = resources.GetString("lblStrDisplaySettingsStepDescriptionVideo.Text");
            this.lblStrDisplaySettingsStepDescriptionVideo.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStrDisplaySettingsStepDescriptionVideo.TextAlign")));
            this.lblStrDisplaySettingsStepDescriptionVideo.Visible = false;
            //
            //lblStrDisplaySettingsStepTitleDesktop
            //
            this.lblStrDisplaySettingsStepTitleDesktop.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblStrDisplaySettingsStepTitleDesktop.Font = ((System.Drawing.Font)(resources.GetObject("lblStrDisplaySettingsStepTitleDesktop.Font")));
            this.lblStrDisplaySettingsStepTitleDesktop.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblStrDisplaySettingsStepTitleDesktop.Location = ((System.Drawing.Point)(resources.GetObject("lblStrDisplaySettingsStepTitleDesktop.Location")));
            this.lblStrDisplaySettingsStepTitleDesktop.Name = "lblStrDisplaySettingsStepTitleDesktop";
            this.lblStrDisplaySettingsStepTitleDesktop.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblStrDisplaySettingsStepTitleDesktop.RightToLeft")));
            this.lblStrDisplaySettingsStepTitleDesktop.Size = ((System.Drawing.Size)(resources.GetObject("lblStrDisplaySettingsStepTitleDesktop.Size")));
            this.lblStrDisplaySettingsStepTitleDesktop.TabIndex = 117;
            this.lblStrDisplaySettingsStepTitleDesktop.Text = resources.GetString("lblStrDisplaySettingsStepTitleDesktop.Text");
            this.lblStrDisplaySettingsStepTitleDesktop.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStrDisplaySettingsStepTitleDesktop.TextAlign")));
            //
            //lblStrDisplaySettingsStepDescriptionDesktop
            //
            this.lblStrDisplaySettingsStepDescriptionDesktop.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblStrDisplaySettingsStepDescriptionDesktop.Font = ((System.Drawing.Font)(resources.GetObject("lblStrDisplaySettingsStepDescriptionDesktop.Font")));
            this.lblStrDisplaySettingsStepDescriptionDesktop.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblStrDisplaySettingsStepDescriptionDesktop.Location = ((System.Drawing.Point)(resources.GetObject("lblStrDisplaySettingsStepDescriptionDesktop.Location")));
            this.lblStrDisplaySettingsStepDescriptionDesktop.Name = "lblStrDisplaySettingsStepDescriptionDesktop";
            this.lblStrDisplaySettingsStepDescriptionDesktop.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblStrDisplaySettingsStepDescriptionDesktop.RightToLeft")));
            this.lblStrDisplaySettingsStepDescriptionDesktop.Size = ((System.Drawing.Size)(resources.GetObject("lblStrDisplaySettingsStepDescriptionDesktop.Size")));
            this.lblStrDisplaySettingsStepDescriptionDesktop.TabIndex = 118;
            this.lblStrDisplaySettingsStepDescriptionDesktop.Text = resources.GetString("lblStrDisplaySettingsStepDescriptionDesktop.Text");
            this.lblStrDisplaySettingsStepDescriptionDesktop.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStrDisplaySettingsStepDescriptionDesktop.TextAlign")));
            //
            //lblStrDesktopModeSelectionTaskTitle
            //
            this.lblStrDesktopModeSelectionTaskTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblStrDesktopModeSelectionTaskTitle.Font = ((System.Drawing.Font)(resources.GetObject("lblStrDesktopModeSelectionTaskTitle.Font")));
            this.lblStrDesktopModeSelectionTaskTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblStrDesktopModeSelectionTaskTitle.Location = ((System.Drawing.Point)(resources.GetObject("lblStrDesktopModeSelectionTaskTitle.Location")));
            this.lblStrDesktopModeSelectionTaskTitle.Name = "lblStrDesktopModeSelectionTaskTitle";
            this.lblStrDesktopModeSelectionTaskTitle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblStrDesktopModeSelectionTaskTitle.RightToLeft")));
            this.lblStrDesktopModeSelectionTaskTitle.Size = ((System.Drawing.Size)(resources.GetObject("lblStrDesktopModeSelectionTaskTitle.Size")));
            this.lblStrDesktopModeSelectionTaskTitle.TabIndex = 122;
            this.lblStrDesktopModeSelectionTaskTitle.Text = resources.GetString("lblStrDesktopModeSelectionTaskTitle.Text");
            this.lblStrDesktopModeSelectionTaskTitle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStrDesktopModeSelectionTaskTitle.TextAlign")));
            //
            //lblStrDisplaySettingsTaskTitle
            //
            this.lblStrDisplaySettingsTaskTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblStrDisplaySettingsTaskTitle.Font = ((System.Drawing.Font)(resources.GetObject("lblStrDisplaySettingsTaskTitle.Font")));
            this.lblStrDisplaySettingsTaskTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblStrDisplaySettingsTaskTitle.Location = ((System.Drawing.Point)(resources.GetObject("lblStrDisplaySettingsTaskTitle.Location")));
            this.lblStrDisplaySettingsTaskTitle.Name = "lblStrDisplaySettingsTaskTitle";
            this.lblStrDisplaySettingsTaskTitle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblStrDisplaySettingsTaskTitle.RightToLeft")));
            this.lblStrDisplaySettingsTaskTitle.Size = ((System.Drawing.Size)(resources.GetObject("lblStrDisplaySettingsTaskTitle.Size")));
            this.lblStrDisplaySettingsTaskTitle.TabIndex = 123;
            this.lblStrDisplaySettingsTaskTitle.Text = resources.GetString("lblStrDisplaySettingsTaskTitle.Text");
            this.lblStrDisplaySettingsTaskTitle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStrDisplaySettingsTaskTitle.TextAlign")));
            //
            //lblStrDesktopRotationTaskTitle
            //
            this.lblStrDesktopRotationTaskTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblStrDesktopRotationTaskTitle.Font = ((System.Drawing.Font)(resources.GetObject("lblStrDesktopRotationTaskTitle.Font")));
            this.lblStrDesktopRotationTaskTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblStrDesktopRotationTaskTitle.Location = ((System.Drawing.Point)(resources.GetObject("lblStrDesktopRotationTaskTitle.Location")));
            this.lblStrDesktopRotationTaskTitle.Name = "lblStrDesktopRotationTaskTitle";
            this.lblStrDesktopRotationTaskTitle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblStrDesktopRotationTaskTitle.RightToLeft")));
            this.lblStrDesktopRotationTaskTitle.Size = ((System.Drawing.Size)(resources.GetObject("lblStrDesktopRotationTaskTitle.Size")));
            this.lblStrDesktopRotationTaskTitle.TabIndex = 124;
            this.lblStrDesktopRotationTaskTitle.Text = resources.GetString("lblStrDesktopRotationTaskTitle.Text");
            this.lblStrDesktopRotationTaskTitle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStrDesktopRotationTaskTitle.TextAlign")));
            //
            //lblStrDesktopConfigurationTaskTitle
            //
            this.lblStrDesktopConfigurationTaskTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblStrDesktopConfigurationTaskTitle.Font = ((System.Drawing.Font)(resources.GetObject("lblStrDesktopConfigurationTaskTitle.Font")));
            this.lblStrDesktopConfigurationTaskTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblStrDesktopConfigurationTaskTitle.Location = ((System.Drawing.Point)(resources.GetObject("lblStrDesktopConfigurationTaskTitle.Location")));
            this.lblStrDesktopConfigurationTaskTitle.Name = "lblStrDesktopConfigurationTaskTitle";
            this.lblStrDesktopConfigurationTaskTitle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblStrDesktopConfigurationTaskTitle.RightToLeft")));
            this.lblStrDesktopConfigurationTaskTitle.Size = ((System.Drawing.Size)(resources.GetObject("lblStrDesktopConfigurationTaskTitle.Size")));
            this.lblStrDesktopConfigurationTaskTitle.TabIndex = 125;
            this.lblStrDesktopConfigurationTaskTitle.Text = resources.GetString("lblStrDesktopConfigurationTaskTitle.Text");
            this.lblStrDesktopConfigurationTaskTitle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStrDesktopConfigurationTaskTitle.TextAlign")));
            //
            //lblStrDetectionStepTitle
            //
            this.lblStrDetectionStepTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblStrDetectionStepTitle.Font = ((System.Drawing.Font)(resources.GetObject("lblStrDetectionStepTitle.Font")));
            this.lblStrDetectionStepTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblStrDetectionStepTitle.Location = ((System.Drawing.Point)(resources.GetObject("lblStrDetectionStepTitle.Location")));
            this.lblStrDetectionStepTitle.Name = "lblStrDetectionStepTitle";
            this.lblStrDetectionStepTitle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblStrDetectionStepTitle.RightToLeft")));
            this.lblStrDetectionStepTitle.Size = ((System.Drawing.Size)(resources.GetObject("lblStrDetectionStepTitle.Size")));
            this.lblStrDetectionStepTitle.TabIndex = 126;
            this.lblStrDetectionStepTitle.Text = resources.GetString("lblStrDetectionStepTitle.Text");
            this.lblStrDetectionStepTitle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStrDetectionStepTitle.TextAlign")));
            //
            //lblStrDetectionStepDescription
            //
            this.lblStrDetectionStepDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblStrDetectionStepDescription.Font = ((System.Drawing.Font)(resources.GetObject("lblStrDetectionStepDescription.Font")));
            this.lblStrDetectionStepDescription.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblStrDetectionStepDescription.Location = ((System.Drawing.Point)(resources.GetObject("lblStrDetectionStepDescription.Location")));
            this.lblStrDetectionStepDescription.Name = "lblStrDetectionStepDescription";
            this.lblStrDetectionStepDescription.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblStrDetectionStepDescription.RightToLeft")));
            this.lblStrDetectionStepDescription.Size = ((System.Drawing.Size)(resources.GetObject("lblStrDetectionStepDescription.Size")));
            this.lblStrDetectionStepDescription.TabIndex = 127;
            this.lblStrDetectionStepDescription.Text = resources.GetString("lblStrDetectionStepDescription.Text");
            this.lblStrDetectionStepDescription.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStrDetectionStepDescription.TextAlign")));
            //
            //ilMenuIcon
            //
            this.ilMenuIcon.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.ilMenuIcon.ImageSize = new System.Drawing.Size(16, 16);
            this.ilMenuIcon.ImageStream = (System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilMenuIcon.ImageStream"));
            this.ilMenuIcon.TransparentColor = System.Drawing.Color.Transparent;
            //
            //lblStrMenuText
            //
            this.lblStrMenuText.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblStrMenuText.Font = ((System.Drawing.Font)(resources.GetObject("lblStrMenuText.Font")));
            this.lblStrMenuText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblStrMenuText.Location = ((System.Drawing.Point)(resources.GetObject("lblStrMenuText.Location")));
            this.lblStrMenuText.Name = "lblStrMenuText";
            this.lblStrMenuText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblStrMenuText.RightToLeft")));
            this.lblStrMenuText.Size = ((System.Drawing.Size)(resources.GetObject("lblStrMenuText.Size")));
            this.lblStrMenuText.TabIndex = 128;
            this.lblStrMenuText.Text = resources.GetString("lblStrMenuText.Text");
            this.lblStrMenuText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStrMenuText.TextAlign")));
            //
            //lblStrDesktopModeSelectionTaskDescription
            //
            this.lblStrDesktopModeSelectionTaskDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblStrDesktopModeSelectionTaskDescription.Font = ((System.Drawing.Font)(resources.GetObject("lblStrDesktopModeSelectionTaskDescription.Font")));
            this.lblStrDesktopModeSelectionTaskDescription.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblStrDesktopModeSelectionTaskDescription.Location = ((System.Drawing.Point)(resources.GetObject("lblStrDesktopModeSelectionTaskDescription.Location")));
            this.lblStrDesktopModeSelectionTaskDescription.Name = "lblStrDesktopModeSelectionTaskDescription";
            this.lblStrDesktopModeSelectionTaskDescription.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblStrDesktopModeSelectionTaskDescription.RightToLeft")));
            this.lblStrDesktopModeSelectionTaskDescription.Size = ((System.Drawing.Size)(resources.GetObject("lblStrDesktopModeSelectionTaskDescription.Size")));
            this.lblStrDesktopModeSelectionTaskDescription.TabIndex = 133;
            this.lblStrDesktopModeSelectionTaskDescription.Text = resources.GetString("lblStrDesktopModeSelectionTaskDescription.Text");
            this.lblStrDesktopModeSelectionTaskDescription.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStrDesktopModeSelectionTaskDescription.TextAlign")));
            //
            //lblStrDisplaySettingsTaskDescription
            //
            this.lblStrDisplaySettingsTaskDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblStrDisplaySettingsTaskDescription.Font = ((System.Drawing.Font)(resources.GetObject("lblStrDisplaySettingsTaskDescription.Font")));
            this.lblStrDisplaySettingsTaskDescription.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblStrDisplaySettingsTaskDescription.Location = ((System.Drawing.Point)(resources.GetObject("lblStrDisplaySettingsTaskDescription.Location")));
            this.lblStrDisplaySettingsTaskDescription.Name = "lblStrDisplaySettingsTaskDescription";
            this.lblStrDisplaySettingsTaskDescription.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblStrDisplaySettingsTaskDescription.RightToLeft")));
            this.lblStrDisplaySettingsTaskDescription.Size = ((System.Drawing.Size)(resources.GetObject("lblStrDisplaySettingsTaskDescription.Size")));
            this.lblStrDisplaySettingsTaskDescription.TabIndex = 134;
            this.lblStrDisplaySettingsTaskDescription.Text = resources.GetString("lblStrDisplaySettingsTaskDescription.Text");
            this.lblStrDisplaySettingsTaskDescription.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStrDisplaySettingsTaskDescription.TextAlign")));
            //
            //lblStrDesktopRotationTaskDescription
            //
            this.lblStrDesktopRotationTaskDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblStrDesktopRotationTaskDescription.Font = ((System.Drawing.Font)(resources.GetObject("lblStrDesktopRotationTaskDescription.Font")));
            this.lblStrDesktopRotationTaskDescription.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblStrDesktopRotationTaskDescription.Location = ((System.Drawing.Point)(resources.GetObject("lblStrDesktopRotationTaskDescription.Location")));
            this.lblStrDesktopRotationTaskDescription.Name = "lblStrDesktopRotationTaskDescription";
            this.lblStrDesktopRotationTaskDescription.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblStrDesktopRotationTaskDescription.RightToLeft")));
            this.lblStrDesktopRotationTaskDescription.Size = ((System.Drawing.Size)(resources.GetObject("lblStrDesktopRotationTaskDescription.Size")));
            this.lblStrDesktopRotationTaskDescription.TabIndex = 135;
            this.lblStrDesktopRotationTaskDescription.Text = resources.GetString("lblStrDesktopRotationTaskDescription.Text");
            this.lblStrDesktopRotationTaskDescription.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStrDesktopRotationTaskDescription.TextAlign")));
            //
            //lblStrDesktopConfigurationTaskDescription
            //
            this.lblStrDesktopConfigurationTaskDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblStrDesktopConfigurationTaskDescription.Font = ((System.Drawing.Font)(resources.GetObject("lblStrDesktopConfigurationTaskDescription.Font")));
            this.lblStrDesktopConfigurationTaskDescription.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblStrDesktopConfigurationTaskDescription.Location = ((System.Drawing.Point)(resources.GetObject("lblStrDesktopConfigurationTaskDescription.Location")));
            this.lblStrDesktopConfigurationTaskDescription.Name = "lblStrDesktopConfigurationTaskDescription";
            this.lblStrDesktopConfigurationTaskDescription.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblStrDesktopConfigurationTaskDescription.RightToLeft")));
            this.lblStrDesktopConfigurationTaskDescription.Size = ((System.Drawing.Size)(resources.GetObject("lblStrDesktopConfigurationTaskDescription.Size")));
            this.lblStrDesktopConfigurationTaskDescription.TabIndex = 136;
            this.lblStrDesktopConfigurationTaskDescription.Text = resources.GetString("lblStrDesktopConfigurationTaskDescription.Text");
            this.lblStrDesktopConfigurationTaskDescription.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStrDesktopConfigurationTaskDescription.TextAlign")));
            //
            //lblStrDesktopModeSelectionTaskUnavailable
            //
            this.lblStrDesktopModeSelectionTaskUnavailable.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblStrDesktopModeSelectionTaskUnavailable.Font = ((System.Drawing.Font)(resources.GetObject("lblStrDesktopModeSelectionTaskUnavailable.Font")));
            this.lblStrDesktopModeSelectionTaskUnavailable.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblStrDesktopModeSelectionTaskUnavailable.Location = ((System.Drawing.Point)(resources.GetObject("lblStrDesktopModeSelectionTaskUnavailable.Location")));
            this.lblStrDesktopModeSelectionTaskUnavailable.Name = "lblStrDesktopModeSelectionTaskUnavailable";
            this.lblStrDesktopModeSelectionTaskUnavailable.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblStrDesktopModeSelectionTaskUnavailable.RightToLeft")));
            this.lblStrDesktopModeSelectionTaskUnavailable.Size = ((System.Drawing.Size)(resources.GetObject("lblStrDesktopModeSelectionTaskUnavailable.Size")));
            this.lblStrDesktopModeSelectionTaskUnavailable.TabIndex = 137;
            this.lblStrDesktopModeSelectionTaskUnavailable.Text = resources.GetString("lblStrDesktopModeSelectionTaskUnavailable.Text");
            this.lblStrDesktopModeSelectionTaskUnavailable.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStrDesktopModeSelectionTaskUnavailable.TextAlign")));
            //
            //lblStrDisplaySettingsTaskUnavailable
            //
            this.lblStrDisplaySettingsTaskUnavailable.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblStrDisplaySettingsTaskUnavailable.Font = ((System.Drawing.Font)(resources.GetObject("lblStrDisplaySettingsTaskUnavailable.Font")));
            this.lblStrDisplaySettingsTaskUnavailable.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblStrDisplaySettingsTaskUnavailable.Location = ((System.Drawing.Point)(resources.GetObject("lblStrDisplaySettingsTaskUnavailable.Location")));
            this.lblStrDisplaySettingsTaskUnavailable.Name = "lblStrDisplaySettingsTaskUnavailable";
            this.lblStrDisplaySettingsTaskUnavailable.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblStrDisplaySettingsTaskUnavailable.RightToLeft")));
            this.lblStrDisplaySettingsTaskUnavailable.Size = ((System.Drawing.Size)(resources.GetObject("lblStrDisplaySettingsTaskUnavailable.Size")));
            this.lblStrDisplaySettingsTaskUnavailable.TabIndex = 138;
            this.lblStrDisplaySettingsTaskUnavailable.Text = resources.GetString("lblStrDisplaySettingsTaskUnavailable.Text");
            this.lblStrDisplaySettingsTaskUnavailable.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStrDisplaySettingsTaskUnavailable.TextAlign")));
            //
            //lblStrDesktopRotationTaskUnavailable
            //
            this.lblStrDesktopRotationTaskUnavailable.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblStrDesktopRotationTaskUnavailable.Font = ((System.Drawing.Font)(resources.GetObject("lblStrDesktopRotationTaskUnavailable.Font")));
            this.lblStrDesktopRotationTaskUnavailable.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblStrDesktopRotationTaskUnavailable.Location = ((System.Drawing.Point)(resources.GetObject("lblStrDesktopRotationTaskUnavailable.Location")));
            this.lblStrDesktopRotationTaskUnavailable.Name = "lblStrDesktopRotationTaskUnavailable";
            this.lblStrDesktopRotationTaskUnavailable.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblStrDesktopRotationTaskUnavailable.RightToLeft")));
            this.lblStrDesktopRotationTaskUnavailable.Size = ((System.Drawing.Size)(resources.GetObject("lblStrDesktopRotationTaskUnavailable.Size")));
            this.lblStrDesktopRotationTaskUnavailable.TabIndex = 139;
            this.lblStrDesktopRotationTaskUnavailable.Text = resources.GetString("lblStrDesktopRotationTaskUnavailable.Text");
            this.lblStrDesktopRotationTaskUnavailable.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStrDesktopRotationTaskUnavailable.TextAlign")));
            //
            //lblStrDesktopConfigurationTaskUnavailable
            //
            this.lblStrDesktopConfigurationTaskUnavailable.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblStrDesktopConfigurationTaskUnavailable.Font = ((System.Drawing.Font)(resources.GetObject("lblStrDesktopConfigurationTaskUnavailable.Font")));
            this.lblStrDesktopConfigurationTaskUnavailable.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblStrDesktopConfigurationTaskUnavailable.Location = ((System.Drawing.Point)(resources.GetObject("lblStrDesktopConfigurationTaskUnavailable.Location")));
            this.lblStrDesktopConfigurationTaskUnavailable.Name = "lblStrDesktopConfigurationTaskUnavailable";
            this.lblStrDesktopConfigurationTaskUnavailable.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblStrDesktopConfigurationTaskUnavailable.RightToLeft")));
            this.lblStrDesktopConfigurationTaskUnavailable.Size = ((System.Drawing.Size)(resources.GetObject("lblStrDesktopConfigurationTaskUnavailable.Size")));
            this.lblStrDesktopConfigurationTaskUnavailable.TabIndex = 140;
            this.lblStrDesktopConfigurationTaskUnavailable.Text = resources.GetString("lblStrDesktopConfigurationTaskUnavailable.Text");
            this.lblStrDesktopConfigurationTaskUnavailable.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStrDesktopConfigurationTaskUnavailable.TextAlign")));
            //
            //lblStrEasyTaskTitle
            //
            this.lblStrEasyTaskTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblStrEasyTaskTitle.Font = ((System.Drawing.Font)(resources.GetObject("lblStrEasyTaskTitle.Font")));
            this.lblStrEasyTaskTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblStrEasyTaskTitle.Location = ((System.Drawing.Point)(resources.GetObject("lblStrEasyTaskTitle.Location")));
            this.lblStrEasyTaskTitle.Name = "lblStrEasyTaskTitle";
            this.lblStrEasyTaskTitle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblStrEasyTaskTitle.RightToLeft")));
            this.lblStrEasyTaskTitle.Size = ((System.Drawing.Size)(resources.GetObject("lblStrEasyTaskTitle.Size")));
            this.lblStrEasyTaskTitle.TabIndex = 141;
            this.lblStrEasyTaskTitle.Text = resources.GetString("lblStrEasyTaskTitle.Text");
            this.lblStrEasyTaskTitle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStrEasyTaskTitle.TextAlign")));
            //
            //lblStrTaskDescription
            //
            this.lblStrTaskDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblStrTaskDescription.Font = ((System.Drawing.Font)(resources.GetObject("lblStrTaskDescription.Font")));
            this.lblStrTaskDescription.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblStrTaskDescription.Location = ((System.Drawing.Point)(resources.GetObject("lblStrTaskDescription.Location")));
            this.lblStrTaskDescription.Name = "lblStrTaskDescription";
            this.lblStrTaskDescription.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblStrTaskDescription.RightToLeft")));
            this.lblStrTaskDescription.Size = ((System.Drawing.Size)(resources.GetObject("lblStrTaskDescription.Size")));
            this.lblStrTaskDescription.TabIndex = 143;
            this.lblStrTaskDescription.Text = resources.GetString("lblStrTaskDescription.Text");
            this.lblStrTaskDescription.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStrTaskDescription.TextAlign")));
            //
            //StringHolder
            //
            this.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.Controls.Add(this.lblStrTaskDescription);
            this.Controls.Add(this.lblStrEasyTaskTitle);
            this.Controls.Add(this.lblStrDesktopConfigurationTaskUnavailable);
            this.Controls.Add(this.lblStrDesktopRotationTaskUnavailable);
            this.Controls.Add(this.lblStrDisplaySettingsTaskUnavailable);
            this.Controls.Add(this.lblStrDesktopModeSelectionTaskUnavailable);
            this.Controls.Add(this.lblStrDesktopConfigurationTaskDescription);
            this.Controls.Add(this.lblStrDesktopRotationTaskDescription);
            this.Controls.Add(this.lblStrDisplaySettingsTaskDescription);
            this.Controls.Add(this.lblStrDesktopModeSelectionTaskDescription);
            this.Controls.Add(this.lblStrMenuText);
            this.Controls.Add(this.lblStrDetectionStepDescription);
            this.Controls.Add(this.lblStrDetectionStepTitle);
            this.Controls.Add(this.lblStrDesktopConfigurationTaskTitle);
            this.Controls.Add(this.lblStrDesktopRotationTaskTitle);
            this.Controls.Add(this.lblStrDisplaySettingsTaskTitle);
            this.Controls.Add(this.lblStrDesktopModeSelectionTaskTitle);
            this.Controls.Add(this.lblStrDisplaySettingsStepTitleVideo);
            this.Controls.Add(this.lblStrDisplaySettingsStepDescriptionVideo);
            this.Controls.Add(this.lblStrDisplaySettingsStepTitleDesktop);
            this.Controls.Add(this.lblStrDisplaySettingsStepDescriptionDesktop);
            this.Controls.Add(this.lblStrDesktopConfigurationStepTitle);
            this.Controls.Add(this.lblStrDesktopConfigurationStepDescription);
            this.Controls.Add(this.lblStrDesktopRotationStepTitle);
            this.Controls.Add(this.lblStrDesktopRotationStepDescription);
            this.Controls.Add(this.lblStrDesktopAreaStepTitle);
            this.Controls.Add(this.lblStrDesktopAreaStepDescription);
            this.Controls.Add(this.lblStrDesktopModeSelectionStepTitle);
            this.Controls.Add(this.lblStrDesktopModeSelectionStepDescription);
            this.Controls.Add(this.pbLogo);
            this.Enabled = true;
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "StringHolder";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.ResumeLayout(false);
        }
    }
}
