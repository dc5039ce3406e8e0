/*
 * A hidden store of localized strings and images that lives in a user control instead of in code.
 * InitializeComponent creates labels and picture boxes, then fills each one's text, image and
 * layout from this control's resource file under a key equal to its name. The constructor then
 * hands the control to the shared ResourceManager.ApplyResources. The fields are internal, so
 * other wizard classes can build an instance and read values from it. For example, SwitchMsgBox
 * reads lblSwitchCCCPro.Text.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace VELVIVEX.CLI.Component.Wizard
{
    /// <summary>
    /// Its value to callers is the content its controls hold after construction, not anything it
    /// draws.
    /// </summary>
    public class StringHolder : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Picture boxes carry images from resources; the constructor sets TabStop false on each of
        /// them.
        /// </summary>
        internal System.Windows.Forms.PictureBox pbBanner;
        internal System.Windows.Forms.PictureBox pbBtnBmp;
        internal System.Windows.Forms.PictureBox pbWarning;
        internal System.Windows.Forms.PictureBox pbDefMenuIcon;
        /// <summary>
        /// Label texts are read as strings by other code, so renaming a field also means renaming
        /// its resource key in InitializeComponent.
        /// </summary>
        internal System.Windows.Forms.Label lblstrDefault_CV_Name;
        internal System.Windows.Forms.Label lblstrDefault_LCD_Name;
        internal System.Windows.Forms.Label lblstrDefault_TV_Name;
        internal System.Windows.Forms.Label lblstrDefault_DFP_Name;
        internal System.Windows.Forms.Label lblstrDefault_CRT_Name;
        internal System.Windows.Forms.Label lblstrDefault_DEVICE_Name;
        internal System.Windows.Forms.Label lblMultiAdapterDescription;
        internal System.Windows.Forms.Label lblAdvBtnTT;
        internal System.Windows.Forms.Label lblNextBtnTT;
        internal System.Windows.Forms.Label lblBackBtnTT;
        internal System.Windows.Forms.Label lblExitBtnTT;
        internal System.Windows.Forms.Label lblFinishBtnTT;
        internal System.Windows.Forms.Label lblBmpBtnTT;
        internal System.Windows.Forms.Label lblBasicRadioTT;
        internal System.Windows.Forms.Label lblAdvRadioTT;
        internal System.Windows.Forms.Label lblHideCBTT;
        internal System.Windows.Forms.Label lblStartOverBtnTT;
        internal System.Windows.Forms.Label lblQSGoBtnTT;
        internal System.Windows.Forms.Label lblEasyGoBtnTT;
        internal System.Windows.Forms.PictureBox pbInfo;
        internal System.Windows.Forms.PictureBox pbAniWarning;
        internal System.Windows.Forms.PictureBox pbAniInfo;
        internal System.Windows.Forms.Label lblSingleAdapterDescription;
        /// <summary>
        /// These labels are read by SwitchMsgBox when the product type is CCC: lblSwitchCCCPro
        /// supplies the message text and lblNotificationDlgTitle_CCCPro the window caption.
        /// </summary>
        internal System.Windows.Forms.Label lblCCCProAdvBtnTT;
        internal System.Windows.Forms.Label lblCCCProExitBtnTT;
        internal System.Windows.Forms.Label lblCCCProBasicRadioTT;
        internal System.Windows.Forms.Label lblCCCProAdvRadioTT;
        internal System.Windows.Forms.Label lblCCCProHideCBTT;
        internal System.Windows.Forms.Label lblCCCProTitle;
        internal System.Windows.Forms.Label lblNoSupportMsg_CCCPro;
        internal System.Windows.Forms.Label lblNotificationDlgTitle_CCCPro;
        internal System.Windows.Forms.Label lblWizardTitle_CCCPro;
        internal System.Windows.Forms.Label lblSwitchCCCPro;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Internal, so only code in this assembly can create one to read its strings.
		/// </summary>
		internal StringHolder()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // This runs after InitializeComponent, because it needs the child controls to already
            // exist.
            VELVIVEX.ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposing is true only on an explicit Dispose call, so the finalizer path leaves
			// managed components alone.
			if( disposing )
			{
				// The field starts as null, so the check keeps Dispose from throwing when nothing
				// was assigned.
				if (components != null) 
				{
					components.Dispose();
				}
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringHolder));
            this.pbBanner = new System.Windows.Forms.PictureBox();
            this.pbBtnBmp = new System.Windows.Forms.PictureBox();
            this.pbWarning = new System.Windows.Forms.PictureBox();
            this.pbDefMenuIcon = new System.Windows.Forms.PictureBox();
            this.lblstrDefault_CV_Name = new System.Windows.Forms.Label();
            this.lblstrDefault_LCD_Name = new System.Windows.Forms.Label();
            this.lblstrDefault_TV_Name = new System.Windows.Forms.Label();
            this.lblstrDefault_DFP_Name = new System.Windows.Forms.Label();
            this.lblstrDefault_CRT_Name = new System.Windows.Forms.Label();
            this.lblstrDefault_DEVICE_Name = new System.Windows.Forms.Label();
            this.lblMultiAdapterDescription = new System.Windows.Forms.Label();
            this.lblAdvBtnTT = new System.Windows.Forms.Label();
            this.lblNextBtnTT = new System.Windows.Forms.Label();
            this.lblBackBtnTT = new System.Windows.Forms.Label();
            this.lblExitBtnTT = new System.Windows.Forms.Label();
            this.lblFinishBtnTT = new System.Windows.Forms.Label();
            this.lblBmpBtnTT = new System.Windows.Forms.Label();
            this.lblBasicRadioTT = new System.Windows.Forms.Label();
            this.lblAdvRadioTT = new System.Windows.Forms.Label();
            this.lblHideCBTT = new System.Windows.Forms.Label();
            this.lblStartOverBtnTT = new System.Windows.Forms.Label();
            this.lblQSGoBtnTT = new System.Windows.Forms.Label();
            this.lblEasyGoBtnTT = new System.Windows.Forms.Label();
            this.pbInfo = new System.Windows.Forms.PictureBox();
            this.pbAniWarning = new System.Windows.Forms.PictureBox();
            this.pbAniInfo = new System.Windows.Forms.PictureBox();
            this.lblSingleAdapterDescription = new System.Windows.Forms.Label();
            this.lblCCCProAdvBtnTT = new System.Windows.Forms.Label();
            this.lblCCCProExitBtnTT = new System.Windows.Forms.Label();
            this.lblCCCProBasicRadioTT = new System.Windows.Forms.Label();
            this.lblCCCProAdvRadioTT = new System.Windows.Forms.Label();
            this.lblCCCProHideCBTT = new System.Windows.Forms.Label();
            this.lblCCCProTitle = new System.Windows.Forms.Label();
            this.lblNoSupportMsg_CCCPro = new System.Windows.Forms.Label();
            this.lblNotificationDlgTitle_CCCPro = new System.Windows.Forms.Label();
            this.lblWizardTitle_CCCPro = new System.Windows.Forms.Label();
            this.lblSwitchCCCPro = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbBanner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBtnBmp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbWarning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDefMenuIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAniWarning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAniInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // pbBanner
            // 
            this.pbBanner.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.pbBanner, "pbBanner");
            this.pbBanner.Name = "pbBanner";
            this.pbBanner.TabStop = false;
            // 
            // pbBtnBmp
            // 
            resources.ApplyResources(this.pbBtnBmp, "pbBtnBmp");
            this.pbBtnBmp.Name = "pbBtnBmp";
            this.pbBtnBmp.TabStop = false;
            // 
            // pbWarning
            // 
            resources.ApplyResources(this.pbWarning, "pbWarning");
            this.pbWarning.Name = "pbWarning";
            this.pbWarning.TabStop = false;
            // 
            // pbDefMenuIcon
            // 
            resources.ApplyResources(this.pbDefMenuIcon, "pbDefMenuIcon");
            this.pbDefMenuIcon.Name = "pbDefMenuIcon";
            this.pbDefMenuIcon.TabStop = false;
            // 
            // lblstrDefault_CV_Name
            // 
            resources.ApplyResources(this.lblstrDefault_CV_Name, "lblstrDefault_CV_Name");
            this.lblstrDefault_CV_Name.Name = "lblstrDefault_CV_Name";
            // 
            // lblstrDefault_LCD_Name
            // 
            resources.ApplyResources(this.lblstrDefault_LCD_Name, "lblstrDefault_LCD_Name");
            this.lblstrDefault_LCD_Name.Name = "lblstrDefault_LCD_Name";
            // 
            // lblstrDefault_TV_Name
            // 
            resources.ApplyResources(this.lblstrDefault_TV_Name, "lblstrDefault_TV_Name");
            this.lblstrDefault_TV_Name.Name = "lblstrDefault_TV_Name";
            // 
            // lblstrDefault_DFP_Name
            // 
            resources.ApplyResources(this.lblstrDefault_DFP_Name, "lblstrDefault_DFP_Name");
            this.lblstrDefault_DFP_Name.Name = "lblstrDefault_DFP_Name";
            // 
            // lblstrDefault_CRT_Name
            // 
            resources.ApplyResources(this.lblstrDefault_CRT_Name, "lblstrDefault_CRT_Name");
            this.lblstrDefault_CRT_Name.Name = "lblstrDefault_CRT_Name";
            // 
            // lblstrDefault_DEVICE_Name
            // 
            resources.ApplyResources(this.lblstrDefault_DEVICE_Name, "lblstrDefault_DEVICE_Name");
            this.lblstrDefault_DEVICE_Name.Name = "lblstrDefault_DEVICE_Name";
            // 
            // lblMultiAdapterDescription
            // 
            resources.ApplyResources(this.lblMultiAdapterDescription, "lblMultiAdapterDescription");
            this.lblMultiAdapterDescription.Name = "lblMultiAdapterDescription";
            // 
            // lblAdvBtnTT
            // 
            resources.ApplyResources(this.lblAdvBtnTT, "lblAdvBtnTT");
            this.lblAdvBtnTT.Name = "lblAdvBtnTT";
            // 
            // lblNextBtnTT
            // 
            resources.ApplyResources(this.lblNextBtnTT, "lblNextBtnTT");
            this.lblNextBtnTT.Name = "lblNextBtnTT";
            // 
            // lblBackBtnTT
            // 
            resources.ApplyResources(this.lblBackBtnTT, "lblBackBtnTT");
            this.lblBackBtnTT.Name = "lblBackBtnTT";
            // 
            // lblStartOverBtnTT
            // 
            resources.ApplyResources(this.lblStartOverBtnTT, "lblStartOverBtnTT");
            this.lblStartOverBtnTT.Name = "lblStartOverBtnTT";
            // 
            // lblExitBtnTT
            // 
            resources.ApplyResources(this.lblExitBtnTT, "lblExitBtnTT");
            this.lblExitBtnTT.Name = "lblExitBtnTT";
            // 
            // lblFinishBtnTT
            // 
            resources.ApplyResources(this.lblFinishBtnTT, "lblFinishBtnTT");
            this.lblFinishBtnTT.Name = "lblFinishBtnTT";
            // 
            // lblQSGoBtnTT
            // 
            resources.ApplyResources(this.lblQSGoBtnTT, "lblQSGoBtnTT");
            this.lblQSGoBtnTT.Name = "lblQSGoBtnTT";
            // 
            // lblBmpBtnTT
            // 
            resources.ApplyResources(this.lblBmpBtnTT, "lblBmpBtnTT");
            this.lblBmpBtnTT.Name = "lblBmpBtnTT";
            // 
            // lblBasicRadioTT
            // 
            resources.ApplyResources(this.lblBasicRadioTT, "lblBasicRadioTT");
            this.lblBasicRadioTT.Name = "lblBasicRadioTT";
            // 
            // lblAdvRadioTT
            // 
            resources.ApplyResources(this.lblAdvRadioTT, "lblAdvRadioTT");
            this.lblAdvRadioTT.Name = "lblAdvRadioTT";
            // 
            // lblHideCBTT
            // 
            resources.ApplyResources(this.lblHideCBTT, "lblHideCBTT");
            this.lblHideCBTT.Name = "lblHideCBTT";
            // 
            // lblEasyGoBtnTT
            // 
            resources.ApplyResources(this.lblEasyGoBtnTT, "lblEasyGoBtnTT");
            this.lblEasyGoBtnTT.Name = "lblEasyGoBtnTT";
            // 
            // pbInfo
            // 
            resources.ApplyResources(this.pbInfo, "pbInfo");
            this.pbInfo.Name = "pbInfo";
            this.pbInfo.TabStop = false;
            // 
            // pbAniWarning
            // 
            resources.ApplyResources(this.pbAniWarning, "pbAniWarning");
            this.pbAniWarning.Name = "pbAniWarning";
            this.pbAniWarning.TabStop = false;
            // 
            // pbAniInfo
            // 
            resources.ApplyResources(this.pbAniInfo, "pbAniInfo");
            this.pbAniInfo.Name = "pbAniInfo";
            this.pbAniInfo.TabStop = false;
            // 
            // lblSingleAdapterDescription
            // 
            resources.ApplyResources(this.lblSingleAdapterDescription, "lblSingleAdapterDescription");
            this.lblSingleAdapterDescription.Name = "lblSingleAdapterDescription";
            // 
            // lblCCCProAdvBtnTT
            // 
            resources.ApplyResources(this.lblCCCProAdvBtnTT, "lblCCCProAdvBtnTT");
            this.lblCCCProAdvBtnTT.Name = "lblCCCProAdvBtnTT";
            // 
            // lblCCCProExitBtnTT
            // 
            resources.ApplyResources(this.lblCCCProExitBtnTT, "lblCCCProExitBtnTT");
            this.lblCCCProExitBtnTT.Name = "lblCCCProExitBtnTT";
            // 
            // lblCCCProBasicRadioTT
            // 
            resources.ApplyResources(this.lblCCCProBasicRadioTT, "lblCCCProBasicRadioTT");
            this.lblCCCProBasicRadioTT.Name = "lblCCCProBasicRadioTT";
            // 
            // lblCCCProAdvRadioTT
            // 
            resources.ApplyResources(this.lblCCCProAdvRadioTT, "lblCCCProAdvRadioTT");
            this.lblCCCProAdvRadioTT.Name = "lblCCCProAdvRadioTT";
            // 
            // lblCCCProHideCBTT
            // 
            resources.ApplyResources(this.lblCCCProHideCBTT, "lblCCCProHideCBTT");
            this.lblCCCProHideCBTT.Name = "lblCCCProHideCBTT";
            // 
            // lblCCCProTitle
            // 
            resources.ApplyResources(this.lblCCCProTitle, "lblCCCProTitle");
            this.lblCCCProTitle.Name = "lblCCCProTitle";
            // 
            // lblNoSupportMsg_CCCPro
            // 
            this.lblNoSupportMsg_CCCPro.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblNoSupportMsg_CCCPro, "lblNoSupportMsg_CCCPro");
            this.lblNoSupportMsg_CCCPro.Name = "lblNoSupportMsg_CCCPro";
            // 
            // lblNotificationDlgTitle_CCCPro
            // 
            resources.ApplyResources(this.lblNotificationDlgTitle_CCCPro, "lblNotificationDlgTitle_CCCPro");
            this.lblNotificationDlgTitle_CCCPro.Name = "lblNotificationDlgTitle_CCCPro";
            // 
            // lblWizardTitle_CCCPro
            // 
            resources.ApplyResources(this.lblWizardTitle_CCCPro, "lblWizardTitle_CCCPro");
            this.lblWizardTitle_CCCPro.Name = "lblWizardTitle_CCCPro";
            // 
            // lblSwitchCCCPro
            // 
            this.lblSwitchCCCPro.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblSwitchCCCPro, "lblSwitchCCCPro");
            this.lblSwitchCCCPro.Name = "lblSwitchCCCPro";
            // 
            // StringHolder
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lblSwitchCCCPro);
            this.Controls.Add(this.lblWizardTitle_CCCPro);
            this.Controls.Add(this.lblNotificationDlgTitle_CCCPro);
            this.Controls.Add(this.lblNoSupportMsg_CCCPro);
            this.Controls.Add(this.lblCCCProTitle);
            this.Controls.Add(this.lblCCCProHideCBTT);
            this.Controls.Add(this.lblCCCProAdvRadioTT);
            this.Controls.Add(this.lblCCCProBasicRadioTT);
            this.Controls.Add(this.lblCCCProExitBtnTT);
            this.Controls.Add(this.lblCCCProAdvBtnTT);
            this.Controls.Add(this.lblSingleAdapterDescription);
            this.Controls.Add(this.pbAniInfo);
            this.Controls.Add(this.pbAniWarning);
            this.Controls.Add(this.pbInfo);
            this.Controls.Add(this.lblEasyGoBtnTT);
            this.Controls.Add(this.lblHideCBTT);
            this.Controls.Add(this.lblAdvRadioTT);
            this.Controls.Add(this.lblBasicRadioTT);
            this.Controls.Add(this.lblBmpBtnTT);
            this.Controls.Add(this.lblQSGoBtnTT);
            this.Controls.Add(this.lblFinishBtnTT);
            this.Controls.Add(this.lblExitBtnTT);
            this.Controls.Add(this.lblStartOverBtnTT);
            this.Controls.Add(this.lblBackBtnTT);
            this.Controls.Add(this.lblNextBtnTT);
            this.Controls.Add(this.lblAdvBtnTT);
            this.Controls.Add(this.lblMultiAdapterDescription);
            this.Controls.Add(this.lblstrDefault_CV_Name);
            this.Controls.Add(this.lblstrDefault_LCD_Name);
            this.Controls.Add(this.lblstrDefault_TV_Name);
            this.Controls.Add(this.lblstrDefault_DFP_Name);
            this.Controls.Add(this.lblstrDefault_CRT_Name);
            this.Controls.Add(this.lblstrDefault_DEVICE_Name);
            this.Controls.Add(this.pbDefMenuIcon);
            this.Controls.Add(this.pbWarning);
            this.Controls.Add(this.pbBtnBmp);
            this.Controls.Add(this.pbBanner);
            this.Name = "StringHolder";
            ((System.ComponentModel.ISupportInitialize)(this.pbBanner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBtnBmp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbWarning)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDefMenuIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAniWarning)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAniInfo)).EndInit();
            this.ResumeLayout(false);
        }
		#endregion
	}
}
