/*
 * Runs a countdown for a revert dialog. The constructor fills in the warning, optionally skins the
 * form and stores the starting seconds. Load starts a one-second timer, and each tick lowers the
 * count and rewrites the timer label from the saved template. When the count reaches zero it takes
 * the same path as the No button, while Yes and No both stop the timer before closing with their
 * result. Paint and Load keep the window at the size captured before skinning.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.Skin;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Component.Reverting
{
	/// <summary>
	/// Countdown dialog shared by the revert dialogs; each subclass gives only its warning text,
	/// and its layout and other texts come from the one RevertDialog.resx shared by all. Only
	/// DialogResult.Yes keeps the new settings, and the caller reverts on any other result.
	/// </summary>
	internal abstract class RevertDialog : System.Windows.Forms.Form {
	
		/// <summary>
		/// Placeholder in the timer label text. It is replaced by the seconds left, so with 15
		/// seconds the label shows "15".
		/// </summary>
		private const string TIMER_SYMBOL = "%s";
		/// <summary>
		/// Where the Skin assembly (CCCSkins) records each installed skin by name.
		/// </summary>
		private const string REG_KEY_SKINS = @"Software\PRIRETIA\ACE\Skins\";

		private System.Windows.Forms.Button btnNo;
		private System.Windows.Forms.Button btnYes;
		private System.Windows.Forms.Label lbWarningMessage;
		private System.Windows.Forms.Timer timerClose;
		private System.Windows.Forms.PictureBox pbWarning;
		private System.Windows.Forms.Label lbTimerMessage;
		private System.Drawing.Size originalSize;

		private System.ComponentModel.IContainer components;

		private string originalTimerMessage = "";
		/// <summary>
		/// Seconds left. The count drops once per tick and is shown through TimerMessageWrite.
		/// </summary>
		private int timerSeconds;
		private int paintInit = 0;

		protected RevertDialog(string currentSkinNameIn, int timerSecondsInput, string warningMessage) {

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Keep the untouched template, because after the first write the label no longer
			// contains the placeholder.
			this.originalTimerMessage = this.lbTimerMessage.Text;
			// The resource text stores line breaks as backslash-n, so they are turned into real
			// newlines here.
			this.lbWarningMessage.Text = warningMessage.Replace("\\n", "\n");

			this.paintInit = 0;
			// Size is captured before skinning, so Load and Paint can restore it if the skin
			// changes it.
			this.originalSize = this.Size;
			if ((currentSkinNameIn != null) && ("" != currentSkinNameIn)) {
				// Skin the stuff. SkinFactory takes a Flesh, so the skin is looked up by name where
				// the Skin assembly recorded it; the system skin is not recorded and stays unskinned.
				using (RegistryKey skinKey = Registry.CurrentUser.OpenSubKey(REG_KEY_SKINS + currentSkinNameIn)) {
					// A missing key, or a value that is not a string, leaves the form unskinned.
					string skinRoot = (skinKey == null) ? null : skinKey.GetValue("SkinRoot") as string;
					string skinFile = (skinKey == null) ? null : skinKey.GetValue("SkinFile") as string;
					if ((skinRoot != null) && (skinFile != null)) {
						SkinFactory SF = new SkinFactory(this, null, new List<PictureBox> { this.pbWarning });
						SF.Initialize(new Flesh(skinRoot, currentSkinNameIn, skinFile, false));
					}
				}
			}
			this.timerSeconds = timerSecondsInput;

			// Defaults to No, so closing the dialog any way other than Yes counts as not
			// confirmed.
			this.DialogResult = DialogResult.No;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// components owns timerClose, so disposing it also disposes the timer.
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager( typeof(RevertDialog) );
			this.btnNo = new System.Windows.Forms.Button();
			this.btnYes = new System.Windows.Forms.Button();
			this.lbWarningMessage = new System.Windows.Forms.Label();
			this.timerClose = new System.Windows.Forms.Timer( this.components );
			this.pbWarning = new System.Windows.Forms.PictureBox();
			this.lbTimerMessage = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnNo
			// 
			this.btnNo.AccessibleDescription = ((string)(resources.GetObject( "btnNo.AccessibleDescription" )));
			this.btnNo.AccessibleName = ((string)(resources.GetObject( "btnNo.AccessibleName" )));
			this.btnNo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject( "btnNo.Anchor" )));
			this.btnNo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject( "btnNo.BackgroundImage" )));
			this.btnNo.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnNo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject( "btnNo.Dock" )));
			this.btnNo.Enabled = ((bool)(resources.GetObject( "btnNo.Enabled" )));
			this.btnNo.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject( "btnNo.FlatStyle" )));
			this.btnNo.Font = ((System.Drawing.Font)(resources.GetObject( "btnNo.Font" )));
			this.btnNo.Image = ((System.Drawing.Image)(resources.GetObject( "btnNo.Image" )));
			this.btnNo.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject( "btnNo.ImageAlign" )));
			this.btnNo.ImageIndex = ((int)(resources.GetObject( "btnNo.ImageIndex" )));
			this.btnNo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject( "btnNo.ImeMode" )));
			this.btnNo.Location = ((System.Drawing.Point)(resources.GetObject( "btnNo.Location" )));
			this.btnNo.Name = "btnNo";
			this.btnNo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject( "btnNo.RightToLeft" )));
			this.btnNo.Size = ((System.Drawing.Size)(resources.GetObject( "btnNo.Size" )));
			this.btnNo.TabIndex = ((int)(resources.GetObject( "btnNo.TabIndex" )));
			this.btnNo.Text = resources.GetString( "btnNo.Text" );
			this.btnNo.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject( "btnNo.TextAlign" )));
			this.btnNo.Visible = ((bool)(resources.GetObject( "btnNo.Visible" )));
			this.btnNo.Click += new System.EventHandler( this.btnNo_Click );
			// 
			// btnYes
			// 
			this.btnYes.AccessibleDescription = ((string)(resources.GetObject( "btnYes.AccessibleDescription" )));
			this.btnYes.AccessibleName = ((string)(resources.GetObject( "btnYes.AccessibleName" )));
			this.btnYes.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject( "btnYes.Anchor" )));
			this.btnYes.BackgroundImage = ((System.Drawing.Image)(resources.GetObject( "btnYes.BackgroundImage" )));
			this.btnYes.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject( "btnYes.Dock" )));
			this.btnYes.Enabled = ((bool)(resources.GetObject( "btnYes.Enabled" )));
			this.btnYes.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject( "btnYes.FlatStyle" )));
			this.btnYes.Font = ((System.Drawing.Font)(resources.GetObject( "btnYes.Font" )));
			this.btnYes.Image = ((System.Drawing.Image)(resources.GetObject( "btnYes.Image" )));
			this.btnYes.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject( "btnYes.ImageAlign" )));
			this.btnYes.ImageIndex = ((int)(resources.GetObject( "btnYes.ImageIndex" )));
			this.btnYes.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject( "btnYes.ImeMode" )));
			this.btnYes.Location = ((System.Drawing.Point)(resources.GetObject( "btnYes.Location" )));
			this.btnYes.Name = "btnYes";
			this.btnYes.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject( "btnYes.RightToLeft" )));
			this.btnYes.Size = ((System.Drawing.Size)(resources.GetObject( "btnYes.Size" )));
			this.btnYes.TabIndex = ((int)(resources.GetObject( "btnYes.TabIndex" )));
			this.btnYes.Text = resources.GetString( "btnYes.Text" );
			this.btnYes.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject( "btnYes.TextAlign" )));
			this.btnYes.Visible = ((bool)(resources.GetObject( "btnYes.Visible" )));
			this.btnYes.Click += new System.EventHandler( this.btnYes_Click );
			// 
			// lbWarningMessage
			// 
			this.lbWarningMessage.AccessibleDescription = ((string)(resources.GetObject( "lbWarningMessage.AccessibleDescription" )));
			this.lbWarningMessage.AccessibleName = ((string)(resources.GetObject( "lbWarningMessage.AccessibleName" )));
			this.lbWarningMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject( "lbWarningMessage.Anchor" )));
			this.lbWarningMessage.AutoSize = ((bool)(resources.GetObject( "lbWarningMessage.AutoSize" )));
			this.lbWarningMessage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject( "lbWarningMessage.Dock" )));
			this.lbWarningMessage.Enabled = ((bool)(resources.GetObject( "lbWarningMessage.Enabled" )));
			this.lbWarningMessage.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lbWarningMessage.Font = ((System.Drawing.Font)(resources.GetObject( "lbWarningMessage.Font" )));
			this.lbWarningMessage.Image = ((System.Drawing.Image)(resources.GetObject( "lbWarningMessage.Image" )));
			this.lbWarningMessage.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject( "lbWarningMessage.ImageAlign" )));
			this.lbWarningMessage.ImageIndex = ((int)(resources.GetObject( "lbWarningMessage.ImageIndex" )));
			this.lbWarningMessage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject( "lbWarningMessage.ImeMode" )));
			this.lbWarningMessage.Location = ((System.Drawing.Point)(resources.GetObject( "lbWarningMessage.Location" )));
			this.lbWarningMessage.Name = "lbWarningMessage";
			this.lbWarningMessage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject( "lbWarningMessage.RightToLeft" )));
			this.lbWarningMessage.Size = ((System.Drawing.Size)(resources.GetObject( "lbWarningMessage.Size" )));
			this.lbWarningMessage.TabIndex = ((int)(resources.GetObject( "lbWarningMessage.TabIndex" )));
			this.lbWarningMessage.Text = resources.GetString( "lbWarningMessage.Text" );
			this.lbWarningMessage.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject( "lbWarningMessage.TextAlign" )));
			this.lbWarningMessage.Visible = ((bool)(resources.GetObject( "lbWarningMessage.Visible" )));
			// 
			// timerClose
			// 
			this.timerClose.Interval = 1000;
			this.timerClose.Tick += new System.EventHandler( this.TimerEventProcessor );
			// 
			// pbWarning
			// 
			this.pbWarning.AccessibleDescription = ((string)(resources.GetObject( "pbWarning.AccessibleDescription" )));
			this.pbWarning.AccessibleName = ((string)(resources.GetObject( "pbWarning.AccessibleName" )));
			this.pbWarning.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject( "pbWarning.Anchor" )));
			this.pbWarning.BackgroundImage = ((System.Drawing.Image)(resources.GetObject( "pbWarning.BackgroundImage" )));
			this.pbWarning.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject( "pbWarning.Dock" )));
			this.pbWarning.Enabled = ((bool)(resources.GetObject( "pbWarning.Enabled" )));
			this.pbWarning.Font = ((System.Drawing.Font)(resources.GetObject( "pbWarning.Font" )));
			this.pbWarning.Image = ((System.Drawing.Image)(resources.GetObject( "pbWarning.Image" )));
			this.pbWarning.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject( "pbWarning.ImeMode" )));
			this.pbWarning.Location = ((System.Drawing.Point)(resources.GetObject( "pbWarning.Location" )));
			this.pbWarning.Name = "pbWarning";
			this.pbWarning.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject( "pbWarning.RightToLeft" )));
			this.pbWarning.Size = ((System.Drawing.Size)(resources.GetObject( "pbWarning.Size" )));
			this.pbWarning.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject( "pbWarning.SizeMode" )));
			this.pbWarning.TabIndex = ((int)(resources.GetObject( "pbWarning.TabIndex" )));
			this.pbWarning.TabStop = false;
			this.pbWarning.Text = resources.GetString( "pbWarning.Text" );
			this.pbWarning.Visible = ((bool)(resources.GetObject( "pbWarning.Visible" )));
			// 
			// lbTimerMessage
			// 
			this.lbTimerMessage.AccessibleDescription = ((string)(resources.GetObject( "lbTimerMessage.AccessibleDescription" )));
			this.lbTimerMessage.AccessibleName = ((string)(resources.GetObject( "lbTimerMessage.AccessibleName" )));
			this.lbTimerMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject( "lbTimerMessage.Anchor" )));
			this.lbTimerMessage.AutoSize = ((bool)(resources.GetObject( "lbTimerMessage.AutoSize" )));
			this.lbTimerMessage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject( "lbTimerMessage.Dock" )));
			this.lbTimerMessage.Enabled = ((bool)(resources.GetObject( "lbTimerMessage.Enabled" )));
			this.lbTimerMessage.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lbTimerMessage.Font = ((System.Drawing.Font)(resources.GetObject( "lbTimerMessage.Font" )));
			this.lbTimerMessage.Image = ((System.Drawing.Image)(resources.GetObject( "lbTimerMessage.Image" )));
			this.lbTimerMessage.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject( "lbTimerMessage.ImageAlign" )));
			this.lbTimerMessage.ImageIndex = ((int)(resources.GetObject( "lbTimerMessage.ImageIndex" )));
			this.lbTimerMessage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject( "lbTimerMessage.ImeMode" )));
			this.lbTimerMessage.Location = ((System.Drawing.Point)(resources.GetObject( "lbTimerMessage.Location" )));
			this.lbTimerMessage.Name = "lbTimerMessage";
			this.lbTimerMessage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject( "lbTimerMessage.RightToLeft" )));
			this.lbTimerMessage.Size = ((System.Drawing.Size)(resources.GetObject( "lbTimerMessage.Size" )));
			this.lbTimerMessage.TabIndex = ((int)(resources.GetObject( "lbTimerMessage.TabIndex" )));
			this.lbTimerMessage.Text = resources.GetString( "lbTimerMessage.Text" );
			this.lbTimerMessage.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject( "lbTimerMessage.TextAlign" )));
			this.lbTimerMessage.Visible = ((bool)(resources.GetObject( "lbTimerMessage.Visible" )));
			// 
			// RevertDialog
			// 
			this.AccessibleDescription = ((string)(resources.GetObject( "$this.AccessibleDescription" )));
			this.AccessibleName = ((string)(resources.GetObject( "$this.AccessibleName" )));
			this.AutoScroll = ((bool)(resources.GetObject( "$this.AutoScroll" )));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject( "$this.AutoScrollMargin" )));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject( "$this.AutoScrollMinSize" )));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject( "$this.BackgroundImage" )));
			this.CancelButton = this.btnNo;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject( "$this.ClientSize" )));
			this.Controls.Add( this.btnYes );
			this.Controls.Add( this.lbWarningMessage );
			this.Controls.Add( this.pbWarning );
			this.Controls.Add( this.lbTimerMessage );
			this.Controls.Add( this.btnNo );
			this.Enabled = ((bool)(resources.GetObject( "$this.Enabled" )));
			this.Font = ((System.Drawing.Font)(resources.GetObject( "$this.Font" )));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject( "$this.Icon" )));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject( "$this.ImeMode" )));
			this.Location = ((System.Drawing.Point)(resources.GetObject( "$this.Location" )));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject( "$this.MaximumSize" )));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject( "$this.MinimumSize" )));
			this.Name = GetType().Name;
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject( "$this.RightToLeft" )));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject( "$this.StartPosition" )));
			this.Text = resources.GetString( "$this.Text" );
			this.TopMost = true;
			this.Load += new System.EventHandler( this.RevertDialog_Load );
			this.Closed += new System.EventHandler( this.RevertDialog_Closed );
			this.Paint += new System.Windows.Forms.PaintEventHandler( this.RevertDialog_Paint );
			this.ResumeLayout( false );
		}
		#endregion

		private void btnYes_Click( object sender, System.EventArgs e ) {
			// Stopping first keeps a pending tick from running btnNo_Click over the Yes result.
			timerClose.Stop();
			this.DialogResult = DialogResult.Yes;		
			this.Close();
		}

		private void btnNo_Click( object sender, System.EventArgs e ) {
			timerClose.Stop();
			// Setting No here overrides Cancel, which btnNo's own DialogResult sets before this
			// handler runs. Both a click and Escape through CancelButton therefore end with No.
			this.DialogResult = DialogResult.No;			
			this.Close();
		}

		private void RevertDialog_Load(object sender, System.EventArgs e) {
			// Load restores the captured size in case skinning changed it, shows the full count
			// before the first tick, and starts the timer.
			this.Size = this.originalSize;
			this.TimerMessageWrite(this.timerSeconds);
			timerClose.Start();
		}

		private void TimerEventProcessor( Object myObject, EventArgs myEventArgs ) {
			// The timer is stopped while a tick is handled and restarted only if counting
			// continues, so ticks cannot pile up.
			timerClose.Stop();
			timerSeconds--;
			// Starting from 15, the label shows 15 at load and the count reaches 0 on the 15th
			// tick, about 15 seconds later. That tick then acts as No.
			if (timerSeconds == 0) {
				btnNo_Click(null, null);
			} else {
				TimerMessageWrite(this.timerSeconds);
				timerClose.Start();
			}
		}

		private void TimerMessageWrite(int second) {
			try {
				string msg = this.originalTimerMessage;
				// The template is used each time, so with "%s seconds left" and 14 seconds the
				// label reads "14 seconds left". If the template lacks the placeholder, the text
				// stays unchanged.
				this.lbTimerMessage.Text = msg.Replace(TIMER_SYMBOL, second.ToString());
			} catch (Exception e) {
				Services.Exception(e);
			}
		}

		private void RevertDialog_Closed(object sender, System.EventArgs e) {
			// Stopping on close also covers closes that bypass the Yes and No handlers, such as
			// the window's close box.
			timerClose.Stop();
		}

		private void RevertDialog_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// The hide, minimize, show and restore cycle runs on the first paint only, and
			// paintInit keeps it from repeating.
			if (paintInit == 0) {
				this.Visible = false;
				this.WindowState = FormWindowState.Minimized;
				this.Visible = true;
				this.WindowState = FormWindowState.Normal;
				paintInit++;
			}

			// This check runs on every paint, so any later size change is undone at the next
			// repaint.
			if (!this.Size.Equals(this.originalSize)) {
				this.Size = this.originalSize;
			}
		}
	}
}
