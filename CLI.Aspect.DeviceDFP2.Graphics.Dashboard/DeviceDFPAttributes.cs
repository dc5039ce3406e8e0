/*
 * User control that shows a DFP aspect value (panel information, two DVI checkboxes and an image
 * scaling choice) and writes user changes back through the aspect's Put. Show takes the aspect
 * from the node's root, fills the controls through PopulateUI and subscribes AspectValueChanges to
 * the aspect's ValueChanges. Hide and Dispose both go through Reset, which hides the control,
 * drops the cached value and unsubscribes. The showing flag records the subscription, so connect
 * and disconnect must alternate. An incoming value replaces the cached one only when IsNewerThan
 * says so, and most public methods throw ObjectDisposedException after disposal.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Aspect.DeviceDFP2.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceDFP2.Graphics.Dashboard;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Shared;
namespace VELVIVEX.CLI.Aspect.DeviceDFP2.Graphics.Dashboard
{
	/// <summary>
	/// UI for DFP Feature
	/// </summary>
	public class DeviceDFPAttributes : System.Windows.Forms.UserControl, IDeviceDFP2Form
	{
		private const string FORM_NAME = "DeviceDFP2Attributes";
        /// <summary>
        /// Built once in the constructor and kept, so the same delegate instance is used for both
        /// += and -= on ValueChanges; removal matches it by target and method.
        /// </summary>
        private readonly VELVIVEX.CLI.Foundation.NotifyCCAA dfpNotifyAspectValueChanges;
		/// <summary>
		/// Cached aspect value that the UI shows and edits; set by the constructor when the args
		/// already hold a DFP aspect, and cleared by Reset.
		/// </summary>
		SDeviceDFP2 sDeviceDFP2;
        private DB_DeviceDFP2ControlArgs args;
		/// <summary>
		/// True while subscribed to ValueChanges; only DBAspectConnect sets it and only
		/// DBAspectDisconnect clears it.
		/// </summary>
		private bool showing = false;
        private bool disposed = false;
		private System.Windows.Forms.GroupBox groupBoxPanelInfo;
		private System.Windows.Forms.Label labelMaxRR;
		private System.Windows.Forms.Label labelMaxResolution;
		private System.Windows.Forms.Label labelDisplayName;
		private System.Windows.Forms.Label labelStaticTextMaxRR;
		private System.Windows.Forms.Label labelStaticTextMaxRes;
		private System.Windows.Forms.Label labelStaticTextDisName;
		private System.Windows.Forms.GroupBox groupBoxDVISettings;
		private System.Windows.Forms.GroupBox groupBoxImageScaling;
		private System.Windows.Forms.RadioButton rbUseCenterTiming;
		private System.Windows.Forms.RadioButton rbFullPanelSize;
		private System.Windows.Forms.PictureBox pbImageScale;
        private System.Windows.Forms.CheckBox cbReduceDVI;
        private System.Windows.Forms.CheckBox cbAlternateDVI;
		private System.Drawing.Bitmap bmpImageFullScreenTransparent;
		private System.Drawing.Bitmap bmpImageUseCenterTransparent;
		private GroupBox gpBoxDisconnected;
		private Label labelDisconnected;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// DeviceDFP Feature Constructor
		/// </summary>
		/// <param name="_args">DeviceDFPControlArgs</param>
		internal DeviceDFPAttributes(DB_DeviceDFP2ControlArgs _args)
		{
			InitializeComponent();
            args = _args;
            dfpNotifyAspectValueChanges = new NotifyCCAA(AspectValueChanges);
            if (_args.iDBAspect != null)
               sDeviceDFP2 = args.iDBAspect.SAspect as SDeviceDFP2;
               
			showing = false;
            disposed = false;

            // MakeTransparent changes these shared Bitmap objects in place, so yellow pixels also
            // become transparent in the string holder's picture boxes.
            bmpImageFullScreenTransparent = args.stringHolder.pbFullSize.BackgroundImage as Bitmap;
            bmpImageUseCenterTransparent = args.stringHolder.pbCenterTiming.BackgroundImage as Bitmap;
			if(bmpImageFullScreenTransparent != null)
                bmpImageFullScreenTransparent.MakeTransparent(System.Drawing.Color.Yellow);
			if(bmpImageUseCenterTransparent != null)
                bmpImageUseCenterTransparent.MakeTransparent(System.Drawing.Color.Yellow);

            //For high DPI
            DBUI.IDBForm.ReSkinPictureBox(pbImageScale);

            DBUI.IDBForm.AddToolTip(cbReduceDVI, args.stringHolder.lblReduceDVITooltip.Text);
            DBUI.IDBForm.AddToolTip(cbAlternateDVI, args.stringHolder.lblAlternateDVITooltip.Text);
            DBUI.IDBForm.AddToolTip(rbFullPanelSize, args.stringHolder.lblScaleImgTooltip.Text);
            DBUI.IDBForm.AddToolTip(rbUseCenterTiming, args.stringHolder.lblUseCenteredTimingsTooltip.Text);
			// Starts hidden and filling its parent; Show(IDBTreeNodeLeaf) makes it visible.
			Dock = DockStyle.Fill;
			Hide();
		}
		#region IDeviceDFP2Feature members
		/// <param name="nodeToShow">dfp TreeNode</param>
		public void Show(IDBTreeNodeLeaf nodeToShow)
		{
			if (disposed)
			{
				throw new ObjectDisposedException(FORM_NAME);
			}
			if (nodeToShow == null)
			{
                Services.ReportNullArgumentAndThrowException("nodeToShow");
			}
   
            // The aspect is read again from the node's root on each call, replacing the one in
            // args, and DBAspectConnect subscribes to it last; a second Show without a Hide in
            // between throws there because showing is still true.
            args.iDBAspect = nodeToShow.Root.IDBAspect;
			Show();
			// A value cached by the constructor or an earlier Show is kept; the aspect is read
			// only when nothing is cached, as after Hide.
			if (sDeviceDFP2 == null)
			{
                sDeviceDFP2 = args.iDBAspect.SAspect as SDeviceDFP2;
			}
			if (sDeviceDFP2 != null)
			{
				PopulateUI(sDeviceDFP2);
			}
			DBAspectConnect(args.iDBAspect);
		}
		public void Hide(IDBTreeNodeLeaf nodeToHide)
		{
			if (disposed)
			{
				throw new ObjectDisposedException(FORM_NAME);
			}
			if (nodeToHide == null)
			{
				Services.ReportNullArgumentAndThrowException("nodeToHide");
			}
			Reset();
		}
		/// <summary>
		/// Set GUI fields to default values.
		/// </summary>
		public void SetToDefault()
		{
			if (disposed)
			{
				throw new ObjectDisposedException(FORM_NAME);
			}

			try
			{
				// Each control's Requested is reset to its Default, and the whole value is sent in
				// one Put; any exception, including one raised when nothing is cached yet, is
				// passed to Services.Exception and not rethrown.
				sDeviceDFP2.DFPInfoText.Control.Requested = sDeviceDFP2.DFPInfoText.Control.Default;
				sDeviceDFP2.DFPImageScaleControls.Control.Requested = sDeviceDFP2.DFPImageScaleControls.Control.Default;
                sDeviceDFP2.AlternateDVISettingControls.Control.Requested = sDeviceDFP2.AlternateDVISettingControls.Control.Default;
                sDeviceDFP2.ReduceDVISettingControls.Control.Requested = sDeviceDFP2.ReduceDVISettingControls.Control.Default;
                sDeviceDFP2.IAspect.Put(sDeviceDFP2);
			}
			catch (Exception exc)
			{
				string message = "no defaults for you!";
				Services.Exception(exc, message);
			}
		}
		/// <summary>
		/// Throws if already disposed, whereas Dispose ignores repeat calls.
		/// </summary>
		public void DisposeDFPForm()
		{
			if (disposed)
			{
				throw new ObjectDisposedException(FORM_NAME);
			}
			Dispose();
		}
        /// <summary>
        /// form is registered for new aspect value changes
        /// </summary>
        /// <param name="newSCCAA">the changed aspect value</param>
        public void AspectValueChanges(INamed sender, SCCAA newSCCAA)
        {
            // Notifications that arrive while not showing are ignored, and the disposed check runs
            // only for the ones that are handled.
            SAspect newSAspect = newSCCAA as SAspect;
            if (showing)
            {
                if (disposed)
                {
                    throw new ObjectDisposedException(FORM_NAME);
                }
                try
                {
                    SDeviceDFP2 newSDeviceDFP2 = newSAspect as SDeviceDFP2;
                    if (newSDeviceDFP2 == null)
                    {
                        Services.LogError("Invalid SDeviceDFP2");
                    }
                    else if (newSDeviceDFP2.IsNewerThan(sDeviceDFP2))
                    {
                        // Only a value that IsNewerThan reports as newer replaces the cache and is
                        // written back into args.iDBAspect.SAspect, so stale notifications leave
                        // the UI unchanged.
                        sDeviceDFP2 = newSDeviceDFP2;
                        args.iDBAspect.SAspect = sDeviceDFP2;
                        //the update happens via aspect value change
                        PopulateUI(sDeviceDFP2);
                    }
                }
                catch (Exception exc)
                {
                    string message = "Failed to update device DFP attributes page with the new aspect value changes";
                    Services.Exception(exc, message);
                }
            }
        }
        #endregion

		/// <summary>
		/// Populates the user interface based on what is returned by dfp aspect
		/// </summary>
		private void PopulateUI(SDeviceDFP2 s)
		{
			if (disposed)
			{
				throw new ObjectDisposedException(FORM_NAME);
			}
			try
			{
				SDeviceDFP2 newSAspectValue = s;
				if (newSAspectValue != null)
				{
					// Only a Connected display gets real data; any other state shows the
					// not-supported text and puts the disconnected box on top.
					if (newSAspectValue.DeviceInfo.DisplayState == VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Shared.DeviceProperty2State.Connected)
					{
                        cbAlternateDVI.Visible = newSAspectValue.AlternateDVISettingControls.VisibleToPRIRETIA;
                        cbReduceDVI.Visible = newSAspectValue.ReduceDVISettingControls.VisibleToPRIRETIA;
                        // These Enabled flags are never changed in this class, so in practice the
                        // group hides when neither checkbox is visible to PRIRETIA.
                        if ((!cbAlternateDVI.Enabled && !cbReduceDVI.Enabled) || (!cbAlternateDVI.Visible && !cbReduceDVI.Visible))
                        {
                            groupBoxDVISettings.Visible = false;
                        }
                        else
                        {
                            groupBoxDVISettings.Visible = true;
                            // Checkboxes are synced only when the group is visible, so hidden ones
                            // keep their earlier checked state.
                            cbAlternateDVI.Checked = newSAspectValue.AlternateDVISettingControls.Control.Requested;
                            cbReduceDVI.Checked = newSAspectValue.ReduceDVISettingControls.Control.Requested;
                        }
						// Responsible for Enabling/Disabling the UI Controls
						if (newSAspectValue.DFPImageScaleControls.Control.Requested.ImageScaleEnabled == true)
						{
							// The radio buttons and the picture follow ImageScaleEnabled, while
							// their checked state below is set either way.
							rbFullPanelSize.Enabled = true;
							rbUseCenterTiming.Enabled = true;
							pbImageScale.Enabled = true;
						}
						else
						{
							rbFullPanelSize.Enabled = false;
							rbUseCenterTiming.Enabled = false;
							pbImageScale.Enabled = false;
						}
						// Responsible for switching between the two transparent bitmaps in the Picturebox
						// Determines what RadioButton is selected
						if (newSAspectValue.DFPImageScaleControls.Control.Requested.CurrentImageScale == IMAGESCALE.STRECHED)
						{
							rbFullPanelSize.Checked = true;
							rbUseCenterTiming.Checked = false;
							pbImageScale.Image = bmpImageFullScreenTransparent;
						}
						else
						{
							// Any scale other than STRECHED, for example NATIVE_SCALING, selects
							// center timing and its bitmap.
							rbFullPanelSize.Checked = false;
							rbUseCenterTiming.Checked = true;
							pbImageScale.Image = bmpImageUseCenterTransparent;
						}

                        // Populates the device info
                        labelDisplayName.Text = newSAspectValue.DFPInfoText.Control.Requested.DisplayName;
                        labelMaxResolution.Text = newSAspectValue.DFPInfoText.Control.Requested.MaxReportedResolution;
                        // The refresh rate gets a " Hz" suffix, so a value of 60 shows as "60 Hz".
                        labelMaxRR.Text = newSAspectValue.DFPInfoText.Control.Requested.MaxReportedRefreshRate + " Hz";
                        ShowDisconnectedGroupBox(false);
					}
					else
					{
						// pbImageScale and the DVI group keep whatever state the last connected
						// value gave them.
						rbFullPanelSize.Enabled = false;
						rbUseCenterTiming.Enabled = false;

						labelDisplayName.Text = args.stringHolder.lblNotSupported.Text;
						labelMaxResolution.Text = args.stringHolder.lblNotSupported.Text;
						labelMaxRR.Text = args.stringHolder.lblNotSupported.Text;
                        ShowDisconnectedGroupBox(true);
					}

				}
			}
			catch (Exception exc)
			{
				string message = "PopulateUI failed to well ... populate";
				Services.Exception(exc, message);

			}
		}
		/// <summary>
		/// Connects to IDBAspect via a NotifyCCAA delegate 
		/// </summary>
		/// <param name="myIDBAspect">IDBAspect</param>
		private void DBAspectConnect(IDBAspect myIDBAspect)
		{
			if (myIDBAspect == null)
			{
				Services.ReportNullArgumentAndThrowException("myIDBAspect");
			}
			if (!showing)
			{
				showing = true;
				// Subscribes only when not already showing; a second connect throws through
				// ReportErrorAndThrowException and adds no duplicate handler.
				myIDBAspect.ValueChanges += (NotifyCCAA)dfpNotifyAspectValueChanges;
			}
			else
			{
                Services.ReportErrorAndThrowException("Attempted to connect more than once");
			}
		}
		/// <summary>
		/// Disconnects from an IDBAspect
		/// </summary>
		/// <param name="myIDBAspect">IDBAspect</param>
		private void DBAspectDisconnect(IDBAspect myIDBAspect)
		{
			if (myIDBAspect == null)
			{
				Services.ReportNullArgumentAndThrowException("myIDBAspect");
			}
			if (showing)
			{
				showing = false;
				myIDBAspect.ValueChanges -= (NotifyCCAA)dfpNotifyAspectValueChanges;
			}
			else
			{
                Services.ReportErrorAndThrowException("Attempted to disconnect more than once");
			}
		}
		/// <summary>
		/// Resets the UI by hiding it and clearing the DFPFeature reference
		/// </summary>
		private void Reset()
		{
			Hide();
			sDeviceDFP2 = null;
			// The showing check avoids the exception DBAspectDisconnect raises when nothing is
			// subscribed.
			IDBAspect myIDBAspect = args.iDBAspect;
			if (showing)
			{
				DBAspectDisconnect(myIDBAspect);
			}
		}

        private void ShowDisconnectedGroupBox(bool bShow)
        {
            try
            {
                if (!bShow)
                {
                    gpBoxDisconnected.Visible = false;
                }
                else
                {
                    // Moved to the top-left corner and brought to the front so that it sits above
                    // the group boxes it overlaps.
                    gpBoxDisconnected.Location = new System.Drawing.Point(0, 0);
                    gpBoxDisconnected.BringToFront();
                    gpBoxDisconnected.Visible = true;
                }
            }
            catch(Exception e)
            {
                Services.Exception(e);
            }
        }

		/// <summary>
		/// Wired to Click rather than CheckedChanged, so the Checked assignments in PopulateUI send
		/// no Put. The scale value is copied out, changed and assigned back, and after Put, Client
		/// is set to the requested value.
		/// </summary>
		private void rbFullPanelSize_CheckedChanged(object sender, System.EventArgs e)
		{
            if (sDeviceDFP2 != null)
            {
                DFPImageScale q = sDeviceDFP2.DFPImageScaleControls.Control.Requested;
                q.CurrentImageScale = IMAGESCALE.STRECHED;
                sDeviceDFP2.DFPImageScaleControls.Control.Requested = q;
                sDeviceDFP2.IAspect.Put(sDeviceDFP2);
                sDeviceDFP2.DFPImageScaleControls.Control.Client = sDeviceDFP2.DFPImageScaleControls.Control.Requested;
            }
		}
		private void rbUseCenterTiming_CheckedChanged(object sender, System.EventArgs e)
		{
            if (sDeviceDFP2 != null)
            {
                DFPImageScale q = sDeviceDFP2.DFPImageScaleControls.Control.Requested;
                q.CurrentImageScale = IMAGESCALE.NATIVE_SCALING;
                sDeviceDFP2.DFPImageScaleControls.Control.Requested = q;
                sDeviceDFP2.IAspect.Put(sDeviceDFP2);
                sDeviceDFP2.DFPImageScaleControls.Control.Client = sDeviceDFP2.DFPImageScaleControls.Control.Requested;
            }
		}
        private void cbReduceDVI_CheckedChanged(object sender, System.EventArgs e)
        {
            if (sDeviceDFP2 != null)
            {
                // Sends the checkbox state after the click has toggled it; nothing is sent while
                // no value is cached.
                sDeviceDFP2.ReduceDVISettingControls.Control.Requested = cbReduceDVI.Checked;
                sDeviceDFP2.IAspect.Put(sDeviceDFP2);
            }
        }
        private void cbAlternateDVI_CheckedChanged(object sender, System.EventArgs e)
        {
            if (sDeviceDFP2 != null)
            {
                sDeviceDFP2.AlternateDVISettingControls.Control.Requested = cbAlternateDVI.Checked;
                sDeviceDFP2.IAspect.Put(sDeviceDFP2);
            }
        }

   #region Component Designer generated code
		protected sealed override void Dispose(bool disposing)
		{
			if (!disposed)
			{
				// Set before cleanup so that a second Dispose does nothing; base.Dispose still
				// runs in the finally block if Reset throws.
				disposed = true;
				try
				{
					if (disposing)
					{
						// Reset unsubscribes from the aspect, so its ValueChanges no longer holds
						// a delegate pointing at this control.
						Reset();
						if (components != null)
						{
							components.Dispose();
                            components = null;
						}
					}
				}
				finally
				{
					base.Dispose(disposing);
				}
			}
		}
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.groupBoxPanelInfo = new System.Windows.Forms.GroupBox();
            this.labelMaxRR = new System.Windows.Forms.Label();
            this.labelMaxResolution = new System.Windows.Forms.Label();
            this.labelDisplayName = new System.Windows.Forms.Label();
            this.labelStaticTextMaxRR = new System.Windows.Forms.Label();
            this.labelStaticTextMaxRes = new System.Windows.Forms.Label();
            this.labelStaticTextDisName = new System.Windows.Forms.Label();
            this.groupBoxDVISettings = new System.Windows.Forms.GroupBox();
            this.cbAlternateDVI = new System.Windows.Forms.CheckBox();
            this.cbReduceDVI = new System.Windows.Forms.CheckBox();
            this.groupBoxImageScaling = new System.Windows.Forms.GroupBox();
            this.pbImageScale = new System.Windows.Forms.PictureBox();
            this.rbUseCenterTiming = new System.Windows.Forms.RadioButton();
            this.rbFullPanelSize = new System.Windows.Forms.RadioButton();
            this.gpBoxDisconnected = new System.Windows.Forms.GroupBox();
            this.labelDisconnected = new System.Windows.Forms.Label();
            this.groupBoxPanelInfo.SuspendLayout();
            this.groupBoxDVISettings.SuspendLayout();
            this.groupBoxImageScaling.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbImageScale)).BeginInit();
            this.gpBoxDisconnected.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxPanelInfo
            // 
            this.groupBoxPanelInfo.Controls.Add(this.labelMaxRR);
            this.groupBoxPanelInfo.Controls.Add(this.labelMaxResolution);
            this.groupBoxPanelInfo.Controls.Add(this.labelDisplayName);
            this.groupBoxPanelInfo.Controls.Add(this.labelStaticTextMaxRR);
            this.groupBoxPanelInfo.Controls.Add(this.labelStaticTextMaxRes);
            this.groupBoxPanelInfo.Controls.Add(this.labelStaticTextDisName);
            this.groupBoxPanelInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxPanelInfo.Location = new System.Drawing.Point(16, 16);
            this.groupBoxPanelInfo.Name = "groupBoxPanelInfo";
            this.groupBoxPanelInfo.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.groupBoxPanelInfo.Size = new System.Drawing.Size(284, 100);
            this.groupBoxPanelInfo.TabIndex = 4;
            this.groupBoxPanelInfo.TabStop = false;
            this.groupBoxPanelInfo.Text = "Device Information";
            // 
            // labelMaxRR
            // 
            this.labelMaxRR.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelMaxRR.Location = new System.Drawing.Point(176, 68);
            this.labelMaxRR.Name = "labelMaxRR";
            this.labelMaxRR.Size = new System.Drawing.Size(100, 16);
            this.labelMaxRR.TabIndex = 5;
            // 
            // labelMaxResolution
            // 
            this.labelMaxResolution.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelMaxResolution.Location = new System.Drawing.Point(120, 44);
            this.labelMaxResolution.Name = "labelMaxResolution";
            this.labelMaxResolution.Size = new System.Drawing.Size(140, 20);
            this.labelMaxResolution.TabIndex = 3;
            // 
            // labelDisplayName
            // 
            this.labelDisplayName.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelDisplayName.Location = new System.Drawing.Point(120, 20);
            this.labelDisplayName.Name = "labelDisplayName";
            this.labelDisplayName.Size = new System.Drawing.Size(108, 16);
            this.labelDisplayName.TabIndex = 5;
            // 
            // labelStaticTextMaxRR
            // 
            this.labelStaticTextMaxRR.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelStaticTextMaxRR.Location = new System.Drawing.Point(8, 68);
            this.labelStaticTextMaxRR.Name = "labelStaticTextMaxRR";
            this.labelStaticTextMaxRR.Size = new System.Drawing.Size(160, 16);
            this.labelStaticTextMaxRR.TabIndex = 4;
            this.labelStaticTextMaxRR.Text = "Max Refresh Rate (Hertz):";
            // 
            // labelStaticTextMaxRes
            // 
            this.labelStaticTextMaxRes.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelStaticTextMaxRes.Location = new System.Drawing.Point(8, 44);
            this.labelStaticTextMaxRes.Name = "labelStaticTextMaxRes";
            this.labelStaticTextMaxRes.Size = new System.Drawing.Size(108, 16);
            this.labelStaticTextMaxRes.TabIndex = 2;
            this.labelStaticTextMaxRes.Text = "Max Resolution:";
            // 
            // labelStaticTextDisName
            // 
            this.labelStaticTextDisName.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelStaticTextDisName.Location = new System.Drawing.Point(8, 20);
            this.labelStaticTextDisName.Name = "labelStaticTextDisName";
            this.labelStaticTextDisName.Size = new System.Drawing.Size(100, 16);
            this.labelStaticTextDisName.TabIndex = 4;
            this.labelStaticTextDisName.Text = "Display Name:";
            // 
            // groupBoxDVISettings
            // 
            this.groupBoxDVISettings.Controls.Add(this.cbAlternateDVI);
            this.groupBoxDVISettings.Controls.Add(this.cbReduceDVI);
            this.groupBoxDVISettings.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxDVISettings.Location = new System.Drawing.Point(16, 124);
            this.groupBoxDVISettings.Name = "groupBoxDVISettings";
            this.groupBoxDVISettings.Size = new System.Drawing.Size(284, 48);
            this.groupBoxDVISettings.TabIndex = 6;
            this.groupBoxDVISettings.TabStop = false;
            this.groupBoxDVISettings.Text = "Advanced DVI Options";
            // 
            // cbAlternateDVI
            // 
            this.cbAlternateDVI.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cbAlternateDVI.Location = new System.Drawing.Point(156, 16);
            this.cbAlternateDVI.Name = "cbAlternateDVI";
            this.cbAlternateDVI.Size = new System.Drawing.Size(118, 22);
            this.cbAlternateDVI.TabIndex = 0;
            this.cbAlternateDVI.Text = "Alternate DVI";
            this.cbAlternateDVI.Click += new System.EventHandler(this.cbAlternateDVI_CheckedChanged);
            // 
            // cbReduceDVI
            // 
            this.cbReduceDVI.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cbReduceDVI.Location = new System.Drawing.Point(12, 16);
            this.cbReduceDVI.Name = "cbReduceDVI";
            this.cbReduceDVI.Size = new System.Drawing.Size(118, 22);
            this.cbReduceDVI.TabIndex = 1;
            this.cbReduceDVI.Text = "Reduce DVI";
            this.cbReduceDVI.Click += new System.EventHandler(this.cbReduceDVI_CheckedChanged);
            // 
            // groupBoxImageScaling
            // 
            this.groupBoxImageScaling.Controls.Add(this.pbImageScale);
            this.groupBoxImageScaling.Controls.Add(this.rbUseCenterTiming);
            this.groupBoxImageScaling.Controls.Add(this.rbFullPanelSize);
            this.groupBoxImageScaling.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxImageScaling.Location = new System.Drawing.Point(16, 176);
            this.groupBoxImageScaling.Name = "groupBoxImageScaling";
            this.groupBoxImageScaling.Size = new System.Drawing.Size(284, 136);
            this.groupBoxImageScaling.TabIndex = 5;
            this.groupBoxImageScaling.TabStop = false;
            this.groupBoxImageScaling.Text = "Panel display settings";
            // 
            // pbImageScale
            // 
            this.pbImageScale.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbImageScale.Location = new System.Drawing.Point(10, 16);
            this.pbImageScale.Name = "pbImageScale";
            this.pbImageScale.Size = new System.Drawing.Size(264, 110);
            this.pbImageScale.TabIndex = 2;
            this.pbImageScale.TabStop = false;
            //
            // rbUseCenterTiming
            // 
            this.rbUseCenterTiming.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.rbUseCenterTiming.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbUseCenterTiming.Location = new System.Drawing.Point(10, 93);
            this.rbUseCenterTiming.Name = "rbUseCenterTiming";
            this.rbUseCenterTiming.Size = new System.Drawing.Size(264, 20);
            this.rbUseCenterTiming.TabIndex = 1;
            this.rbUseCenterTiming.Text = "Use Center Timing";
            this.rbUseCenterTiming.Click += new System.EventHandler(this.rbUseCenterTiming_CheckedChanged);
            // 
            // rbFullPanelSize
            // 
            this.rbFullPanelSize.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.rbFullPanelSize.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbFullPanelSize.Location = new System.Drawing.Point(10, 113);
            this.rbFullPanelSize.Name = "rbFullPanelSize";
            this.rbFullPanelSize.Size = new System.Drawing.Size(264, 20);
            this.rbFullPanelSize.TabIndex = 0;
            this.rbFullPanelSize.Text = "Use Full Panel Size";
            this.rbFullPanelSize.Click += new System.EventHandler(this.rbFullPanelSize_CheckedChanged);
            // 
            // gpBoxDisconnected
            // 
            this.gpBoxDisconnected.Controls.Add(this.labelDisconnected);
            this.gpBoxDisconnected.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.gpBoxDisconnected.Location = new System.Drawing.Point(0, 0);
            this.gpBoxDisconnected.Name = "gpBoxDisconnected";
            this.gpBoxDisconnected.Size = new System.Drawing.Size(284, 100);
            this.gpBoxDisconnected.TabIndex = 5;
            this.gpBoxDisconnected.TabStop = false;
            this.gpBoxDisconnected.Text = "Device Information";
            // 
            // labelDisconnected
            // 
            this.labelDisconnected.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelDisconnected.Location = new System.Drawing.Point(67, 40);
            this.labelDisconnected.Name = "labelDisconnected";
            this.labelDisconnected.Size = new System.Drawing.Size(150, 20);
            this.labelDisconnected.TabIndex = 0;
            this.labelDisconnected.Text = "No device connected";
            // 
            // DeviceDFPAttributes
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.gpBoxDisconnected);
            this.Controls.Add(this.groupBoxImageScaling);
            this.Controls.Add(this.groupBoxDVISettings);
            this.Controls.Add(this.groupBoxPanelInfo);
            this.Name = "DeviceDFPAttributes";
            this.Size = new System.Drawing.Size(316, 488);
            this.groupBoxPanelInfo.ResumeLayout(false);
            this.groupBoxDVISettings.ResumeLayout(false);
            this.groupBoxImageScaling.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbImageScale)).EndInit();
            this.gpBoxDisconnected.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
