/*
 * A user control that holds display strings and images, all loaded from the resource set of this
 * type when it is built. InitializeComponent creates every label and picture box and reads each
 * property from resources keyed by control name. Six controls sit in the aspect group box and one
 * in the tool-tip group box; the other labels are added straight to the control.
 */
namespace VELVIVEX.CLI.AIB.VividVideoPlayback.Dashboard {
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using Okeanos.Caste.Graphics.Component.DashBoard;

	internal class StringHolder : System.Windows.Forms.UserControl {
	
		#region Controls

		#region GroupBox groupBoxAspectStrings
		private System.Windows.Forms.GroupBox groupBoxAspectStrings;
		#endregion

		#region Label lblstrBannerText
		internal System.Windows.Forms.Label lblstrBannerText;
		#endregion
		#region Label lblstrMenuName
		internal System.Windows.Forms.Label lblstrMenuName;
		#endregion
		#region PictureBox pbBannerImage
		internal System.Windows.Forms.PictureBox pbBannerImage;
		#endregion
		#region Label lblstrMenuPage1Name
		internal System.Windows.Forms.Label lblstrMenuPage1Name;
		#endregion
		#region Label lblstrMenuPage2Name
		internal System.Windows.Forms.Label lblstrMenuPage2Name;
		#endregion
		#region PictureBox pbMenuIcon
		internal System.Windows.Forms.PictureBox pbMenuIcon;
		#endregion

		#region GroupBox groupBoxToolTipStrings
		internal System.Windows.Forms.GroupBox groupBoxToolTipStrings;
		#endregion

		#region Label lblstrToolTip
		internal System.Windows.Forms.Label lblstrToolTip;
		#endregion
		#region Label lblstrChipSet
		/// <summary>
		/// This label and the ones after it are children of StringHolder itself, not of
		/// groupBoxToolTipStrings.
		/// </summary>
		internal System.Windows.Forms.Label lblstrChipSet;
		#endregion
		#region Label lblstrDeviceID
		internal System.Windows.Forms.Label lblstrDeviceID;
		#endregion
		#region Label lblstrDesktopArea
		internal System.Windows.Forms.Label lblstrDesktopArea;
		#endregion
		#region Label lblstrColourDepth
		internal System.Windows.Forms.Label lblstrColourDepth;
		#endregion
		#region Label lblstrRefreshRate
		internal System.Windows.Forms.Label lblstrRefreshRate;
		#endregion
		#region Label lblstrRotation
		internal System.Windows.Forms.Label lblstrRotation;
		#endregion
		#region Label lblstrbpp
		internal System.Windows.Forms.Label lblstrbpp;
		#endregion
		#region Label lblstrHz
		internal System.Windows.Forms.Label lblstrHz;
		#endregion
		#region Label lbstrDriverversion
		internal System.Windows.Forms.Label lbstrDriverversion;
		#endregion
		#region Label lbstrBusType
		internal System.Windows.Forms.Label lbstrBusType;
		#endregion
		#region Label lblstrMemoryType
		internal System.Windows.Forms.Label lblstrMemoryType;
		#endregion
		#region Label lblstrMemorySize
		internal System.Windows.Forms.Label lblstrMemorySize;
		#endregion

		#endregion

		#region Containers

		/// <summary>
		/// InitializeComponent never assigns this, so Dispose finds it null.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#endregion

		#region Construction / Destruction

		/// <summary>
		/// Every control field is non-null once the constructor returns.
		/// </summary>
		internal StringHolder() {
			InitializeComponent();
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				if(components != null) {
					components.Dispose();
				}
			}

			// Control disposal also releases the child controls, so the labels and images are not
			// disposed one by one here.
			base.Dispose (disposing);
		}

		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Properties come from resource keys of the form "name.Property", with "$this" for the
		/// control itself. A missing or mistyped value-type entry makes its cast throw. Layout is
		/// resumed with false, so no layout pass runs here.
		/// </summary>
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(StringHolder));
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
			this.groupBoxAspectStrings.SuspendLayout();
			this.groupBoxToolTipStrings.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxAspectStrings
			// 
			this.groupBoxAspectStrings.AccessibleDescription = resources.GetString("groupBoxAspectStrings.AccessibleDescription");
			this.groupBoxAspectStrings.AccessibleName = resources.GetString("groupBoxAspectStrings.AccessibleName");
			this.groupBoxAspectStrings.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxAspectStrings.Anchor")));
			this.groupBoxAspectStrings.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxAspectStrings.BackgroundImage")));
			this.groupBoxAspectStrings.Controls.Add(this.lblstrMenuPage2Name);
			this.groupBoxAspectStrings.Controls.Add(this.lblstrMenuPage1Name);
			this.groupBoxAspectStrings.Controls.Add(this.pbMenuIcon);
			this.groupBoxAspectStrings.Controls.Add(this.lblstrBannerText);
			this.groupBoxAspectStrings.Controls.Add(this.lblstrMenuName);
			this.groupBoxAspectStrings.Controls.Add(this.pbBannerImage);
			this.groupBoxAspectStrings.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxAspectStrings.Dock")));
			this.groupBoxAspectStrings.Enabled = ((bool)(resources.GetObject("groupBoxAspectStrings.Enabled")));
			this.groupBoxAspectStrings.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxAspectStrings.Font")));
			this.groupBoxAspectStrings.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxAspectStrings.ImeMode")));
			this.groupBoxAspectStrings.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxAspectStrings.Location")));
			this.groupBoxAspectStrings.Name = "groupBoxAspectStrings";
			this.groupBoxAspectStrings.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxAspectStrings.RightToLeft")));
			this.groupBoxAspectStrings.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxAspectStrings.Size")));
			this.groupBoxAspectStrings.TabIndex = ((int)(resources.GetObject("groupBoxAspectStrings.TabIndex")));
			this.groupBoxAspectStrings.TabStop = false;
			this.groupBoxAspectStrings.Text = resources.GetString("groupBoxAspectStrings.Text");
			this.groupBoxAspectStrings.Visible = ((bool)(resources.GetObject("groupBoxAspectStrings.Visible")));
			// 
			// lblstrMenuPage2Name
			// 
			this.lblstrMenuPage2Name.AccessibleDescription = resources.GetString("lblstrMenuPage2Name.AccessibleDescription");
			this.lblstrMenuPage2Name.AccessibleName = resources.GetString("lblstrMenuPage2Name.AccessibleName");
			this.lblstrMenuPage2Name.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrMenuPage2Name.Anchor")));
			this.lblstrMenuPage2Name.AutoSize = ((bool)(resources.GetObject("lblstrMenuPage2Name.AutoSize")));
			this.lblstrMenuPage2Name.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrMenuPage2Name.Dock")));
			this.lblstrMenuPage2Name.Enabled = ((bool)(resources.GetObject("lblstrMenuPage2Name.Enabled")));
			this.lblstrMenuPage2Name.Font = ((System.Drawing.Font)(resources.GetObject("lblstrMenuPage2Name.Font")));
			this.lblstrMenuPage2Name.Image = ((System.Drawing.Image)(resources.GetObject("lblstrMenuPage2Name.Image")));
			this.lblstrMenuPage2Name.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrMenuPage2Name.ImageAlign")));
			this.lblstrMenuPage2Name.ImageIndex = ((int)(resources.GetObject("lblstrMenuPage2Name.ImageIndex")));
			this.lblstrMenuPage2Name.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrMenuPage2Name.ImeMode")));
			this.lblstrMenuPage2Name.Location = ((System.Drawing.Point)(resources.GetObject("lblstrMenuPage2Name.Location")));
			this.lblstrMenuPage2Name.Name = "lblstrMenuPage2Name";
			this.lblstrMenuPage2Name.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrMenuPage2Name.RightToLeft")));
			this.lblstrMenuPage2Name.Size = ((System.Drawing.Size)(resources.GetObject("lblstrMenuPage2Name.Size")));
			this.lblstrMenuPage2Name.TabIndex = ((int)(resources.GetObject("lblstrMenuPage2Name.TabIndex")));
			this.lblstrMenuPage2Name.Text = resources.GetString("lblstrMenuPage2Name.Text");
			this.lblstrMenuPage2Name.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrMenuPage2Name.TextAlign")));
			this.lblstrMenuPage2Name.Visible = ((bool)(resources.GetObject("lblstrMenuPage2Name.Visible")));
			// 
			// lblstrMenuPage1Name
			// 
			this.lblstrMenuPage1Name.AccessibleDescription = resources.GetString("lblstrMenuPage1Name.AccessibleDescription");
			this.lblstrMenuPage1Name.AccessibleName = resources.GetString("lblstrMenuPage1Name.AccessibleName");
			this.lblstrMenuPage1Name.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrMenuPage1Name.Anchor")));
			this.lblstrMenuPage1Name.AutoSize = ((bool)(resources.GetObject("lblstrMenuPage1Name.AutoSize")));
			this.lblstrMenuPage1Name.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrMenuPage1Name.Dock")));
			this.lblstrMenuPage1Name.Enabled = ((bool)(resources.GetObject("lblstrMenuPage1Name.Enabled")));
			this.lblstrMenuPage1Name.Font = ((System.Drawing.Font)(resources.GetObject("lblstrMenuPage1Name.Font")));
			this.lblstrMenuPage1Name.Image = ((System.Drawing.Image)(resources.GetObject("lblstrMenuPage1Name.Image")));
			this.lblstrMenuPage1Name.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrMenuPage1Name.ImageAlign")));
			this.lblstrMenuPage1Name.ImageIndex = ((int)(resources.GetObject("lblstrMenuPage1Name.ImageIndex")));
			this.lblstrMenuPage1Name.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrMenuPage1Name.ImeMode")));
			this.lblstrMenuPage1Name.Location = ((System.Drawing.Point)(resources.GetObject("lblstrMenuPage1Name.Location")));
			this.lblstrMenuPage1Name.Name = "lblstrMenuPage1Name";
			this.lblstrMenuPage1Name.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrMenuPage1Name.RightToLeft")));
			this.lblstrMenuPage1Name.Size = ((System.Drawing.Size)(resources.GetObject("lblstrMenuPage1Name.Size")));
			this.lblstrMenuPage1Name.TabIndex = ((int)(resources.GetObject("lblstrMenuPage1Name.TabIndex")));
			this.lblstrMenuPage1Name.Text = resources.GetString("lblstrMenuPage1Name.Text");
			this.lblstrMenuPage1Name.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrMenuPage1Name.TextAlign")));
			this.lblstrMenuPage1Name.Visible = ((bool)(resources.GetObject("lblstrMenuPage1Name.Visible")));
			// 
			// pbMenuIcon
			// 
			this.pbMenuIcon.AccessibleDescription = resources.GetString("pbMenuIcon.AccessibleDescription");
			this.pbMenuIcon.AccessibleName = resources.GetString("pbMenuIcon.AccessibleName");
			this.pbMenuIcon.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pbMenuIcon.Anchor")));
			this.pbMenuIcon.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbMenuIcon.BackgroundImage")));
			this.pbMenuIcon.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pbMenuIcon.Dock")));
			this.pbMenuIcon.Enabled = ((bool)(resources.GetObject("pbMenuIcon.Enabled")));
			this.pbMenuIcon.Font = ((System.Drawing.Font)(resources.GetObject("pbMenuIcon.Font")));
			this.pbMenuIcon.Image = ((System.Drawing.Image)(resources.GetObject("pbMenuIcon.Image")));
			this.pbMenuIcon.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pbMenuIcon.ImeMode")));
			this.pbMenuIcon.Location = ((System.Drawing.Point)(resources.GetObject("pbMenuIcon.Location")));
			this.pbMenuIcon.Name = "pbMenuIcon";
			this.pbMenuIcon.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pbMenuIcon.RightToLeft")));
			this.pbMenuIcon.Size = ((System.Drawing.Size)(resources.GetObject("pbMenuIcon.Size")));
			this.pbMenuIcon.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pbMenuIcon.SizeMode")));
			this.pbMenuIcon.TabIndex = ((int)(resources.GetObject("pbMenuIcon.TabIndex")));
			this.pbMenuIcon.TabStop = false;
			this.pbMenuIcon.Text = resources.GetString("pbMenuIcon.Text");
			this.pbMenuIcon.Visible = ((bool)(resources.GetObject("pbMenuIcon.Visible")));
			// 
			// lblstrBannerText
			// 
			this.lblstrBannerText.AccessibleDescription = resources.GetString("lblstrBannerText.AccessibleDescription");
			this.lblstrBannerText.AccessibleName = resources.GetString("lblstrBannerText.AccessibleName");
			this.lblstrBannerText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrBannerText.Anchor")));
			this.lblstrBannerText.AutoSize = ((bool)(resources.GetObject("lblstrBannerText.AutoSize")));
			this.lblstrBannerText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrBannerText.Dock")));
			this.lblstrBannerText.Enabled = ((bool)(resources.GetObject("lblstrBannerText.Enabled")));
			this.lblstrBannerText.Font = ((System.Drawing.Font)(resources.GetObject("lblstrBannerText.Font")));
			this.lblstrBannerText.Image = ((System.Drawing.Image)(resources.GetObject("lblstrBannerText.Image")));
			this.lblstrBannerText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrBannerText.ImageAlign")));
			this.lblstrBannerText.ImageIndex = ((int)(resources.GetObject("lblstrBannerText.ImageIndex")));
			this.lblstrBannerText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrBannerText.ImeMode")));
			this.lblstrBannerText.Location = ((System.Drawing.Point)(resources.GetObject("lblstrBannerText.Location")));
			this.lblstrBannerText.Name = "lblstrBannerText";
			this.lblstrBannerText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrBannerText.RightToLeft")));
			this.lblstrBannerText.Size = ((System.Drawing.Size)(resources.GetObject("lblstrBannerText.Size")));
			this.lblstrBannerText.TabIndex = ((int)(resources.GetObject("lblstrBannerText.TabIndex")));
			this.lblstrBannerText.Text = resources.GetString("lblstrBannerText.Text");
			this.lblstrBannerText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrBannerText.TextAlign")));
			this.lblstrBannerText.Visible = ((bool)(resources.GetObject("lblstrBannerText.Visible")));
			// 
			// lblstrMenuName
			// 
			this.lblstrMenuName.AccessibleDescription = resources.GetString("lblstrMenuName.AccessibleDescription");
			this.lblstrMenuName.AccessibleName = resources.GetString("lblstrMenuName.AccessibleName");
			this.lblstrMenuName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrMenuName.Anchor")));
			this.lblstrMenuName.AutoSize = ((bool)(resources.GetObject("lblstrMenuName.AutoSize")));
			this.lblstrMenuName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrMenuName.Dock")));
			this.lblstrMenuName.Enabled = ((bool)(resources.GetObject("lblstrMenuName.Enabled")));
			this.lblstrMenuName.Font = ((System.Drawing.Font)(resources.GetObject("lblstrMenuName.Font")));
			this.lblstrMenuName.Image = ((System.Drawing.Image)(resources.GetObject("lblstrMenuName.Image")));
			this.lblstrMenuName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrMenuName.ImageAlign")));
			this.lblstrMenuName.ImageIndex = ((int)(resources.GetObject("lblstrMenuName.ImageIndex")));
			this.lblstrMenuName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrMenuName.ImeMode")));
			this.lblstrMenuName.Location = ((System.Drawing.Point)(resources.GetObject("lblstrMenuName.Location")));
			this.lblstrMenuName.Name = "lblstrMenuName";
			this.lblstrMenuName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrMenuName.RightToLeft")));
			this.lblstrMenuName.Size = ((System.Drawing.Size)(resources.GetObject("lblstrMenuName.Size")));
			this.lblstrMenuName.TabIndex = ((int)(resources.GetObject("lblstrMenuName.TabIndex")));
			this.lblstrMenuName.Text = resources.GetString("lblstrMenuName.Text");
			this.lblstrMenuName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrMenuName.TextAlign")));
			this.lblstrMenuName.Visible = ((bool)(resources.GetObject("lblstrMenuName.Visible")));
			// 
			// pbBannerImage
			// 
			this.pbBannerImage.AccessibleDescription = resources.GetString("pbBannerImage.AccessibleDescription");
			this.pbBannerImage.AccessibleName = resources.GetString("pbBannerImage.AccessibleName");
			this.pbBannerImage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pbBannerImage.Anchor")));
			this.pbBannerImage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbBannerImage.BackgroundImage")));
			this.pbBannerImage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pbBannerImage.Dock")));
			this.pbBannerImage.Enabled = ((bool)(resources.GetObject("pbBannerImage.Enabled")));
			this.pbBannerImage.Font = ((System.Drawing.Font)(resources.GetObject("pbBannerImage.Font")));
			this.pbBannerImage.Image = ((System.Drawing.Image)(resources.GetObject("pbBannerImage.Image")));
			this.pbBannerImage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pbBannerImage.ImeMode")));
			this.pbBannerImage.Location = ((System.Drawing.Point)(resources.GetObject("pbBannerImage.Location")));
			this.pbBannerImage.Name = "pbBannerImage";
			this.pbBannerImage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pbBannerImage.RightToLeft")));
			this.pbBannerImage.Size = ((System.Drawing.Size)(resources.GetObject("pbBannerImage.Size")));
			this.pbBannerImage.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pbBannerImage.SizeMode")));
			this.pbBannerImage.TabIndex = ((int)(resources.GetObject("pbBannerImage.TabIndex")));
			this.pbBannerImage.TabStop = false;
			this.pbBannerImage.Text = resources.GetString("pbBannerImage.Text");
			this.pbBannerImage.Visible = ((bool)(resources.GetObject("pbBannerImage.Visible")));
			// 
			// groupBoxToolTipStrings
			// 
			this.groupBoxToolTipStrings.AccessibleDescription = resources.GetString("groupBoxToolTipStrings.AccessibleDescription");
			this.groupBoxToolTipStrings.AccessibleName = resources.GetString("groupBoxToolTipStrings.AccessibleName");
			this.groupBoxToolTipStrings.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxToolTipStrings.Anchor")));
			this.groupBoxToolTipStrings.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxToolTipStrings.BackgroundImage")));
			this.groupBoxToolTipStrings.Controls.Add(this.lblstrToolTip);
			this.groupBoxToolTipStrings.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxToolTipStrings.Dock")));
			this.groupBoxToolTipStrings.Enabled = ((bool)(resources.GetObject("groupBoxToolTipStrings.Enabled")));
			this.groupBoxToolTipStrings.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxToolTipStrings.Font")));
			this.groupBoxToolTipStrings.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxToolTipStrings.ImeMode")));
			this.groupBoxToolTipStrings.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxToolTipStrings.Location")));
			this.groupBoxToolTipStrings.Name = "groupBoxToolTipStrings";
			this.groupBoxToolTipStrings.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxToolTipStrings.RightToLeft")));
			this.groupBoxToolTipStrings.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxToolTipStrings.Size")));
			this.groupBoxToolTipStrings.TabIndex = ((int)(resources.GetObject("groupBoxToolTipStrings.TabIndex")));
			this.groupBoxToolTipStrings.TabStop = false;
			this.groupBoxToolTipStrings.Text = resources.GetString("groupBoxToolTipStrings.Text");
			this.groupBoxToolTipStrings.Visible = ((bool)(resources.GetObject("groupBoxToolTipStrings.Visible")));
			// 
			// lblstrToolTip
			// 
			this.lblstrToolTip.AccessibleDescription = resources.GetString("lblstrToolTip.AccessibleDescription");
			this.lblstrToolTip.AccessibleName = resources.GetString("lblstrToolTip.AccessibleName");
			this.lblstrToolTip.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrToolTip.Anchor")));
			this.lblstrToolTip.AutoSize = ((bool)(resources.GetObject("lblstrToolTip.AutoSize")));
			this.lblstrToolTip.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrToolTip.Dock")));
			this.lblstrToolTip.Enabled = ((bool)(resources.GetObject("lblstrToolTip.Enabled")));
			this.lblstrToolTip.Font = ((System.Drawing.Font)(resources.GetObject("lblstrToolTip.Font")));
			this.lblstrToolTip.Image = ((System.Drawing.Image)(resources.GetObject("lblstrToolTip.Image")));
			this.lblstrToolTip.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrToolTip.ImageAlign")));
			this.lblstrToolTip.ImageIndex = ((int)(resources.GetObject("lblstrToolTip.ImageIndex")));
			this.lblstrToolTip.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrToolTip.ImeMode")));
			this.lblstrToolTip.Location = ((System.Drawing.Point)(resources.GetObject("lblstrToolTip.Location")));
			this.lblstrToolTip.Name = "lblstrToolTip";
			this.lblstrToolTip.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrToolTip.RightToLeft")));
			this.lblstrToolTip.Size = ((System.Drawing.Size)(resources.GetObject("lblstrToolTip.Size")));
			this.lblstrToolTip.TabIndex = ((int)(resources.GetObject("lblstrToolTip.TabIndex")));
			this.lblstrToolTip.Text = resources.GetString("lblstrToolTip.Text");
			this.lblstrToolTip.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrToolTip.TextAlign")));
			this.lblstrToolTip.Visible = ((bool)(resources.GetObject("lblstrToolTip.Visible")));
			// 
			// lblstrChipSet
			// 
			this.lblstrChipSet.AccessibleDescription = resources.GetString("lblstrChipSet.AccessibleDescription");
			this.lblstrChipSet.AccessibleName = resources.GetString("lblstrChipSet.AccessibleName");
			this.lblstrChipSet.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrChipSet.Anchor")));
			this.lblstrChipSet.AutoSize = ((bool)(resources.GetObject("lblstrChipSet.AutoSize")));
			this.lblstrChipSet.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrChipSet.Dock")));
			this.lblstrChipSet.Enabled = ((bool)(resources.GetObject("lblstrChipSet.Enabled")));
			this.lblstrChipSet.Font = ((System.Drawing.Font)(resources.GetObject("lblstrChipSet.Font")));
			this.lblstrChipSet.Image = ((System.Drawing.Image)(resources.GetObject("lblstrChipSet.Image")));
			this.lblstrChipSet.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrChipSet.ImageAlign")));
			this.lblstrChipSet.ImageIndex = ((int)(resources.GetObject("lblstrChipSet.ImageIndex")));
			this.lblstrChipSet.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrChipSet.ImeMode")));
			this.lblstrChipSet.Location = ((System.Drawing.Point)(resources.GetObject("lblstrChipSet.Location")));
			this.lblstrChipSet.Name = "lblstrChipSet";
			this.lblstrChipSet.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrChipSet.RightToLeft")));
			this.lblstrChipSet.Size = ((System.Drawing.Size)(resources.GetObject("lblstrChipSet.Size")));
			this.lblstrChipSet.TabIndex = ((int)(resources.GetObject("lblstrChipSet.TabIndex")));
			this.lblstrChipSet.Text = resources.GetString("lblstrChipSet.Text");
			this.lblstrChipSet.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrChipSet.TextAlign")));
			this.lblstrChipSet.Visible = ((bool)(resources.GetObject("lblstrChipSet.Visible")));
			// 
			// lblstrDeviceID
			// 
			this.lblstrDeviceID.AccessibleDescription = resources.GetString("lblstrDeviceID.AccessibleDescription");
			this.lblstrDeviceID.AccessibleName = resources.GetString("lblstrDeviceID.AccessibleName");
			this.lblstrDeviceID.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrDeviceID.Anchor")));
			this.lblstrDeviceID.AutoSize = ((bool)(resources.GetObject("lblstrDeviceID.AutoSize")));
			this.lblstrDeviceID.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrDeviceID.Dock")));
			this.lblstrDeviceID.Enabled = ((bool)(resources.GetObject("lblstrDeviceID.Enabled")));
			this.lblstrDeviceID.Font = ((System.Drawing.Font)(resources.GetObject("lblstrDeviceID.Font")));
			this.lblstrDeviceID.Image = ((System.Drawing.Image)(resources.GetObject("lblstrDeviceID.Image")));
			this.lblstrDeviceID.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrDeviceID.ImageAlign")));
			this.lblstrDeviceID.ImageIndex = ((int)(resources.GetObject("lblstrDeviceID.ImageIndex")));
			this.lblstrDeviceID.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrDeviceID.ImeMode")));
			this.lblstrDeviceID.Location = ((System.Drawing.Point)(resources.GetObject("lblstrDeviceID.Location")));
			this.lblstrDeviceID.Name = "lblstrDeviceID";
			this.lblstrDeviceID.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrDeviceID.RightToLeft")));
			this.lblstrDeviceID.Size = ((System.Drawing.Size)(resources.GetObject("lblstrDeviceID.Size")));
			this.lblstrDeviceID.TabIndex = ((int)(resources.GetObject("lblstrDeviceID.TabIndex")));
			this.lblstrDeviceID.Text = resources.GetString("lblstrDeviceID.Text");
			this.lblstrDeviceID.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrDeviceID.TextAlign")));
			this.lblstrDeviceID.Visible = ((bool)(resources.GetObject("lblstrDeviceID.Visible")));
			// 
			// lblstrDesktopArea
			// 
			this.lblstrDesktopArea.AccessibleDescription = resources.GetString("lblstrDesktopArea.AccessibleDescription");
			this.lblstrDesktopArea.AccessibleName = resources.GetString("lblstrDesktopArea.AccessibleName");
			this.lblstrDesktopArea.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrDesktopArea.Anchor")));
			this.lblstrDesktopArea.AutoSize = ((bool)(resources.GetObject("lblstrDesktopArea.AutoSize")));
			this.lblstrDesktopArea.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrDesktopArea.Dock")));
			this.lblstrDesktopArea.Enabled = ((bool)(resources.GetObject("lblstrDesktopArea.Enabled")));
			this.lblstrDesktopArea.Font = ((System.Drawing.Font)(resources.GetObject("lblstrDesktopArea.Font")));
			this.lblstrDesktopArea.Image = ((System.Drawing.Image)(resources.GetObject("lblstrDesktopArea.Image")));
			this.lblstrDesktopArea.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrDesktopArea.ImageAlign")));
			this.lblstrDesktopArea.ImageIndex = ((int)(resources.GetObject("lblstrDesktopArea.ImageIndex")));
			this.lblstrDesktopArea.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrDesktopArea.ImeMode")));
			this.lblstrDesktopArea.Location = ((System.Drawing.Point)(resources.GetObject("lblstrDesktopArea.Location")));
			this.lblstrDesktopArea.Name = "lblstrDesktopArea";
			this.lblstrDesktopArea.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrDesktopArea.RightToLeft")));
			this.lblstrDesktopArea.Size = ((System.Drawing.Size)(resources.GetObject("lblstrDesktopArea.Size")));
			this.lblstrDesktopArea.TabIndex = ((int)(resources.GetObject("lblstrDesktopArea.TabIndex")));
			this.lblstrDesktopArea.Text = resources.GetString("lblstrDesktopArea.Text");
			this.lblstrDesktopArea.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrDesktopArea.TextAlign")));
			this.lblstrDesktopArea.Visible = ((bool)(resources.GetObject("lblstrDesktopArea.Visible")));
			// 
			// lblstrColourDepth
			// 
			this.lblstrColourDepth.AccessibleDescription = resources.GetString("lblstrColourDepth.AccessibleDescription");
			this.lblstrColourDepth.AccessibleName = resources.GetString("lblstrColourDepth.AccessibleName");
			this.lblstrColourDepth.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrColourDepth.Anchor")));
			this.lblstrColourDepth.AutoSize = ((bool)(resources.GetObject("lblstrColourDepth.AutoSize")));
			this.lblstrColourDepth.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrColourDepth.Dock")));
			this.lblstrColourDepth.Enabled = ((bool)(resources.GetObject("lblstrColourDepth.Enabled")));
			this.lblstrColourDepth.Font = ((System.Drawing.Font)(resources.GetObject("lblstrColourDepth.Font")));
			this.lblstrColourDepth.Image = ((System.Drawing.Image)(resources.GetObject("lblstrColourDepth.Image")));
			this.lblstrColourDepth.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrColourDepth.ImageAlign")));
			this.lblstrColourDepth.ImageIndex = ((int)(resources.GetObject("lblstrColourDepth.ImageIndex")));
			this.lblstrColourDepth.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrColourDepth.ImeMode")));
			this.lblstrColourDepth.Location = ((System.Drawing.Point)(resources.GetObject("lblstrColourDepth.Location")));
			this.lblstrColourDepth.Name = "lblstrColourDepth";
			this.lblstrColourDepth.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrColourDepth.RightToLeft")));
			this.lblstrColourDepth.Size = ((System.Drawing.Size)(resources.GetObject("lblstrColourDepth.Size")));
			this.lblstrColourDepth.TabIndex = ((int)(resources.GetObject("lblstrColourDepth.TabIndex")));
			this.lblstrColourDepth.Text = resources.GetString("lblstrColourDepth.Text");
			this.lblstrColourDepth.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrColourDepth.TextAlign")));
			this.lblstrColourDepth.Visible = ((bool)(resources.GetObject("lblstrColourDepth.Visible")));
			// 
			// lblstrRefreshRate
			// 
			this.lblstrRefreshRate.AccessibleDescription = resources.GetString("lblstrRefreshRate.AccessibleDescription");
			this.lblstrRefreshRate.AccessibleName = resources.GetString("lblstrRefreshRate.AccessibleName");
			this.lblstrRefreshRate.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrRefreshRate.Anchor")));
			this.lblstrRefreshRate.AutoSize = ((bool)(resources.GetObject("lblstrRefreshRate.AutoSize")));
			this.lblstrRefreshRate.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrRefreshRate.Dock")));
			this.lblstrRefreshRate.Enabled = ((bool)(resources.GetObject("lblstrRefreshRate.Enabled")));
			this.lblstrRefreshRate.Font = ((System.Drawing.Font)(resources.GetObject("lblstrRefreshRate.Font")));
			this.lblstrRefreshRate.Image = ((System.Drawing.Image)(resources.GetObject("lblstrRefreshRate.Image")));
			this.lblstrRefreshRate.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrRefreshRate.ImageAlign")));
			this.lblstrRefreshRate.ImageIndex = ((int)(resources.GetObject("lblstrRefreshRate.ImageIndex")));
			this.lblstrRefreshRate.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrRefreshRate.ImeMode")));
			this.lblstrRefreshRate.Location = ((System.Drawing.Point)(resources.GetObject("lblstrRefreshRate.Location")));
			this.lblstrRefreshRate.Name = "lblstrRefreshRate";
			this.lblstrRefreshRate.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrRefreshRate.RightToLeft")));
			this.lblstrRefreshRate.Size = ((System.Drawing.Size)(resources.GetObject("lblstrRefreshRate.Size")));
			this.lblstrRefreshRate.TabIndex = ((int)(resources.GetObject("lblstrRefreshRate.TabIndex")));
			this.lblstrRefreshRate.Text = resources.GetString("lblstrRefreshRate.Text");
			this.lblstrRefreshRate.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrRefreshRate.TextAlign")));
			this.lblstrRefreshRate.Visible = ((bool)(resources.GetObject("lblstrRefreshRate.Visible")));
			// 
			// lblstrRotation
			// 
			this.lblstrRotation.AccessibleDescription = resources.GetString("lblstrRotation.AccessibleDescription");
			this.lblstrRotation.AccessibleName = resources.GetString("lblstrRotation.AccessibleName");
			this.lblstrRotation.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrRotation.Anchor")));
			this.lblstrRotation.AutoSize = ((bool)(resources.GetObject("lblstrRotation.AutoSize")));
			this.lblstrRotation.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrRotation.Dock")));
			this.lblstrRotation.Enabled = ((bool)(resources.GetObject("lblstrRotation.Enabled")));
			this.lblstrRotation.Font = ((System.Drawing.Font)(resources.GetObject("lblstrRotation.Font")));
			this.lblstrRotation.Image = ((System.Drawing.Image)(resources.GetObject("lblstrRotation.Image")));
			this.lblstrRotation.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrRotation.ImageAlign")));
			this.lblstrRotation.ImageIndex = ((int)(resources.GetObject("lblstrRotation.ImageIndex")));
			this.lblstrRotation.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrRotation.ImeMode")));
			this.lblstrRotation.Location = ((System.Drawing.Point)(resources.GetObject("lblstrRotation.Location")));
			this.lblstrRotation.Name = "lblstrRotation";
			this.lblstrRotation.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrRotation.RightToLeft")));
			this.lblstrRotation.Size = ((System.Drawing.Size)(resources.GetObject("lblstrRotation.Size")));
			this.lblstrRotation.TabIndex = ((int)(resources.GetObject("lblstrRotation.TabIndex")));
			this.lblstrRotation.Text = resources.GetString("lblstrRotation.Text");
			this.lblstrRotation.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrRotation.TextAlign")));
			this.lblstrRotation.Visible = ((bool)(resources.GetObject("lblstrRotation.Visible")));
			// 
			// lblstrbpp
			// 
			this.lblstrbpp.AccessibleDescription = resources.GetString("lblstrbpp.AccessibleDescription");
			this.lblstrbpp.AccessibleName = resources.GetString("lblstrbpp.AccessibleName");
			this.lblstrbpp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrbpp.Anchor")));
			this.lblstrbpp.AutoSize = ((bool)(resources.GetObject("lblstrbpp.AutoSize")));
			this.lblstrbpp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrbpp.Dock")));
			this.lblstrbpp.Enabled = ((bool)(resources.GetObject("lblstrbpp.Enabled")));
			this.lblstrbpp.Font = ((System.Drawing.Font)(resources.GetObject("lblstrbpp.Font")));
			this.lblstrbpp.Image = ((System.Drawing.Image)(resources.GetObject("lblstrbpp.Image")));
			this.lblstrbpp.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrbpp.ImageAlign")));
			this.lblstrbpp.ImageIndex = ((int)(resources.GetObject("lblstrbpp.ImageIndex")));
			this.lblstrbpp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrbpp.ImeMode")));
			this.lblstrbpp.Location = ((System.Drawing.Point)(resources.GetObject("lblstrbpp.Location")));
			this.lblstrbpp.Name = "lblstrbpp";
			this.lblstrbpp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrbpp.RightToLeft")));
			this.lblstrbpp.Size = ((System.Drawing.Size)(resources.GetObject("lblstrbpp.Size")));
			this.lblstrbpp.TabIndex = ((int)(resources.GetObject("lblstrbpp.TabIndex")));
			this.lblstrbpp.Text = resources.GetString("lblstrbpp.Text");
			this.lblstrbpp.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrbpp.TextAlign")));
			this.lblstrbpp.Visible = ((bool)(resources.GetObject("lblstrbpp.Visible")));
			// 
			// lblstrHz
			// 
			this.lblstrHz.AccessibleDescription = resources.GetString("lblstrHz.AccessibleDescription");
			this.lblstrHz.AccessibleName = resources.GetString("lblstrHz.AccessibleName");
			this.lblstrHz.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrHz.Anchor")));
			this.lblstrHz.AutoSize = ((bool)(resources.GetObject("lblstrHz.AutoSize")));
			this.lblstrHz.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrHz.Dock")));
			this.lblstrHz.Enabled = ((bool)(resources.GetObject("lblstrHz.Enabled")));
			this.lblstrHz.Font = ((System.Drawing.Font)(resources.GetObject("lblstrHz.Font")));
			this.lblstrHz.Image = ((System.Drawing.Image)(resources.GetObject("lblstrHz.Image")));
			this.lblstrHz.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrHz.ImageAlign")));
			this.lblstrHz.ImageIndex = ((int)(resources.GetObject("lblstrHz.ImageIndex")));
			this.lblstrHz.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrHz.ImeMode")));
			this.lblstrHz.Location = ((System.Drawing.Point)(resources.GetObject("lblstrHz.Location")));
			this.lblstrHz.Name = "lblstrHz";
			this.lblstrHz.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrHz.RightToLeft")));
			this.lblstrHz.Size = ((System.Drawing.Size)(resources.GetObject("lblstrHz.Size")));
			this.lblstrHz.TabIndex = ((int)(resources.GetObject("lblstrHz.TabIndex")));
			this.lblstrHz.Text = resources.GetString("lblstrHz.Text");
			this.lblstrHz.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrHz.TextAlign")));
			this.lblstrHz.Visible = ((bool)(resources.GetObject("lblstrHz.Visible")));
			// 
			// lbstrDriverversion
			// 
			this.lbstrDriverversion.AccessibleDescription = resources.GetString("lbstrDriverversion.AccessibleDescription");
			this.lbstrDriverversion.AccessibleName = resources.GetString("lbstrDriverversion.AccessibleName");
			this.lbstrDriverversion.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbstrDriverversion.Anchor")));
			this.lbstrDriverversion.AutoSize = ((bool)(resources.GetObject("lbstrDriverversion.AutoSize")));
			this.lbstrDriverversion.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbstrDriverversion.Dock")));
			this.lbstrDriverversion.Enabled = ((bool)(resources.GetObject("lbstrDriverversion.Enabled")));
			this.lbstrDriverversion.Font = ((System.Drawing.Font)(resources.GetObject("lbstrDriverversion.Font")));
			this.lbstrDriverversion.Image = ((System.Drawing.Image)(resources.GetObject("lbstrDriverversion.Image")));
			this.lbstrDriverversion.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbstrDriverversion.ImageAlign")));
			this.lbstrDriverversion.ImageIndex = ((int)(resources.GetObject("lbstrDriverversion.ImageIndex")));
			this.lbstrDriverversion.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbstrDriverversion.ImeMode")));
			this.lbstrDriverversion.Location = ((System.Drawing.Point)(resources.GetObject("lbstrDriverversion.Location")));
			this.lbstrDriverversion.Name = "lbstrDriverversion";
			this.lbstrDriverversion.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbstrDriverversion.RightToLeft")));
			this.lbstrDriverversion.Size = ((System.Drawing.Size)(resources.GetObject("lbstrDriverversion.Size")));
			this.lbstrDriverversion.TabIndex = ((int)(resources.GetObject("lbstrDriverversion.TabIndex")));
			this.lbstrDriverversion.Text = resources.GetString("lbstrDriverversion.Text");
			this.lbstrDriverversion.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbstrDriverversion.TextAlign")));
			this.lbstrDriverversion.Visible = ((bool)(resources.GetObject("lbstrDriverversion.Visible")));
			// 
			// lbstrBusType
			// 
			this.lbstrBusType.AccessibleDescription = resources.GetString("lbstrBusType.AccessibleDescription");
			this.lbstrBusType.AccessibleName = resources.GetString("lbstrBusType.AccessibleName");
			this.lbstrBusType.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbstrBusType.Anchor")));
			this.lbstrBusType.AutoSize = ((bool)(resources.GetObject("lbstrBusType.AutoSize")));
			this.lbstrBusType.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbstrBusType.Dock")));
			this.lbstrBusType.Enabled = ((bool)(resources.GetObject("lbstrBusType.Enabled")));
			this.lbstrBusType.Font = ((System.Drawing.Font)(resources.GetObject("lbstrBusType.Font")));
			this.lbstrBusType.Image = ((System.Drawing.Image)(resources.GetObject("lbstrBusType.Image")));
			this.lbstrBusType.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbstrBusType.ImageAlign")));
			this.lbstrBusType.ImageIndex = ((int)(resources.GetObject("lbstrBusType.ImageIndex")));
			this.lbstrBusType.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbstrBusType.ImeMode")));
			this.lbstrBusType.Location = ((System.Drawing.Point)(resources.GetObject("lbstrBusType.Location")));
			this.lbstrBusType.Name = "lbstrBusType";
			this.lbstrBusType.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbstrBusType.RightToLeft")));
			this.lbstrBusType.Size = ((System.Drawing.Size)(resources.GetObject("lbstrBusType.Size")));
			this.lbstrBusType.TabIndex = ((int)(resources.GetObject("lbstrBusType.TabIndex")));
			this.lbstrBusType.Text = resources.GetString("lbstrBusType.Text");
			this.lbstrBusType.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbstrBusType.TextAlign")));
			this.lbstrBusType.Visible = ((bool)(resources.GetObject("lbstrBusType.Visible")));
			// 
			// lblstrMemoryType
			// 
			this.lblstrMemoryType.AccessibleDescription = resources.GetString("lblstrMemoryType.AccessibleDescription");
			this.lblstrMemoryType.AccessibleName = resources.GetString("lblstrMemoryType.AccessibleName");
			this.lblstrMemoryType.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrMemoryType.Anchor")));
			this.lblstrMemoryType.AutoSize = ((bool)(resources.GetObject("lblstrMemoryType.AutoSize")));
			this.lblstrMemoryType.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrMemoryType.Dock")));
			this.lblstrMemoryType.Enabled = ((bool)(resources.GetObject("lblstrMemoryType.Enabled")));
			this.lblstrMemoryType.Font = ((System.Drawing.Font)(resources.GetObject("lblstrMemoryType.Font")));
			this.lblstrMemoryType.Image = ((System.Drawing.Image)(resources.GetObject("lblstrMemoryType.Image")));
			this.lblstrMemoryType.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrMemoryType.ImageAlign")));
			this.lblstrMemoryType.ImageIndex = ((int)(resources.GetObject("lblstrMemoryType.ImageIndex")));
			this.lblstrMemoryType.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrMemoryType.ImeMode")));
			this.lblstrMemoryType.Location = ((System.Drawing.Point)(resources.GetObject("lblstrMemoryType.Location")));
			this.lblstrMemoryType.Name = "lblstrMemoryType";
			this.lblstrMemoryType.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrMemoryType.RightToLeft")));
			this.lblstrMemoryType.Size = ((System.Drawing.Size)(resources.GetObject("lblstrMemoryType.Size")));
			this.lblstrMemoryType.TabIndex = ((int)(resources.GetObject("lblstrMemoryType.TabIndex")));
			this.lblstrMemoryType.Text = resources.GetString("lblstrMemoryType.Text");
			this.lblstrMemoryType.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrMemoryType.TextAlign")));
			this.lblstrMemoryType.Visible = ((bool)(resources.GetObject("lblstrMemoryType.Visible")));
			// 
			// lblstrMemorySize
			// 
			this.lblstrMemorySize.AccessibleDescription = resources.GetString("lblstrMemorySize.AccessibleDescription");
			this.lblstrMemorySize.AccessibleName = resources.GetString("lblstrMemorySize.AccessibleName");
			this.lblstrMemorySize.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrMemorySize.Anchor")));
			this.lblstrMemorySize.AutoSize = ((bool)(resources.GetObject("lblstrMemorySize.AutoSize")));
			this.lblstrMemorySize.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrMemorySize.Dock")));
			this.lblstrMemorySize.Enabled = ((bool)(resources.GetObject("lblstrMemorySize.Enabled")));
			this.lblstrMemorySize.Font = ((System.Drawing.Font)(resources.GetObject("lblstrMemorySize.Font")));
			this.lblstrMemorySize.Image = ((System.Drawing.Image)(resources.GetObject("lblstrMemorySize.Image")));
			this.lblstrMemorySize.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrMemorySize.ImageAlign")));
			this.lblstrMemorySize.ImageIndex = ((int)(resources.GetObject("lblstrMemorySize.ImageIndex")));
			this.lblstrMemorySize.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrMemorySize.ImeMode")));
			this.lblstrMemorySize.Location = ((System.Drawing.Point)(resources.GetObject("lblstrMemorySize.Location")));
			this.lblstrMemorySize.Name = "lblstrMemorySize";
			this.lblstrMemorySize.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrMemorySize.RightToLeft")));
			this.lblstrMemorySize.Size = ((System.Drawing.Size)(resources.GetObject("lblstrMemorySize.Size")));
			this.lblstrMemorySize.TabIndex = ((int)(resources.GetObject("lblstrMemorySize.TabIndex")));
			this.lblstrMemorySize.Text = resources.GetString("lblstrMemorySize.Text");
			this.lblstrMemorySize.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrMemorySize.TextAlign")));
			this.lblstrMemorySize.Visible = ((bool)(resources.GetObject("lblstrMemorySize.Visible")));
			// 
			// StringHolder
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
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
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "StringHolder";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.groupBoxAspectStrings.ResumeLayout(false);
			this.groupBoxToolTipStrings.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
