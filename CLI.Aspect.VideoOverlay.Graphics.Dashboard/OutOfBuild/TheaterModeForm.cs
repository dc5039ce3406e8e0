/*
 * A Windows Forms panel that shows and edits the theater-mode settings of the video overlay
 * aspect. It reads the settings from an SVideoOverlay, sets the radio buttons from them, and
 * writes each user choice back through iAspect.Put. It gets aspect updates from
 * iDBAspect.ValueChanges only while shown, and keeps a current adapter that decides whether
 * theater mode can be offered. The showing flag tracks both visibility and whether the aspect
 * handler is attached, so Show and Hide must be called as a pair.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using System.ComponentModel;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared;
using VELVIVEX.CLI.Foundation.Clients;
using VELVIVEX.CLI.Component.Dashboard.Shared;

using VELVIVEX.CLI.Caste.Graphics.Shared;

using VELVIVEX.CLI.Aspect.VideoOverlay.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.VideoOverlay.Graphics.Dashboard
{
	internal sealed class TheaterModeForm : UserControl
	{
		private          readonly IDBAspect              iDBAspect;
		private          readonly IDBForm                iDBForm;
		private          readonly NotifyCCAA             tmNotifyAdapterValueUpdated;
		/// <summary>
		/// Handler attached to iDBAspect.ValueChanges while the panel is shown and detached when it
		/// is hidden or disposed.
		/// </summary>
		private          readonly NotifyCCAA             TheaterNotifyAspectValueChanges;
		private               SAspect                   newSAspect;
		private  SVideoOverlay	sVideoOverlay;
        /// <summary>
        /// Set only in AdapterValueUpdated and read by EnableTheater, so UpdateUI depends on an
        /// adapter update having arrived first.
        /// </summary>
        private SGraphicsAdapter curAdapter;

		internal TwinPreview twinPreview;
		
		//Variables
		private bool showing;
		/// <summary>
		/// When true, the next Show fills the controls with a forced Populate, which skips the
		/// newer-version check.
		/// </summary>
		private bool firstShow;

		private IContainer components;
		private Panel panel1;
		private Label lblScaleVideo;
		private RadioButton rdbttnSourceVideo;
		private RadioButton rdbttnFullScreen;
		private Panel panel2;
		private RadioButton rdbttn16to9Ratio;
		private RadioButton rdbttn4to3Ratio;
		private Label lblDisplayRatio;
		private GroupBox grpboxTheaterModeSettings;
		private GroupBox grpboxOverlayDisplayMode;
		private RadioButton rdbttnStandard;
		private RadioButton rdbttnTheaterMode;
		private RadioButton rdbttnSameOnAll;
		private ImageList imglistTheater;


		#region public
		/// <summary>
		/// Takes sVideoOverlay from the node's root aspect, populates the controls on the first
		/// show, then attaches the aspect-change handler.
		/// </summary>
		internal void Show(IDBTreeNodeLeaf nodeToShow)
		{
			// Your Show Control when shown in the panel
			base.Show();

            //Get the current Graphics Adapter
            SGraphicsAdapter adapter = nodeToShow.Root.IDBAspect.adapter.sAdapter as SGraphicsAdapter;


            SAspect post_Switching = adapter.iAdapter.GetSAspect("VideoOverlay"); // get your Aspect via the refreshed SGraphicsAdapter

            SAspect aSAspect = nodeToShow.Root.IDBAspect.sAspect;

            sVideoOverlay = aSAspect as SVideoOverlay;   // SAspect to your Aspect-specific interface.
            
            if(firstShow)
            {
                //fill the controls for the first time only
                Populate(aSAspect, true); 
                firstShow = false;
            }
			
		// Attaches only if showing is still false, so a second Show without a Hide does not add
		// the handler twice.
		DBAspectConnect();
		showing = true;
		}

		internal void Hide(IDBTreeNodeLeaf nodeToHide)
		{
			// Detach before hiding so that aspect changes that arrive while hidden do not refresh
			// the controls.
			DBAspectDisconnect();
			showing = false;
			base.Hide();
		}

		internal void SetDefaults()
		{
		}		

		#endregion


		#region CTORs
		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				// Disconnecting here detaches the aspect handler if the panel is disposed while
				// still shown.
				DBAspectDisconnect();

				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion


		/// <summary>
		/// Gives each radio button the tooltip text for its option through the hosting form.
		/// </summary>
		private void LoadResources()
		{
			iDBForm.AddToolTip(rdbttnStandard, DB_VideoOverlay.stringHolder.lblstrTTStandardMode.Text);
			iDBForm.AddToolTip(rdbttnTheaterMode,DB_VideoOverlay.stringHolder.lblstrTTTheaterMode.Text);
			iDBForm.AddToolTip(rdbttnSameOnAll,DB_VideoOverlay.stringHolder.lblstrTTSameOnAll.Text);
			iDBForm.AddToolTip(rdbttnSourceVideo,DB_VideoOverlay.stringHolder.lblstrTTSourceVideo.Text);
			iDBForm.AddToolTip(rdbttnFullScreen,DB_VideoOverlay.stringHolder.lblstrTTFullScreen.Text);
			iDBForm.AddToolTip(rdbttn4to3Ratio,DB_VideoOverlay.stringHolder.lblstrTT4to3Ratio.Text);
			iDBForm.AddToolTip(rdbttn16to9Ratio,DB_VideoOverlay.stringHolder.lblstrTT16to9Ratio.Text);

		}

		/// <summary>
		/// Shared by all three display-mode buttons. CheckedChanged fires on the button being
		/// unchecked as well as on the one being checked, so the Checked test makes only the newly
		/// selected button write and Put the aspect.
		/// </summary>
		private void rdbttnDisplayMode_CheckedChanged(object sender, EventArgs e)
		{
			RadioButton rdbttnDisplayMode = (RadioButton)sender;

			try
			{
				if (rdbttnDisplayMode.Checked)
				{
					switch (rdbttnDisplayMode.Name)
					{
						case "rdbttnStandard":
							// Images[0] is the left preview for every mode; the right preview is
							// image 1 for standard, 2 for theater mode and 0 for same on all.
							twinPreview.AssignPictureBoxPreviews(imglistTheater.Images[0], imglistTheater.Images[1]);
							sVideoOverlay.theaterFeature.displayMode.Requested=0; // standard
							// Scaling and ratio settings matter only in theater mode, so their
							// group is disabled in the other modes.
							grpboxTheaterModeSettings.Enabled = false;
							break;

						case "rdbttnTheaterMode":
							twinPreview.AssignPictureBoxPreviews(imglistTheater.Images[0], imglistTheater.Images[2]);
							sVideoOverlay.theaterFeature.displayMode.Requested=1; // theater mode
							grpboxTheaterModeSettings.Enabled = true;
							break;

						case "rdbttnSameOnAll":
							twinPreview.AssignPictureBoxPreviews(imglistTheater.Images[0], imglistTheater.Images[0]);
							sVideoOverlay.theaterFeature.displayMode.Requested=4; // same on all
							grpboxTheaterModeSettings.Enabled = false;
							break;

						default:
							break;
					}
					// Sends the whole changed aspect back, including any settings changed earlier.
					sVideoOverlay.iAspect.Put(sVideoOverlay);
				}
			}
			catch (Exception ex)
			{
				Services.LogError("TheaterModeForm::rdbttnDisplayMode_CheckedChanged failed:" + ex.Message);
			}
	
		}


		/// <summary>
		/// Video scaling lives in the low nibble of theaterSettings and the display ratio in the
		/// next nibble. The handler keeps the ratio bits and replaces the scaling bits. Example:
		/// Requested 0x21 (16:9, source video) with full screen chosen gives 0x20 | 2 = 0x22.
		/// </summary>
		private void rdbttnVideoRatio_CheckedChanged(object sender, EventArgs e)
		{
			RadioButton rdbttnVideo = (RadioButton)sender;

			try
			{
				if (rdbttnVideo.Checked)
				{
					int display = (sVideoOverlay.theaterFeature.theaterSettings.Requested & 0x00F0); //Reseving 240 for the Display Ratio Settings

					switch(rdbttnVideo.Name)
					{
						case "rdbttnSourceVideo":
							sVideoOverlay.theaterFeature.theaterSettings.Requested = display | 1; // source video
							break;
						case "rdbttnFullScreen":
							sVideoOverlay.theaterFeature.theaterSettings.Requested = display | 2; // full screen
							break;
					}
					sVideoOverlay.iAspect.Put(sVideoOverlay);
				}
			}
			catch (Exception ex)
			{
				Services.LogError("TheaterModeForm::rdbttnVideoRatio_CheckedChanged failed:" + ex.Message);
			}
	
		}

		/// <summary>
		/// Mirror of the scaling handler: it keeps the low nibble and sets the ratio. Example: 0x12
		/// (4:3, full screen) with 16:9 chosen gives 0x02 | 0x20 = 0x22.
		/// </summary>
		private void rdbttnDisplayRatio_CheckedChanged(object sender, EventArgs e)
		{
			RadioButton rdbttnDisplayRatio = (RadioButton)sender;

			try
			{
				if (rdbttnDisplayRatio.Checked)
				{
					int video = (sVideoOverlay.theaterFeature.theaterSettings.Requested & 0x000F); //Reseving 15 for the Video Scaling Settings

					switch(rdbttnDisplayRatio.Name)
					{
						case "rdbttn4to3Ratio":
							sVideoOverlay.theaterFeature.theaterSettings.Requested = video | 0x0010; // 4:3
							break;
						case "rdbttn16to9Ratio":
							sVideoOverlay.theaterFeature.theaterSettings.Requested = video | 0x0020; // 16:9
							break;
					}
					sVideoOverlay.iAspect.Put(sVideoOverlay);
				}
			}
			catch (Exception ex)
			{
				Services.LogError("TheaterModeForm::rdbttnDisplayRatio_CheckedChanged failed:" + ex.Message);
			}
	
		}

		#region UpdatedUI
		/// <summary>
		/// Sets the controls from sVideoOverlay. Setting Checked or calling PerformClick raises the
		/// CheckedChanged handlers, so this can Put the aspect back again. A nibble value the code
		/// does not know leaves that group's buttons unchanged.
		/// </summary>
		public void UpdateUI(bool visible)
		{
			try
			{	
				if (visible)
				{
					if (EnableTheater())
					{							
						if(!grpboxOverlayDisplayMode.Enabled) grpboxOverlayDisplayMode.Enabled=true;

						int video = sVideoOverlay.theaterFeature.theaterSettings.Requested & 0x000F;

						if (video == 1) 
							rdbttnSourceVideo.Checked   = true;
						else if(video == 2)
							rdbttnFullScreen.Checked = true;						

						int display = sVideoOverlay.theaterFeature.theaterSettings.Requested & 0x00F0;

						if (display == 0x0010) 
							rdbttn4to3Ratio.Checked   = true;
						else if (display == 0x0020)
							rdbttn16to9Ratio.Checked = true;

						// Masking keeps only the low nibble, so 0, 1 and 4 map to the three mode
						// buttons and any other value changes nothing.
						switch (sVideoOverlay.theaterFeature.displayMode.Requested & 0x000F)
						{
							case 0: 
								rdbttnStandard.PerformClick();
								break;
							case 1: 
								rdbttnTheaterMode.PerformClick();
								break;
							case 4: 
								rdbttnSameOnAll.PerformClick();
								break;
						}

					}
					else 
					{
						// When theater mode is not allowed, the mode is forced to standard and the
						// mode group is locked.
						rdbttnStandard.PerformClick();
						grpboxOverlayDisplayMode.Enabled = false;
					}

				}
			}
			catch (Exception ex)
			{
				Services.LogError("TheaterModeForm::UpdateUI Failed:" + ex.Message);
			}

		}//UpdateUI


		//Check to enable Theater Feature
		private bool EnableTheater()
		{			
			bool result = true;

			//Get updated displaysmanager info
			DisplaysManagerInfo dminfo = curAdapter.DisplaysManagerInfo;

			// Clone Mode
			if (dminfo.Mapping.Control.Current.LinkInfo.Manner
				!= Mannerism.Clone)
			{
				result = false;
			}

			// 8bit DAC
			if (dminfo.Mode.Control.Current.ColourDepth == Bpp.Bpp8)
			{
				result = false;
			}

			return result;
		}//EnableTheater



		#region Notifications
		/// <summary>
		/// Stores the new adapter for EnableTheater and refreshes the controls only while the panel
		/// is shown.
		/// </summary>
		private void AdapterValueUpdated(SCCAA newSCCAA)
		{

            SAdapter newSAdapter = newSCCAA as SAdapter;
            curAdapter = newSAdapter as SGraphicsAdapter;

			// Update Theater Panel when adapter changed
			if (showing)
			{
				UpdateUI(true);
			}
		}
		#endregion


		#region DBAspectConnect & Disconnect
		/// <summary>
		/// The showing flag doubles as the subscription state, so these two methods stay balanced
		/// however often they are called.
		/// </summary>
		private void DBAspectConnect()
		{
			if (!showing) 
			{
				iDBAspect.ValueChanges += TheaterNotifyAspectValueChanges;
				showing = true;
			}			
		}

		private void DBAspectDisconnect()
		{
			if (showing) 
			{
				iDBAspect.ValueChanges -= TheaterNotifyAspectValueChanges;
				showing = false;
			}			
		}		
		#endregion	


		/// <summary>
		/// Populate is not forced here, so only an aspect newer than the held one replaces
		/// sVideoOverlay and refreshes the controls.
		/// </summary>
		private void AspectValueChanges(SCCAA newSCCAA)
		{
			SAspect aAspect = newSCCAA as SAspect;
			if (showing) 
			{
				// to always update in Same on All mode!
				Populate(aAspect, false);
			}
		}
		#endregion


		// copy values from aAspect interface into controls
		private void Populate(SAspect newSAspect, bool isForced)
		{						
			// get new Aspect interface
			SVideoOverlay aSVideoOverlay = newSAspect as SVideoOverlay;
			// Anything that is not an SVideoOverlay, including null, is logged and ignored, and
			// the held aspect is kept.
			if (aSVideoOverlay == null) 
			{
				Services.LogError("Invalid sVideoOverlay Aspect");
				return;
			}
			
			// is my version of the Aspect up-to-date?
			if (!aSVideoOverlay.IsNewerThan(sVideoOverlay) && !isForced)
			{
				return;
			}
			
			// save Aspect pointer
			sVideoOverlay = aSVideoOverlay;

			this.UpdateUI(true);
		}


		/// <summary>
		/// Builds the layout from resources and connects each radio group to its CheckedChanged
		/// handler. The buttons' Name values must match the case labels in those handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TheaterModeForm));
			this.grpboxTheaterModeSettings = new System.Windows.Forms.GroupBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.rdbttn16to9Ratio = new System.Windows.Forms.RadioButton();
			this.rdbttn4to3Ratio = new System.Windows.Forms.RadioButton();
			this.lblDisplayRatio = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.rdbttnFullScreen = new System.Windows.Forms.RadioButton();
			this.rdbttnSourceVideo = new System.Windows.Forms.RadioButton();
			this.lblScaleVideo = new System.Windows.Forms.Label();
			this.grpboxOverlayDisplayMode = new System.Windows.Forms.GroupBox();
			this.rdbttnSameOnAll = new System.Windows.Forms.RadioButton();
			this.rdbttnTheaterMode = new System.Windows.Forms.RadioButton();
			this.rdbttnStandard = new System.Windows.Forms.RadioButton();
			this.imglistTheater = new System.Windows.Forms.ImageList(this.components);
			this.grpboxTheaterModeSettings.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.grpboxOverlayDisplayMode.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpboxTheaterModeSettings
			// 
			this.grpboxTheaterModeSettings.Controls.Add(this.panel2);
			this.grpboxTheaterModeSettings.Controls.Add(this.panel1);
			this.grpboxTheaterModeSettings.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.grpboxTheaterModeSettings, "grpboxTheaterModeSettings");
			this.grpboxTheaterModeSettings.Name = "grpboxTheaterModeSettings";
			this.grpboxTheaterModeSettings.TabStop = false;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.rdbttn16to9Ratio);
			this.panel2.Controls.Add(this.rdbttn4to3Ratio);
			this.panel2.Controls.Add(this.lblDisplayRatio);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			// 
			// rdbttn16to9Ratio
			// 
			resources.ApplyResources(this.rdbttn16to9Ratio, "rdbttn16to9Ratio");
			this.rdbttn16to9Ratio.Name = "rdbttn16to9Ratio";
			this.rdbttn16to9Ratio.CheckedChanged += new System.EventHandler(this.rdbttnDisplayRatio_CheckedChanged);
			// 
			// rdbttn4to3Ratio
			// 
			resources.ApplyResources(this.rdbttn4to3Ratio, "rdbttn4to3Ratio");
			this.rdbttn4to3Ratio.Name = "rdbttn4to3Ratio";
			this.rdbttn4to3Ratio.CheckedChanged += new System.EventHandler(this.rdbttnDisplayRatio_CheckedChanged);
			// 
			// lblDisplayRatio
			// 
			this.lblDisplayRatio.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblDisplayRatio, "lblDisplayRatio");
			this.lblDisplayRatio.Name = "lblDisplayRatio";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.rdbttnFullScreen);
			this.panel1.Controls.Add(this.rdbttnSourceVideo);
			this.panel1.Controls.Add(this.lblScaleVideo);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// rdbttnFullScreen
			// 
			resources.ApplyResources(this.rdbttnFullScreen, "rdbttnFullScreen");
			this.rdbttnFullScreen.Name = "rdbttnFullScreen";
			this.rdbttnFullScreen.CheckedChanged += new System.EventHandler(this.rdbttnVideoRatio_CheckedChanged);
			// 
			// rdbttnSourceVideo
			// 
			resources.ApplyResources(this.rdbttnSourceVideo, "rdbttnSourceVideo");
			this.rdbttnSourceVideo.Name = "rdbttnSourceVideo";
			this.rdbttnSourceVideo.CheckedChanged += new System.EventHandler(this.rdbttnVideoRatio_CheckedChanged);
			// 
			// lblScaleVideo
			// 
			this.lblScaleVideo.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblScaleVideo, "lblScaleVideo");
			this.lblScaleVideo.Name = "lblScaleVideo";
			// 
			// grpboxOverlayDisplayMode
			// 
			this.grpboxOverlayDisplayMode.Controls.Add(this.rdbttnSameOnAll);
			this.grpboxOverlayDisplayMode.Controls.Add(this.rdbttnTheaterMode);
			this.grpboxOverlayDisplayMode.Controls.Add(this.rdbttnStandard);
			this.grpboxOverlayDisplayMode.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.grpboxOverlayDisplayMode, "grpboxOverlayDisplayMode");
			this.grpboxOverlayDisplayMode.Name = "grpboxOverlayDisplayMode";
			this.grpboxOverlayDisplayMode.TabStop = false;
			// 
			// rdbttnSameOnAll
			// 
			resources.ApplyResources(this.rdbttnSameOnAll, "rdbttnSameOnAll");
			this.rdbttnSameOnAll.Name = "rdbttnSameOnAll";
			this.rdbttnSameOnAll.CheckedChanged += new System.EventHandler(this.rdbttnDisplayMode_CheckedChanged);
			// 
			// rdbttnTheaterMode
			// 
			resources.ApplyResources(this.rdbttnTheaterMode, "rdbttnTheaterMode");
			this.rdbttnTheaterMode.Name = "rdbttnTheaterMode";
			this.rdbttnTheaterMode.CheckedChanged += new System.EventHandler(this.rdbttnDisplayMode_CheckedChanged);
			// 
			// rdbttnStandard
			// 
			resources.ApplyResources(this.rdbttnStandard, "rdbttnStandard");
			this.rdbttnStandard.Name = "rdbttnStandard";
			this.rdbttnStandard.CheckedChanged += new System.EventHandler(this.rdbttnDisplayMode_CheckedChanged);
			// 
			// imglistTheater
			// 
			this.imglistTheater.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglistTheater.ImageStream")));
			this.imglistTheater.TransparentColor = System.Drawing.Color.Transparent;
			this.imglistTheater.Images.SetKeyName(0, "");
			this.imglistTheater.Images.SetKeyName(1, "");
			this.imglistTheater.Images.SetKeyName(2, "");
			// 
			// TheaterModeForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.grpboxOverlayDisplayMode);
			this.Controls.Add(this.grpboxTheaterModeSettings);
			this.Name = "TheaterModeForm";
			this.grpboxTheaterModeSettings.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.grpboxOverlayDisplayMode.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
