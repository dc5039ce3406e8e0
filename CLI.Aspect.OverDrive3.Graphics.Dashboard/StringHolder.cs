/*
 * A WinForms user control that builds its labels, picture boxes and image list from the resources
 * of its own type, then hands itself to an external resource manager. Its children are exposed as
 * internal fields so other code in the assembly can read them.
 */
using System.Windows.Forms;

namespace VELVIVEX.CLI.Aspect.OverDrive3.Graphics.Dashboard
{
    internal sealed class StringHolder : System.Windows.Forms.UserControl
    {
        internal StringHolder()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so this call sees every child control already
            // created and added.
            VELVIVEX.ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);
        }

        /// <summary>
        /// The container owns only the image list. The child controls are disposed by the base
        /// class through the Controls collection.
        /// </summary>
        protected override void Dispose(bool isDisposing_)
        {
            if (isDisposing_)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(isDisposing_);
        }

        /// <summary>
        /// One character, a newline.
        /// </summary>
        internal const string    BSlash_n = "\n";
        /// <summary>
        /// Verbatim string of two characters: a backslash followed by n.
        /// </summary>
        internal const string    BSlash_BSlash_n = @"\n";

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Text, images and layout come from resource entries keyed by each control's name, with
        /// "$this" for the control itself.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = 
                    new System.ComponentModel.ComponentResourceManager(typeof(StringHolder));
            this.ilNodeImage = new System.Windows.Forms.ImageList( this.components );
            this.pbBannerImage = new System.Windows.Forms.PictureBox();
            this.lblStrOVERDRIVE = new System.Windows.Forms.Label();
            this.lblStrHKActionRestoreDefaults = new System.Windows.Forms.Label();
            this.lbWarningMessage_revertod3 = new System.Windows.Forms.Label();
            this.lblStrUnlocked = new System.Windows.Forms.Label();
            this.lblstrTTDiagnostic = new System.Windows.Forms.Label();
            this.lblstrTTtbCoreClock = new System.Windows.Forms.Label();
            this.lblstrTTtbMemoryClock = new System.Windows.Forms.Label();
            this.lblstrTTcbEnable3D = new System.Windows.Forms.Label();
            this.lblstrTTcbEnableLogon = new System.Windows.Forms.Label();
            this.lblstrC = new System.Windows.Forms.Label();
            this.lblstrMHz = new System.Windows.Forms.Label();
            this.pbOverdrive04 = new System.Windows.Forms.PictureBox();
            this.pbOverdrive12 = new System.Windows.Forms.PictureBox();
            this.pbOverdrive11 = new System.Windows.Forms.PictureBox();
            this.pbOverdrive10 = new System.Windows.Forms.PictureBox();
            this.pbOverdrive09 = new System.Windows.Forms.PictureBox();
            this.pbOverdrive08 = new System.Windows.Forms.PictureBox();
            this.pbOverdrive07 = new System.Windows.Forms.PictureBox();
            this.pbOverdrive06 = new System.Windows.Forms.PictureBox();
            this.pbOverdrive05 = new System.Windows.Forms.PictureBox();
            this.pbOverdrive03 = new System.Windows.Forms.PictureBox();
            this.pbOverdrive02 = new System.Windows.Forms.PictureBox();
            this.pbOverdrive01 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbBannerImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive04)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive09)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive08)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive07)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive06)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive05)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive03)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive02)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive01)).BeginInit();
            this.SuspendLayout();
            // 
            // ilNodeImage
            // 
            this.ilNodeImage.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilNodeImage.ImageStream")));
            this.ilNodeImage.TransparentColor = System.Drawing.Color.Transparent;
            this.ilNodeImage.Images.SetKeyName(0, "Overdrive.bmp");
            // 
            // pbBannerImage
            // 
            resources.ApplyResources(this.pbBannerImage, "pbBannerImage");
            this.pbBannerImage.Name = "pbBannerImage";
            this.pbBannerImage.TabStop = false;
            // 
            // lblStrOVERDRIVE
            // 
            resources.ApplyResources(this.lblStrOVERDRIVE, "lblStrOVERDRIVE");
            this.lblStrOVERDRIVE.Name = "lblStrOVERDRIVE";
            // 
            // lblStrHKActionRestoreDefaults
            // 
            resources.ApplyResources(this.lblStrHKActionRestoreDefaults, "lblStrHKActionRestoreDefaults");
            this.lblStrHKActionRestoreDefaults.Name = "lblStrHKActionRestoreDefaults";
            // 
            // lbWarningMessage_revertod3
            // 
            resources.ApplyResources(this.lbWarningMessage_revertod3, "lbWarningMessage_revertod3");
            this.lbWarningMessage_revertod3.Name = "lbWarningMessage_revertod3";
            // 
            // lblStrUnlocked
            // 
            this.lblStrUnlocked.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblStrUnlocked, "lblStrUnlocked");
            this.lblStrUnlocked.Name = "lblStrUnlocked";
            // 
            // lblstrTTDiagnostic
            // 
            this.lblstrTTDiagnostic.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrTTDiagnostic, "lblstrTTDiagnostic");
            this.lblstrTTDiagnostic.Name = "lblstrTTDiagnostic";
            // 
            // lblstrTTtbCoreClock
            // 
            this.lblstrTTtbCoreClock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrTTtbCoreClock, "lblstrTTtbCoreClock");
            this.lblstrTTtbCoreClock.Name = "lblstrTTtbCoreClock";
            // 
            // lblstrTTtbMemoryClock
            // 
            this.lblstrTTtbMemoryClock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrTTtbMemoryClock, "lblstrTTtbMemoryClock");
            this.lblstrTTtbMemoryClock.Name = "lblstrTTtbMemoryClock";
            // 
            // lblstrTTcbEnable3D
            // 
            this.lblstrTTcbEnable3D.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrTTcbEnable3D, "lblstrTTcbEnable3D");
            this.lblstrTTcbEnable3D.Name = "lblstrTTcbEnable3D";
            // 
            // lblstrTTcbEnableLogon
            // 
            this.lblstrTTcbEnableLogon.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrTTcbEnableLogon, "lblstrTTcbEnableLogon");
            this.lblstrTTcbEnableLogon.Name = "lblstrTTcbEnableLogon";
            // 
            // lblstrC
            // 
            resources.ApplyResources(this.lblstrC, "lblstrC");
            this.lblstrC.Name = "lblstrC";
            // 
            // lblstrMHz
            // 
            resources.ApplyResources(this.lblstrMHz, "lblstrMHz");
            this.lblstrMHz.Name = "lblstrMHz";
            // 
            // pbOverdrive04
            // 
            resources.ApplyResources(this.pbOverdrive04, "pbOverdrive04");
            this.pbOverdrive04.Name = "pbOverdrive04";
            this.pbOverdrive04.TabStop = false;
            // 
            // pbOverdrive12
            // 
            resources.ApplyResources(this.pbOverdrive12, "pbOverdrive12");
            this.pbOverdrive12.Name = "pbOverdrive12";
            this.pbOverdrive12.TabStop = false;
            // 
            // pbOverdrive11
            // 
            resources.ApplyResources(this.pbOverdrive11, "pbOverdrive11");
            this.pbOverdrive11.Name = "pbOverdrive11";
            this.pbOverdrive11.TabStop = false;
            // 
            // pbOverdrive10
            // 
            resources.ApplyResources(this.pbOverdrive10, "pbOverdrive10");
            this.pbOverdrive10.Name = "pbOverdrive10";
            this.pbOverdrive10.TabStop = false;
            // 
            // pbOverdrive09
            // 
            resources.ApplyResources(this.pbOverdrive09, "pbOverdrive09");
            this.pbOverdrive09.Name = "pbOverdrive09";
            this.pbOverdrive09.TabStop = false;
            // 
            // pbOverdrive08
            // 
            resources.ApplyResources(this.pbOverdrive08, "pbOverdrive08");
            this.pbOverdrive08.Name = "pbOverdrive08";
            this.pbOverdrive08.TabStop = false;
            // 
            // pbOverdrive07
            // 
            resources.ApplyResources(this.pbOverdrive07, "pbOverdrive07");
            this.pbOverdrive07.Name = "pbOverdrive07";
            this.pbOverdrive07.TabStop = false;
            // 
            // pbOverdrive06
            // 
            resources.ApplyResources(this.pbOverdrive06, "pbOverdrive06");
            this.pbOverdrive06.Name = "pbOverdrive06";
            this.pbOverdrive06.TabStop = false;
            // 
            // pbOverdrive05
            // 
            resources.ApplyResources(this.pbOverdrive05, "pbOverdrive05");
            this.pbOverdrive05.Name = "pbOverdrive05";
            this.pbOverdrive05.TabStop = false;
            // 
            // pbOverdrive03
            // 
            resources.ApplyResources(this.pbOverdrive03, "pbOverdrive03");
            this.pbOverdrive03.Name = "pbOverdrive03";
            this.pbOverdrive03.TabStop = false;
            // 
            // pbOverdrive02
            // 
            resources.ApplyResources(this.pbOverdrive02, "pbOverdrive02");
            this.pbOverdrive02.Name = "pbOverdrive02";
            this.pbOverdrive02.TabStop = false;
            // 
            // pbOverdrive01
            // 
            resources.ApplyResources(this.pbOverdrive01, "pbOverdrive01");
            this.pbOverdrive01.Name = "pbOverdrive01";
            this.pbOverdrive01.TabStop = false;
            // 
            // StringHolder
            // 
            this.Controls.Add(this.pbOverdrive04);
            this.Controls.Add(this.pbOverdrive12);
            this.Controls.Add(this.pbOverdrive11);
            this.Controls.Add(this.pbOverdrive10);
            this.Controls.Add(this.pbOverdrive09);
            this.Controls.Add(this.pbOverdrive08);
            this.Controls.Add(this.pbOverdrive07);
            this.Controls.Add(this.pbOverdrive06);
            this.Controls.Add(this.pbOverdrive05);
            this.Controls.Add(this.pbOverdrive03);
            this.Controls.Add(this.pbOverdrive02);
            this.Controls.Add(this.pbOverdrive01);
            this.Controls.Add(this.lblstrC);
            this.Controls.Add(this.lblstrMHz);
            this.Controls.Add(this.lblstrTTcbEnableLogon);
            this.Controls.Add(this.lblstrTTcbEnable3D);
            this.Controls.Add(this.lblstrTTtbMemoryClock);
            this.Controls.Add(this.lblstrTTtbCoreClock);
            this.Controls.Add(this.lblstrTTDiagnostic);
            this.Controls.Add(this.lblStrUnlocked);
            this.Controls.Add(this.lbWarningMessage_revertod3);
            this.Controls.Add(this.lblStrHKActionRestoreDefaults);
            this.Controls.Add(this.lblStrOVERDRIVE);
            this.Controls.Add(this.pbBannerImage);
            resources.ApplyResources(this, "$this");
            this.Name = "StringHolder";
            ((System.ComponentModel.ISupportInitialize)(this.pbBannerImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive04)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive09)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive08)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive07)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive06)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive05)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive03)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive02)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive01)).EndInit();
            this.ResumeLayout(false);

        }

        internal System.Windows.Forms.ImageList ilNodeImage;
        internal System.Windows.Forms.PictureBox pbBannerImage;
        internal System.Windows.Forms.Label lblStrOVERDRIVE;
        internal System.Windows.Forms.Label lblStrHKActionRestoreDefaults;
        internal System.Windows.Forms.Label lbWarningMessage_revertod3;
        internal System.Windows.Forms.Label lblStrUnlocked;
        internal System.Windows.Forms.Label lblstrTTDiagnostic;
        internal System.Windows.Forms.Label lblstrTTtbCoreClock;
        internal System.Windows.Forms.Label lblstrTTtbMemoryClock;
        internal System.Windows.Forms.Label lblstrTTcbEnable3D;
        internal System.Windows.Forms.Label lblstrTTcbEnableLogon;
        internal System.Windows.Forms.Label lblstrC;
        internal System.Windows.Forms.Label lblstrMHz;
        internal System.Windows.Forms.PictureBox pbOverdrive12;
        internal System.Windows.Forms.PictureBox pbOverdrive11;
        internal System.Windows.Forms.PictureBox pbOverdrive10;
        internal System.Windows.Forms.PictureBox pbOverdrive09;
        internal System.Windows.Forms.PictureBox pbOverdrive08;
        internal System.Windows.Forms.PictureBox pbOverdrive07;
        internal System.Windows.Forms.PictureBox pbOverdrive06;
        internal System.Windows.Forms.PictureBox pbOverdrive05;
        internal System.Windows.Forms.PictureBox pbOverdrive04;
        internal System.Windows.Forms.PictureBox pbOverdrive03;
        internal System.Windows.Forms.PictureBox pbOverdrive02;
        internal System.Windows.Forms.PictureBox pbOverdrive01;
    }
}
