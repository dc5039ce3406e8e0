using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.MultiVPU4.Graphics.Dashboard
{
	partial class StringHolder
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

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
            this.lblStrConfigure = new System.Windows.Forms.Label();
            this.lblStrDiagnostics = new System.Windows.Forms.Label();
            this.lblStrAspectName = new System.Windows.Forms.Label();
            this.lblStrConfigureWarning = new System.Windows.Forms.Label();
            this.pbWarning = new System.Windows.Forms.PictureBox();
            this.lblStrUnApplied = new System.Windows.Forms.Label();
            this.lblstrTTMultiVPUFeature = new System.Windows.Forms.Label();
            this.lblstrTTButtonIdentify = new System.Windows.Forms.Label();
            this.lblstrTTComboBoxGPUSelectionConfig = new System.Windows.Forms.Label();
            this.lblGPU = new System.Windows.Forms.Label();
            this.lblGPUs = new System.Windows.Forms.Label();
            this.lblRender = new System.Windows.Forms.Label();
            this.lblDisplay = new System.Windows.Forms.Label();
            this.lblStrWarning_DOWNGRADEPIPES = new System.Windows.Forms.Label();
            this.lblStrWarning_DOWNGRADEMEM = new System.Windows.Forms.Label();
            this.lblStrWarning_3DACTIVE = new System.Windows.Forms.Label();
            this.lblStrWarning_NODISPLAYCONNECTED = new System.Windows.Forms.Label();
            this.lblStrWarning_MEMISDOWNGRADED = new System.Windows.Forms.Label();
            this.lblStrWarning_LESSTHAN8LANE_MASTER = new System.Windows.Forms.Label();
            this.lblStrWarning_LESSTHAN8LANE_SLAVE = new System.Windows.Forms.Label();
            this.lblStrWarning_INVALIDINTERCONNECTION = new System.Windows.Forms.Label();
            this.lblStrWarning_PIPESDOWNGRADED = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbWarning)).BeginInit();
            this.SuspendLayout();
            // 
            // lblStrConfigure
            // 
            resources.ApplyResources(this.lblStrConfigure, "lblStrConfigure");
            this.lblStrConfigure.Name = "lblStrConfigure";
            // 
            // lblStrDiagnostics
            // 
            resources.ApplyResources(this.lblStrDiagnostics, "lblStrDiagnostics");
            this.lblStrDiagnostics.Name = "lblStrDiagnostics";
            // 
            // lblStrAspectName
            // 
            resources.ApplyResources(this.lblStrAspectName, "lblStrAspectName");
            this.lblStrAspectName.Name = "lblStrAspectName";
            // 
            // lblStrConfigureWarning
            // 
            resources.ApplyResources(this.lblStrConfigureWarning, "lblStrConfigureWarning");
            this.lblStrConfigureWarning.Name = "lblStrConfigureWarning";
            // 
            // pbWarning
            // 
            resources.ApplyResources(this.pbWarning, "pbWarning");
            this.pbWarning.Name = "pbWarning";
            this.pbWarning.TabStop = false;
            
            // 
            // lblStrUnApplied
            // 
            resources.ApplyResources(this.lblStrUnApplied, "lblStrUnApplied");
            this.lblStrUnApplied.Name = "lblStrUnApplied";
            // 
            // lblstrTTMultiVPUFeature
            // 
            resources.ApplyResources(this.lblstrTTMultiVPUFeature, "lblstrTTMultiVPUFeature");
            this.lblstrTTMultiVPUFeature.Name = "lblstrTTMultiVPUFeature";
            // 
            // lblstrTTButtonIdentify
            // 
            resources.ApplyResources(this.lblstrTTButtonIdentify, "lblstrTTButtonIdentify");
            this.lblstrTTButtonIdentify.Name = "lblstrTTButtonIdentify";
            // 
            // lblstrTTComboBoxGPUSelectionConfig
            // 
            resources.ApplyResources(this.lblstrTTComboBoxGPUSelectionConfig, "lblstrTTComboBoxGPUSelectionConfig");
            this.lblstrTTComboBoxGPUSelectionConfig.Name = "lblstrTTComboBoxGPUSelectionConfig";
            // 
            // lblGPU
            // 
            resources.ApplyResources(this.lblGPU, "lblGPU");
            this.lblGPU.Name = "lblGPU";
            // 
            // lblGPUs
            // 
            resources.ApplyResources(this.lblGPUs, "lblGPUs");
            this.lblGPUs.Name = "lblGPUs";
            // 
            // lblRender
            // 
            resources.ApplyResources(this.lblRender, "lblRender");
            this.lblRender.Name = "lblRender";
            // 
            // lblDisplay
            // 
            resources.ApplyResources(this.lblDisplay, "lblDisplay");
            this.lblDisplay.Name = "lblDisplay";
            // 
            // lblStrWarning_DOWNGRADEPIPES
            // 
            resources.ApplyResources(this.lblStrWarning_DOWNGRADEPIPES, "lblStrWarning_DOWNGRADEPIPES");
            this.lblStrWarning_DOWNGRADEPIPES.Name = "lblStrWarning_DOWNGRADEPIPES";
            // 
            // lblStrWarning_DOWNGRADEMEM
            // 
            resources.ApplyResources(this.lblStrWarning_DOWNGRADEMEM, "lblStrWarning_DOWNGRADEMEM");
            this.lblStrWarning_DOWNGRADEMEM.Name = "lblStrWarning_DOWNGRADEMEM";
            // 
            // lblStrWarning_3DACTIVE
            // 
            resources.ApplyResources(this.lblStrWarning_3DACTIVE, "lblStrWarning_3DACTIVE");
            this.lblStrWarning_3DACTIVE.Name = "lblStrWarning_3DACTIVE";
            // 
            // lblStrWarning_NODISPLAYCONNECTED
            // 
            resources.ApplyResources(this.lblStrWarning_NODISPLAYCONNECTED, "lblStrWarning_NODISPLAYCONNECTED");
            this.lblStrWarning_NODISPLAYCONNECTED.Name = "lblStrWarning_NODISPLAYCONNECTED";
            // 
            // lblStrWarning_MEMISDOWNGRADED
            // 
            resources.ApplyResources(this.lblStrWarning_MEMISDOWNGRADED, "lblStrWarning_MEMISDOWNGRADED");
            this.lblStrWarning_MEMISDOWNGRADED.Name = "lblStrWarning_MEMISDOWNGRADED";
            // 
            // lblStrWarning_LESSTHAN8LANE_MASTER
            // 
            resources.ApplyResources(this.lblStrWarning_LESSTHAN8LANE_MASTER, "lblStrWarning_LESSTHAN8LANE_MASTER");
            this.lblStrWarning_LESSTHAN8LANE_MASTER.Name = "lblStrWarning_LESSTHAN8LANE_MASTER";
            // 
            // lblStrWarning_LESSTHAN8LANE_SLAVE
            // 
            resources.ApplyResources(this.lblStrWarning_LESSTHAN8LANE_SLAVE, "lblStrWarning_LESSTHAN8LANE_SLAVE");
            this.lblStrWarning_LESSTHAN8LANE_SLAVE.Name = "lblStrWarning_LESSTHAN8LANE_SLAVE";
            // 
            // lblStrWarning_INVALIDINTERCONNECTION
            // 
            resources.ApplyResources(this.lblStrWarning_INVALIDINTERCONNECTION, "lblStrWarning_INVALIDINTERCONNECTION");
            this.lblStrWarning_INVALIDINTERCONNECTION.Name = "lblStrWarning_INVALIDINTERCONNECTION";
            // 
            // lblStrWarning_PIPESDOWNGRADED
            // 
            resources.ApplyResources(this.lblStrWarning_PIPESDOWNGRADED, "lblStrWarning_PIPESDOWNGRADED");
            this.lblStrWarning_PIPESDOWNGRADED.Name = "lblStrWarning_PIPESDOWNGRADED";
            // 
            // StringHolder
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblStrWarning_PIPESDOWNGRADED);
            this.Controls.Add(this.lblStrWarning_INVALIDINTERCONNECTION);
            this.Controls.Add(this.lblStrWarning_LESSTHAN8LANE_SLAVE);
            this.Controls.Add(this.lblStrWarning_LESSTHAN8LANE_MASTER);
            this.Controls.Add(this.lblStrWarning_MEMISDOWNGRADED);
            this.Controls.Add(this.lblStrWarning_NODISPLAYCONNECTED);
            this.Controls.Add(this.lblStrWarning_3DACTIVE);
            this.Controls.Add(this.lblStrWarning_DOWNGRADEMEM);
            this.Controls.Add(this.lblStrWarning_DOWNGRADEPIPES);
            this.Controls.Add(this.lblDisplay);
            this.Controls.Add(this.lblRender);
            this.Controls.Add(this.lblGPUs);
            this.Controls.Add(this.lblGPU);
            this.Controls.Add(this.lblstrTTComboBoxGPUSelectionConfig);
            this.Controls.Add(this.lblstrTTButtonIdentify);
            this.Controls.Add(this.lblstrTTMultiVPUFeature);
            this.Controls.Add(this.lblStrUnApplied);
            this.Controls.Add(this.pbWarning);
            this.Controls.Add(this.lblStrConfigureWarning);
            this.Controls.Add(this.lblStrAspectName);
            this.Controls.Add(this.lblStrDiagnostics);
            this.Controls.Add(this.lblStrConfigure);
            this.Name = "StringHolder";
            ((System.ComponentModel.ISupportInitialize)(this.pbWarning)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion
        internal System.Windows.Forms.Label lblStrConfigure;
        internal System.Windows.Forms.Label lblStrDiagnostics;        
        internal System.Windows.Forms.Label lblStrAspectName;
        internal System.Windows.Forms.Label lblStrConfigureWarning;
        internal System.Windows.Forms.PictureBox pbWarning;
        internal System.Windows.Forms.Label lblStrUnApplied;
        internal System.Windows.Forms.Label lblstrTTMultiVPUFeature;
        internal System.Windows.Forms.Label lblstrTTButtonIdentify;
        internal System.Windows.Forms.Label lblstrTTComboBoxGPUSelectionConfig;
        internal System.Windows.Forms.Label lblGPU;
        internal System.Windows.Forms.Label lblGPUs;
        internal System.Windows.Forms.Label lblRender;
        internal System.Windows.Forms.Label lblDisplay;
        internal System.Windows.Forms.Label lblStrWarning_DOWNGRADEPIPES;
        internal System.Windows.Forms.Label lblStrWarning_DOWNGRADEMEM;
        internal System.Windows.Forms.Label lblStrWarning_3DACTIVE;
        internal System.Windows.Forms.Label lblStrWarning_NODISPLAYCONNECTED;
        internal System.Windows.Forms.Label lblStrWarning_MEMISDOWNGRADED;
        internal System.Windows.Forms.Label lblStrWarning_LESSTHAN8LANE_MASTER;
        internal System.Windows.Forms.Label lblStrWarning_LESSTHAN8LANE_SLAVE;
        internal System.Windows.Forms.Label lblStrWarning_INVALIDINTERCONNECTION;
        internal System.Windows.Forms.Label lblStrWarning_PIPESDOWNGRADED;

	}
}
