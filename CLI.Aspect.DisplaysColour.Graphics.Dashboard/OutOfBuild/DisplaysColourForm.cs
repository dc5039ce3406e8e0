/*
 * A Windows Forms user control for display colour settings. It keeps separate gamma, brightness,
 * contrast, curve points and colour mode values for a desktop target and for a full-screen 3D
 * target. The constructor runs a fixed setup sequence: it stores the aspect object and the
 * tooltip, reads the user selection, loads resources, lays out the UI, renders both previews and
 * applies the all-channel settings. Only after all of that does it clear the initialization flag.
 * Any exception raised during setup goes to Services.Exception and does not leave the constructor.
 */
namespace VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Dashboard
{
    #region Using

    using VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared;
    using VELVIVEX.CLI.Caste.Graphics.Shared;
    using VELVIVEX.CLI.Foundation;
    using VELVIVEX.LOG.Foundation;
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Windows.Forms;

    #endregion

    public partial class DisplaysColourForm : UserControl
    {
        private const string FullscreenApp = "App";

        /// <summary>
        /// Custom window message numbers. Both are at or above WM_USER (1024), the range Windows
        /// leaves for application-defined messages, so they do not overlap system message numbers.
        /// </summary>
        private const int WM_READY = 1027;
        private const int WM_FULLSCREEN_CLOSED = 1030;

        #region Constructor
        public DisplaysColourForm(DB_DisplaysColour aspect, ResServerHandle resHandle, ToolTip ttIn)
        {
            try
            {
                // InitializeComponent has to run first, because every later step works on designer
                // controls that do not exist before it.
                InitializeComponent();
                dbColour = aspect;
                dcToolTip = ttIn;
                // The user selection is read before resources are loaded and the layout is
                // arranged, so those steps run after the stored choices are in place.
                GetUserSelection();
                LoadResources();
                ArrangeUI(false);
                // Both targets are rendered at start-up, so each preview holds an image whichever
                // display is selected. The same three flags are passed for each target.
                UpdatePreview(DisplaysColourSelection.Desktop, false, true, true);
                UpdatePreview(DisplaysColourSelection.ThreeD, false, true, true);
                SetAllChannelSetting();
                // The flag is cleared only after every setup step has returned. If any step
                // throws, control jumps to the catch block and bInitialize stays true.
                bInitialize = false;
            }
            catch (Exception ex)
            {
                // The error is reported and swallowed, so a failed setup still produces a control,
                // possibly only partly filled.
                Services.Exception(ex);
            }
        }
        #endregion

        #region Designer generated code
        private System.Windows.Forms.GroupBox gbColourCorrection;
        private System.Windows.Forms.GroupBox gbColourAdjustments;
        private System.Windows.Forms.Label lbPicCurve;
        private System.Windows.Forms.Label lbColourSelection;
        private System.Windows.Forms.ComboBox cbDisplaySelection;
        private System.Windows.Forms.Label lbGamma;
        private System.Windows.Forms.Label lbContrast;
        private System.Windows.Forms.Label lbBrightness;
        private System.Windows.Forms.Label lbMinBrightness;
        private System.Windows.Forms.Label lbMinGamma;
        private System.Windows.Forms.Label lbMinContrast;
        private System.Windows.Forms.TrackBar tbGamma;
        private System.Windows.Forms.TrackBar tbBrightness;
        private System.Windows.Forms.TrackBar tbContrast;
        private System.Windows.Forms.Label lbMaxGamma;
        private System.Windows.Forms.Label lbMaxBrightness;
        private System.Windows.Forms.Label lbMaxContrast;
        private System.Windows.Forms.Label lbReset;
        private System.Windows.Forms.Button bResetGamma;
        private System.Windows.Forms.Button bResetContrast;
        private System.Windows.Forms.Button bResetBrightness;
        private System.Windows.Forms.PictureBox pbCurve3D;
        private System.Windows.Forms.PictureBox pbPreview3D;
        private System.Windows.Forms.PictureBox pbPreviewDesktop;
        private System.Windows.Forms.PictureBox pbCurveDesktop;
        private System.Windows.Forms.Label lbPicPreview;
        private System.Windows.Forms.ImageList imgDesktopPreview;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox txtGamma;
        private System.Windows.Forms.VScrollBar sbGamma;
        private System.Windows.Forms.VScrollBar sbBrightness;
        private System.Windows.Forms.TextBox txtBrightness;
        private System.Windows.Forms.VScrollBar sbContrast;
        private System.Windows.Forms.TextBox txtContrast;
        private System.Windows.Forms.ComboBox cbColourModeSelectionDesktop;
        private System.Windows.Forms.ComboBox cbColourModeSelection3D;
        //*** START OF RESOURCE STRING CLASS MEMBERS **************************
        private System.Windows.Forms.ToolTip dcToolTip; 
        private System.Windows.Forms.Label lblstrMenuName;
        private System.Windows.Forms.Label lblstrDesktop;
        private System.Windows.Forms.Label lblstrFullScreen3D;
        private System.Windows.Forms.Label lblstrBlue;
        private System.Windows.Forms.Label lblstrGreen;
        private System.Windows.Forms.Label lblstrAllChannels;
        private System.Windows.Forms.Label lblstrRed;
        private System.Windows.Forms.Label lblstrTTGamaSlider;
        private System.Windows.Forms.Label lblstrTTBrightSlider;
        private System.Windows.Forms.Label lblstrTTContrastSlider;
        private System.Windows.Forms.Label lblstrTTGamaAdjust;
        private System.Windows.Forms.Label lblstrTTGamaReset;
        private System.Windows.Forms.Label lblstrTTContrastReset;
        private System.Windows.Forms.Label lblstrTTBrightReset;
        private System.Windows.Forms.Label lblstrTTBrightAdjust;
        private System.Windows.Forms.Label lblstrTTContrastAdjust;
        private System.Windows.Forms.Label strTTDisplaySelection;
        private System.Windows.Forms.Label lblstrTTDesktopPreview;
        private System.Windows.Forms.Label lblstrTTDisplaySelection;
        private System.Windows.Forms.Label lblstrTTColourMode3D;
        private System.Windows.Forms.Label lblstrTTColourModeDesktop;
        //*** END OF RESOURCE STRING CLASS MEMBERS ****************************

        #endregion

        #region Private Members

        private DB_DisplaysColour dbColour;

        private DisplaysColourWarningDlg WarningDlg;
        /// <summary>
        /// A public field that starts false, so outside code can read or set it directly.
        /// </summary>
        public bool bHideWarning = false;

        /// <summary>
        /// All-channel values for the desktop target. They stay 0 until something assigns them, and
        /// the 3D target keeps its own three values below.
        /// </summary>
        private float AllChannelGammaDesktop;
        private float AllChannelBrightnessDesktop;
        private float AllChannelContrastDesktop;

        private float AllChannelGamma3D;
        private float AllChannelBrightness3D;
        private float AllChannelContrast3D;

        /// <summary>
        /// Starts at zero.
        /// </summary>
        private int numImage = 0;
        private bool bInitialize = true;

        /// <summary>
        /// Holds no process until one is assigned.
        /// </summary>
        private Process fullScreenProcess;

        #endregion
        #region Curve Points

        // 3D Gamma/Brightness/Contrast graph data
        private System.Drawing.Point[] CurvePoints3D = null;

        // Desktop Gamma/Brightness/Contrast graph data
        private System.Drawing.Point[] CurvePointsDesktop = null;

        #endregion

        // User selection
        private DisplaysColourSelection _DisplaySelection = DisplaysColourSelection.Desktop;
        /// <summary>
        /// The 3D target starts in DefaultMode, the same starting mode as the desktop target.
        /// </summary>
        private ColourMode ColourMode3D = ColourMode.DefaultMode;

        #region Capabilities

        // 3D Mode
        private string[] ColourMode3DSet = { ((int)ColourMode.DefaultMode).ToString() };

        #endregion

        private ColourMode ColourModeDesktop = ColourMode.DefaultMode;

        /// <summary>
        /// Lists four modes (default, warm, cool and work), each stored as the text of its integer
        /// value, while the 3D list has only one.
        /// </summary>
        private string[] ColourModeDesktopSet =
        { 
            ((int)ColourMode.DefaultMode).ToString(),
            ((int)ColourMode.WarmMode).ToString(),
            ((int)ColourMode.CoolMode).ToString(), 
            ((int)ColourMode.WorkMode).ToString()
        };
        
        /// <summary>
        /// Holds no bitmap until one is assigned.
        /// </summary>
        private Bitmap curBitmap = null;

        /// <summary>
        /// A public field that starts false, so it reads as not dragging until it is set.
        /// </summary>
        public bool bTrackbarDragging = false;
    }
}
