/*
 * Handles the controls of the no-preview video settings page and loads its text. Most handlers
 * return or do nothing unless isCtrlEventEnabled is set. When it is, they copy a control's state
 * into Requested fields of the shared sMMVideo object, call
 * dbAspect.RegisterBlockGDQueryVideoValuesEvent, and then send the whole object with
 * sMMVideo.IAspect.Put; some then refresh dependent controls. GetSupportedDeinterlaceList turns
 * deinterlace capability bits into the method list behind the deinterlace slider.
 * CreateStringHolder fills label strings, tooltips and dynamic range items from a shared
 * StringHolder.
 */
using System;
using System.Windows.Forms;
using System.Drawing;


using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard
{
    internal sealed partial class NoPreviewForm : UserControl, IDBPageForm
    {
        /// <summary>
        /// Sets the demo mode on/off request from cbDemoMode and picks a mode only while it is
        /// checked. When it is unchecked, DemoModeMode.Requested keeps whatever value it already
        /// had. The radio buttons are tried in order: split screen, full screen with enhancement
        /// on, full screen with enhancement off. If none is checked, a default is chosen from the
        /// capability masks.
        /// </summary>
        private void UpdateDemoModeRequestedValue()
        {
            sMMVideo.demoModeFeature.DemoModeState.Requested = cbDemoMode.Checked;
            if (cbDemoMode.Checked)
            {
                if (rbDMSplitScreen.Checked)
                    sMMVideo.demoModeFeature.DemoModeMode.Requested = (int)DemoModeModes.SPLIT_SIGN_ON_OFF;
                else if (rbDMFSEnhancedVideoOn.Checked == true)
                    sMMVideo.demoModeFeature.DemoModeMode.Requested = (int)DemoModeModes.FULL_SCREEN_SIGN_ON;
                else if (rbDMFSEnhancedVideoOff.Checked == true)
                    sMMVideo.demoModeFeature.DemoModeMode.Requested = (int)DemoModeModes.FULL_SCREEN_SIGN_OFF;
                else if ((((int)(sMMVideo.demoModeFeature.DemoModeAvailable_Set.Current)) & (int)DemoModeCaps.DMCAPS_SUPPORT_SIGN_ON_OFF_ON_AND_ENHANCEMENT_ON)
                           == (int)DemoModeCaps.DMCAPS_SUPPORT_SIGN_ON_OFF_ON_AND_ENHANCEMENT_ON
                           && (((int)(sMMVideo.demoModeFeature.DemoModeSupported_Set.Current)) & (int)DemoModeCaps.DMCAPS_SUPPORT_SIGN_ON_OFF_ON_AND_ENHANCEMENT_ON)
                           == (int)DemoModeCaps.DMCAPS_SUPPORT_SIGN_ON_OFF_ON_AND_ENHANCEMENT_ON)
                    sMMVideo.demoModeFeature.DemoModeMode.Requested = (int)DemoModeModes.SPLIT_SIGN_ON_OFF;
                else
                    sMMVideo.demoModeFeature.DemoModeMode.Requested = (int)DemoModeModes.FULL_SCREEN_SIGN_OFF;
            }
        }

        /// <summary>
        /// Shared handler for the enable checkboxes of the sharpness and color enhancement groups.
        /// The group is found from the control's Name string. A checkbox whose name is not listed
        /// keeps ctrltype at -1: its change is still handled and sent, but no status refresh
        /// follows. Renaming a control in the designer therefore silently drops its refresh.
        /// </summary>
        private void chkBoxEnable_NP_CheckedChanged(object sender, EventArgs e)
        {
            if (isCtrlEventEnabled)
            {
                string ctrlName = ((CheckBox)sender).Name;
                int ctrltype = -1;

                switch (ctrlName)
                {
                    case "checkBoxEnableEdge_NP":
                    case "checkBoxEnableDenoise_NP":
                    case "checkBoxEnableMosquitoNoise_NP":
                    case "checkBoxEnableDeblocking_NP":
                        ctrltype = 0; // sharpness
                        break;

                    case "chkBoxEnableFleshTone_NP":
                    case "chkBoxEnableVibrance_NP":
                    case "chkBoxEnableStaticGamma_NP":
                    case "chkBoxEnableBlueStretch_NP":
                        ctrltype = 1; // color enhancement
                        break;
                }

                // The model source must be set before handleEvent runs. handleEvent receives
                // sMMVideo by ref, so the object sent by Put on the next lines is whatever it
                // leaves there.
                buttonController.CurrentModel.Source = TrackbarController.srcNoPreview;
                buttonController.handleEvent(sender, e, ref sMMVideo);
                // Same order as every handler in this file: register the block event first, then
                // Put the updated object.
                dbAspect.RegisterBlockGDQueryVideoValuesEvent();
                sMMVideo.IAspect.Put(sMMVideo);
                // The refresh runs after Put, so it works on the values just sent. Sharpness
                // checkboxes refresh the deinterlace/advanced controls, and color checkboxes
                // refresh the advanced color controls.
                if (ctrltype == 0)
                {
                    UpdateDIAdvanceControlStatus();
                }
                else if (ctrltype == 1)
                {
                    UpdateAdvanceColorStatus();
                }
            }
        }

        /// <summary>
        /// Combobox handler for the dynamic range choice. It goes through buttonController with the
        /// no-preview source, sends the object, and then refreshes the advanced color controls.
        /// </summary>
        private void cmbxDynamicRange_NP_SelectedIndexChanged(object sender, EventArgs e)
        {            
            if (!isCtrlEventEnabled)
                return;

            buttonController.CurrentModel.Source = TrackbarController.srcNoPreview;
            if (isCtrlEventEnabled)
                buttonController.handleEvent(sender, e, ref sMMVideo);

            dbAspect.RegisterBlockGDQueryVideoValuesEvent();
            sMMVideo.IAspect.Put(sMMVideo);

            UpdateAdvanceColorStatus();
        }

        /// <summary>
        /// Writes the dynamic range request directly rather than through buttonController. When the
        /// box is unchecked, the range becomes 0. When it is checked, the range is the combobox
        /// index plus one: index 0 gives 1 and index 2 gives 3. With no selection (index -1), the
        /// range is 2.
        /// </summary>
        private void chkBoxEnableDynamicRange_CheckedChanged(object sender, EventArgs e)
        {
            if (!isCtrlEventEnabled)
                return;

            dbAspect.RegisterBlockGDQueryVideoValuesEvent();

            if (isCtrlEventEnabled)
            {
                sMMVideo.dynamicRangeFeature.enableDynamicRangeCtrl.Requested = chkBoxEnableDynamicRange_NP.Checked;

                if (chkBoxEnableDynamicRange_NP.Checked == false)
                {
                    sMMVideo.dynamicRangeFeature.dynamicRange.Requested = 0;
                }
                else
                {
                    if (cmbxDynamicRange_NP.SelectedIndex >= 0)
                    {
                        sMMVideo.dynamicRangeFeature.dynamicRange.Requested = cmbxDynamicRange_NP.SelectedIndex + 1;
                    }
                    else
                    {
                        sMMVideo.dynamicRangeFeature.dynamicRange.Requested = 2;
                    }
                }
            }

            sMMVideo.IAspect.Put(sMMVideo);
        }

        /// <summary>
        /// Writes a slider's value into the matching feature's Requested value. The feature's
        /// enable flag is true only when the value lies in [Min - 1, Max]. For example, with Min 1
        /// and Max 100, a value of 0 still enables the feature, while -1 or 101 disables it.
        /// Trackbars whose names are not listed still reach the register and Put calls below, with
        /// nothing changed by the switch.
        /// </summary>
        private void trackbar_NP_Scroll(object sender, EventArgs e)
        {
            if (isCtrlEventEnabled)
            {
                TrackBar trackbarCtrl = (TrackBar)sender;
                string name = trackbarCtrl.Name;
                int value = trackbarCtrl.Value;

                switch (name)
                {
                    case "tbEdgeEnhance_NP":
                        sMMVideo.edgeEnhanceFeature.edgeEnhanceCtrl.Requested = value;
                        if (value < (EdgeEnhanceMinVal - 1) || value > EdgeEnhanceMaxVal)
                            sMMVideo.edgeEnhanceFeature.enableEdgeEnhanceCtrl.Requested = false;
                        else
                            sMMVideo.edgeEnhanceFeature.enableEdgeEnhanceCtrl.Requested = true;
                        break;

                    case "tbDenoise_NP":
                        sMMVideo.denoiseFeature.denoiseCtrl.Requested = value;
                        if (value < (DenoiseMinVal - 1) || value > DenoiseMaxVal)
                            sMMVideo.denoiseFeature.enableDenoiseCtrl.Requested = false;
                        else
                            sMMVideo.denoiseFeature.enableDenoiseCtrl.Requested = true;
                        break;
                    case "tbMosquitoNoise_NP":
                        sMMVideo.mosquitoNoiseRemovalFeature.mosquitoNoiseRemovalCtrl.Requested = value;
                        if ((value < MosquitoNoiseMinVal - 1) || (value > MosquitoNoiseMaxVal))
                        {
                            sMMVideo.mosquitoNoiseRemovalFeature.enableMosquitoNoiseRemovalCtrl.Requested = false;
                        }
                        else
                        {
                            sMMVideo.mosquitoNoiseRemovalFeature.enableMosquitoNoiseRemovalCtrl.Requested = true;
                        }
  
                        break;
                    case "tbDeblocking_NP":
                        sMMVideo.deblockingFeature.deblockingCtrl.Requested = value;
                        if (( value< DeblockingMinVal - 1) || (value > DeblockingMaxVal))
                        {
                            sMMVideo.deblockingFeature.enableDeblockingCtrl.Requested= false;
                        }
                        else 
                        {
                            sMMVideo.deblockingFeature.enableDeblockingCtrl.Requested= true;
                        }
                   

                        break;
                    case "tbFleshTone_NP":
                        sMMVideo.fleshToneFeature.fleshToneCtrl.Requested = value;
                        if (value < (FleshToneMinVal - 1) || value > FleshToneMaxVal)
                            sMMVideo.fleshToneFeature.enableFleshToneCtrl.Requested = false;
                        else
                            sMMVideo.fleshToneFeature.enableFleshToneCtrl.Requested = true;
                        break;

                    case "tbVibrance_NP":
                        sMMVideo.colorVibranceFeature.colorVibranceCtrl.Requested = value;
                        if (value < (VibranceMinVal - 1) || value > VibranceMaxVal)
                            sMMVideo.colorVibranceFeature.enableColorVibranceCtrl.Requested = false;
                        else
                            sMMVideo.colorVibranceFeature.enableColorVibranceCtrl.Requested = true;
                        break;

                    // Static gamma is written only when isStaticGammaSupported is true, and its
                    // value is stored as a float. When gamma is unsupported, the Put below still
                    // goes out without a gamma change.
                    case "tbStaticGamma_NP":
                        if (isStaticGammaSupported == true)
                        {
                            sMMVideo.staticGammaFeature.staticGammaCtrl.Requested = (float)value;
                            if (value < (StaticGammaMinVal - 1) || value > StaticGammaMaxVal)
                                sMMVideo.staticGammaFeature.enableStaticGammaCtrl.Requested = false;
                            else
                                sMMVideo.staticGammaFeature.enableStaticGammaCtrl.Requested = true;
                        }
                        break;
                }


                dbAspect.RegisterBlockGDQueryVideoValuesEvent();
                sMMVideo.IAspect.Put(sMMVideo);


            }
        }

        /// <summary>
        /// Caches the support and active flags for pulldown, dynamic contrast and blue stretch. It
        /// also rebuilds the deinterlace method list. The list is rebuilt only the first time, or
        /// when the capability bits differ from the cached deinterlaceCaps, so repeated calls with
        /// unchanged caps leave the slider alone.
        /// </summary>
        private void GetSupportedDeinterlaceList()
        {
            if (sMMVideo == null) // the graphics board may have been removed
                return;

            isPulldownSupported = sMMVideo.pulldownFeature.VisibleToPRIRETIA;
            isPulldownActive = sMMVideo.pulldownFeature.Active;

            isDynamicContrastSupported = sMMVideo.dynamicContrastFeature.VisibleToPRIRETIA;
            isDynamicContrastActive = sMMVideo.dynamicContrastFeature.Active;

            // Update Blue Stretch Support status
            isBlueStretchSupported = sMMVideo.blueStretchFeature.VisibleToPRIRETIA;
            isBlueStretchActive = sMMVideo.blueStretchFeature.Active;

            VIDEOCAPS_DEINTERLACE currentDIcaps = sMMVideo.deinterlacingFeature.deinterlaceCaps.Current;
            // The condition amounts to: no list yet, or the caps have changed since the last
            // build.
            if (diComboBoxItems == null || diComboBoxItems != null && this.deinterlaceCaps != currentDIcaps)
            {
                int availableDI = 0;
                this.deinterlaceCaps = currentDIcaps;
                availableDI = GetAvailableDeinterlaceMethods(this.deinterlaceCaps);

                // The array has one slot for AUTODETECT plus one for each method counted by
                // GetAvailableDeinterlaceMethods. The flag tests below must match that count
                // exactly; a test added in one place and not the other leaves an unfilled trailing
                // slot or overruns the array. Example: caps with WEAVE and ADAPTIVE set give a
                // count of 3 and the array [AUTODETECT, BOB, WEAVE, ADAPTIVE].
                diComboBoxItems = new DEINTERLACINGMETHOD[availableDI + 1];
                int itemIdx = 0;
                diComboBoxItems[itemIdx++] = DEINTERLACINGMETHOD.AUTODETECT;    // AutoDetect (Always available)
                // The count always includes Bob, so this branch is always taken.
                if (availableDI >= 1)
                {
                    diComboBoxItems[itemIdx++] = DEINTERLACINGMETHOD.BOB;    // always available  	
                }
                if (((uint)this.deinterlaceCaps & (uint)VIDEOCAPS_DEINTERLACE.VC_DEINTERLACE_WEAVE) == (uint)VIDEOCAPS_DEINTERLACE.VC_DEINTERLACE_WEAVE)
                {
                    diComboBoxItems[itemIdx++] = DEINTERLACINGMETHOD.WEAVE;
                }
                if (((uint)this.deinterlaceCaps & (uint)VIDEOCAPS_DEINTERLACE.VC_DEINTERLACE_MOTION_ADAPTIVE) == (uint)VIDEOCAPS_DEINTERLACE.VC_DEINTERLACE_MOTION_ADAPTIVE)
                {
                    diComboBoxItems[itemIdx++] = DEINTERLACINGMETHOD.MOTION_ADAPTIVE;
                }
                if (((uint)this.deinterlaceCaps & (uint)VIDEOCAPS_DEINTERLACE.VC_DEINTERLACE_VECTOR_ADAPTIVE) == (uint)VIDEOCAPS_DEINTERLACE.VC_DEINTERLACE_VECTOR_ADAPTIVE)
                {
                    diComboBoxItems[itemIdx++] = DEINTERLACINGMETHOD.VECTOR_ADAPTIVE;
                }
                if (((uint)this.deinterlaceCaps & (uint)VIDEOCAPS_DEINTERLACE.VC_DEINTERLACE_ADAPTIVE) == (uint)VIDEOCAPS_DEINTERLACE.VC_DEINTERLACE_ADAPTIVE)
                {
                    diComboBoxItems[itemIdx++] = DEINTERLACINGMETHOD.ADAPTIVE;
                }
                // Update cntrl values
                if (tbDIMode_NP != null)
                {
                    // The slider starts at 1, so index 0 (AUTODETECT) is never a slider position,
                    // and each position is an index into diComboBoxItems. With four items, the
                    // range is 1 to 3. The starting position is GetIndex's result for the method
                    // GetDefaultDeinterlaceMethod returns.
                    tbDIMode_NP.Minimum = 1;
                    tbDIMode_NP.Maximum = diComboBoxItems.Length - 1;
                    int defaultIndex = GetDefaultDeinterlaceMethod();
                    tbDIMode_NP.Value = GetIndex((DEINTERLACINGMETHOD)defaultIndex);
                }
            }
        }

        /// <summary>
        /// Counts the deinterlace methods that the slider can offer for the given capability bits.
        /// Bob is counted without a test, and one is added for each of the weave, motion adaptive,
        /// vector adaptive and adaptive bits that is fully present. With no bits set, the result is
        /// 1.
        /// </summary>
        private int GetAvailableDeinterlaceMethods(VIDEOCAPS_DEINTERLACE DIcaps_)
        {
            int availableDI = 0;
            UInt32 diMask = (uint)DIcaps_;

            availableDI += 1; // Bob is always available
            if ((diMask & (uint)VIDEOCAPS_DEINTERLACE.VC_DEINTERLACE_WEAVE) == (uint)VIDEOCAPS_DEINTERLACE.VC_DEINTERLACE_WEAVE)
            {
                availableDI += 1;
            }
            if ((diMask & (uint)VIDEOCAPS_DEINTERLACE.VC_DEINTERLACE_MOTION_ADAPTIVE) == (uint)VIDEOCAPS_DEINTERLACE.VC_DEINTERLACE_MOTION_ADAPTIVE)
            {
                availableDI += 1;
            }
            if ((diMask & (uint)VIDEOCAPS_DEINTERLACE.VC_DEINTERLACE_VECTOR_ADAPTIVE) == (uint)VIDEOCAPS_DEINTERLACE.VC_DEINTERLACE_VECTOR_ADAPTIVE)
            {
                availableDI += 1;
            }
            if ((diMask & (uint)VIDEOCAPS_DEINTERLACE.VC_DEINTERLACE_ADAPTIVE) == (uint)VIDEOCAPS_DEINTERLACE.VC_DEINTERLACE_ADAPTIVE)
            {
                availableDI += 1;
            }
            return availableDI;
        }

        /// <summary>
        /// Returns the last entry of the built list as an int, which is the last method appended in
        /// the flag test order. It returns -1 only when the list is null, because a built list
        /// always has at least two entries.
        /// </summary>
        private int GetDefaultDeinterlaceMethod()
        {
            int def = -1; // By default take auto detect
            if (diComboBoxItems != null)
                if (diComboBoxItems.Length >= 1)
                    def = (int)diComboBoxItems[diComboBoxItems.Length - 1]; // Take highest available at startup

            return def;
        }

        /// <summary>
        /// Sends the smooth video playback checkbox state as the requested video playback value.
        /// </summary>
        private void cbSmoothVideoPlayback_CheckedChanged(object sender, EventArgs e)
        {
            if (isCtrlEventEnabled)
            {
                sMMVideo.videoPlaybackFeature.videoPlayback.Requested = ((CheckBox)sender).Checked;
                dbAspect.RegisterBlockGDQueryVideoValuesEvent();
                sMMVideo.IAspect.Put(sMMVideo);
            }
        }

        /// <summary>
        /// Demo mode checkbox and radio buttons share this handler. UpdateDemoModeRequestedValue
        /// fills both the state and mode requests before they are sent.
        /// </summary>
        private void DemoMode_Changed(object sender, EventArgs e)
        {
            if (isCtrlEventEnabled)
            {
                UpdateDemoModeRequestedValue();
                dbAspect.RegisterBlockGDQueryVideoValuesEvent();
                sMMVideo.IAspect.Put(sMMVideo);
            }
        }

        /// <summary>
        /// Sends the internet video checkbox state as the requested internet video value.
        /// </summary>
        private void cbInternetVideo_CheckedChanged(object sender, EventArgs e)
        {
            if (isCtrlEventEnabled)
            {
                sMMVideo.internetVideoFeature.internetVideo.Requested = cbInternetVideo.Checked;
                dbAspect.RegisterBlockGDQueryVideoValuesEvent();
                sMMVideo.IAspect.Put(sMMVideo);

            }
        }

        /// <summary>
        /// The StringHolder is created once and kept in the shared DB_MMVideo.stringHolder field,
        /// so later calls, and any other forms that read that field, reuse it. Tooltips are added
        /// only when DBUI.IDBForm is non-null. Label strings, deinterlace names and dynamic range
        /// items are set either way.
        /// </summary>
        private void CreateStringHolder()
        {
            if (DB_MMVideo.stringHolder == null)
            {
                DB_MMVideo.stringHolder = new StringHolder();
            }

            StringHolder_ = DB_MMVideo.stringHolder;

            IDBForm idbForm = DBUI.IDBForm;

            // init strings based on stringholder
            if (StringHolder_ != null)
            {
                lblTheaterModeText = StringHolder_.lblTheaterMode.Text;
                lblStandardModeText = StringHolder_.lblStandardMode.Text;
                lblstrDualModeText = StringHolder_.lblstrDualMode.Text;
                lblSameOnAllDisplayText = StringHolder_.lblSameOnAllDisplay.Text;
                lblSingleMode = StringHolder_.lblSingleDispMode.Text;
                lblCloneMode = StringHolder_.lblClone.Text;
                lblExtendedMode = StringHolder_.lblExtendedDesktopMode.Text;
                pbOTMInfoIcon_NP.Image = DB_MMVideo.otmInfoIcon;

                // init deinterlace mode combobox
                string strAutoDetect = StringHolder_.lblAutoDetect.Text;
                // Cuts the auto-detect label at its first "(" and keeps the text before it,
                // including any trailing space. For example, "Auto (x)" becomes "Auto ". A label
                // without "(" is used whole.
                int idxOpt = strAutoDetect.IndexOf("(", 0);
                if (idxOpt >= 0)
                {
                    diAutoDetect = strAutoDetect.Substring(0, idxOpt);
                }
                else
                {
                    diAutoDetect = strAutoDetect;
                }

                diBob = StringHolder_.lblBob.Text;
                diAdaptive = StringHolder_.lblAdaptive.Text;
                diMotionAdaptive = StringHolder_.lblMotionAdaptive.Text;
                diWeave = StringHolder_.lblWeave.Text;
                diVectorAdaptive = StringHolder_.lblVectorAdaptive.Text;

                if (idbForm != null)
                {
                    // Init tt strings
                    idbForm.AddToolTip(rbSource_NP, StringHolder_.lblstrTTSourceVideo.Text);
                    idbForm.AddToolTip(rbFullScreen_NP, StringHolder_.lblstrTTFullScreen.Text);
                    idbForm.AddToolTip(tbBrightness_NP, StringHolder_.lblstrTTBrightnessAdjust.Text);
                    idbForm.AddToolTip(tbContrast_NP, StringHolder_.lblstrTTContrastAdjust.Text);
                    idbForm.AddToolTip(tbHue_NP, StringHolder_.lblstrTTHueAdjust.Text);
                    idbForm.AddToolTip(sbBrightness_NP, StringHolder_.lblstrTTBrightness.Text);
                    idbForm.AddToolTip(sbContrast_NP, StringHolder_.lblstrTTContrast.Text);
                    idbForm.AddToolTip(sbSaturation_NP, StringHolder_.lblstrTTSaturation.Text);
                    idbForm.AddToolTip(sbHue_NP, StringHolder_.lblstrTTTint.Text);
                    idbForm.AddToolTip(tbSaturation_NP, StringHolder_.lblstrTTSaturationAdjust.Text);

                    idbForm.AddToolTip(chboxApplication_NP, StringHolder_.lblstrTTApplication.Text);

                    idbForm.AddToolTip(chkBoxEnableFleshTone_NP, StringHolder_.lblstrTTFleshToneEnable.Text);
                    idbForm.AddToolTip(tbFleshTone_NP, StringHolder_.lblstrTTFleshToneAdjust.Text);
                    idbForm.AddToolTip(sbFleshTone_NP, StringHolder_.lblstrTTFleshToneAdjust.Text);

                    idbForm.AddToolTip(chkBoxEnableVibrance_NP, StringHolder_.lblstrTTVibranceEnable.Text);
                    idbForm.AddToolTip(tbVibrance_NP, StringHolder_.lblstrTTVibranceAdjust.Text);
                    idbForm.AddToolTip(sbVibrance_NP, StringHolder_.lblstrTTVibranceAdjust.Text);

                    idbForm.AddToolTip(chkBoxEnableBlueStretch_NP, StringHolder_.lblstrTTBlueStretch.Text);

                    idbForm.AddToolTip(chkBoxEnableStaticGamma_NP, StringHolder_.lblstrTTStaticGammaEnable.Text);
                    idbForm.AddToolTip(tbStaticGamma_NP, StringHolder_.lblstrTTStaticGamma.Text);
                    idbForm.AddToolTip(sbStaticGamma_NP, StringHolder_.lblstrTTStaticGamma.Text);

                    idbForm.AddToolTip(chkBoxEnableDynamicRange_NP, StringHolder_.lblstrTTDynamicRange.Text);
                    idbForm.AddToolTip(cmbxDynamicRange_NP, StringHolder_.lblstrTTDynamicRange_Items.Text);

                    idbForm.AddToolTip(chboxAutoDImode_NP, StringHolder_.lblstrTTAutoDeinterlace.Text);
                    idbForm.AddToolTip(tbDIMode_NP, StringHolder_.lblstrTTDeinterlacing.Text);

                    idbForm.AddToolTip(checkBoxPulldown_NP, StringHolder_.lblstrTTPulldown.Text);
                    idbForm.AddToolTip(checkBoxDynamicContrast_NP, StringHolder_.lblstrTTDynamicContrast.Text);

                    idbForm.AddToolTip(checkBoxEnableEdge_NP, StringHolder_.lblstrTTEdgeEnhanceEnable.Text);
                    idbForm.AddToolTip(tbEdgeEnhance_NP, StringHolder_.lblstrTTEdgeEnhanceAdjust.Text);
                    idbForm.AddToolTip(sbEdgeEnhance_NP, StringHolder_.lblstrTTEdgeEnhanceAdjust.Text);

                    idbForm.AddToolTip(checkBoxEnableDenoise_NP, StringHolder_.lblstrTTDenoiseEnable.Text);
                    idbForm.AddToolTip(tbDenoise_NP, StringHolder_.lblstrTTDenoiseAdjust.Text);
                    idbForm.AddToolTip(sbDenoise_NP, StringHolder_.lblstrTTDenoiseAdjust.Text);
                    idbForm.AddToolTip(checkBoxEnableMosquitoNoise_NP, StringHolder_.lblMNREnableTooltip.Text);
                    idbForm.AddToolTip(tbMosquitoNoise_NP, StringHolder_.lblMNRSliderToolTip.Text);
                    idbForm.AddToolTip(sbMosquitoNoise_NP, StringHolder_.lblMNRSliderToolTip.Text);

                    idbForm.AddToolTip(checkBoxEnableDeblocking_NP, StringHolder_.lblDeblockingEnableTooltip.Text);
                    idbForm.AddToolTip(tbDeblocking_NP,StringHolder_.lblDeblockingSliderTooltip.Text);
                    idbForm.AddToolTip(sbDeblocking_NP, StringHolder_.lblDeblockingSliderTooltip.Text);

                    idbForm.AddToolTip(cbWMVideoAcceleration, StringHolder_.lblstrTTWindowsMedia.Text);
                    idbForm.AddToolTip(cbSmoothVideoPlayback, StringHolder_.lblstrTTVideoPlayback.Text);

                    idbForm.AddToolTip(cbDemoMode, StringHolder_.lblstrTTDemoMode.Text);
                    idbForm.AddToolTip(rbDMSplitScreen, StringHolder_.lblStrTTDMSplitScreen.Text);
                    idbForm.AddToolTip(rbDMFSEnhancedVideoOn, StringHolder_.lblStrTTDMFSEnhancedVideoOn.Text);
                    idbForm.AddToolTip(rbDMFSEnhancedVideoOff, StringHolder_.lblStrTTDMFSEnhancedVideoOff.Text);

                    idbForm.AddToolTip(cbInternetVideo, StringHolder_.lblStrTTInternetVideo.Text);		
                }

                // The dynamic range combobox is filled only when dynamic range is supported.
                // BuildDynamicRangeStrings must run first, because it produces
                // DynamicRangesValues_.
                if (isDynamicRangeSupported == true)
                {
                    BuildDynamicRangeStrings();

                    // Clearing first keeps repeated calls from adding the same items twice.
                    if (cmbxDynamicRange_NP.Items.Count > 0)
                    {
                        cmbxDynamicRange_NP.Items.Clear();
                    }
                    foreach (string str in DynamicRangesValues_)
                    {
                        cmbxDynamicRange_NP.Items.Add(str);
                    }
                }
            }
        }

        /// <summary>
        /// Internal users are sent to the display manager aspect's "Leaf_Displays_DnD" leaf. Every
        /// other user type is sent to the SUB_DISPLAY tree node with no leaf name.
        /// </summary>
        private void linkLabelDM_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            UserType userType = iDBForm.UserType;

            if (UserType.PRIRETIA_INTERNAL_USER == userType)
            {
                iDBForm.SelectCurrentView(userType, iDBForm.CasteName, iDBForm.AdapterName,
                    DB_MMVideo.aspectNameDispMngr, "Leaf_Displays_DnD");
            }
            else
            {
                iDBForm.SelectCurrentView(userType, iDBForm.CasteName, iDBForm.AdapterName, DBTreeNodes.SUB_DISPLAY, "");
            }
        }

        /// <summary>
        /// The isDisposed guard makes second and later calls do nothing, including the base call.
        /// Reset and the release of components run only when disposing is true. components is
        /// nulled after it is released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!isDisposed)
            {
                isDisposed = true;

                if (disposing)
                {
                    Reset();

                    if (components != null)
                    {
                        components.Dispose();
                        components = null;
                    }
                }

                base.Dispose(disposing);
            }
        }
    }
}
