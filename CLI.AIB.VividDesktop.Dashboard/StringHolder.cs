/*
 * Holds text and images for the dashboard as a designer-built UserControl. Each label and picture
 * box takes its text, image and layout from the class resources through
 * ComponentResourceManager.ApplyResources, keyed by the control's field name. Most fields are
 * internal, so other code in the assembly can read these values from an instance;
 * DB_TutorialVideoAdvControl passes one such instance to GUI_Adv. The constructor calls
 * InitializeComponent, so every field is set once construction ends.
 */
using System;
using System.Windows.Forms;

namespace VELVIVEX.CLI.AIB.VividDesktop.Dashboard
{
    /// <summary>
    /// Template for Dashboard Control
    /// </summary>
    internal class StringHolder
        : UserControl
    {
        #region contruction and destruction
        /// <summary>
        /// Constructor.
        /// </summary>
        internal StringHolder()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The designer container is disposed only on an explicit Dispose, not on the finalizer
            // path. The base class then disposes the child controls.
            if( disposing && components != null ) components.Dispose();
            base.Dispose( disposing );
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            #region resource management
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(
                    typeof (StringHolder));
            #endregion

            this.groupBoxAspectStrings = new System.Windows.Forms.GroupBox();
            this.lblstrMenuPage2Name = new System.Windows.Forms.Label();
            this.lblstrMenuPage1Name = new System.Windows.Forms.Label();
            this.pbMenuIcon = new System.Windows.Forms.PictureBox();
            this.lblstrBannerText = new System.Windows.Forms.Label();
            this.lblstrMenuName = new System.Windows.Forms.Label();
            this.pbBannerImage = new System.Windows.Forms.PictureBox();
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
            this.picBoxPhotoVividBefore = new System.Windows.Forms.PictureBox();
            this.picBoxPhotoVividAfter = new System.Windows.Forms.PictureBox();
            this.picBoxPhotoEnrichmentBefore = new System.Windows.Forms.PictureBox();
            this.picBoxPhotoEnrichmentAfter = new System.Windows.Forms.PictureBox();
            this.picBoxOfficeBefore = new System.Windows.Forms.PictureBox();
            this.picBoxOfficeAfter = new System.Windows.Forms.PictureBox();
            this.picBoxGameLightBefore = new System.Windows.Forms.PictureBox();
            this.picBoxGameLightAfter = new System.Windows.Forms.PictureBox();
            this.picBoxGameDarkBefore = new System.Windows.Forms.PictureBox();
            this.picBoxGameDarkAfter = new System.Windows.Forms.PictureBox();
            this.picBoxDefault = new System.Windows.Forms.PictureBox();
            this.groupBoxAspectStrings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbMenuIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBannerImage)).BeginInit();
            this.groupBoxToolTipStrings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxPhotoVividBefore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxPhotoVividAfter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxPhotoEnrichmentBefore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxPhotoEnrichmentAfter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxOfficeBefore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxOfficeAfter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxGameLightBefore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxGameLightAfter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxGameDarkBefore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxGameDarkAfter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxDefault)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxAspectStrings
            // 
            this.groupBoxAspectStrings.Controls.Add(this.lblstrMenuPage2Name);
            this.groupBoxAspectStrings.Controls.Add(this.lblstrMenuPage1Name);
            this.groupBoxAspectStrings.Controls.Add(this.pbMenuIcon);
            this.groupBoxAspectStrings.Controls.Add(this.lblstrBannerText);
            this.groupBoxAspectStrings.Controls.Add(this.lblstrMenuName);
            this.groupBoxAspectStrings.Controls.Add(this.pbBannerImage);
            resources.ApplyResources(this.groupBoxAspectStrings, "groupBoxAspectStrings");
            this.groupBoxAspectStrings.Name = "groupBoxAspectStrings";
            this.groupBoxAspectStrings.TabStop = false;
            // 
            // lblstrMenuPage2Name
            // 
            resources.ApplyResources(this.lblstrMenuPage2Name, "lblstrMenuPage2Name");
            this.lblstrMenuPage2Name.Name = "lblstrMenuPage2Name";
            // 
            // lblstrMenuPage1Name
            // 
            resources.ApplyResources(this.lblstrMenuPage1Name, "lblstrMenuPage1Name");
            this.lblstrMenuPage1Name.Name = "lblstrMenuPage1Name";
            // 
            // pbMenuIcon
            // 
            resources.ApplyResources(this.pbMenuIcon, "pbMenuIcon");
            this.pbMenuIcon.Name = "pbMenuIcon";
            this.pbMenuIcon.TabStop = false;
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
            // pbBannerImage
            // 
            resources.ApplyResources(this.pbBannerImage, "pbBannerImage");
            this.pbBannerImage.Name = "pbBannerImage";
            this.pbBannerImage.TabStop = false;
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
            // picBoxPhotoVividBefore
            // 
            resources.ApplyResources(this.picBoxPhotoVividBefore, "picBoxPhotoVividBefore");
            this.picBoxPhotoVividBefore.Name = "picBoxPhotoVividBefore";
            this.picBoxPhotoVividBefore.TabStop = false;
            // 
            // picBoxPhotoVividAfter
            // 
            resources.ApplyResources(this.picBoxPhotoVividAfter, "picBoxPhotoVividAfter");
            this.picBoxPhotoVividAfter.Name = "picBoxPhotoVividAfter";
            this.picBoxPhotoVividAfter.TabStop = false;
            // 
            // picBoxPhotoEnrichmentBefore
            // 
            resources.ApplyResources(this.picBoxPhotoEnrichmentBefore, "picBoxPhotoEnrichmentBefore");
            this.picBoxPhotoEnrichmentBefore.Name = "picBoxPhotoEnrichmentBefore";
            this.picBoxPhotoEnrichmentBefore.TabStop = false;
            // 
            // picBoxPhotoEnrichmentAfter
            // 
            resources.ApplyResources(this.picBoxPhotoEnrichmentAfter, "picBoxPhotoEnrichmentAfter");
            this.picBoxPhotoEnrichmentAfter.Name = "picBoxPhotoEnrichmentAfter";
            this.picBoxPhotoEnrichmentAfter.TabStop = false;
            // 
            // picBoxOfficeBefore
            // 
            resources.ApplyResources(this.picBoxOfficeBefore, "picBoxOfficeBefore");
            this.picBoxOfficeBefore.Name = "picBoxOfficeBefore";
            this.picBoxOfficeBefore.TabStop = false;
            // 
            // picBoxOfficeAfter
            // 
            resources.ApplyResources(this.picBoxOfficeAfter, "picBoxOfficeAfter");
            this.picBoxOfficeAfter.Name = "picBoxOfficeAfter";
            this.picBoxOfficeAfter.TabStop = false;
            // 
            // picBoxGameLightBefore
            // 
            resources.ApplyResources(this.picBoxGameLightBefore, "picBoxGameLightBefore");
            this.picBoxGameLightBefore.Name = "picBoxGameLightBefore";
            this.picBoxGameLightBefore.TabStop = false;
            // 
            // picBoxGameLightAfter
            // 
            resources.ApplyResources(this.picBoxGameLightAfter, "picBoxGameLightAfter");
            this.picBoxGameLightAfter.Name = "picBoxGameLightAfter";
            this.picBoxGameLightAfter.TabStop = false;
            // 
            // picBoxGameDarkBefore
            // 
            resources.ApplyResources(this.picBoxGameDarkBefore, "picBoxGameDarkBefore");
            this.picBoxGameDarkBefore.Name = "picBoxGameDarkBefore";
            this.picBoxGameDarkBefore.TabStop = false;
            // 
            // picBoxGameDarkAfter
            // 
            resources.ApplyResources(this.picBoxGameDarkAfter, "picBoxGameDarkAfter");
            this.picBoxGameDarkAfter.Name = "picBoxGameDarkAfter";
            this.picBoxGameDarkAfter.TabStop = false;
            // 
            // picBoxDefault
            // 
            resources.ApplyResources(this.picBoxDefault, "picBoxDefault");
            this.picBoxDefault.Name = "picBoxDefault";
            this.picBoxDefault.TabStop = false;
            // 
            // StringHolder
            // 
            this.Controls.Add(this.picBoxDefault);
            this.Controls.Add(this.picBoxGameDarkAfter);
            this.Controls.Add(this.picBoxGameDarkBefore);
            this.Controls.Add(this.picBoxGameLightAfter);
            this.Controls.Add(this.picBoxGameLightBefore);
            this.Controls.Add(this.picBoxOfficeAfter);
            this.Controls.Add(this.picBoxOfficeBefore);
            this.Controls.Add(this.picBoxPhotoEnrichmentAfter);
            this.Controls.Add(this.picBoxPhotoEnrichmentBefore);
            this.Controls.Add(this.picBoxPhotoVividAfter);
            this.Controls.Add(this.picBoxPhotoVividBefore);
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
            ((System.ComponentModel.ISupportInitialize)(this.pbMenuIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBannerImage)).EndInit();
            this.groupBoxToolTipStrings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picBoxPhotoVividBefore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxPhotoVividAfter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxPhotoEnrichmentBefore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxPhotoEnrichmentAfter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxOfficeBefore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxOfficeAfter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxGameLightBefore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxGameLightAfter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxGameDarkBefore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxGameDarkAfter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxDefault)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Windows Form Designer generated code 2

        /// <summary>
        /// The only private control field. Its child labels and picture boxes are internal, so they
        /// can be reached directly.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxAspectStrings;
        internal System.Windows.Forms.Label lblstrBannerText;
        internal System.Windows.Forms.Label lblstrMenuName;
        internal System.Windows.Forms.PictureBox pbBannerImage;
        internal System.Windows.Forms.Label lblstrMenuPage1Name;
        internal System.Windows.Forms.Label lblstrMenuPage2Name;
        internal System.Windows.Forms.PictureBox pbMenuIcon;

        /// <summary>
        /// Internal, unlike the aspect group. It holds only the tooltip label.
        /// </summary>
        internal System.Windows.Forms.GroupBox groupBoxToolTipStrings;
        internal System.Windows.Forms.Label lblstrToolTip;
        /// <summary>
        /// The labels from here through lblstrMemorySize sit directly on the control rather than in
        /// a group box.
        /// </summary>
        internal System.Windows.Forms.Label lblstrChipSet;
        internal System.Windows.Forms.Label lblstrDeviceID;
        internal System.Windows.Forms.Label lblstrDesktopArea;
        internal System.Windows.Forms.Label lblstrColourDepth;
        internal System.Windows.Forms.Label lblstrRefreshRate;
        internal System.Windows.Forms.Label lblstrRotation;
        internal System.Windows.Forms.Label lblstrbpp;
        internal System.Windows.Forms.Label lblstrHz;
        internal System.Windows.Forms.Label lbstrDriverversion;
        internal System.Windows.Forms.Label lbstrBusType;
        internal System.Windows.Forms.Label lblstrMemoryType;
        internal System.Windows.Forms.Label lblstrMemorySize;
        /// <summary>
        /// Before and after image pairs plus a default image, each loaded from resources under its
        /// own field name.
        /// </summary>
        internal System.Windows.Forms.PictureBox picBoxPhotoVividBefore;
        internal System.Windows.Forms.PictureBox picBoxPhotoVividAfter;
        internal System.Windows.Forms.PictureBox picBoxOfficeBefore;
        internal System.Windows.Forms.PictureBox picBoxOfficeAfter;
        internal System.Windows.Forms.PictureBox picBoxGameLightBefore;
        internal System.Windows.Forms.PictureBox picBoxGameLightAfter;
        internal System.Windows.Forms.PictureBox picBoxGameDarkBefore;
        internal System.Windows.Forms.PictureBox picBoxGameDarkAfter;
        internal System.Windows.Forms.PictureBox picBoxDefault;
        internal System.Windows.Forms.PictureBox picBoxPhotoEnrichmentBefore;
        internal System.Windows.Forms.PictureBox picBoxPhotoEnrichmentAfter;
        #endregion

        #region Environment

        /// <summary>
        /// Stays null unless assigned, which is why Dispose checks it before disposing.
        /// </summary>
        private System.ComponentModel.Container components = null;
        #endregion
    }
}
