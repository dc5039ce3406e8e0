/*
 * Builds a user control of labels and two group boxes whose text comes from this class's
 * resources, keyed by each control's name. The constructor then passes the control to
 * ResourceManager.ApplyResources. The labels are internal, so other classes in the assembly can
 * read their Text.
 */
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.TutorialInfoCentre.Graphics.Dashboard
{
	/// <summary>
	/// StringHolder is a user control to hold the strings being used
	/// by all the pages. It uses the Resource Manager to Localize any
	/// of the strings.
	/// </summary>
	internal class StringHolder : System.Windows.Forms.UserControl
	{
        internal StringHolder()
		{
            // Must run first. The label fields stay null until InitializeComponent creates them,
            // so the ApplyResources call below would have no labels to act on.
            InitializeComponent();

            // Localize text
            ResourceManager.ApplyResources(this);
		}


		//Overrides the dispose method for the overall container.
		protected override void Dispose(bool disposing)
		{
            // The shown code never assigns components, so it stays null and this branch is
            // skipped.
            if (disposing && components != null)
			{
				components.Dispose();
			}
			// The base call disposes every child control added through Controls.
			base.Dispose( disposing );
		}
		#region Designer Attributes

        private GroupBox groupBoxAspectStrings;
        /// <summary>
        /// This box holds lblstrToolTip, not the form itself.
        /// </summary>
        internal GroupBox groupBoxToolTipStrings;
        internal Label lblstrToolTip;
        internal Label lblstrChipSet;
        internal Label lblstrDeviceID;
        internal Label lblstrDesktopArea;
        internal Label lblstrColourDepth;
        internal Label lblstrRefreshRate;
        internal Label lblstrRotation;
        internal Label lblstrbpp;
        internal Label lblstrHz;
        internal Label lbstrDriverversion;
        internal Label lbstrBusType;
        internal Label lblstrMemoryType;
        internal Label lblstrMemorySize;
        internal Label lblstrSubVendorID;
        internal Label lblstrBIOSVersion;
        internal Label lblstrBIOSDate;
        internal Label lblstrBIOSPartNum;
        internal Label lblstrDriverVersion;
        internal Label lblstrCatalystVersion;
        internal Label lblstrDriverPackageVersion;
        	
		//Required designer variable.
		private System.ComponentModel.Container components = null;
		#endregion

		#region Designer generated code

		//Required method for Designer support - do not modify
		//the contents of this method with the code editor.
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(StringHolder));
            this.groupBoxAspectStrings = new System.Windows.Forms.GroupBox();
            this.groupBoxToolTipStrings = new System.Windows.Forms.GroupBox();
            this.lblstrToolTip = new System.Windows.Forms.Label();
            this.lblstrChipSet = new System.Windows.Forms.Label();
            this.lblstrDeviceID = new System.Windows.Forms.Label();
            this.lblstrDesktopArea = new System.Windows.Forms.Label();
            this.lblstrColourDepth = new System.Windows.Forms.Label();
            this.lblstrRefreshRate = new System.Windows.Forms.Label();
            this.lblstrRotation = new System.Windows.Forms.Label();
            this.lblstrbpp = new System.Windows.Forms.Label();
            this.lblstrHz = new System.Windows.Forms.Label();
            this.lbstrDriverversion = new System.Windows.Forms.Label();
            this.lbstrBusType = new System.Windows.Forms.Label();
            this.lblstrMemoryType = new System.Windows.Forms.Label();
            this.lblstrMemorySize = new System.Windows.Forms.Label();
            this.lblstrSubVendorID = new System.Windows.Forms.Label();
            this.lblstrBIOSVersion = new System.Windows.Forms.Label();
            this.lblstrBIOSDate = new System.Windows.Forms.Label();
            this.lblstrBIOSPartNum = new System.Windows.Forms.Label();
            this.lblstrDriverVersion = new System.Windows.Forms.Label();
            this.lblstrCatalystVersion = new System.Windows.Forms.Label();
            this.lblstrDriverPackageVersion = new System.Windows.Forms.Label();
            this.groupBoxAspectStrings.SuspendLayout();
            this.groupBoxToolTipStrings.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxAspectStrings
            // 
            resources.ApplyResources(this.groupBoxAspectStrings, "groupBoxAspectStrings");
            this.groupBoxAspectStrings.Name = "groupBoxAspectStrings";
            this.groupBoxAspectStrings.TabStop = false;
            // 
            // groupBoxToolTipStrings
            // 
            this.groupBoxToolTipStrings.Controls.Add(this.lblstrToolTip);
            resources.ApplyResources(this.groupBoxToolTipStrings, "groupBoxToolTipStrings");
            this.groupBoxToolTipStrings.Name = "groupBoxToolTipStrings";
            this.groupBoxToolTipStrings.TabStop = false;
            // 
            // lblstrToolTip
            // 
            resources.ApplyResources(this.lblstrToolTip, "lblstrToolTip");
            this.lblstrToolTip.Name = "lblstrToolTip";
            // 
            // lblstrChipSet
            // 
            resources.ApplyResources(this.lblstrChipSet, "lblstrChipSet");
            this.lblstrChipSet.Name = "lblstrChipSet";
            // 
            // lblstrDeviceID
            // 
            resources.ApplyResources(this.lblstrDeviceID, "lblstrDeviceID");
            this.lblstrDeviceID.Name = "lblstrDeviceID";
            // 
            // lblstrDesktopArea
            // 
            resources.ApplyResources(this.lblstrDesktopArea, "lblstrDesktopArea");
            this.lblstrDesktopArea.Name = "lblstrDesktopArea";
            // 
            // lblstrColourDepth
            // 
            resources.ApplyResources(this.lblstrColourDepth, "lblstrColourDepth");
            this.lblstrColourDepth.Name = "lblstrColourDepth";
            // 
            // lblstrRefreshRate
            // 
            resources.ApplyResources(this.lblstrRefreshRate, "lblstrRefreshRate");
            this.lblstrRefreshRate.Name = "lblstrRefreshRate";
            // 
            // lblstrRotation
            // 
            resources.ApplyResources(this.lblstrRotation, "lblstrRotation");
            this.lblstrRotation.Name = "lblstrRotation";
            // 
            // lblstrbpp
            // 
            resources.ApplyResources(this.lblstrbpp, "lblstrbpp");
            this.lblstrbpp.Name = "lblstrbpp";
            // 
            // lblstrHz
            // 
            resources.ApplyResources(this.lblstrHz, "lblstrHz");
            this.lblstrHz.Name = "lblstrHz";
            // 
            // lbstrDriverversion
            // 
            resources.ApplyResources(this.lbstrDriverversion, "lbstrDriverversion");
            this.lbstrDriverversion.Name = "lbstrDriverversion";
            // 
            // lbstrBusType
            // 
            resources.ApplyResources(this.lbstrBusType, "lbstrBusType");
            this.lbstrBusType.Name = "lbstrBusType";
            // 
            // lblstrMemoryType
            // 
            resources.ApplyResources(this.lblstrMemoryType, "lblstrMemoryType");
            this.lblstrMemoryType.Name = "lblstrMemoryType";
            // 
            // lblstrMemorySize
            // 
            resources.ApplyResources(this.lblstrMemorySize, "lblstrMemorySize");
            this.lblstrMemorySize.Name = "lblstrMemorySize";
            // 
            // lblstrSubVendorID
            // 
            resources.ApplyResources(this.lblstrSubVendorID, "lblstrSubVendorID");
            this.lblstrSubVendorID.Name = "lblstrSubVendorID";
            // 
            // lblstrBIOSVersion
            // 
            resources.ApplyResources(this.lblstrBIOSVersion, "lblstrBIOSVersion");
            this.lblstrBIOSVersion.Name = "lblstrBIOSVersion";
            // 
            // lblstrBIOSDate
            // 
            resources.ApplyResources(this.lblstrBIOSDate, "lblstrBIOSDate");
            this.lblstrBIOSDate.Name = "lblstrBIOSDate";
            // 
            // lblstrBIOSPartNum
            // 
            resources.ApplyResources(this.lblstrBIOSPartNum, "lblstrBIOSPartNum");
            this.lblstrBIOSPartNum.Name = "lblstrBIOSPartNum";
            // 
            // lblstrDriverVersion
            // 
            resources.ApplyResources(this.lblstrDriverVersion, "lblstrDriverVersion");
            this.lblstrDriverVersion.Name = "lblstrDriverVersion";
            // 
            // lblstrCatalystVersion
            // 
            resources.ApplyResources(this.lblstrCatalystVersion, "lblstrCatalystVersion");
            this.lblstrCatalystVersion.Name = "lblstrCatalystVersion";
            // 
            // lblstrDriverPackageVersion
            // 
            resources.ApplyResources(this.lblstrDriverPackageVersion, "lblstrDriverPackageVersion");
            this.lblstrDriverPackageVersion.Name = "lblstrDriverPackageVersion";
            // 
            // StringHolder
            // 
            this.Controls.Add(this.lblstrDriverPackageVersion);
            this.Controls.Add(this.lblstrCatalystVersion);
            this.Controls.Add(this.lblstrDriverVersion);
            this.Controls.Add(this.lblstrBIOSPartNum);
            this.Controls.Add(this.lblstrBIOSDate);
            this.Controls.Add(this.lblstrBIOSVersion);
            this.Controls.Add(this.lblstrSubVendorID);
            this.Controls.Add(this.lblstrMemorySize);
            this.Controls.Add(this.lblstrMemoryType);
            this.Controls.Add(this.lbstrBusType);
            this.Controls.Add(this.lbstrDriverversion);
            this.Controls.Add(this.lblstrHz);
            this.Controls.Add(this.lblstrbpp);
            this.Controls.Add(this.lblstrRotation);
            this.Controls.Add(this.lblstrRefreshRate);
            this.Controls.Add(this.lblstrColourDepth);
            this.Controls.Add(this.lblstrDesktopArea);
            this.Controls.Add(this.lblstrDeviceID);
            this.Controls.Add(this.lblstrChipSet);
            this.Controls.Add(this.groupBoxToolTipStrings);
            this.Controls.Add(this.groupBoxAspectStrings);
            resources.ApplyResources(this, "$this");
            this.Name = "StringHolder";
            this.groupBoxAspectStrings.ResumeLayout(false);
            this.groupBoxToolTipStrings.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
