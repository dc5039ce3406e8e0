/*
 * Builds a hidden-purpose user control whose labels, banner picture and 16x16 32-bit image list
 * take their text, fonts, images and layout from the control's resource file. The members are
 * internal, so code elsewhere in the assembly can read localized strings and images from them. No
 * events are wired.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using VELVIVEX.CLI.Aspect.DisplaysColour;
using VELVIVEX.CLI.Component.Dashboard.Shared;

namespace VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Dashboard
{
	/// <summary>
	/// Summary description for StringHolder.
	/// </summary>
	internal sealed class StringHolder : System.Windows.Forms.UserControl
	{
		internal System.Windows.Forms.Label lblstrBannerText;
		internal System.Windows.Forms.Label lblstrMenuName;
		/// <summary>
		/// Created with the components container, so the Dispose override releases it through
		/// components.Dispose.
		/// </summary>
		internal System.Windows.Forms.ImageList imageList;
		internal System.Windows.Forms.PictureBox pbBannerImage;
		internal System.Windows.Forms.Label lblStrHKActionInc3DGamma;
		internal System.Windows.Forms.Label lblStrHKActionDec3DGamma;
		internal System.Windows.Forms.Label lblStrHKActionInc3DBrightness;
		internal System.Windows.Forms.Label lblStrHKActionDec3DBrightness;
		internal System.Windows.Forms.Label lblStrHKActionInc3DContrast;
		internal System.Windows.Forms.Label lblStrHKActionDec3DContrast;
		internal System.Windows.Forms.Label lblStrHKActionRestore3DDefaults;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// InitializeComponent must run here; until it does, every internal field is null.
		/// </summary>
		internal StringHolder() : base()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}
		#region Cleanup
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(StringHolder));
			this.lblstrBannerText = new System.Windows.Forms.Label();
			this.lblstrMenuName = new System.Windows.Forms.Label();
			this.pbBannerImage = new System.Windows.Forms.PictureBox();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.lblStrHKActionInc3DGamma = new System.Windows.Forms.Label();
			this.lblStrHKActionDec3DGamma = new System.Windows.Forms.Label();
			this.lblStrHKActionInc3DBrightness = new System.Windows.Forms.Label();
			this.lblStrHKActionDec3DBrightness = new System.Windows.Forms.Label();
			this.lblStrHKActionInc3DContrast = new System.Windows.Forms.Label();
			this.lblStrHKActionDec3DContrast = new System.Windows.Forms.Label();
			this.lblStrHKActionRestore3DDefaults = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblstrBannerText
			// 
			this.lblstrBannerText.Font = ((System.Drawing.Font)(resources.GetObject("lblstrBannerText.Font")));
			this.lblstrBannerText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblstrBannerText.Location = ((System.Drawing.Point)(resources.GetObject("lblstrBannerText.Location")));
			this.lblstrBannerText.Name = "lblstrBannerText";
			this.lblstrBannerText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrBannerText.RightToLeft")));
			this.lblstrBannerText.Size = ((System.Drawing.Size)(resources.GetObject("lblstrBannerText.Size")));
			this.lblstrBannerText.TabIndex = 0;
			this.lblstrBannerText.Text = resources.GetString("lblstrBannerText.Text");
			this.lblstrBannerText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrBannerText.TextAlign")));
			// 
			// lblstrMenuName
			// 
			this.lblstrMenuName.Font = ((System.Drawing.Font)(resources.GetObject("lblstrMenuName.Font")));
			this.lblstrMenuName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblstrMenuName.Location = ((System.Drawing.Point)(resources.GetObject("lblstrMenuName.Location")));
			this.lblstrMenuName.Name = "lblstrMenuName";
			this.lblstrMenuName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrMenuName.RightToLeft")));
			this.lblstrMenuName.Size = ((System.Drawing.Size)(resources.GetObject("lblstrMenuName.Size")));
			this.lblstrMenuName.TabIndex = 1;
			this.lblstrMenuName.Text = resources.GetString("lblstrMenuName.Text");
			this.lblstrMenuName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrMenuName.TextAlign")));
			// 
			// pbBannerImage
			// 
			this.pbBannerImage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbBannerImage.BackgroundImage")));
			this.pbBannerImage.Font = ((System.Drawing.Font)(resources.GetObject("pbBannerImage.Font")));
			this.pbBannerImage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.pbBannerImage.Location = ((System.Drawing.Point)(resources.GetObject("pbBannerImage.Location")));
			this.pbBannerImage.Name = "pbBannerImage";
			this.pbBannerImage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pbBannerImage.RightToLeft")));
			this.pbBannerImage.Size = ((System.Drawing.Size)(resources.GetObject("pbBannerImage.Size")));
			this.pbBannerImage.TabIndex = 2;
			this.pbBannerImage.TabStop = false;
			this.pbBannerImage.Text = resources.GetString("pbBannerImage.Text");
			// 
			// imageList
			// 
			this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageList.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// lblStrHKActionInc3DGamma
			// 
			this.lblStrHKActionInc3DGamma.Font = ((System.Drawing.Font)(resources.GetObject("lblStrHKActionInc3DGamma.Font")));
			this.lblStrHKActionInc3DGamma.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblStrHKActionInc3DGamma.Location = ((System.Drawing.Point)(resources.GetObject("lblStrHKActionInc3DGamma.Location")));
			this.lblStrHKActionInc3DGamma.Name = "lblStrHKActionInc3DGamma";
			this.lblStrHKActionInc3DGamma.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblStrHKActionInc3DGamma.RightToLeft")));
			this.lblStrHKActionInc3DGamma.Size = ((System.Drawing.Size)(resources.GetObject("lblStrHKActionInc3DGamma.Size")));
			this.lblStrHKActionInc3DGamma.TabIndex = 3;
			this.lblStrHKActionInc3DGamma.Text = resources.GetString("lblStrHKActionInc3DGamma.Text");
			this.lblStrHKActionInc3DGamma.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStrHKActionInc3DGamma.TextAlign")));
			// 
			// lblStrHKActionDec3DGamma
			// 
			this.lblStrHKActionDec3DGamma.Font = ((System.Drawing.Font)(resources.GetObject("lblStrHKActionDec3DGamma.Font")));
			this.lblStrHKActionDec3DGamma.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblStrHKActionDec3DGamma.Location = ((System.Drawing.Point)(resources.GetObject("lblStrHKActionDec3DGamma.Location")));
			this.lblStrHKActionDec3DGamma.Name = "lblStrHKActionDec3DGamma";
			this.lblStrHKActionDec3DGamma.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblStrHKActionDec3DGamma.RightToLeft")));
			this.lblStrHKActionDec3DGamma.Size = ((System.Drawing.Size)(resources.GetObject("lblStrHKActionDec3DGamma.Size")));
			this.lblStrHKActionDec3DGamma.TabIndex = 4;
			this.lblStrHKActionDec3DGamma.Text = resources.GetString("lblStrHKActionDec3DGamma.Text");
			this.lblStrHKActionDec3DGamma.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStrHKActionDec3DGamma.TextAlign")));
			// 
			// lblStrHKActionInc3DBrightness
			// 
			this.lblStrHKActionInc3DBrightness.Font = ((System.Drawing.Font)(resources.GetObject("lblStrHKActionInc3DBrightness.Font")));
			this.lblStrHKActionInc3DBrightness.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblStrHKActionInc3DBrightness.Location = ((System.Drawing.Point)(resources.GetObject("lblStrHKActionInc3DBrightness.Location")));
			this.lblStrHKActionInc3DBrightness.Name = "lblStrHKActionInc3DBrightness";
			this.lblStrHKActionInc3DBrightness.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblStrHKActionInc3DBrightness.RightToLeft")));
			this.lblStrHKActionInc3DBrightness.Size = ((System.Drawing.Size)(resources.GetObject("lblStrHKActionInc3DBrightness.Size")));
			this.lblStrHKActionInc3DBrightness.TabIndex = 5;
			this.lblStrHKActionInc3DBrightness.Text = resources.GetString("lblStrHKActionInc3DBrightness.Text");
			this.lblStrHKActionInc3DBrightness.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStrHKActionInc3DBrightness.TextAlign")));
			// 
			// lblStrHKActionDec3DBrightness
			// 
			this.lblStrHKActionDec3DBrightness.Font = ((System.Drawing.Font)(resources.GetObject("lblStrHKActionDec3DBrightness.Font")));
			this.lblStrHKActionDec3DBrightness.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblStrHKActionDec3DBrightness.Location = ((System.Drawing.Point)(resources.GetObject("lblStrHKActionDec3DBrightness.Location")));
			this.lblStrHKActionDec3DBrightness.Name = "lblStrHKActionDec3DBrightness";
			this.lblStrHKActionDec3DBrightness.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblStrHKActionDec3DBrightness.RightToLeft")));
			this.lblStrHKActionDec3DBrightness.Size = ((System.Drawing.Size)(resources.GetObject("lblStrHKActionDec3DBrightness.Size")));
			this.lblStrHKActionDec3DBrightness.TabIndex = 6;
			this.lblStrHKActionDec3DBrightness.Text = resources.GetString("lblStrHKActionDec3DBrightness.Text");
			this.lblStrHKActionDec3DBrightness.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStrHKActionDec3DBrightness.TextAlign")));
            // 
            // lblStrHKActionInc3DContrast
            // 
            this.lblStrHKActionInc3DContrast.Font = ((System.Drawing.Font)(resources.GetObject("lblStrHKActionInc3DContrast.Font")));
            this.lblStrHKActionInc3DContrast.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblStrHKActionInc3DContrast.Location = ((System.Drawing.Point)(resources.GetObject("lblStrHKActionInc3DContrast.Location")));
            this.lblStrHKActionInc3DContrast.Name = "lblStrHKActionInc3DContrast";
            this.lblStrHKActionInc3DContrast.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblStrHKActionInc3DContrast.RightToLeft")));
            this.lblStrHKActionInc3DContrast.Size = ((System.Drawing.Size)(resources.GetObject("lblStrHKActionInc3DContrast.Size")));
            this.lblStrHKActionInc3DContrast.TabIndex = 7;
            this.lblStrHKActionInc3DContrast.Text = resources.GetString("lblStrHKActionInc3DContrast.Text");
            this.lblStrHKActionInc3DContrast.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStrHKActionInc3DContrast.TextAlign")));
            // 
            // lblStrHKActionDec3DContrast
            // 
            this.lblStrHKActionDec3DContrast.Font = ((System.Drawing.Font)(resources.GetObject("lblStrHKActionDec3DContrast.Font")));
            this.lblStrHKActionDec3DContrast.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblStrHKActionDec3DContrast.Location = ((System.Drawing.Point)(resources.GetObject("lblStrHKActionDec3DContrast.Location")));
            this.lblStrHKActionDec3DContrast.Name = "lblStrHKActionDec3DContrast";
            this.lblStrHKActionDec3DContrast.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblStrHKActionDec3DContrast.RightToLeft")));
            this.lblStrHKActionDec3DContrast.Size = ((System.Drawing.Size)(resources.GetObject("lblStrHKActionDec3DContrast.Size")));
            this.lblStrHKActionDec3DContrast.TabIndex = 8;
            this.lblStrHKActionDec3DContrast.Text = resources.GetString("lblStrHKActionDec3DContrast.Text");
            this.lblStrHKActionDec3DContrast.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStrHKActionDec3DContrast.TextAlign")));
            // 
            // lblStrHKActionRestore3DDefaults
            // 
            this.lblStrHKActionRestore3DDefaults.Font = ((System.Drawing.Font)(resources.GetObject("lblStrHKActionRestore3DDefaults.Font")));
            this.lblStrHKActionRestore3DDefaults.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblStrHKActionRestore3DDefaults.Location = ((System.Drawing.Point)(resources.GetObject("lblStrHKActionRestore3DDefaults.Location")));
            this.lblStrHKActionRestore3DDefaults.Name = "lblStrHKActionRestore3DDefaults";
            this.lblStrHKActionRestore3DDefaults.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblStrHKActionRestore3DDefaults.RightToLeft")));
            this.lblStrHKActionRestore3DDefaults.Size = ((System.Drawing.Size)(resources.GetObject("lblStrHKActionRestore3DDefaults.Size")));
            this.lblStrHKActionRestore3DDefaults.TabIndex = 9;
            this.lblStrHKActionRestore3DDefaults.Text = resources.GetString("lblStrHKActionRestore3DDefaults.Text");
            this.lblStrHKActionRestore3DDefaults.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStrHKActionRestore3DDefaults.TextAlign")));
            // 
            // StringHolder
            // 
            this.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.Controls.Add(this.lblStrHKActionRestore3DDefaults);
            this.Controls.Add(this.lblStrHKActionDec3DContrast);
            this.Controls.Add(this.lblStrHKActionInc3DContrast);
            this.Controls.Add(this.lblStrHKActionDec3DBrightness);
            this.Controls.Add(this.lblStrHKActionInc3DBrightness);
            this.Controls.Add(this.lblStrHKActionDec3DGamma);
            this.Controls.Add(this.lblStrHKActionInc3DGamma);
            this.Controls.Add(this.pbBannerImage);
            this.Controls.Add(this.lblstrMenuName);
            this.Controls.Add(this.lblstrBannerText);
            this.Enabled = true;
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "StringHolder";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.ResumeLayout(false);

		}
		#endregion
	}
}
