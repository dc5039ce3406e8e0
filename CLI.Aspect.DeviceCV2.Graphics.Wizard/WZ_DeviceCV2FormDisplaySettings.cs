/*
 * A wizard page that lists the component-video output modes the device supports, marks the current
 * one and lets the user choose another mode or add a custom size based on the current mode.
 * Populate reads the device aspect and its graphics adapter. It fills the combo box with "label (
 * W x H @ R Hz )" strings chosen by connection type and format flags, then appends stored custom
 * formats. It selects the current or recommended entry and stages a mode change if that entry
 * differs from the current mode. A selection change reuses the same string parsing to stage and
 * put the new mode. Apply hands the current wizard step to the wizard form, and Add opens the
 * custom-format dialog, which calls back into IsCustomFormatValid, then stores the accepted
 * format. Populate must run before any handler, because the handlers read the fields it sets and
 * Destroy clears two of them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using VELVIVEX;
using VELVIVEX.LOG;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component;
using VELVIVEX.CLI.Component.Wizard.Shared;
using WZUI = VELVIVEX.CLI.Component.Wizard.Shared.Private.WZUI;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Shared;
using VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared;

using VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Wizard
{
    /// <summary>
    /// Also implements ICustomFormatValidator, so the custom-format dialog opened by btnAdd_Click
    /// can check candidate sizes against the device aspect through IsCustomFormatValid.
    /// </summary>
    internal sealed class WZ_DeviceCV2FormDisplaySettings : UserControl, ICustomFormatValidator
    {
        #region Declarations

        /// <summary>
        /// Key under which AddTiming reads and writes the "don't show again" state of the
        /// custom-format warning dialog, within the path segment named by the aspect's CoreName.
        /// </summary>
        private const string FORMAT_DISMISSABLE = "HDTVCustomFormatWarning";
        /// <summary>
        /// First segment of the backslash-separated settings path built in btnAdd_Click, giving
        /// "Dashboard\&lt;CasteName&gt;\DeviceCV2.&lt;displayIndex&gt;".
        /// </summary>
        private const string RegistryPrefixes_Dashboard = "Dashboard";

        private IWZAspect iWZAspect;

        private SDeviceCV2 sDeviceCV2;
        private SGraphicsAdapter sGraphicsAdapter;

        /// <summary>
        /// Set for the duration of Populate's try block so selDisplaySettings_dataChanged ignores
        /// any selection event raised while the list is being rebuilt.
        /// </summary>
        private bool bPopulating = false;

        /// <summary>
        /// Mode the adapter reports as current when Populate runs. Both handlers compare against
        /// it, so it only changes when Populate runs again.
        /// </summary>
        private ModeInfo currentMode;
        /// <summary>
        /// Mode parsed from the selected combo text. When it differs from currentMode, it is
        /// written to the adapter's Client and Requested mode.
        /// </summary>
        private ModeInfo applyMode;

        /// <summary>
        /// Localized label source. Every mode string and the colour-depth label are built from its
        /// Text values.
        /// </summary>
        private StringHolder s;

        /// <summary>
        /// Display strings for the built-in modes, built once in the constructor. Populate adds
        /// them to the combo box as needed.
        /// </summary>
        private string standardModeText480i30;
        private string standardModeText480i25;
        private string optimizedModeText480i30;
        private string optimizedModeText480i25;

        // 480p
        private string standardModeText480p60;
        private string standardModeText480p50;
        private string optimizedModeText480p60;
        private string optimizedModeText480p50;

        // 720p
        private string standardModeText720p60;
        private string standardModeText720p50;
        private string optimizedModeText720p60;
        private string optimizedModeText720p50;

        // 1080i
        private string standardModeText1080i30;
        private string standardModeText1080i25;
        private string optimizedModeText1080i30;
        private string optimizedModeText1080i25;

        // 1080p
        private string standardModeText1080p60;
        private string optimizedModeText1080p60;

        /// <summary>
        /// Combo index selected when the current mode matches no entry. It is 0 (standard 480i)
        /// unless a later group of modes is added.
        /// </summary>
        private int recommandModeIndex = 0;

        /// <summary>
        /// Scratch object reused by every IsCustomFormatValid call. Its fields are overwritten each
        /// time before the device check reads them.
        /// </summary>
        private DisplayCustomizedMode dcms;

        private System.Windows.Forms.PictureBox pbCV;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ComboBox cbCVModes;
        private System.Windows.Forms.Label lblDescription2;
        private System.Windows.Forms.Button btnApplyFormat;
        private System.Windows.Forms.Label lblDescription1;
        private System.Windows.Forms.Label lblDisplay;
        private System.Windows.Forms.Label lblResolution;
        private System.Windows.Forms.Label lblColorDepth;
        private System.Windows.Forms.PictureBox pbContent;
        private System.Windows.Forms.Label lblDescription3;
        private System.Windows.Forms.ImageList ilContent;
        private System.ComponentModel.IContainer components;
        #endregion Declarations

        #region Constructors

        internal WZ_DeviceCV2FormDisplaySettings(StringHolder stringHolder_)
        {
            try
            {
                InitializeComponent();
                ((System.Drawing.Bitmap)pbCV.Image).MakeTransparent(Color.Yellow);
                WZUI.IWZForm.ReSkinPictureBox(pbCV);

                // Places the content picture at a fixed offset over the pbCV picture. Populate
                // later swaps its image and brings it to the front.
                pbContent.Location = new Point(pbCV.Left + 30, pbCV.Top + 9);

                dcms = new DisplayCustomizedMode();

                s = stringHolder_;

                // Every entry follows the pattern "<label> ( W x H @ R<Hz> )". StringToMode and
                // the match loop in Populate find numbers by the " ( ", " x ", "@ " and "("
                // markers. They also read exactly two refresh digits, so changing the spacing or
                // format breaks parsing.
                standardModeText480i30 = s.lblstr480i30Standard.Text + " ( 720 x 480 @ 30" + s.lblstrHZ.Text + " )";
                standardModeText480i25 = s.lblstr480i25Standard.Text + " ( 720 x 480 @ 25" + s.lblstrHZ.Text + " )";
                optimizedModeText480i30 = s.lblstr480i30Optimized.Text + " ( 640 x 432 @ 30" + s.lblstrHZ.Text + " )";
                optimizedModeText480i25 = s.lblstr480i25Optimized.Text + " ( 640 x 432 @ 25" + s.lblstrHZ.Text + " )";

                // 480p
                standardModeText480p60 = s.lblstr480p60Standard.Text + " ( 720 x 480 @ 60" + s.lblstrHZ.Text + " )";
                standardModeText480p50 = s.lblstr480p50Standard.Text + " ( 720 x 480 @ 50" + s.lblstrHZ.Text + " )";
                optimizedModeText480p60 = s.lblstr480p60Optimized.Text + " ( 640 x 432 @ 60" + s.lblstrHZ.Text + " )";
                optimizedModeText480p50 = s.lblstr480p50Optimized.Text + " ( 640 x 432 @ 50" + s.lblstrHZ.Text + " )";

                // 720p
                standardModeText720p60 = s.lblstr720p60Standard.Text + " ( 1280 x 720 @ 60" + s.lblstrHZ.Text + " )";
                standardModeText720p50 = s.lblstr720p50Standard.Text + " ( 1280 x 720 @ 50" + s.lblstrHZ.Text + " )";
                optimizedModeText720p60 = s.lblstr720p60Optimized.Text + " ( 1152 x 648 @ 60" + s.lblstrHZ.Text + " )";
                optimizedModeText720p50 = s.lblstr720p50Optimized.Text + " ( 1152 x 648 @ 50" + s.lblstrHZ.Text + " )";

                //1080i
                standardModeText1080i30 = s.lblstr1080i30Standard.Text + " ( 1920 x 1080 @ 30" + s.lblstrHZ.Text + " )";
                standardModeText1080i25 = s.lblstr1080i25Standard.Text + " ( 1920 x 1080 @ 25" + s.lblstrHZ.Text + " )";
                optimizedModeText1080i30 = s.lblstr1080i30Optimized.Text + " ( 1776 x 1000 @ 30" + s.lblstrHZ.Text + " )";
                optimizedModeText1080i25 = s.lblstr1080i25Optimized.Text + " ( 1776 x 1000 @ 25" + s.lblstrHZ.Text + " )";

                // 1080p
                standardModeText1080p60 = s.lblstr1080p60Standard.Text + " ( 1920 x 1080 @ 60" + s.lblstrHZ.Text + " )";
                optimizedModeText1080p60 = s.lblstr1080p60Optimized.Text + " ( 1776 x 1000 @ 60" + s.lblstrHZ.Text + " )";
            }
            catch (Exception exception)
            {
                // Errors are reported and not rethrown, so a failure here can leave the mode
                // strings null and the control only partly set up.
                Services.Exception(exception);
            }
        }

        #endregion Constructors

        #region Methods

        #region Public methods

        /// <summary>
        /// Rebuilds the mode list for the aspect's device and selects an entry. It stages a mode
        /// change if the selection differs, and sets the Add button state. bVideoMode_ reports
        /// whether the current resolution is 720x480, 1280x720 or 1920x1080, at any refresh rate.
        /// </summary>
        internal void Populate(IWZAspect iWZAspect_, bool showControls_, out bool bVideoMode_)
        {
            // These checks run before the try block, so whatever they raise is not caught by the
            // catch below, and bPopulating is not touched.
            if (null == iWZAspect_)
            {
                Services.ReportNullArgumentAndThrowException("_iWZAspect");
            }

            this.iWZAspect = iWZAspect_;

            // The aspect must hold an SDeviceCV2. Every later step reads its format settings and
            // custom formats.
            sDeviceCV2 = iWZAspect.SAspect as SDeviceCV2;

            if (null == sDeviceCV2)
            {
                Services.ReportNullArgumentAndThrowException("newSAspect");
            }

            // The adapter is looked up by the device's ActualAdapterIndex through the caste's
            // SCaste. Its DisplaysManagerInfo supplies the current mode and receives staged
            // changes.
            sGraphicsAdapter = iWZAspect.Adapter.Caste.SCaste.ICaste.GetSAdapter
                (sDeviceCV2.DeviceInfo.ActualAdapterIndex) as SGraphicsAdapter;

            if (null == sGraphicsAdapter)
            {
                Services.ReportNullArgumentAndThrowException("sGraphicsAdapter");
            }

            // Assigned before the try so the out value is set even if a later step throws and is
            // caught.
            bVideoMode_ = false;

            try
            {
                bPopulating = true;

                // BeginUpdate defers redrawing while Clear and the Add calls rebuild the list.
                // EndUpdate comes after the custom formats are appended.
                cbCVModes.BeginUpdate();
                cbCVModes.Items.Clear();

                // Reset so each group below can take the recommendation only if no earlier group
                // did.
                recommandModeIndex = 0;

                // 480i
                cbCVModes.Items.Add(standardModeText480i30);
                cbCVModes.Items.Add(optimizedModeText480i30);


                // The entries added depend on the connection type. A type not listed here gets
                // only the 480i pair, plus any custom formats.
                switch(sDeviceCV2.Connection_Type.DongleType)
                {
                    case ConnectType.ct_HDMI_WITH_NA:

                        // For this type, the Requested custom flags are used when custom settings
                        // are requested. Otherwise the dongle's own format flags are used.
                        if(sDeviceCV2.UseCustomSettings.Control.Requested)
                        {
                            // 480p
                            if(sDeviceCV2.FormatSettings.CustomSettings.Requested.F_480p60)
                            {
                                cbCVModes.Items.Add(standardModeText480p60);
                                cbCVModes.Items.Add(optimizedModeText480p60);
                                // Only the first group added moves the index from 0 to 2, its
                                // standard entry. With 480p60 off and 720p60 on, items 2 and 3 are
                                // 720p60, so index 2 selects standard 720p60.
                                if(0 >= recommandModeIndex) { recommandModeIndex += 2; } // Addes 480p as the recommended mode
                            }                

                            
                            // 720p
                            if (sDeviceCV2.FormatSettings.CustomSettings.Requested.F_720p60)
                            {
                                cbCVModes.Items.Add(standardModeText720p60);
                                cbCVModes.Items.Add(optimizedModeText720p60);
                                if (0 >= recommandModeIndex) { recommandModeIndex += 2; }
                            }

                            if (sDeviceCV2.FormatSettings.CustomSettings.Requested.F_720p50)
                            {
                                cbCVModes.Items.Add(standardModeText720p50);
                                cbCVModes.Items.Add(optimizedModeText720p50);
                                if (0 >= recommandModeIndex) { recommandModeIndex += 2; }
                            }

                            
                            // 1080i
                            if (sDeviceCV2.FormatSettings.CustomSettings.Requested.F_1080i30)
                            {
                                cbCVModes.Items.Add(standardModeText1080i30);
                                cbCVModes.Items.Add(optimizedModeText1080i30);
                                if (0 >= recommandModeIndex) { recommandModeIndex += 2; }
                            }

                            if (sDeviceCV2.FormatSettings.CustomSettings.Requested.F_1080i25)
                            {
                                cbCVModes.Items.Add(standardModeText1080i25);
                                cbCVModes.Items.Add(optimizedModeText1080i25);
                                if (0 >= recommandModeIndex) { recommandModeIndex += 2; }
                            }
                        }
                        else
                        {
                            // 480p
                            if (sDeviceCV2.FormatSettings.DongleSettings.F_480p60)
                            {
                                cbCVModes.Items.Add(standardModeText480p60);
                                cbCVModes.Items.Add(optimizedModeText480p60);
                                if (0 >= recommandModeIndex) { recommandModeIndex += 2; } // Addes 480p as the recommended mode
                            }

                            
                            // 720p
                            if (sDeviceCV2.FormatSettings.DongleSettings.F_720p60)
                            {
                                cbCVModes.Items.Add(standardModeText720p60);
                                cbCVModes.Items.Add(optimizedModeText720p60);
                                if (0 >= recommandModeIndex) { recommandModeIndex += 2; }
                            }

                            if (sDeviceCV2.FormatSettings.DongleSettings.F_720p50)
                            {
                                cbCVModes.Items.Add(standardModeText720p50);
                                cbCVModes.Items.Add(optimizedModeText720p50);
                                if (0 >= recommandModeIndex) { recommandModeIndex += 2; }
                            }

                            // 1080i
                            if (sDeviceCV2.FormatSettings.DongleSettings.F_1080i30)
                            {
                                cbCVModes.Items.Add(standardModeText1080i30);
                                cbCVModes.Items.Add(optimizedModeText1080i30);
                                if (0 >= recommandModeIndex) { recommandModeIndex += 2; }
                            }

                            if (sDeviceCV2.FormatSettings.DongleSettings.F_1080i25)
                            {
                                cbCVModes.Items.Add(standardModeText1080i25);
                                cbCVModes.Items.Add(optimizedModeText1080i25);
                                if (0 >= recommandModeIndex) { recommandModeIndex += 2; }
                            }

                        }                        

                        break;
                    // The Japanese format level picks a fixed set of modes. The dongle value is
                    // used unless custom settings are requested.
                    case ConnectType.ct_HDMI_WITH_JP:

                        JapaneseFormats japFormats;
                        if (!sDeviceCV2.UseCustomSettings.Control.Requested)
                        {
                            japFormats = sDeviceCV2.JapaneseFormatSettings.DongleSettings;
                        }
                        else
                        {
                            japFormats = sDeviceCV2.JapaneseFormatSettings.CustomSettings.Requested;
                        }
                        // A value other than D2, D3 or D4 adds nothing, leaving only 480i with
                        // index 0.
                        switch (japFormats)
                        {
                            case JapaneseFormats.D2:

                                cbCVModes.Items.Add(standardModeText480p60);
                                cbCVModes.Items.Add(optimizedModeText480p60);
                                recommandModeIndex = 2;

                                break;

                            case JapaneseFormats.D3:

                                cbCVModes.Items.Add(standardModeText480p60);
                                cbCVModes.Items.Add(optimizedModeText480p60);

                                cbCVModes.Items.Add(standardModeText1080i30);
                                cbCVModes.Items.Add(optimizedModeText1080i30);
                                // Items are 0-1 480i, 2-3 480p and 4-5 1080i, so index 4 selects
                                // standard 1080i30.
                                recommandModeIndex = 4;

                                break;

                            case JapaneseFormats.D4:

                                cbCVModes.Items.Add(standardModeText480p60);
                                cbCVModes.Items.Add(optimizedModeText480p60);

                                cbCVModes.Items.Add(standardModeText720p60);
                                cbCVModes.Items.Add(optimizedModeText720p60);

                                cbCVModes.Items.Add(standardModeText1080i30);
                                cbCVModes.Items.Add(optimizedModeText1080i30);

                                // Items are 0-1 480i, 2-3 480p, 4-5 720p and 6-7 1080i. Index 4
                                // therefore selects standard 720p60 here, not 1080i.
                                recommandModeIndex = 4;

                                break;
                        }
                        

                        break;
                    // DVI with this region always reads the Requested custom flags, whatever
                    // UseCustomSettings holds. The index rule is the same as above.
                    case ConnectType.ct_DVI_WITH_NA:
                    {
                        // 480p
                        if (sDeviceCV2.FormatSettings.CustomSettings.Requested.F_480p60)
                        {
                            cbCVModes.Items.Add(standardModeText480p60);
                            cbCVModes.Items.Add(optimizedModeText480p60);
                            if (0 >= recommandModeIndex) { recommandModeIndex += 2; } // Addes 480p as the recommended mode
                        }

                        
                        // 720p
                        if (sDeviceCV2.FormatSettings.CustomSettings.Requested.F_720p60)
                        {
                            cbCVModes.Items.Add(standardModeText720p60);
                            cbCVModes.Items.Add(optimizedModeText720p60);
                            if (0 >= recommandModeIndex) { recommandModeIndex += 2; }
                        }

                        if (sDeviceCV2.FormatSettings.CustomSettings.Requested.F_720p50)
                        {
                            cbCVModes.Items.Add(standardModeText720p50);
                            cbCVModes.Items.Add(optimizedModeText720p50);
                            if (0 >= recommandModeIndex) { recommandModeIndex += 2; }
                        }


                        // 1080i
                        if (sDeviceCV2.FormatSettings.CustomSettings.Requested.F_1080i30)
                        {
                            cbCVModes.Items.Add(standardModeText1080i30);
                            cbCVModes.Items.Add(optimizedModeText1080i30);
                            if (0 >= recommandModeIndex) { recommandModeIndex += 2; }
                        }

                        if (sDeviceCV2.FormatSettings.CustomSettings.Requested.F_1080i25)
                        {
                            cbCVModes.Items.Add(standardModeText1080i25);
                            cbCVModes.Items.Add(optimizedModeText1080i25);
                            if (0 >= recommandModeIndex) { recommandModeIndex += 2; }
                        }
                        break;
                    }
                    case ConnectType.ct_DVI_WITH_JP:

                        // DVI with the Japanese region always reads the Requested custom level and
                        // ignores the dongle value.
                        JapaneseFormats quadJapFormats;

                        quadJapFormats = sDeviceCV2.JapaneseFormatSettings.CustomSettings.Requested;
                        
                        switch(quadJapFormats)
                        {
                            case JapaneseFormats.D2:

                                cbCVModes.Items.Add(standardModeText480p60);
                                cbCVModes.Items.Add(optimizedModeText480p60);                                
                                recommandModeIndex = 2;

                                break;

                            case JapaneseFormats.D3:

                                cbCVModes.Items.Add(standardModeText480p60);
                                cbCVModes.Items.Add(optimizedModeText480p60);
                                cbCVModes.Items.Add(standardModeText1080i30);
                                cbCVModes.Items.Add(optimizedModeText1080i30);
                                recommandModeIndex = 4;
                                
                                break;

                            case JapaneseFormats.D4:

                                cbCVModes.Items.Add(standardModeText480p60);
                                cbCVModes.Items.Add(optimizedModeText480p60);
                                cbCVModes.Items.Add(standardModeText720p60);
                                cbCVModes.Items.Add(optimizedModeText720p60);
                                cbCVModes.Items.Add(standardModeText1080i30);
                                cbCVModes.Items.Add(optimizedModeText1080i30);
                                recommandModeIndex = 4;

                                break;                                
                        }
                        break;

                }

                // Custom formats support

                if (sDeviceCV2.CustomFormats.Active)
                {                    
                    for (int i = 0; i < sDeviceCV2.CustomFormats.Control.Requested.Count; i++)
                    {
                        DisplayCustomizedMode mode = sDeviceCV2.CustomFormats.Control.Requested.GetFormatAt(i);
                        // ModeToString gives custom entries the same bracketed layout, so
                        // StringToMode can parse them when selected.
                        cbCVModes.Items.Add(ModeToString(mode));
                    }
                }

                cbCVModes.EndUpdate();
                
                // -1 means no entry matched the current mode. The recommended index is used in
                // that case.
                int modeIndex = -1;

                currentMode = sGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Current;

                // The current mode's type is kept for the Add button check below. Only the 720p
                // and 1080i base modes count as supported.
                ModeType currentModeType = GetModeType(sDeviceCV2, currentMode.XRes, currentMode.YRes, currentMode.RefreshRate);

                for (int i = 0; i < cbCVModes.Items.Count; i++)
                {
                    string description = cbCVModes.Items[i].ToString();
                    // Keeps only the bracketed part so digits in the label are ignored. Every
                    // entry built here contains "(", which this call relies on.
                    description = description.Substring(description.IndexOf("("));

                    // Each number only has to appear somewhere in the bracketed text, not in its
                    // own position. The first entry that contains all three is taken.
                    if (0 <= description.IndexOf(currentMode.XRes.ToString()) &&
                        0 <= description.IndexOf(currentMode.YRes.ToString()) &&
                        0 <= description.IndexOf(currentMode.RefreshRate.ToString()))
                    {
                        modeIndex = i;
                        break;
                    }
                }

                bVideoMode_ = IsStandardMode(currentMode);

                if (bVideoMode_)
                {
                    // The image list holds three images. Index 1 is shown for a standard video
                    // resolution and index 0 for any other.
                    pbContent.Image = ilContent.Images[1];
                }
                else
                {
                    pbContent.Image = ilContent.Images[0];
                }

                pbContent.BringToFront();

                // An unmatched current mode falls back to the recommended entry, which can differ
                // from the current mode and so stage a change below.
                if (0 > modeIndex) // the mode isn't among the supported ones
                    cbCVModes.SelectedIndex = recommandModeIndex;
                else
                    cbCVModes.SelectedIndex = modeIndex;

                // Refresh the current mode.

                applyMode = StringToMode(cbCVModes.Text, currentMode);

                // Apply is enabled only when the selection differs from the current mode in width,
                // height or refresh rate.
                btnApplyFormat.Enabled = (
                    (applyMode.XRes != currentMode.XRes) ||
                    (applyMode.YRes != currentMode.YRes) ||
                    (applyMode.RefreshRate != currentMode.RefreshRate));

                if (btnApplyFormat.Enabled)
                {
                    // The mode is staged as both Client and Requested, but no Put is made here.
                    // The selection handler is the path that also puts the adapter.
                    sGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Client = applyMode;

                    sGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Requested =
                        sGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Client;

                    SGraphicsCaste sCaste = iWZAspect.Adapter.Caste.SCaste as SGraphicsCaste;

                    // Panning is switched from No_Panning to Allow_Panning whenever a different
                    // mode is staged. Any other panning value is left as it is.
                    if (sCaste.DisplaysOptionsInfo.PanningMode.Control.Requested == PanningMode.No_Panning)
                    {
                        sCaste.DisplaysOptionsInfo.PanningMode.Control.Requested = PanningMode.Allow_Panning;
                    }
                }

                // Only the Low, Medium and High depths get a label. Any other value hides the
                // label.
                switch (currentMode.ColourDepth)
                {
                    case Bpp.Low:
                        lblColorDepth.Text = s.lblstrColorDepth.Text + " " + s.lblstrLow.Text;
                        break;

                    case Bpp.Medium:
                        lblColorDepth.Text = s.lblstrColorDepth.Text + " " + s.lblstrMedium.Text;
                        break;

                    case Bpp.High:
                        lblColorDepth.Text = s.lblstrColorDepth.Text + " " + s.lblstrHigh.Text;
                        break;

                    default:
                        lblColorDepth.Hide();
                        break;
                }

                // Update controls values.

                bool bEnabled = sDeviceCV2.CenterTimingSupport.Control.Requested;

                if(bEnabled)
                {
                    bEnabled = sDeviceCV2.CustomFormats.AddModeAvailable;
                }

                if (bEnabled)
                {
                    bEnabled = (sDeviceCV2.CustomFormats.MAX_ALLOWED_CUSTOMIZED_MODES > sDeviceCV2.CustomFormats.Control.Requested.Count) &&
                        (currentModeType != ModeType.mNotSupported);
                }                

                if (bEnabled)
                {
                    // The current mode is checked as its own custom format, with size equal to
                    // base size, before Add is offered.
                    CustomModeInfo baseMode = new CustomModeInfo();
                    baseMode.BaseModeWidth = baseMode.ModeWidth = (uint)currentMode.XRes;
                    baseMode.BaseModeHeight = baseMode.ModeHeight = (uint)currentMode.YRes;
                    baseMode.RefreshRate = (uint)currentMode.RefreshRate;
                    bEnabled = this.IsCustomFormatValid(baseMode);
                }

                btnAdd.Enabled = bEnabled;

                this.BringToFront();
                this.Show();
            }
            catch (Exception exception)
            {
                Services.Exception(exception);
            }

            // Cleared after the try and catch, so the flag is reset even when a step inside the
            // try fails.
            bPopulating = false;
        }

        /// <summary>
        /// Hides the page and drops the aspect and device references. The handlers read those
        /// fields, so Populate must run again before they are used.
        /// </summary>
        internal void Destroy()
        {
            this.Hide();

            iWZAspect = null;
            sDeviceCV2 = null;
        }

        #endregion Public methods

        #region Private methods

        /// <summary>
        /// Copies the candidate into the shared dcms object and asks the device aspect whether it
        /// is a valid component-video custom mode. Any exception is reported and gives false.
        /// </summary>
        public bool IsCustomFormatValid(CustomModeInfo mode_)
        {
            bool returnValue = false;            

            try
            {
                dcms.baseModeWidth = (int)mode_.BaseModeWidth;
                dcms.baseModeHeight = (int)mode_.BaseModeHeight;

                dcms.modeWidth = (int)mode_.ModeWidth;
                dcms.modeHeight = (int)mode_.ModeHeight;
                dcms.RefreshRate = (int)mode_.RefreshRate;

                returnValue = (iWZAspect.SAspect.IAspect as IDeviceCV2).IsComponentVideoCustomizedModeValid(dcms);
            }
            catch (Exception exception)
            {
                Services.Exception(exception);
            }

            return returnValue;
        }

        /// <summary>
        /// Standard designer disposal: the components container owns the image list created in
        /// InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing_)
        {
            if (disposing_ && (null != components))
            {
                components.Dispose();
            }

            base.Dispose(disposing_);
        }

        /// <summary>
        /// Builds the combo text for a custom mode. A base height of 720 gets the 720p60 custom
        /// label and any other height the 1080i30 one. Example: base 1280x720, size 1200x680, rate
        /// 60 gives "&lt;720p custom label&gt; ( 1200 x 680 @ 60&lt;Hz&gt; )".
        /// </summary>
        private string ModeToString(DisplayCustomizedMode modeInfo_)
        {
            string strRes;
            string strBaseMode;
            string strModeToString;

            strRes = modeInfo_.modeWidth + " x " + modeInfo_.modeHeight;

            strBaseMode = (modeInfo_.baseModeHeight == 720) ?
                s.lblstr720p60Custom.Text : s.lblstr1080i30Custom.Text;

            strModeToString = strBaseMode + " ( " + strRes + " @ " + modeInfo_.RefreshRate + s.lblstrHZ.Text + " )";

            return strModeToString;
        }

        /// <summary>
        /// Example: "X ( 1280 x 720 @ 60Hz )" has " ( " at 1, " x " at 8 and "@ " at 15. XRes is
        /// Substring(4, 4) = "1280", YRes is Substring(11, 4) = "720 ", which int.Parse accepts
        /// with its trailing space, and the rate is Substring(17, 2) = "60".
        /// </summary>
        private ModeInfo StringToMode(string str_, ModeInfo currentMode_)
        {
            ModeInfo retValue = currentMode_;

            int indexH = str_.IndexOf(" ( ");
            int indexX = str_.IndexOf(" x ");
            int indexV = str_.IndexOf("@ ");

            retValue.XRes = int.Parse(str_.Substring(indexH + 3, indexX - indexH - 3));
            retValue.YRes = int.Parse(str_.Substring(indexX + 3, indexV - indexX - 3));
            retValue.RefreshRate = int.Parse(str_.Substring(indexV + 2, 2));

            return retValue;
        }

        /// <summary>
        /// Classifies a mode as a valid custom-format base by comparing it with the device's 720p
        /// and 1080i constants. Any other mode is mNotSupported.
        /// </summary>
        private ModeType GetModeType(SDeviceCV2 s_, int xRes_, int yRes_, int refreshRate_)
        {
            ModeType modeType = ModeType.mNotSupported;

            if ((s_.CustomFormats.VALID_BASE_MODE_WIDTH_720p == xRes_) &&
                (s_.CustomFormats.VALID_BASE_MODE_HEIGHT_720p == yRes_) &&
                (s_.CustomFormats.VALID_REFRESH_RATE_720p60 == refreshRate_))
            {
                modeType = ModeType.m720p60;
            }
            else if ((s_.CustomFormats.VALID_BASE_MODE_WIDTH_720p == xRes_) &&
                (s_.CustomFormats.VALID_BASE_MODE_HEIGHT_720p == yRes_) &&
                (s_.CustomFormats.VALID_REFRESH_RATE_720p50 == refreshRate_))
            {
                modeType = ModeType.m720p50;
            }
            else if ((s_.CustomFormats.VALID_BASE_MODE_WIDTH_1080i == xRes_) &&
                (s_.CustomFormats.VALID_BASE_MODE_HEIGHT_1080i == yRes_) &&
                (s_.CustomFormats.VALID_REFRESH_RATE_1080i30 == refreshRate_))
            {
                modeType = ModeType.m1080i30;
            }
            else if ((s_.CustomFormats.VALID_BASE_MODE_WIDTH_1080i == xRes_) &&
               (s_.CustomFormats.VALID_BASE_MODE_HEIGHT_1080i == yRes_) &&
                (s_.CustomFormats.VALID_REFRESH_RATE_1080i25 == refreshRate_))
            {
                modeType = ModeType.m1080i25;
            }
            else
            {
                modeType = ModeType.mNotSupported;
            }

            return modeType;
        }

        /// <summary>
        /// Compares the exact text ModeToString would produce, so a mode counts as present only if
        /// label, size and refresh all match an existing entry.
        /// </summary>
        private bool TimingsListBoxContainsMode(DisplayCustomizedMode modeInfo_)
        {
            string str = ModeToString(modeInfo_);

            bool contains = false;

            for (int i = 0; i < cbCVModes.Items.Count; i++)
            {
                if (((String)cbCVModes.Items[i]).Equals(str))
                {
                    contains = true;

                    break;
                }
            }

            return contains;
        }

        #endregion Private methods

        #region Events Handling

        /// <summary>
        /// Runs on SelectionChangeCommitted. Unlike Populate, it also puts the adapter so the
        /// staged mode is stored right away.
        /// </summary>
        private void selDisplaySettings_dataChanged(object sender, EventArgs e)
        {
            if (bPopulating)
            {
                return;
            }

            // Refresh the current mode and set it.
            applyMode = StringToMode((sender as ComboBox).Text, currentMode);

            btnApplyFormat.Enabled = (
                   (applyMode.XRes != currentMode.XRes) ||
                   (applyMode.YRes != currentMode.YRes) ||
                   (applyMode.RefreshRate != currentMode.RefreshRate));

            if (btnApplyFormat.Enabled)
            {
                sGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Client = applyMode;

                sGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Requested =
                sGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Client;

                SGraphicsCaste sCaste = iWZAspect.Adapter.Caste.SCaste as SGraphicsCaste;

                if (sCaste.DisplaysOptionsInfo.PanningMode.Control.Requested == PanningMode.No_Panning)
                {
                    sCaste.DisplaysOptionsInfo.PanningMode.Control.Requested = PanningMode.Allow_Panning;
                }

                sGraphicsAdapter.IAdapter.Put(sGraphicsAdapter);
            }
        }

        /// <summary>
        /// Does nothing unless the runtime reports unapplied changes. The first exported task must
        /// be the CV settings task, whose current step is marked for revert and then run with its
        /// cleanup.
        /// </summary>
        private void btnApplyFormat_Click(object sender, EventArgs e)
        {
            try
            {
                if (CUI.Runtime.UnApplied())
                {
                    DeviceCV2Step step = (iWZAspect.ExportedTasks[0] as WZ_DeviceCV2TaskE_CVSettings).currentStep as DeviceCV2Step;
                    step.revertNeeded = true;
                    WZUI.IWZForm.Run(new WorkerThread(step.Run), new WorkerThread(step.RunCleanUp));
                }
            }
            catch (Exception exception)
            {
                Services.Exception(exception);
            }
        }

        /// <summary>
        /// Opens the custom-format dialog for the current base mode, stores an accepted size and
        /// then applies any pending changes.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                ModeType currentModeType = GetModeType(sDeviceCV2, currentMode.XRes, currentMode.YRes, currentMode.RefreshRate);

                int displayIndex = (iWZAspect as WZ_DeviceCV2).sDisplayIndex;

                CustomFormatSelectionDialogArgs dialogArgs = new CustomFormatSelectionDialogArgs(RegistryPrefixes_Dashboard +
                                                                                                 "\\" +
                                                                                                 SGraphicsCaste.CasteName +
                                                                                                 "\\" +
                                                                                                 "DeviceCV2." + displayIndex);                
            
                // The minimum custom size follows the base: both 720p rates share the 720p
                // minimums and both 1080i rates share the 1080i minimums.
                if (
                    (ModeType.m720p60 == currentModeType) ||
                    (ModeType.m720p50 == currentModeType)
                   )
                {
                    dialogArgs.MinWidth = (uint)sDeviceCV2.CustomFormats.MIN_WIDTH_720p;
                    dialogArgs.MinHeight = (uint)sDeviceCV2.CustomFormats.MIN_HEIGHT_720p;
                }
                else if (
                    (ModeType.m1080i30 == currentModeType) ||
                    (ModeType.m1080i25 == currentModeType)
                    )
                {
                    dialogArgs.MinWidth = (uint)sDeviceCV2.CustomFormats.MIN_WIDTH_1080i;
                    dialogArgs.MinHeight = (uint)sDeviceCV2.CustomFormats.MIN_HEIGHT_1080i;
                }
                else if(ModeType.mNotSupported == currentModeType)
                {
                    Services.LogError("Attempting to add a custom mode in a non-supported base mode");
                    btnAdd.Enabled = false;
                    return;
                }


                dialogArgs.CurrentMode = new ModeInfo();
                dialogArgs.CurrentMode = currentMode;
                dialogArgs.CurrentModeType = currentModeType;
                // The dialog calls back into IsCustomFormatValid through this reference to check
                // the sizes it offers.
                dialogArgs.iCustomFormatValidator = this;
                
                ICustomFormatSelectionDialog custFormatDlg =
                    CustomFormatSelectionDialogFactory.NewICustomFormatSelectionDialog(dialogArgs);

                DialogResult dialogResult = custFormatDlg.ShowFormatSelectionDialog();

                if (DialogResult.OK == dialogResult)
                {
                    CustomModeInfo customCustomModeInfo = custFormatDlg.GetAcceptedCustomFormat();                    

                    //Fill in members for displaying the custom format selection in the combobox.
                    DisplayCustomizedMode modeToAdd = new DisplayCustomizedMode();
                    // The new format keeps the current mode's resolution as its base and its
                    // refresh rate, and takes only the width and height from the dialog.
                    modeToAdd.baseModeHeight = currentMode.YRes;
                    modeToAdd.baseModeWidth = currentMode.XRes;
                    modeToAdd.modeHeight = (int)customCustomModeInfo.ModeHeight;
                    modeToAdd.modeWidth = (int)customCustomModeInfo.ModeWidth;                    
                    modeToAdd.RefreshRate = currentMode.RefreshRate;

                    //Add the selections to the combobox if the selection isn't already there.
                    if (!TimingsListBoxContainsMode(modeToAdd))
                    {
                        AddTiming(modeToAdd);                        
                    }
                }

                // Runs after both OK and cancel, applying any changes left unapplied, including
                // the format stored by AddTiming.
                if (CUI.Runtime.UnApplied())
                {                    
                    CUI.Runtime.Apply(ApplyType.NotRestorable);
                }
            }
            catch (Exception exception)
            {
                Services.Exception(exception);
            }
        }

        /// <summary>
        /// Shows the warning unless it was dismissed, then stores the format in the device's
        /// Requested list and puts the aspect. The combo box is filled from that list the next time
        /// Populate runs.
        /// </summary>
        private void AddTiming(DisplayCustomizedMode modeToAdd_)
        {
            string[] desigPathSegments = {
                (iWZAspect as NamedO).CoreName
            };

            if (!Services.ReadDismissable(desigPathSegments, FORMAT_DISMISSABLE))
            {
                ICustomFormatSelectionWarningDialog warningDlg =
                    CustomFormatSelectionDialogFactory.NewICustomFormatSelectionWarningDialog();


                DialogResult warningDlgResult = warningDlg.ShowFormatSelectionWarningDialog();

                if (DialogResult.OK == warningDlgResult)
                {
                    // The dismiss state is saved only when the warning is confirmed, using the
                    // dialog's HideMessage choice.
                    VELVIVEX.LOG.Foundation.Private.Settings.WriteDismissable(desigPathSegments, FORMAT_DISMISSABLE, warningDlg.HideMessage);
                }
            }

            // At the maximum count nothing is stored and nothing is reported.
            if (sDeviceCV2.CustomFormats.MAX_ALLOWED_CUSTOMIZED_MODES >
                sDeviceCV2.CustomFormats.Control.Requested.Count)
            {
                // The Requested list is copied into Client, the format is added there, and Client
                // is copied back, so both lists end up holding the same set of formats.
                sDeviceCV2.CustomFormats.Control.Client.Copy(sDeviceCV2.CustomFormats.Control.Requested);

                sDeviceCV2.CustomFormats.Control.Client.AddFormat(modeToAdd_);

                sDeviceCV2.CustomFormats.Control.Requested.Copy(sDeviceCV2.CustomFormats.Control.Client);

                sDeviceCV2.IAspect.Put(sDeviceCV2);
            }
        }

        /// <summary>
        /// Matches on width and height only. Any refresh rate counts, so 1280x720 at 50 or 60 both
        /// return true.
        /// </summary>
        private bool IsStandardMode(ModeInfo modeInfo_)
        {
            if (720 == modeInfo_.XRes && 480 == modeInfo_.YRes)
                return true;

            if (1280 == modeInfo_.XRes && 720 == modeInfo_.YRes)
                return true;

            if (1920 == modeInfo_.XRes && 1080 == modeInfo_.YRes)
                return true;

            return false;
        }

        #endregion Events Handling

        #region Generated Code

        /// <summary>
        /// Designer code. It wires btnAdd.Click, btnApplyFormat.Click and
        /// cbCVModes.SelectionChangeCommitted to the handlers above, and loads the three-image
        /// content list that Populate indexes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WZ_DeviceCV2FormDisplaySettings));
            this.lblDescription1 = new System.Windows.Forms.Label();
            this.lblDisplay = new System.Windows.Forms.Label();
            this.lblResolution = new System.Windows.Forms.Label();
            this.lblColorDepth = new System.Windows.Forms.Label();
            this.pbContent = new System.Windows.Forms.PictureBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.cbCVModes = new System.Windows.Forms.ComboBox();
            this.lblDescription2 = new System.Windows.Forms.Label();
            this.lblDescription3 = new System.Windows.Forms.Label();
            this.btnApplyFormat = new System.Windows.Forms.Button();
            this.pbCV = new System.Windows.Forms.PictureBox();
            this.ilContent = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pbContent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCV)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDescription1
            // 
            this.lblDescription1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblDescription1, "lblDescription1");
            this.lblDescription1.Name = "lblDescription1";
            // 
            // lblDisplay
            // 
            this.lblDisplay.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblDisplay, "lblDisplay");
            this.lblDisplay.Name = "lblDisplay";
            // 
            // lblResolution
            // 
            this.lblResolution.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblResolution, "lblResolution");
            this.lblResolution.Name = "lblResolution";
            // 
            // lblColorDepth
            // 
            this.lblColorDepth.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblColorDepth, "lblColorDepth");
            this.lblColorDepth.Name = "lblColorDepth";
            // 
            // pbContent
            // 
            resources.ApplyResources(this.pbContent, "pbContent");
            this.pbContent.Name = "pbContent";
            this.pbContent.TabStop = false;
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // cbCVModes
            // 
            this.cbCVModes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbCVModes, "cbCVModes");
            this.cbCVModes.Name = "cbCVModes";
            this.cbCVModes.SelectionChangeCommitted += new System.EventHandler(this.selDisplaySettings_dataChanged);
            // 
            // lblDescription2
            // 
            this.lblDescription2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblDescription2, "lblDescription2");
            this.lblDescription2.Name = "lblDescription2";
            // 
            // lblDescription3
            // 
            this.lblDescription3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblDescription3, "lblDescription3");
            this.lblDescription3.Name = "lblDescription3";
            // 
            // btnApplyFormat
            // 
            resources.ApplyResources(this.btnApplyFormat, "btnApplyFormat");
            this.btnApplyFormat.Name = "btnApplyFormat";
            this.btnApplyFormat.Click += new System.EventHandler(this.btnApplyFormat_Click);
            // 
            // pbCV
            // 
            resources.ApplyResources(this.pbCV, "pbCV");
            this.pbCV.Name = "pbCV";
            this.pbCV.TabStop = false;
            // 
            // ilContent
            // 
            this.ilContent.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilContent.ImageStream")));
            this.ilContent.TransparentColor = System.Drawing.Color.Transparent;
            this.ilContent.Images.SetKeyName(0, "");
            this.ilContent.Images.SetKeyName(1, "");
            this.ilContent.Images.SetKeyName(2, "");
            // 
            // WZ_DeviceCV2FormDisplaySettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pbCV);
            this.Controls.Add(this.btnApplyFormat);
            this.Controls.Add(this.lblDescription3);
            this.Controls.Add(this.lblDescription2);
            this.Controls.Add(this.cbCVModes);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.pbContent);
            this.Controls.Add(this.lblColorDepth);
            this.Controls.Add(this.lblResolution);
            this.Controls.Add(this.lblDisplay);
            this.Controls.Add(this.lblDescription1);
            this.Name = "WZ_DeviceCV2FormDisplaySettings";
            ((System.ComponentModel.ISupportInitialize)(this.pbContent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCV)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion Generated Code

        #endregion Methods
    }
}
