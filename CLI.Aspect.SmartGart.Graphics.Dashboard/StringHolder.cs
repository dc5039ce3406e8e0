/*
 * A UserControl that holds localized text and images. InitializeComponent creates the labels, a
 * picture box and an image list, and fills each one from this class's resource file, using the
 * control's name as the key. It then adds them to Controls. After that, the constructor passes the
 * whole control to an outside ResourceManager.ApplyResources. The fields are internal, so other
 * code in the assembly can read the loaded values.
 */
namespace VELVIVEX.CLI.Aspect.SmartGart.Graphics.Dashboard
{
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Drawing;

	internal sealed class StringHolder : UserControl
    {
        #region Windows controls
        /// <summary>
        /// Internal, so code anywhere in the assembly can read each label's loaded properties;
        /// label1 to label4 are private and are used only here.
        /// </summary>
        internal System.Windows.Forms.Label lblstrPostMortemMessage;
        internal System.Windows.Forms.Label lblstrPRIRETIAServiceNotRunning;
        internal System.Windows.Forms.Label lblstrPRIRETIAServiceNotInstalled;
        internal System.Windows.Forms.Label lblstrSmartGart;
        internal System.Windows.Forms.Label lblstrMenuName;
        internal System.Windows.Forms.Label lblstrBannerText;
        internal System.Windows.Forms.PictureBox pbBannerImage;
        internal System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.Label lblstrTTPCIReadOn;
        internal System.Windows.Forms.Label lblstrTTPCIReadOff;
        internal System.Windows.Forms.Label lblstrTTAGPWriteRetest;
        internal System.Windows.Forms.Label lblstrTTAGPReadOn;
        internal System.Windows.Forms.Label lblstrTTAGPReadOff;
        internal System.Windows.Forms.Label lblstrTTAGPReadRetest;
        internal System.Windows.Forms.Label lblstrTTPCIReadRetest;
        internal System.Windows.Forms.Label lblstrTTAGPWriteOn;
        internal System.Windows.Forms.Label lblstrTTAGPWriteOff;
        internal System.Windows.Forms.Label lblstrTTFastWriteRetest;
        internal System.Windows.Forms.Label lblstrTTFastWriteOff;
        internal System.Windows.Forms.Label lblstrTTFastWriteOn;
        internal System.Windows.Forms.Label lblstrTTAGPSpeed;
        internal System.Windows.Forms.Label lblstrTTPCIWriteRetest;
        internal System.Windows.Forms.Label lblstrTTPCIWriteOn;
        internal System.Windows.Forms.Label lblstrTTPCIWriteOff;
        internal System.Windows.Forms.Label lblstrTTRetestAll;
        internal System.Windows.Forms.Label labelOff;
        internal System.Windows.Forms.Label labelOn;
        #endregion

        #region Constructor
		internal StringHolder()
		{
			// Must run first: it creates every control that the next call and the internal fields
			// rely on, and until it runs those fields are null.
			InitializeComponent();
            // Runs after the designer's resource load, so any property it sets replaces the value
            // loaded there.
            VELVIVEX.ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);		
		}
		#endregion
		
		#region Dispose

            /// <summary>
            /// Clean up any resources being used.
            /// </summary>
            protected override void Dispose( bool disposing_ )
            {
                // Managed parts are released only on an explicit Dispose; on the finalizer path,
                // where this is false, they are left alone.
                if( disposing_ )
                {
                    // components owns the image list created with it, so disposing it also frees
                    // the image list.
                    if(components != null)
                    {
                        components.Dispose();
                    }
                }
                // Runs in both cases; base disposal also disposes the child controls held in
                // Controls.
                base.Dispose( disposing_ );
            }
		#endregion
		
		#region Designer generated code
		        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringHolder));
            this.lblstrPostMortemMessage = new System.Windows.Forms.Label();
            this.lblstrPRIRETIAServiceNotRunning = new System.Windows.Forms.Label();
            this.lblstrPRIRETIAServiceNotInstalled = new System.Windows.Forms.Label();
            this.lblstrSmartGart = new System.Windows.Forms.Label();
            this.lblstrMenuName = new System.Windows.Forms.Label();
            this.lblstrBannerText = new System.Windows.Forms.Label();
            this.pbBannerImage = new System.Windows.Forms.PictureBox();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.lblstrTTPCIWriteRetest = new System.Windows.Forms.Label();
            this.lblstrTTPCIReadOn = new System.Windows.Forms.Label();
            this.lblstrTTPCIReadOff = new System.Windows.Forms.Label();
            this.lblstrTTAGPWriteRetest = new System.Windows.Forms.Label();
            this.lblstrTTAGPReadOn = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblstrTTAGPReadOff = new System.Windows.Forms.Label();
            this.lblstrTTAGPReadRetest = new System.Windows.Forms.Label();
            this.lblstrTTPCIWriteOn = new System.Windows.Forms.Label();
            this.lblstrTTPCIWriteOff = new System.Windows.Forms.Label();
            this.lblstrTTPCIReadRetest = new System.Windows.Forms.Label();
            this.lblstrTTRetestAll = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblstrTTAGPWriteOn = new System.Windows.Forms.Label();
            this.lblstrTTAGPWriteOff = new System.Windows.Forms.Label();
            this.lblstrTTFastWriteRetest = new System.Windows.Forms.Label();
            this.lblstrTTFastWriteOff = new System.Windows.Forms.Label();
            this.lblstrTTFastWriteOn = new System.Windows.Forms.Label();
            this.lblstrTTAGPSpeed = new System.Windows.Forms.Label();
            this.labelOff = new System.Windows.Forms.Label();
            this.labelOn = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbBannerImage)).BeginInit();
            this.SuspendLayout();
            // 
            // lblstrPostMortemMessage
            // 
            resources.ApplyResources(this.lblstrPostMortemMessage, "lblstrPostMortemMessage");
            this.lblstrPostMortemMessage.Name = "lblstrPostMortemMessage";
            // 
            // lblstrPRIRETIAServiceNotRunning
            // 
            resources.ApplyResources(this.lblstrPRIRETIAServiceNotRunning, "lblstrPRIRETIAServiceNotRunning");
            this.lblstrPRIRETIAServiceNotRunning.Name = "lblstrPRIRETIAServiceNotRunning";
            // 
            // lblstrPRIRETIAServiceNotInstalled
            // 
            resources.ApplyResources(this.lblstrPRIRETIAServiceNotInstalled, "lblstrPRIRETIAServiceNotInstalled");
            this.lblstrPRIRETIAServiceNotInstalled.Name = "lblstrPRIRETIAServiceNotInstalled";
            // 
            // lblstrSmartGart
            // 
            resources.ApplyResources(this.lblstrSmartGart, "lblstrSmartGart");
            this.lblstrSmartGart.Name = "lblstrSmartGart";
            // 
            // lblstrMenuName
            // 
            resources.ApplyResources(this.lblstrMenuName, "lblstrMenuName");
            this.lblstrMenuName.Name = "lblstrMenuName";
            // 
            // lblstrBannerText
            // 
            resources.ApplyResources(this.lblstrBannerText, "lblstrBannerText");
            this.lblstrBannerText.Name = "lblstrBannerText";
            // 
            // pbBannerImage
            // 
            resources.ApplyResources(this.pbBannerImage, "pbBannerImage");
            this.pbBannerImage.Name = "pbBannerImage";
            this.pbBannerImage.TabStop = false;
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "SmartGat.bmp");
            // 
            // lblstrTTPCIWriteRetest
            // 
            resources.ApplyResources(this.lblstrTTPCIWriteRetest, "lblstrTTPCIWriteRetest");
            this.lblstrTTPCIWriteRetest.Name = "lblstrTTPCIWriteRetest";
            // 
            // lblstrTTPCIReadOn
            // 
            resources.ApplyResources(this.lblstrTTPCIReadOn, "lblstrTTPCIReadOn");
            this.lblstrTTPCIReadOn.Name = "lblstrTTPCIReadOn";
            // 
            // lblstrTTPCIReadOff
            // 
            resources.ApplyResources(this.lblstrTTPCIReadOff, "lblstrTTPCIReadOff");
            this.lblstrTTPCIReadOff.Name = "lblstrTTPCIReadOff";
            // 
            // lblstrTTAGPWriteRetest
            // 
            resources.ApplyResources(this.lblstrTTAGPWriteRetest, "lblstrTTAGPWriteRetest");
            this.lblstrTTAGPWriteRetest.Name = "lblstrTTAGPWriteRetest";
            // 
            // lblstrTTAGPReadOn
            // 
            resources.ApplyResources(this.lblstrTTAGPReadOn, "lblstrTTAGPReadOn");
            this.lblstrTTAGPReadOn.Name = "lblstrTTAGPReadOn";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // lblstrTTAGPReadOff
            // 
            resources.ApplyResources(this.lblstrTTAGPReadOff, "lblstrTTAGPReadOff");
            this.lblstrTTAGPReadOff.Name = "lblstrTTAGPReadOff";
            // 
            // lblstrTTAGPReadRetest
            // 
            resources.ApplyResources(this.lblstrTTAGPReadRetest, "lblstrTTAGPReadRetest");
            this.lblstrTTAGPReadRetest.Name = "lblstrTTAGPReadRetest";
            // 
            // lblstrTTPCIWriteOn
            // 
            resources.ApplyResources(this.lblstrTTPCIWriteOn, "lblstrTTPCIWriteOn");
            this.lblstrTTPCIWriteOn.Name = "lblstrTTPCIWriteOn";
            // 
            // lblstrTTPCIWriteOff
            // 
            resources.ApplyResources(this.lblstrTTPCIWriteOff, "lblstrTTPCIWriteOff");
            this.lblstrTTPCIWriteOff.Name = "lblstrTTPCIWriteOff";
            // 
            // lblstrTTPCIReadRetest
            // 
            resources.ApplyResources(this.lblstrTTPCIReadRetest, "lblstrTTPCIReadRetest");
            this.lblstrTTPCIReadRetest.Name = "lblstrTTPCIReadRetest";
            // 
            // lblstrTTRetestAll
            // 
            resources.ApplyResources(this.lblstrTTRetestAll, "lblstrTTRetestAll");
            this.lblstrTTRetestAll.Name = "lblstrTTRetestAll";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // lblstrTTAGPWriteOn
            // 
            resources.ApplyResources(this.lblstrTTAGPWriteOn, "lblstrTTAGPWriteOn");
            this.lblstrTTAGPWriteOn.Name = "lblstrTTAGPWriteOn";
            // 
            // lblstrTTAGPWriteOff
            // 
            resources.ApplyResources(this.lblstrTTAGPWriteOff, "lblstrTTAGPWriteOff");
            this.lblstrTTAGPWriteOff.Name = "lblstrTTAGPWriteOff";
            // 
            // lblstrTTFastWriteRetest
            // 
            resources.ApplyResources(this.lblstrTTFastWriteRetest, "lblstrTTFastWriteRetest");
            this.lblstrTTFastWriteRetest.Name = "lblstrTTFastWriteRetest";
            // 
            // lblstrTTFastWriteOff
            // 
            resources.ApplyResources(this.lblstrTTFastWriteOff, "lblstrTTFastWriteOff");
            this.lblstrTTFastWriteOff.Name = "lblstrTTFastWriteOff";
            // 
            // lblstrTTFastWriteOn
            // 
            resources.ApplyResources(this.lblstrTTFastWriteOn, "lblstrTTFastWriteOn");
            this.lblstrTTFastWriteOn.Name = "lblstrTTFastWriteOn";
            // 
            // lblstrTTAGPSpeed
            // 
            resources.ApplyResources(this.lblstrTTAGPSpeed, "lblstrTTAGPSpeed");
            this.lblstrTTAGPSpeed.Name = "lblstrTTAGPSpeed";
            // 
            // labelOff
            // 
            resources.ApplyResources(this.labelOff, "labelOff");
            this.labelOff.Name = "labelOff";
            // 
            // labelOn
            // 
            resources.ApplyResources(this.labelOn, "labelOn");
            this.labelOn.Name = "labelOn";
            // 
            // StringHolder
            // 
            this.Controls.Add(this.labelOn);
            this.Controls.Add(this.labelOff);
            this.Controls.Add(this.lblstrTTAGPSpeed);
            this.Controls.Add(this.lblstrTTFastWriteOn);
            this.Controls.Add(this.lblstrTTFastWriteOff);
            this.Controls.Add(this.lblstrTTFastWriteRetest);
            this.Controls.Add(this.lblstrTTAGPWriteOff);
            this.Controls.Add(this.lblstrTTAGPWriteOn);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblstrTTRetestAll);
            this.Controls.Add(this.lblstrTTPCIReadRetest);
            this.Controls.Add(this.lblstrTTPCIWriteOff);
            this.Controls.Add(this.lblstrTTPCIWriteOn);
            this.Controls.Add(this.lblstrTTAGPReadRetest);
            this.Controls.Add(this.lblstrTTAGPReadOff);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblstrTTAGPReadOn);
            this.Controls.Add(this.lblstrTTAGPWriteRetest);
            this.Controls.Add(this.lblstrTTPCIReadOff);
            this.Controls.Add(this.lblstrTTPCIReadOn);
            this.Controls.Add(this.lblstrTTPCIWriteRetest);
            this.Controls.Add(this.pbBannerImage);
            this.Controls.Add(this.lblstrBannerText);
            this.Controls.Add(this.lblstrMenuName);
            this.Controls.Add(this.lblstrSmartGart);
            this.Controls.Add(this.lblstrPRIRETIAServiceNotInstalled);
            this.Controls.Add(this.lblstrPRIRETIAServiceNotRunning);
            this.Controls.Add(this.lblstrPostMortemMessage);
            resources.ApplyResources(this, "$this");
            this.Name = "StringHolder";
            ((System.ComponentModel.ISupportInitialize)(this.pbBannerImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

		#endregion
	}
}
