/*
 * Lets the user choose a video colour preset, or hand the choice to applications, and writes that
 * choice into the SMMVideo aspect through IAspect.Put. It also shows a preview of the result. If
 * the preview name is not a .jpg, an external preview process is launched with this control's
 * window handles; that process reports its own window handle through WM_PREVIEW_HWND, and after
 * that the control posts play and overlay-update messages to it. If the name is a .jpg, the image
 * is rendered in-process: ProcAmpControl converts each pixel to YUV, applies brightness, contrast,
 * saturation and hue, converts it back and passes it through a gamma lookup table. Most methods
 * work on the shared sMMVideo object. The isComboBoxEventEnabled flag decides whether control
 * events write back to that object.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;

using System.Runtime.InteropServices;

using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using static VELVIVEX.CLI.Component.Wizard.Shared.Private.WZUI;
using Marshal = System.Runtime.InteropServices.Marshal;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Wizard
{
    #region Adjustment Form
    /// <summary>
    /// Summary description for AdjustmentForm.
    /// </summary>
	public class AdjustmentForm : System.Windows.Forms.UserControl
	{
        #region Constants
        internal const int WM_USER                  = 0x400;                 // Base for aux appl messages - all aux appl messages must be > WM_USER
        /// <summary>
        /// These codes are posted to and received from the preview process, so both sides must
        /// agree on the values.
        /// </summary>
        public   const int WM_PREVIEW_PLAY          = WM_USER + 1;           // Play preview
        public   const int WM_PREVIEW_STOP          = WM_USER + 2;           // Stop Preview
        public   const int WM_PREVIEW_PAUSE         = WM_USER + 3;           // Pause preview
        public   const int WM_PREVIEW_HWND          = WM_USER + 4;           // Window handle to receive the WM_NOTIFY_COMMAND
        public   const int WM_UPDATE_OVERLAY        = WM_USER + 5;           // Update overlay settings in the preview tool
        public   const int WM_UPDATE_DEINTERLACING  = WM_USER + 6;           // Update deinterlacing settings in the preview tool
        public   const int WM_PREVIEW_CLOSED        = WM_USER + 15;          // Notification to redliner that the preview process has closed  
        #endregion

        #region Resources

        #region Data Members
        /// <summary>
        /// Preset entries in display order. An entry's position equals its combo box index, and
        /// GetMappedID translates between that index and the preset id stored in the aspect.
        /// </summary>
        private           ArrayList             presetList;
        private           int                   currentAdapter        = 0;
        private           string                deviceString;
        private           System.Diagnostics.Process  previewProcess  = null;     
        private           bool                  isPreviewLaunched     = false;               
       
        private           SMMVideo              sMMVideo              = null;
        private           IWZAspect             iWZAspect             = null;
        private           WZ_MMVideo            wizardAspect          = null;
        /// <summary>
        /// While this is false, both control event handlers and SelectPreset return immediately, so
        /// changes to the controls are not written back to the aspect.
        /// </summary>
        private           bool                  isComboBoxEventEnabled= true;   // to determine whether to call the event handler

        /// <summary>
        /// Preset id last shown. Populate(SAspect) compares it with the incoming aspect to decide
        /// whether a refresh is needed.
        /// </summary>
        private           int                   mainFeature           = 0;

        /// <summary>
        /// Window handle the preview process reports through WM_PREVIEW_HWND. Zero means no handle
        /// has arrived yet or the preview was killed; the combo handler posts overlay updates only
        /// when it is non-zero.
        /// </summary>
        private           System.IntPtr         wndPreview            = System.IntPtr.Zero;
        
        /// <summary>
        /// Static, so every instance shares the last resolved path. It holds either a .jpg image
        /// path or the preview executable path.
        /// </summary>
        private           static string         previewName;

        /// <summary>
        /// True selects the external preview process; false selects in-process rendering of
        /// originalBitmap through ProcAmpControl.
        /// </summary>
        private           bool                  isPreviewSupported    = true;
        private           System.Drawing.Bitmap originalBitmap        = null;
        private           StringHolder          sh                    = null;

        private           ProcAmpControl        procAmpControl        = null;
        private           bool                  featureActive         = true;
        /// <summary>
        /// Static lookup table parsed from SMMStaticGammaFeature.gammaText. It is shared by all
        /// instances and rebuilt by each constructor.
        /// </summary>
        internal static   float[]               gammaValue; 

        private           static readonly string Core_Static_Name               = "Core-Static";
        private           static readonly string Graphics_Preview_Common_Name   = "Graphics-Previews-Common";

        /// <summary>
        /// Holds the inverse of appDecide. UpdateControlActiveStatus uses it to enable the preset
        /// list only when applications are not deciding.
        /// </summary>
        private           bool                  VideoPresetsEnabled   = false;

        #endregion

        #region Winform Controls
        private System.Windows.Forms.Label lblPrompt;
        private System.Windows.Forms.PictureBox pbPreview;
        private System.Windows.Forms.ComboBox cbListPresets;
        private System.Windows.Forms.Label lblAdvanced;
        private System.Windows.Forms.CheckBox chboxApplication;
        #endregion

        #region Container
        private System.ComponentModel.Container components = null;
        #endregion

        #endregion

        #region Constructor
        /// <summary>
        /// The constructor binds the aspect, resolves the preview path, fills the preset list and
        /// combo box, adds tooltips, and creates the colour processor and gamma table. It does not
        /// render or launch anything; that waits for the first Populate.
        /// </summary>
        internal AdjustmentForm(IWZAspect _IWZAspect, StringHolder s)
        {
            // This call is required by the Windows.Forms Form Designer.
            InitializeComponent();
            ResourceManager.ApplyResources(this);

            iWZAspect = _IWZAspect;
            wizardAspect = iWZAspect as WZ_MMVideo;
            presetList = new ArrayList();     
        
            #region Locals
            // deviceString and currentAdapter come from the aspect's adapter. They later reach the
            // preview process, one on its command line and the other as the wParam of overlay
            // updates.
            SGraphicsAdapter sAdapter          = _IWZAspect.Adapter.SAdapter     as SGraphicsAdapter;
            IGraphicsAdapter iGraphicsAdapter  = sAdapter.IAdapter               as IGraphicsAdapter;
            System.Collections.Generic.List<int> GraphicsAdapterCousinInfo = new System.Collections.Generic.List<int>();
            if (iGraphicsAdapter  != null)
            GraphicsAdapterCousinInfo    =      iGraphicsAdapter.GetEnabledCousins();
            #endregion

            deviceString                              = sAdapter.DispDeviceName; 
            currentAdapter                            = sAdapter.Index;

            sMMVideo                    = _IWZAspect.SAspect as SMMVideo;

            #region Preview Name
            // The stored preview name decides the preview mode, and the package location of that
            // mode is prefixed to it.
            string          name = (_IWZAspect.SAspect as SMMVideo).previewName_;
                            previewName = name;
            // Only a lower-case or upper-case .jpg suffix counts as an image; any other name is
            // treated as a program to launch.
            if(             name.EndsWith(".jpg") || name.EndsWith(".JPG"))
            {
                isPreviewSupported                = false;

                PackageInfo pInfo                 = Settings.ReadPackage(Core_Static_Name);
                // Without a package location, the name is used unchanged.
                if(         pInfo.Location       != null && !pInfo.Location.Equals(string.Empty))
                {
                    previewName                   =   pInfo.Location + name;
                }
                // The image is decoded here, so a missing or unreadable file throws out of the
                // constructor.
                originalBitmap                    = new Bitmap(previewName);
            }
            else
            {
                isPreviewSupported                = true;

                PackageInfo pInfo                 = Settings.ReadPackage(Graphics_Preview_Common_Name);
                if(         pInfo.Location       != null && !pInfo.Location.Equals(string.Empty))
                {
                    previewName                   =   pInfo.Location + name;
                }
            }
            #endregion
          
            sh                                    = s;
            // LoadResources must run before SetupStandard, which copies the presetList names into
            // the combo box in the same order.
            LoadResources();
            SetupStandard   ();
            wizardAspect.InitializeTimer();

            #region ToolTip     
            VELVIVEX.CLI.Component.Wizard.Shared.Private.WZUI.IWZForm.AddToolTip(cbListPresets,   sh.lblstrTTPresets.Text);
            VELVIVEX.CLI.Component.Wizard.Shared.Private.WZUI.IWZForm.AddToolTip(chboxApplication,  sh.lblstrTTApplication.Text);
            #endregion
          
            // The processor and the gamma table only need to exist before the first UpdateUI
            // renders a bitmap.
            procAmpControl = new ProcAmpControl();
            SetGammaValue();
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed here; the preview process is ended through
			// Destroy.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
                    components    = null;
				}
			}
			base.Dispose( disposing );
		}  	
        #endregion

        #region Methods
        /// <summary>
        /// This function checks the User Wizard object for
        /// new data and reflects the changes in the UI of
        /// this form. (WM_PAINT)
        /// This function may be called multiple times to display
        /// different configurations in this form
        /// </summary>
        internal void Populate(IWZAspect _IWZAspect, bool showControls)
        {
            // Full rebind: the aspect, its wizard wrapper and its timer are replaced, and
            // mainFeature records the preset so later Populate(SAspect) calls can detect a change.
            iWZAspect                =    _IWZAspect;
            wizardAspect             =    iWZAspect  as WZ_MMVideo;
            wizardAspect.InitializeTimer();
            
            sMMVideo                 =    iWZAspect.SAspect           as SMMVideo;
            mainFeature              =    sMMVideo.mainSetFeature.mainSet.Requested;
            UpdateUI(true);
            this.Visible                         = true;         // Show UserControl dialog
            this.BringToFront();                                 // Set to front so the dialog is visible
            this.Show();
        }

        internal void Populate(SMMVideo sMMVideo)
        {
            // Swaps only the data object; mainFeature keeps its old value.
            this.sMMVideo            =    sMMVideo;
            UpdateUI(true);
            this.Visible                         = true;         // Show UserControl dialog
            this.BringToFront();                                 // Set to front so the dialog is visible
            this.Show();
        }

        internal void Populate(SAspect newSAspect)
        {
            SMMVideo      sMMVideoTimer = newSAspect as SMMVideo;
            // A failed cast means the aspect is not video data, so it is logged and the form is
            // left unchanged.
            if (sMMVideoTimer == null)
            {
                LogMessages.LogError("Invalid sMMVideo Aspect");
	            return;
            }

            // If the redliner settings have not changed from the previously recorded
            // settings, there is no need to repopulate.
            if (!sMMVideoTimer.IsNewerThan(sMMVideo) && sMMVideoTimer.mainSetFeature.mainSet.Requested == mainFeature)
                return;

            // Reaching here means the aspect is newer or requests another preset. For example, an
            // aspect that is not newer but requests preset id 3 while mainFeature is 1 still
            // refreshes.
            this.sMMVideo            =    sMMVideoTimer;
            mainFeature              =    sMMVideoTimer.mainSetFeature.mainSet.Requested;
            UpdateUI(true);
            this.Visible                         = true;         // Show UserControl dialog
            this.BringToFront();                                 // Set to front so the dialog is visible
            this.Show();
        }
        internal SMMVideo GetSaspect
        {
            get { return sMMVideo; }
        }

        public string DeviceString
        {
            set
            {
                deviceString = value;
            }
        }

        internal float RequestedContrast
        {
            get { return sMMVideo.overlayFeature.contrast.Requested; }
        }

        internal float RequestedBrightness
        {
            // Divides the stored value by 100; ApplyAdjustments scales it back up by 100 before
            // passing it to BCSHSet.
            get { return (sMMVideo.overlayFeature.brightness.Requested/100);}
        }

        internal float RequestedHue
        {
            get { return sMMVideo.overlayFeature.hue.Requested; }
        }

        internal float RequestedSaturation
        {
            get { return sMMVideo.overlayFeature.saturation.Requested; }
        }
        /// <summary>
        /// Gamma has two encodings. A static gamma is stored times 100, so 220 gives 2.2. Otherwise
        /// Requested is an index into gammaValue offset by one, so Requested 0 reads gammaValue[1].
        /// SetGammaValue must have filled the table before the second path runs.
        /// </summary>
        internal float RequestedGamma
        {
            get
            {
                float  requestedGamma = 0.0f; 
                       if (sMMVideo.staticGammaFeature.isStaticGammaValue.Current)
                       {
                         requestedGamma = (sMMVideo.staticGammaFeature.staticGammaCtrl.Requested/100.0f);
                       }
                       else
                       {
                         requestedGamma = gammaValue[(int)sMMVideo.staticGammaFeature.staticGammaCtrl.Requested + 1];
                       }
				return requestedGamma; 
			}
		}
	
        /// <summary>
        /// Ends the preview process and drops the aspect references. The Requested properties and
        /// UpdateUI read sMMVideo, so they need a new Populate before they can be used again.
        /// </summary>
        internal void Destroy()
        {
            this.Visible = false;
            this.KillPreview();
            this.Hide();
            iWZAspect = null;
            sMMVideo  = null;
      	}
        #endregion

        #region InitializeComponent
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdjustmentForm));
            this.lblPrompt = new System.Windows.Forms.Label();
            this.pbPreview = new System.Windows.Forms.PictureBox();
            this.cbListPresets = new System.Windows.Forms.ComboBox();
            this.lblAdvanced = new System.Windows.Forms.Label();
            this.chboxApplication = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbPreview)).BeginInit();
            this.SuspendLayout();
            // 
            // lblPrompt
            // 
            this.lblPrompt.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblPrompt, "lblPrompt");
            this.lblPrompt.Name = "lblPrompt";
            // 
            // pbPreview
            // 
            resources.ApplyResources(this.pbPreview, "pbPreview");
            this.pbPreview.Name = "pbPreview";
            this.pbPreview.TabStop = false;
            // 
            // cbListPresets
            // 
            resources.ApplyResources(this.cbListPresets, "cbListPresets");
            this.cbListPresets.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbListPresets.Name = "cbListPresets";
            this.cbListPresets.SelectedIndexChanged += new System.EventHandler(this.cbListPresets_SelectedIndexChanged);
            // 
            // lblAdvanced
            // 
            this.lblAdvanced.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblAdvanced, "lblAdvanced");
            this.lblAdvanced.Name = "lblAdvanced";
            // 
            // chboxApplication
            // 
            resources.ApplyResources(this.chboxApplication, "chboxApplication");
            this.chboxApplication.Name = "chboxApplication";
            this.chboxApplication.UseVisualStyleBackColor = true;
            this.chboxApplication.CheckedChanged += new System.EventHandler(this.chboxApplication_CheckedChanged);
            // 
            // AdjustmentForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.chboxApplication);
            this.Controls.Add(this.lblAdvanced);
            this.Controls.Add(this.cbListPresets);
            this.Controls.Add(this.pbPreview);
            this.Controls.Add(this.lblPrompt);
            this.Name = "AdjustmentForm";
            ((System.ComponentModel.ISupportInitialize)(this.pbPreview)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        
        #region Event delegates
        /// <summary>
        /// Checking the box hands the choice to applications: appDecide is set, the preset id is
        /// reset to 0 and the preset list is flagged disabled. Unchecking only clears appDecide and
        /// re-enables presets, keeping whatever preset id is stored.
        /// </summary>
        private void chboxApplication_CheckedChanged(object sender, EventArgs e)
        {
            if (!isComboBoxEventEnabled)
                return;

            CheckBox chkbox = (CheckBox)sender;
            if(chkbox.Checked)
            {
                sMMVideo.overlayFeature.appDecide.Requested = true;
                sMMVideo.mainSetFeature.mainSet.Requested   = 0;
                VideoPresetsEnabled                         = false;
            }
            else
            {
                sMMVideo.overlayFeature.appDecide.Requested = false;
                VideoPresetsEnabled                         = true;
            }
            // The block registration is done before Put, so it is in place when the aspect is
            // written.
            wizardAspect.RegisterBlockGDQueryVideoValuesEvent();
            sMMVideo.IAspect.Put(sMMVideo);
        }

        private void cbListPresets_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!isComboBoxEventEnabled)
                return;

            ComboBox cb = (ComboBox)sender;
            try
            {
                // The combo index is turned into a preset id; an index with no matching entry,
                // such as -1, maps to 0.
                int id = GetMappedID(false, cb.SelectedIndex);
                sMMVideo.mainSetFeature.mainSet.Requested = id;
                wizardAspect.RegisterBlockGDQueryVideoValuesEvent();
                sMMVideo.IAspect.Put(sMMVideo);

                // Posts the update only when the preview window handle is known, with the adapter
                // index as wParam.
                if (!wndPreview.Equals(System.IntPtr.Zero))
                {
                    User32API.PostMessage(wndPreview, WM_UPDATE_OVERLAY, currentAdapter, 0);
                }
            }
            catch(Exception ex)
            {
                LogMessages.LogError("StandardForm::cbListPresets_SelectedIndexChanged failed:" + ex.Message);
            }
        }

        #endregion

        #region Populate UI
        /// <summary>
        /// Refreshes the controls from sMMVideo in a fixed order: read Active and appDecide, sync
        /// the selection, start or refresh the preview, then enable or disable controls. With
        /// isForced true, events stay enabled, so selection changes made by SelectPreset are
        /// written back through the handlers.
        /// </summary>
        private void UpdateUI(bool isForced)
        {
            if (sMMVideo != null)
            {
                featureActive           = sMMVideo.Active;
                VideoPresetsEnabled     = !sMMVideo.overlayFeature.appDecide.Requested;
            }

            if (!isForced)
                isComboBoxEventEnabled = false;      // No need to listen to callbacks
            
            SelectPreset();

            if (!isForced)
                isComboBoxEventEnabled = true;

            LaunchPreview();
            UpdateControlActiveStatus();
        }

        /// <summary>
        /// Maps the stored preset id to its combo index and assigns it only when it differs.
        /// Assigning raises SelectedIndexChanged, which writes the aspect and notifies the preview.
        /// Setting Checked likewise raises CheckedChanged when the value changes.
        /// </summary>
        private void SelectPreset()
        {
            if (!isComboBoxEventEnabled)
                return;

            int val = GetMappedID(true ,  sMMVideo.mainSetFeature.mainSet.Requested);
            if(cbListPresets.SelectedIndex != val)
            {
                cbListPresets.SelectedIndex = val;
            } 
            chboxApplication.Checked    = sMMVideo.overlayFeature.appDecide.Requested;
        }
        #endregion 	
    
        #region Resource Mgr
        /// <summary>
        /// Each entry's index is presetList.Count at the time it is added, giving positions 0 to 4
        /// in this order, so the custom entry is index 4.
        /// </summary>
        private void LoadResources()
        {
            presetList.Add(new Preset(sh.lblstrPreset1.Text,       presetList.Count, (int)PresetType.PRESET1));
            presetList.Add(new Preset(sh.lblstrPreset2.Text,       presetList.Count, (int)PresetType.PRESET2));
            presetList.Add(new Preset(sh.lblstrPreset3.Text,       presetList.Count, (int)PresetType.PRESET3));
            presetList.Add(new Preset(sh.lblstrPreset4.Text,       presetList.Count, (int)PresetType.PRESET4));
            presetList.Add(new Preset(sh.lblstrCustom.Text,        presetList.Count, (int)PresetType.CUSTOM));
        }

        /// <summary>
        /// This function gets the the mapped ID from the preset list and the listbox combination
        /// </summary>
        /// <param name="ByPreset"> If this parameter is true, we wish to get the GUI ID 
        /// from the preset ID. We would otherwise wish to get the PReset ID from the GUI ID
        /// </param>
        /// <param name="RequestedID">
        /// if ByPreset is true, this is the Preset ID, otherwise this is the GuI id.
        /// </param> 
        /// <returns>The Mapped ID</returns>
        /// 
        private int GetMappedID(bool ByPreset, int RequestedID)
        {
            // Linear search over presetList in either direction, returning 0 when nothing matches.
            // For example, the third entry has listIndex 2 and presetid (int)PresetType.PRESET3,
            // so GetMappedID(false, 2) returns that id and GetMappedID(true,
            // (int)PresetType.PRESET3) returns 2.
            int mappedId = 0;

            foreach (Preset s in presetList)
            {
                if(ByPreset)
                {
                    if (s.presetid == RequestedID)
                    {
                        mappedId = s.listIndex;
                        break;
                    }
                }
                else
                {
                    mappedId = 0;
                    if (s.listIndex == RequestedID)
                    {
                        mappedId = s.presetid;
                        break;
                    }
                }
            }
            return mappedId;
        }
        #endregion

        #region DL form - Preset mgmt
        /// <summary>
        /// Adds one combo item per preset in presetList order and returns true.
        /// </summary>
        private bool SetupStandard()
        {
            foreach (Preset preset in presetList)
            {
                cbListPresets.Items.Add(preset.name);
            }

            return true;
        }
        #endregion

        #region Preview
        /// <summary>
        /// Reloads the image from previewName on each call, then renders it. Any failure, such as a
        /// missing file, is logged rather than thrown.
        /// </summary>
        internal void ShowBitmap()
        {
            try
            {       
                originalBitmap = new Bitmap(previewName);
                ApplyAdjustments();
                
            }
            catch(Exception ex)
            {
                LogMessages.Exception(ex);
            }    
        }

        /// <summary>
        /// The coefficients and gamma table must be set before UpdateBitmap reads them. The result
        /// is cloned, so the picture box holds its own copy of the processed image.
        /// </summary>
        private void ApplyAdjustments()
        {
            procAmpControl.BCSHSet( (100.0f*RequestedBrightness), RequestedContrast, RequestedSaturation, RequestedHue);
            procAmpControl.SetOverlayGamma(RequestedGamma);

            if (originalBitmap != null)
            {
                pbPreview.Image = (Bitmap)procAmpControl.UpdateBitmap(originalBitmap).Clone();   
            }
        }

        /// <summary>
        /// Does nothing while the feature is inactive. The process is started once; later calls
        /// only post WM_UPDATE_OVERLAY to the window reported through WM_PREVIEW_HWND.
        /// </summary>
        private void LaunchPreview()
        {
            if(!featureActive)
                return;

            if (isPreviewSupported)
            {
                if (!isPreviewLaunched)
                {
                    // Handles are passed as decimal text, for example "-s /p1234 /m5678 /d"
                    // followed by the device string. /p carries the picture box handle and /m this
                    // control's handle, which the preview uses to send WM_PREVIEW_HWND back.
                    string Argument  =   "-s /p" + pbPreview.Handle.ToString();
                            Argument +=  " /m" + this.Handle.ToString();
                            Argument +=  " /d" + deviceString;
                    ProcessStartInfo startInfo = new ProcessStartInfo(previewName, Argument);

                    previewProcess   = Process.Start(startInfo);
                    // If Start returns null, the flag stays false and the next call tries again.
                    if (previewProcess != null)
                    {
                        isPreviewLaunched = true;
                    }
                }
                else
                {
                    User32API.PostMessage(wndPreview, WM_UPDATE_OVERLAY, currentAdapter, 0);           
                }
            }
            else
            {
                ShowBitmap();
            }
        }

        /// <summary>
        /// When a preview window is known, it is messaged first and the process gets up to 1000 ms
        /// to exit before being killed. Otherwise any process is killed at once. In both cases the
        /// Process object is closed and the state reset, so the next LaunchPreview starts a fresh
        /// process.
        /// </summary>
        private void KillPreview()
        {
            bool               hasExited       = false;
            System.IntPtr       _wndPreview     = System.IntPtr.Zero;
            if (!_wndPreview.Equals(wndPreview))
            {
                //  First terminate the preview exe gracefully
                User32API.SendMessage( wndPreview, 0x10, 0, 0);

                if (previewProcess != null)
                {
                    //  Wait for application to shut down
                    previewProcess.Refresh();
                    // Returns false if the process is still running after one second, which leads
                    // to Kill.
                    hasExited   =   previewProcess.WaitForExit(1000);
                    
                    // If the preview does not quit gracefully kill it           
                    if (!hasExited)
                        previewProcess.Kill();
                }
               
                wndPreview      = System.IntPtr.Zero;
            }
            else   // exe hasnt started yet
            {
	            if (previewProcess != null)
                {
		            previewProcess.Kill();
	             }
            }
            if (previewProcess != null)
            {
                previewProcess.Close();
		        previewProcess   =   null;
            }
	
            wndPreview					=   System.IntPtr.Zero;
            isPreviewLaunched			=   false;
        }
        #endregion

        #region Peripheral function

        /// <summary>
        /// The preview process reports its window handle in the LParam of WM_PREVIEW_HWND. Storing
        /// it enables later overlay updates, and play is posted right away. Every message, handled
        /// or not, is passed on to the base class.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            try
            {
                if (m.Msg == WM_PREVIEW_HWND)
                {
                    wndPreview  = m.LParam;     //Store the window handle of the preview control
                    User32API.PostMessage(wndPreview, WM_PREVIEW_PLAY, 0, 0);
                }

            }
            catch (System.Exception ex)
            {
                LogMessages.Exception(ex);
            }

            base.WndProc(ref m);
        }
        /// <summary>
        /// All controls follow featureActive. When active, the preset list is further limited by
        /// VideoPresetsEnabled, so with appDecide set the list is disabled while the checkbox stays
        /// usable.
        /// </summary>
        private void UpdateControlActiveStatus()
        {
            pbPreview.Enabled       = featureActive;
            lblPrompt.Enabled       = featureActive;
            cbListPresets.Enabled   = featureActive;
            lblAdvanced.Enabled     = featureActive;
            chboxApplication.Enabled = featureActive;
            if (featureActive)
            {
                cbListPresets.Enabled    = VideoPresetsEnabled;
            }
        }
        
        /// <summary>
        /// Work-around to change Gamma value float[] table.
        /// Instead of converting / changing float Label name
        /// </summary>
        private void SetGammaValue()
         {
           // Parses each gammaText entry with the en-US number format, so a decimal point is read
           // the same under any current culture. An entry that fails to parse stores 0, because
           // TryParse sets its out value to 0.
           float gammaLastValue  = 0;
           gammaValue = new float[SMMStaticGammaFeature.gammaText.Length];

           try
           {
             for (int i = 0; i < SMMStaticGammaFeature.gammaText.Length; ++i)
             {
               System.IFormatProvider format = new System.Globalization.CultureInfo("en-US").NumberFormat;
               float.TryParse(SMMStaticGammaFeature.gammaText[i], System.Globalization.NumberStyles.Float, format, out gammaLastValue);
              gammaValue[i] = gammaLastValue;
             }
           }
           catch(System.FormatException ex)
           {
             LogMessages.LogError("AdjustmentForm::SetGammaValue failed:" + ex.Message);
           }
         }
        #endregion
    }
    #endregion

    #region Supporting Class
    /**********************************************************************************/
    /***************      Class that encaptulates preset params    ********************/
    /**********************************************************************************/
    public sealed class Preset
    {
        #region Data Members

        #region Names of presets
        internal    string               name;
        #endregion

        #region preset Value Index in a list form
        /// <summary>
        /// Position in presetList, and therefore in the combo box.
        /// </summary>
        internal    int                  listIndex;

        #endregion

        #region Preset ID mapped on a Enum
        /// <summary>
        /// Integer value of a PresetType member, as stored in mainSet.Requested.
        /// </summary>
        internal    int                  presetid;
        #endregion // Preset ID mapped on a Enum

        #endregion

        #region Constructor
        internal Preset(string name, int index, int presetid)
        {
            this.name           = name;
            this.listIndex      = index;
            this.presetid       = presetid;
        }
        #endregion
    }
    /// <summary>
    /// Per-pixel colour processor. UpdateBitmap loads each pixel into the y, u and v fields,
    /// applies the coefficients from BCSHSet and the table from SetOverlayGamma, and converts back.
    /// Because the pixel is held in fields, one instance processes one image at a time.
    /// </summary>
    internal class ProcAmpControl
    {
        /// <summary>
        /// Coefficients precomputed by BCSHSet, so each pixel needs only a few multiplications.
        /// </summary>
        private float bcshContrast;
        private float bcshFixedTermY;
        private float bcshFixedTermSin;
        private float bcshFixedTermCos;
        private float bcshFixedTerm3;
        private float bcshFixedTerm4;

        // YUV
        private byte y, u, v;

        // Gamma calculations
        private rgbTriple[] overlayRGB = null;
        bool overlayGammaApplied = true;

        /// <summary>
        /// Converts a hue in degrees to radians for Math.Sin and Math.Cos.
        /// </summary>
        private double radCoeff = Math.PI / 180;


        internal ProcAmpControl()
        {
            // 256 entries, one per byte value, so any colour byte indexes the table directly.
            overlayRGB = new rgbTriple[256];
        }

        internal ProcAmpControl(byte y, byte u, byte v)
        {
            this.y = y; this.u = u; this.v = v;
        }

        /// <summary>
        /// Converts the stored studio-range YUV to RGB: Y is offset by 16, U and V by 128, and
        /// results are clamped to 0..255. For example, y 235, u 128, v 128 gives 1.1643835 × 219 ≈
        /// 255 for each channel, which is white; y 16 gives black.
        /// </summary>
        internal System.Drawing.Color YUVtoRGB
        {
            get
            {
                float y1 = ((float)y - 16);
                float u1 = ((float)u - 128);
                float v1 = ((float)v - 128);


                byte Red         = (byte)Math.Max(Math.Min( 1.1643835f * y1 + v1 * 1.5960271f, 255F), 0F);
                byte Green       = (byte)Math.Max(Math.Min( 1.1643835f * y1 - u1 * 0.3917616f - v1 * 0.8129681f + 0.5f, 255F), 0F);
                byte Blue        = (byte)Math.Max(Math.Min( 1.1643835f * y1 + u1 * 2.017231f+ 0.5f, 255F), 0F);


                // Each channel is then passed through the gamma table built by SetOverlayGamma.
                if (overlayGammaApplied)
                {
                    Red = overlayRGB[Red].rgbtRed;
                    Green = overlayRGB[Green].rgbtGreen;
                    Blue = overlayRGB[Blue].rgbtBlue;
                }

                return    System.Drawing.Color.FromArgb((int)Red, (int)Green, (int)Blue);
            }

        }

        /// <summary>
        /// Converts RGB into the fields, adding 0.5 before the byte cast so values round. For
        /// example, pure white 255,255,255 gives y 235 and u, v 128.
        /// </summary>
        internal void RGBtoYUV(byte R, byte G, byte B)
        {
            y = (byte)((0.25781 * R) + (0.5039 * G) + (0.0977 * B) + 0.5 + 16);
            u = (byte)((-0.1484 * R) - (0.289 * G) + (0.4375 * B) + 0.5 + 128);
            v = (byte)((0.43752 * R) - (0.3672 * G) - (0.07 * B) + 0.5 + 128);
        }

        internal static ProcAmpControl RGBToYUV(System.Drawing.Color c)
        {
            byte y = (byte)((0.25781 * c.R) + (0.5039 * c.G) + (0.0977 * c.B) + 0.5 + 16);
            byte u = (byte)((-0.1484 * c.R) - (0.289 * c.G) + (0.4375 * c.B) + 0.5 + 128);
            byte v = (byte)((0.43752 * c.R) - (0.3672 * c.G) - (0.07 * c.B) + 0.5 + 128);

            return  (new ProcAmpControl(y, u, v));
        }

        /// <summary>
        /// Folds the four settings into fixed terms, so Y' = C·(Y−16) + 16 + B, and the pair
        /// (U−128, V−128) is rotated by the hue angle and scaled by C·S. For example, brightness 0,
        /// contrast 1, saturation 1 and hue 0 give termY 0, sin 0, cos 1 and both constant terms 0,
        /// leaving every pixel unchanged.
        /// </summary>
        internal void BCSHSet(float fBrightness, float fContrast, float fSaturation, float fHue)
        {
            bcshContrast = fContrast;
            bcshFixedTermY = 16 + fBrightness - 16 * fContrast;

            bcshFixedTermSin = (float)Math.Sin((fHue * radCoeff)) * fContrast * fSaturation;
            bcshFixedTermCos = (float)Math.Cos((fHue * radCoeff)) * fContrast * fSaturation;

            bcshFixedTerm3 = 128 - 128 * bcshFixedTermSin - 128 * bcshFixedTermCos;
            bcshFixedTerm4 = 128 + 128 * bcshFixedTermSin - 128 * bcshFixedTermCos;
        }

        internal void BCSHApplyY()
        {
            // Applies the luma formula, then clamps to 0..255 before flooring to a byte.
            float temp_y = bcshContrast * y + bcshFixedTermY;

            if (temp_y > 255)
                temp_y = 255;
            else if (temp_y < 0)
                temp_y = 0;

            y = (byte)Math.Floor(temp_y);
        }

        internal void BCSHApplyUV()
        {
            // Both outputs are computed from the old u and v before either field is overwritten,
            // because the rotation needs the unmodified pair.
            float temp_u = (bcshFixedTermCos * u + bcshFixedTermSin * v + bcshFixedTerm3);
            float temp_v = (bcshFixedTermCos * v - bcshFixedTermSin * u + bcshFixedTerm4);

            if (temp_u > 255)
                temp_u = 255;
            else if (temp_u < 0)
                temp_u = 0;

            if (temp_v > 255)
                temp_v = 255;
            else if (temp_v < 0)
                temp_v = 0;

            u = (byte)Math.Floor(temp_u);
            v = (byte)Math.Floor(temp_v);
        }

        /// <summary>
        /// Fills the table with 255·(i/255)^(1/γ), rounded, using the same curve for all three
        /// channels. For example, γ 2 maps 64 to about 128, and γ 1 leaves every value unchanged.
        /// </summary>
        internal void SetOverlayGamma(float fGamma)
        {
            for (int i = 0; i < 256; i++)
            {
                overlayRGB[i].rgbtRed = (byte)Math.Min(255, (int)(Math.Pow(i / 255d, 1d / fGamma) * 255 + 0.5));
                overlayRGB[i].rgbtGreen = (byte)Math.Min(255, (int)(Math.Pow(i / 255d, 1d / fGamma) * 255 + 0.5));
                overlayRGB[i].rgbtBlue = (byte)Math.Min(255, (int)(Math.Pow(i / 255d, 1d / fGamma) * 255 + 0.5));
            }

        }

        /// <summary>
        /// Both bitmaps are locked as 24-bit RGB whatever the source format, and every pixel goes
        /// through RGBtoYUV, BCSHApplyUV, BCSHApplyY and YUVtoRGB. This format stores bytes as
        /// blue, green, red, which is why reads and writes index them in reverse.
        /// </summary>
        internal unsafe System.Drawing.Bitmap UpdateBitmap(System.Drawing.Bitmap originalBitmap)
        {
            int i, j, pixelbytes;
            int w, h;

            w = originalBitmap.Width;
            h = originalBitmap.Height;
            System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, 0, w, h);
            System.Drawing.Bitmap newBitmap = new System.Drawing.Bitmap(w, h, originalBitmap.PixelFormat);

            System.Drawing.Imaging.BitmapData originaldata = originalBitmap.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            System.Drawing.Imaging.BitmapData newdata = newBitmap.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

            // Row padding: strides are rounded to a multiple of four bytes, so a 5-pixel row of 15
            // bytes has a stride of 16 and 1 padding byte, which is skipped after each row. Both
            // locks use the same width and format, so one value serves both pointers.
            pixelbytes = originaldata.Stride - w * 3;

            byte* ptr = (byte*)(void*)originaldata.Scan0;
            byte* ptr1 = (byte*)(void*)newdata.Scan0;

            for (j = 0; j < h; j++)
            {
                for (i = 0; i < w; i++)
                {
                    RGBtoYUV(*(ptr + 2), *(ptr + 1), *(ptr));
                    BCSHApplyUV();
                    BCSHApplyY();

                    System.Drawing.Color temp = YUVtoRGB;

                    *ptr1 = temp.B;
                    *(ptr1 + 1) = temp.G;
                    *(ptr1 + 2) = temp.R;
                    ptr += 3;
                    ptr1 += 3;
                }
                ptr1 += pixelbytes;
                ptr += pixelbytes;
            }

            // Both locks are released before the new bitmap is returned to ApplyAdjustments.
            originalBitmap.UnlockBits(originaldata);
            newBitmap.UnlockBits(newdata);
            return newBitmap;
        }
    }

    #endregion

}
