/*
 * Drives a dashboard page with two views: a basic one, where four radio buttons and a combo box
 * pick one of six colour presets, and an advanced one, with brightness, contrast and gamma sliders
 * for the chosen preset. Preset values live in DesktopAttribute, which is loaded from and saved to
 * an HKLM registry key; element 0 also holds the selected index. Show connects to the node's
 * aspect so that AspectValueChanges keeps sDisplaysColour2 current. Selection and slider changes
 * copy the preset's current values into its desktop and full-screen 3D requests and call Put.
 * Redraws clone mBitmapSource and run it through procAmpControl in UpdateBitmap, after BCSHSet and
 * SetOverlayGamma have been given the cached Brightness, Contrast and Gamma.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Microsoft.Win32;

using VELVIVEX.LOG.Foundation; 
using VELVIVEX.CLI.Foundation; 
using VELVIVEX.CLI.Component.Dashboard.Shared; 
using VELVIVEX.CLI.Component.Dashboard.Shared.Private; 
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Shared;
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;
using VELVIVEX.CLI.AIB.VividVideoPlayback.Dashboard;

namespace VELVIVEX.CLI.AIB.VividDesktop.Dashboard
{
	//-------------------------------------------------------------------
	// The GUI class creates the Window that gets all of the user inputs.
	//-------------------------------------------------------------------
	internal class GUI_Adv : UserControl
	{
		#region Constants

		/// <summary>
		/// Passed as the object name of every ObjectDisposedException this class throws, so errors
		/// raised after Dispose name this page.
		/// </summary>
		private const string FORM_NAME = "GUI_Adv";
		private const string ADVANCE_PAGE_NAME = "Advance";

		#endregion Constants

		#region Fields

		/// <summary>
		/// Released and set to null in Dispose(true) when it is non-null.
		/// </summary>
		private System.ComponentModel.Container components;

		/// <summary>
		/// Source of the sample Before and After images for every preset; the constructor, the
		/// radio handlers, the combo box handler and both view buttons clone their preview sources
		/// from its picture boxes.
		/// </summary>
		private readonly StringHolder              stringHolder;

		/// <summary>
		/// Aspect to monitor for changes.
		/// <para>null if not connected</para>
		/// <para>non-null if connected</para>
		/// </summary>
		private IDBAspect                          iDBAspect = null;

		/// <summary>
		/// CCAA client delegate to monitor Aspect changes.
		/// </summary>
		private NotifyCCAA                         myNotifyCCAAValueChanges;

		/// <summary>
		/// Connection to Dashboard.
		/// </summary>
		private IDBForm                            iDBForm;

		/// <summary>
		/// Indicates whether CCAA changes are monitored.
		/// </summary>
		private bool                               showing;

		/// <summary>
		/// Used to control Populate work.
		/// </summary>
		private bool                               populating;

		/// <summary>
		/// Most recent SDisplaysColour2 seen. 
		/// Global updated by AspectValueChanges
		/// </summary>
		private SDisplaysColour2                   sDisplaysColour2 = null;

		/// <summary>
		/// The Adapter's Caste.
		/// <para>Non-null after Show.</para>
		/// </summary>
		private	SGraphicsCaste	                   sGraphicsCaste = null;

		/// <summary>
		/// ICaste for Adapter.
		/// <para>Non-null after Show.</para>
		/// </summary>
		private ICaste	                           iCaste = null;

		/// <summary>
		/// Set on the first Dispose; Show, Hide, SetDefaults, AspectValueChanges and Populate check
		/// it before doing any work.
		/// </summary>
		private	bool	                           disposed = false;       // True if object is Disposed

        /// <summary>
        /// The four radio buttons pick a preset group: Photo covers presets 1 and 2, Office covers
        /// preset 3, Game covers presets 4 and 5, and Default covers preset 0.
        /// </summary>
        private RadioButton rdButtonPhoto;
        private PictureBox picBoxPhoto;
        private PictureBox picBoxOffice;
        private PictureBox picBoxGameMode;
        private PictureBox picBoxDefault;
        /// <summary>
        /// Lists the sub-presets of the checked group by preset name; its position plus the group's
        /// first index gives the preset index.
        /// </summary>
        private ComboBox cbBoxEFX;
        private RadioButton rdButtonOffice;
        private RadioButton rdButtonGameMode;
        private RadioButton rdButtonDefault;
        /// <summary>
        /// Set by Scroll and cleared by KeyUp, MouseUp or Populate, so a committed slider change is
        /// sent once per release rather than once per step.
        /// </summary>
        private bool     valueChanged;
        /// <summary>
        /// Subkey under HKLM that holds the SelectedItem value and each preset's stored values; it
        /// is opened writable wherever it is used.
        /// </summary>
        private string strRegPath;
        /// <summary>
        /// Registry value holding the selected preset index, 0 to 5.
        /// </summary>
        private string strRegName;
        /// <summary>
        /// Last preset index worked out by a radio button or combo box handler; the handlers write
        /// it to the registry as the selection.
        /// </summary>
        private int nIndex;
        /// <summary>
        /// Six presets, indexed 0 to 5 in the order the constructor builds them. The index is the
        /// number stored under SelectedItem and the one used by the radio button and combo box
        /// mapping.
        /// </summary>
        private rgb[] DesktopAttribute;
        /// <summary>
        /// Reopened from rkHKLM before each registry read or write and closed once that access is
        /// done.
        /// </summary>
        public RegistryKey rkVELVIVEX;
        /// <summary>
        /// Starts as the HKLM root key; every registry access in this class goes through OpenSubKey
        /// on it.
        /// </summary>
        public RegistryKey rkHKLM = Registry.LocalMachine;
        private GroupBox gpBoxAfter;
        private PictureBox picBoxBefore;
        private PictureBox picBoxAfter;
        private GroupBox gpBoxBefore;
        /// <summary>
        /// Selection read from the registry in Show; it chooses which radio button and which sample
        /// images Show sets.
        /// </summary>
        public int nSelectedItem;
        private PictureBox picBoxLogo;
        /// <summary>
        /// Holds the basic preset view; its Visible flag tells SetDefaults and AspectValueChanges
        /// which view is active.
        /// </summary>
        private GroupBox gpBoxBasicAll;
        /// <summary>
        /// Holds the advanced view, with the preview and the three sliders; buttonAdvance and
        /// buttonBasic switch it against gpBoxBasicAll.
        /// </summary>
        private GroupBox gpBoxAdvanceAll;
        private Button buttonBasic;
        private GroupBox groupBoxPreview;
        private PictureBox pictureBoxPreview;
        private GroupBox groupBoxBrightness;
        private Label lblstrBrightness;
        private Label lblstrBrightnessMax;
        private Label lblstrBrightnessMin;
        /// <summary>
        /// Sends a new brightness only on a mouse or arrow-key release; Populate sets its range to
        /// -100 to 100.
        /// </summary>
        private TrackBar trackBarBrightness;
        private GroupBox groupBoxContrast;
        private Label lblstrContrast;
        private Label lblstrContrastMax;
        private Label lblstrContrastMin;
        /// <summary>
        /// Contrast slider; Populate sets its range to 0 to 200, in the same percent units as
        /// Contrast_Red.
        /// </summary>
        private TrackBar trackBarContrast;
        private GroupBox groupBoxGamma;
        private Label lblstrGamma;
        private Label lblstrGammaMax;
        private Label lblstrGammaMin;
        /// <summary>
        /// Gamma slider in hundredths, so position 110 means a gamma of 1.10.
        /// </summary>
        private TrackBar trackBarGamma;
        /// <summary>
        /// Scratch holder for the registry flags and the stored selection read in the constructor.
        /// </summary>
        private int iValue;
        /// <summary>
        /// Unchanged sample image for the current preset; each redraw clones it into
        /// originalBitmap, so corrections never build on one another.
        /// </summary>
        private System.Drawing.Bitmap mBitmapSource ;
        /// <summary>
        /// Gamma strings shared from SMMStaticGammaFeature; SetGammaValue parses them into
        /// gammaValue.
        /// </summary>
        private string[] gammaText = SMMStaticGammaFeature.gammaText;
        private Button buttonAdvance;
        /// <summary>
        /// Receives the selected preset's red-channel brightness, contrast and gamma in
        /// ConvertParameters; UpdateImage reads it to filter the sample image.
        /// </summary>
        private ImageOverlayAttribute imageOverlayAttribute;
        /// <summary>
        /// False until the first load or Show finishes. While it is false, the radio handlers keep
        /// the stored sub-preset and the combo box handler does nothing.
        /// </summary>
        public bool bOnce;
        /// <summary>
        /// Parsed copy of gammaText, one float per entry, filled in the constructor.
        /// </summary>
        private float[] gammaValue;
        /// <summary>
        /// Holds the brightness, contrast, saturation, hue and gamma settings that UpdateBitmap
        /// applies to each pixel.
        /// </summary>
        private ProcAmpControl procAmpControl;
        /// <summary>
        /// Fresh clone of mBitmapSource, made before each UpdateBitmap call; UpdateBitmap reads
        /// from it and leaves it unchanged.
        /// </summary>
        private System.Drawing.Bitmap originalBitmap;
        /// <summary>
        /// Latest corrected image, shown in picBoxAfter or in pictureBoxPreview.
        /// </summary>
        private System.Drawing.Bitmap correctedBitmap;
        /// <summary>
        /// Contrast as a factor, 1.0 for 100 percent; set through the Contrast property.
        /// </summary>
        private float contrast;
        /// <summary>
        /// Brightness as a fraction of 100; set through the Brightness property and multiplied back
        /// by 100 before BCSHSet.
        /// </summary>
        private float brightness;
        /// <summary>
        /// Gamma exactly as requested, for example 1.10; passed to SetOverlayGamma.
        /// </summary>
        private float gamma;
		#endregion Fields

		#region Constructors
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="inStringHolder">StringHolder with Images.</param>
		internal GUI_Adv( StringHolder inStringHolder )
		{
			// The StringHolder is needed before anything else, because the constructor reads
			// picBoxDefault from it to seed the preview.
			if( inStringHolder == null )
			{
				LogMessages.ReportNullArgumentAndThrowException( "inStringHolder" );
			}

			// Kept for the page's lifetime; the field is readonly and is never replaced.
			this.stringHolder = inStringHolder;

			// Taken from DBUI when the page is built.
			this.iDBForm = DBUI.IDBForm;

			// Both flags start false: no aspect handler is attached yet and no Populate is
			// running.
			this.showing    = false;
			this.populating = false;

			// Lets GUI_Advance_Load and the radio handlers run their first-load path, which uses
			// the stored selection.
			this.bOnce = false ;

			// One delegate instance is made here and reused, so the -= in DBAspectDisconnect
			// removes exactly the handler that DBAspectConnect added.
			this.myNotifyCCAAValueChanges = new NotifyCCAA( this.AspectValueChanges );

            // The controls must exist before the code below touches picBoxBefore.
            InitializeComponent();

			// Fills whatever container the dashboard places the page in.
			this.Dock = DockStyle.Fill;
            // This is the parameterless Control.Hide, not the node overload; the page stays hidden
            // until Show is called.
            this.Hide();

			// Each preset row holds desktop brightness, contrast and gamma per channel, then the
			// same nine values for full-screen 3D. The "current" values start from these and are
			// what get sent to the driver.
			if( DesktopAttribute == null )
			{
				// Row order fixes the preset indices: 0 Default, 1 Vivid, 2 Enrichment, 3 Web &
				// Document, 4 Bright Scenery, 5 Dark Scenery.
				DesktopAttribute = new rgb[]
                    {
                        new rgb("Default",              0f, 0f,  0f,  100f, 100f, 100f,  1.00f, 1.00f, 1.00f,     0f,0f,0f,  100f, 100f, 100f,  1.00f,  1.00f, 1.00f ),
                        new rgb("Vivid",                0f, 0f,  0f,  128f, 128f, 128f,  1.10f, 1.10f, 1.10f,     0f,0f,0f,  128f, 128f, 128f,  1.10f,  1.10f, 1.10f ),
                        new rgb("Enrichment",           4f, 4f,  4f,  136f, 136f, 136f,  1.20f, 1.20f, 1.20f,     4f,4f,4f,  136f, 136f, 136f,  1.20f,  1.20f, 1.20f ),
                        new rgb("Web & Document",      -3f,-3f, -3f,  117f, 117f, 117f,  0.70f, 0.70f, 0.70f,    -3f,-3f,-3f,  117f, 117f, 117f,  0.70f,  0.70f, 0.70f ),
                        new rgb("Bright Scenery",      -4f,-4f, -4f,  126f, 126f, 126f,  0.90f, 0.90f, 0.90f,    -4f,-4f,-4f,  126f, 126f, 126f,  0.90f,  0.90f, 0.90f ),
                        new rgb("Dark Scenery",        12f, 12f,12f,  144f, 144f, 144f,  1.30f, 1.30f, 1.30f,     12f,12f,12f,  144f, 144f, 144f,  1.30f,  1.30f, 1.30f )
                    };

                // Element 0 is the Default preset and also holds the selected preset index, so it
                // is filled in before the registry loop runs.
                DesktopAttribute[0].SetBrightnessRedCurrent(DesktopAttribute[0].GetBrightnessRed());
                DesktopAttribute[0].SetBrightnessGreenCurrent(DesktopAttribute[0].GetBrightnessGreen());
                DesktopAttribute[0].SetBrightnessBlueCurrent(DesktopAttribute[0].GetBrightnessBlue());

                // Default's contrast is 100, so its factor through the Contrast property is 1.0.
                DesktopAttribute[0].SetContrastRedCurrent(DesktopAttribute[0].GetContrastRed());
                DesktopAttribute[0].SetContrastGreenCurrent(DesktopAttribute[0].GetContrastGreen());
                DesktopAttribute[0].SetContrastBlueCurrent(DesktopAttribute[0].GetContrastBlue());

                DesktopAttribute[0].SetGammaRedCurrent(DesktopAttribute[0].GetGammaRed());
                DesktopAttribute[0].SetGammaGreenCurrent(DesktopAttribute[0].GetGammaGreen());
                DesktopAttribute[0].SetGammaBlueCurrent(DesktopAttribute[0].GetGammaBlue());

                // The second group of nine numbers in the row supplies these full-screen 3D
                // values.
                DesktopAttribute[0].Set3DFullScreenBrightnessRedCurrent(DesktopAttribute[0].Get3DFullScreenBrightnessRed());
                DesktopAttribute[0].Set3DFullScreenBrightnessGreenCurrent(DesktopAttribute[0].Get3DFullScreenBrightnessGreen());
                DesktopAttribute[0].Set3DFullScreenBrightnessBlueCurrent(DesktopAttribute[0].Get3DFullScreenBrightnessBlue());

                DesktopAttribute[0].Set3DFullScreenContrastRedCurrent(DesktopAttribute[0].Get3DFullScreenContrastRed());
                DesktopAttribute[0].Set3DFullScreenContrastGreenCurrent(DesktopAttribute[0].Get3DFullScreenContrastGreen());
                DesktopAttribute[0].Set3DFullScreenContrastBlueCurrent(DesktopAttribute[0].Get3DFullScreenContrastBlue());

                DesktopAttribute[0].Set3DFullScreenGammaRedCurrent(DesktopAttribute[0].Get3DFullScreenGammaRed());
                DesktopAttribute[0].Set3DFullScreenGammaGreenCurrent(DesktopAttribute[0].Get3DFullScreenGammaGreen());
                DesktopAttribute[0].Set3DFullScreenGammaBlueCurrent(DesktopAttribute[0].Get3DFullScreenGammaBlue());
            }

            // Both the constructor and the later handlers open this path under HKLM.
            strRegPath = @"Software\PRIRETIA\ACE\Settings";
            strRegName = @"SelectedItem";
            // The key is opened writable under HKLM. If it is missing, OpenSubKey returns null and
            // the reads below throw.
            rkVELVIVEX = rkHKLM.OpenSubKey(strRegPath, true);

            // Registry keys are built from each preset's name plus a suffix, for example
            // "Vivid-nd" or "Vivid-bcr", so renaming a preset makes its stored values unreachable.
            for (int i = 0; i < DesktopAttribute.GetLength(0); i++)
            {
                // Each preset keeps a "-nd" flag in the registry. 1 means stored values exist for
                // it; 0 or a missing value (-1) means its built-in values are used.
                iValue = (int)rkVELVIVEX.GetValue(DesktopAttribute[i].GetName() + "-nd", -1);
                // Any other flag value leaves that preset's current values unset.
                if (iValue == 0 || iValue == -1)
                {
                    // Built-in values are copied unchanged, so Default starts with brightness 0,
                    // contrast 100 and gamma 1.00 on every channel.
                    DesktopAttribute[i].SetBrightnessRedCurrent(DesktopAttribute[i].GetBrightnessRed());
                    DesktopAttribute[i].SetBrightnessGreenCurrent(DesktopAttribute[i].GetBrightnessGreen());
                    DesktopAttribute[i].SetBrightnessBlueCurrent(DesktopAttribute[i].GetBrightnessBlue());

                    DesktopAttribute[i].SetContrastRedCurrent(DesktopAttribute[i].GetContrastRed());
                    DesktopAttribute[i].SetContrastGreenCurrent(DesktopAttribute[i].GetContrastGreen());
                    DesktopAttribute[i].SetContrastBlueCurrent(DesktopAttribute[i].GetContrastBlue());

                    DesktopAttribute[i].SetGammaRedCurrent(DesktopAttribute[i].GetGammaRed());
                    DesktopAttribute[i].SetGammaGreenCurrent(DesktopAttribute[i].GetGammaGreen());
                    DesktopAttribute[i].SetGammaBlueCurrent(DesktopAttribute[i].GetGammaBlue());

                    DesktopAttribute[i].Set3DFullScreenBrightnessRedCurrent(DesktopAttribute[i].Get3DFullScreenBrightnessRed());
                    DesktopAttribute[i].Set3DFullScreenBrightnessGreenCurrent(DesktopAttribute[i].Get3DFullScreenBrightnessGreen());
                    DesktopAttribute[i].Set3DFullScreenBrightnessBlueCurrent(DesktopAttribute[i].Get3DFullScreenBrightnessBlue());

                    DesktopAttribute[i].Set3DFullScreenContrastRedCurrent(DesktopAttribute[i].Get3DFullScreenContrastRed());
                    DesktopAttribute[i].Set3DFullScreenContrastGreenCurrent(DesktopAttribute[i].Get3DFullScreenContrastGreen());
                    DesktopAttribute[i].Set3DFullScreenContrastBlueCurrent(DesktopAttribute[i].Get3DFullScreenContrastBlue());

                    DesktopAttribute[i].Set3DFullScreenGammaRedCurrent(DesktopAttribute[i].Get3DFullScreenGammaRed());
                    DesktopAttribute[i].Set3DFullScreenGammaGreenCurrent(DesktopAttribute[i].Get3DFullScreenGammaGreen());
                    DesktopAttribute[i].Set3DFullScreenGammaBlueCurrent(DesktopAttribute[i].Get3DFullScreenGammaBlue());
                }
                else if (iValue == 1)
                {
                    // Registry values are stored as hundredths, so IntToFloat turns a stored 110
                    // back into 1.10. A missing entry reads as 0.
                    DesktopAttribute[i].SetBrightnessRedCurrent(IntToFloat((int)rkVELVIVEX.GetValue(DesktopAttribute[i].GetName() + "-bcr", 0)));
                    DesktopAttribute[i].SetBrightnessGreenCurrent(IntToFloat((int)rkVELVIVEX.GetValue(DesktopAttribute[i].GetName() + "-bcg", 0)));
                    DesktopAttribute[i].SetBrightnessBlueCurrent(IntToFloat((int)rkVELVIVEX.GetValue(DesktopAttribute[i].GetName() + "-bcb", 0)));

                    // Contrast is also stored in hundredths, so a stored 12800 reads back as 128.
                    DesktopAttribute[i].SetContrastRedCurrent(IntToFloat((int)rkVELVIVEX.GetValue(DesktopAttribute[i].GetName() + "-ccr", 0)));
                    DesktopAttribute[i].SetContrastGreenCurrent(IntToFloat((int)rkVELVIVEX.GetValue(DesktopAttribute[i].GetName() + "-ccg", 0)));
                    DesktopAttribute[i].SetContrastBlueCurrent(IntToFloat((int)rkVELVIVEX.GetValue(DesktopAttribute[i].GetName() + "-ccb", 0)));

                    DesktopAttribute[i].SetGammaRedCurrent(IntToFloat((int)rkVELVIVEX.GetValue(DesktopAttribute[i].GetName() + "-gcr", 0)));
                    DesktopAttribute[i].SetGammaGreenCurrent(IntToFloat((int)rkVELVIVEX.GetValue(DesktopAttribute[i].GetName() + "-gcg", 0)));
                    DesktopAttribute[i].SetGammaBlueCurrent(IntToFloat((int)rkVELVIVEX.GetValue(DesktopAttribute[i].GetName() + "-gcb", 0)));

                    // The "3dfs" suffixes hold the full-screen 3D copies; "Dark Scenery-3dfsgcb"
                    // holding 130 gives a blue 3D gamma of 1.30.
                    DesktopAttribute[i].Set3DFullScreenBrightnessRedCurrent(IntToFloat((int)rkVELVIVEX.GetValue(DesktopAttribute[i].GetName() + "-3dfsbcr", 0)));
                    DesktopAttribute[i].Set3DFullScreenBrightnessGreenCurrent(IntToFloat((int)rkVELVIVEX.GetValue(DesktopAttribute[i].GetName() + "-3dfsbcg", 0)));
                    DesktopAttribute[i].Set3DFullScreenBrightnessBlueCurrent(IntToFloat((int)rkVELVIVEX.GetValue(DesktopAttribute[i].GetName() + "-3dfsbcb", 0)));

                    DesktopAttribute[i].Set3DFullScreenContrastRedCurrent(IntToFloat((int)rkVELVIVEX.GetValue(DesktopAttribute[i].GetName() + "-3dfsccr", 0)));
                    DesktopAttribute[i].Set3DFullScreenContrastGreenCurrent(IntToFloat((int)rkVELVIVEX.GetValue(DesktopAttribute[i].GetName() + "-3dfsccg", 0)));
                    DesktopAttribute[i].Set3DFullScreenContrastBlueCurrent(IntToFloat((int)rkVELVIVEX.GetValue(DesktopAttribute[i].GetName() + "-3dfsccb", 0)));

                    DesktopAttribute[i].Set3DFullScreenGammaRedCurrent(IntToFloat((int)rkVELVIVEX.GetValue(DesktopAttribute[i].GetName() + "-3dfsgcr", 0)));
                    DesktopAttribute[i].Set3DFullScreenGammaGreenCurrent(IntToFloat((int)rkVELVIVEX.GetValue(DesktopAttribute[i].GetName() + "-3dfsgcg", 0)));
                    DesktopAttribute[i].Set3DFullScreenGammaBlueCurrent(IntToFloat((int)rkVELVIVEX.GetValue(DesktopAttribute[i].GetName() + "-3dfsgcb", 0)));
                }
            }
            // The stored SelectedItem picks which preset the page opens with; a missing value
            // means Default (0).
            iValue = (int)rkVELVIVEX.GetValue(strRegName, -1);
            // The selected index is kept only on element 0; everything else reads it back through
            // DesktopAttribute[0].GetNSelectedItem().
            DesktopAttribute[0].SetNSelectedItem(iValue == -1 ? 0 : iValue);
            // Until a preset is applied, both the Before image and the preview source are the
            // Default sample.
            picBoxBefore.Image   = stringHolder.picBoxDefault.Image;
            
            // mBitmapSource is a clone kept as the untouched source for previews; each preview
            // clones it again before correcting it.
            mBitmapSource  =(System.Drawing.Bitmap)picBoxBefore.Image.Clone() ;


            // rkHKLM is closed here, but later code calls OpenSubKey on it again.
            rkVELVIVEX.Close();
            rkHKLM.Close();
            // The field has no initializer, so this branch creates the overlay attribute during
            // construction.
            if (imageOverlayAttribute == null)
            {
                imageOverlayAttribute = new ImageOverlayAttribute();
            }
            // Turns gammaText into floats once, during construction.
            SetGammaValue();
            // Every preview path calls BCSHSet and then UpdateBitmap, and both rely on this
            // instance.
            procAmpControl = new ProcAmpControl();
        }
		#endregion

		#region Public members

        public float Contrast
        {
            // Gives the factor, for example 1.28 after Contrast was set to 128.
            get
            {
                return contrast; 
            }
            set 
            { 
                // Takes a value in percent and stores a factor, so 100 becomes 1.0. Reading the
                // property gives the factor, not the percent.
                this.contrast = value / (100.0f); 
            }
        }

        public float Brightness
        {
            get 
            { 
                // Gives the fraction, for example -0.03 after Brightness was set to -3; callers
                // pass 100 times this value to BCSHSet.
                return this.brightness; 
            }
            set 
            { 
                // Stores percent as a fraction, so 50 becomes 0.5. Callers multiply by 100 again
                // before passing it to BCSHSet.
                this.brightness = value / (100.0f);
            
            }
        }

        public float Gamma
        {
            get 
            { 
                // Gives the value last set, for example 1.20 for the Enrichment preset.
                return gamma;
            }
            set
            {
                // Gamma is stored as given, with no scaling, unlike Brightness and Contrast.
                this.gamma = value;
            }
        }

        /// <summary>
        /// Fixed at 0 because the preview never changes hue.
        /// </summary>
        public float Hue
        {
            get 
            { 
                // Every BCSHSet call passes this as its last argument.
                return 0.0f; 
            }
        }

        /// <summary>
        /// Fixed at 1.0, meaning saturation is left unchanged in the preview.
        /// </summary>
        public float Saturation
        {
            get 
            { 
                // Every BCSHSet call passes this as its third argument.
                return 1.0f; 
            }
        }

        #endregion Public members

        #region Preview bitmap
        /// <summary>
        /// Builds a corrected copy of originalBitmap by passing every pixel through procAmpControl.
        /// BCSHSet and SetOverlayGamma must be called before this, because the conversion uses
        /// whatever settings procAmpControl holds at that moment. originalBitmap is never changed.
        /// </summary>
        private unsafe System.Drawing.Bitmap UpdateBitmap()
        {
            // Every caller sets originalBitmap to a fresh clone just before this call, so the size
            // here is the sample's size.
            int width = originalBitmap.Width;
            int height = originalBitmap.Height;

            // The lock covers the whole image in one pass.
            Rectangle rect = new Rectangle(0, 0, width, height);
            // A new bitmap is made on each call and returned to the caller; the correctedBitmap
            // field is only set by the caller.
            System.Drawing.Bitmap correctedBitmap = new System.Drawing.Bitmap(width, height, originalBitmap.PixelFormat);

            // Both bitmaps are locked as 24-bit RGB whatever their own pixel format, so the loop
            // below can step three bytes per pixel.
            BitmapData srcData = originalBitmap.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);

            // Uses the same rectangle and the same 24-bit format as the source, so both locked
            // buffers have the same stride.
            BitmapData dstData = correctedBitmap.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

            // Bytes left over at the end of each row after the pixel data; the stride can be wider
            // than width*3 because rows are padded, so both pointers must skip this padding or
            // every later row is read and written shifted.
            int scanline = srcData.Stride - width * 3;

            // Raw pointers need the unsafe modifier this method carries; they step through the
            // locked buffers byte by byte.
            byte* pSrc = (byte*)(void*)srcData.Scan0;
            byte* pDst = (byte*)(void*)dstData.Scan0;

            // The outer loop runs once per row, and both pointers start each row at its first
            // pixel.
            for (int y = 0; y < height; y++)
            {
                // procAmpControl keeps the current pixel's YUV value between the calls below, so
                // the calls must stay in this order for every pixel.
                for (int x = 0; x < width; x++)
                {


                    // In 24-bit GDI+ data the bytes run blue, green, red, so index 2 is red and
                    // index 0 is blue; the same order is used when writing back.
                    procAmpControl.RGBtoYUV(pSrc[2], pSrc[1], pSrc[0]);
                    //apply UV process
                    procAmpControl.BCSHApplyUV();
                    //apply Y process
                    procAmpControl.BCSHApplyY();
                    //transfer from YUV to RGB
                    System.Drawing.Color pColor = procAmpControl.YUVtoRGB;
                    // The result goes back in the same blue, green, red byte order it was read in.
                    pDst[0] = pColor.B;
                    // Green stays in the middle byte.
                    pDst[1] = pColor.G;
                    pDst[2] = pColor.R;

                    // Each pixel takes three bytes in the locked 24-bit data.
                    pSrc += 3;
                    pDst += 3;

                }

                // The padding skip runs after each full row, not after each pixel.
                pDst += scanline;
                // For a row 101 pixels wide, the pixel data is 303 bytes and GDI+ pads the stride
                // to 304, so both pointers skip one byte here.
                pSrc += scanline;
            }

            // Both locks are released before the bitmap is returned, so the caller can assign it
            // to a PictureBox.
            originalBitmap.UnlockBits(srcData);
            correctedBitmap.UnlockBits(dstData);
            // Each call returns a new bitmap; the callers keep it in correctedBitmap and show it
            // in a picture box.
            return correctedBitmap;
        }
        #endregion

        #region Dashboard connection
        #region Show and hide
        /// <summary>
        /// Hides the page and drops the aspect and caste links. The event handler is removed only
        /// if it was attached, so calling Reset a second time does not throw.
        /// </summary>
        private void Reset()
        {
            // The parameterless base Hide hides the control before any unhooking happens.
            base.Hide();
            // Disconnect

            IDBAspect myIDBAspect = this.iDBAspect;

            // The fields are cleared before the unhook, while the local copy still holds the
            // aspect for the -= call.
            this.iDBAspect = null;
            this.sGraphicsCaste = null;
            this.iCaste	= null;

            // showing is true only between DBAspectConnect and DBAspectDisconnect.
            if (this.showing)
            {
                // Removes the handler, so this aspect makes no further AspectValueChanges calls.
                DBAspectDisconnect(myIDBAspect);
            }
        }
        /// <summary>
        /// The disposed flag is set first, so a second Dispose call does nothing and the other
        /// entry points throw ObjectDisposedException.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // Set before Reset runs, so a Dispose reached again during cleanup returns at
                // once.
                disposed = true;
                try
                {
                    if (disposing)
                    {
                        // Reset unhooks the aspect handler before the controls go away.
                        Reset();
                        // Dispose Controls Here on Dispose with true parameter
                        if (components != null)
                        {
                            // components is disposed only on the managed path, when disposing is
                            // true.
                            components.Dispose();
                            this.components = null;
                        }
                    }   // disposing
                }
                finally
                {
                    // Dispose controls here on Dispose
                    base.Dispose( disposing );
                }
            }   // !disposed
        }

        /// <summary>
        /// Connects to the node's aspect and sets the radio buttons and sample images from the
        /// stored preset. Calling it twice without Hide throws, because DBAspectConnect refuses a
        /// second connection.
        /// </summary>
        internal void Show(IDBTreeNodeLeaf nodeToShow)
        {

            // A disposed page cannot be shown again.
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
            if (nodeToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
            }
            // Connect

            // Saved for Populate
            this.iDBAspect = nodeToShow.Root.IDBAspect;

            // Connect via DataProviders
            this.sGraphicsCaste	= this.iDBAspect.Adapter.Caste.SCaste as SGraphicsCaste;
            // Assumes the adapter's caste is an SGraphicsCaste; otherwise the as-cast above gives
            // null and this dereference throws.
            this.iCaste = this.sGraphicsCaste.ICaste;

            // The page is made visible before the handler is attached.
            base.Show();
            // From here on, each aspect value change runs AspectValueChanges, which calls Populate
            // while the advanced view is shown.
            DBAspectConnect(this.iDBAspect);

            //Read RegPath and get the Selected Item value;

            rkVELVIVEX = rkHKLM.OpenSubKey(strRegPath, true);
            // This missing-value default is 0 (Default preset), while the constructor uses -1,
            // which also ends up as 0.
            nSelectedItem = (int)rkVELVIVEX.GetValue(strRegName, 0);
            rkVELVIVEX.Close();
            rkHKLM.Close();
            // While bOnce is false, checking a radio button below keeps the stored sub-preset (for
            // example Enrichment, 2) instead of resetting to the group's first entry. bOnce is set
            // back to true once the buttons are set.
            bOnce  = false;
            // Checking a button fires its CheckedChanged handler, which pushes that preset and
            // writes the registry; a button that is already checked fires nothing.
            switch (nSelectedItem)
            {
                case 1://photo
                // Indices 1 and 2 both belong to the Photo button; the sub-preset only picks which
                // sample image is shown.
                case 2:
                    // The other buttons are cleared explicitly as well as through radio grouping.
                    rdButtonPhoto.Checked = true;
                    rdButtonOffice.Checked = false;
                    rdButtonGameMode.Checked = false;
                    rdButtonDefault.Checked = false;
                    // Index 1 shows the Vivid pair of samples and index 2 the Enrichment pair.
                    picBoxBefore.Image = (nSelectedItem == 1 ? stringHolder.picBoxPhotoVividBefore.Image : stringHolder.picBoxPhotoEnrichmentBefore.Image);
                    picBoxAfter.Image = (nSelectedItem == 1 ? stringHolder.picBoxPhotoVividAfter.Image : stringHolder.picBoxPhotoEnrichmentAfter.Image);
                    break;
                case 3://office,web&doc
                    rdButtonPhoto.Checked = false;
                    rdButtonOffice.Checked = true;
                    rdButtonGameMode.Checked = false;
                    rdButtonDefault.Checked = false;
                    // Office has a single pair of samples.
                    picBoxBefore.Image = stringHolder.picBoxOfficeBefore.Image;
                    picBoxAfter.Image = stringHolder.picBoxOfficeAfter.Image;
                    break;
                case 4://game mode
                // Indices 4 and 5 are the light and dark game presets.
                case 5:
                    rdButtonPhoto.Checked = false;
                    rdButtonOffice.Checked = false;
                    rdButtonGameMode.Checked = true;
                    rdButtonDefault.Checked = false;
                    // Index 4 shows the Light pair of samples and index 5 the Dark pair.
                    picBoxBefore.Image = (nSelectedItem == 4 ? stringHolder.picBoxGameLightBefore.Image : stringHolder.picBoxGameDarkBefore.Image);
                    picBoxAfter.Image = (nSelectedItem == 4 ? stringHolder.picBoxGameLightAfter.Image : stringHolder.picBoxGameDarkAfter.Image);
                    break;
                case 0:
                // Unknown stored indices fall back to the Default layout.
                default:
                    rdButtonPhoto.Checked = false;
                    rdButtonOffice.Checked = false;
                    rdButtonGameMode.Checked = false;
                    rdButtonDefault.Checked = true;
                    // Default shows the same image on both sides.
                    picBoxBefore.Image = stringHolder.picBoxDefault.Image;
                    picBoxAfter.Image = stringHolder.picBoxDefault.Image;
                    break;
            }
            // Fills the combo box for the stored preset; the SelectedIndexChanged this raises is
            // ignored here because bOnce is still false.
            SelectedItemAndRefresh(nSelectedItem, false);//basic part preview pic
            // From now on, the radio handlers reset to a group's first entry and combo box changes
            // are acted on.
            bOnce = true;
        }


        /// <summary>
        /// The node overload, called with a tree node; it differs from the parameterless
        /// Control.Hide used inside this class.
        /// </summary>
        internal void Hide(IDBTreeNodeLeaf nodeToHide)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
            if (nodeToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
            }
            // Hides the page and unhooks the aspect handler if one is attached.
            Reset();
        }
        #endregion

        /// <summary>
        /// Resets the selected preset. In the basic view it switches to Default (0). In the
        /// advanced view it restores the chosen preset's built-in values and saves them. Both paths
        /// then push the result to the driver. Nothing happens until an aspect value has arrived.
        /// </summary>
        internal void SetDefaults()
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
            // Without an aspect value there is no request to change, so the method does nothing.
            if (this.sDisplaysColour2 != null)
            {
                // The visible group box tells which view the user is in.
                if (gpBoxBasicAll.Visible)
                {
                    // Setting Default checked fires rdButtonDefault_CheckedChanged, which pushes
                    // and saves the settings itself.
                    DesktopAttribute[0].SetNSelectedItem(0);
                    // If Default is already checked, no CheckedChanged fires, but the Put calls
                    // below still send preset 0's current values.
                    rdButtonDefault.Checked = true;
                }
                else
                {
                    // Every current value of the selected preset is copied back from its built-in
                    // value, for desktop and for full-screen 3D.
                    DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].SetBrightnessRedCurrent(DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].GetBrightnessRed());
                    DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].SetBrightnessGreenCurrent(DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].GetBrightnessGreen());
                    DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].SetBrightnessBlueCurrent(DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].GetBrightnessBlue());

                    DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].SetContrastRedCurrent(DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].GetContrastRed());
                    DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].SetContrastGreenCurrent(DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].GetContrastGreen());
                    DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].SetContrastBlueCurrent(DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].GetContrastBlue());

                    DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].SetGammaRedCurrent(DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].GetGammaRed());
                    DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].SetGammaGreenCurrent(DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].GetGammaGreen());
                    DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].SetGammaBlueCurrent(DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].GetGammaBlue());

                    DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].Set3DFullScreenBrightnessRedCurrent(DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].Get3DFullScreenBrightnessRed());
                    DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].Set3DFullScreenBrightnessGreenCurrent(DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].Get3DFullScreenBrightnessGreen());
                    DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].Set3DFullScreenBrightnessBlueCurrent(DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].Get3DFullScreenBrightnessBlue());

                    DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].Set3DFullScreenContrastRedCurrent(DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].Get3DFullScreenContrastRed());
                    DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].Set3DFullScreenContrastGreenCurrent(DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].Get3DFullScreenContrastGreen());
                    DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].Set3DFullScreenContrastBlueCurrent(DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].Get3DFullScreenContrastBlue());

                    DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].Set3DFullScreenGammaRedCurrent(DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].Get3DFullScreenGammaRed());
                    DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].Set3DFullScreenGammaGreenCurrent(DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].Get3DFullScreenGammaGreen());
                    DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].Set3DFullScreenGammaBlueCurrent(DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].Get3DFullScreenGammaBlue());
                    // Copies the restored red values into imageOverlayAttribute.
                    ConvertParameters(DesktopAttribute[0].GetNSelectedItem());
                    // Brightness holds a fraction, so it is multiplied by 100 again here; Contrast
                    // is passed as a factor.
                    procAmpControl.BCSHSet(100.0f * Brightness, Contrast, Saturation, Hue);
                    procAmpControl.SetOverlayGamma(Gamma);
                    // A fresh clone keeps mBitmapSource unchanged for the next redraw.
                    originalBitmap = (System.Drawing.Bitmap)mBitmapSource.Clone(); ;
                    correctedBitmap = UpdateBitmap();
                    pictureBoxPreview.Image = correctedBitmap;
                    pictureBoxPreview.Invalidate();
                    // Moves the sliders to the restored request values without sending anything
                    // back to the driver.
                    Populate();
                    UpdateRegistryOfCurrentDesktopAttribute(DesktopAttribute[0].GetNSelectedItem());
                }

                // ColourSetting is copied out, changed, and assigned back, so the changes only
                // count once the assignment below runs.
                ColourSetting colourSettingNew = this.sDisplaysColour2.Desktop.Control.Requested;

                // The selected preset's nine desktop values go into the request, whichever branch
                // ran above.
                colourSettingNew.Brightness_Red = DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].GetBrightnessRedCurrent();
                colourSettingNew.Brightness_Green = DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].GetBrightnessGreenCurrent();
                colourSettingNew.Brightness_Blue = DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].GetBrightnessBlueCurrent();

                colourSettingNew.Contrast_Red = DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].GetContrastRedCurrent();
                colourSettingNew.Contrast_Green = DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].GetContrastGreenCurrent();
                colourSettingNew.Contrast_Blue = DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].GetContrastBlueCurrent();

                colourSettingNew.Gamma_Red = DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].GetGammaRedCurrent();
                colourSettingNew.Gamma_Green = DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].GetGammaGreenCurrent();
                colourSettingNew.Gamma_Blue = DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].GetGammaBlueCurrent();

                this.sDisplaysColour2.Desktop.Control.Requested = colourSettingNew;
                // Put is called after the desktop change and again after the 3D change, so the
                // driver sees two separate updates.
                this.sDisplaysColour2.IAspect.Put(this.sDisplaysColour2);

                // The full-screen 3D request follows the same copy, change and assign pattern.
                colourSettingNew = this.sDisplaysColour2.FullScreen3D.Control.Requested;
                colourSettingNew.Brightness_Red = DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].Get3DFullScreenBrightnessRedCurrent();
                colourSettingNew.Brightness_Green = DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].Get3DFullScreenBrightnessGreenCurrent();
                colourSettingNew.Brightness_Blue = DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].Get3DFullScreenBrightnessBlueCurrent();

                colourSettingNew.Contrast_Red = DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].Get3DFullScreenContrastRedCurrent();
                colourSettingNew.Contrast_Green = DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].Get3DFullScreenContrastGreenCurrent();
                colourSettingNew.Contrast_Blue = DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].Get3DFullScreenContrastBlueCurrent();

                colourSettingNew.Gamma_Red = DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].Get3DFullScreenGammaRedCurrent();
                colourSettingNew.Gamma_Green = DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].Get3DFullScreenGammaGreenCurrent();
                colourSettingNew.Gamma_Blue = DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].Get3DFullScreenGammaBlueCurrent();

                this.sDisplaysColour2.FullScreen3D.Control.Requested = colourSettingNew;

                // The second Put, which carries the 3D change.
                this.sDisplaysColour2.IAspect.Put(this.sDisplaysColour2);
                
                // The cached preview values come from the red channel only; all three channels are
                // set to the same value.
                Brightness = this.sDisplaysColour2.Desktop.Control.Requested.Brightness_Red;
                Contrast = this.sDisplaysColour2.Desktop.Control.Requested.Contrast_Red;
                Gamma = this.sDisplaysColour2.Desktop.Control.Requested.Gamma_Red;

            }
        }
        #endregion

        #region Private members

        /// <summary>
		/// Tie to Aspect To monitor changes.
		/// </summary>
		/// <param name="myIDBAspect"></param>
		private void DBAspectConnect(IDBAspect myIDBAspect)
		{
			// showing tracks whether the handler is attached, so it must change together with the
			// += and -=.
			if (!this.showing)
			{
				// Set before the += so that the flag and the subscription agree.
				this.showing = true;

				// CCAA Client connection

				myIDBAspect.ValueChanges += this.myNotifyCCAAValueChanges;
			}
			else
			{
				// A second connect without a disconnect in between is reported as an error.
				LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
			}
		}

		/// <summary>
		/// Untie from Aspect.
		/// </summary>
		/// <param name="myIDBAspect"></param>
		private void DBAspectDisconnect(IDBAspect myIDBAspect)
		{
			// Throws if nothing is connected. Reset avoids this by checking showing first.
			if (this.showing)
			{
				// Cleared together with the -= below.
				this.showing = false;

				myIDBAspect.ValueChanges -= this.myNotifyCCAAValueChanges;
			}
			else
			{
				// Reached only when no handler is attached.
				LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
			}
		}

		/// <summary>
		/// Changes on the Dashboard pass through this method.
		/// <para>Changes from Components call CCAA First.</para>
		/// </summary>
		/// <param name="newSCCAA">
		/// SDisplaysColour2.
		/// </param>
		private void AspectValueChanges( INamed named, SCCAA newSCCAA )
		{
			// Handlers still attached after Dispose are refused here.
			if (disposed)
			{
				throw new ObjectDisposedException(FORM_NAME);
			}
			// A null value is reported. The as-cast below also gives null for any SCCAA that is
			// not an SDisplaysColour2, and the later checks treat that as no value yet.
			if (newSCCAA == null)
			{
				LogMessages.ReportNullArgumentAndThrowException("newSAspect");
			}
			// Keeps the newest value even while hidden, but the sliders are refreshed only when
			// the page is showing and in the advanced view.
			this.sDisplaysColour2 = newSCCAA as SDisplaysColour2;

			// While the page is hidden, the value is stored but nothing is redrawn.
			if( this.showing)
			{
				if (!gpBoxBasicAll.Visible)
				{
					// Populate only moves the sliders and saves the registry; it sends nothing to
					// the driver.
					Populate();
				}
			}
		}

		#endregion Private members

		#region Event Handlers

		private void checkBoxLetApp_Decide_Click(object sender, System.EventArgs e)
		{
			if (this.populating)
			{
				return;
			}
		}

		#region Track bar handling
		/// <summary>
		///  Event handler for track bar sets
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void trackbar_Event( object sender, EventArgs e )
		{
			// populating is true while Populate sets slider values, so those changes are not sent
			// back to the driver.
			if( !this.populating )
			{
                // Brightness and contrast slider values are whole numbers used as they are. The
                // gamma slider is in hundredths, so 150 becomes 1.50.
                float fValue;
                // Working copy of a request; it is changed and then assigned back.
                ColourSetting fRequested;
				// Dispatch goes by the Name set in InitializeComponent, so renaming a slider there
				// stops its case from matching.
				switch(((TrackBar)(sender)).Name)
				{
					case "trackBarBrightness":

						// Without an aspect value, the break also skips the preview redraw.
						if (this.sDisplaysColour2==null)
						{
							break;
						}

						// For example, a slider at 12 gives 12 for all six brightness values
						// below.
						fValue = this.trackBarBrightness.Value;
                        // Only the red channel is compared. If it already matches, nothing is
                        // sent, but the preview is still redrawn.
                        if (this.sDisplaysColour2.Desktop.Control.Requested.Brightness_Red != fValue)
                        {
                            // A slider move sets all three channels and the full-screen 3D values
                            // to the same number.
                            DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].SetBrightnessRedCurrent(fValue);
                            DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].SetBrightnessGreenCurrent(fValue);
                            DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].SetBrightnessBlueCurrent(fValue);

                            DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].Set3DFullScreenBrightnessRedCurrent(fValue);
                            DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].Set3DFullScreenBrightnessGreenCurrent(fValue);
                            DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].Set3DFullScreenBrightnessBlueCurrent(fValue);

                            // The desktop request is updated first, then the 3D request, and one
                            // Put then sends both.
                            fRequested = this.sDisplaysColour2.Desktop.Control.Requested;
                            fRequested.Brightness_Red = DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].GetBrightnessRedCurrent();
                            fRequested.Brightness_Green = DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].GetBrightnessGreenCurrent();
                            fRequested.Brightness_Blue = DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].GetBrightnessBlueCurrent();

                            this.sDisplaysColour2.Desktop.Control.Requested = fRequested;

                            fRequested = this.sDisplaysColour2.FullScreen3D.Control.Requested;
                            fRequested.Brightness_Red = DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].Get3DFullScreenBrightnessRedCurrent();
                            fRequested.Brightness_Green = DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].Get3DFullScreenBrightnessGreenCurrent();
                            fRequested.Brightness_Blue = DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].Get3DFullScreenBrightnessBlueCurrent();

                            this.sDisplaysColour2.FullScreen3D.Control.Requested = fRequested;

                            // This single Put carries both the desktop change and the 3D change.
                            this.sDisplaysColour2.IAspect.Put(this.sDisplaysColour2);

                            // Refreshed after the Put, so later redraws use the new brightness;
                            // for example, 12 gives a Brightness of 0.12.
                            Brightness = this.sDisplaysColour2.Desktop.Control.Requested.Brightness_Red;
                            Contrast = this.sDisplaysColour2.Desktop.Control.Requested.Contrast_Red;
                            Gamma = this.sDisplaysColour2.Desktop.Control.Requested.Gamma_Red;
                        }
                        // Keeps imageOverlayAttribute in step with the preset just changed.
                        ConvertParameters(DesktopAttribute[0].GetNSelectedItem());
                        // Here the raw slider value goes to BCSHSet with contrast as a factor; the
                        // other paths pass 100*Brightness, which is the same number.
                        procAmpControl.BCSHSet(fValue, this.sDisplaysColour2.Desktop.Control.Requested.Contrast_Red / 100.0f, Saturation, Hue);
                        procAmpControl.SetOverlayGamma(Gamma);

                        // Each redraw starts from the unchanged source, not from the last
                        // corrected image.
                        originalBitmap = (System.Drawing.Bitmap)mBitmapSource.Clone(); ;
                        correctedBitmap = UpdateBitmap();
                        pictureBoxPreview.Image = correctedBitmap;
                        pictureBoxPreview.Invalidate();
						break;
					case "trackBarContrast":
						if (this.sDisplaysColour2==null)
						{
							break;
						}
						// For example, a slider at 150 against a stored Contrast_Red of 128
						// differs, so 150 is sent.
						fValue = this.trackBarContrast.Value;
                        if (this.sDisplaysColour2.Desktop.Control.Requested.Contrast_Red != fValue)
                        {
                            // All six contrast values, desktop and 3D, take the slider value.
                            DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].SetContrastRedCurrent(fValue);
                            DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].SetContrastGreenCurrent(fValue);
                            DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].SetContrastBlueCurrent(fValue);

                            DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].Set3DFullScreenContrastRedCurrent(fValue);
                            DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].Set3DFullScreenContrastGreenCurrent(fValue);
                            DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].Set3DFullScreenContrastBlueCurrent(fValue);

                            fRequested = this.sDisplaysColour2.Desktop.Control.Requested;
                            fRequested.Contrast_Red = DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].GetContrastRedCurrent();
                            fRequested.Contrast_Green = DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].GetContrastGreenCurrent();
                            fRequested.Contrast_Blue = DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].GetContrastBlueCurrent();

                            this.sDisplaysColour2.Desktop.Control.Requested = fRequested;

                            fRequested = this.sDisplaysColour2.FullScreen3D.Control.Requested;
                            fRequested.Contrast_Red = DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].Get3DFullScreenContrastRedCurrent();
                            fRequested.Contrast_Green = DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].Get3DFullScreenContrastGreenCurrent();
                            fRequested.Contrast_Blue = DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].Get3DFullScreenContrastBlueCurrent();

                            this.sDisplaysColour2.FullScreen3D.Control.Requested = fRequested;

                            // One Put sends both contrast requests.
                            this.sDisplaysColour2.IAspect.Put(this.sDisplaysColour2);

                            Brightness = this.sDisplaysColour2.Desktop.Control.Requested.Brightness_Red;
                            // Contrast becomes 1.5 for a slider value of 150.
                            Contrast = this.sDisplaysColour2.Desktop.Control.Requested.Contrast_Red;
                            Gamma = this.sDisplaysColour2.Desktop.Control.Requested.Gamma_Red;
                        }
                        ConvertParameters(DesktopAttribute[0].GetNSelectedItem());
                        // Contrast comes from the slider as a percent, so 150 becomes a factor of
                        // 1.5.
                        procAmpControl.BCSHSet(this.sDisplaysColour2.Desktop.Control.Requested.Brightness_Red, fValue / 100.0f, Saturation, Hue);
                        // This case does not change gamma, so the cached value from the last Put
                        // or preset is used.
                        procAmpControl.SetOverlayGamma(Gamma);
                        originalBitmap = (System.Drawing.Bitmap)mBitmapSource.Clone(); ;
                        correctedBitmap = UpdateBitmap();
                        pictureBoxPreview.Image = correctedBitmap;
                        pictureBoxPreview.Invalidate();
						break;
					case "trackBarGamma":
						if (this.sDisplaysColour2==null)
						{
							break;
						}
						// Turns the gamma slider's hundredths into the stored float, so 220
						// becomes 2.20.
						fValue = IntToFloat(trackBarGamma.Value);
                        // Compared as floats; an equal gamma skips the Put, but the preview is
                        // still redrawn below.
                        if (this.sDisplaysColour2.Desktop.Control.Requested.Gamma_Red != fValue)
                        {
                            // All six gamma values, desktop and 3D, take the slider value.
                            DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].SetGammaRedCurrent(fValue);
                            DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].SetGammaGreenCurrent(fValue);
                            DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].SetGammaBlueCurrent(fValue);

                            DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].Set3DFullScreenGammaRedCurrent(fValue);
                            DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].Set3DFullScreenGammaGreenCurrent(fValue);
                            DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].Set3DFullScreenGammaBlueCurrent(fValue);
                            fRequested = this.sDisplaysColour2.Desktop.Control.Requested;
                            fRequested.Gamma_Red = DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].GetGammaRedCurrent();
                            fRequested.Gamma_Green = DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].GetGammaGreenCurrent();
                            fRequested.Gamma_Blue = DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].GetGammaBlueCurrent();

                            this.sDisplaysColour2.Desktop.Control.Requested = fRequested;

                            fRequested = this.sDisplaysColour2.FullScreen3D.Control.Requested;
                            fRequested.Gamma_Red = DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].Get3DFullScreenGammaRedCurrent();
                            fRequested.Gamma_Green = DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].Get3DFullScreenGammaGreenCurrent();
                            fRequested.Gamma_Blue = DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].Get3DFullScreenGammaBlueCurrent();

                            this.sDisplaysColour2.FullScreen3D.Control.Requested = fRequested;

                            // One Put sends both gamma requests.
                            this.sDisplaysColour2.IAspect.Put(this.sDisplaysColour2);

                            Brightness = this.sDisplaysColour2.Desktop.Control.Requested.Brightness_Red;
                            Contrast = this.sDisplaysColour2.Desktop.Control.Requested.Contrast_Red;
                            Gamma = this.sDisplaysColour2.Desktop.Control.Requested.Gamma_Red;
                        }
                        ConvertParameters(DesktopAttribute[0].GetNSelectedItem());
						// Uses the cached values refreshed above, so 100 times Brightness gives
						// back the whole brightness number.
						procAmpControl.BCSHSet(100.0f * Brightness, Contrast, Saturation, Hue);
						procAmpControl.SetOverlayGamma(Gamma);
                        originalBitmap = (System.Drawing.Bitmap)mBitmapSource.Clone();
                        correctedBitmap = UpdateBitmap();                       
                        pictureBoxPreview.Image = correctedBitmap;
                        pictureBoxPreview.Invalidate();
						break;
					// A sender with any other name does nothing.
					default:
						break;
				}
            }
        }
        #endregion

        /// <summary>
        /// Scroll only marks that the slider moved. The driver update waits until the mouse or
        /// arrow key is released, so dragging does not send every step.
        /// </summary>
        private void trackbar_Scroll(object sender, EventArgs e)
        {
            // Fires for each step of a drag or key press; trackbar_Event is not called from here.
            valueChanged = true;
        }

        /// <summary>
        /// Only arrow keys commit a pending change; other keys leave it pending.
        /// </summary>
        private void trackbar_KeyUp(object sender, KeyEventArgs e)
        {
            // Key-ups for other keys, such as Tab, keep the change pending until a later release.
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Right ||
                e.KeyCode == Keys.Down || e.KeyCode == Keys.Left)
            {
                if (valueChanged)
                {
                    // sender is the slider that got the key, so its Name chooses the case in
                    // trackbar_Event.
                    trackbar_Event(sender, e);
                    // Cleared after the event, so the next key-up without a new scroll sends
                    // nothing.
                    valueChanged = false;
                }
            }
        }

        /// <summary>
        /// A mouse release after a drag or a click on the slider commits the pending change once.
        /// </summary>
        private void trackbar_MouseUp(object sender, MouseEventArgs e)
        {
            if(valueChanged)
            {
                trackbar_Event(sender, e);
                // Cleared so that a click without a move does not send again.
                valueChanged = false;
            }
        }
		#endregion Event Handlers

		#region Layout and presets

		#region Component initialization
		/// <summary>
		/// Builds both views and reads every designer property from this class's resources by a
		/// "control.Property" key. It wires the radio, combo box, button, slider and Load events;
		/// the sliders start with a Maximum of 3 until Populate sets their real ranges.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GUI_Adv));
			this.rdButtonPhoto = new System.Windows.Forms.RadioButton();
			this.rdButtonOffice = new System.Windows.Forms.RadioButton();
			this.rdButtonGameMode = new System.Windows.Forms.RadioButton();
			this.rdButtonDefault = new System.Windows.Forms.RadioButton();
			this.picBoxPhoto = new System.Windows.Forms.PictureBox();
			this.picBoxOffice = new System.Windows.Forms.PictureBox();
			this.picBoxGameMode = new System.Windows.Forms.PictureBox();
			this.picBoxDefault = new System.Windows.Forms.PictureBox();
			this.cbBoxEFX = new System.Windows.Forms.ComboBox();
			this.gpBoxBefore = new System.Windows.Forms.GroupBox();
			this.picBoxBefore = new System.Windows.Forms.PictureBox();
			this.gpBoxAfter = new System.Windows.Forms.GroupBox();
			this.picBoxAfter = new System.Windows.Forms.PictureBox();
			this.picBoxLogo = new System.Windows.Forms.PictureBox();
			this.gpBoxBasicAll = new System.Windows.Forms.GroupBox();
			this.buttonAdvance = new System.Windows.Forms.Button();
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
			this.SuspendLayout();
			// 
			// rdButtonPhoto
			// 
			this.rdButtonPhoto.AccessibleDescription = ((string)(resources.GetObject("rdButtonPhoto.AccessibleDescription")));
			this.rdButtonPhoto.AccessibleName = ((string)(resources.GetObject("rdButtonPhoto.AccessibleName")));
			this.rdButtonPhoto.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rdButtonPhoto.Anchor")));
			this.rdButtonPhoto.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rdButtonPhoto.Appearance")));
			this.rdButtonPhoto.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rdButtonPhoto.BackgroundImage")));
			this.rdButtonPhoto.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdButtonPhoto.CheckAlign")));
			this.rdButtonPhoto.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rdButtonPhoto.Dock")));
			this.rdButtonPhoto.Enabled = ((bool)(resources.GetObject("rdButtonPhoto.Enabled")));
			this.rdButtonPhoto.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rdButtonPhoto.FlatStyle")));
			this.rdButtonPhoto.Font = ((System.Drawing.Font)(resources.GetObject("rdButtonPhoto.Font")));
			this.rdButtonPhoto.Image = ((System.Drawing.Image)(resources.GetObject("rdButtonPhoto.Image")));
			this.rdButtonPhoto.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdButtonPhoto.ImageAlign")));
			this.rdButtonPhoto.ImageIndex = ((int)(resources.GetObject("rdButtonPhoto.ImageIndex")));
			this.rdButtonPhoto.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rdButtonPhoto.ImeMode")));
			this.rdButtonPhoto.Location = ((System.Drawing.Point)(resources.GetObject("rdButtonPhoto.Location")));
			this.rdButtonPhoto.Name = "rdButtonPhoto";
			this.rdButtonPhoto.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rdButtonPhoto.RightToLeft")));
			this.rdButtonPhoto.Size = ((System.Drawing.Size)(resources.GetObject("rdButtonPhoto.Size")));
			this.rdButtonPhoto.TabIndex = ((int)(resources.GetObject("rdButtonPhoto.TabIndex")));
			this.rdButtonPhoto.Text = resources.GetString("rdButtonPhoto.Text");
			this.rdButtonPhoto.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdButtonPhoto.TextAlign")));
			this.rdButtonPhoto.Visible = ((bool)(resources.GetObject("rdButtonPhoto.Visible")));
			this.rdButtonPhoto.CheckedChanged += new System.EventHandler(this.rdButtonPhoto_CheckedChanged);
			// 
			// rdButtonOffice
			// 
			this.rdButtonOffice.AccessibleDescription = ((string)(resources.GetObject("rdButtonOffice.AccessibleDescription")));
			this.rdButtonOffice.AccessibleName = ((string)(resources.GetObject("rdButtonOffice.AccessibleName")));
			this.rdButtonOffice.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rdButtonOffice.Anchor")));
			this.rdButtonOffice.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rdButtonOffice.Appearance")));
			this.rdButtonOffice.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rdButtonOffice.BackgroundImage")));
			this.rdButtonOffice.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdButtonOffice.CheckAlign")));
			this.rdButtonOffice.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rdButtonOffice.Dock")));
			this.rdButtonOffice.Enabled = ((bool)(resources.GetObject("rdButtonOffice.Enabled")));
			this.rdButtonOffice.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rdButtonOffice.FlatStyle")));
			this.rdButtonOffice.Font = ((System.Drawing.Font)(resources.GetObject("rdButtonOffice.Font")));
			this.rdButtonOffice.Image = ((System.Drawing.Image)(resources.GetObject("rdButtonOffice.Image")));
			this.rdButtonOffice.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdButtonOffice.ImageAlign")));
			this.rdButtonOffice.ImageIndex = ((int)(resources.GetObject("rdButtonOffice.ImageIndex")));
			this.rdButtonOffice.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rdButtonOffice.ImeMode")));
			this.rdButtonOffice.Location = ((System.Drawing.Point)(resources.GetObject("rdButtonOffice.Location")));
			this.rdButtonOffice.Name = "rdButtonOffice";
			this.rdButtonOffice.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rdButtonOffice.RightToLeft")));
			this.rdButtonOffice.Size = ((System.Drawing.Size)(resources.GetObject("rdButtonOffice.Size")));
			this.rdButtonOffice.TabIndex = ((int)(resources.GetObject("rdButtonOffice.TabIndex")));
			this.rdButtonOffice.Text = resources.GetString("rdButtonOffice.Text");
			this.rdButtonOffice.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdButtonOffice.TextAlign")));
			this.rdButtonOffice.Visible = ((bool)(resources.GetObject("rdButtonOffice.Visible")));
			this.rdButtonOffice.CheckedChanged += new System.EventHandler(this.rdButtonOffice_CheckedChanged);
			// 
			// rdButtonGameMode
			// 
			this.rdButtonGameMode.AccessibleDescription = ((string)(resources.GetObject("rdButtonGameMode.AccessibleDescription")));
			this.rdButtonGameMode.AccessibleName = ((string)(resources.GetObject("rdButtonGameMode.AccessibleName")));
			this.rdButtonGameMode.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rdButtonGameMode.Anchor")));
			this.rdButtonGameMode.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rdButtonGameMode.Appearance")));
			this.rdButtonGameMode.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rdButtonGameMode.BackgroundImage")));
			this.rdButtonGameMode.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdButtonGameMode.CheckAlign")));
			this.rdButtonGameMode.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rdButtonGameMode.Dock")));
			this.rdButtonGameMode.Enabled = ((bool)(resources.GetObject("rdButtonGameMode.Enabled")));
			this.rdButtonGameMode.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rdButtonGameMode.FlatStyle")));
			this.rdButtonGameMode.Font = ((System.Drawing.Font)(resources.GetObject("rdButtonGameMode.Font")));
			this.rdButtonGameMode.Image = ((System.Drawing.Image)(resources.GetObject("rdButtonGameMode.Image")));
			this.rdButtonGameMode.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdButtonGameMode.ImageAlign")));
			this.rdButtonGameMode.ImageIndex = ((int)(resources.GetObject("rdButtonGameMode.ImageIndex")));
			this.rdButtonGameMode.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rdButtonGameMode.ImeMode")));
			this.rdButtonGameMode.Location = ((System.Drawing.Point)(resources.GetObject("rdButtonGameMode.Location")));
			this.rdButtonGameMode.Name = "rdButtonGameMode";
			this.rdButtonGameMode.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rdButtonGameMode.RightToLeft")));
			this.rdButtonGameMode.Size = ((System.Drawing.Size)(resources.GetObject("rdButtonGameMode.Size")));
			this.rdButtonGameMode.TabIndex = ((int)(resources.GetObject("rdButtonGameMode.TabIndex")));
			this.rdButtonGameMode.Text = resources.GetString("rdButtonGameMode.Text");
			this.rdButtonGameMode.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdButtonGameMode.TextAlign")));
			this.rdButtonGameMode.Visible = ((bool)(resources.GetObject("rdButtonGameMode.Visible")));
			this.rdButtonGameMode.CheckedChanged += new System.EventHandler(this.rdButtonGameMode_CheckedChanged);
			// 
			// rdButtonDefault
			// 
			this.rdButtonDefault.AccessibleDescription = ((string)(resources.GetObject("rdButtonDefault.AccessibleDescription")));
			this.rdButtonDefault.AccessibleName = ((string)(resources.GetObject("rdButtonDefault.AccessibleName")));
			this.rdButtonDefault.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rdButtonDefault.Anchor")));
			this.rdButtonDefault.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rdButtonDefault.Appearance")));
			this.rdButtonDefault.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rdButtonDefault.BackgroundImage")));
			this.rdButtonDefault.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdButtonDefault.CheckAlign")));
			this.rdButtonDefault.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rdButtonDefault.Dock")));
			this.rdButtonDefault.Enabled = ((bool)(resources.GetObject("rdButtonDefault.Enabled")));
			this.rdButtonDefault.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rdButtonDefault.FlatStyle")));
			this.rdButtonDefault.Font = ((System.Drawing.Font)(resources.GetObject("rdButtonDefault.Font")));
			this.rdButtonDefault.Image = ((System.Drawing.Image)(resources.GetObject("rdButtonDefault.Image")));
			this.rdButtonDefault.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdButtonDefault.ImageAlign")));
			this.rdButtonDefault.ImageIndex = ((int)(resources.GetObject("rdButtonDefault.ImageIndex")));
			this.rdButtonDefault.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rdButtonDefault.ImeMode")));
			this.rdButtonDefault.Location = ((System.Drawing.Point)(resources.GetObject("rdButtonDefault.Location")));
			this.rdButtonDefault.Name = "rdButtonDefault";
			this.rdButtonDefault.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rdButtonDefault.RightToLeft")));
			this.rdButtonDefault.Size = ((System.Drawing.Size)(resources.GetObject("rdButtonDefault.Size")));
			this.rdButtonDefault.TabIndex = ((int)(resources.GetObject("rdButtonDefault.TabIndex")));
			this.rdButtonDefault.Text = resources.GetString("rdButtonDefault.Text");
			this.rdButtonDefault.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdButtonDefault.TextAlign")));
			this.rdButtonDefault.Visible = ((bool)(resources.GetObject("rdButtonDefault.Visible")));
			this.rdButtonDefault.CheckedChanged += new System.EventHandler(this.rdButtonDefault_CheckedChanged);
			// 
			// picBoxPhoto
			// 
			this.picBoxPhoto.AccessibleDescription = ((string)(resources.GetObject("picBoxPhoto.AccessibleDescription")));
			this.picBoxPhoto.AccessibleName = ((string)(resources.GetObject("picBoxPhoto.AccessibleName")));
			this.picBoxPhoto.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("picBoxPhoto.Anchor")));
			this.picBoxPhoto.BackColor = System.Drawing.Color.Transparent;
			this.picBoxPhoto.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picBoxPhoto.BackgroundImage")));
			this.picBoxPhoto.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("picBoxPhoto.Dock")));
			this.picBoxPhoto.Enabled = ((bool)(resources.GetObject("picBoxPhoto.Enabled")));
			this.picBoxPhoto.Font = ((System.Drawing.Font)(resources.GetObject("picBoxPhoto.Font")));
			this.picBoxPhoto.Image = ((System.Drawing.Image)(resources.GetObject("picBoxPhoto.Image")));
			this.picBoxPhoto.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("picBoxPhoto.ImeMode")));
			this.picBoxPhoto.Location = ((System.Drawing.Point)(resources.GetObject("picBoxPhoto.Location")));
			this.picBoxPhoto.Name = "picBoxPhoto";
			this.picBoxPhoto.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("picBoxPhoto.RightToLeft")));
			this.picBoxPhoto.Size = ((System.Drawing.Size)(resources.GetObject("picBoxPhoto.Size")));
			this.picBoxPhoto.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("picBoxPhoto.SizeMode")));
			this.picBoxPhoto.TabIndex = ((int)(resources.GetObject("picBoxPhoto.TabIndex")));
			this.picBoxPhoto.TabStop = false;
			this.picBoxPhoto.Text = resources.GetString("picBoxPhoto.Text");
			this.picBoxPhoto.Visible = ((bool)(resources.GetObject("picBoxPhoto.Visible")));
			// 
			// picBoxOffice
			// 
			this.picBoxOffice.AccessibleDescription = ((string)(resources.GetObject("picBoxOffice.AccessibleDescription")));
			this.picBoxOffice.AccessibleName = ((string)(resources.GetObject("picBoxOffice.AccessibleName")));
			this.picBoxOffice.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("picBoxOffice.Anchor")));
			this.picBoxOffice.BackColor = System.Drawing.Color.Transparent;
			this.picBoxOffice.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picBoxOffice.BackgroundImage")));
			this.picBoxOffice.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("picBoxOffice.Dock")));
			this.picBoxOffice.Enabled = ((bool)(resources.GetObject("picBoxOffice.Enabled")));
			this.picBoxOffice.Font = ((System.Drawing.Font)(resources.GetObject("picBoxOffice.Font")));
			this.picBoxOffice.Image = ((System.Drawing.Image)(resources.GetObject("picBoxOffice.Image")));
			this.picBoxOffice.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("picBoxOffice.ImeMode")));
			this.picBoxOffice.Location = ((System.Drawing.Point)(resources.GetObject("picBoxOffice.Location")));
			this.picBoxOffice.Name = "picBoxOffice";
			this.picBoxOffice.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("picBoxOffice.RightToLeft")));
			this.picBoxOffice.Size = ((System.Drawing.Size)(resources.GetObject("picBoxOffice.Size")));
			this.picBoxOffice.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("picBoxOffice.SizeMode")));
			this.picBoxOffice.TabIndex = ((int)(resources.GetObject("picBoxOffice.TabIndex")));
			this.picBoxOffice.TabStop = false;
			this.picBoxOffice.Text = resources.GetString("picBoxOffice.Text");
			this.picBoxOffice.Visible = ((bool)(resources.GetObject("picBoxOffice.Visible")));
			// 
			// picBoxGameMode
			// 
			this.picBoxGameMode.AccessibleDescription = ((string)(resources.GetObject("picBoxGameMode.AccessibleDescription")));
			this.picBoxGameMode.AccessibleName = ((string)(resources.GetObject("picBoxGameMode.AccessibleName")));
			this.picBoxGameMode.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("picBoxGameMode.Anchor")));
			this.picBoxGameMode.BackColor = System.Drawing.Color.Transparent;
			this.picBoxGameMode.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picBoxGameMode.BackgroundImage")));
			this.picBoxGameMode.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("picBoxGameMode.Dock")));
			this.picBoxGameMode.Enabled = ((bool)(resources.GetObject("picBoxGameMode.Enabled")));
			this.picBoxGameMode.Font = ((System.Drawing.Font)(resources.GetObject("picBoxGameMode.Font")));
			this.picBoxGameMode.Image = ((System.Drawing.Image)(resources.GetObject("picBoxGameMode.Image")));
			this.picBoxGameMode.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("picBoxGameMode.ImeMode")));
			this.picBoxGameMode.Location = ((System.Drawing.Point)(resources.GetObject("picBoxGameMode.Location")));
			this.picBoxGameMode.Name = "picBoxGameMode";
			this.picBoxGameMode.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("picBoxGameMode.RightToLeft")));
			this.picBoxGameMode.Size = ((System.Drawing.Size)(resources.GetObject("picBoxGameMode.Size")));
			this.picBoxGameMode.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("picBoxGameMode.SizeMode")));
			this.picBoxGameMode.TabIndex = ((int)(resources.GetObject("picBoxGameMode.TabIndex")));
			this.picBoxGameMode.TabStop = false;
			this.picBoxGameMode.Text = resources.GetString("picBoxGameMode.Text");
			this.picBoxGameMode.Visible = ((bool)(resources.GetObject("picBoxGameMode.Visible")));
			// 
			// picBoxDefault
			// 
			this.picBoxDefault.AccessibleDescription = ((string)(resources.GetObject("picBoxDefault.AccessibleDescription")));
			this.picBoxDefault.AccessibleName = ((string)(resources.GetObject("picBoxDefault.AccessibleName")));
			this.picBoxDefault.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("picBoxDefault.Anchor")));
			this.picBoxDefault.BackColor = System.Drawing.Color.Transparent;
			this.picBoxDefault.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picBoxDefault.BackgroundImage")));
			this.picBoxDefault.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("picBoxDefault.Dock")));
			this.picBoxDefault.Enabled = ((bool)(resources.GetObject("picBoxDefault.Enabled")));
			this.picBoxDefault.Font = ((System.Drawing.Font)(resources.GetObject("picBoxDefault.Font")));
			this.picBoxDefault.Image = ((System.Drawing.Image)(resources.GetObject("picBoxDefault.Image")));
			this.picBoxDefault.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("picBoxDefault.ImeMode")));
			this.picBoxDefault.Location = ((System.Drawing.Point)(resources.GetObject("picBoxDefault.Location")));
			this.picBoxDefault.Name = "picBoxDefault";
			this.picBoxDefault.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("picBoxDefault.RightToLeft")));
			this.picBoxDefault.Size = ((System.Drawing.Size)(resources.GetObject("picBoxDefault.Size")));
			this.picBoxDefault.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("picBoxDefault.SizeMode")));
			this.picBoxDefault.TabIndex = ((int)(resources.GetObject("picBoxDefault.TabIndex")));
			this.picBoxDefault.TabStop = false;
			this.picBoxDefault.Text = resources.GetString("picBoxDefault.Text");
			this.picBoxDefault.Visible = ((bool)(resources.GetObject("picBoxDefault.Visible")));
			// 
			// cbBoxEFX
			// 
			this.cbBoxEFX.AccessibleDescription = ((string)(resources.GetObject("cbBoxEFX.AccessibleDescription")));
			this.cbBoxEFX.AccessibleName = ((string)(resources.GetObject("cbBoxEFX.AccessibleName")));
			this.cbBoxEFX.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbBoxEFX.Anchor")));
			this.cbBoxEFX.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbBoxEFX.BackgroundImage")));
			this.cbBoxEFX.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbBoxEFX.Dock")));
			this.cbBoxEFX.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbBoxEFX.Enabled = ((bool)(resources.GetObject("cbBoxEFX.Enabled")));
			this.cbBoxEFX.Font = ((System.Drawing.Font)(resources.GetObject("cbBoxEFX.Font")));
			this.cbBoxEFX.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbBoxEFX.ImeMode")));
			this.cbBoxEFX.IntegralHeight = ((bool)(resources.GetObject("cbBoxEFX.IntegralHeight")));
			this.cbBoxEFX.ItemHeight = ((int)(resources.GetObject("cbBoxEFX.ItemHeight")));
			this.cbBoxEFX.Location = ((System.Drawing.Point)(resources.GetObject("cbBoxEFX.Location")));
			this.cbBoxEFX.MaxDropDownItems = ((int)(resources.GetObject("cbBoxEFX.MaxDropDownItems")));
			this.cbBoxEFX.MaxLength = ((int)(resources.GetObject("cbBoxEFX.MaxLength")));
			this.cbBoxEFX.Name = "cbBoxEFX";
			this.cbBoxEFX.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbBoxEFX.RightToLeft")));
			this.cbBoxEFX.Size = ((System.Drawing.Size)(resources.GetObject("cbBoxEFX.Size")));
			this.cbBoxEFX.TabIndex = ((int)(resources.GetObject("cbBoxEFX.TabIndex")));
			this.cbBoxEFX.Text = resources.GetString("cbBoxEFX.Text");
			this.cbBoxEFX.Visible = ((bool)(resources.GetObject("cbBoxEFX.Visible")));
			this.cbBoxEFX.SelectedIndexChanged += new System.EventHandler(this.cbBoxEFX_SelectedIndexChanged);
			// 
			// gpBoxBefore
			// 
			this.gpBoxBefore.AccessibleDescription = ((string)(resources.GetObject("gpBoxBefore.AccessibleDescription")));
			this.gpBoxBefore.AccessibleName = ((string)(resources.GetObject("gpBoxBefore.AccessibleName")));
			this.gpBoxBefore.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gpBoxBefore.Anchor")));
			this.gpBoxBefore.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gpBoxBefore.BackgroundImage")));
			this.gpBoxBefore.Controls.Add(this.picBoxBefore);
			this.gpBoxBefore.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("gpBoxBefore.Dock")));
			this.gpBoxBefore.Enabled = ((bool)(resources.GetObject("gpBoxBefore.Enabled")));
			this.gpBoxBefore.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.gpBoxBefore.Font = ((System.Drawing.Font)(resources.GetObject("gpBoxBefore.Font")));
			this.gpBoxBefore.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gpBoxBefore.ImeMode")));
			this.gpBoxBefore.Location = ((System.Drawing.Point)(resources.GetObject("gpBoxBefore.Location")));
			this.gpBoxBefore.Name = "gpBoxBefore";
			this.gpBoxBefore.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("gpBoxBefore.RightToLeft")));
			this.gpBoxBefore.Size = ((System.Drawing.Size)(resources.GetObject("gpBoxBefore.Size")));
			this.gpBoxBefore.TabIndex = ((int)(resources.GetObject("gpBoxBefore.TabIndex")));
			this.gpBoxBefore.TabStop = false;
			this.gpBoxBefore.Text = resources.GetString("gpBoxBefore.Text");
			this.gpBoxBefore.Visible = ((bool)(resources.GetObject("gpBoxBefore.Visible")));
			// 
			// picBoxBefore
			// 
			this.picBoxBefore.AccessibleDescription = ((string)(resources.GetObject("picBoxBefore.AccessibleDescription")));
			this.picBoxBefore.AccessibleName = ((string)(resources.GetObject("picBoxBefore.AccessibleName")));
			this.picBoxBefore.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("picBoxBefore.Anchor")));
			this.picBoxBefore.BackColor = System.Drawing.Color.Transparent;
			this.picBoxBefore.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picBoxBefore.BackgroundImage")));
			this.picBoxBefore.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("picBoxBefore.Dock")));
			this.picBoxBefore.Enabled = ((bool)(resources.GetObject("picBoxBefore.Enabled")));
			this.picBoxBefore.Font = ((System.Drawing.Font)(resources.GetObject("picBoxBefore.Font")));
			this.picBoxBefore.Image = ((System.Drawing.Image)(resources.GetObject("picBoxBefore.Image")));
			this.picBoxBefore.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("picBoxBefore.ImeMode")));
			this.picBoxBefore.Location = ((System.Drawing.Point)(resources.GetObject("picBoxBefore.Location")));
			this.picBoxBefore.Name = "picBoxBefore";
			this.picBoxBefore.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("picBoxBefore.RightToLeft")));
			this.picBoxBefore.Size = ((System.Drawing.Size)(resources.GetObject("picBoxBefore.Size")));
			this.picBoxBefore.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("picBoxBefore.SizeMode")));
			this.picBoxBefore.TabIndex = ((int)(resources.GetObject("picBoxBefore.TabIndex")));
			this.picBoxBefore.TabStop = false;
			this.picBoxBefore.Text = resources.GetString("picBoxBefore.Text");
			this.picBoxBefore.Visible = ((bool)(resources.GetObject("picBoxBefore.Visible")));
			// 
			// gpBoxAfter
			// 
			this.gpBoxAfter.AccessibleDescription = ((string)(resources.GetObject("gpBoxAfter.AccessibleDescription")));
			this.gpBoxAfter.AccessibleName = ((string)(resources.GetObject("gpBoxAfter.AccessibleName")));
			this.gpBoxAfter.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gpBoxAfter.Anchor")));
			this.gpBoxAfter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gpBoxAfter.BackgroundImage")));
			this.gpBoxAfter.Controls.Add(this.picBoxAfter);
			this.gpBoxAfter.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("gpBoxAfter.Dock")));
			this.gpBoxAfter.Enabled = ((bool)(resources.GetObject("gpBoxAfter.Enabled")));
			this.gpBoxAfter.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.gpBoxAfter.Font = ((System.Drawing.Font)(resources.GetObject("gpBoxAfter.Font")));
			this.gpBoxAfter.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gpBoxAfter.ImeMode")));
			this.gpBoxAfter.Location = ((System.Drawing.Point)(resources.GetObject("gpBoxAfter.Location")));
			this.gpBoxAfter.Name = "gpBoxAfter";
			this.gpBoxAfter.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("gpBoxAfter.RightToLeft")));
			this.gpBoxAfter.Size = ((System.Drawing.Size)(resources.GetObject("gpBoxAfter.Size")));
			this.gpBoxAfter.TabIndex = ((int)(resources.GetObject("gpBoxAfter.TabIndex")));
			this.gpBoxAfter.TabStop = false;
			this.gpBoxAfter.Text = resources.GetString("gpBoxAfter.Text");
			this.gpBoxAfter.Visible = ((bool)(resources.GetObject("gpBoxAfter.Visible")));
			// 
			// picBoxAfter
			// 
			this.picBoxAfter.AccessibleDescription = ((string)(resources.GetObject("picBoxAfter.AccessibleDescription")));
			this.picBoxAfter.AccessibleName = ((string)(resources.GetObject("picBoxAfter.AccessibleName")));
			this.picBoxAfter.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("picBoxAfter.Anchor")));
			this.picBoxAfter.BackColor = System.Drawing.Color.Transparent;
			this.picBoxAfter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picBoxAfter.BackgroundImage")));
			this.picBoxAfter.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("picBoxAfter.Dock")));
			this.picBoxAfter.Enabled = ((bool)(resources.GetObject("picBoxAfter.Enabled")));
			this.picBoxAfter.Font = ((System.Drawing.Font)(resources.GetObject("picBoxAfter.Font")));
			this.picBoxAfter.Image = ((System.Drawing.Image)(resources.GetObject("picBoxAfter.Image")));
			this.picBoxAfter.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("picBoxAfter.ImeMode")));
			this.picBoxAfter.Location = ((System.Drawing.Point)(resources.GetObject("picBoxAfter.Location")));
			this.picBoxAfter.Name = "picBoxAfter";
			this.picBoxAfter.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("picBoxAfter.RightToLeft")));
			this.picBoxAfter.Size = ((System.Drawing.Size)(resources.GetObject("picBoxAfter.Size")));
			this.picBoxAfter.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("picBoxAfter.SizeMode")));
			this.picBoxAfter.TabIndex = ((int)(resources.GetObject("picBoxAfter.TabIndex")));
			this.picBoxAfter.TabStop = false;
			this.picBoxAfter.Text = resources.GetString("picBoxAfter.Text");
			this.picBoxAfter.Visible = ((bool)(resources.GetObject("picBoxAfter.Visible")));
			// 
			// picBoxLogo
			// 
			this.picBoxLogo.AccessibleDescription = ((string)(resources.GetObject("picBoxLogo.AccessibleDescription")));
			this.picBoxLogo.AccessibleName = ((string)(resources.GetObject("picBoxLogo.AccessibleName")));
			this.picBoxLogo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("picBoxLogo.Anchor")));
			this.picBoxLogo.BackColor = System.Drawing.Color.Transparent;
			this.picBoxLogo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picBoxLogo.BackgroundImage")));
			this.picBoxLogo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("picBoxLogo.Dock")));
			this.picBoxLogo.Enabled = ((bool)(resources.GetObject("picBoxLogo.Enabled")));
			this.picBoxLogo.Font = ((System.Drawing.Font)(resources.GetObject("picBoxLogo.Font")));
			this.picBoxLogo.Image = ((System.Drawing.Image)(resources.GetObject("picBoxLogo.Image")));
			this.picBoxLogo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("picBoxLogo.ImeMode")));
			this.picBoxLogo.Location = ((System.Drawing.Point)(resources.GetObject("picBoxLogo.Location")));
			this.picBoxLogo.Name = "picBoxLogo";
			this.picBoxLogo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("picBoxLogo.RightToLeft")));
			this.picBoxLogo.Size = ((System.Drawing.Size)(resources.GetObject("picBoxLogo.Size")));
			this.picBoxLogo.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("picBoxLogo.SizeMode")));
			this.picBoxLogo.TabIndex = ((int)(resources.GetObject("picBoxLogo.TabIndex")));
			this.picBoxLogo.TabStop = false;
			this.picBoxLogo.Text = resources.GetString("picBoxLogo.Text");
			this.picBoxLogo.Visible = ((bool)(resources.GetObject("picBoxLogo.Visible")));
			// 
			// gpBoxBasicAll
			// 
			this.gpBoxBasicAll.AccessibleDescription = ((string)(resources.GetObject("gpBoxBasicAll.AccessibleDescription")));
			this.gpBoxBasicAll.AccessibleName = ((string)(resources.GetObject("gpBoxBasicAll.AccessibleName")));
			this.gpBoxBasicAll.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gpBoxBasicAll.Anchor")));
			this.gpBoxBasicAll.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gpBoxBasicAll.BackgroundImage")));
			this.gpBoxBasicAll.Controls.Add(this.buttonAdvance);
			this.gpBoxBasicAll.Controls.Add(this.picBoxLogo);
			this.gpBoxBasicAll.Controls.Add(this.gpBoxBefore);
			this.gpBoxBasicAll.Controls.Add(this.cbBoxEFX);
			this.gpBoxBasicAll.Controls.Add(this.picBoxDefault);
			this.gpBoxBasicAll.Controls.Add(this.picBoxGameMode);
			this.gpBoxBasicAll.Controls.Add(this.picBoxOffice);
			this.gpBoxBasicAll.Controls.Add(this.picBoxPhoto);
			this.gpBoxBasicAll.Controls.Add(this.rdButtonDefault);
			this.gpBoxBasicAll.Controls.Add(this.rdButtonGameMode);
			this.gpBoxBasicAll.Controls.Add(this.rdButtonOffice);
			this.gpBoxBasicAll.Controls.Add(this.rdButtonPhoto);
			this.gpBoxBasicAll.Controls.Add(this.gpBoxAfter);
			this.gpBoxBasicAll.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("gpBoxBasicAll.Dock")));
			this.gpBoxBasicAll.Enabled = ((bool)(resources.GetObject("gpBoxBasicAll.Enabled")));
			this.gpBoxBasicAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.gpBoxBasicAll.Font = ((System.Drawing.Font)(resources.GetObject("gpBoxBasicAll.Font")));
			this.gpBoxBasicAll.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gpBoxBasicAll.ImeMode")));
			this.gpBoxBasicAll.Location = ((System.Drawing.Point)(resources.GetObject("gpBoxBasicAll.Location")));
			this.gpBoxBasicAll.Name = "gpBoxBasicAll";
			this.gpBoxBasicAll.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("gpBoxBasicAll.RightToLeft")));
			this.gpBoxBasicAll.Size = ((System.Drawing.Size)(resources.GetObject("gpBoxBasicAll.Size")));
			this.gpBoxBasicAll.TabIndex = ((int)(resources.GetObject("gpBoxBasicAll.TabIndex")));
			this.gpBoxBasicAll.TabStop = false;
			this.gpBoxBasicAll.Text = resources.GetString("gpBoxBasicAll.Text");
			this.gpBoxBasicAll.Visible = ((bool)(resources.GetObject("gpBoxBasicAll.Visible")));
			// 
			// buttonAdvance
			// 
			this.buttonAdvance.AccessibleDescription = ((string)(resources.GetObject("buttonAdvance.AccessibleDescription")));
			this.buttonAdvance.AccessibleName = ((string)(resources.GetObject("buttonAdvance.AccessibleName")));
			this.buttonAdvance.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonAdvance.Anchor")));
			this.buttonAdvance.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonAdvance.BackgroundImage")));
			this.buttonAdvance.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonAdvance.Dock")));
			this.buttonAdvance.Enabled = ((bool)(resources.GetObject("buttonAdvance.Enabled")));
			this.buttonAdvance.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonAdvance.FlatStyle")));
			this.buttonAdvance.Font = ((System.Drawing.Font)(resources.GetObject("buttonAdvance.Font")));
			this.buttonAdvance.Image = ((System.Drawing.Image)(resources.GetObject("buttonAdvance.Image")));
			this.buttonAdvance.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonAdvance.ImageAlign")));
			this.buttonAdvance.ImageIndex = ((int)(resources.GetObject("buttonAdvance.ImageIndex")));
			this.buttonAdvance.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonAdvance.ImeMode")));
			this.buttonAdvance.Location = ((System.Drawing.Point)(resources.GetObject("buttonAdvance.Location")));
			this.buttonAdvance.Name = "buttonAdvance";
			this.buttonAdvance.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonAdvance.RightToLeft")));
			this.buttonAdvance.Size = ((System.Drawing.Size)(resources.GetObject("buttonAdvance.Size")));
			this.buttonAdvance.TabIndex = ((int)(resources.GetObject("buttonAdvance.TabIndex")));
			this.buttonAdvance.Text = resources.GetString("buttonAdvance.Text");
			this.buttonAdvance.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonAdvance.TextAlign")));
			this.buttonAdvance.Visible = ((bool)(resources.GetObject("buttonAdvance.Visible")));
			this.buttonAdvance.Click += new System.EventHandler(this.buttonAdvance_Click);
			// 
			// gpBoxAdvanceAll
			// 
			this.gpBoxAdvanceAll.AccessibleDescription = ((string)(resources.GetObject("gpBoxAdvanceAll.AccessibleDescription")));
			this.gpBoxAdvanceAll.AccessibleName = ((string)(resources.GetObject("gpBoxAdvanceAll.AccessibleName")));
			this.gpBoxAdvanceAll.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gpBoxAdvanceAll.Anchor")));
			this.gpBoxAdvanceAll.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gpBoxAdvanceAll.BackgroundImage")));
			this.gpBoxAdvanceAll.Controls.Add(this.buttonBasic);
			this.gpBoxAdvanceAll.Controls.Add(this.groupBoxPreview);
			this.gpBoxAdvanceAll.Controls.Add(this.groupBoxBrightness);
			this.gpBoxAdvanceAll.Controls.Add(this.groupBoxContrast);
			this.gpBoxAdvanceAll.Controls.Add(this.groupBoxGamma);
			this.gpBoxAdvanceAll.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("gpBoxAdvanceAll.Dock")));
			this.gpBoxAdvanceAll.Enabled = ((bool)(resources.GetObject("gpBoxAdvanceAll.Enabled")));
			this.gpBoxAdvanceAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.gpBoxAdvanceAll.Font = ((System.Drawing.Font)(resources.GetObject("gpBoxAdvanceAll.Font")));
			this.gpBoxAdvanceAll.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gpBoxAdvanceAll.ImeMode")));
			this.gpBoxAdvanceAll.Location = ((System.Drawing.Point)(resources.GetObject("gpBoxAdvanceAll.Location")));
			this.gpBoxAdvanceAll.Name = "gpBoxAdvanceAll";
			this.gpBoxAdvanceAll.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("gpBoxAdvanceAll.RightToLeft")));
			this.gpBoxAdvanceAll.Size = ((System.Drawing.Size)(resources.GetObject("gpBoxAdvanceAll.Size")));
			this.gpBoxAdvanceAll.TabIndex = ((int)(resources.GetObject("gpBoxAdvanceAll.TabIndex")));
			this.gpBoxAdvanceAll.TabStop = false;
			this.gpBoxAdvanceAll.Text = resources.GetString("gpBoxAdvanceAll.Text");
			this.gpBoxAdvanceAll.Visible = ((bool)(resources.GetObject("gpBoxAdvanceAll.Visible")));
			// 
			// buttonBasic
			// 
			this.buttonBasic.AccessibleDescription = ((string)(resources.GetObject("buttonBasic.AccessibleDescription")));
			this.buttonBasic.AccessibleName = ((string)(resources.GetObject("buttonBasic.AccessibleName")));
			this.buttonBasic.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonBasic.Anchor")));
			this.buttonBasic.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonBasic.BackgroundImage")));
			this.buttonBasic.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonBasic.Dock")));
			this.buttonBasic.Enabled = ((bool)(resources.GetObject("buttonBasic.Enabled")));
			this.buttonBasic.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonBasic.FlatStyle")));
			this.buttonBasic.Font = ((System.Drawing.Font)(resources.GetObject("buttonBasic.Font")));
			this.buttonBasic.Image = ((System.Drawing.Image)(resources.GetObject("buttonBasic.Image")));
			this.buttonBasic.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonBasic.ImageAlign")));
			this.buttonBasic.ImageIndex = ((int)(resources.GetObject("buttonBasic.ImageIndex")));
			this.buttonBasic.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonBasic.ImeMode")));
			this.buttonBasic.Location = ((System.Drawing.Point)(resources.GetObject("buttonBasic.Location")));
			this.buttonBasic.Name = "buttonBasic";
			this.buttonBasic.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonBasic.RightToLeft")));
			this.buttonBasic.Size = ((System.Drawing.Size)(resources.GetObject("buttonBasic.Size")));
			this.buttonBasic.TabIndex = ((int)(resources.GetObject("buttonBasic.TabIndex")));
			this.buttonBasic.Text = resources.GetString("buttonBasic.Text");
			this.buttonBasic.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonBasic.TextAlign")));
			this.buttonBasic.Visible = ((bool)(resources.GetObject("buttonBasic.Visible")));
			this.buttonBasic.Click += new System.EventHandler(this.buttonBasic_Click);
			// 
			// groupBoxPreview
			// 
			this.groupBoxPreview.AccessibleDescription = ((string)(resources.GetObject("groupBoxPreview.AccessibleDescription")));
			this.groupBoxPreview.AccessibleName = ((string)(resources.GetObject("groupBoxPreview.AccessibleName")));
			this.groupBoxPreview.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxPreview.Anchor")));
			this.groupBoxPreview.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxPreview.BackgroundImage")));
			this.groupBoxPreview.Controls.Add(this.pictureBoxPreview);
			this.groupBoxPreview.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxPreview.Dock")));
			this.groupBoxPreview.Enabled = ((bool)(resources.GetObject("groupBoxPreview.Enabled")));
			this.groupBoxPreview.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxPreview.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxPreview.Font")));
			this.groupBoxPreview.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxPreview.ImeMode")));
			this.groupBoxPreview.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxPreview.Location")));
			this.groupBoxPreview.Name = "groupBoxPreview";
			this.groupBoxPreview.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxPreview.RightToLeft")));
			this.groupBoxPreview.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxPreview.Size")));
			this.groupBoxPreview.TabIndex = ((int)(resources.GetObject("groupBoxPreview.TabIndex")));
			this.groupBoxPreview.TabStop = false;
			this.groupBoxPreview.Text = resources.GetString("groupBoxPreview.Text");
			this.groupBoxPreview.Visible = ((bool)(resources.GetObject("groupBoxPreview.Visible")));
			// 
			// pictureBoxPreview
			// 
			this.pictureBoxPreview.AccessibleDescription = ((string)(resources.GetObject("pictureBoxPreview.AccessibleDescription")));
			this.pictureBoxPreview.AccessibleName = ((string)(resources.GetObject("pictureBoxPreview.AccessibleName")));
			this.pictureBoxPreview.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureBoxPreview.Anchor")));
			this.pictureBoxPreview.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxPreview.BackgroundImage")));
			this.pictureBoxPreview.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureBoxPreview.Dock")));
			this.pictureBoxPreview.Enabled = ((bool)(resources.GetObject("pictureBoxPreview.Enabled")));
			this.pictureBoxPreview.Font = ((System.Drawing.Font)(resources.GetObject("pictureBoxPreview.Font")));
			this.pictureBoxPreview.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxPreview.Image")));
			this.pictureBoxPreview.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureBoxPreview.ImeMode")));
			this.pictureBoxPreview.Location = ((System.Drawing.Point)(resources.GetObject("pictureBoxPreview.Location")));
			this.pictureBoxPreview.Name = "pictureBoxPreview";
			this.pictureBoxPreview.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBoxPreview.RightToLeft")));
			this.pictureBoxPreview.Size = ((System.Drawing.Size)(resources.GetObject("pictureBoxPreview.Size")));
			this.pictureBoxPreview.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBoxPreview.SizeMode")));
			this.pictureBoxPreview.TabIndex = ((int)(resources.GetObject("pictureBoxPreview.TabIndex")));
			this.pictureBoxPreview.TabStop = false;
			this.pictureBoxPreview.Text = resources.GetString("pictureBoxPreview.Text");
			this.pictureBoxPreview.Visible = ((bool)(resources.GetObject("pictureBoxPreview.Visible")));
			// 
			// groupBoxBrightness
			// 
			this.groupBoxBrightness.AccessibleDescription = ((string)(resources.GetObject("groupBoxBrightness.AccessibleDescription")));
			this.groupBoxBrightness.AccessibleName = ((string)(resources.GetObject("groupBoxBrightness.AccessibleName")));
			this.groupBoxBrightness.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxBrightness.Anchor")));
			this.groupBoxBrightness.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxBrightness.BackgroundImage")));
			this.groupBoxBrightness.Controls.Add(this.lblstrBrightness);
			this.groupBoxBrightness.Controls.Add(this.lblstrBrightnessMax);
			this.groupBoxBrightness.Controls.Add(this.lblstrBrightnessMin);
			this.groupBoxBrightness.Controls.Add(this.trackBarBrightness);
			this.groupBoxBrightness.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxBrightness.Dock")));
			this.groupBoxBrightness.Enabled = ((bool)(resources.GetObject("groupBoxBrightness.Enabled")));
			this.groupBoxBrightness.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxBrightness.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxBrightness.Font")));
			this.groupBoxBrightness.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxBrightness.ImeMode")));
			this.groupBoxBrightness.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxBrightness.Location")));
			this.groupBoxBrightness.Name = "groupBoxBrightness";
			this.groupBoxBrightness.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxBrightness.RightToLeft")));
			this.groupBoxBrightness.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxBrightness.Size")));
			this.groupBoxBrightness.TabIndex = ((int)(resources.GetObject("groupBoxBrightness.TabIndex")));
			this.groupBoxBrightness.TabStop = false;
			this.groupBoxBrightness.Text = resources.GetString("groupBoxBrightness.Text");
			this.groupBoxBrightness.Visible = ((bool)(resources.GetObject("groupBoxBrightness.Visible")));
			// 
			// lblstrBrightness
			// 
			this.lblstrBrightness.AccessibleDescription = ((string)(resources.GetObject("lblstrBrightness.AccessibleDescription")));
			this.lblstrBrightness.AccessibleName = ((string)(resources.GetObject("lblstrBrightness.AccessibleName")));
			this.lblstrBrightness.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrBrightness.Anchor")));
			this.lblstrBrightness.AutoSize = ((bool)(resources.GetObject("lblstrBrightness.AutoSize")));
			this.lblstrBrightness.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrBrightness.Dock")));
			this.lblstrBrightness.Enabled = ((bool)(resources.GetObject("lblstrBrightness.Enabled")));
			this.lblstrBrightness.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblstrBrightness.Font = ((System.Drawing.Font)(resources.GetObject("lblstrBrightness.Font")));
			this.lblstrBrightness.Image = ((System.Drawing.Image)(resources.GetObject("lblstrBrightness.Image")));
			this.lblstrBrightness.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrBrightness.ImageAlign")));
			this.lblstrBrightness.ImageIndex = ((int)(resources.GetObject("lblstrBrightness.ImageIndex")));
			this.lblstrBrightness.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrBrightness.ImeMode")));
			this.lblstrBrightness.Location = ((System.Drawing.Point)(resources.GetObject("lblstrBrightness.Location")));
			this.lblstrBrightness.Name = "lblstrBrightness";
			this.lblstrBrightness.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrBrightness.RightToLeft")));
			this.lblstrBrightness.Size = ((System.Drawing.Size)(resources.GetObject("lblstrBrightness.Size")));
			this.lblstrBrightness.TabIndex = ((int)(resources.GetObject("lblstrBrightness.TabIndex")));
			this.lblstrBrightness.Text = resources.GetString("lblstrBrightness.Text");
			this.lblstrBrightness.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrBrightness.TextAlign")));
			this.lblstrBrightness.Visible = ((bool)(resources.GetObject("lblstrBrightness.Visible")));
			// 
			// lblstrBrightnessMax
			// 
			this.lblstrBrightnessMax.AccessibleDescription = ((string)(resources.GetObject("lblstrBrightnessMax.AccessibleDescription")));
			this.lblstrBrightnessMax.AccessibleName = ((string)(resources.GetObject("lblstrBrightnessMax.AccessibleName")));
			this.lblstrBrightnessMax.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrBrightnessMax.Anchor")));
			this.lblstrBrightnessMax.AutoSize = ((bool)(resources.GetObject("lblstrBrightnessMax.AutoSize")));
			this.lblstrBrightnessMax.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrBrightnessMax.Dock")));
			this.lblstrBrightnessMax.Enabled = ((bool)(resources.GetObject("lblstrBrightnessMax.Enabled")));
			this.lblstrBrightnessMax.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblstrBrightnessMax.Font = ((System.Drawing.Font)(resources.GetObject("lblstrBrightnessMax.Font")));
			this.lblstrBrightnessMax.Image = ((System.Drawing.Image)(resources.GetObject("lblstrBrightnessMax.Image")));
			this.lblstrBrightnessMax.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrBrightnessMax.ImageAlign")));
			this.lblstrBrightnessMax.ImageIndex = ((int)(resources.GetObject("lblstrBrightnessMax.ImageIndex")));
			this.lblstrBrightnessMax.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrBrightnessMax.ImeMode")));
			this.lblstrBrightnessMax.Location = ((System.Drawing.Point)(resources.GetObject("lblstrBrightnessMax.Location")));
			this.lblstrBrightnessMax.Name = "lblstrBrightnessMax";
			this.lblstrBrightnessMax.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrBrightnessMax.RightToLeft")));
			this.lblstrBrightnessMax.Size = ((System.Drawing.Size)(resources.GetObject("lblstrBrightnessMax.Size")));
			this.lblstrBrightnessMax.TabIndex = ((int)(resources.GetObject("lblstrBrightnessMax.TabIndex")));
			this.lblstrBrightnessMax.Text = resources.GetString("lblstrBrightnessMax.Text");
			this.lblstrBrightnessMax.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrBrightnessMax.TextAlign")));
			this.lblstrBrightnessMax.Visible = ((bool)(resources.GetObject("lblstrBrightnessMax.Visible")));
			// 
			// lblstrBrightnessMin
			// 
			this.lblstrBrightnessMin.AccessibleDescription = ((string)(resources.GetObject("lblstrBrightnessMin.AccessibleDescription")));
			this.lblstrBrightnessMin.AccessibleName = ((string)(resources.GetObject("lblstrBrightnessMin.AccessibleName")));
			this.lblstrBrightnessMin.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrBrightnessMin.Anchor")));
			this.lblstrBrightnessMin.AutoSize = ((bool)(resources.GetObject("lblstrBrightnessMin.AutoSize")));
			this.lblstrBrightnessMin.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrBrightnessMin.Dock")));
			this.lblstrBrightnessMin.Enabled = ((bool)(resources.GetObject("lblstrBrightnessMin.Enabled")));
			this.lblstrBrightnessMin.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblstrBrightnessMin.Font = ((System.Drawing.Font)(resources.GetObject("lblstrBrightnessMin.Font")));
			this.lblstrBrightnessMin.Image = ((System.Drawing.Image)(resources.GetObject("lblstrBrightnessMin.Image")));
			this.lblstrBrightnessMin.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrBrightnessMin.ImageAlign")));
			this.lblstrBrightnessMin.ImageIndex = ((int)(resources.GetObject("lblstrBrightnessMin.ImageIndex")));
			this.lblstrBrightnessMin.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrBrightnessMin.ImeMode")));
			this.lblstrBrightnessMin.Location = ((System.Drawing.Point)(resources.GetObject("lblstrBrightnessMin.Location")));
			this.lblstrBrightnessMin.Name = "lblstrBrightnessMin";
			this.lblstrBrightnessMin.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrBrightnessMin.RightToLeft")));
			this.lblstrBrightnessMin.Size = ((System.Drawing.Size)(resources.GetObject("lblstrBrightnessMin.Size")));
			this.lblstrBrightnessMin.TabIndex = ((int)(resources.GetObject("lblstrBrightnessMin.TabIndex")));
			this.lblstrBrightnessMin.Text = resources.GetString("lblstrBrightnessMin.Text");
			this.lblstrBrightnessMin.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrBrightnessMin.TextAlign")));
			this.lblstrBrightnessMin.Visible = ((bool)(resources.GetObject("lblstrBrightnessMin.Visible")));
			// 
			// trackBarBrightness
			// 
			this.trackBarBrightness.AccessibleDescription = ((string)(resources.GetObject("trackBarBrightness.AccessibleDescription")));
			this.trackBarBrightness.AccessibleName = ((string)(resources.GetObject("trackBarBrightness.AccessibleName")));
			this.trackBarBrightness.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("trackBarBrightness.Anchor")));
			this.trackBarBrightness.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("trackBarBrightness.BackgroundImage")));
			this.trackBarBrightness.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("trackBarBrightness.Dock")));
			this.trackBarBrightness.Enabled = ((bool)(resources.GetObject("trackBarBrightness.Enabled")));
			this.trackBarBrightness.Font = ((System.Drawing.Font)(resources.GetObject("trackBarBrightness.Font")));
			this.trackBarBrightness.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("trackBarBrightness.ImeMode")));
			this.trackBarBrightness.Location = ((System.Drawing.Point)(resources.GetObject("trackBarBrightness.Location")));
			this.trackBarBrightness.Maximum = 3;
			this.trackBarBrightness.Name = "trackBarBrightness";
			this.trackBarBrightness.Orientation = ((System.Windows.Forms.Orientation)(resources.GetObject("trackBarBrightness.Orientation")));
			this.trackBarBrightness.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("trackBarBrightness.RightToLeft")));
			this.trackBarBrightness.Size = ((System.Drawing.Size)(resources.GetObject("trackBarBrightness.Size")));
			this.trackBarBrightness.TabIndex = ((int)(resources.GetObject("trackBarBrightness.TabIndex")));
			this.trackBarBrightness.Text = resources.GetString("trackBarBrightness.Text");
			this.trackBarBrightness.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trackBarBrightness.Visible = ((bool)(resources.GetObject("trackBarBrightness.Visible")));
			this.trackBarBrightness.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackbar_KeyUp);
			this.trackBarBrightness.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackbar_MouseUp);
			this.trackBarBrightness.Scroll += new System.EventHandler(this.trackbar_Scroll);
			// 
			// groupBoxContrast
			// 
			this.groupBoxContrast.AccessibleDescription = ((string)(resources.GetObject("groupBoxContrast.AccessibleDescription")));
			this.groupBoxContrast.AccessibleName = ((string)(resources.GetObject("groupBoxContrast.AccessibleName")));
			this.groupBoxContrast.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxContrast.Anchor")));
			this.groupBoxContrast.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxContrast.BackgroundImage")));
			this.groupBoxContrast.Controls.Add(this.lblstrContrast);
			this.groupBoxContrast.Controls.Add(this.lblstrContrastMax);
			this.groupBoxContrast.Controls.Add(this.lblstrContrastMin);
			this.groupBoxContrast.Controls.Add(this.trackBarContrast);
			this.groupBoxContrast.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxContrast.Dock")));
			this.groupBoxContrast.Enabled = ((bool)(resources.GetObject("groupBoxContrast.Enabled")));
			this.groupBoxContrast.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxContrast.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxContrast.Font")));
			this.groupBoxContrast.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxContrast.ImeMode")));
			this.groupBoxContrast.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxContrast.Location")));
			this.groupBoxContrast.Name = "groupBoxContrast";
			this.groupBoxContrast.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxContrast.RightToLeft")));
			this.groupBoxContrast.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxContrast.Size")));
			this.groupBoxContrast.TabIndex = ((int)(resources.GetObject("groupBoxContrast.TabIndex")));
			this.groupBoxContrast.TabStop = false;
			this.groupBoxContrast.Text = resources.GetString("groupBoxContrast.Text");
			this.groupBoxContrast.Visible = ((bool)(resources.GetObject("groupBoxContrast.Visible")));
			// 
			// lblstrContrast
			// 
			this.lblstrContrast.AccessibleDescription = ((string)(resources.GetObject("lblstrContrast.AccessibleDescription")));
			this.lblstrContrast.AccessibleName = ((string)(resources.GetObject("lblstrContrast.AccessibleName")));
			this.lblstrContrast.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrContrast.Anchor")));
			this.lblstrContrast.AutoSize = ((bool)(resources.GetObject("lblstrContrast.AutoSize")));
			this.lblstrContrast.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrContrast.Dock")));
			this.lblstrContrast.Enabled = ((bool)(resources.GetObject("lblstrContrast.Enabled")));
			this.lblstrContrast.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblstrContrast.Font = ((System.Drawing.Font)(resources.GetObject("lblstrContrast.Font")));
			this.lblstrContrast.Image = ((System.Drawing.Image)(resources.GetObject("lblstrContrast.Image")));
			this.lblstrContrast.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrContrast.ImageAlign")));
			this.lblstrContrast.ImageIndex = ((int)(resources.GetObject("lblstrContrast.ImageIndex")));
			this.lblstrContrast.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrContrast.ImeMode")));
			this.lblstrContrast.Location = ((System.Drawing.Point)(resources.GetObject("lblstrContrast.Location")));
			this.lblstrContrast.Name = "lblstrContrast";
			this.lblstrContrast.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrContrast.RightToLeft")));
			this.lblstrContrast.Size = ((System.Drawing.Size)(resources.GetObject("lblstrContrast.Size")));
			this.lblstrContrast.TabIndex = ((int)(resources.GetObject("lblstrContrast.TabIndex")));
			this.lblstrContrast.Text = resources.GetString("lblstrContrast.Text");
			this.lblstrContrast.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrContrast.TextAlign")));
			this.lblstrContrast.Visible = ((bool)(resources.GetObject("lblstrContrast.Visible")));
			// 
			// lblstrContrastMax
			// 
			this.lblstrContrastMax.AccessibleDescription = ((string)(resources.GetObject("lblstrContrastMax.AccessibleDescription")));
			this.lblstrContrastMax.AccessibleName = ((string)(resources.GetObject("lblstrContrastMax.AccessibleName")));
			this.lblstrContrastMax.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrContrastMax.Anchor")));
			this.lblstrContrastMax.AutoSize = ((bool)(resources.GetObject("lblstrContrastMax.AutoSize")));
			this.lblstrContrastMax.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrContrastMax.Dock")));
			this.lblstrContrastMax.Enabled = ((bool)(resources.GetObject("lblstrContrastMax.Enabled")));
			this.lblstrContrastMax.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblstrContrastMax.Font = ((System.Drawing.Font)(resources.GetObject("lblstrContrastMax.Font")));
			this.lblstrContrastMax.Image = ((System.Drawing.Image)(resources.GetObject("lblstrContrastMax.Image")));
			this.lblstrContrastMax.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrContrastMax.ImageAlign")));
			this.lblstrContrastMax.ImageIndex = ((int)(resources.GetObject("lblstrContrastMax.ImageIndex")));
			this.lblstrContrastMax.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrContrastMax.ImeMode")));
			this.lblstrContrastMax.Location = ((System.Drawing.Point)(resources.GetObject("lblstrContrastMax.Location")));
			this.lblstrContrastMax.Name = "lblstrContrastMax";
			this.lblstrContrastMax.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrContrastMax.RightToLeft")));
			this.lblstrContrastMax.Size = ((System.Drawing.Size)(resources.GetObject("lblstrContrastMax.Size")));
			this.lblstrContrastMax.TabIndex = ((int)(resources.GetObject("lblstrContrastMax.TabIndex")));
			this.lblstrContrastMax.Text = resources.GetString("lblstrContrastMax.Text");
			this.lblstrContrastMax.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrContrastMax.TextAlign")));
			this.lblstrContrastMax.Visible = ((bool)(resources.GetObject("lblstrContrastMax.Visible")));
			// 
			// lblstrContrastMin
			// 
			this.lblstrContrastMin.AccessibleDescription = ((string)(resources.GetObject("lblstrContrastMin.AccessibleDescription")));
			this.lblstrContrastMin.AccessibleName = ((string)(resources.GetObject("lblstrContrastMin.AccessibleName")));
			this.lblstrContrastMin.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrContrastMin.Anchor")));
			this.lblstrContrastMin.AutoSize = ((bool)(resources.GetObject("lblstrContrastMin.AutoSize")));
			this.lblstrContrastMin.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrContrastMin.Dock")));
			this.lblstrContrastMin.Enabled = ((bool)(resources.GetObject("lblstrContrastMin.Enabled")));
			this.lblstrContrastMin.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblstrContrastMin.Font = ((System.Drawing.Font)(resources.GetObject("lblstrContrastMin.Font")));
			this.lblstrContrastMin.Image = ((System.Drawing.Image)(resources.GetObject("lblstrContrastMin.Image")));
			this.lblstrContrastMin.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrContrastMin.ImageAlign")));
			this.lblstrContrastMin.ImageIndex = ((int)(resources.GetObject("lblstrContrastMin.ImageIndex")));
			this.lblstrContrastMin.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrContrastMin.ImeMode")));
			this.lblstrContrastMin.Location = ((System.Drawing.Point)(resources.GetObject("lblstrContrastMin.Location")));
			this.lblstrContrastMin.Name = "lblstrContrastMin";
			this.lblstrContrastMin.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrContrastMin.RightToLeft")));
			this.lblstrContrastMin.Size = ((System.Drawing.Size)(resources.GetObject("lblstrContrastMin.Size")));
			this.lblstrContrastMin.TabIndex = ((int)(resources.GetObject("lblstrContrastMin.TabIndex")));
			this.lblstrContrastMin.Text = resources.GetString("lblstrContrastMin.Text");
			this.lblstrContrastMin.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrContrastMin.TextAlign")));
			this.lblstrContrastMin.Visible = ((bool)(resources.GetObject("lblstrContrastMin.Visible")));
			// 
			// trackBarContrast
			// 
			this.trackBarContrast.AccessibleDescription = ((string)(resources.GetObject("trackBarContrast.AccessibleDescription")));
			this.trackBarContrast.AccessibleName = ((string)(resources.GetObject("trackBarContrast.AccessibleName")));
			this.trackBarContrast.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("trackBarContrast.Anchor")));
			this.trackBarContrast.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("trackBarContrast.BackgroundImage")));
			this.trackBarContrast.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("trackBarContrast.Dock")));
			this.trackBarContrast.Enabled = ((bool)(resources.GetObject("trackBarContrast.Enabled")));
			this.trackBarContrast.Font = ((System.Drawing.Font)(resources.GetObject("trackBarContrast.Font")));
			this.trackBarContrast.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("trackBarContrast.ImeMode")));
			this.trackBarContrast.Location = ((System.Drawing.Point)(resources.GetObject("trackBarContrast.Location")));
			this.trackBarContrast.Maximum = 3;
			this.trackBarContrast.Name = "trackBarContrast";
			this.trackBarContrast.Orientation = ((System.Windows.Forms.Orientation)(resources.GetObject("trackBarContrast.Orientation")));
			this.trackBarContrast.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("trackBarContrast.RightToLeft")));
			this.trackBarContrast.Size = ((System.Drawing.Size)(resources.GetObject("trackBarContrast.Size")));
			this.trackBarContrast.TabIndex = ((int)(resources.GetObject("trackBarContrast.TabIndex")));
			this.trackBarContrast.Text = resources.GetString("trackBarContrast.Text");
			this.trackBarContrast.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trackBarContrast.Visible = ((bool)(resources.GetObject("trackBarContrast.Visible")));
			this.trackBarContrast.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackbar_KeyUp);
			this.trackBarContrast.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackbar_MouseUp);
			this.trackBarContrast.Scroll += new System.EventHandler(this.trackbar_Scroll);
			// 
			// groupBoxGamma
			// 
			this.groupBoxGamma.AccessibleDescription = ((string)(resources.GetObject("groupBoxGamma.AccessibleDescription")));
			this.groupBoxGamma.AccessibleName = ((string)(resources.GetObject("groupBoxGamma.AccessibleName")));
			this.groupBoxGamma.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxGamma.Anchor")));
			this.groupBoxGamma.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxGamma.BackgroundImage")));
			this.groupBoxGamma.Controls.Add(this.lblstrGamma);
			this.groupBoxGamma.Controls.Add(this.lblstrGammaMax);
			this.groupBoxGamma.Controls.Add(this.lblstrGammaMin);
			this.groupBoxGamma.Controls.Add(this.trackBarGamma);
			this.groupBoxGamma.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxGamma.Dock")));
			this.groupBoxGamma.Enabled = ((bool)(resources.GetObject("groupBoxGamma.Enabled")));
			this.groupBoxGamma.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxGamma.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxGamma.Font")));
			this.groupBoxGamma.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxGamma.ImeMode")));
			this.groupBoxGamma.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxGamma.Location")));
			this.groupBoxGamma.Name = "groupBoxGamma";
			this.groupBoxGamma.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxGamma.RightToLeft")));
			this.groupBoxGamma.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxGamma.Size")));
			this.groupBoxGamma.TabIndex = ((int)(resources.GetObject("groupBoxGamma.TabIndex")));
			this.groupBoxGamma.TabStop = false;
			this.groupBoxGamma.Text = resources.GetString("groupBoxGamma.Text");
			this.groupBoxGamma.Visible = ((bool)(resources.GetObject("groupBoxGamma.Visible")));
			// 
			// lblstrGamma
			// 
			this.lblstrGamma.AccessibleDescription = ((string)(resources.GetObject("lblstrGamma.AccessibleDescription")));
			this.lblstrGamma.AccessibleName = ((string)(resources.GetObject("lblstrGamma.AccessibleName")));
			this.lblstrGamma.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrGamma.Anchor")));
			this.lblstrGamma.AutoSize = ((bool)(resources.GetObject("lblstrGamma.AutoSize")));
			this.lblstrGamma.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrGamma.Dock")));
			this.lblstrGamma.Enabled = ((bool)(resources.GetObject("lblstrGamma.Enabled")));
			this.lblstrGamma.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblstrGamma.Font = ((System.Drawing.Font)(resources.GetObject("lblstrGamma.Font")));
			this.lblstrGamma.Image = ((System.Drawing.Image)(resources.GetObject("lblstrGamma.Image")));
			this.lblstrGamma.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrGamma.ImageAlign")));
			this.lblstrGamma.ImageIndex = ((int)(resources.GetObject("lblstrGamma.ImageIndex")));
			this.lblstrGamma.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrGamma.ImeMode")));
			this.lblstrGamma.Location = ((System.Drawing.Point)(resources.GetObject("lblstrGamma.Location")));
			this.lblstrGamma.Name = "lblstrGamma";
			this.lblstrGamma.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrGamma.RightToLeft")));
			this.lblstrGamma.Size = ((System.Drawing.Size)(resources.GetObject("lblstrGamma.Size")));
			this.lblstrGamma.TabIndex = ((int)(resources.GetObject("lblstrGamma.TabIndex")));
			this.lblstrGamma.Text = resources.GetString("lblstrGamma.Text");
			this.lblstrGamma.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrGamma.TextAlign")));
			this.lblstrGamma.Visible = ((bool)(resources.GetObject("lblstrGamma.Visible")));
			// 
			// lblstrGammaMax
			// 
			this.lblstrGammaMax.AccessibleDescription = ((string)(resources.GetObject("lblstrGammaMax.AccessibleDescription")));
			this.lblstrGammaMax.AccessibleName = ((string)(resources.GetObject("lblstrGammaMax.AccessibleName")));
			this.lblstrGammaMax.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrGammaMax.Anchor")));
			this.lblstrGammaMax.AutoSize = ((bool)(resources.GetObject("lblstrGammaMax.AutoSize")));
			this.lblstrGammaMax.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrGammaMax.Dock")));
			this.lblstrGammaMax.Enabled = ((bool)(resources.GetObject("lblstrGammaMax.Enabled")));
			this.lblstrGammaMax.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblstrGammaMax.Font = ((System.Drawing.Font)(resources.GetObject("lblstrGammaMax.Font")));
			this.lblstrGammaMax.Image = ((System.Drawing.Image)(resources.GetObject("lblstrGammaMax.Image")));
			this.lblstrGammaMax.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrGammaMax.ImageAlign")));
			this.lblstrGammaMax.ImageIndex = ((int)(resources.GetObject("lblstrGammaMax.ImageIndex")));
			this.lblstrGammaMax.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrGammaMax.ImeMode")));
			this.lblstrGammaMax.Location = ((System.Drawing.Point)(resources.GetObject("lblstrGammaMax.Location")));
			this.lblstrGammaMax.Name = "lblstrGammaMax";
			this.lblstrGammaMax.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrGammaMax.RightToLeft")));
			this.lblstrGammaMax.Size = ((System.Drawing.Size)(resources.GetObject("lblstrGammaMax.Size")));
			this.lblstrGammaMax.TabIndex = ((int)(resources.GetObject("lblstrGammaMax.TabIndex")));
			this.lblstrGammaMax.Text = resources.GetString("lblstrGammaMax.Text");
			this.lblstrGammaMax.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrGammaMax.TextAlign")));
			this.lblstrGammaMax.Visible = ((bool)(resources.GetObject("lblstrGammaMax.Visible")));
			// 
			// lblstrGammaMin
			// 
			this.lblstrGammaMin.AccessibleDescription = ((string)(resources.GetObject("lblstrGammaMin.AccessibleDescription")));
			this.lblstrGammaMin.AccessibleName = ((string)(resources.GetObject("lblstrGammaMin.AccessibleName")));
			this.lblstrGammaMin.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrGammaMin.Anchor")));
			this.lblstrGammaMin.AutoSize = ((bool)(resources.GetObject("lblstrGammaMin.AutoSize")));
			this.lblstrGammaMin.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrGammaMin.Dock")));
			this.lblstrGammaMin.Enabled = ((bool)(resources.GetObject("lblstrGammaMin.Enabled")));
			this.lblstrGammaMin.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblstrGammaMin.Font = ((System.Drawing.Font)(resources.GetObject("lblstrGammaMin.Font")));
			this.lblstrGammaMin.Image = ((System.Drawing.Image)(resources.GetObject("lblstrGammaMin.Image")));
			this.lblstrGammaMin.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrGammaMin.ImageAlign")));
			this.lblstrGammaMin.ImageIndex = ((int)(resources.GetObject("lblstrGammaMin.ImageIndex")));
			this.lblstrGammaMin.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrGammaMin.ImeMode")));
			this.lblstrGammaMin.Location = ((System.Drawing.Point)(resources.GetObject("lblstrGammaMin.Location")));
			this.lblstrGammaMin.Name = "lblstrGammaMin";
			this.lblstrGammaMin.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrGammaMin.RightToLeft")));
			this.lblstrGammaMin.Size = ((System.Drawing.Size)(resources.GetObject("lblstrGammaMin.Size")));
			this.lblstrGammaMin.TabIndex = ((int)(resources.GetObject("lblstrGammaMin.TabIndex")));
			this.lblstrGammaMin.Text = resources.GetString("lblstrGammaMin.Text");
			this.lblstrGammaMin.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrGammaMin.TextAlign")));
			this.lblstrGammaMin.Visible = ((bool)(resources.GetObject("lblstrGammaMin.Visible")));
			// 
			// trackBarGamma
			// 
			this.trackBarGamma.AccessibleDescription = ((string)(resources.GetObject("trackBarGamma.AccessibleDescription")));
			this.trackBarGamma.AccessibleName = ((string)(resources.GetObject("trackBarGamma.AccessibleName")));
			this.trackBarGamma.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("trackBarGamma.Anchor")));
			this.trackBarGamma.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("trackBarGamma.BackgroundImage")));
			this.trackBarGamma.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("trackBarGamma.Dock")));
			this.trackBarGamma.Enabled = ((bool)(resources.GetObject("trackBarGamma.Enabled")));
			this.trackBarGamma.Font = ((System.Drawing.Font)(resources.GetObject("trackBarGamma.Font")));
			this.trackBarGamma.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("trackBarGamma.ImeMode")));
			this.trackBarGamma.Location = ((System.Drawing.Point)(resources.GetObject("trackBarGamma.Location")));
			this.trackBarGamma.Maximum = 3;
			this.trackBarGamma.Name = "trackBarGamma";
			this.trackBarGamma.Orientation = ((System.Windows.Forms.Orientation)(resources.GetObject("trackBarGamma.Orientation")));
			this.trackBarGamma.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("trackBarGamma.RightToLeft")));
			this.trackBarGamma.Size = ((System.Drawing.Size)(resources.GetObject("trackBarGamma.Size")));
			this.trackBarGamma.TabIndex = ((int)(resources.GetObject("trackBarGamma.TabIndex")));
			this.trackBarGamma.Text = resources.GetString("trackBarGamma.Text");
			this.trackBarGamma.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trackBarGamma.Visible = ((bool)(resources.GetObject("trackBarGamma.Visible")));
			this.trackBarGamma.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackbar_KeyUp);
			this.trackBarGamma.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackbar_MouseUp);
			this.trackBarGamma.Scroll += new System.EventHandler(this.trackbar_Scroll);
			// 
			// GUI_Adv
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackColor = System.Drawing.SystemColors.Control;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.gpBoxAdvanceAll);
			this.Controls.Add(this.gpBoxBasicAll);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "GUI_Adv";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Load += new System.EventHandler(this.GUI_Advance_Load);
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
			this.ResumeLayout(false);
		}
		#endregion


		#region Preset selection
		/// <summary>
		/// Makes nIndex the selected preset and sends its current desktop and 3D values to the
		/// driver. If no aspect value has arrived yet, nothing happens, not even the selection
		/// change, and the cached Brightness, Contrast and Gamma stay as they were.
		/// </summary>
		private void SettingTValues(int nIndex)
        {
            if (this.sDisplaysColour2 != null)
            {

                // Storing the index on element 0 makes it the selection that later handlers read.
                DesktopAttribute[0].SetNSelectedItem(nIndex);

                // The desktop request takes all nine current desktop values of preset nIndex.
                ColourSetting fRequested = this.sDisplaysColour2.Desktop.Control.Requested;

                fRequested.Brightness_Red = DesktopAttribute[nIndex].GetBrightnessRedCurrent();
                fRequested.Brightness_Green = DesktopAttribute[nIndex].GetBrightnessGreenCurrent();
                fRequested.Brightness_Blue = DesktopAttribute[nIndex].GetBrightnessBlueCurrent();

                fRequested.Contrast_Red = DesktopAttribute[nIndex].GetContrastRedCurrent();
                fRequested.Contrast_Green = DesktopAttribute[nIndex].GetContrastGreenCurrent();
                fRequested.Contrast_Blue = DesktopAttribute[nIndex].GetContrastBlueCurrent();

                fRequested.Gamma_Red = DesktopAttribute[nIndex].GetGammaRedCurrent();
                fRequested.Gamma_Green = DesktopAttribute[nIndex].GetGammaGreenCurrent();
                fRequested.Gamma_Blue = DesktopAttribute[nIndex].GetGammaBlueCurrent();
                // The assignment makes the change part of sDisplaysColour2 before the Put.
                this.sDisplaysColour2.Desktop.Control.Requested = fRequested;

                // The 3D request takes the preset's nine full-screen values.
                fRequested = this.sDisplaysColour2.FullScreen3D.Control.Requested;
                fRequested.Brightness_Red = DesktopAttribute[nIndex].Get3DFullScreenBrightnessRedCurrent();
                fRequested.Brightness_Green = DesktopAttribute[nIndex].Get3DFullScreenBrightnessGreenCurrent();
                fRequested.Brightness_Blue = DesktopAttribute[nIndex].Get3DFullScreenBrightnessBlueCurrent();

                fRequested.Contrast_Red = DesktopAttribute[nIndex].Get3DFullScreenContrastRedCurrent();
                fRequested.Contrast_Green = DesktopAttribute[nIndex].Get3DFullScreenContrastGreenCurrent();
                fRequested.Contrast_Blue = DesktopAttribute[nIndex].Get3DFullScreenContrastBlueCurrent();

                fRequested.Gamma_Red = DesktopAttribute[nIndex].Get3DFullScreenGammaRedCurrent();
                fRequested.Gamma_Green = DesktopAttribute[nIndex].Get3DFullScreenGammaGreenCurrent();
                fRequested.Gamma_Blue = DesktopAttribute[nIndex].Get3DFullScreenGammaBlueCurrent();

                this.sDisplaysColour2.FullScreen3D.Control.Requested = fRequested;

                // One Put sends both requests.
                this.sDisplaysColour2.IAspect.Put(this.sDisplaysColour2);
                // For Enrichment at its built-in values, red brightness 4, contrast 136 and gamma
                // 1.20 give a Brightness of 0.04, a Contrast of 1.36 and a Gamma of 1.20.
                Brightness = this.sDisplaysColour2.Desktop.Control.Requested.Brightness_Red;
                Contrast = this.sDisplaysColour2.Desktop.Control.Requested.Contrast_Red;
                Gamma = this.sDisplaysColour2.Desktop.Control.Requested.Gamma_Red;
            }
        }
        private void rdButtonPhoto_CheckedChanged(object sender, System.EventArgs e)
        {
            // CheckedChanged also fires for the button losing the check; only the button gaining
            // it runs this block.
            if (rdButtonPhoto.Checked)
            {
                // Photo has two sub-presets to choose between.
                cbBoxEFX.Enabled = true;
                // On the first load the stored Photo sub-preset is kept; after that, clicking
                // Photo always starts at Vivid (1).
                nIndex =   ( !bOnce ? DesktopAttribute[0].GetNSelectedItem() : 1 );               
                // Photo presets can be fine-tuned in the advanced view.
                buttonAdvance.Enabled = true;
                // This rebuilds the combo box, which can fire cbBoxEFX_SelectedIndexChanged. That
                // handler does nothing until bOnce is true.
                SelectedItemAndRefresh(nIndex , false);
                // Must run before the BCSHSet call below, because it refreshes the cached
                // Brightness, Contrast and Gamma. Without an aspect value the cache keeps its old
                // values, which are 0 before any Put.
                SettingTValues(nIndex);
                // The Before image also uses the Vivid sample.
                picBoxBefore.Image = stringHolder.picBoxPhotoVividBefore.Image;
                // The preview always uses the Vivid sample here, even when Enrichment is selected.
                mBitmapSource  = (System.Drawing.Bitmap)stringHolder.picBoxPhotoVividBefore.Image.Clone() ;
                // Uses the selection set by SettingTValues; without an aspect value it is still
                // the previous one.
                ConvertParameters(DesktopAttribute[0].GetNSelectedItem());
                procAmpControl.BCSHSet(100.0f * Brightness, Contrast, Saturation, Hue);
                procAmpControl.SetOverlayGamma(Gamma);
                originalBitmap = (System.Drawing.Bitmap)mBitmapSource.Clone();
                correctedBitmap = UpdateBitmap();
                // In the basic view the corrected sample goes to the After image, not to
                // pictureBoxPreview.
                picBoxAfter.Image = correctedBitmap;
                picBoxAfter.Invalidate();               
                // Reopens the key; the selection is written each time a button is checked, not
                // only when the page closes.
                rkVELVIVEX = rkHKLM.OpenSubKey(strRegPath, true);
                // The index is saved right away, so the choice stays after a restart even if the
                // page is not used again.
                rkVELVIVEX.SetValue(strRegName, nIndex);
                rkVELVIVEX.Close();
                rkHKLM.Close();                               
            }
        }

        private void rdButtonOffice_CheckedChanged(object sender, System.EventArgs e)
        {
            // Follows the same steps as Photo, with the single Office preset.
            if (rdButtonOffice.Checked)
            {
                cbBoxEFX.Enabled = true;
                // Office has one preset, so the index is fixed at 3 whatever bOnce is.
                nIndex = 3;
                buttonAdvance.Enabled = true;
                SelectedItemAndRefresh(nIndex , false);
                SettingTValues(nIndex);
                picBoxBefore.Image = stringHolder.picBoxOfficeBefore.Image;
                // The preview source is the Office sample.
                mBitmapSource  = (System.Drawing.Bitmap)stringHolder.picBoxOfficeBefore.Image.Clone() ;
                ConvertParameters(DesktopAttribute[0].GetNSelectedItem());
                procAmpControl.BCSHSet(100.0f * Brightness, Contrast, Saturation, Hue);
                procAmpControl.SetOverlayGamma(Gamma);
                originalBitmap = (System.Drawing.Bitmap)mBitmapSource.Clone();
                correctedBitmap = UpdateBitmap();
                picBoxAfter.Image = correctedBitmap;
                picBoxAfter.Invalidate();
                rkVELVIVEX = rkHKLM.OpenSubKey(strRegPath, true);
                // Writes 3 directly rather than nIndex; both are 3 here.
                rkVELVIVEX.SetValue(strRegName, 3);
                rkVELVIVEX.Close();
                rkHKLM.Close();                             
            }
        }

        private void rdButtonGameMode_CheckedChanged(object sender, System.EventArgs e)
        {
            // Follows the same steps as Photo, for the Bright Scenery and Dark Scenery presets.
            if (rdButtonGameMode.Checked)
            {
                cbBoxEFX.Enabled = true;
                buttonAdvance.Enabled = true;
                
                // Same rule as Photo: the stored game preset is used only before the first load
                // finishes, otherwise Light (4).
                nIndex = !bOnce ? DesktopAttribute[0].GetNSelectedItem() : 4 ; 
                SelectedItemAndRefresh(nIndex , false);
                SettingTValues(nIndex);
                // The Before image and the preview source use the Light sample even when the Dark
                // preset is selected.
                picBoxBefore.Image = stringHolder.picBoxGameLightBefore.Image;
                mBitmapSource  = (System.Drawing.Bitmap)stringHolder.picBoxGameLightBefore.Image.Clone() ;
                ConvertParameters(DesktopAttribute[0].GetNSelectedItem());
                procAmpControl.BCSHSet(100.0f * Brightness, Contrast, Saturation, Hue);
                procAmpControl.SetOverlayGamma(Gamma);
                originalBitmap = (System.Drawing.Bitmap)mBitmapSource.Clone();
                correctedBitmap = UpdateBitmap();
                picBoxAfter.Image = correctedBitmap;
                picBoxAfter.Invalidate();
                rkVELVIVEX = rkHKLM.OpenSubKey(strRegPath, true);
                // Saves 4, or on first load the stored 4 or 5.
                rkVELVIVEX.SetValue(strRegName, nIndex);
                rkVELVIVEX.Close();
                rkHKLM.Close();
                             
            }
        }

        private void rdButtonDefault_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rdButtonDefault.Checked)
            {
                // Default has no sub-presets or fine tuning, so the combo box and the advanced
                // button are disabled.
                cbBoxEFX.Enabled = false;
                buttonAdvance.Enabled = false;
                // Preset 0 holds the built-in Default values unless the registry stored others.
                nIndex = 0;
                // With index 0 this clears the combo box and disables it.
                SelectedItemAndRefresh(nIndex , false);
                SettingTValues(nIndex);
                picBoxBefore.Image = stringHolder.picBoxDefault.Image;
                // The Default sample becomes the preview source for later redraws.
                mBitmapSource  = (System.Drawing.Bitmap)stringHolder.picBoxDefault.Image.Clone() ;
                ConvertParameters(DesktopAttribute[0].GetNSelectedItem());
                procAmpControl.BCSHSet(100.0f * Brightness, Contrast, Saturation, Hue);
                procAmpControl.SetOverlayGamma(Gamma);
                originalBitmap = (System.Drawing.Bitmap)mBitmapSource.Clone();
                correctedBitmap = UpdateBitmap();
                picBoxAfter.Image = correctedBitmap;
                picBoxAfter.Invalidate();
                rkVELVIVEX = rkHKLM.OpenSubKey(strRegPath, true);
                // Saves 0 as the selection.
                rkVELVIVEX.SetValue(strRegName, 0);
                rkVELVIVEX.Close();
                rkHKLM.Close();               
                            
            }
        }

        /// <summary>
        /// Maps the combo box position to a preset index: Photo adds 1 (1, 2), Office adds 3, Game
        /// adds 4 (4, 5). Before bOnce is true, the event comes from filling the list, so it is
        /// ignored.
        /// </summary>
        private void cbBoxEFX_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Also fires during SelectedItemAndRefresh; until the first load or Show finishes,
            // those events are skipped.
            if (bOnce == true)
            {
                // Opened once for whichever branch runs and closed at the end of the handler.
                this.rkVELVIVEX = rkHKLM.OpenSubKey(strRegPath, true);
                if (rdButtonPhoto.Checked)
                {
                    // Combo position 1 gives 2, Enrichment; position 0 gives 1, Vivid.
                    nIndex = cbBoxEFX.SelectedIndex + 1;
                    picBoxBefore.Image = (cbBoxEFX.SelectedIndex == 0 ? stringHolder.picBoxPhotoVividBefore.Image : stringHolder.picBoxPhotoEnrichmentBefore.Image);
                    mBitmapSource = cbBoxEFX.SelectedIndex == 0 ?(System.Drawing.Bitmap)stringHolder.picBoxPhotoVividBefore.Image.Clone() : (System.Drawing.Bitmap)stringHolder.picBoxPhotoEnrichmentBefore.Image.Clone();
                    // Saves the same index as nIndex.
                    this.rkVELVIVEX.SetValue(strRegName, (cbBoxEFX.SelectedIndex == 0 ? 1 : 2));
                }
                else if (rdButtonOffice.Checked)
                {
                    // The Office list has one entry, so position 0 gives 3.
                    nIndex = cbBoxEFX.SelectedIndex + 3;
                    picBoxBefore.Image = stringHolder.picBoxOfficeBefore.Image;
                    mBitmapSource = (System.Drawing.Bitmap)stringHolder.picBoxOfficeBefore.Image.Clone() ;
                    // Office has a single entry, so both choices store 3.
                    this.rkVELVIVEX.SetValue(strRegName, (cbBoxEFX.SelectedIndex == 0 ? 3 : 3));
                }
                else if (rdButtonGameMode.Checked)
                {
                    // Position 1 gives 5, Dark Scenery; position 0 gives 4, Bright Scenery.
                    nIndex = cbBoxEFX.SelectedIndex + 4;
                    picBoxBefore.Image = (cbBoxEFX.SelectedIndex == 0 ? stringHolder.picBoxGameLightBefore.Image : stringHolder.picBoxGameDarkBefore.Image);
                    mBitmapSource = (cbBoxEFX.SelectedIndex == 0 ? (System.Drawing.Bitmap)stringHolder.picBoxGameLightBefore.Image.Clone() : (System.Drawing.Bitmap)stringHolder.picBoxGameDarkBefore.Image.Clone());
                    // Saves the same index as nIndex.
                    this.rkVELVIVEX.SetValue(strRegName, (cbBoxEFX.SelectedIndex == 0 ? 4 : 5));
                }
                else if (rdButtonDefault.Checked)
                {
                    nIndex = 0;
                    picBoxBefore.Image = stringHolder.picBoxDefault.Image;
                    // Replaced by the corrected image at the end of this method.
                    picBoxAfter.Image = stringHolder.picBoxDefault.Image;
                    this.rkVELVIVEX.SetValue(strRegName, (0));
                }
                // Default sets no new mBitmapSource here, so the preview below uses the last
                // source image.
                DesktopAttribute[0].SetNSelectedItem(nIndex);
                // Pushes the new preset and refreshes the cached values before the redraw.
                SettingTValues(DesktopAttribute[0].GetNSelectedItem());
                ConvertParameters(DesktopAttribute[0].GetNSelectedItem());

                procAmpControl.BCSHSet(100.0f * Brightness, Contrast, Saturation, Hue);
                procAmpControl.SetOverlayGamma(Gamma);
                // Redraws from the unchanged source of the chosen sub-preset.
                originalBitmap = (System.Drawing.Bitmap)mBitmapSource.Clone();
                correctedBitmap = UpdateBitmap();
                picBoxAfter.Image = correctedBitmap;
                picBoxAfter.Invalidate();
                // The key is closed after all of this handler's writes.
                this.rkVELVIVEX.Close();
                rkHKLM.Close();
            }
        }

        /// <summary>
        /// Switches to the fine-tuning view for the current preset. It reads sDisplaysColour2
        /// without checking for null, so an aspect value must have arrived first.
        /// </summary>
        private void buttonAdvance_Click(object sender, System.EventArgs e)
        {
            // Swaps the views; once gpBoxBasicAll is hidden, AspectValueChanges refreshes the
            // sliders.
            gpBoxBasicAll.Visible = false;
            gpBoxAdvanceAll.Visible = true;
            // Moves the advanced group to the page's top-left corner.
            gpBoxAdvanceAll.Location = new System.Drawing.Point(5, 0);
            // The title is rebuilt on each click, so it never keeps an old preset name.
            gpBoxAdvanceAll.Text = "Advance: ";
            // Index 3 gets a display title in place of its stored name, which contains an
            // ampersand.
            gpBoxAdvanceAll.Text += (DesktopAttribute[0].GetNSelectedItem() == 3 ? "Web and Document" : DesktopAttribute[DesktopAttribute[0].GetNSelectedItem()].GetName());
            // Picks the preview sample for the selected preset; for Default (0), mBitmapSource is
            // left as it is.
            if (DesktopAttribute[0].GetNSelectedItem() == 1)
            {
                mBitmapSource = (System.Drawing.Bitmap)stringHolder.picBoxPhotoVividBefore.Image.Clone();
            }
            else if (DesktopAttribute[0].GetNSelectedItem() == 2)
            {
                mBitmapSource = (System.Drawing.Bitmap)stringHolder.picBoxPhotoEnrichmentBefore.Image.Clone();
            }
            else if (DesktopAttribute[0].GetNSelectedItem() == 3)
            {
                mBitmapSource = (System.Drawing.Bitmap)stringHolder.picBoxOfficeBefore.Image.Clone();
            }
            else if (DesktopAttribute[0].GetNSelectedItem() == 4)
            {
                mBitmapSource = (System.Drawing.Bitmap)stringHolder.picBoxGameLightBefore.Image.Clone();
            }
            else if (DesktopAttribute[0].GetNSelectedItem() == 5)
            {
                mBitmapSource = (System.Drawing.Bitmap)stringHolder.picBoxGameDarkBefore.Image.Clone();
            }

            // Loads the preset's red-channel values into imageOverlayAttribute.
            ConvertParameters(DesktopAttribute[0].GetNSelectedItem());
            // The cached values are reloaded from the driver request before the preview is drawn,
            // so it matches what the driver was sent.
            Brightness = this.sDisplaysColour2.Desktop.Control.Requested.Brightness_Red;
            Contrast = this.sDisplaysColour2.Desktop.Control.Requested.Contrast_Red;
            Gamma = this.sDisplaysColour2.Desktop.Control.Requested.Gamma_Red;
            // The preview uses the values just read back from the request.
            procAmpControl.BCSHSet(100.0f * Brightness, Contrast, Saturation, Hue);
            procAmpControl.SetOverlayGamma(Gamma);
            originalBitmap = (System.Drawing.Bitmap)mBitmapSource.Clone();
            correctedBitmap = UpdateBitmap();
            // The advanced view draws into pictureBoxPreview and leaves the After image unchanged.
            pictureBoxPreview.Image = correctedBitmap;
            pictureBoxPreview.Invalidate();
            // Populate sets the sliders from the request and saves the preset to the registry.
            Populate();
        }

        /// <summary>
        /// Returns to the preset view and redraws the After image with the current values. For
        /// Default (0), mBitmapSource is not changed.
        /// </summary>
        private void buttonBasic_Click(object sender, System.EventArgs e)
        {
            // Back to the preset view; AspectValueChanges stops calling Populate while this view
            // is visible.
            gpBoxBasicAll.Visible = true;
            gpBoxAdvanceAll.Visible = false;
            // Uses the same sample choice as buttonAdvance_Click.
            if (DesktopAttribute[0].GetNSelectedItem() == 1)
            {
                mBitmapSource = (System.Drawing.Bitmap)stringHolder.picBoxPhotoVividBefore.Image.Clone();
            }
            else if (DesktopAttribute[0].GetNSelectedItem() == 2)
            {
                mBitmapSource = (System.Drawing.Bitmap)stringHolder.picBoxPhotoEnrichmentBefore.Image.Clone();
            }
            else if (DesktopAttribute[0].GetNSelectedItem() == 3)
            {
                mBitmapSource = (System.Drawing.Bitmap)stringHolder.picBoxOfficeBefore.Image.Clone();
            }
            else if (DesktopAttribute[0].GetNSelectedItem() == 4)
            {
                mBitmapSource = (System.Drawing.Bitmap)stringHolder.picBoxGameLightBefore.Image.Clone();
            }
            else if (DesktopAttribute[0].GetNSelectedItem() == 5)
            {
                mBitmapSource = (System.Drawing.Bitmap)stringHolder.picBoxGameDarkBefore.Image.Clone();
            }
            ConvertParameters(DesktopAttribute[0].GetNSelectedItem());
            // Uses the cached values left by the last Put, including any slider changes.
            procAmpControl.BCSHSet(100.0f * Brightness, Contrast, Saturation, Hue);
            procAmpControl.SetOverlayGamma(Gamma);
            originalBitmap = (System.Drawing.Bitmap)mBitmapSource.Clone();
            correctedBitmap = UpdateBitmap();
            // The basic view draws into picBoxAfter.
            picBoxAfter.Image = correctedBitmap;
            picBoxAfter.Invalidate();
            // Sets the hidden sliders and saves the preset and the selection to the registry.
            Populate();
        }

        /// <summary>
        /// Fills the combo box with the sub-presets of nItem's group and selects the matching one.
        /// bRefresh is not used.
        /// </summary>
        internal void SelectedItemAndRefresh(int nItem, bool bRefresh)
        {
            // The list is cleared first, so entries from another group never remain.
            cbBoxEFX.Items.Clear();
            if (nItem == 1 || nItem == 2)
            {
                // List order matches preset order, so position 0 is preset 1 and position 1 is
                // preset 2.
                cbBoxEFX.Items.AddRange(new object[] { DesktopAttribute[1].GetName(), DesktopAttribute[2].GetName() });
                // Setting SelectedIndex raises SelectedIndexChanged, which acts only once bOnce is
                // true.
                cbBoxEFX.SelectedIndex = (nItem == 1 ? 0 : 1);
                // Shows the chosen preset name in the text area.
                cbBoxEFX.SelectedText = cbBoxEFX.SelectedItem.ToString();
            }
            else if (nItem == 3)
            {
                // The list has only one entry, the Web & Document preset.
                cbBoxEFX.Items.AddRange(new object[] { DesktopAttribute[3].GetName() });
                cbBoxEFX.SelectedIndex = 0;
                cbBoxEFX.SelectedText = cbBoxEFX.SelectedItem.ToString();
            }
            else if (nItem == 4 || nItem == 5)
            {
                // Position 0 is preset 4 and position 1 is preset 5.
                cbBoxEFX.Items.AddRange(new object[] { DesktopAttribute[4].GetName(), DesktopAttribute[5].GetName() });
                cbBoxEFX.SelectedIndex = (nItem == 4 ? 0 : 1);
                cbBoxEFX.SelectedText = cbBoxEFX.SelectedItem.ToString();
                cbBoxEFX.Items.IndexOf((nItem == 4 ? 0 : 1));
            }
            else if (nItem == 0)
            {
                // Default has no sub-presets, so the list stays empty and disabled.
                cbBoxEFX.Items.Clear();
                // An index outside 0 to 5 matches no branch: the list is left empty and Enabled is
                // not changed.
                cbBoxEFX.Enabled = false;
            }
        }
        #endregion

        #region Value conversion
        /// <summary>
        /// Converts to hundredths, dropping any remainder, so 1.109 becomes 110. Registry values
        /// and the gamma slider use this scale.
        /// </summary>
        private int FloatToInt(float fValue)
        {
            // For example, 1.30 gives 130 and -3 gives -300; truncation is toward zero, so -0.129
            // gives -12.
            int iValue = (int)(fValue * 100);
            return iValue;
        }
        /// <summary>
        /// The inverse scale: 350 becomes 3.5.
        /// </summary>
        private float IntToFloat(int iValue)
        {
            // Dividing by 100f keeps the fraction, so 130 gives 1.3 and -300 gives -3.
            float fValue = (float)(iValue / 100f);
            return fValue;
        }

        #endregion

        #region Populate and registry
        /// <summary>
        /// Sets slider ranges and positions from the current driver request without sending changes
        /// back. It always saves the selected preset to the registry, and any error is logged
        /// rather than thrown.
        /// </summary>
        private void Populate()
        {
            // Every step runs inside the try, so a bad slider value is logged instead of reaching
            // the handler that called Populate.
            try
            {
                // The throw goes to the catch below and is logged there.
                if( this.disposed)
                {
                    throw new ObjectDisposedException( FORM_NAME);
                }
                // Tells trackbar_Event to ignore slider events until this run finishes.
                this.populating = true;

                // prior to update Tracebar min, value and Value labels
                if ((this.sDisplaysColour2 != null))
                {
                    // Ranges must be set before Value: TrackBar throws if Value is outside Minimum
                    // and Maximum, and the designer maximum is only 3.
                    this.trackBarBrightness.Minimum = -100;
                    // Brightness runs from -100 to 100, so a request of 150 is out of range and
                    // ends in the catch.
                    this.trackBarBrightness.Maximum = 100;
                    // The float request is truncated to whole units for the slider.
                    this.trackBarBrightness.Value = (int)this.sDisplaysColour2.Desktop.Control.Requested.Brightness_Red;
                    this.lblstrBrightnessMin.Text = this.trackBarBrightness.Minimum.ToString();
                    this.lblstrBrightnessMax.Text = this.trackBarBrightness.Maximum.ToString();
                    // The label shows the slider's whole-number position.
                    this.lblstrBrightness.Text = this.trackBarBrightness.Value.ToString();

                    this.trackBarContrast.Minimum = 0;
                    // Contrast runs from 0 to 200, so 128 sits a little past the middle.
                    this.trackBarContrast.Maximum = 200;
                    this.trackBarContrast.Value = (int)this.sDisplaysColour2.Desktop.Control.Requested.Contrast_Red;
                    this.lblstrContrastMin.Text = this.trackBarContrast.Minimum.ToString();
                    this.lblstrContrastMax.Text = this.trackBarContrast.Maximum.ToString();
                    this.lblstrContrast.Text = this.trackBarContrast.Value.ToString();

                    // The gamma labels are fixed text rather than read from the slider.
                    this.lblstrGammaMin.Text = "0.5";
                    this.lblstrGammaMax.Text = "3.5";
                    // Shows the float unchanged, for example 1.1 for a gamma of 1.10.
                    this.lblstrGamma.Text = this.sDisplaysColour2.Desktop.Control.Requested.Gamma_Red.ToString();
                    // The gamma slider works in hundredths, 50 to 350, matching the 0.5 to 3.5
                    // labels.
                    this.trackBarGamma.Minimum = FloatToInt(0.5f);
                    this.trackBarGamma.Maximum = FloatToInt(3.5f);
                    // For example, a gamma of 1.30 puts the slider at 130; values below 0.5 or
                    // above 3.5 end in the catch.
                    this.trackBarGamma.Value = FloatToInt(this.sDisplaysColour2.Desktop.Control.Requested.Gamma_Red);                   
                }
                // Only these two sliders are enabled here; the gamma slider keeps its designer
                // setting.
                this.trackBarBrightness.Enabled = true;
                this.trackBarContrast.Enabled = true;
                // populating is cleared only on success. If an exception is caught, it stays true
                // and later slider events are ignored.
                this.populating = false;
                // A slider change still pending from before the refresh is dropped.
                this.valueChanged = false;
                // Saves the selected preset each time the sliders are refreshed.
                UpdateRegistryOfCurrentDesktopAttribute(DesktopAttribute[0].GetNSelectedItem());
            }
            catch (Exception e)
            {
                // The error is logged and Populate returns normally.
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Writes the preset's "-nd" flag and, when it differs from the defaults, its 18 current
        /// values in hundredths; then saves nIndex as the selection. These keys must match the ones
        /// the constructor reads.
        /// </summary>
        private void UpdateRegistryOfCurrentDesktopAttribute(int nIndex)
        {
            // Nothing is written before the preset table exists.
            if (DesktopAttribute != null)
            {
                // Reopened for this save and closed at the end.
                this.rkVELVIVEX = this.rkHKLM.OpenSubKey(strRegPath, true);
                // The flag is written on every save. A preset whose NotDefault is false gets 0,
                // and the constructor then uses its built-in values instead of any older stored
                // numbers.
                this.rkVELVIVEX.SetValue(DesktopAttribute[nIndex].GetName() + "-nd", (DesktopAttribute[nIndex].NotDefault ? 1 : 0));
                if (DesktopAttribute[nIndex].NotDefault)
                {
                    // For example, a brightness of -3 is stored as -300 and a gamma of 1.30 as
                    // 130; int values go in as DWORDs, which the constructor's int casts read
                    // back.
                    this.rkVELVIVEX.SetValue(DesktopAttribute[nIndex].GetName() + "-bcr", FloatToInt(DesktopAttribute[nIndex].GetBrightnessRedCurrent()));
                    this.rkVELVIVEX.SetValue(DesktopAttribute[nIndex].GetName() + "-bcg", FloatToInt(DesktopAttribute[nIndex].GetBrightnessGreenCurrent()));
                    this.rkVELVIVEX.SetValue(DesktopAttribute[nIndex].GetName() + "-bcb", FloatToInt(DesktopAttribute[nIndex].GetBrightnessBlueCurrent()));

                    this.rkVELVIVEX.SetValue(DesktopAttribute[nIndex].GetName() + "-ccr", FloatToInt(DesktopAttribute[nIndex].GetContrastRedCurrent()));
                    this.rkVELVIVEX.SetValue(DesktopAttribute[nIndex].GetName() + "-ccg", FloatToInt(DesktopAttribute[nIndex].GetContrastGreenCurrent()));
                    this.rkVELVIVEX.SetValue(DesktopAttribute[nIndex].GetName() + "-ccb", FloatToInt(DesktopAttribute[nIndex].GetContrastBlueCurrent()));
                   
                    this.rkVELVIVEX.SetValue(DesktopAttribute[nIndex].GetName() + "-gcr", FloatToInt(DesktopAttribute[nIndex].GetGammaRedCurrent()));
                    this.rkVELVIVEX.SetValue(DesktopAttribute[nIndex].GetName() + "-gcg", FloatToInt(DesktopAttribute[nIndex].GetGammaGreenCurrent()));
                    this.rkVELVIVEX.SetValue(DesktopAttribute[nIndex].GetName() + "-gcb", FloatToInt(DesktopAttribute[nIndex].GetGammaBlueCurrent()));

                    this.rkVELVIVEX.SetValue(DesktopAttribute[nIndex].GetName() + "-3dfsbcr", FloatToInt(DesktopAttribute[nIndex].Get3DFullScreenBrightnessRedCurrent()));
                    this.rkVELVIVEX.SetValue(DesktopAttribute[nIndex].GetName() + "-3dfsbcg", FloatToInt(DesktopAttribute[nIndex].Get3DFullScreenBrightnessGreenCurrent()));
                    this.rkVELVIVEX.SetValue(DesktopAttribute[nIndex].GetName() + "-3dfsbcb", FloatToInt(DesktopAttribute[nIndex].Get3DFullScreenBrightnessBlueCurrent()));

                    this.rkVELVIVEX.SetValue(DesktopAttribute[nIndex].GetName() + "-3dfsccr", FloatToInt(DesktopAttribute[nIndex].Get3DFullScreenContrastRedCurrent()));
                    this.rkVELVIVEX.SetValue(DesktopAttribute[nIndex].GetName() + "-3dfsccg", FloatToInt(DesktopAttribute[nIndex].Get3DFullScreenContrastGreenCurrent()));
                    this.rkVELVIVEX.SetValue(DesktopAttribute[nIndex].GetName() + "-3dfsccb", FloatToInt(DesktopAttribute[nIndex].Get3DFullScreenContrastBlueCurrent()));

                    this.rkVELVIVEX.SetValue(DesktopAttribute[nIndex].GetName() + "-3dfsgcr", FloatToInt(DesktopAttribute[nIndex].Get3DFullScreenGammaRedCurrent()));
                    this.rkVELVIVEX.SetValue(DesktopAttribute[nIndex].GetName() + "-3dfsgcg", FloatToInt(DesktopAttribute[nIndex].Get3DFullScreenGammaGreenCurrent()));
                    this.rkVELVIVEX.SetValue(DesktopAttribute[nIndex].GetName() + "-3dfsgcb", FloatToInt(DesktopAttribute[nIndex].Get3DFullScreenGammaBlueCurrent()));
                }
                // The selection is saved last, after the preset's own values.
                this.rkVELVIVEX.SetValue(strRegName, nIndex);                

                this.rkVELVIVEX.Close();
                this.rkHKLM.Close();
            }
        }
        #endregion

        #region Image overlay
        /// <summary>
        /// Copies the red-channel current values into imageOverlayAttribute; green and blue are
        /// assumed equal.
        /// </summary>
        private void ConvertParameters(int nIndex)
        {
            // The attribute is created in the constructor, so this guard passes once construction
            // is done.
            if (imageOverlayAttribute != null)
            {
                // Uses the red desktop channel only; the 3D values are not used here.
                imageOverlayAttribute.Brightness = DesktopAttribute[nIndex].GetBrightnessRedCurrent();
                imageOverlayAttribute.Contrast = DesktopAttribute[nIndex].GetContrastRedCurrent();
                imageOverlayAttribute.Gamma = DesktopAttribute[nIndex].GetGammaRedCurrent();
            }
        }
        #endregion

        #region Image update
        /// <summary>
        /// The basic view leaves the Default preset's image uncorrected, while the advanced preview
        /// always applies the filters.
        /// </summary>
        private void UpdateImage(bool bAdvancedPicture)
        {
            // Works on clones of mBitmapSource, so the source stays unchanged.
            if (imageOverlayAttribute != null)
            {
                if (!bAdvancedPicture)
                {
                    // The filters below change this clone in place.
                    picBoxAfter.Image = (System.Drawing.Bitmap)mBitmapSource.Clone() ;
                    if (DesktopAttribute[0].GetNSelectedItem() != 0)
                    {
                        // The cast truncates the brightness; outside -255 to 255,
                        // BitmapFilter.Brightness returns false and leaves the image as it is.
                        BitmapFilter.Brightness((System.Drawing.Bitmap)picBoxAfter.Image, (int)imageOverlayAttribute.Brightness);
                        // Outside 0.2 to 5.0, Gamma returns false and changes nothing; the preset
                        // gammas of 0.70 to 1.30 are inside that range.
                        BitmapFilter.Gamma((System.Drawing.Bitmap)picBoxAfter.Image, imageOverlayAttribute.Gamma, imageOverlayAttribute.Gamma, imageOverlayAttribute.Gamma);
                    }
                    picBoxAfter.Invalidate();
                }
                else
                {
                    // Applies the same filters to the advanced preview, without the exception for
                    // Default.
                    pictureBoxPreview.Image = (System.Drawing.Bitmap)mBitmapSource.Clone() ;
                    BitmapFilter.Brightness((System.Drawing.Bitmap)pictureBoxPreview.Image, (int)imageOverlayAttribute.Brightness);
                    BitmapFilter.Gamma((System.Drawing.Bitmap)pictureBoxPreview.Image, imageOverlayAttribute.Gamma, imageOverlayAttribute.Gamma, imageOverlayAttribute.Gamma);
                    pictureBoxPreview.Invalidate();
                }
            }
        }

        #endregion

        /// <summary>
        /// Runs the first-load setup once, while bOnce is false. It checks the radio button for the
        /// stored preset, which triggers that button's handler, then draws the After image.
        /// </summary>
        private void GUI_Advance_Load(object sender, System.EventArgs e)
        {
            // Skipped whenever bOnce is already true, for example after Show has finished.
            if (bOnce == false)
            {
                // Checking a button runs its CheckedChanged handler, which applies the preset and
                // writes the registry.
                switch (DesktopAttribute[0].GetNSelectedItem())
                {
                    case 0:
                        rdButtonDefault.Checked = true;
                        break;
                    case 1:
                    case 2:
                        rdButtonPhoto.Checked = true;
                        break;
                    case 3:
                        rdButtonOffice.Checked = true;
                        break;
                    case 4:
                    case 5:
                        rdButtonGameMode.Checked = true;
                        break;
                    // An index outside 0 to 5 leaves every button unchecked.
                    default:
                        break;
                }
                // The advanced view is available only when a preset other than Default is chosen.
                buttonAdvance.Enabled = (DesktopAttribute[0].GetNSelectedItem() == 0 ? false : true);
                // Redraws the After image from whatever preview source the handler left.
                ConvertParameters(DesktopAttribute[0].GetNSelectedItem());
                procAmpControl.BCSHSet(100.0f * Brightness, Contrast, Saturation, Hue);
                procAmpControl.SetOverlayGamma(Gamma);
                originalBitmap = (System.Drawing.Bitmap)mBitmapSource.Clone();
                correctedBitmap = UpdateBitmap();
                picBoxAfter.Image = correctedBitmap;
                picBoxAfter.Invalidate();
                // The parameterless Control.Show makes the page visible; it does not connect to an
                // aspect.
                Show();
                // Marks the first load as done, so later radio clicks reset to a group's first
                // entry.
                bOnce = true;
            }
        }
        #endregion

        #region Gamma table
        /// <summary>
        /// Every gammaText entry must parse as a float in the current culture, or float.Parse
        /// throws while the page is being built.
        /// </summary>
        private void SetGammaValue()
        {
            // One slot per string, so an empty gammaText gives an empty array.
            gammaValue = new float[gammaText.Length];
            for (int i = 0; i < gammaText.Length; i++)
            {
                // Parses with the current culture's number format.
                gammaValue[i] = float.Parse(gammaText[i]);
            }
        }
        #endregion
    }
}
