/*
 * Provides a localizable user control where the user picks a scan setting on a three-step track
 * bar, and reports each change to its owner through events tagged AdjustmentType.Scan. Pressing
 * the mouse or an arrow key raises AdjustmentChangedStartEvent, scrolling raises
 * AdjustmentChangedEvent with the current value, and releasing raises AdjustmentSetEvent. A
 * separate group box can be laid over everything to show a disconnected message.
 */
using System;
using System.Timers;
using System.Windows.Forms;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Dashboard
{
	using System.Resources;

	public class SCARTForm : System.Windows.Forms.UserControl
	{
		#region Variable Declaration
		
		private System.Windows.Forms.ToolTip toolTip;
		private StringHolder stringHolder;
		private System.Windows.Forms.GroupBox groupBoxScreenSize;
		private System.Windows.Forms.Button buttonScrPosLeft;
		private System.Windows.Forms.PictureBox pictureBoxScreenPosition;
		private System.Windows.Forms.Button buttonScrPosRight;
		/// <summary>
		/// Takes values 0 to 2, since Minimum keeps its default of 0 and Maximum is set to 2; the
		/// raw value is what the adjustment events carry.
		/// </summary>
		private System.Windows.Forms.TrackBar trackBarSCART;
		private System.Windows.Forms.Label lblUnderscan;
		private System.Windows.Forms.Label lblMiddlescan;
		private System.Windows.Forms.Label lblOverscan;
					// TV
		private System.Windows.Forms.PictureBox pictureBoxSDTV;
		/// <summary>
		/// ///////////////// Child Disconnection enable/Disable feature code 
		/// </summary>
		private System.Windows.Forms.GroupBox gpBoxDisconnected; 
		private System.Windows.Forms.Label labelDisconnectMsg;

		internal event AdjustmentChangedEventHandler AdjustmentChangedEvent;
		internal event AdjustmentSetEventHandler AdjustmentSetEvent;
		internal event EventHandler AdjustmentChangedStartEvent;

		#endregion 

		private System.ComponentModel.Container components = null;

		public SCARTForm( ToolTip _toolTip, StringHolder _stringHolder )
		{
			#region Variable Initializations
			
			toolTip = _toolTip;
			stringHolder = _stringHolder;
			
			#endregion

			// InitializeComponent must run first because it creates every control and loads the TV
			// image that the yellow-to-transparent step below edits.
			InitializeComponent();

			InitEvents();

			(pictureBoxSDTV.Image as System.Drawing.Bitmap).MakeTransparent(System.Drawing.Color.Yellow);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			ResourceManager resources = new ResourceManager(typeof(SCARTForm));
			this.groupBoxScreenSize = new System.Windows.Forms.GroupBox();
			this.lblOverscan = new System.Windows.Forms.Label();
			this.lblMiddlescan = new System.Windows.Forms.Label();
			this.lblUnderscan = new System.Windows.Forms.Label();
			this.trackBarSCART = new System.Windows.Forms.TrackBar();
			this.buttonScrPosRight = new System.Windows.Forms.Button();
			this.pictureBoxScreenPosition = new System.Windows.Forms.PictureBox();
			this.buttonScrPosLeft = new System.Windows.Forms.Button();
			this.pictureBoxSDTV = new System.Windows.Forms.PictureBox();
			// Child Disconnection enable/Disable feature code 
			this.gpBoxDisconnected = new System.Windows.Forms.GroupBox();
			this.labelDisconnectMsg = new System.Windows.Forms.Label();
			// Child Disconnection enable/Disable feature code 
			
			
			this.groupBoxScreenSize.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarSCART)).BeginInit();
			this.gpBoxDisconnected.SuspendLayout();
	

			this.SuspendLayout();

			// 
			// groupBoxScreenSize
			// 
			groupBoxScreenSize.AccessibleDescription = resources.GetString("groupBoxScreenSize.AccessibleDescription");
			groupBoxScreenSize.AccessibleName = resources.GetString("groupBoxScreenSize.AccessibleName");
			groupBoxScreenSize.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxScreenSize.Anchor")));
			groupBoxScreenSize.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxScreenSize.BackgroundImage")));
			this.groupBoxScreenSize.Controls.Add(this.lblOverscan);
			this.groupBoxScreenSize.Controls.Add(this.lblMiddlescan);
			this.groupBoxScreenSize.Controls.Add(this.lblUnderscan);
			this.groupBoxScreenSize.Controls.Add(this.trackBarSCART);
			this.groupBoxScreenSize.Controls.Add(this.buttonScrPosRight);
			this.groupBoxScreenSize.Controls.Add(this.pictureBoxScreenPosition);
			this.groupBoxScreenSize.Controls.Add(this.buttonScrPosLeft);
			groupBoxScreenSize.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxScreenSize.Dock")));
			groupBoxScreenSize.Enabled = ((bool)(resources.GetObject("groupBoxScreenSize.Enabled")));
			this.groupBoxScreenSize.FlatStyle = System.Windows.Forms.FlatStyle.System;
			groupBoxScreenSize.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxScreenSize.Font")));
			groupBoxScreenSize.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxScreenSize.ImeMode")));
			groupBoxScreenSize.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxScreenSize.Location")));
			groupBoxScreenSize.Name = "groupBoxScreenSize";
			groupBoxScreenSize.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxScreenSize.RightToLeft")));
			groupBoxScreenSize.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxScreenSize.Size")));
			groupBoxScreenSize.TabIndex = ((int)(resources.GetObject("groupBoxScreenSize.TabIndex")));
			groupBoxScreenSize.TabStop = false;
			groupBoxScreenSize.Text = resources.GetString("groupBoxScreenSize.Text");
			groupBoxScreenSize.Visible = ((bool)(resources.GetObject("groupBoxScreenSize.Visible")));
			// 
			// lblOverscan
			// 
			lblOverscan.AccessibleDescription = resources.GetString("lblOverscan.AccessibleDescription");
			lblOverscan.AccessibleName = resources.GetString("lblOverscan.AccessibleName");
			lblOverscan.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblOverscan.Anchor")));
			lblOverscan.AutoSize = ((bool)(resources.GetObject("lblOverscan.AutoSize")));
			lblOverscan.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblOverscan.Dock")));
			lblOverscan.Enabled = ((bool)(resources.GetObject("lblOverscan.Enabled")));
			lblOverscan.FlatStyle = System.Windows.Forms.FlatStyle.System;
			lblOverscan.Font = ((System.Drawing.Font)(resources.GetObject("lblOverscan.Font")));
			lblOverscan.Image = ((System.Drawing.Image)(resources.GetObject("lblOverscan.Image")));
			lblOverscan.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblOverscan.ImageAlign")));
			lblOverscan.ImageIndex = ((int)(resources.GetObject("lblOverscan.ImageIndex")));
			lblOverscan.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblOverscan.ImeMode")));
			lblOverscan.Location = ((System.Drawing.Point)(resources.GetObject("lblOverscan.Location")));
			lblOverscan.Name = "lblOverscan";
			lblOverscan.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblOverscan.RightToLeft")));
			lblOverscan.Size = ((System.Drawing.Size)(resources.GetObject("lblOverscan.Size")));
			lblOverscan.TabIndex = ((int)(resources.GetObject("lblOverscan.TabIndex")));
			lblOverscan.Text = resources.GetString("lblOverscan.Text");
			lblOverscan.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblOverscan.TextAlign")));
			lblOverscan.Visible = ((bool)(resources.GetObject("lblOverscan.Visible")));
			// 
			// lblMiddlescan
			// 
			lblMiddlescan.AccessibleDescription = resources.GetString("lblMiddlescan.AccessibleDescription");
			lblMiddlescan.AccessibleName = resources.GetString("lblMiddlescan.AccessibleName");
			lblMiddlescan.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblMiddlescan.Anchor")));
			lblMiddlescan.AutoSize = ((bool)(resources.GetObject("lblMiddlescan.AutoSize")));
			lblMiddlescan.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblMiddlescan.Dock")));
			lblMiddlescan.Enabled = ((bool)(resources.GetObject("lblMiddlescan.Enabled")));
			lblMiddlescan.FlatStyle = System.Windows.Forms.FlatStyle.System;
			lblMiddlescan.Font = ((System.Drawing.Font)(resources.GetObject("lblMiddlescan.Font")));
			lblMiddlescan.Image = ((System.Drawing.Image)(resources.GetObject("lblMiddlescan.Image")));
			lblMiddlescan.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMiddlescan.ImageAlign")));
			lblMiddlescan.ImageIndex = ((int)(resources.GetObject("lblMiddlescan.ImageIndex")));
			lblMiddlescan.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblMiddlescan.ImeMode")));
			lblMiddlescan.Location = ((System.Drawing.Point)(resources.GetObject("lblMiddlescan.Location")));
			lblMiddlescan.Name = "lblMiddlescan";
			lblMiddlescan.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblMiddlescan.RightToLeft")));
			lblMiddlescan.Size = ((System.Drawing.Size)(resources.GetObject("lblMiddlescan.Size")));
			lblMiddlescan.TabIndex = ((int)(resources.GetObject("lblMiddlescan.TabIndex")));
			lblMiddlescan.Text = resources.GetString("lblMiddlescan.Text");
			lblMiddlescan.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMiddlescan.TextAlign")));
			lblMiddlescan.Visible = ((bool)(resources.GetObject("lblMiddlescan.Visible")));
			// 
			// lblUnderscan
			// 
			lblUnderscan.AccessibleDescription = resources.GetString("lblUnderscan.AccessibleDescription");
			lblUnderscan.AccessibleName = resources.GetString("lblUnderscan.AccessibleName");
			lblUnderscan.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblUnderscan.Anchor")));
			lblUnderscan.AutoSize = ((bool)(resources.GetObject("lblUnderscan.AutoSize")));
			lblUnderscan.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblUnderscan.Dock")));
			lblUnderscan.Enabled = ((bool)(resources.GetObject("lblUnderscan.Enabled")));
			lblUnderscan.FlatStyle = System.Windows.Forms.FlatStyle.System;
			lblUnderscan.Font = ((System.Drawing.Font)(resources.GetObject("lblUnderscan.Font")));
			lblUnderscan.Image = ((System.Drawing.Image)(resources.GetObject("lblUnderscan.Image")));
			lblUnderscan.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblUnderscan.ImageAlign")));
			lblUnderscan.ImageIndex = ((int)(resources.GetObject("lblUnderscan.ImageIndex")));
			lblUnderscan.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblUnderscan.ImeMode")));
			lblUnderscan.Location = ((System.Drawing.Point)(resources.GetObject("lblUnderscan.Location")));
			lblUnderscan.Name = "lblUnderscan";
			lblUnderscan.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblUnderscan.RightToLeft")));
			lblUnderscan.Size = ((System.Drawing.Size)(resources.GetObject("lblUnderscan.Size")));
			lblUnderscan.TabIndex = ((int)(resources.GetObject("lblUnderscan.TabIndex")));
			lblUnderscan.Text = resources.GetString("lblUnderscan.Text");
			lblUnderscan.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblUnderscan.TextAlign")));
			lblUnderscan.Visible = ((bool)(resources.GetObject("lblUnderscan.Visible")));
			// 
			// trackBarSCART
			// 
			trackBarSCART.AccessibleDescription = resources.GetString("trackBarSCART.AccessibleDescription");
			trackBarSCART.AccessibleName = resources.GetString("trackBarSCART.AccessibleName");
			trackBarSCART.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("trackBarSCART.Anchor")));
			trackBarSCART.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("trackBarSCART.BackgroundImage")));
			trackBarSCART.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("trackBarSCART.Dock")));
			trackBarSCART.Enabled = ((bool)(resources.GetObject("trackBarSCART.Enabled")));
			trackBarSCART.Font = ((System.Drawing.Font)(resources.GetObject("trackBarSCART.Font")));
			trackBarSCART.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("trackBarSCART.ImeMode")));
			trackBarSCART.LargeChange = 1;
			trackBarSCART.Location = ((System.Drawing.Point)(resources.GetObject("trackBarSCART.Location")));
			trackBarSCART.Maximum = 2;
			trackBarSCART.Name = "trackBarSCART";
			trackBarSCART.Orientation = ((System.Windows.Forms.Orientation)(resources.GetObject("trackBarSCART.Orientation")));
			trackBarSCART.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("trackBarSCART.RightToLeft")));
			trackBarSCART.Size = ((System.Drawing.Size)(resources.GetObject("trackBarSCART.Size")));
			trackBarSCART.TabIndex = ((int)(resources.GetObject("trackBarSCART.TabIndex")));
			trackBarSCART.Text = resources.GetString("trackBarSCART.Text");
			trackBarSCART.TickStyle = System.Windows.Forms.TickStyle.None;
			trackBarSCART.Visible = ((bool)(resources.GetObject("trackBarSCART.Visible")));
			//
			// buttonScrPosRight
			// 
			buttonScrPosRight.AccessibleDescription = resources.GetString("buttonScrPosRight.AccessibleDescription");
			buttonScrPosRight.AccessibleName = resources.GetString("buttonScrPosRight.AccessibleName");
			buttonScrPosRight.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonScrPosRight.Anchor")));
			buttonScrPosRight.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonScrPosRight.BackgroundImage")));
			buttonScrPosRight.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonScrPosRight.Dock")));
			buttonScrPosRight.Enabled = ((bool)(resources.GetObject("buttonScrPosRight.Enabled")));
			buttonScrPosRight.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonScrPosRight.FlatStyle")));
			buttonScrPosRight.Font = ((System.Drawing.Font)(resources.GetObject("buttonScrPosRight.Font")));
			buttonScrPosRight.Image = ((System.Drawing.Image)(resources.GetObject("buttonScrPosRight.Image")));
			buttonScrPosRight.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonScrPosRight.ImageAlign")));
			buttonScrPosRight.ImageIndex = ((int)(resources.GetObject("buttonScrPosRight.ImageIndex")));
			buttonScrPosRight.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonScrPosRight.ImeMode")));
			buttonScrPosRight.Location = ((System.Drawing.Point)(resources.GetObject("buttonScrPosRight.Location")));
			buttonScrPosRight.Name = "buttonScrPosRight";
			buttonScrPosRight.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonScrPosRight.RightToLeft")));
			buttonScrPosRight.Size = ((System.Drawing.Size)(resources.GetObject("buttonScrPosRight.Size")));
			buttonScrPosRight.TabIndex = ((int)(resources.GetObject("buttonScrPosRight.TabIndex")));
			buttonScrPosRight.Text = resources.GetString("buttonScrPosRight.Text");
			buttonScrPosRight.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonScrPosRight.TextAlign")));
			buttonScrPosRight.Visible = ((bool)(resources.GetObject("buttonScrPosRight.Visible")));
			// 
			// pictureBoxScreenPosition
			// 
			pictureBoxScreenPosition.AccessibleDescription = resources.GetString("pictureBoxScreenPosition.AccessibleDescription");
			pictureBoxScreenPosition.AccessibleName = resources.GetString("pictureBoxScreenPosition.AccessibleName");
			pictureBoxScreenPosition.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureBoxScreenPosition.Anchor")));
			pictureBoxScreenPosition.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxScreenPosition.BackgroundImage")));
			pictureBoxScreenPosition.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureBoxScreenPosition.Dock")));
			pictureBoxScreenPosition.Enabled = ((bool)(resources.GetObject("pictureBoxScreenPosition.Enabled")));
			pictureBoxScreenPosition.Font = ((System.Drawing.Font)(resources.GetObject("pictureBoxScreenPosition.Font")));
			pictureBoxScreenPosition.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxScreenPosition.Image")));
			pictureBoxScreenPosition.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureBoxScreenPosition.ImeMode")));
			pictureBoxScreenPosition.Location = ((System.Drawing.Point)(resources.GetObject("pictureBoxScreenPosition.Location")));
			pictureBoxScreenPosition.Name = "pictureBoxScreenPosition";
			pictureBoxScreenPosition.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBoxScreenPosition.RightToLeft")));
			pictureBoxScreenPosition.Size = ((System.Drawing.Size)(resources.GetObject("pictureBoxScreenPosition.Size")));
			pictureBoxScreenPosition.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBoxScreenPosition.SizeMode")));
			pictureBoxScreenPosition.TabIndex = ((int)(resources.GetObject("pictureBoxScreenPosition.TabIndex")));
			pictureBoxScreenPosition.TabStop = false;
			pictureBoxScreenPosition.Text = resources.GetString("pictureBoxScreenPosition.Text");
			pictureBoxScreenPosition.Visible = ((bool)(resources.GetObject("pictureBoxScreenPosition.Visible")));
			// 
			// buttonScrPosLeft
			// 
			buttonScrPosLeft.AccessibleDescription = resources.GetString("buttonScrPosLeft.AccessibleDescription");
			buttonScrPosLeft.AccessibleName = resources.GetString("buttonScrPosLeft.AccessibleName");
			buttonScrPosLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonScrPosLeft.Anchor")));
			buttonScrPosLeft.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonScrPosLeft.BackgroundImage")));
			buttonScrPosLeft.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonScrPosLeft.Dock")));
			buttonScrPosLeft.Enabled = ((bool)(resources.GetObject("buttonScrPosLeft.Enabled")));
			buttonScrPosLeft.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonScrPosLeft.FlatStyle")));
			buttonScrPosLeft.Font = ((System.Drawing.Font)(resources.GetObject("buttonScrPosLeft.Font")));
			buttonScrPosLeft.Image = ((System.Drawing.Image)(resources.GetObject("buttonScrPosLeft.Image")));
			buttonScrPosLeft.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonScrPosLeft.ImageAlign")));
			buttonScrPosLeft.ImageIndex = ((int)(resources.GetObject("buttonScrPosLeft.ImageIndex")));
			buttonScrPosLeft.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonScrPosLeft.ImeMode")));
			buttonScrPosLeft.Location = ((System.Drawing.Point)(resources.GetObject("buttonScrPosLeft.Location")));
			buttonScrPosLeft.Name = "buttonScrPosLeft";
			buttonScrPosLeft.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonScrPosLeft.RightToLeft")));
			buttonScrPosLeft.Size = ((System.Drawing.Size)(resources.GetObject("buttonScrPosLeft.Size")));
			buttonScrPosLeft.TabIndex = ((int)(resources.GetObject("buttonScrPosLeft.TabIndex")));
			buttonScrPosLeft.Text = resources.GetString("buttonScrPosLeft.Text");
			buttonScrPosLeft.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonScrPosLeft.TextAlign")));
			buttonScrPosLeft.Visible = ((bool)(resources.GetObject("buttonScrPosLeft.Visible")));
			// 
			// pictureBoxSDTV
			// 
			pictureBoxSDTV.AccessibleDescription = resources.GetString("pictureBoxSDTV.AccessibleDescription");
			pictureBoxSDTV.AccessibleName = resources.GetString("pictureBoxSDTV.AccessibleName");
			pictureBoxSDTV.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureBoxSDTV.Anchor")));
			pictureBoxSDTV.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxSDTV.BackgroundImage")));
			pictureBoxSDTV.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureBoxSDTV.Dock")));
			pictureBoxSDTV.Enabled = ((bool)(resources.GetObject("pictureBoxSDTV.Enabled")));
			pictureBoxSDTV.Font = ((System.Drawing.Font)(resources.GetObject("pictureBoxSDTV.Font")));
			pictureBoxSDTV.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxSDTV.Image")));
			pictureBoxSDTV.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureBoxSDTV.ImeMode")));
			pictureBoxSDTV.Location = ((System.Drawing.Point)(resources.GetObject("pictureBoxSDTV.Location")));
			pictureBoxSDTV.Name = "pictureBoxSDTV";
			pictureBoxSDTV.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBoxSDTV.RightToLeft")));
			pictureBoxSDTV.Size = ((System.Drawing.Size)(resources.GetObject("pictureBoxSDTV.Size")));
			pictureBoxSDTV.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBoxSDTV.SizeMode")));
			pictureBoxSDTV.TabIndex = ((int)(resources.GetObject("pictureBoxSDTV.TabIndex")));
			pictureBoxSDTV.TabStop = false;
			pictureBoxSDTV.Text = resources.GetString("pictureBoxSDTV.Text");
			pictureBoxSDTV.Visible = ((bool)(resources.GetObject("pictureBoxSDTV.Visible")));
			// Child Disconnection enable/Disable feature code 
			// GroupBox Disconnected Msg
			// 
			gpBoxDisconnected.AccessibleDescription = resources.GetString("gpBoxDisconnected.AccessibleDescription");
			gpBoxDisconnected.AccessibleName = resources.GetString("gpBoxDisconnected.AccessibleName");
			gpBoxDisconnected.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gpBoxDisconnected.Anchor")));
			gpBoxDisconnected.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gpBoxDisconnected.BackgroundImage")));
			this.gpBoxDisconnected.Controls.Add(this.labelDisconnectMsg);
			gpBoxDisconnected.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("gpBoxDisconnected.Dock")));
			gpBoxDisconnected.Enabled = ((bool)(resources.GetObject("gpBoxDisconnected.Enabled")));
			this.gpBoxDisconnected.FlatStyle = System.Windows.Forms.FlatStyle.System;
			gpBoxDisconnected.Font = ((System.Drawing.Font)(resources.GetObject("gpBoxDisconnected.Font")));
			gpBoxDisconnected.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gpBoxDisconnected.ImeMode")));
			gpBoxDisconnected.Location = ((System.Drawing.Point)(resources.GetObject("gpBoxDisconnected.Location")));
			this.gpBoxDisconnected.Name = "gpBoxDisconnected";
			gpBoxDisconnected.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("gpBoxDisconnected.RightToLeft")));
			gpBoxDisconnected.Size = ((System.Drawing.Size)(resources.GetObject("gpBoxDisconnected.Size")));
			gpBoxDisconnected.TabIndex = ((int)(resources.GetObject("gpBoxDisconnected.TabIndex")));
			gpBoxDisconnected.TabStop = false;
			gpBoxDisconnected.Text = resources.GetString("gpBoxDisconnected.Text");
			gpBoxDisconnected.Visible = ((bool)(resources.GetObject("gpBoxDisconnected.Visible")));
			// 
			// labelDisconnectMsg
			// 
			labelDisconnectMsg.AccessibleDescription = resources.GetString("labelDisconnectMsg.AccessibleDescription");
			labelDisconnectMsg.AccessibleName = resources.GetString("labelDisconnectMsg.AccessibleName");
			labelDisconnectMsg.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelDisconnectMsg.Anchor")));
			labelDisconnectMsg.AutoSize = ((bool)(resources.GetObject("labelDisconnectMsg.AutoSize")));
			labelDisconnectMsg.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelDisconnectMsg.Dock")));
			labelDisconnectMsg.Enabled = ((bool)(resources.GetObject("labelDisconnectMsg.Enabled")));
			labelDisconnectMsg.FlatStyle = System.Windows.Forms.FlatStyle.System;
			labelDisconnectMsg.Font = ((System.Drawing.Font)(resources.GetObject("labelDisconnectMsg.Font")));
			labelDisconnectMsg.Image = ((System.Drawing.Image)(resources.GetObject("labelDisconnectMsg.Image")));
			labelDisconnectMsg.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDisconnectMsg.ImageAlign")));
			labelDisconnectMsg.ImageIndex = ((int)(resources.GetObject("labelDisconnectMsg.ImageIndex")));
			labelDisconnectMsg.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelDisconnectMsg.ImeMode")));
			labelDisconnectMsg.Location = ((System.Drawing.Point)(resources.GetObject("labelDisconnectMsg.Location")));
			labelDisconnectMsg.Name = "labelDisconnectMsg";
			labelDisconnectMsg.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelDisconnectMsg.RightToLeft")));
			labelDisconnectMsg.Size = ((System.Drawing.Size)(resources.GetObject("labelDisconnectMsg.Size")));
			labelDisconnectMsg.TabIndex = ((int)(resources.GetObject("labelDisconnectMsg.TabIndex")));
			labelDisconnectMsg.Text = resources.GetString("labelDisconnectMsg.Text");
			labelDisconnectMsg.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDisconnectMsg.TextAlign")));
			labelDisconnectMsg.Visible = ((bool)(resources.GetObject("labelDisconnectMsg.Visible")));
			// Child Disconnection enable/Disable feature code 
			// 
			// SCARTForm
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.gpBoxDisconnected);
			this.Controls.Add(this.pictureBoxSDTV);
			this.Controls.Add(this.groupBoxScreenSize);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "SCARTForm";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.groupBoxScreenSize.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.trackBarSCART)).EndInit();
			this.gpBoxDisconnected.ResumeLayout(false);
		
			this.ResumeLayout(false);
			
		}
		#endregion

		internal PictureBox GetTVPictureBox()
		{
			return this.pictureBoxSDTV;
		}

		public void PopulateUI( PopulateUIArgs puia ) 
		{
			// On the UI thread this returns at once; from another thread it calls itself through
			// Invoke, so the second call runs on the control's thread and takes this return.
			if( this.InvokeRequired == false ) 
			{
				return;
			}
			PopulateUIDelegate pud = new PopulateUIDelegate( PopulateUI );
			this.Invoke( pud, new PopulateUIArgs[] { puia } );
		}

		public void ShowDisconnectedGroupBox(bool bShow)
		{
			try
			{
				if (bShow == false)
				{
					gpBoxDisconnected.Visible = false;
				}
				else
				{
					// Moving the box to the top-left corner and bringing it to the front lets it
					// cover the other child controls before it is shown.
					gpBoxDisconnected.Location = new System.Drawing.Point(0, 0);
					gpBoxDisconnected.BringToFront();
					gpBoxDisconnected.Visible = true;
				}
			}
			catch (Exception e)
			{
				// Exceptions are logged, not passed to the caller.
				VELVIVEX.LOG.Foundation.Services.Exception(e);
			}
		}

		/// <summary>
		/// Re-reads only localizable properties (font, location, size, right-to-left, text,
		/// alignment) for the current UI culture; controls, handlers and the transparent TV image
		/// stay as they are.
		/// </summary>
		public void ReInitializeComponent()
		{
			ResourceManager resources = new ResourceManager(typeof(SCARTForm));
			this.groupBoxScreenSize.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarSCART)).BeginInit();
			this.gpBoxDisconnected.SuspendLayout();


			this.SuspendLayout();

			// 
			// this.groupBoxScreenSize
			// 
			this.groupBoxScreenSize.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxScreenSize.Font")));
			this.groupBoxScreenSize.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxScreenSize.Location")));
			this.groupBoxScreenSize.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxScreenSize.RightToLeft")));
			this.groupBoxScreenSize.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxScreenSize.Size")));
			this.groupBoxScreenSize.Text = resources.GetString("groupBoxScreenSize.Text");
			// 
			// lblOverscan
			// 
			this.lblOverscan.Font = ((System.Drawing.Font)(resources.GetObject("lblOverscan.Font")));
			this.lblOverscan.Location = ((System.Drawing.Point)(resources.GetObject("lblOverscan.Location")));
			this.lblOverscan.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblOverscan.RightToLeft")));
			this.lblOverscan.Size = ((System.Drawing.Size)(resources.GetObject("lblOverscan.Size")));
			this.lblOverscan.Text = resources.GetString("lblOverscan.Text");
			this.lblOverscan.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblOverscan.TextAlign")));
			// 
			// lblMiddlescan
			// 
			this.lblMiddlescan.Font = ((System.Drawing.Font)(resources.GetObject("lblMiddlescan.Font")));
			this.lblMiddlescan.Location = ((System.Drawing.Point)(resources.GetObject("lblMiddlescan.Location")));
			this.lblMiddlescan.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblMiddlescan.RightToLeft")));
			this.lblMiddlescan.Size = ((System.Drawing.Size)(resources.GetObject("lblMiddlescan.Size")));
			this.lblMiddlescan.Text = resources.GetString("lblMiddlescan.Text");
			this.lblMiddlescan.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMiddlescan.TextAlign")));
			// 
			// lblUnderscan
			// 
			this.lblUnderscan.Font = ((System.Drawing.Font)(resources.GetObject("lblUnderscan.Font")));
			this.lblUnderscan.Location = ((System.Drawing.Point)(resources.GetObject("lblUnderscan.Location")));
			this.lblUnderscan.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblUnderscan.RightToLeft")));
			this.lblUnderscan.Size = ((System.Drawing.Size)(resources.GetObject("lblUnderscan.Size")));
			this.lblUnderscan.Text = resources.GetString("lblUnderscan.Text");
			this.lblUnderscan.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblUnderscan.TextAlign")));
			// 
			// trackBarSCART
			// 
			this.trackBarSCART.Font = ((System.Drawing.Font)(resources.GetObject("trackBarSCART.Font")));
			this.trackBarSCART.Location = ((System.Drawing.Point)(resources.GetObject("trackBarSCART.Location")));
			this.trackBarSCART.Orientation = ((System.Windows.Forms.Orientation)(resources.GetObject("trackBarSCART.Orientation")));
			this.trackBarSCART.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("trackBarSCART.RightToLeft")));
			this.trackBarSCART.Size = ((System.Drawing.Size)(resources.GetObject("trackBarSCART.Size")));
			this.trackBarSCART.Text = resources.GetString("trackBarSCART.Text");
			// 
			// buttonScrPosRight
			// 
			this.buttonScrPosRight.Font = ((System.Drawing.Font)(resources.GetObject("buttonScrPosRight.Font")));
			this.buttonScrPosRight.Location = ((System.Drawing.Point)(resources.GetObject("buttonScrPosRight.Location")));
			this.buttonScrPosRight.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonScrPosRight.RightToLeft")));
			this.buttonScrPosRight.Size = ((System.Drawing.Size)(resources.GetObject("buttonScrPosRight.Size")));
			this.buttonScrPosRight.Text = resources.GetString("buttonScrPosRight.Text");
			this.buttonScrPosRight.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonScrPosRight.TextAlign")));
			// 
			// pictureBoxScreenPosition
			// 
			this.pictureBoxScreenPosition.Font = ((System.Drawing.Font)(resources.GetObject("pictureBoxScreenPosition.Font")));
			this.pictureBoxScreenPosition.Location = ((System.Drawing.Point)(resources.GetObject("pictureBoxScreenPosition.Location")));
			this.pictureBoxScreenPosition.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBoxScreenPosition.RightToLeft")));
			this.pictureBoxScreenPosition.Size = ((System.Drawing.Size)(resources.GetObject("pictureBoxScreenPosition.Size")));
			this.pictureBoxScreenPosition.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBoxScreenPosition.SizeMode")));
			this.pictureBoxScreenPosition.Text = resources.GetString("pictureBoxScreenPosition.Text");
			this.pictureBoxScreenPosition.Visible = ((bool)(resources.GetObject("pictureBoxScreenPosition.Visible")));
			// 
			// buttonScrPosLeft
			// 
			this.buttonScrPosLeft.Font = ((System.Drawing.Font)(resources.GetObject("buttonScrPosLeft.Font")));
			this.buttonScrPosLeft.Location = ((System.Drawing.Point)(resources.GetObject("buttonScrPosLeft.Location")));
			this.buttonScrPosLeft.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonScrPosLeft.RightToLeft")));
			this.buttonScrPosLeft.Size = ((System.Drawing.Size)(resources.GetObject("buttonScrPosLeft.Size")));
			this.buttonScrPosLeft.Text = resources.GetString("buttonScrPosLeft.Text");
			this.buttonScrPosLeft.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonScrPosLeft.TextAlign")));
			// 
			// pictureBoxSDTV
			// 
			this.pictureBoxSDTV.Font = ((System.Drawing.Font)(resources.GetObject("pictureBoxSDTV.Font")));
			this.pictureBoxSDTV.Location = ((System.Drawing.Point)(resources.GetObject("pictureBoxSDTV.Location")));
			this.pictureBoxSDTV.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBoxSDTV.RightToLeft")));
			this.pictureBoxSDTV.Size = ((System.Drawing.Size)(resources.GetObject("pictureBoxSDTV.Size")));
			this.pictureBoxSDTV.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBoxSDTV.SizeMode")));
			this.pictureBoxSDTV.Text = resources.GetString("pictureBoxSDTV.Text");
			// 
			// gpBoxDisconnected
			// 
			this.gpBoxDisconnected.Font = ((System.Drawing.Font)(resources.GetObject("gpBoxDisconnected.Font")));
			this.gpBoxDisconnected.Location = ((System.Drawing.Point)(resources.GetObject("gpBoxDisconnected.Location")));
			this.gpBoxDisconnected.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("gpBoxDisconnected.RightToLeft")));
			this.gpBoxDisconnected.Size = ((System.Drawing.Size)(resources.GetObject("gpBoxDisconnected.Size")));
			this.gpBoxDisconnected.Text = resources.GetString("gpBoxDisconnected.Text");
			// 
			// labelDisconnectMsg
			// 
			this.labelDisconnectMsg.Font = ((System.Drawing.Font)(resources.GetObject("labelDisconnectMsg.Font")));
			this.labelDisconnectMsg.Location = ((System.Drawing.Point)(resources.GetObject("labelDisconnectMsg.Location")));
			this.labelDisconnectMsg.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelDisconnectMsg.RightToLeft")));
			this.labelDisconnectMsg.Size = ((System.Drawing.Size)(resources.GetObject("labelDisconnectMsg.Size")));
			this.labelDisconnectMsg.Text = resources.GetString("labelDisconnectMsg.Text");
			this.labelDisconnectMsg.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDisconnectMsg.TextAlign")));
			// 
			// SCARTForm
			// 
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.groupBoxScreenSize.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.trackBarSCART)).EndInit();
			this.gpBoxDisconnected.ResumeLayout(false);

			this.ResumeLayout(false);
		}

		internal void UpdateStringHolder(StringHolder _stringHolder)
		{
			stringHolder = _stringHolder;
		}

		/// <summary>
		/// Down events start an adjustment, Scroll reports intermediate values and up events commit
		/// the final value.
		/// </summary>
		private void InitEvents()
		{
			this.trackBarSCART.KeyPress += new KeyPressEventHandler(trackBarSCART_KeyPress);
			this.trackBarSCART.KeyDown += new KeyEventHandler(trackBarSCART_KeyDown);
			this.trackBarSCART.KeyUp += new KeyEventHandler(trackBarSCART_KeyUp);
			this.trackBarSCART.Scroll += new EventHandler(trackBarSCART_Scroll);
			this.trackBarSCART.MouseDown += new MouseEventHandler(trackBarSCART_MouseDown);
			this.trackBarSCART.MouseUp += new MouseEventHandler(trackBarSCART_MouseUp);

		}

		private void trackBarSCART_Scroll( object sender, EventArgs e )
		{
			AdjustmentChangedEvent( this, GetAdjustmentEventArgs( this.trackBarSCART.Value, AdjustmentType.Scan ) );
		}

		private void trackBarSCART_KeyPress( object sender, KeyPressEventArgs e )
		{
			String keyPressed = e.KeyChar.ToString();

			// if arrow keys
			if( keyPressed == Keys.Up.ToString() || keyPressed == Keys.Right.ToString() ||
				keyPressed == Keys.Down.ToString() || keyPressed == Keys.Left.ToString() )
			{
				AdjustmentChangedEvent( this, GetAdjustmentEventArgs( this.trackBarSCART.Value, AdjustmentType.Scan ) );
			}
		}

		private void trackBarSCART_MouseDown(object sender, MouseEventArgs e)
		{
			this.AdjustmentChangedStartEvent(this, null);
		}

		/// <summary>
		/// Only the four arrow keys count; keys such as Page Up still move the track bar and raise
		/// Scroll, but no start or set event.
		/// </summary>
		private void trackBarSCART_KeyDown(object sender, KeyEventArgs e)
		{
			// if arrow keys
			if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Right ||
				e.KeyCode == Keys.Down || e.KeyCode == Keys.Left)
			{
				this.AdjustmentChangedStartEvent(this, null);
			}

		}

		private void trackBarSCART_MouseUp(object sender, MouseEventArgs e)
		{
			AdjustmentSetEvent(this, GetAdjustmentEventArgs(this.trackBarSCART.Value, AdjustmentType.Scan));
		}

		private void trackBarSCART_KeyUp(object sender, KeyEventArgs e)
		{
			// if arrow keys
			if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Right ||
				e.KeyCode == Keys.Down || e.KeyCode == Keys.Left)
			{
				AdjustmentSetEvent(this, GetAdjustmentEventArgs(this.trackBarSCART.Value, AdjustmentType.Scan));

			}
		}

		/// <summary>
		/// Packs a track bar value with its type; the middle position gives Value 1, Type Scan.
		/// </summary>
		private AdjustmentEventArgs GetAdjustmentEventArgs( int Value, AdjustmentType at)
		{
			AdjustmentEventArgs aea = new AdjustmentEventArgs();
			aea.Value = Value;
			aea.Type = at;
			return aea;
		}
		

	}
}
