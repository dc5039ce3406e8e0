using System.Windows.Forms;

namespace VELVIVEX.CLI.Aspect.HydraVision.Wizard
{
    partial class StringHolder
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        // The following fields are all the control references for all the strings used in the HydraVision wizard
        internal Label lblstrHVConfig;
        internal PictureBox pbMenuItem;
        internal Label lblHVTaskTitle;
        internal Label lblGridStepTitle;
        internal Label lblGridStepSubtitle;
        internal Label lblHVTaskInfoLine;
        internal Label lblWndMaxStepTitle;
        internal Label lblWndMaxStepSubtitle;
        internal Label lblDialogControlStepTitle;
        internal Label lblDialogControlStepSubtitle;
        internal Label lblPreserveAppPosSizeStepSubtitle;
        internal Label lblPreserveAppPosSizeStepTitle;
        internal Label lblMultiDeskStepSubtitle;
        internal Label lblMultiDeskStepTitle;

        internal Label lblstrTTShowGridIcon;
        internal Label lblstrTTShowHydraGridWhileMoving;
        internal Label lblstrTTEnableDialog;
        internal Label lblstrTTToApplication;
        internal Label lblstrTTToCursor;
        internal Label lblstrTTToMonitor;
        internal Label lblstrTTShowOnMonitor;
        internal Label lblstrTTSingleMonitor;
        internal Label lblstrTTMaxCorners;
        internal Label lblstrTTMaxFull;
        internal Label lblstrTTEnablePreserveAPS;
        internal Label lblstrTTShowIcon;
        internal Label lblstrTTNumberDesktops;
        internal Label lblstrTTMouseWheel;
        internal Label lblstrTTPreserveDisplaySettings;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringHolder));
            this.lblstrHVConfig = new System.Windows.Forms.Label();
            this.pbMenuItem = new System.Windows.Forms.PictureBox();
            this.lblHVTaskTitle = new System.Windows.Forms.Label();
            this.lblGridStepTitle = new System.Windows.Forms.Label();
            this.lblGridStepSubtitle = new System.Windows.Forms.Label();
            this.lblHVTaskInfoLine = new System.Windows.Forms.Label();
            this.lblWndMaxStepTitle = new System.Windows.Forms.Label();
            this.lblWndMaxStepSubtitle = new System.Windows.Forms.Label();
            this.lblDialogControlStepTitle = new System.Windows.Forms.Label();
            this.lblDialogControlStepSubtitle = new System.Windows.Forms.Label();
            this.lblPreserveAppPosSizeStepSubtitle = new System.Windows.Forms.Label();
            this.lblPreserveAppPosSizeStepTitle = new System.Windows.Forms.Label();
            this.lblMultiDeskStepSubtitle = new System.Windows.Forms.Label();
            this.lblMultiDeskStepTitle = new System.Windows.Forms.Label();
            this.lblstrTTShowGridIcon = new System.Windows.Forms.Label();
            this.lblstrTTShowHydraGridWhileMoving = new System.Windows.Forms.Label();
            this.lblstrTTEnableDialog = new System.Windows.Forms.Label();
            this.lblstrTTToApplication = new System.Windows.Forms.Label();
            this.lblstrTTToCursor = new System.Windows.Forms.Label();
            this.lblstrTTToMonitor = new System.Windows.Forms.Label();
            this.lblstrTTShowOnMonitor = new System.Windows.Forms.Label();
            this.lblstrTTSingleMonitor = new System.Windows.Forms.Label();
            this.lblstrTTMaxCorners = new System.Windows.Forms.Label();
            this.lblstrTTMaxFull = new System.Windows.Forms.Label();
            this.lblstrTTEnablePreserveAPS = new System.Windows.Forms.Label();
            this.lblstrTTShowIcon = new System.Windows.Forms.Label();
            this.lblstrTTNumberDesktops = new System.Windows.Forms.Label();
            this.lblstrTTMouseWheel = new System.Windows.Forms.Label();
            this.lblstrTTPreserveDisplaySettings = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbMenuItem)).BeginInit();
            this.SuspendLayout();
            // 
            // lblstrHVConfig
            // 
            resources.ApplyResources(this.lblstrHVConfig, "lblstrHVConfig");
            this.lblstrHVConfig.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblstrHVConfig.Name = "lblstrHVConfig";
            // 
            // pbMenuItem
            // 
            resources.ApplyResources(this.pbMenuItem, "pbMenuItem");
            this.pbMenuItem.Name = "pbMenuItem";
            this.pbMenuItem.TabStop = false;
            // 
            // lblHVTaskTitle
            // 
            resources.ApplyResources(this.lblHVTaskTitle, "lblHVTaskTitle");
            this.lblHVTaskTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblHVTaskTitle.Name = "lblHVTaskTitle";
            // 
            // lblGridStepTitle
            // 
            resources.ApplyResources(this.lblGridStepTitle, "lblGridStepTitle");
            this.lblGridStepTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblGridStepTitle.Name = "lblGridStepTitle";
            // 
            // lblGridStepSubtitle
            // 
            resources.ApplyResources(this.lblGridStepSubtitle, "lblGridStepSubtitle");
            this.lblGridStepSubtitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblGridStepSubtitle.Name = "lblGridStepSubtitle";
            // 
            // lblHVTaskInfoLine
            // 
            resources.ApplyResources(this.lblHVTaskInfoLine, "lblHVTaskInfoLine");
            this.lblHVTaskInfoLine.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblHVTaskInfoLine.Name = "lblHVTaskInfoLine";
            // 
            // lblWndMaxStepTitle
            // 
            resources.ApplyResources(this.lblWndMaxStepTitle, "lblWndMaxStepTitle");
            this.lblWndMaxStepTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblWndMaxStepTitle.Name = "lblWndMaxStepTitle";
            // 
            // lblWndMaxStepSubtitle
            // 
            resources.ApplyResources(this.lblWndMaxStepSubtitle, "lblWndMaxStepSubtitle");
            this.lblWndMaxStepSubtitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblWndMaxStepSubtitle.Name = "lblWndMaxStepSubtitle";
            // 
            // lblDialogControlStepTitle
            // 
            resources.ApplyResources(this.lblDialogControlStepTitle, "lblDialogControlStepTitle");
            this.lblDialogControlStepTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblDialogControlStepTitle.Name = "lblDialogControlStepTitle";
            // 
            // lblDialogControlStepSubtitle
            // 
            resources.ApplyResources(this.lblDialogControlStepSubtitle, "lblDialogControlStepSubtitle");
            this.lblDialogControlStepSubtitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblDialogControlStepSubtitle.Name = "lblDialogControlStepSubtitle";
            // 
            // lblPreserveAppPosSizeStepSubtitle
            // 
            resources.ApplyResources(this.lblPreserveAppPosSizeStepSubtitle, "lblPreserveAppPosSizeStepSubtitle");
            this.lblPreserveAppPosSizeStepSubtitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblPreserveAppPosSizeStepSubtitle.Name = "lblPreserveAppPosSizeStepSubtitle";
            // 
            // lblPreserveAppPosSizeStepTitle
            // 
            resources.ApplyResources(this.lblPreserveAppPosSizeStepTitle, "lblPreserveAppPosSizeStepTitle");
            this.lblPreserveAppPosSizeStepTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblPreserveAppPosSizeStepTitle.Name = "lblPreserveAppPosSizeStepTitle";
            // 
            // lblMultiDeskStepSubtitle
            // 
            resources.ApplyResources(this.lblMultiDeskStepSubtitle, "lblMultiDeskStepSubtitle");
            this.lblMultiDeskStepSubtitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblMultiDeskStepSubtitle.Name = "lblMultiDeskStepSubtitle";
            // 
            // lblMultiDeskStepTitle
            // 
            resources.ApplyResources(this.lblMultiDeskStepTitle, "lblMultiDeskStepTitle");
            this.lblMultiDeskStepTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblMultiDeskStepTitle.Name = "lblMultiDeskStepTitle";
            // 
            // lblstrTTShowGridIcon
            // 
            this.lblstrTTShowGridIcon.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrTTShowGridIcon, "lblstrTTShowGridIcon");
            this.lblstrTTShowGridIcon.Name = "lblstrTTShowGridIcon";
            // 
            // lblstrTTShowHydraGridWhileMoving
            // 
            this.lblstrTTShowHydraGridWhileMoving.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrTTShowHydraGridWhileMoving, "lblstrTTShowHydraGridWhileMoving");
            this.lblstrTTShowHydraGridWhileMoving.Name = "lblstrTTShowHydraGridWhileMoving";
            // 
            // lblstrTTEnableDialog
            // 
            this.lblstrTTEnableDialog.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrTTEnableDialog, "lblstrTTEnableDialog");
            this.lblstrTTEnableDialog.Name = "lblstrTTEnableDialog";
            // 
            // lblstrTTToApplication
            // 
            this.lblstrTTToApplication.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrTTToApplication, "lblstrTTToApplication");
            this.lblstrTTToApplication.Name = "lblstrTTToApplication";
            // 
            // lblstrTTToCursor
            // 
            this.lblstrTTToCursor.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrTTToCursor, "lblstrTTToCursor");
            this.lblstrTTToCursor.Name = "lblstrTTToCursor";
            // 
            // lblstrTTToMonitor
            // 
            this.lblstrTTToMonitor.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrTTToMonitor, "lblstrTTToMonitor");
            this.lblstrTTToMonitor.Name = "lblstrTTToMonitor";
            // 
            // lblstrTTShowOnMonitor
            // 
            this.lblstrTTShowOnMonitor.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrTTShowOnMonitor, "lblstrTTShowOnMonitor");
            this.lblstrTTShowOnMonitor.Name = "lblstrTTShowOnMonitor";
            // 
            // lblstrTTSingleMonitor
            // 
            this.lblstrTTSingleMonitor.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrTTSingleMonitor, "lblstrTTSingleMonitor");
            this.lblstrTTSingleMonitor.Name = "lblstrTTSingleMonitor";
            // 
            // lblstrTTMaxCorners
            // 
            this.lblstrTTMaxCorners.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrTTMaxCorners, "lblstrTTMaxCorners");
            this.lblstrTTMaxCorners.Name = "lblstrTTMaxCorners";
            // 
            // lblstrTTMaxFull
            // 
            this.lblstrTTMaxFull.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrTTMaxFull, "lblstrTTMaxFull");
            this.lblstrTTMaxFull.Name = "lblstrTTMaxFull";
            // 
            // lblstrTTEnablePreserveAPS
            // 
            this.lblstrTTEnablePreserveAPS.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrTTEnablePreserveAPS, "lblstrTTEnablePreserveAPS");
            this.lblstrTTEnablePreserveAPS.Name = "lblstrTTEnablePreserveAPS";
            // 
            // lblstrTTShowIcon
            // 
            this.lblstrTTShowIcon.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrTTShowIcon, "lblstrTTShowIcon");
            this.lblstrTTShowIcon.Name = "lblstrTTShowIcon";
            // 
            // lblstrTTNumberDesktops
            // 
            this.lblstrTTNumberDesktops.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrTTNumberDesktops, "lblstrTTNumberDesktops");
            this.lblstrTTNumberDesktops.Name = "lblstrTTNumberDesktops";
            // 
            // lblstrTTMouseWheel
            // 
            this.lblstrTTMouseWheel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrTTMouseWheel, "lblstrTTMouseWheel");
            this.lblstrTTMouseWheel.Name = "lblstrTTMouseWheel";
            // 
            // lblstrTTPreserveDisplaySettings
            // 
            this.lblstrTTPreserveDisplaySettings.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrTTPreserveDisplaySettings, "lblstrTTPreserveDisplaySettings");
            this.lblstrTTPreserveDisplaySettings.Name = "lblstrTTPreserveDisplaySettings";
            // 
            // StringHolder
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblstrTTShowIcon);
            this.Controls.Add(this.lblstrTTNumberDesktops);
            this.Controls.Add(this.lblstrTTMouseWheel);
            this.Controls.Add(this.lblstrTTPreserveDisplaySettings);
            this.Controls.Add(this.lblstrTTEnablePreserveAPS);
            this.Controls.Add(this.lblstrTTSingleMonitor);
            this.Controls.Add(this.lblstrTTMaxCorners);
            this.Controls.Add(this.lblstrTTMaxFull);
            this.Controls.Add(this.lblstrTTEnableDialog);
            this.Controls.Add(this.lblstrTTToApplication);
            this.Controls.Add(this.lblstrTTToCursor);
            this.Controls.Add(this.lblstrTTToMonitor);
            this.Controls.Add(this.lblstrTTShowOnMonitor);
            this.Controls.Add(this.lblstrTTShowGridIcon);
            this.Controls.Add(this.lblstrTTShowHydraGridWhileMoving);
            this.Controls.Add(this.lblMultiDeskStepSubtitle);
            this.Controls.Add(this.lblMultiDeskStepTitle);
            this.Controls.Add(this.lblPreserveAppPosSizeStepSubtitle);
            this.Controls.Add(this.lblPreserveAppPosSizeStepTitle);
            this.Controls.Add(this.lblDialogControlStepSubtitle);
            this.Controls.Add(this.lblDialogControlStepTitle);
            this.Controls.Add(this.lblWndMaxStepSubtitle);
            this.Controls.Add(this.lblWndMaxStepTitle);
            this.Controls.Add(this.lblHVTaskInfoLine);
            this.Controls.Add(this.lblGridStepSubtitle);
            this.Controls.Add(this.lblGridStepTitle);
            this.Controls.Add(this.lblHVTaskTitle);
            this.Controls.Add(this.pbMenuItem);
            this.Controls.Add(this.lblstrHVConfig);
            this.Name = "StringHolder";
            ((System.ComponentModel.ISupportInitialize)(this.pbMenuItem)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
