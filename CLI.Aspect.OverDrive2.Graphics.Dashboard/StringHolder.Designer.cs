using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.OverDrive2.Graphics.Dashboard
{
    internal sealed class StringHolder : UserControl
    {
        internal StringHolder()
        {
            this.InitializeComponent();
            ResourceManager.ApplyResources(this);
        }

        protected override void Dispose(bool isDisposing_)
        {
            if (isDisposing_ && components != null)
            {
                components.Dispose();
            }
            base.Dispose(isDisposing_);
        }

        internal Label lblstrBannerText;
        internal Label lblstrMenuName;
        internal ImageList ilNodeImage;
        internal PictureBox pbBannerImage;
        internal Label lblStrHKActionEnable;
        internal Label lblStrHKActionDisable;
        internal Label lblstrGear8;
        internal Label lblstrGear7;
        internal Label lblstrGear1;
        internal Label lblstrGear2;
        internal Label lblstrGear3;
        internal Label lblstrGear4;
        internal Label lblstrGear5;
        internal Label lblstrGear6;
        internal Label lblstrGear9;
        internal Label lblstrGear10;
        internal Label lblstrGear11;
        internal Label lblstrGear12;
        internal Label lblstrC;
        internal Label lblstrMHz;
        internal Label lblstrTTEnableOverDrive;
        internal Label lblstrTTCurrentTemp;
        internal Label lblstrTTCurrentMemoryClock;
        internal Label lblstrTTCurrentCoreClock;
        internal PictureBox pbOverdrive01;
        internal PictureBox pbOverdrive02;
        internal PictureBox pbOverdrive03;
        internal PictureBox pbOverdrive04;
        internal PictureBox pbOverdrive05;
        internal PictureBox pbOverdrive06;
        internal PictureBox pbOverdrive07;
        internal PictureBox pbOverdrive08;
        internal PictureBox pbOverdrive09;
        internal PictureBox pbOverdrive10;
        internal PictureBox pbOverdrive11;
        internal PictureBox pbOverdrive12;
        private IContainer components;

        private void InitializeComponent()
        {
            this.components = new Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(StringHolder));
            this.lblstrBannerText = new Label();
            this.lblstrMenuName = new Label();
            this.ilNodeImage = new ImageList(this.components);
            this.pbBannerImage = new PictureBox();
            this.lblStrHKActionEnable = new Label();
            this.lblStrHKActionDisable = new Label();
            this.lblstrGear8 = new Label();
            this.lblstrGear7 = new Label();
            this.lblstrGear1 = new Label();
            this.lblstrGear2 = new Label();
            this.lblstrGear3 = new Label();
            this.lblstrGear4 = new Label();
            this.lblstrGear5 = new Label();
            this.lblstrGear6 = new Label();
            this.lblstrGear9 = new Label();
            this.lblstrGear10 = new Label();
            this.lblstrGear11 = new Label();
            this.lblstrGear12 = new Label();
            this.lblstrC = new Label();
            this.lblstrMHz = new Label();
            this.lblstrTTEnableOverDrive = new Label();
            this.lblstrTTCurrentTemp = new Label();
            this.lblstrTTCurrentMemoryClock = new Label();
            this.lblstrTTCurrentCoreClock = new Label();
            this.pbOverdrive01 = new PictureBox();
            this.pbOverdrive02 = new PictureBox();
            this.pbOverdrive03 = new PictureBox();
            this.pbOverdrive05 = new PictureBox();
            this.pbOverdrive06 = new PictureBox();
            this.pbOverdrive07 = new PictureBox();
            this.pbOverdrive08 = new PictureBox();
            this.pbOverdrive09 = new PictureBox();
            this.pbOverdrive10 = new PictureBox();
            this.pbOverdrive11 = new PictureBox();
            this.pbOverdrive12 = new PictureBox();
            this.pbOverdrive04 = new PictureBox();
            ((ISupportInitialize) (this.pbBannerImage)).BeginInit();
            ((ISupportInitialize) (this.pbOverdrive01)).BeginInit();
            ((ISupportInitialize) (this.pbOverdrive02)).BeginInit();
            ((ISupportInitialize) (this.pbOverdrive03)).BeginInit();
            ((ISupportInitialize) (this.pbOverdrive05)).BeginInit();
            ((ISupportInitialize) (this.pbOverdrive06)).BeginInit();
            ((ISupportInitialize) (this.pbOverdrive07)).BeginInit();
            ((ISupportInitialize) (this.pbOverdrive08)).BeginInit();
            ((ISupportInitialize) (this.pbOverdrive09)).BeginInit();
            ((ISupportInitialize) (this.pbOverdrive10)).BeginInit();
            ((ISupportInitialize) (this.pbOverdrive11)).BeginInit();
            ((ISupportInitialize) (this.pbOverdrive12)).BeginInit();
            ((ISupportInitialize) (this.pbOverdrive04)).BeginInit();
            this.SuspendLayout();
            // lblstrBannerText
            resources.ApplyResources(this.lblstrBannerText, "lblstrBannerText");
            this.lblstrBannerText.Name = "lblstrBannerText";
            // lblstrMenuName
            resources.ApplyResources(this.lblstrMenuName, "lblstrMenuName");
            this.lblstrMenuName.Name = "lblstrMenuName";
            // ilNodeImage
            this.ilNodeImage.ImageStream = ((ImageListStreamer)(resources.GetObject("ilNodeImage.ImageStream")));
            this.ilNodeImage.TransparentColor = Color.Transparent;
            this.ilNodeImage.Images.SetKeyName(0, "");
            // pbBannerImage
            resources.ApplyResources(this.pbBannerImage, "pbBannerImage");
            this.pbBannerImage.Name = "pbBannerImage";
            this.pbBannerImage.TabStop = false;
            // lblStrHKActionEnable
            resources.ApplyResources(this.lblStrHKActionEnable, "lblStrHKActionEnable");
            this.lblStrHKActionEnable.Name = "lblStrHKActionEnable";
            // lblStrHKActionDisable
            resources.ApplyResources(this.lblStrHKActionDisable, "lblStrHKActionDisable");
            this.lblStrHKActionDisable.Name = "lblStrHKActionDisable";
            // lblstrGear8
            resources.ApplyResources(this.lblstrGear8, "lblstrGear8");
            this.lblstrGear8.Name = "lblstrGear8";
            // lblstrGear7
            resources.ApplyResources(this.lblstrGear7, "lblstrGear7");
            this.lblstrGear7.Name = "lblstrGear7";
            // lblstrGear1
            resources.ApplyResources(this.lblstrGear1, "lblstrGear1");
            this.lblstrGear1.Name = "lblstrGear1";
            // lblstrGear2
            resources.ApplyResources(this.lblstrGear2, "lblstrGear2");
            this.lblstrGear2.Name = "lblstrGear2";
            // lblstrGear3
            resources.ApplyResources(this.lblstrGear3, "lblstrGear3");
            this.lblstrGear3.Name = "lblstrGear3";
            // lblstrGear4
            resources.ApplyResources(this.lblstrGear4, "lblstrGear4");
            this.lblstrGear4.Name = "lblstrGear4";
            // lblstrGear5
            resources.ApplyResources(this.lblstrGear5, "lblstrGear5");
            this.lblstrGear5.Name = "lblstrGear5";
            // lblstrGear6
            resources.ApplyResources(this.lblstrGear6, "lblstrGear6");
            this.lblstrGear6.Name = "lblstrGear6";
            // lblstrGear9
            resources.ApplyResources(this.lblstrGear9, "lblstrGear9");
            this.lblstrGear9.Name = "lblstrGear9";
            // lblstrGear10
            resources.ApplyResources(this.lblstrGear10, "lblstrGear10");
            this.lblstrGear10.Name = "lblstrGear10";
            // lblstrGear11
            resources.ApplyResources(this.lblstrGear11, "lblstrGear11");
            this.lblstrGear11.Name = "lblstrGear11";
            // lblstrGear12
            resources.ApplyResources(this.lblstrGear12, "lblstrGear12");
            this.lblstrGear12.Name = "lblstrGear12";
            // lblstrC
            resources.ApplyResources(this.lblstrC, "lblstrC");
            this.lblstrC.Name = "lblstrC";
            // lblstrMHz
            resources.ApplyResources(this.lblstrMHz, "lblstrMHz");
            this.lblstrMHz.Name = "lblstrMHz";
            // lblstrTTEnableOverDrive
            resources.ApplyResources(this.lblstrTTEnableOverDrive, "lblstrTTEnableOverDrive");
            this.lblstrTTEnableOverDrive.Name = "lblstrTTEnableOverDrive";
            // lblstrTTCurrentTemp
            resources.ApplyResources(this.lblstrTTCurrentTemp, "lblstrTTCurrentTemp");
            this.lblstrTTCurrentTemp.Name = "lblstrTTCurrentTemp";
            // lblstrTTCurrentMemoryClock
            resources.ApplyResources(this.lblstrTTCurrentMemoryClock, "lblstrTTCurrentMemoryClock");
            this.lblstrTTCurrentMemoryClock.Name = "lblstrTTCurrentMemoryClock";
            // lblstrTTCurrentCoreClock
            resources.ApplyResources(this.lblstrTTCurrentCoreClock, "lblstrTTCurrentCoreClock");
            this.lblstrTTCurrentCoreClock.Name = "lblstrTTCurrentCoreClock";
            // pbOverdrive01
            resources.ApplyResources(this.pbOverdrive01, "pbOverdrive01");
            this.pbOverdrive01.Name = "pbOverdrive01";
            this.pbOverdrive01.TabStop = false;
            // pbOverdrive02
            resources.ApplyResources(this.pbOverdrive02, "pbOverdrive02");
            this.pbOverdrive02.Name = "pbOverdrive02";
            this.pbOverdrive02.TabStop = false;
            // pbOverdrive03
            resources.ApplyResources(this.pbOverdrive03, "pbOverdrive03");
            this.pbOverdrive03.Name = "pbOverdrive03";
            this.pbOverdrive03.TabStop = false;
            // pbOverdrive05
            resources.ApplyResources(this.pbOverdrive05, "pbOverdrive05");
            this.pbOverdrive05.Name = "pbOverdrive05";
            this.pbOverdrive05.TabStop = false;
            // pbOverdrive06
            resources.ApplyResources(this.pbOverdrive06, "pbOverdrive06");
            this.pbOverdrive06.Name = "pbOverdrive06";
            this.pbOverdrive06.TabStop = false;
            // pbOverdrive07
            resources.ApplyResources(this.pbOverdrive07, "pbOverdrive07");
            this.pbOverdrive07.Name = "pbOverdrive07";
            this.pbOverdrive07.TabStop = false;
            // pbOverdrive08
            resources.ApplyResources(this.pbOverdrive08, "pbOverdrive08");
            this.pbOverdrive08.Name = "pbOverdrive08";
            this.pbOverdrive08.TabStop = false;
            // pbOverdrive09
            resources.ApplyResources(this.pbOverdrive09, "pbOverdrive09");
            this.pbOverdrive09.Name = "pbOverdrive09";
            this.pbOverdrive09.TabStop = false;
            // pbOverdrive10
            resources.ApplyResources(this.pbOverdrive10, "pbOverdrive10");
            this.pbOverdrive10.Name = "pbOverdrive10";
            this.pbOverdrive10.TabStop = false;
            // pbOverdrive11
            resources.ApplyResources(this.pbOverdrive11, "pbOverdrive11");
            this.pbOverdrive11.Name = "pbOverdrive11";
            this.pbOverdrive11.TabStop = false;
            // pbOverdrive12
            resources.ApplyResources(this.pbOverdrive12, "pbOverdrive12");
            this.pbOverdrive12.Name = "pbOverdrive12";
            this.pbOverdrive12.TabStop = false;
            // pbOverdrive04
            resources.ApplyResources(this.pbOverdrive04, "pbOverdrive04");
            this.pbOverdrive04.Name = "pbOverdrive04";
            this.pbOverdrive04.TabStop = false;
            // StringHolder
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
            this.Controls.Add(this.lblstrTTCurrentCoreClock);
            this.Controls.Add(this.lblstrTTCurrentMemoryClock);
            this.Controls.Add(this.lblstrTTCurrentTemp);
            this.Controls.Add(this.lblstrC);
            this.Controls.Add(this.lblstrMHz);
            this.Controls.Add(this.lblstrTTEnableOverDrive);
            this.Controls.Add(this.lblstrGear12);
            this.Controls.Add(this.lblstrGear8);
            this.Controls.Add(this.lblstrGear11);
            this.Controls.Add(this.lblstrGear7);
            this.Controls.Add(this.lblstrGear10);
            this.Controls.Add(this.lblstrGear9);
            this.Controls.Add(this.lblStrHKActionDisable);
            this.Controls.Add(this.lblstrGear6);
            this.Controls.Add(this.lblStrHKActionEnable);
            this.Controls.Add(this.lblstrGear5);
            this.Controls.Add(this.pbBannerImage);
            this.Controls.Add(this.lblstrGear4);
            this.Controls.Add(this.lblstrMenuName);
            this.Controls.Add(this.lblstrGear3);
            this.Controls.Add(this.lblstrBannerText);
            this.Controls.Add(this.lblstrGear2);
            this.Controls.Add(this.lblstrGear1);
            resources.ApplyResources(this, "$this");
            this.Name = "StringHolder";
            ((ISupportInitialize) (this.pbBannerImage)).EndInit();
            ((ISupportInitialize) (this.pbOverdrive01)).EndInit();
            ((ISupportInitialize) (this.pbOverdrive02)).EndInit();
            ((ISupportInitialize) (this.pbOverdrive03)).EndInit();
            ((ISupportInitialize) (this.pbOverdrive05)).EndInit();
            ((ISupportInitialize) (this.pbOverdrive06)).EndInit();
            ((ISupportInitialize) (this.pbOverdrive07)).EndInit();
            ((ISupportInitialize) (this.pbOverdrive08)).EndInit();
            ((ISupportInitialize) (this.pbOverdrive09)).EndInit();
            ((ISupportInitialize) (this.pbOverdrive10)).EndInit();
            ((ISupportInitialize) (this.pbOverdrive11)).EndInit();
            ((ISupportInitialize) (this.pbOverdrive12)).EndInit();
            ((ISupportInitialize) (this.pbOverdrive04)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
