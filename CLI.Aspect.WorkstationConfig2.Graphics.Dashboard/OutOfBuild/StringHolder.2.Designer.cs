namespace VELVIVEX.CLI.Aspect.WorkstationConfig2.Graphics.Dashboard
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringHolder));
            this.lblAutoStereoDesc = new System.Windows.Forms.Label();
            this.lblActiveSyncDesc = new System.Windows.Forms.Label();
            this.lblEnableQuadStereoTT = new System.Windows.Forms.Label();
            this.lblDualScreenTT = new System.Windows.Forms.Label();
            this.lbl10bitPixelFormatTT = new System.Windows.Forms.Label();
            this.lblPassiveDesc = new System.Windows.Forms.Label();
            this.lblActiveSyncName = new System.Windows.Forms.Label();
            this.lblPassiveName = new System.Windows.Forms.Label();
            this.lblAutoStereoName = new System.Windows.Forms.Label();
            this.lblQuadStereoModeTT = new System.Windows.Forms.Label();
            this.lblAutoStereoHName = new System.Windows.Forms.Label();
            this.lblAutoStereoHDesc = new System.Windows.Forms.Label();
            this.lblPassiveHInvertName = new System.Windows.Forms.Label();
            this.lblPassiveHInvertDesc = new System.Windows.Forms.Label();
            this.lblPassiveVInvertName = new System.Windows.Forms.Label();
            this.lblPassiveVInvertDesc = new System.Windows.Forms.Label();
            this.lblstrCBEnableGPULoadBalancing = new System.Windows.Forms.Label();
            this.lblstrtooltipGPULoadBalancingEnabled = new System.Windows.Forms.Label();
            this.lblstrtooltipGPULoadBalancingDisabled = new System.Windows.Forms.Label();
            this.lblSamsungAutoStereoName = new System.Windows.Forms.Label();
            this.lblSamsungAutoStereoDesc = new System.Windows.Forms.Label();
            this.lblTridilityAutoStereoName = new System.Windows.Forms.Label();
            this.lblTridilityAutoStereoDesc = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblAutoStereoDesc
            // 
            resources.ApplyResources(this.lblAutoStereoDesc, "lblAutoStereoDesc");
            this.lblAutoStereoDesc.Name = "lblAutoStereoDesc";
            // 
            // lblActiveSyncDesc
            // 
            resources.ApplyResources(this.lblActiveSyncDesc, "lblActiveSyncDesc");
            this.lblActiveSyncDesc.Name = "lblActiveSyncDesc";
            // 
            // lblEnableQuadStereoTT
            // 
            resources.ApplyResources(this.lblEnableQuadStereoTT, "lblEnableQuadStereoTT");
            this.lblEnableQuadStereoTT.Name = "lblEnableQuadStereoTT";
            // 
            // lblDualScreenTT
            // 
            resources.ApplyResources(this.lblDualScreenTT, "lblDualScreenTT");
            this.lblDualScreenTT.Name = "lblDualScreenTT";
            // 
            // lbl10bitPixelFormatTT
            // 
            resources.ApplyResources(this.lbl10bitPixelFormatTT, "lbl10bitPixelFormatTT");
            this.lbl10bitPixelFormatTT.Name = "lbl10bitPixelFormatTT";
            // 
            // lblPassiveDesc
            // 
            resources.ApplyResources(this.lblPassiveDesc, "lblPassiveDesc");
            this.lblPassiveDesc.Name = "lblPassiveDesc";
            // 
            // lblActiveSyncName
            // 
            resources.ApplyResources(this.lblActiveSyncName, "lblActiveSyncName");
            this.lblActiveSyncName.Name = "lblActiveSyncName";
            // 
            // lblPassiveName
            // 
            resources.ApplyResources(this.lblPassiveName, "lblPassiveName");
            this.lblPassiveName.Name = "lblPassiveName";
            // 
            // lblAutoStereoName
            // 
            resources.ApplyResources(this.lblAutoStereoName, "lblAutoStereoName");
            this.lblAutoStereoName.Name = "lblAutoStereoName";
            // 
            // lblQuadStereoModeTT
            // 
            resources.ApplyResources(this.lblQuadStereoModeTT, "lblQuadStereoModeTT");
            this.lblQuadStereoModeTT.Name = "lblQuadStereoModeTT";
            // 
            // lblAutoStereoHName
            // 
            resources.ApplyResources(this.lblAutoStereoHName, "lblAutoStereoHName");
            this.lblAutoStereoHName.Name = "lblAutoStereoHName";
            // 
            // lblAutoStereoHDesc
            // 
            resources.ApplyResources(this.lblAutoStereoHDesc, "lblAutoStereoHDesc");
            this.lblAutoStereoHDesc.Name = "lblAutoStereoHDesc";
            // 
            // lblPassiveHInvertName
            // 
            resources.ApplyResources(this.lblPassiveHInvertName, "lblPassiveHInvertName");
            this.lblPassiveHInvertName.Name = "lblPassiveHInvertName";
            // 
            // lblPassiveHInvertDesc
            // 
            resources.ApplyResources(this.lblPassiveHInvertDesc, "lblPassiveHInvertDesc");
            this.lblPassiveHInvertDesc.Name = "lblPassiveHInvertDesc";
            // 
            // lblPassiveVInvertName
            // 
            resources.ApplyResources(this.lblPassiveVInvertName, "lblPassiveVInvertName");
            this.lblPassiveVInvertName.Name = "lblPassiveVInvertName";
            // 
            // lblPassiveVInvertDesc
            // 
            resources.ApplyResources(this.lblPassiveVInvertDesc, "lblPassiveVInvertDesc");
            this.lblPassiveVInvertDesc.Name = "lblPassiveVInvertDesc";
            // 
            // lblstrCBEnableGPULoadBalancing
            // 
            resources.ApplyResources(this.lblstrCBEnableGPULoadBalancing, "lblstrCBEnableGPULoadBalancing");
            this.lblstrCBEnableGPULoadBalancing.Name = "lblstrCBEnableGPULoadBalancing";
            // 
            // lblstrtooltipGPULoadBalancingEnabled
            // 
            resources.ApplyResources(this.lblstrtooltipGPULoadBalancingEnabled, "lblstrtooltipGPULoadBalancingEnabled");
            this.lblstrtooltipGPULoadBalancingEnabled.Name = "lblstrtooltipGPULoadBalancingEnabled";
            // 
            // lblstrtooltipGPULoadBalancingDisabled
            // 
            resources.ApplyResources(this.lblstrtooltipGPULoadBalancingDisabled, "lblstrtooltipGPULoadBalancingDisabled");
            this.lblstrtooltipGPULoadBalancingDisabled.Name = "lblstrtooltipGPULoadBalancingDisabled";
            // 
            // lblSamsungAutoStereoName
            // 
            resources.ApplyResources(this.lblSamsungAutoStereoName, "lblSamsungAutoStereoName");
            this.lblSamsungAutoStereoName.Name = "lblSamsungAutoStereoName";
            // 
            // lblSamsungAutoStereoDesc
            // 
            resources.ApplyResources(this.lblSamsungAutoStereoDesc, "lblSamsungAutoStereoDesc");
            this.lblSamsungAutoStereoDesc.Name = "lblSamsungAutoStereoDesc";
            // 
            // lblTridilityAutoStereoName
            // 
            resources.ApplyResources(this.lblTridilityAutoStereoName, "lblTridilityAutoStereoName");
            this.lblTridilityAutoStereoName.Name = "lblTridilityAutoStereoName";
            // 
            // lblTridilityAutoStereoDesc
            // 
            resources.ApplyResources(this.lblTridilityAutoStereoDesc, "lblTridilityAutoStereoDesc");
            this.lblTridilityAutoStereoDesc.Name = "lblTridilityAutoStereoDesc";
            // 
            // StringHolder
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.lblTridilityAutoStereoName);
            this.Controls.Add(this.lblTridilityAutoStereoDesc);
            this.Controls.Add(this.lblSamsungAutoStereoName);
            this.Controls.Add(this.lblSamsungAutoStereoDesc);
            this.Controls.Add(this.lblstrtooltipGPULoadBalancingDisabled);
            this.Controls.Add(this.lblstrtooltipGPULoadBalancingEnabled);
            this.Controls.Add(this.lblstrCBEnableGPULoadBalancing);
            this.Controls.Add(this.lblPassiveVInvertName);
            this.Controls.Add(this.lblPassiveVInvertDesc);
            this.Controls.Add(this.lblPassiveHInvertName);
            this.Controls.Add(this.lblPassiveHInvertDesc);
            this.Controls.Add(this.lblAutoStereoHName);
            this.Controls.Add(this.lblAutoStereoHDesc);
            this.Controls.Add(this.lblQuadStereoModeTT);
            this.Controls.Add(this.lblAutoStereoName);
            this.Controls.Add(this.lblPassiveName);
            this.Controls.Add(this.lblActiveSyncName);
            this.Controls.Add(this.lblPassiveDesc);
            this.Controls.Add(this.lbl10bitPixelFormatTT);
            this.Controls.Add(this.lblDualScreenTT);
            this.Controls.Add(this.lblAutoStereoDesc);
            this.Controls.Add(this.lblActiveSyncDesc);
            this.Controls.Add(this.lblEnableQuadStereoTT);
            resources.ApplyResources(this, "$this");
            this.Name = "StringHolder";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
