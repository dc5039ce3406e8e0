using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

using System.Drawing;
using System.Drawing.Imaging;

using System.Windows.Forms;

using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using Microsoft.Win32;


namespace VELVIVEX.CLI.AIB.VividVideoPlayback.Dashboard
{
    /// <summary>
    /// Basic and Advanced dialog box functions.
    /// </summary>
    internal class GUI_Basic : UserControl
    {
        #region Types and Constants

        /// <summary>
        /// Used as the object name in each ObjectDisposedException this class throws.
        /// </summary>
        private const string FORM_NAME = "GUI_Adv";

        private const string ADVANCE_PAGE_NAME = "Advance";

        #endregion Types and Constants

        #region Data

        /// <summary>
        /// Dispose releases this container only when it is not null, then clears the field.
        /// </summary>
        private System.ComponentModel.Container components;

        /// <summary>
        /// Required by the constructor, which rejects a null holder through LogMessages before
        /// anything else is set.
        /// </summary>
        private readonly StringHolder stringHolder;

        /// <summary>
        /// The aspect of the node last passed to Show. Reset clears it but keeps the old value long
        /// enough to unsubscribe from it.
        /// </summary>
        private IDBAspect            iDBAspect;

        private NotifyCCAA           myNotifyCCAAValueChanges;

        /// <summary>
        /// Taken from DBUI.IDBForm when the page is built.
        /// </summary>
        private IDBForm              iDBForm;

        /// <summary>
        /// True while AspectValueChanges is subscribed to an aspect's ValueChanges event.
        /// DBAspectConnect and DBAspectDisconnect each throw when the flag already has the value
        /// they would set.
        /// </summary>
        private Boolean              showing;

        /// <summary>
        /// True while Populate or Populate2 runs, so that trackbar_Event ignores slider changes
        /// made by code rather than by the user.
        /// </summary>
        private Boolean              populating;

        /// <summary>
        /// The latest notification, or null when none has arrived or the last one was not an
        /// SMMVideo. Most handlers do nothing while it is null, and the Contrast, Brightness,
        /// Gamma, Hue and Saturation properties need it set.
        /// </summary>
        private SMMVideo             sMMVideo;

        /// <summary>
        /// Set in Show from the aspect's adapter and cleared by Reset.
        /// </summary>
        private SGraphicsCaste       sGraphicsCaste;

        /// <summary>
        /// Read from sGraphicsCaste in Show and cleared by Reset.
        /// </summary>
        private ICaste               iCaste;

        /// <summary>
        /// Set once by Dispose. After that, Show, Hide, SetDefaults, AspectValueChanges and the
        /// Populate methods throw ObjectDisposedException.
        /// </summary>
        private bool                 disposed;
#pragma warning disable 0414
        /// <summary>
        /// Radio buttons One, Two and Three select presets 1, 2 and 3; radioButtonDefault selects
        /// preset 0. All four sit in gpBoxBasicAll, so checking one clears the others.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButtonOne;
        private System.Windows.Forms.RadioButton radioButtonTwo;
        private System.Windows.Forms.RadioButton radioButtonThree;
        /// <summary>
        /// Enabled only while a preset other than Default is selected; it swaps the Basic box for
        /// the Advance box.
        /// </summary>
        private System.Windows.Forms.Button buttonAdvance;
        
        /// <summary>
        /// A copy of the Before picture. Each After image and preview starts from a fresh clone of
        /// it, so the filters and UpdateBitmap never change this copy.
        /// </summary>
        private Bitmap mBitmapSource;
        private System.Windows.Forms.GroupBox gpBoxBefore;
        private System.Windows.Forms.PictureBox picBoxBefore;
        private System.Windows.Forms.GroupBox gpBoxAfter;
        private System.Windows.Forms.PictureBox picBoxAfter;
        private System.Windows.Forms.RadioButton radioButtonDefault;
        /// <summary>
        /// Which box is visible decides the view: SetDefaults and AspectValueChanges test
        /// gpBoxBasicAll.Visible to tell Basic from Advance.
        /// </summary>
        private System.Windows.Forms.GroupBox gpBoxBasicAll;
        /// <summary>
        /// The designer places this box to the right of the Basic box; buttonAdvanceClick moves it
        /// into the Basic box's place.
        /// </summary>
        private System.Windows.Forms.GroupBox gpBoxAdvanceAll;
        /// <summary>
        /// Scratch value for the integers read from the registry in the constructor.
        /// </summary>
        private int iValue;
        /// <summary>
        /// The four presets. Element 0 also carries SelectedOverlayItem, the index of the active
        /// preset, which every handler uses to pick the element to read or write.
        /// </summary>
        private VideoOverlayAttribute[] videoOverlayAttribute;
        /// <summary>
        /// Holds the values that ConvertParameters copies from a preset and UpdateImage applies
        /// with BitmapFilter.
        /// </summary>
        private ImageOverlayAttribute imageOverlayAttribute;
        /// <summary>
        /// Settings key under HKEY_LOCAL_MACHINE that holds every value this page reads and writes.
        /// </summary>
        private string strRegPath;
        /// <summary>
        /// Registry value name under which the selected preset index is stored.
        /// </summary>
        private string strRegSelectedOverlayItem;
        /// <summary>
        /// Set false in the constructor; the Load handler runs its body only while it is false.
        /// </summary>
        private bool bLoadOnce;
        /// <summary>
        /// Root key from which the settings subkey is created or opened for each registry read and
        /// write.
        /// </summary>
        public RegistryKey rkHKLM = Registry.LocalMachine;
        /// <summary>
        /// Set by a slider's Scroll event and cleared when the change is committed on mouse or
        /// arrow-key release, or when a Populate pass runs.
        /// </summary>
        private bool valueChanged;
        private System.Windows.Forms.GroupBox groupBoxPreview;
        private System.Windows.Forms.PictureBox pictureBoxPreview;
        private System.Windows.Forms.GroupBox groupBoxBrightness;
        private System.Windows.Forms.Label lblstrBrightness;
        private System.Windows.Forms.Label lblstrBrightnessMax;
        private System.Windows.Forms.Label lblstrBrightnessMin;
        private System.Windows.Forms.TrackBar trackBarBrightness;
        private System.Windows.Forms.GroupBox groupBoxContrast;
        private System.Windows.Forms.Label lblstrContrast;
        private System.Windows.Forms.Label lblstrContrastMax;
        private System.Windows.Forms.Label lblstrContrastMin;
        private System.Windows.Forms.TrackBar trackBarContrast;
        private System.Windows.Forms.GroupBox groupBoxGamma;
        private System.Windows.Forms.Label lblstrGamma;
        private System.Windows.Forms.Label lblstrGammaMax;
        private System.Windows.Forms.Label lblstrGammaMin;
        private System.Windows.Forms.TrackBar trackBarGamma;
        private System.Windows.Forms.Button buttonBasic;
        private System.Windows.Forms.GroupBox groupBoxHue;
        private System.Windows.Forms.Label lblstrHue;
        private System.Windows.Forms.Label lblstrHueMax;
        private System.Windows.Forms.Label lblstrHueMin;
        private System.Windows.Forms.TrackBar trackBarHue;
        private System.Windows.Forms.GroupBox groupBoxSaturation;
        private System.Windows.Forms.Label lblstrSaturation;
        private System.Windows.Forms.Label lblstrSaturationMax;
        private System.Windows.Forms.Label lblstrSaturationMin;
        private System.Windows.Forms.TrackBar trackBarSaturation;
        /// <summary>
        /// Holds the settings subkey only while a read or write is in progress; it is closed after
        /// each use.
        /// </summary>
        public RegistryKey rkVELVIVEX;
        /// <summary>
        /// Text form of the gamma table, parsed into gammaValue by SetGammaValue.
        /// </summary>
        private string[] gammaText = VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared.SMMOverlayFeature.gammaText;
        /// <summary>
        /// Parsed gamma table, indexed by the Gamma property; it has one entry per gammaText entry,
        /// in the same order.
        /// </summary>
        private float[] gammaValue;
        /// <summary>
        /// Holds the brightness, contrast, saturation, hue and gamma set through BCSHSet and
        /// SetOverlayGamma, and converts each pixel in UpdateBitmap with them.
        /// </summary>
        private ProcAmpControl procAmpControl;
        /// <summary>
        /// A fresh clone of mBitmapSource that UpdateBitmap reads from; callers assign it just
        /// before each UpdateBitmap call.
        /// </summary>
        private Bitmap originalBitmap;
        /// <summary>
        /// The bitmap last returned by UpdateBitmap, shown in picBoxAfter or pictureBoxPreview.
        /// </summary>
        private Bitmap correctedBitmap;

#pragma warning restore 0414
        #endregion Data

        #region Public Methods

        /// <summary>
        /// Constructor
        /// </summary>
        internal GUI_Basic(StringHolder inStringHolder)
        {
            // The argument check comes first, so construction stops before any control or registry
            // key is touched.
            if (inStringHolder == null) { LogMessages.ReportNullArgumentAndThrowException("inStringHolder"); }

            stringHolder = inStringHolder;

            iDBForm  = DBUI.IDBForm;

            // A new page starts unsubscribed; Show(IDBTreeNodeLeaf) connects it.
            showing  = false;

            // Cleared here so slider events raised by InitializeComponent are not ignored by
            // trackbar_Event, which in any case acts only once an SMMVideo exists.
            populating = false;

            bLoadOnce = false;

            // The delegate is kept in a field so that the same instance can be removed again in
            // DBAspectDisconnect.
            myNotifyCCAAValueChanges = new NotifyCCAA(AspectValueChanges);

            // This must run before Hide and before picBoxBefore.Image is cloned below, because it
            // creates the controls and loads their images from resources.
            InitializeComponent();

            // The page fills its parent container.
            Dock = DockStyle.Fill;
            // The page starts hidden and is shown only through Show(IDBTreeNodeLeaf) or the Load
            // handler.
            Hide();

            // In a newly built object this field is still null, so the four presets are created on
            // every construction.
            if (videoOverlayAttribute == null)
            {
                // Presets are indexed 0 Default, 1 Romance, 2 Action, 3 Mystery. This order
                // matches the radio buttons and the SelectedOverlayItem values. Each Name is also
                // the prefix of its registry values.
                videoOverlayAttribute = new VideoOverlayAttribute[4]
                {
                    new VideoOverlayAttribute("Default", 0.0f, 1.0f, 0.0f, 0.0f, 1.0f, 1.0f, 0.01f, 1.0f, 0.5f, 0.01f),
                    new VideoOverlayAttribute("Romance", 21.0f, 1.80f, 3.0f, 0.0f, 0.823f, 1.0f, 0.01f, 1.0f, 0.5f, 0.01f),
                    new VideoOverlayAttribute("Action", 47.0f, 1.16f, 2.0f, 0.0f, 1.17f, 1.0f, 0.01f, 1.0f, 0.5f, 0.01f),
                    new VideoOverlayAttribute("Mystery", -2.0f, 1.42f, 3.0f, 2.0f, 0.98f, 1.0f, 0.01f, 1.0f, 0.5f, 0.01f)
                };

                // Element 0 starts at its defaults here. The registry loop below may still replace
                // them.
                videoOverlayAttribute[0].BrightnessCurrent = videoOverlayAttribute[0].BrightnessDefault;
                videoOverlayAttribute[0].ContrastCurrent   = videoOverlayAttribute[0].ContrastDefault;
                videoOverlayAttribute[0].GammaCurrent      = videoOverlayAttribute[0].GammaDefault;
                videoOverlayAttribute[0].HueCurrent        = videoOverlayAttribute[0].HueDefault;
                videoOverlayAttribute[0].SaturationCurrent = videoOverlayAttribute[0].SaturationDefault;
            }

            // Relative path opened under the local-machine root for all settings.
            strRegPath = @"Software\PRIRETIA\ACE\Settings";
            strRegSelectedOverlayItem = "SelectedOverlayItem";

            // Get Local Machine
            rkVELVIVEX = rkHKLM.CreateSubKey(strRegPath);

            // CreateSubKey opens the settings key for writing and creates it when missing, so on a
            // first run every read in this loop returns its default. Each preset's values are
            // stored under its Name followed by a suffix such as "-bc" for brightness.
            for (int k = 0; k < videoOverlayAttribute.GetLength(0); k++)
            {
                // "-nd" is 1 when the preset's stored values should be used. A missing value (-1)
                // or 0 means its defaults are used. Any other number leaves the Current values as
                // the constructor built them. The stored value must be a DWORD, or the int cast
                // throws.
                iValue = (int)rkVELVIVEX.GetValue(videoOverlayAttribute[k].Name + "-nd", -1);
                if (iValue == 0 || iValue == -1)
                {
                    videoOverlayAttribute[k].BrightnessCurrent = videoOverlayAttribute[k].BrightnessDefault;
                    videoOverlayAttribute[k].ContrastCurrent   = videoOverlayAttribute[k].ContrastDefault;
                    videoOverlayAttribute[k].GammaCurrent      = videoOverlayAttribute[k].GammaDefault;
                    videoOverlayAttribute[k].HueCurrent        = videoOverlayAttribute[k].HueDefault;
                    videoOverlayAttribute[k].SaturationCurrent = videoOverlayAttribute[k].SaturationDefault;
                }
                else if (iValue == 1)
                {
                    // Each stored number is in hundredths, as written by
                    // UpdateRegistryOfCurrentVideoOverlay. A missing value reads as 0.
                    videoOverlayAttribute[k].BrightnessCurrent = IntToFloat((int)rkVELVIVEX.GetValue(videoOverlayAttribute[k].Name + "-bc", 0));
                    videoOverlayAttribute[k].ContrastCurrent   = IntToFloat((int)rkVELVIVEX.GetValue(videoOverlayAttribute[k].Name + "-cc", 0));
                    videoOverlayAttribute[k].GammaCurrent      = IntToFloat((int)rkVELVIVEX.GetValue(videoOverlayAttribute[k].Name + "-gc", 0));
                    videoOverlayAttribute[k].HueCurrent        = IntToFloat((int)rkVELVIVEX.GetValue(videoOverlayAttribute[k].Name + "-hc", 0));
                    videoOverlayAttribute[k].SaturationCurrent = IntToFloat((int)rkVELVIVEX.GetValue(videoOverlayAttribute[k].Name + "-sc", 0));
                }
            }

            // The selected preset is kept only on element 0 and used as an index into the array.
            // It must therefore be 0 to 3.
            iValue = (int)rkVELVIVEX.GetValue(strRegSelectedOverlayItem, -1);
            // A missing value becomes 0, Default. For example, a stored 2 selects Action on the
            // next Load.
            videoOverlayAttribute[0].SelectedOverlayItem = (iValue == -1) ? 0 : iValue;

            // closing the key
            rkVELVIVEX.Close();
            // Both keys are closed here; each later registry write opens the subkey again through
            // rkHKLM.OpenSubKey.
            rkHKLM.Close();

            // Paint the original (before) picture
            mBitmapSource = (Bitmap)picBoxBefore.Image.Clone();

            // In a newly built object this is null, so a fresh attribute set is created.
            if (imageOverlayAttribute == null)
            {
                imageOverlayAttribute = new ImageOverlayAttribute();
            }

            // Needs gammaText, so it must run before the Gamma property is first read.
            SetGammaValue();

            // Created last; every preview path calls BCSHSet and SetOverlayGamma on it before
            // UpdateBitmap.
            procAmpControl = new ProcAmpControl();
        }

        /// <summary>
        /// Reset the state of this object.
        /// </summary>
        private void Reset()
        {
            // The page is hidden before its references are cleared.
            this.Hide();

            // The old aspect is kept so it can be unsubscribed after the fields are cleared.
            IDBAspect oldIDBAspect = iDBAspect;

            // Show sets these three fields again from the next node it receives.
            this.iDBAspect   = null;
            this.sGraphicsCaste = null;
            this.iCaste = null;

            // Only a connected page is disconnected, because DBAspectDisconnect throws when
            // nothing is connected.
            if (showing)
            {
                DBAspectDisconnect(oldIDBAspect);
            }
        }
        /// <summary>
        /// Clean-up resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The flag is set first, so a second Dispose call does nothing. base.Dispose runs even
            // if Reset throws.
            if (!disposed)
            {
                disposed = true;

                try
                {
                    // Control references are released only on an explicit Dispose, not when called
                    // from a finalizer.
                    if (disposing)
                    {
                        // Make sure all references to external objects are cleared.
                        this.Reset();

                        if (components != null)
                        {
                            // Releases any components the designer registered, then clears the
                            // field so it is not disposed twice.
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
        /// Cause this component to begin showing.
        /// A data source must be set.
        /// </summary>
        internal void Show(IDBTreeNodeLeaf nodeToShow)
        {
            // A null node is rejected before its Root is read.
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }

            if (nodeToShow == null) { LogMessages.ReportNullArgumentAndThrowException("nodeToShow"); }

            // The caste must be an SGraphicsCaste, because its ICaste is read on the next line.
            this.iDBAspect   = nodeToShow.Root.IDBAspect;
            this.sGraphicsCaste = iDBAspect.Adapter.Caste.SCaste as SGraphicsCaste;
            this.iCaste  = this.sGraphicsCaste.ICaste;

            // Calls Control.Show, which makes the page visible; it does not call this overload
            // again.
            this.Show();

            // This throws if the page is already connected, so Show must be paired with Hide or
            // Reset.
            DBAspectConnect(iDBAspect);

            // Until the first notification arrives, sMMVideo is null and nothing is sent here.
            // Reset does not clear it, so a page shown again uses the last object received.
            if (sMMVideo != null)
            {
                // Turning off the application's own choice lets the values sent from this page
                // take effect.
                sMMVideo.overlayFeature.appDecide.Requested = false;
                sMMVideo.IAspect.Put(sMMVideo);
            }
            // The Advance button is offered only for presets 1 to 3, never for Default.
            buttonAdvance.Enabled = (videoOverlayAttribute[0].SelectedOverlayItem == 0) ? false : true;
        }

        /// <summary>
        /// Cause this component to begin hiding.
        /// </summary>
        internal void Hide(IDBTreeNodeLeaf nodeToHide)
        {
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }

            if (nodeToHide == null) { LogMessages.ReportNullArgumentAndThrowException("nodeToHide"); }

            // Reset hides the page and unsubscribes it when connected; the node itself is only
            // checked for null.
            this.Reset();
        }

        /// <summary>
        ///    Set the defaults for each of the triggers on the Adv page.
        /// </summary>
        internal void SetDefaults()
        {
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }

            // With no SMMVideo received yet, the method has no effect.
            if (sMMVideo != null)
            {
                sMMVideo.overlayFeature.appDecide.Requested = false;
                sMMVideo.IAspect.Put(sMMVideo);

                // In the Basic view, the driver's own defaults are restored and the After image
                // goes back to the plain source. In the Advance view, the selected preset's
                // defaults are restored instead.
                if (gpBoxBasicAll.Visible)
                {
                    // Put is called after every single field, so the driver gets each change on
                    // its own.
                    sMMVideo.overlayFeature.contrast.Requested = sMMVideo.overlayFeature.contrast.Default;
                    sMMVideo.IAspect.Put(sMMVideo);

                    sMMVideo.overlayFeature.brightness.Requested = sMMVideo.overlayFeature.brightness.Default;
                    sMMVideo.IAspect.Put(sMMVideo);

                    sMMVideo.overlayFeature.gamma.Requested = sMMVideo.overlayFeature.gamma.Default;
                    sMMVideo.IAspect.Put(sMMVideo);

                    sMMVideo.overlayFeature.hue.Requested = sMMVideo.overlayFeature.hue.Default;
                    sMMVideo.IAspect.Put(sMMVideo);

                    sMMVideo.overlayFeature.saturation.Requested = sMMVideo.overlayFeature.saturation.Default;
                    sMMVideo.IAspect.Put(sMMVideo);

                    picBoxAfter.Image = (Bitmap)mBitmapSource.Clone();
                    picBoxAfter.Invalidate();  // refresh
                    // Checking Default raises radioButtonDefault_CheckedChanged, which sends
                    // preset 0's current values and saves the selection. If Default was already
                    // checked, no event fires.
                    radioButtonDefault.Checked = true;
                    // Set directly as well, because the handler above may not have run.
                    videoOverlayAttribute[0].SelectedOverlayItem = 0;
                    buttonAdvance.Enabled = false;
                }
                else
                {
                    // Each of the five fields reads the same preset through element 0's index.
                    // With Action selected, index 2, brightness is set to Action's
                    // BrightnessDefault.
                    sMMVideo.overlayFeature.brightness.Requested = videoOverlayAttribute[videoOverlayAttribute[0].SelectedOverlayItem].BrightnessDefault;
                    sMMVideo.IAspect.Put(sMMVideo);

                    sMMVideo.overlayFeature.contrast.Requested = videoOverlayAttribute[videoOverlayAttribute[0].SelectedOverlayItem].ContrastDefault;
                    sMMVideo.IAspect.Put(sMMVideo);

                    sMMVideo.overlayFeature.gamma.Requested = videoOverlayAttribute[videoOverlayAttribute[0].SelectedOverlayItem].GammaDefault;
                    sMMVideo.IAspect.Put(sMMVideo);

                    sMMVideo.overlayFeature.hue.Requested = videoOverlayAttribute[videoOverlayAttribute[0].SelectedOverlayItem].HueDefault;
                    sMMVideo.IAspect.Put(sMMVideo);

                    sMMVideo.overlayFeature.saturation.Requested = videoOverlayAttribute[videoOverlayAttribute[0].SelectedOverlayItem].SaturationDefault;
                    sMMVideo.IAspect.Put(sMMVideo);

                    // Populate reads the requested values just sent, so the sliders show the
                    // defaults. The Current fields are reset afterward, and line 362 then writes
                    // them to the registry.
                    Populate();
                    videoOverlayAttribute[videoOverlayAttribute[0].SelectedOverlayItem].BrightnessCurrent = videoOverlayAttribute[videoOverlayAttribute[0].SelectedOverlayItem].BrightnessDefault;
                    videoOverlayAttribute[videoOverlayAttribute[0].SelectedOverlayItem].ContrastCurrent   = videoOverlayAttribute[videoOverlayAttribute[0].SelectedOverlayItem].ContrastDefault;
                    videoOverlayAttribute[videoOverlayAttribute[0].SelectedOverlayItem].GammaCurrent      = videoOverlayAttribute[videoOverlayAttribute[0].SelectedOverlayItem].GammaDefault;
                    videoOverlayAttribute[videoOverlayAttribute[0].SelectedOverlayItem].HueCurrent        = videoOverlayAttribute[videoOverlayAttribute[0].SelectedOverlayItem].HueDefault;
                    videoOverlayAttribute[videoOverlayAttribute[0].SelectedOverlayItem].SaturationCurrent = videoOverlayAttribute[videoOverlayAttribute[0].SelectedOverlayItem].SaturationDefault;

                    // The preview is rebuilt from the driver's requested values, not from the
                    // preset's fields.
                    procAmpControl.BCSHSet                  (100 * Brightness , Contrast , Saturation , Hue);
                    procAmpControl.SetOverlayGamma          (Gamma);
                    // A fresh clone is taken because UpdateBitmap reads from originalBitmap and
                    // the preview must start from the unfiltered source.
                    originalBitmap = (Bitmap)mBitmapSource.Clone();
                    correctedBitmap = UpdateBitmap();
                    pictureBoxPreview.Image = correctedBitmap;
                    pictureBoxPreview.Invalidate();  // refresh
                    // Saves the preset's "-nd" flag, its Current values when NotDefault is set,
                    // and the selection.
                    UpdateRegistryOfCurrentVideoOverlay(videoOverlayAttribute[0].SelectedOverlayItem);
                }
            }
        }
        #endregion Public Methods

        #region Non Public Methods

        /// <summary>
        /// Connect and report changes
        /// </summary>
        private void DBAspectConnect(IDBAspect myIDBAspect)
        {
            // Subscribes only once; the flag is set before the handler is added.
            if (!showing)
            {
                showing = true;
                // The callback runs only while connected, and the showing flag keeps it from being
                // added twice.
                myIDBAspect.ValueChanges += myNotifyCCAAValueChanges;
            }
            else
            {
                // Reports the error and throws through LogMessages when the page is already
                // connected.
                LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
            }
        }

        /// <summary>
        /// Disconnect and quit reporting changes
        /// </summary>
        private void DBAspectDisconnect(IDBAspect myIDBAspect)
        {
            if (showing)
            {
                showing = false;
                // Removes the same delegate instance that DBAspectConnect added, so the aspect
                // stops calling this page.
                myIDBAspect.ValueChanges -= myNotifyCCAAValueChanges;
            }
            else
            {
                LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
            }
        }

        /// <summary>
        /// Handle callback for populating UI
        /// </summary>
        private void AspectValueChanges(SCCAA newSCCAA)
        {
            // A disposed page still subscribed to an aspect throws here rather than touching its
            // disposed controls.
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }

            // Any notification that is not an SMMVideo leaves sMMVideo null. Later handlers check
            // for that and then do nothing.
            if (newSCCAA == null) { LogMessages.ReportNullArgumentAndThrowException("newSAspect"); }

            // Cast is ok since our notification should only happen for a proc gain event.
            sMMVideo = newSCCAA as SMMVideo;

            // Outside the Advance view, changes are only stored. Populate2 refreshes labels only
            // and leaves slider positions untouched.
            if ((showing) && (!gpBoxBasicAll.Visible))
            {
                // Only the labels are refreshed here, so a notification never moves a slider the
                // user may be dragging.
                Populate2();
            }
        }
		private void checkBoxLetApp_Decide_Click(object sender, System.EventArgs e)
		{
			// If this is the result of the program setting the check box we are done
			if(populating) return;
		}

		#region Windows Form Designer generated code

        //-----------------------------------------------------------------------------------

        private void InitializeComponent()
        {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GUI_Basic));
			this.radioButtonOne = new System.Windows.Forms.RadioButton();
			this.radioButtonTwo = new System.Windows.Forms.RadioButton();
			this.radioButtonThree = new System.Windows.Forms.RadioButton();
			this.buttonAdvance = new System.Windows.Forms.Button();
			this.gpBoxBefore = new System.Windows.Forms.GroupBox();
			this.picBoxBefore = new System.Windows.Forms.PictureBox();
			this.gpBoxAfter = new System.Windows.Forms.GroupBox();
			this.picBoxAfter = new System.Windows.Forms.PictureBox();
			this.radioButtonDefault = new System.Windows.Forms.RadioButton();
			this.gpBoxBasicAll = new System.Windows.Forms.GroupBox();
			this.gpBoxAdvanceAll = new System.Windows.Forms.GroupBox();
			this.buttonBasic = new System.Windows.Forms.Button();
			this.groupBoxPreview = new System.Windows.Forms.GroupBox();
			this.pictureBoxPreview = new System.Windows.Forms.PictureBox();
			this.groupBoxBrightness = new System.Windows.Forms.GroupBox();
			this.lblstrBrightness = new System.Windows.Forms.Label();
			this.lblstrBrightnessMax = new System.Windows.Forms.Label();
			this.lblstrBrightnessMin = new System.Windows.Forms.Label();
			this.trackBarBrightness = new System.Windows.Forms.TrackBar();
			this.groupBoxContrast = new System.Windows.Forms.GroupBox();
			this.lblstrContrast = new System.Windows.Forms.Label();
			this.lblstrContrastMax = new System.Windows.Forms.Label();
			this.lblstrContrastMin = new System.Windows.Forms.Label();
			this.trackBarContrast = new System.Windows.Forms.TrackBar();
			this.groupBoxGamma = new System.Windows.Forms.GroupBox();
			this.lblstrGamma = new System.Windows.Forms.Label();
			this.lblstrGammaMax = new System.Windows.Forms.Label();
			this.lblstrGammaMin = new System.Windows.Forms.Label();
			this.trackBarGamma = new System.Windows.Forms.TrackBar();
			this.groupBoxHue = new System.Windows.Forms.GroupBox();
			this.lblstrHue = new System.Windows.Forms.Label();
			this.lblstrHueMax = new System.Windows.Forms.Label();
			this.lblstrHueMin = new System.Windows.Forms.Label();
			this.trackBarHue = new System.Windows.Forms.TrackBar();
			this.groupBoxSaturation = new System.Windows.Forms.GroupBox();
			this.lblstrSaturation = new System.Windows.Forms.Label();
			this.lblstrSaturationMax = new System.Windows.Forms.Label();
			this.lblstrSaturationMin = new System.Windows.Forms.Label();
			this.trackBarSaturation = new System.Windows.Forms.TrackBar();
			this.gpBoxBefore.SuspendLayout();
			this.gpBoxAfter.SuspendLayout();
			this.gpBoxBasicAll.SuspendLayout();
			this.gpBoxAdvanceAll.SuspendLayout();
			this.groupBoxPreview.SuspendLayout();
			this.groupBoxBrightness.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarBrightness)).BeginInit();
			this.groupBoxContrast.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarContrast)).BeginInit();
			this.groupBoxGamma.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarGamma)).BeginInit();
			this.groupBoxHue.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarHue)).BeginInit();
			this.groupBoxSaturation.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarSaturation)).BeginInit();
			this.SuspendLayout();
			// 
			// radioButtonOne
			// 
			this.radioButtonOne.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonOne.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.radioButtonOne.Location = new System.Drawing.Point(64, 40);
			this.radioButtonOne.Name = "radioButtonOne";
			this.radioButtonOne.Size = new System.Drawing.Size(112, 24);
			this.radioButtonOne.TabIndex = 0;
			this.radioButtonOne.Text = "Romance";
			this.radioButtonOne.CheckedChanged += new System.EventHandler(this.radioButtonOne_CheckedChanged);
			// 
			// radioButtonTwo
			// 
			this.radioButtonTwo.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonTwo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.radioButtonTwo.Location = new System.Drawing.Point(64, 72);
			this.radioButtonTwo.Name = "radioButtonTwo";
			this.radioButtonTwo.Size = new System.Drawing.Size(112, 24);
			this.radioButtonTwo.TabIndex = 1;
			this.radioButtonTwo.Text = "Action";
			this.radioButtonTwo.CheckedChanged += new System.EventHandler(this.radioButtonTwo_CheckedChanged);
			// 
			// radioButtonThree
			// 
			this.radioButtonThree.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonThree.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.radioButtonThree.Location = new System.Drawing.Point(64, 104);
			this.radioButtonThree.Name = "radioButtonThree";
			this.radioButtonThree.Size = new System.Drawing.Size(112, 24);
			this.radioButtonThree.TabIndex = 2;
			this.radioButtonThree.Text = "Mystery";
			this.radioButtonThree.CheckedChanged += new System.EventHandler(this.radioButtonThree_CheckedChanged);
			// 
			// buttonAdvance
			// 
			this.buttonAdvance.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonAdvance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonAdvance.Location = new System.Drawing.Point(176, 72);
			this.buttonAdvance.Name = "buttonAdvance";
			this.buttonAdvance.Size = new System.Drawing.Size(88, 32);
			this.buttonAdvance.TabIndex = 3;
			this.buttonAdvance.Text = "Advance>>";
			this.buttonAdvance.Click += new System.EventHandler(this.buttonAdvanceClick);
			// 
			// gpBoxBefore
			// 
			this.gpBoxBefore.Controls.Add(this.picBoxBefore);
			this.gpBoxBefore.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.gpBoxBefore.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gpBoxBefore.Location = new System.Drawing.Point(12, 176);
			this.gpBoxBefore.Name = "gpBoxBefore";
			this.gpBoxBefore.Size = new System.Drawing.Size(176, 152);
			this.gpBoxBefore.TabIndex = 19;
			this.gpBoxBefore.TabStop = false;
			this.gpBoxBefore.Text = "Before";
			// 
			// picBoxBefore
			// 
			this.picBoxBefore.BackColor = System.Drawing.Color.Transparent;
			this.picBoxBefore.Image = ((System.Drawing.Image)(resources.GetObject("picBoxBefore.Image")));
			this.picBoxBefore.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.picBoxBefore.Location = new System.Drawing.Point(8, 24);
			this.picBoxBefore.Name = "picBoxBefore";
			this.picBoxBefore.Size = new System.Drawing.Size(160, 120);
			this.picBoxBefore.TabIndex = 0;
			this.picBoxBefore.TabStop = false;
			// 
			// gpBoxAfter
			// 
			this.gpBoxAfter.Controls.Add(this.picBoxAfter);
			this.gpBoxAfter.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.gpBoxAfter.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gpBoxAfter.Location = new System.Drawing.Point(200, 176);
			this.gpBoxAfter.Name = "gpBoxAfter";
			this.gpBoxAfter.Size = new System.Drawing.Size(176, 152);
			this.gpBoxAfter.TabIndex = 20;
			this.gpBoxAfter.TabStop = false;
			this.gpBoxAfter.Text = "After";
			// 
			// picBoxAfter
			// 
			this.picBoxAfter.BackColor = System.Drawing.Color.Transparent;
			this.picBoxAfter.Image = ((System.Drawing.Image)(resources.GetObject("picBoxAfter.Image")));
			this.picBoxAfter.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.picBoxAfter.Location = new System.Drawing.Point(8, 24);
			this.picBoxAfter.Name = "picBoxAfter";
			this.picBoxAfter.Size = new System.Drawing.Size(160, 120);
			this.picBoxAfter.TabIndex = 1;
			this.picBoxAfter.TabStop = false;
			// 
			// radioButtonDefault
			// 
			this.radioButtonDefault.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonDefault.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.radioButtonDefault.Location = new System.Drawing.Point(64, 136);
			this.radioButtonDefault.Name = "radioButtonDefault";
			this.radioButtonDefault.Size = new System.Drawing.Size(112, 24);
			this.radioButtonDefault.TabIndex = 21;
			this.radioButtonDefault.Text = "Default";
			this.radioButtonDefault.CheckedChanged += new System.EventHandler(this.radioButtonDefault_CheckedChanged);
			// 
			// gpBoxBasicAll
			// 
			this.gpBoxBasicAll.Controls.Add(this.radioButtonOne);
			this.gpBoxBasicAll.Controls.Add(this.radioButtonTwo);
			this.gpBoxBasicAll.Controls.Add(this.radioButtonThree);
			this.gpBoxBasicAll.Controls.Add(this.radioButtonDefault);
			this.gpBoxBasicAll.Controls.Add(this.buttonAdvance);
			this.gpBoxBasicAll.Controls.Add(this.gpBoxBefore);
			this.gpBoxBasicAll.Controls.Add(this.gpBoxAfter);
			this.gpBoxBasicAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.gpBoxBasicAll.Location = new System.Drawing.Point(5, 0);
			this.gpBoxBasicAll.Name = "gpBoxBasicAll";
			this.gpBoxBasicAll.Size = new System.Drawing.Size(390, 334);
			this.gpBoxBasicAll.TabIndex = 0;
			this.gpBoxBasicAll.TabStop = false;
			this.gpBoxBasicAll.Text = "Basic";
			// 
			// gpBoxAdvanceAll
			// 
			this.gpBoxAdvanceAll.Controls.Add(this.groupBoxSaturation);
			this.gpBoxAdvanceAll.Controls.Add(this.groupBoxHue);
			this.gpBoxAdvanceAll.Controls.Add(this.buttonBasic);
			this.gpBoxAdvanceAll.Controls.Add(this.groupBoxPreview);
			this.gpBoxAdvanceAll.Controls.Add(this.groupBoxBrightness);
			this.gpBoxAdvanceAll.Controls.Add(this.groupBoxContrast);
			this.gpBoxAdvanceAll.Controls.Add(this.groupBoxGamma);
			this.gpBoxAdvanceAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.gpBoxAdvanceAll.Location = new System.Drawing.Point(405, 0);
			this.gpBoxAdvanceAll.Name = "gpBoxAdvanceAll";
			this.gpBoxAdvanceAll.Size = new System.Drawing.Size(390, 334);
			this.gpBoxAdvanceAll.TabIndex = 1;
			this.gpBoxAdvanceAll.TabStop = false;
			// 
			// buttonBasic
			// 
			this.buttonBasic.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonBasic.Font = new System.Drawing.Font("PMingLiU", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.buttonBasic.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonBasic.Location = new System.Drawing.Point(64, 272);
			this.buttonBasic.Name = "buttonBasic";
			this.buttonBasic.Size = new System.Drawing.Size(88, 32);
			this.buttonBasic.TabIndex = 26;
			this.buttonBasic.Text = "<<Basic";
			this.buttonBasic.Click += new System.EventHandler(this.buttonBasic_Click);
			// 
			// groupBoxPreview
			// 
			this.groupBoxPreview.Controls.Add(this.pictureBoxPreview);
			this.groupBoxPreview.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxPreview.Location = new System.Drawing.Point(200, 176);
			this.groupBoxPreview.Name = "groupBoxPreview";
			this.groupBoxPreview.Size = new System.Drawing.Size(176, 152);
			this.groupBoxPreview.TabIndex = 22;
			this.groupBoxPreview.TabStop = false;
			this.groupBoxPreview.Text = "Preview";
			// 
			// pictureBoxPreview
			// 
			this.pictureBoxPreview.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxPreview.Image")));
			this.pictureBoxPreview.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.pictureBoxPreview.Location = new System.Drawing.Point(8, 24);
			this.pictureBoxPreview.Name = "pictureBoxPreview";
			this.pictureBoxPreview.Size = new System.Drawing.Size(160, 120);
			this.pictureBoxPreview.TabIndex = 12;
			this.pictureBoxPreview.TabStop = false;
			// 
			// groupBoxBrightness
			// 
			this.groupBoxBrightness.Controls.Add(this.lblstrBrightness);
			this.groupBoxBrightness.Controls.Add(this.lblstrBrightnessMax);
			this.groupBoxBrightness.Controls.Add(this.lblstrBrightnessMin);
			this.groupBoxBrightness.Controls.Add(this.trackBarBrightness);
			this.groupBoxBrightness.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxBrightness.Location = new System.Drawing.Point(24, 32);
			this.groupBoxBrightness.Name = "groupBoxBrightness";
			this.groupBoxBrightness.Size = new System.Drawing.Size(160, 70);
			this.groupBoxBrightness.TabIndex = 18;
			this.groupBoxBrightness.TabStop = false;
			this.groupBoxBrightness.Text = "Brightness";
			// 
			// lblstrBrightness
			// 
			this.lblstrBrightness.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblstrBrightness.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblstrBrightness.Location = new System.Drawing.Point(48, 48);
			this.lblstrBrightness.Name = "lblstrBrightness";
			this.lblstrBrightness.Size = new System.Drawing.Size(64, 16);
			this.lblstrBrightness.TabIndex = 9;
			// 
			// lblstrBrightnessMax
			// 
			this.lblstrBrightnessMax.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblstrBrightnessMax.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblstrBrightnessMax.Location = new System.Drawing.Point(120, 32);
			this.lblstrBrightnessMax.Name = "lblstrBrightnessMax";
			this.lblstrBrightnessMax.Size = new System.Drawing.Size(32, 27);
			this.lblstrBrightnessMax.TabIndex = 8;
			// 
			// lblstrBrightnessMin
			// 
			this.lblstrBrightnessMin.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblstrBrightnessMin.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblstrBrightnessMin.Location = new System.Drawing.Point(8, 32);
			this.lblstrBrightnessMin.Name = "lblstrBrightnessMin";
			this.lblstrBrightnessMin.Size = new System.Drawing.Size(32, 27);
			this.lblstrBrightnessMin.TabIndex = 7;
			// 
			// trackBarBrightness
			// 
			this.trackBarBrightness.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.trackBarBrightness.Location = new System.Drawing.Point(40, 24);
			this.trackBarBrightness.Maximum = 3;
			this.trackBarBrightness.Name = "trackBarBrightness";
			this.trackBarBrightness.Size = new System.Drawing.Size(80, 42);
			this.trackBarBrightness.TabIndex = 6;
			this.trackBarBrightness.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trackBarBrightness.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackbar_KeyUp);
			this.trackBarBrightness.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackbar_MouseUp);
			this.trackBarBrightness.Scroll += new System.EventHandler(this.trackbar_Scroll);
			// 
			// groupBoxContrast
			// 
			this.groupBoxContrast.Controls.Add(this.lblstrContrast);
			this.groupBoxContrast.Controls.Add(this.lblstrContrastMax);
			this.groupBoxContrast.Controls.Add(this.lblstrContrastMin);
			this.groupBoxContrast.Controls.Add(this.trackBarContrast);
			this.groupBoxContrast.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxContrast.Location = new System.Drawing.Point(208, 32);
			this.groupBoxContrast.Name = "groupBoxContrast";
			this.groupBoxContrast.Size = new System.Drawing.Size(160, 70);
			this.groupBoxContrast.TabIndex = 17;
			this.groupBoxContrast.TabStop = false;
			this.groupBoxContrast.Text = "Contrast";
			// 
			// lblstrContrast
			// 
			this.lblstrContrast.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblstrContrast.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblstrContrast.Location = new System.Drawing.Point(56, 48);
			this.lblstrContrast.Name = "lblstrContrast";
			this.lblstrContrast.Size = new System.Drawing.Size(64, 16);
			this.lblstrContrast.TabIndex = 10;
			// 
			// lblstrContrastMax
			// 
			this.lblstrContrastMax.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblstrContrastMax.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblstrContrastMax.Location = new System.Drawing.Point(120, 32);
			this.lblstrContrastMax.Name = "lblstrContrastMax";
			this.lblstrContrastMax.Size = new System.Drawing.Size(32, 27);
			this.lblstrContrastMax.TabIndex = 8;
			// 
			// lblstrContrastMin
			// 
			this.lblstrContrastMin.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblstrContrastMin.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblstrContrastMin.Location = new System.Drawing.Point(8, 32);
			this.lblstrContrastMin.Name = "lblstrContrastMin";
			this.lblstrContrastMin.Size = new System.Drawing.Size(32, 27);
			this.lblstrContrastMin.TabIndex = 7;
			// 
			// trackBarContrast
			// 
			this.trackBarContrast.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.trackBarContrast.Location = new System.Drawing.Point(40, 24);
			this.trackBarContrast.Maximum = 3;
			this.trackBarContrast.Name = "trackBarContrast";
			this.trackBarContrast.Size = new System.Drawing.Size(80, 42);
			this.trackBarContrast.TabIndex = 6;
			this.trackBarContrast.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trackBarContrast.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackbar_KeyUp);
			this.trackBarContrast.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackbar_MouseUp);
			this.trackBarContrast.Scroll += new System.EventHandler(this.trackbar_Scroll);
			// 
			// groupBoxGamma
			// 
			this.groupBoxGamma.Controls.Add(this.lblstrGamma);
			this.groupBoxGamma.Controls.Add(this.lblstrGammaMax);
			this.groupBoxGamma.Controls.Add(this.lblstrGammaMin);
			this.groupBoxGamma.Controls.Add(this.trackBarGamma);
			this.groupBoxGamma.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxGamma.Location = new System.Drawing.Point(24, 104);
			this.groupBoxGamma.Name = "groupBoxGamma";
			this.groupBoxGamma.Size = new System.Drawing.Size(160, 70);
			this.groupBoxGamma.TabIndex = 19;
			this.groupBoxGamma.TabStop = false;
			this.groupBoxGamma.Text = "Gamma";
			// 
			// lblstrGamma
			// 
			this.lblstrGamma.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblstrGamma.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblstrGamma.Location = new System.Drawing.Point(48, 48);
			this.lblstrGamma.Name = "lblstrGamma";
			this.lblstrGamma.Size = new System.Drawing.Size(64, 16);
			this.lblstrGamma.TabIndex = 9;
			// 
			// lblstrGammaMax
			// 
			this.lblstrGammaMax.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblstrGammaMax.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblstrGammaMax.Location = new System.Drawing.Point(120, 32);
			this.lblstrGammaMax.Name = "lblstrGammaMax";
			this.lblstrGammaMax.Size = new System.Drawing.Size(32, 27);
			this.lblstrGammaMax.TabIndex = 8;
			// 
			// lblstrGammaMin
			// 
			this.lblstrGammaMin.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblstrGammaMin.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblstrGammaMin.Location = new System.Drawing.Point(8, 32);
			this.lblstrGammaMin.Name = "lblstrGammaMin";
			this.lblstrGammaMin.Size = new System.Drawing.Size(32, 27);
			this.lblstrGammaMin.TabIndex = 7;
			// 
			// trackBarGamma
			// 
			this.trackBarGamma.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.trackBarGamma.Location = new System.Drawing.Point(40, 24);
			this.trackBarGamma.Maximum = 3;
			this.trackBarGamma.Name = "trackBarGamma";
			this.trackBarGamma.Size = new System.Drawing.Size(80, 42);
			this.trackBarGamma.TabIndex = 6;
			this.trackBarGamma.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trackBarGamma.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackbar_KeyUp);
			this.trackBarGamma.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackbar_MouseUp);
			this.trackBarGamma.Scroll += new System.EventHandler(this.trackbar_Scroll);
			// 
			// groupBoxHue
			// 
			this.groupBoxHue.Controls.Add(this.lblstrHue);
			this.groupBoxHue.Controls.Add(this.lblstrHueMax);
			this.groupBoxHue.Controls.Add(this.lblstrHueMin);
			this.groupBoxHue.Controls.Add(this.trackBarHue);
			this.groupBoxHue.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxHue.Location = new System.Drawing.Point(208, 104);
			this.groupBoxHue.Name = "groupBoxHue";
			this.groupBoxHue.Size = new System.Drawing.Size(160, 70);
			this.groupBoxHue.TabIndex = 27;
			this.groupBoxHue.TabStop = false;
			this.groupBoxHue.Text = "Hue";
			// 
			// lblstrHue
			// 
			this.lblstrHue.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblstrHue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblstrHue.Location = new System.Drawing.Point(48, 48);
			this.lblstrHue.Name = "lblstrHue";
			this.lblstrHue.Size = new System.Drawing.Size(64, 16);
			this.lblstrHue.TabIndex = 9;
			// 
			// lblstrHueMax
			// 
			this.lblstrHueMax.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblstrHueMax.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblstrHueMax.Location = new System.Drawing.Point(120, 32);
			this.lblstrHueMax.Name = "lblstrHueMax";
			this.lblstrHueMax.Size = new System.Drawing.Size(32, 27);
			this.lblstrHueMax.TabIndex = 8;
			// 
			// lblstrHueMin
			// 
			this.lblstrHueMin.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblstrHueMin.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblstrHueMin.Location = new System.Drawing.Point(8, 32);
			this.lblstrHueMin.Name = "lblstrHueMin";
			this.lblstrHueMin.Size = new System.Drawing.Size(32, 27);
			this.lblstrHueMin.TabIndex = 7;
			// 
			// trackBarHue
			// 
			this.trackBarHue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.trackBarHue.Location = new System.Drawing.Point(40, 24);
			this.trackBarHue.Maximum = 3;
			this.trackBarHue.Name = "trackBarHue";
			this.trackBarHue.Size = new System.Drawing.Size(80, 42);
			this.trackBarHue.TabIndex = 6;
			this.trackBarHue.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trackBarHue.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackbar_KeyUp);
			this.trackBarHue.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackbar_MouseUp);
			this.trackBarHue.Scroll += new System.EventHandler(this.trackbar_Scroll);
			// 
			// groupBoxSaturation
			// 
			this.groupBoxSaturation.Controls.Add(this.lblstrSaturation);
			this.groupBoxSaturation.Controls.Add(this.lblstrSaturationMax);
			this.groupBoxSaturation.Controls.Add(this.lblstrSaturationMin);
			this.groupBoxSaturation.Controls.Add(this.trackBarSaturation);
			this.groupBoxSaturation.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxSaturation.Location = new System.Drawing.Point(24, 176);
			this.groupBoxSaturation.Name = "groupBoxSaturation";
			this.groupBoxSaturation.Size = new System.Drawing.Size(160, 70);
			this.groupBoxSaturation.TabIndex = 28;
			this.groupBoxSaturation.TabStop = false;
			this.groupBoxSaturation.Text = "Saturation";
			// 
			// lblstrSaturation
			// 
			this.lblstrSaturation.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblstrSaturation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblstrSaturation.Location = new System.Drawing.Point(48, 48);
			this.lblstrSaturation.Name = "lblstrSaturation";
			this.lblstrSaturation.Size = new System.Drawing.Size(64, 16);
			this.lblstrSaturation.TabIndex = 9;
			// 
			// lblstrSaturationMax
			// 
			this.lblstrSaturationMax.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblstrSaturationMax.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblstrSaturationMax.Location = new System.Drawing.Point(120, 32);
			this.lblstrSaturationMax.Name = "lblstrSaturationMax";
			this.lblstrSaturationMax.Size = new System.Drawing.Size(32, 27);
			this.lblstrSaturationMax.TabIndex = 8;
			// 
			// lblstrSaturationMin
			// 
			this.lblstrSaturationMin.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblstrSaturationMin.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblstrSaturationMin.Location = new System.Drawing.Point(8, 32);
			this.lblstrSaturationMin.Name = "lblstrSaturationMin";
			this.lblstrSaturationMin.Size = new System.Drawing.Size(32, 27);
			this.lblstrSaturationMin.TabIndex = 7;
			// 
			// trackBarSaturation
			// 
			this.trackBarSaturation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.trackBarSaturation.Location = new System.Drawing.Point(40, 24);
			this.trackBarSaturation.Maximum = 3;
			this.trackBarSaturation.Name = "trackBarSaturation";
			this.trackBarSaturation.Size = new System.Drawing.Size(80, 42);
			this.trackBarSaturation.TabIndex = 6;
			this.trackBarSaturation.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trackBarSaturation.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackbar_KeyUp);
			this.trackBarSaturation.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackbar_MouseUp);
			this.trackBarSaturation.Scroll += new System.EventHandler(this.trackbar_Scroll);
			// 
			// GUI_Basic
			// 
			this.Controls.Add(this.gpBoxBasicAll);
			this.Controls.Add(this.gpBoxAdvanceAll);
			this.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Name = "GUI_Basic";
			this.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.Size = new System.Drawing.Size(800, 344);
			this.Load += new System.EventHandler(this.GUI_Basic_Load);
			this.gpBoxBefore.ResumeLayout(false);
			this.gpBoxAfter.ResumeLayout(false);
			this.gpBoxBasicAll.ResumeLayout(false);
			this.gpBoxAdvanceAll.ResumeLayout(false);
			this.groupBoxPreview.ResumeLayout(false);
			this.groupBoxBrightness.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.trackBarBrightness)).EndInit();
			this.groupBoxContrast.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.trackBarContrast)).EndInit();
			this.groupBoxGamma.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.trackBarGamma)).EndInit();
			this.groupBoxHue.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.trackBarHue)).EndInit();
			this.groupBoxSaturation.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.trackBarSaturation)).EndInit();
			this.ResumeLayout(false);

        }
        //-------------------------------------------------------------------------------------

        #endregion

        private void GUI_Basic_Load(object sender, System.EventArgs e)
        {
            // The body runs only while bLoadOnce is false, which the constructor sets.
            if (!bLoadOnce)
            {
                // Setting Checked raises CheckedChanged. That handler pushes the preset to the
                // driver only when sMMVideo is already set.
                switch (videoOverlayAttribute[0].SelectedOverlayItem)
                {
                    // Each case matches a preset index to its radio button; a stored value outside
                    // 0 to 3 checks no button.
                    case 0:
                        radioButtonDefault.Checked = true;
                        break;

                    case 1:
                        radioButtonOne.Checked = true;
                        break;

                    case 2:
                        radioButtonTwo.Checked = true;
                        break;

                    case 3:
                        radioButtonThree.Checked = true;
                        break;
                }

                // Uses the same rule as Show: Advance is offered only for presets 1 to 3.
                buttonAdvance.Enabled = (videoOverlayAttribute[0].SelectedOverlayItem == 0) ? false : true;
                // Calls Control.Show, so the page becomes visible as soon as it loads, even before
                // Show(IDBTreeNodeLeaf) connects it.
                Show();
            }
        }

        private void buttonAdvanceClick(object sender, System.EventArgs e)
        {
            // The Advance box takes the Basic box's place. The designer puts it 400 pixels to the
            // right.
            gpBoxBasicAll.Visible = false;
            gpBoxAdvanceAll.Visible = true;
            gpBoxAdvanceAll.Location = new Point(5, 0);

            // With Default checked, SelectedOverlayItem is left as it was. The button is disabled
            // in that state.
            if (radioButtonOne.Checked)
            {
                // The box title names the chosen preset, for example "Advance: Romance".
                gpBoxAdvanceAll.Text = "Advance: " + videoOverlayAttribute[1].Name;
                videoOverlayAttribute[0].SelectedOverlayItem = 1;
            }
            else if (radioButtonTwo.Checked)
            {
                gpBoxAdvanceAll.Text = "Advance: " + videoOverlayAttribute[2].Name;
                videoOverlayAttribute[0].SelectedOverlayItem = 2;
            }
            else if (radioButtonThree.Checked)
            {
                gpBoxAdvanceAll.Text = "Advance: " + videoOverlayAttribute[3].Name;
                videoOverlayAttribute[0].SelectedOverlayItem = 3;
            }

            // Populate reads the driver's values, so the preset chosen by the radio button must
            // already be applied to the driver.
            Populate();
            // Without an SMMVideo no preview is built, because the color properties need it;
            // Populate above has then only enabled two sliders and written the registry.
            if (sMMVideo == null) { return; }
            // Brightness already divides the requested value by 100, so this multiply restores it.
            // A requested 21 gives Brightness 0.21, and 21 is passed on.
            procAmpControl.BCSHSet(100 * Brightness, Contrast, Saturation, Hue);
            procAmpControl.SetOverlayGamma(Gamma);
            // A fresh clone of the source is taken each time because UpdateBitmap reads from
            // originalBitmap.
            originalBitmap = (Bitmap)mBitmapSource.Clone();
            correctedBitmap = UpdateBitmap();
            // The preview shows the bitmap just returned by UpdateBitmap.
            pictureBoxPreview.Image = correctedBitmap;
            pictureBoxPreview.Invalidate();  // refresh
        }

        private int FloatToInt(float fValue)
        {
            // Registry values are stored as whole hundredths and truncated toward zero. 1.80
            // becomes 180, -2.0 becomes -200, and 0.823 becomes 82, which reloads as 0.82.
            return (int)(fValue * 100);
        }

        private float IntToFloat(int iValue)
        {
            // This is the inverse of FloatToInt: 180 becomes 1.80.
            return (float)(iValue / 100.0f);
        }

        /// <summary>
        /// Copies the Current values of preset nIndex into imageOverlayAttribute for UpdateImage;
        /// with no attribute object it has no effect.
        /// </summary>
        private void ConvertParameters(int nIndex)
        {
            if (imageOverlayAttribute != null)
            {
                imageOverlayAttribute.Brightness =  videoOverlayAttribute[nIndex].BrightnessCurrent;
                imageOverlayAttribute.Contrast   =  videoOverlayAttribute[nIndex].ContrastCurrent;
                imageOverlayAttribute.Gamma      =  videoOverlayAttribute[nIndex].GammaCurrent;
                imageOverlayAttribute.Hue        =  videoOverlayAttribute[nIndex].HueCurrent;
                imageOverlayAttribute.Saturation =  videoOverlayAttribute[nIndex].SaturationCurrent;
            }
        }

        /// <summary>
        /// Filters a fresh clone of the source with BitmapFilter using imageOverlayAttribute: into
        /// picBoxAfter when bAdvancedPicture is false, otherwise into pictureBoxPreview.
        /// </summary>
        private void UpdateImage(bool bAdvancedPicture)
        {
            if (imageOverlayAttribute != null)
            {
                if (!bAdvancedPicture)
                {
                    // The After picture is reset to the unfiltered source first, so filters never
                    // stack across calls.
                    picBoxAfter.Image = (Bitmap)mBitmapSource.Clone();
                    // Preset 0 shows the source image unchanged.
                    if (videoOverlayAttribute[0].SelectedOverlayItem != 0)
                    {
                        // apply the basic features
                        BitmapFilter.Brightness((Bitmap)picBoxAfter.Image, (int)imageOverlayAttribute.Brightness);
                        // The contrast value is converted to a signed byte, so it must lie between
                        // -128 and 127.
                        BitmapFilter.Contrast((Bitmap)picBoxAfter.Image, (System.SByte)imageOverlayAttribute.Contrast);
                        // The same gamma is passed for the red, green and blue channels.
                        BitmapFilter.Gamma((Bitmap)picBoxAfter.Image, imageOverlayAttribute.Gamma, imageOverlayAttribute.Gamma, imageOverlayAttribute.Gamma);
                    }
                    picBoxAfter.Invalidate();  // refresh
                }
                else
                {
                    // Unlike the Basic branch, the preview is filtered for every preset, including
                    // 0.
                    pictureBoxPreview.Image = (Bitmap)mBitmapSource.Clone();
                    // apply the basic features
                    BitmapFilter.Brightness((Bitmap)pictureBoxPreview.Image, (int)imageOverlayAttribute.Brightness);
                    // The same signed-byte range holds here as in the Basic branch: the contrast
                    // must lie between -128 and 127.
                    BitmapFilter.Contrast((Bitmap)pictureBoxPreview.Image, (System.SByte)imageOverlayAttribute.Contrast);
                    BitmapFilter.Gamma((Bitmap)pictureBoxPreview.Image, imageOverlayAttribute.Gamma, imageOverlayAttribute.Gamma, imageOverlayAttribute.Gamma);
                    pictureBoxPreview.Invalidate();  // refresh
                }
            }
        }
        /// <summary>
        /// Makes preset 1 active: sends its Current values to the driver one field at a time,
        /// redraws the After picture from the values now requested, and saves the preset to the
        /// registry.
        /// </summary>
        private void radioButtonOne_CheckedChanged(object sender, System.EventArgs e)
        {
            // CheckedChanged also fires on the button being cleared, so only the newly checked
            // button acts.
            if (radioButtonOne.Checked)
            {
                // Before any SMMVideo arrives, checking the button changes only the check mark;
                // SelectedOverlayItem and the registry keep their old values.
                if (sMMVideo != null)
                {
                    buttonAdvance.Enabled = true;

                    // Set before the Current values are read, because the five lines below find
                    // the preset through this index.
                    videoOverlayAttribute[0].SelectedOverlayItem = 1;

                    // Driver values come from the preset's Current fields, which hold any earlier
                    // slider changes.
                    sMMVideo.overlayFeature.brightness.Requested = videoOverlayAttribute[videoOverlayAttribute[0].SelectedOverlayItem].BrightnessCurrent;
                    sMMVideo.IAspect.Put(sMMVideo);

                    sMMVideo.overlayFeature.contrast.Requested = videoOverlayAttribute[videoOverlayAttribute[0].SelectedOverlayItem].ContrastCurrent;
                    sMMVideo.IAspect.Put(sMMVideo);

                    sMMVideo.overlayFeature.gamma.Requested = videoOverlayAttribute[videoOverlayAttribute[0].SelectedOverlayItem].GammaCurrent;
                    sMMVideo.IAspect.Put(sMMVideo);

                    sMMVideo.overlayFeature.hue.Requested = videoOverlayAttribute[videoOverlayAttribute[0].SelectedOverlayItem].HueCurrent;
                    sMMVideo.IAspect.Put(sMMVideo);

                    sMMVideo.overlayFeature.saturation.Requested = videoOverlayAttribute[videoOverlayAttribute[0].SelectedOverlayItem].SaturationCurrent;
                    sMMVideo.IAspect.Put(sMMVideo);

                    // The properties read back the values just requested, so the After picture
                    // matches what was sent to the driver.
                    procAmpControl.BCSHSet(100 * Brightness , Contrast , Saturation , Hue);
                    procAmpControl.SetOverlayGamma(Gamma);
                    originalBitmap      = (Bitmap)mBitmapSource.Clone();
                    correctedBitmap     = UpdateBitmap();
                    // Here the result goes to the Basic view's After picture, not to the Advance
                    // preview.
                    picBoxAfter.Image = correctedBitmap;
                    picBoxAfter.Invalidate();  // refresh
                    // Saves Romance's flag, its values when NotDefault is set, and selection 1.
                    UpdateRegistryOfCurrentVideoOverlay(videoOverlayAttribute[0].SelectedOverlayItem);
                }
            }
        }

        /// <summary>
        /// Same steps as radioButtonOne_CheckedChanged, for preset 2, Action.
        /// </summary>
        private void radioButtonTwo_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonTwo.Checked)
            {
                if (sMMVideo != null)
                {
                    buttonAdvance.Enabled = true;

                    // Set before the preset's Current values are read through it below.
                    videoOverlayAttribute[0].SelectedOverlayItem = 2;

                    sMMVideo.overlayFeature.brightness.Requested = videoOverlayAttribute[videoOverlayAttribute[0].SelectedOverlayItem].BrightnessCurrent;
                    sMMVideo.IAspect.Put(sMMVideo);

                    sMMVideo.overlayFeature.contrast.Requested = videoOverlayAttribute[videoOverlayAttribute[0].SelectedOverlayItem].ContrastCurrent;
                    sMMVideo.IAspect.Put(sMMVideo);

                    sMMVideo.overlayFeature.gamma.Requested = videoOverlayAttribute[videoOverlayAttribute[0].SelectedOverlayItem].GammaCurrent;
                    sMMVideo.IAspect.Put(sMMVideo);

                    sMMVideo.overlayFeature.hue.Requested = videoOverlayAttribute[videoOverlayAttribute[0].SelectedOverlayItem].HueCurrent;
                    sMMVideo.IAspect.Put(sMMVideo);

                    sMMVideo.overlayFeature.saturation.Requested = videoOverlayAttribute[videoOverlayAttribute[0].SelectedOverlayItem].SaturationCurrent;
                    sMMVideo.IAspect.Put(sMMVideo);

                    procAmpControl.BCSHSet(100 * Brightness, Contrast, Saturation, Hue);
                    procAmpControl.SetOverlayGamma(Gamma);
                    originalBitmap      = (Bitmap)mBitmapSource.Clone();
                    correctedBitmap     = UpdateBitmap();
                    picBoxAfter.Image = correctedBitmap;
                    picBoxAfter.Invalidate();  // refresh
                    // Saves Action's flag, its values when NotDefault is set, and selection 2.
                    UpdateRegistryOfCurrentVideoOverlay(videoOverlayAttribute[0].SelectedOverlayItem);
                }
            }
        }

        /// <summary>
        /// Same steps as radioButtonOne_CheckedChanged, for preset 3, Mystery.
        /// </summary>
        private void radioButtonThree_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonThree.Checked)
            {
                if (sMMVideo != null)
                {
                    buttonAdvance.Enabled = true;

                    // Set before the preset's Current values are read through it below.
                    videoOverlayAttribute[0].SelectedOverlayItem = 3;

                    sMMVideo.overlayFeature.brightness.Requested = videoOverlayAttribute[videoOverlayAttribute[0].SelectedOverlayItem].BrightnessCurrent;
                    sMMVideo.IAspect.Put(sMMVideo);

                    sMMVideo.overlayFeature.contrast.Requested = videoOverlayAttribute[videoOverlayAttribute[0].SelectedOverlayItem].ContrastCurrent;
                    sMMVideo.IAspect.Put(sMMVideo);

                    sMMVideo.overlayFeature.gamma.Requested = videoOverlayAttribute[videoOverlayAttribute[0].SelectedOverlayItem].GammaCurrent;
                    sMMVideo.IAspect.Put(sMMVideo);

                    sMMVideo.overlayFeature.hue.Requested = videoOverlayAttribute[videoOverlayAttribute[0].SelectedOverlayItem].HueCurrent;
                    sMMVideo.IAspect.Put(sMMVideo);

                    sMMVideo.overlayFeature.saturation.Requested = videoOverlayAttribute[videoOverlayAttribute[0].SelectedOverlayItem].SaturationCurrent;
                    sMMVideo.IAspect.Put(sMMVideo);

                    procAmpControl.BCSHSet(100 * Brightness, Contrast, Saturation, Hue);
                    procAmpControl.SetOverlayGamma(Gamma);
                    originalBitmap      = (Bitmap)mBitmapSource.Clone();
                    correctedBitmap     = UpdateBitmap();
                    picBoxAfter.Image = correctedBitmap;
                    picBoxAfter.Invalidate();  // refresh
                    // The literal 3 matches the SelectedOverlayItem set above.
                    UpdateRegistryOfCurrentVideoOverlay(3);
                }
            }
        }

        /// <summary>
        /// Same driver and picture steps for preset 0, but Advance is disabled and only the
        /// selection is saved.
        /// </summary>
        private void radioButtonDefault_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonDefault.Checked)
            {
                if (sMMVideo != null)
                {
                    // Default has no Advance view, so the button is turned off.
                    buttonAdvance.Enabled = false;

                    // Set before preset 0's Current values are read through it below.
                    videoOverlayAttribute[0].SelectedOverlayItem = 0;

                    sMMVideo.overlayFeature.brightness.Requested = videoOverlayAttribute[videoOverlayAttribute[0].SelectedOverlayItem].BrightnessCurrent;
                    sMMVideo.IAspect.Put(sMMVideo);

                    sMMVideo.overlayFeature.contrast.Requested = videoOverlayAttribute[videoOverlayAttribute[0].SelectedOverlayItem].ContrastCurrent;
                    sMMVideo.IAspect.Put(sMMVideo);

                    sMMVideo.overlayFeature.gamma.Requested = videoOverlayAttribute[videoOverlayAttribute[0].SelectedOverlayItem].GammaCurrent;
                    sMMVideo.IAspect.Put(sMMVideo);

                    sMMVideo.overlayFeature.hue.Requested = videoOverlayAttribute[videoOverlayAttribute[0].SelectedOverlayItem].HueCurrent;
                    sMMVideo.IAspect.Put(sMMVideo);

                    sMMVideo.overlayFeature.saturation.Requested = videoOverlayAttribute[videoOverlayAttribute[0].SelectedOverlayItem].SaturationCurrent;
                    sMMVideo.IAspect.Put(sMMVideo);

                    // The After picture is rebuilt from preset 0's values as the driver now holds
                    // them.
                    procAmpControl.BCSHSet(100 * Brightness, Contrast, Saturation, Hue);
                    procAmpControl.SetOverlayGamma(Gamma);
                    originalBitmap      = (Bitmap)mBitmapSource.Clone();
                    correctedBitmap     = UpdateBitmap();
                    picBoxAfter.Image = correctedBitmap;
                    picBoxAfter.Invalidate();  // refresh
                    // Only the selection is stored for Default, not its values. They are always
                    // loaded from the constructor's defaults.
                    rkVELVIVEX = rkHKLM.OpenSubKey(strRegPath, true);
                    // The int 0 is written as a DWORD, the type the constructor's int cast expects
                    // when it reads the selection back.
                    rkVELVIVEX.SetValue(strRegSelectedOverlayItem, 0);
                    rkVELVIVEX.Close();
                    // Both keys are closed again, as after every registry write in this class.
                    rkHKLM.Close();
                }
            }
        }

        /// <summary>
        /// Returns from the Advance view to the Basic view.
        /// </summary>
        private void buttonBasic_Click(object sender, System.EventArgs e)
        {
            // Going back to Basic redraws the After image from the values currently requested.
            gpBoxBasicAll.Visible = true;
            gpBoxAdvanceAll.Visible = false;
            // The After picture now reflects any slider changes made in the Advance view, since
            // the properties read the driver's requested values.
            procAmpControl.BCSHSet(100 * Brightness, Contrast, Saturation, Hue);
            procAmpControl.SetOverlayGamma(Gamma);
            originalBitmap = (Bitmap)mBitmapSource.Clone();
            correctedBitmap = UpdateBitmap();
            // Replaces the After picture with the bitmap just built.
            picBoxAfter.Image = correctedBitmap;
            picBoxAfter.Invalidate();  // refresh
        }

        /// <summary>
        /// Commits one slider's position: converts ticks to the driver's units, sends the value if
        /// it differs, stores it as the selected preset's Current value and redraws the Advance
        /// preview. The slider is chosen by its control Name.
        /// </summary>
        private void trackbar_Event(object sender, System.EventArgs e)
        {
            // Programmatic slider changes in Populate set populating, so they are not sent back to
            // the driver.
            if (!populating)
            {
                float fValue;
                // A sender with any other name matches no case and changes nothing.
                switch (((TrackBar)sender).Name)
                {
                    case "trackBarBrightness":
                        if (sMMVideo != null)
                        {
                            // Brightness and contrast ticks are multiples of Step. Populate sets
                            // their ranges by dividing by the same Step.
                            fValue = trackBarBrightness.Value * sMMVideo.overlayFeature.brightness.Step;

                            // Put is skipped when the slider ends where it started.
                            if (sMMVideo.overlayFeature.brightness.Requested != fValue)
                            {
                                // If Step were 0.5, tick 4 would send a requested brightness of
                                // 2.0.
                                sMMVideo.overlayFeature.brightness.Requested = fValue;
                                sMMVideo.IAspect.Put(sMMVideo);
                            }
                            // The preset's Current value follows the slider, so it is saved the
                            // next time the registry is written.
                            videoOverlayAttribute[videoOverlayAttribute[0].SelectedOverlayItem].BrightnessCurrent = fValue;
                            // The preview is redrawn even when no Put was needed, using the
                            // driver's requested values.
                            procAmpControl.BCSHSet          (100 * Brightness , Contrast , Saturation , Hue);
                            procAmpControl.SetOverlayGamma  (Gamma);
                            originalBitmap = (Bitmap)mBitmapSource.Clone();
                            correctedBitmap = UpdateBitmap();
                            pictureBoxPreview.Image = correctedBitmap;
                            pictureBoxPreview.Invalidate();  // refresh
                        }

                        break;

                    case "trackBarContrast":
                        if (sMMVideo != null)
                        {
                            // Uses the same Step scaling as Populate; if Step were 0.01, tick 150
                            // would give 1.5.
                            fValue = trackBarContrast.Value * sMMVideo.overlayFeature.contrast.Step;

                            if (sMMVideo.overlayFeature.contrast.Requested != fValue)
                            {
                                sMMVideo.overlayFeature.contrast.Requested = fValue;
                                sMMVideo.IAspect.Put(sMMVideo);
                            }
                             // The preset's contrast follows the slider, so it is saved the next
                             // time the registry is written.
                             videoOverlayAttribute[videoOverlayAttribute[0].SelectedOverlayItem].ContrastCurrent = fValue;
                            procAmpControl.BCSHSet          (100 * Brightness, Contrast , Saturation , Hue);
                            procAmpControl.SetOverlayGamma  (Gamma);
                            originalBitmap = (Bitmap)mBitmapSource.Clone();
                            correctedBitmap = UpdateBitmap();
                            pictureBoxPreview.Image = correctedBitmap;
                            pictureBoxPreview.Invalidate();  // refresh
                        }

                        break;

                    case "trackBarGamma":
                        if (sMMVideo != null)
                        {
                            // One gamma tick is one unit, matching the unscaled range that
                            // Populate sets.
                            fValue = (float)trackBarGamma.Value;

                            // Put is skipped when the value did not change.
                            if (sMMVideo.overlayFeature.gamma.Requested != fValue)
                            {
                                sMMVideo.overlayFeature.gamma.Requested = fValue;
                                sMMVideo.IAspect.Put(sMMVideo);
                            }
                            // The preset's gamma follows the slider, so it is saved the next time
                            // the registry is written.
                            videoOverlayAttribute[videoOverlayAttribute[0].SelectedOverlayItem].GammaCurrent = fValue;
                            procAmpControl.BCSHSet          (100 * Brightness, Contrast , Saturation , Hue);
                            procAmpControl.SetOverlayGamma  (Gamma);
                            originalBitmap = (Bitmap)mBitmapSource.Clone();
                            correctedBitmap = UpdateBitmap();
                            pictureBoxPreview.Image = correctedBitmap;
                            pictureBoxPreview.Invalidate();  // refresh
                        }

                        break;

                    case "trackBarHue":
                        if (sMMVideo != null)
                        {
                            // One hue tick is a tenth of a unit, matching Populate's multiply by
                            // 10. Tick 15 gives 1.5.
                            fValue = (float)((float)trackBarHue.Value / 10.0);

                            // Put is skipped when the value did not change.
                            if (sMMVideo.overlayFeature.hue.Requested != fValue)
                            {
                                sMMVideo.overlayFeature.hue.Requested = fValue;
                                sMMVideo.IAspect.Put(sMMVideo);
                            }
                            // The preset's hue follows the slider, so it is saved the next time
                            // the registry is written.
                            videoOverlayAttribute[videoOverlayAttribute[0].SelectedOverlayItem].HueCurrent = fValue;
                            procAmpControl.BCSHSet          (100 * Brightness, Contrast , Saturation , Hue);
                            procAmpControl.SetOverlayGamma  (Gamma);
                            originalBitmap = (Bitmap)mBitmapSource.Clone();
                            correctedBitmap = UpdateBitmap();
                            pictureBoxPreview.Image = correctedBitmap;
                            pictureBoxPreview.Invalidate();  // refresh
                        }

                        break;

                    case "trackBarSaturation":
                        if (sMMVideo != null)
                        {
                            // One saturation tick is a hundredth, matching Populate's multiply by
                            // 100. Tick 100 gives 1.0.
                            fValue = (float)((float)trackBarSaturation.Value / 100.0);

                            // Put is skipped when the value did not change.
                            if (sMMVideo.overlayFeature.saturation.Requested != fValue)
                            {
                                sMMVideo.overlayFeature.saturation.Requested = fValue;
                                sMMVideo.IAspect.Put(sMMVideo);
                            }
                            // The preset's saturation follows the slider, so it is saved the next
                            // time the registry is written.
                            videoOverlayAttribute[videoOverlayAttribute[0].SelectedOverlayItem].SaturationCurrent = fValue;
                            procAmpControl.BCSHSet          (100 * Brightness, Contrast , Saturation , Hue);
                            procAmpControl.SetOverlayGamma  (Gamma);
                            originalBitmap = (Bitmap)mBitmapSource.Clone();
                            correctedBitmap = UpdateBitmap();
                            pictureBoxPreview.Image = correctedBitmap;
                            pictureBoxPreview.Invalidate();  // refresh
                        }

                        break;
                }
            }
        }

        private void trackbar_Scroll(object sender, System.EventArgs e)
        {
            // Scrolling only marks a change. The driver is updated once, when the mouse or arrow
            // key is released, not on every step.
            valueChanged = true;
        }

        /// <summary>
        /// Key names are compared as text; Keys.Up.ToString() is "Up", so each test matches the
        /// same key as comparing the key codes directly.
        /// </summary>
        private void trackbar_KeyUp(object sender, KeyEventArgs e)
        {
            // Only the four arrow keys commit a change. Other keys that move the slider set the
            // flag but wait for the next commit.
            if ((e.KeyCode.ToString() == System.Windows.Forms.Keys.Up.ToString()) ||
                (e.KeyCode.ToString() == System.Windows.Forms.Keys.Right.ToString()) ||
                (e.KeyCode.ToString() == System.Windows.Forms.Keys.Down.ToString()) ||
                (e.KeyCode.ToString() == System.Windows.Forms.Keys.Left.ToString()))
            {
                // The flag is cleared after the commit, so a key release without scrolling sends
                // nothing.
                if (valueChanged == true)
                {
                    // The key event arguments are passed on, but trackbar_Event reads only the
                    // sender.
                    trackbar_Event(sender, e);
                    valueChanged = false;
                }
            }
        }

        /// <summary>
        /// Any mouse button release over the slider commits a pending scroll.
        /// </summary>
        private void trackbar_MouseUp(object sender, MouseEventArgs e)
        {
            if (valueChanged == true)
            {
                trackbar_Event(sender, e);
                valueChanged = false;
            }
        }

        /// <summary>
        /// Copies ranges and requested values from sMMVideo into the five sliders and their labels,
        /// then saves the selected preset. Errors are logged, not rethrown.
        /// </summary>
        private void Populate()
        {
            try
            {
                if (disposed)
                {
                    throw new ObjectDisposedException(FORM_NAME);
                }

                // This must be set before any slider is assigned, because assignments can raise
                // events.
                populating = true;

                // With no SMMVideo, the sliders keep their old ranges and positions; only the
                // enabling and the registry write below still happen.
                if (sMMVideo != null)
                {
                    // The application's own choice is turned off before the ranges are read, so
                    // the requested values below are the ones in force.
                    sMMVideo.overlayFeature.appDecide.Requested = false;
                    sMMVideo.IAspect.Put(sMMVideo);

                    // Minimum and Maximum are set before Value, so Value falls inside the new
                    // range. TrackBar throws ArgumentOutOfRangeException for a value outside it.
                    trackBarBrightness.Minimum          = (int)(sMMVideo.overlayFeature.brightness.Min  / sMMVideo.overlayFeature.brightness.Step);
                    // If Min were -100, Max 100 and Step 1, the slider would run from -100 to 100
                    // ticks.
                    trackBarBrightness.Maximum          = (int)(sMMVideo.overlayFeature.brightness.Max  / sMMVideo.overlayFeature.brightness.Step);
                    trackBarBrightness.Value            = (int)(sMMVideo.overlayFeature.brightness.Requested / sMMVideo.overlayFeature.brightness.Step);

                    lblstrBrightnessMin.Text = trackBarBrightness.Minimum.ToString();
                    lblstrBrightnessMax.Text = trackBarBrightness.Maximum.ToString();
                    // The brightness label shows the slider tick, not the driver value.
                    lblstrBrightness.Text    = trackBarBrightness.Value.ToString();

                    trackBarContrast.Minimum            = (int)(sMMVideo.overlayFeature.contrast.Min / sMMVideo.overlayFeature.contrast.Step);
                    trackBarContrast.Maximum            = (int)(sMMVideo.overlayFeature.contrast.Max / sMMVideo.overlayFeature.contrast.Step);
                    trackBarContrast.Value              = (int)(sMMVideo.overlayFeature.contrast.Requested / sMMVideo.overlayFeature.contrast.Step);

                    lblstrContrastMin.Text   = trackBarContrast.Minimum.ToString();
                    lblstrContrastMax.Text   = trackBarContrast.Maximum.ToString();
                    // The contrast label shows the slider tick, not the driver value.
                    lblstrContrast.Text      = trackBarContrast.Value.ToString();

                    // Gamma labels show driver units directly, because one slider tick equals one
                    // unit.
                    lblstrGammaMin.Text      = sMMVideo.overlayFeature.gamma.Min.ToString();
                    lblstrGammaMax.Text      = sMMVideo.overlayFeature.gamma.Max.ToString();
                    lblstrGamma.Text         = sMMVideo.overlayFeature.gamma.Requested.ToString();
                    // The casts truncate: a requested gamma of 2.7 would place the slider at 2,
                    // while the label above shows 2.7.
                    trackBarGamma.Minimum    = (int)sMMVideo.overlayFeature.gamma.Min;
                    trackBarGamma.Maximum    = (int)sMMVideo.overlayFeature.gamma.Max;
                    trackBarGamma.Value      = (int)sMMVideo.overlayFeature.gamma.Requested;
                    // Tick marks follow the driver's gamma step.
                    trackBarGamma.TickFrequency = (int)sMMVideo.overlayFeature.gamma.Step;

                    lblstrHueMin.Text        = sMMVideo.overlayFeature.hue.Min.ToString();
                    lblstrHueMax.Text        = sMMVideo.overlayFeature.hue.Max.ToString();
                    lblstrHue.Text           = sMMVideo.overlayFeature.hue.Requested.ToString();
                    // Hue ticks are tenths, so a hue range of -3.0 to 3.0 becomes -30 to 30 ticks.
                    trackBarHue.Minimum      = (int)(sMMVideo.overlayFeature.hue.Min * 10.0);
                    trackBarHue.Maximum      = (int)(sMMVideo.overlayFeature.hue.Max * 10.0);
                    trackBarHue.Value        = (int)(sMMVideo.overlayFeature.hue.Requested * 10.0);
                    // Tick marks follow the driver's hue step, scaled the same way.
                    trackBarHue.TickFrequency = (int)(sMMVideo.overlayFeature.hue.Step * 10.0);

                    // Saturation labels are shown in hundredths, like the slider. A requested 1.0
                    // shows as 100.
                    lblstrSaturationMin.Text    = (sMMVideo.overlayFeature.saturation.Min * 100).ToString();
                    lblstrSaturationMax.Text    = (sMMVideo.overlayFeature.saturation.Max * 100).ToString();
                    lblstrSaturation.Text       = (sMMVideo.overlayFeature.saturation.Requested * 100).ToString();
                    trackBarSaturation.Minimum  = (int)(sMMVideo.overlayFeature.saturation.Min * 100.0);
                    trackBarSaturation.Maximum  = (int)(sMMVideo.overlayFeature.saturation.Max * 100.0);
                    // A requested saturation of 1.0 places the slider at 100.
                    trackBarSaturation.Value    = (int)(sMMVideo.overlayFeature.saturation.Requested * 100.0);
                    trackBarSaturation.TickFrequency = (int)(sMMVideo.overlayFeature.saturation.Step * 100.0);
                }

                // Brightness and contrast sliders are enabled even when no SMMVideo is present.
                trackBarBrightness.Enabled = true;
                trackBarContrast.Enabled = true;

                // Cleared only after every slider is set, so trackbar_Event ignores the changes
                // made above.
                populating = false;
                // A scroll made before the refresh is dropped, so the next release does not commit
                // stale positions.
                valueChanged = false;
                // Each refresh also saves the selected preset.
                UpdateRegistryOfCurrentVideoOverlay(videoOverlayAttribute[0].SelectedOverlayItem);
            }
            catch (Exception e)
            {
                // Exceptions, including ObjectDisposedException, are logged here, so callers carry
                // on.
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// This is a label-only refresh used for change notifications. Slider ranges and positions
        /// stay as Populate left them.
        /// </summary>
        private void Populate2()
        {
            try
            {
                if (disposed)
                {
                    throw new ObjectDisposedException(FORM_NAME);
                }

                populating = true;

                if (sMMVideo != null)
                {
                    // Brightness and contrast labels repeat the slider positions; a driver change
                    // does not move the sliders between Populate passes.
                    lblstrBrightnessMin.Text = trackBarBrightness.Minimum.ToString();
                    lblstrBrightnessMax.Text = trackBarBrightness.Maximum.ToString();
                    lblstrBrightness.Text = trackBarBrightness.Value.ToString();

                    lblstrContrastMin.Text = trackBarContrast.Minimum.ToString();
                    lblstrContrastMax.Text = trackBarContrast.Maximum.ToString();
                    lblstrContrast.Text = trackBarContrast.Value.ToString();

                    // Gamma, hue and saturation labels come from the driver's requested values.
                    lblstrGammaMin.Text = sMMVideo.overlayFeature.gamma.Min.ToString();
                    lblstrGammaMax.Text = sMMVideo.overlayFeature.gamma.Max.ToString();
                    lblstrGamma.Text = sMMVideo.overlayFeature.gamma.Requested.ToString();

                    lblstrHueMin.Text = sMMVideo.overlayFeature.hue.Min.ToString();
                    lblstrHueMax.Text = sMMVideo.overlayFeature.hue.Max.ToString();
                    lblstrHue.Text = sMMVideo.overlayFeature.hue.Requested.ToString();

                    // Saturation labels are in hundredths, like the slider.
                    lblstrSaturationMin.Text = (sMMVideo.overlayFeature.saturation.Min * 100).ToString();
                    lblstrSaturationMax.Text = (sMMVideo.overlayFeature.saturation.Max * 100).ToString();
                    lblstrSaturation.Text = (sMMVideo.overlayFeature.saturation.Requested * 100).ToString();
                }

                populating = false;
                valueChanged = false;
                // Saves the selected preset after every change notification.
                UpdateRegistryOfCurrentVideoOverlay(videoOverlayAttribute[0].SelectedOverlayItem);
            }
            catch (Exception e)
            {
                // Errors are logged, not rethrown, so the aspect's notification continues.
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Writes preset nIndex to the settings key: its "-nd" flag, its five Current values in
        /// hundredths when NotDefault is set, and the selection.
        /// </summary>
        private void UpdateRegistryOfCurrentVideoOverlay(int nIndex)
        {
            if (videoOverlayAttribute != null)
            {
                // OpenSubKey with true opens the key for writing; the constructor's CreateSubKey
                // made sure it exists.
                rkVELVIVEX = rkHKLM.OpenSubKey(strRegPath, true);
                // NotDefault decides whether the constructor reloads stored values or defaults.
                // Values are written only when it is set.
                rkVELVIVEX.SetValue(videoOverlayAttribute[nIndex].Name + "-nd", (videoOverlayAttribute[nIndex].NotDefault) ? 1 : 0);
                if (videoOverlayAttribute[nIndex].NotDefault)
                {
                    // A BrightnessCurrent of 21.0 is stored as 2100 and read back by the
                    // constructor as 21.0.
                    rkVELVIVEX.SetValue(videoOverlayAttribute[nIndex].Name + "-bc", FloatToInt(videoOverlayAttribute[nIndex].BrightnessCurrent));
                    rkVELVIVEX.SetValue(videoOverlayAttribute[nIndex].Name + "-cc", FloatToInt(videoOverlayAttribute[nIndex].ContrastCurrent));
                    rkVELVIVEX.SetValue(videoOverlayAttribute[nIndex].Name + "-gc", FloatToInt(videoOverlayAttribute[nIndex].GammaCurrent));
                    rkVELVIVEX.SetValue(videoOverlayAttribute[nIndex].Name + "-hc", FloatToInt(videoOverlayAttribute[nIndex].HueCurrent));
                    rkVELVIVEX.SetValue(videoOverlayAttribute[nIndex].Name + "-sc", FloatToInt(videoOverlayAttribute[nIndex].SaturationCurrent));
                }
                // The selection is written on every save, even when only "-nd" changed.
                rkVELVIVEX.SetValue(strRegSelectedOverlayItem, nIndex);

                // closing the key
                rkVELVIVEX.Close();
                // Both keys are closed after each save.
                rkHKLM.Close();
            }
        }

        /// <summary>
        /// Parses each gammaText entry into the same position of gammaValue.
        /// </summary>
        private void SetGammaValue()
        {
            // Single.Parse uses the current culture and throws FormatException on text it cannot
            // read.
            gammaValue = new float[gammaText.Length];
            for (int k = 0; k < gammaText.Length; k++)
            {
                // One failing entry stops the parse with an exception, leaving the later entries
                // at 0.
                gammaValue[k] = Single.Parse(gammaText[k]);
            }
        }

        #endregion Non Public Methods
        public float Contrast
        {
            // The properties below read the driver's requested values. They throw if no SMMVideo
            // has been received yet.
            get { return sMMVideo.overlayFeature.contrast.Requested; }
        }

        /// <summary>
        /// Divided by 100, so a requested 47 reads as 0.47; callers multiply by 100 again before
        /// BCSHSet.
        /// </summary>
        public float Brightness
        {
            get { return sMMVideo.overlayFeature.brightness.Requested / 100.0f; }
        }

        public float Gamma
        {
            // The gamma index is the driver's requested gamma plus one. A requested gamma of 0
            // reads gammaValue[1], and 2 reads gammaValue[3]. The lowest requested value must
            // therefore be at least -1, and the highest at most gammaText.Length - 2.
            get { return gammaValue[(int)sMMVideo.overlayFeature.gamma.Requested + 1]; }
        }

        public float Hue
        {
            // Returns the driver's requested hue unchanged.
            get { return sMMVideo.overlayFeature.hue.Requested; }
        }

        public float Saturation
        {
            // Returns the driver's requested saturation unchanged, for example 1.0 rather than the
            // slider's 100.
            get { return sMMVideo.overlayFeature.saturation.Requested; }
        }

        /// <summary>
        /// Suppresses a code-analysis rule about link demands; it has no effect at run time.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands")]
        private unsafe Bitmap UpdateBitmap()
        {
            // The output uses the same size, so one rectangle serves both locks.
            int width = originalBitmap.Width;
            int height = originalBitmap.Height;

            Rectangle rect = new Rectangle(0, 0, width, height);

            // The output has the source's size and pixel format, and its pixels are filled through
            // the 24bpp lock.
            Bitmap correctedBitmap = new Bitmap(width, height, originalBitmap.PixelFormat);
            // Both bitmaps are locked as 24bpp whatever their stored format, so GDI+ hands out
            // 3-byte pixels. The pointer arithmetic below relies on exactly 3 bytes per pixel.
            System.Drawing.Imaging.BitmapData imgData = originalBitmap.LockBits(rect, ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            // The output is locked for reading and writing; unlocking it stores the written
            // pixels.
            System.Drawing.Imaging.BitmapData correctedData = correctedBitmap.LockBits(rect, ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

            // Rows are padded to the stride, so these bytes must be skipped at each row end. A
            // 160-pixel row uses 480 bytes with stride 480, so nothing is skipped. A 161-pixel row
            // uses 483 bytes with stride 484, so 1 byte is skipped.
            int remainder = imgData.Stride - width * 3;
            // Scan0 is the first byte of the first locked row; both pointers move in step from
            // here.
            byte *imgPointer = (byte*) imgData.Scan0;
            byte* correctedPointer = (byte*)correctedData.Scan0;

            for (int y = 0; y < height; y++)
            {
                // Each pass converts one pixel at the current position of both pointers.
                for (int x = 0; x < width; x++)
                {
                    //RGB - BGR
                    //- YUV

                    procAmpControl.RGBtoYUV(imgPointer[2], imgPointer[1], imgPointer[0]);
                    // Chroma is adjusted before luma on the YUV value just built from this pixel.
                    // The result is then read back as RGB.
                    procAmpControl.BCSHApplyUV();
                    // Luma is adjusted after chroma, so both changes reach the result.
                    procAmpControl.BCSHApplyY();
                    Color resultAdjusted;
                    // The adjusted YUV value is read back as a Color.
                    resultAdjusted = procAmpControl.YUVtoRGB;
                    // Written back in the same blue, green, red byte order that was read.
                    correctedPointer[0] = resultAdjusted.B;
                    correctedPointer[1] = resultAdjusted.G;
                    correctedPointer[2] = resultAdjusted.R;
                    // Each step moves both pointers one 3-byte pixel forward.
                    imgPointer += 3;
                    correctedPointer += 3;
                }
                // Both buffers share one width and lock format, so they also share one row
                // padding.
                correctedPointer += remainder;
                // Skips the same padding in the source.
                imgPointer += remainder;
            }
            // Both locks are released before the bitmap is returned, so it can be drawn.
            originalBitmap.UnlockBits(imgData);
            correctedBitmap.UnlockBits(correctedData);
            // The new bitmap goes back to the caller, which shows it in a picture box.
            return correctedBitmap;
        }
    }
}
