/*
 * Turns WinForms control events into requested video settings by writing Requested values into an
 * SMMVideo passed by ref. Controller holds the model and the dashboard forms, which callers assign
 * through write-only properties. ButtonController dispatches on the sender's type and control
 * name. TrackbarController converts slider positions to model values through the static
 * slidersInfo table. SetSlidersInfo must run before GetValue, ValueToPosition or the trackbar
 * handler, because all three index that table. The forms must be assigned before that call, or
 * their slider ranges are not pushed to them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Resources;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard
{
    /// <summary>
    /// all of the control shuld be immplemented in this file
    /// Controller as an event manager. Handle events from controls.
    /// 
    /// </summary>
    internal abstract class Controller
    {
        /// <summary>
        /// Model whose Source tag decides which form the handlers read from, and whose SharedAspect
        /// supplies the slider ranges and the sameOnAllAsStandard flag.
        /// </summary>
        protected Model _model;
        /// <summary>
        /// Assigned only through CurrentPreviewForm.
        /// </summary>
        protected NoPreviewForm diForm;
        /// <summary>
        /// Read as the fallback form whenever the model's Source is not the adjustments or OTM tag.
        /// </summary>
        internal NoPreviewForm npForm;
        /// <summary>
        /// May be null; trackbar code checks for that before writing ranges or text to it.
        /// </summary>
        internal NoPreviewForm adForm;
        /// <summary>
        /// Read by the display-mode helpers when the model's Source is srcOTMSettings.
        /// </summary>
        internal NoPreviewForm otmForm;
        internal NoPreviewForm diFormAdv;
        internal NoPreviewForm adFormAdv;

        /// <summary>
        /// The sender is the control that raised the event; any setting change reaches the caller
        /// through the ref parameter.
        /// </summary>
        abstract internal void handleEvent(Object sender, EventArgs i_event, ref SMMVideo sMMVideo);

        internal Model CurrentModel
        {
            get { return _model; }
            set { _model = value; }
        }
        internal NoPreviewForm CurrentPreviewForm
        {
            set { this.diForm = value; }
        }
        internal NoPreviewForm DIAdvForm
        {
            set { this.diFormAdv = value; }
        }
        internal NoPreviewForm NoPreview
        {
            set { this.npForm = value; }
        }
        internal NoPreviewForm Adjustments
        {
            set { this.adForm = value; }
        }
        internal NoPreviewForm AdjustmentsAdv
        {
            set { this.adFormAdv = value; }
        }
        internal NoPreviewForm OTMForm
        {
            set { this.otmForm = value; }
        }
        /// <summary>
        /// TrackbarController.handleEvent sets this to false while it updates the forms and back to
        /// true when it finishes.
        /// </summary>
        internal bool				isTrackbarEventEnabled = true;
    }

    /// <summary>
    /// Class MouseController
    /// </summary>
    internal class MouseController : Controller
    {
        override internal void handleEvent(Object sender, EventArgs i_event, ref SMMVideo sMMVideo)
        {
            // Get which Mouse button was used
            MouseButtons responseButton = ((MouseEventArgs)i_event).Button;
            
            if( responseButton == MouseButtons.Right )
            {
                
            }
            else if( responseButton == MouseButtons.Left)
            {
                
            }
        }

	}

    /// <summary>
    /// Class KeyboardController
    /// </summary>
    internal class KeyboardController : Controller
    {
        override internal void handleEvent(Object sender, EventArgs i_event, ref SMMVideo sMMVideo)
        {
        }
    }

    /// <summary>
    /// Class ButtonController
    /// </summary>
    internal class ButtonController : Controller
    {
        /// <summary>
        /// The source tag comes from the sender's type, and the inner switch picks a feature by
        /// control name. A RadioButton or Button sender gets a tag but falls to the outer default,
        /// so it changes nothing. Every handled CheckBox case copies Checked into one Requested
        /// flag. The plain name and its _NP variant always write the same field.
        /// </summary>
        override internal void handleEvent(Object sender, EventArgs i_event, ref SMMVideo sMMVideo)
        {
            string strSelectedItem = "";
            string strClickedSrc = "";
            int nSelectedIndex = 0;
            
            if(sender is CheckBox)
            {
                strClickedSrc = "CheckBox";
                strSelectedItem = ((CheckBox)sender).Name;
            }
            else if(sender is ComboBox)
            {
                strClickedSrc = "ComboBox";
                strSelectedItem = ((ComboBox)sender).Name;
            }
            else if(sender is RadioButton)
            {
                strClickedSrc = "RadioButton";
            }
            else if(sender is Button)
            {
                strClickedSrc = "Button";
            }

            switch(strClickedSrc)
            {
                case "ComboBox":
                    // Used as-is only by the dynamic-range cases; the OTM cases replace it with
                    // the owning form's own selected index.
                    nSelectedIndex = ((ComboBox)sender).SelectedIndex;
                    switch(strSelectedItem)
                    {

                        case "cbOTMMode":
                            nSelectedIndex = otmForm.CurrentSelectedIndex;
                            // A display mode that is neither Clone nor Extended leaves
                            // theaterFeature.displayMode untouched.
                            if(otmForm.CurrentDisplayMode == OverlayDisplay.Clone)
                                SetDisplayModeFromClone(nSelectedIndex, ref sMMVideo);
                            else if (otmForm.CurrentDisplayMode == OverlayDisplay.Extended)
                                SetDisplayModeFromExtended(nSelectedIndex, ref sMMVideo);
                            break;
                        
                        case "cbOTMMode_NP":
                            nSelectedIndex = npForm.CurrentSelectedIndex;
                            if(npForm.CurrentDisplayMode == OverlayDisplay.Clone)
                                SetDisplayModeFromClone(nSelectedIndex, ref sMMVideo);
                            else if (npForm.CurrentDisplayMode == OverlayDisplay.Extended)
                                SetDisplayModeFromExtended(nSelectedIndex, ref sMMVideo);
                            break;

                        case "cmbxDynamicRange":
                        case "cmbxDynamicRange_NP":
                            // Shifts the zero-based combo index up by one: the first entry
                            // requests 1, the third requests 3.
                            sMMVideo.dynamicRangeFeature.dynamicRange.Requested = nSelectedIndex + 1;
                            // Every dynamic-range selection also turns the control on, even when
                            // the value is unchanged.
                            sMMVideo.dynamicRangeFeature.enableDynamicRangeCtrl.Requested = true;
                            break;

                        default:
                            break;
                    }
                    break;

                case "CheckBox":
                    bool bChecked = ((CheckBox)sender).Checked;

                    switch(strSelectedItem)
                    {
                        case"checkBoxEnableEdge":
                        case"checkBoxEnableEdge_NP":
                            sMMVideo.edgeEnhanceFeature.enableEdgeEnhanceCtrl.Requested = bChecked;
                            break;

                        case"checkBoxEnableDenoise":
                        case"checkBoxEnableDenoise_NP":
                            sMMVideo.denoiseFeature.enableDenoiseCtrl.Requested = bChecked;
                            break;

                        case"checkBoxEnableMosquitoNoise_NP":
                            sMMVideo.mosquitoNoiseRemovalFeature.enableMosquitoNoiseRemovalCtrl.Requested = bChecked;
                            break;

                        case "checkBoxEnableDeblocking_NP":
                            sMMVideo.deblockingFeature.enableDeblockingCtrl.Requested = bChecked;
                            break;

                        case "chkBoxEnableFleshTone":
                        case "chkBoxEnableFleshTone_NP":
                            sMMVideo.fleshToneFeature.enableFleshToneCtrl.Requested = bChecked;
                            break;

                        case "chkBoxEnableVibrance":
                        case "chkBoxEnableVibrance_NP":
                            sMMVideo.colorVibranceFeature.enableColorVibranceCtrl.Requested = bChecked;
                            break;

                        case "chkBoxEnableBlueStretch":    
                        case "chkBoxEnableBlueStretch_NP":    
                            // Unlike the other cases, this writes the blue-stretch value itself
                            // rather than a separate enable flag.
                            sMMVideo.blueStretchFeature.blueStretch.Requested = bChecked;
                            break;

                        case "chkBoxEnableStaticGamma":    
                        case "chkBoxEnableStaticGamma_NP":    
                            sMMVideo.staticGammaFeature.enableStaticGammaCtrl.Requested = bChecked;
                            break;

                        default:
                            break;
                    }
                    break;

                default:
                    break;
            }
        }
        /// <summary>
        /// Maps a display-mode index (0 to 2), the overlay-type index and sameOnAllAsStandard to a
        /// theater display-mode number. Example with extended support, OTM source, overlay index 0,
        /// selIndex 1 and sameOnAllAsStandard true: the result is 2. The same case with the flag
        /// false gives 3.
        /// </summary>
        private void SetDisplayModeFromClone(int selIndex, ref SMMVideo sMMVideo)
        {
            int selectDisplayMode = selIndex;
            int overlayDisplayType = 0;

                // The overlay type comes from the OTM form when the model's Source is the OTM tag,
                // and from the no-preview form otherwise. Without extended support it is forced to
                // 0, and the branches below then ignore it.
                if (!NoPreviewForm.isExtendedSupported)
                    overlayDisplayType = 0;
                else if (CurrentModel.Source.Equals(TrackbarController.srcOTMSettings))
                    overlayDisplayType = otmForm.CurrentSelectedIndex;
                else
                    overlayDisplayType = npForm.CurrentSelectedIndex;
            // The result stays 0 for a selIndex outside 0–2, or an overlay type other than 0 or 1
            // under extended support.
            int displayModeVal = 0;

            switch (selectDisplayMode)
            {
                case 0:
                    if (NoPreviewForm.isExtendedSupported)
                    {
                        if (overlayDisplayType == 0)
							displayModeVal = (CurrentModel.SharedAspect.sameOnAllAsStandard) ? 3 : 6;
						else if (overlayDisplayType == 1)
							displayModeVal = (CurrentModel.SharedAspect.sameOnAllAsStandard) ? 1 : 4;

					}
                    else
                    {
						// Without extended support, each case gives the same number as overlay
						// type 1 does with support; here that is 1 or 4.
						displayModeVal = (CurrentModel.SharedAspect.sameOnAllAsStandard) ? 1 : 4;
					}
					break;
                case 1:
                    if (NoPreviewForm.isExtendedSupported)
                    {
						if (overlayDisplayType == 0)
							displayModeVal = (CurrentModel.SharedAspect.sameOnAllAsStandard) ? 2 : 3;
						else if (overlayDisplayType == 1)
							displayModeVal = (CurrentModel.SharedAspect.sameOnAllAsStandard) ? 0 : 1;
					}
                    else
                    {
						displayModeVal = (CurrentModel.SharedAspect.sameOnAllAsStandard) ? 0 : 1;
					}
					break;
                case 2:
                    if (NoPreviewForm.isExtendedSupported)
                    {
						if (overlayDisplayType == 0)
							displayModeVal = 2;
						else if (overlayDisplayType == 1)
							displayModeVal = 0;
					}
                    else
                    {
                        displayModeVal = 0;
                    }
                    break;
            }
            // Always written, so an unmatched combination requests mode 0.
            sMMVideo.theaterFeature.displayMode.Requested = displayModeVal;
        }
        /// <summary>
        /// Extended counterpart with two display-mode choices and three overlay types, and no check
        /// of isExtendedSupported. Example: selIndex 0 with overlay index 2 requests 2, whatever
        /// sameOnAllAsStandard holds. selIndex 1 with overlay index 0 requests 1 or 4 depending on
        /// that flag.
        /// </summary>
        private void SetDisplayModeFromExtended(int selIndex, ref SMMVideo sMMVideo)
        {
            int overlayDisplayType = 0;
            int selectDisplayMode = selIndex;

            if (CurrentModel.Source.Equals(TrackbarController.srcOTMSettings))
                overlayDisplayType = otmForm.CurrentSelectedIndex;
            else
                overlayDisplayType = npForm.CurrentSelectedIndex;

            // Stays 0 for a selIndex other than 0 or 1, or an overlay type outside 0–2.
            int displayModeVal = 0;

            switch (selectDisplayMode)
            {
                case 0:
                    if (overlayDisplayType == 0)
                        displayModeVal = (CurrentModel.SharedAspect.sameOnAllAsStandard) ? 3 : 6;
                    else if (overlayDisplayType == 1)
                        displayModeVal = (CurrentModel.SharedAspect.sameOnAllAsStandard) ? 2 : 3;
                    else if (overlayDisplayType == 2)
                        displayModeVal = 2;
                    break;
                case 1:
                    if (overlayDisplayType == 0)
                        displayModeVal = (CurrentModel.SharedAspect.sameOnAllAsStandard) ? 1 : 4;
                    else if (overlayDisplayType == 1)
                        displayModeVal = (CurrentModel.SharedAspect.sameOnAllAsStandard) ? 0 : 1;
                    else if (overlayDisplayType == 2)
                        displayModeVal = 0;
                    break;
            }
            sMMVideo.theaterFeature.displayMode.Requested = displayModeVal;
        }
    }

    /// <summary>
    /// Class TrackbarController
    /// </summary>
    internal class TrackbarController : Controller
    {
        /// <summary>
        /// Holds one slider's limits in model units and the matching integer trackbar positions,
        /// each worked out as value divided by step.
        /// </summary>
        internal struct SliderInfo
        {
            internal float minValue;
            internal float maxValue;
            internal float stepValue;
            internal float defaultValue;
            internal int maXPos;
            internal int minPos;
            internal int defaultPos;
            internal string name;
        }
        /// <summary>
        /// Each value is used directly as an index into slidersInfo, which SetSlidersInfo fills in
        /// Brightness, Contrast, Saturation, Hue order.
        /// </summary>
        internal enum SliderType// make sure they follow the index in slideersInfo
        {
            Brightness = 0,
            Contrast = 1,
            Saturation = 2,
            Hue = 3
        }
        /// <summary>
        /// Static, so all TrackbarController instances share the table, and each SetSlidersInfo
        /// call replaces it.
        /// </summary>
        internal static ArrayList slidersInfo;
        internal TrackbarController(ref Model _model)
        {
            CurrentModel = _model;
        }
        /// <summary>
        /// Reads min, max, step and default for the four overlay controls from the model. It
        /// converts them to positions by truncating value / step and pushes the position ranges to
        /// adForm and npForm when they are set. One struct variable is reused, but ArrayList.Add
        /// boxes a copy, so later edits do not change entries already added. Example: min -100, max
        /// 100, step 0.5 gives positions -200 to 200.
        /// </summary>
        internal void SetSlidersInfo()
        {
            slidersInfo = new ArrayList();
            SliderInfo slInfo = new SliderInfo();

            // Brightness
            slInfo.minValue = CurrentModel.SharedAspect.overlayFeature.brightness.Min;
            slInfo.maxValue = CurrentModel.SharedAspect.overlayFeature.brightness.Max;
            slInfo.stepValue = CurrentModel.SharedAspect.overlayFeature.brightness.Step;
            slInfo.defaultValue = CurrentModel.SharedAspect.overlayFeature.brightness.Default;
            // calculate the default position
            slInfo.defaultPos = (int)(slInfo.defaultValue / slInfo.stepValue);

            slInfo.minPos = (int)(slInfo.minValue / slInfo.stepValue);
            slInfo.maXPos = (int)(slInfo.maxValue / slInfo.stepValue);
            // Forms assigned after this call never receive these ranges.
            if (adForm != null)
            {
                adForm.MinBrightness = slInfo.minPos;
                adForm.MaxBrightness = slInfo.maXPos;
            }

            if (npForm != null)
            {
                npForm.MinBrightness = slInfo.minPos;
                npForm.MaxBrightness = slInfo.maXPos;
            }
            slInfo.name = "Brightness";
            slidersInfo.Add(slInfo);

            // Constrast
            slInfo.minValue = CurrentModel.SharedAspect.overlayFeature.contrast.Min;
            slInfo.maxValue = CurrentModel.SharedAspect.overlayFeature.contrast.Max;
            slInfo.stepValue = CurrentModel.SharedAspect.overlayFeature.contrast.Step;
            slInfo.defaultValue = CurrentModel.SharedAspect.overlayFeature.contrast.Default;
            // calculate the default position
            slInfo.defaultPos = (int)(slInfo.defaultValue / slInfo.stepValue);

            slInfo.defaultPos = (int)(slInfo.defaultValue / slInfo.stepValue);
            slInfo.minPos = (int)(slInfo.minValue / slInfo.stepValue);
            slInfo.maXPos = (int)(slInfo.maxValue / slInfo.stepValue);
            if (adForm != null)
            {
                adForm.MinContrast = slInfo.minPos;
                adForm.MaxContrast = slInfo.maXPos;
            }
            if (npForm != null)
            {
                npForm.MinContrast = slInfo.minPos;
                npForm.MaxContrast = slInfo.maXPos;
            }
            slInfo.name = "Contrast";
            slidersInfo.Add(slInfo);

            // Saturation
            slInfo.minValue = CurrentModel.SharedAspect.overlayFeature.saturation.Min;
            slInfo.maxValue = CurrentModel.SharedAspect.overlayFeature.saturation.Max;
            slInfo.stepValue = CurrentModel.SharedAspect.overlayFeature.saturation.Step;
            slInfo.defaultValue = CurrentModel.SharedAspect.overlayFeature.saturation.Default;
            // calculate the default position
            slInfo.defaultPos = (int)(slInfo.defaultValue / slInfo.stepValue);

            slInfo.minPos = (int)(slInfo.minValue / slInfo.stepValue);
            slInfo.maXPos = (int)(slInfo.maxValue / slInfo.stepValue);
            if (adForm != null)
            {
                adForm.MinSaturation = slInfo.minPos;
                adForm.MaxSaturation = slInfo.maXPos;
            }
            if (npForm != null)
            {
                npForm.MinSaturation = slInfo.minPos;
                npForm.MaxSaturation = slInfo.maXPos;
            }
            slInfo.name = "Saturation";
            slidersInfo.Add(slInfo);

            // Hue
            slInfo.minValue = CurrentModel.SharedAspect.overlayFeature.hue.Min;
            slInfo.maxValue = CurrentModel.SharedAspect.overlayFeature.hue.Max;
            slInfo.stepValue = CurrentModel.SharedAspect.overlayFeature.hue.Step;
            slInfo.defaultValue = CurrentModel.SharedAspect.overlayFeature.hue.Default;
            // calculate the default position
            slInfo.defaultPos = (int)(slInfo.defaultValue / slInfo.stepValue);

            slInfo.minPos = (int)(slInfo.minValue / slInfo.stepValue);
            slInfo.maXPos = (int)(slInfo.maxValue / slInfo.stepValue);
            if (adForm != null)
            {
                adForm.MinHue = slInfo.minPos;
                adForm.MaxHue = slInfo.maXPos;
            }
            if (npForm != null)
            {
                npForm.MinHue = slInfo.minPos;
                npForm.MaxHue = slInfo.maXPos;
            }
            slInfo.name = "Hue";
            slidersInfo.Add(slInfo);
        }
        /// <summary>
        /// Looks up the slider's step by enum index and takes the current trackbar position from
        /// adForm when Source is srcAdjustments, otherwise from npForm. It returns position × step,
        /// for example 40 × 0.025 = 1.0.
        /// </summary>
        internal float GetValue(SliderType type)
        {
            SliderInfo slInfo = new SliderInfo();
            int pos = 0;
            int index = (int)type;

            slInfo = (SliderInfo)slidersInfo[index];
            // get the current postion
            switch (type)
            {
                case SliderType.Brightness:
                    if (CurrentModel.Source.Equals(srcAdjustments))
                        pos = adForm.BrightnessPosition;
                    else
                        pos = npForm.BrightnessPosition;
                    break;
                case SliderType.Contrast:
                    if (CurrentModel.Source.Equals(srcAdjustments))
                        pos = adForm.ContrastPosition;
                    else
                        pos = npForm.ContrastPosition;
                    break;
                case SliderType.Saturation:
                    if (CurrentModel.Source.Equals(srcAdjustments))
                        pos = adForm.SaturationPosition;
                    else
                        pos = npForm.SaturationPosition;
                    break;
                case SliderType.Hue:
                    if (CurrentModel.Source.Equals(srcAdjustments))
                        pos = adForm.HuePosition;
                    else
                        pos = npForm.HuePosition;
                    break;
            }
            return	PositionToValue(pos, slInfo.stepValue);
        }
        /// <summary>
        /// Linear mapping from the integer range onto the float range; when iMax equals iMin the
        /// step stays 1. Example: pos 5 in 0..10 mapped to 0..2 gives 0 + 5 × 0.2 = 1.0.
        /// </summary>
        private float PositionToValue(int pos, int iMin, int iMax, float fMin, float fMax)
        {
            float stepVal = 1;
            if (iMax != iMin)
                stepVal = (fMax - fMin) / (iMax - iMin);

            float fValue = fMin + pos * stepVal;
            return fValue;
        }
        /// <summary>
        /// Rounds value / step to the nearest position, for example 0.74 / 0.25 = 2.96, which gives
        /// 3. Math.Round rounds halves to even, so 2.5 becomes 2. A zero step returns the stored
        /// default position instead.
        /// </summary>
        internal int ValueToPosition(SliderType type, float valueToPos)
        {
            SliderInfo slInfo = new SliderInfo();
            int index = (int)type;

            slInfo = (SliderInfo)slidersInfo[index];

            float stepVal = slInfo.stepValue;
            int position = slInfo.defaultPos;

            if (stepVal != 0)
                position = (int)Math.Round(valueToPos/stepVal);

            return position;
        }
        private float PositionToValue(int pos, float fStep)
        {
            // No minimum offset is added, because positions were made as absolute value / step
            // rather than counted from the minimum.
            float fValue = (pos) * fStep;
            return fValue;
        }
        /// <summary>
        /// Takes a one-based index: 1 is Brightness and 4 is Hue. Any value outside 1–4 keeps the
        /// direct enum cast, so 0 also means Brightness.
        /// </summary>
        internal float PositionToValue(int index)
        {
            SliderType type = (SliderType)index;
            switch (index)
            {
                case 1:
                    type = SliderType.Brightness;
                    break;
                case 2:
                    type = SliderType.Contrast;
                    break;
                case 3:
                    type = SliderType.Saturation;
                    break;
                case 4:
                    type = SliderType.Hue;
                    break;
            }
            return GetValue(type);
        }
        internal float PositionToValue(SliderType type)
        {
            return GetValue(type);
        }

        /// <summary>
        /// Picks the slider by control name, plain or _NP. It reads the value back from whichever
        /// form Source selects, not from the sender. It then mirrors the text to both forms when
        /// present and writes the value into overlayFeature. The sender must be a TrackBar, or the
        /// first cast throws.
        /// </summary>
        override internal void handleEvent(Object sender, EventArgs i_event, ref SMMVideo sMMVideo)
        {
            int strSelectedItem = ((TrackBar)sender).Value;
            string strValue = "";
            string name = ((TrackBar)sender).Name;
            isTrackbarEventEnabled = false;
            float value = 0;

            switch (name)
            {
                case "tbBrightness":
                case "tbBrightness_NP":
                    value = this.PositionToValue(1);
                    strValue = value.ToString();
                    if (adForm != null)
                        adForm.BrightnessText = strValue;
                    if (npForm != null)
                        npForm.BrightnessText = strValue;

                    sMMVideo.overlayFeature.brightness.Requested = value;
                    break;
                case "tbContrast":
                case "tbContrast_NP":
                    value = this.PositionToValue(2);
                    // Shown as a truncated percentage: a value of 1.25 displays as "125".
                    int iContrast = (int)(value * 100);
                    strValue = iContrast.ToString();
                  
                    if (adForm != null)
                        adForm.ContrastText = strValue;
                    if (npForm != null)
                        npForm.ContrastText = strValue;

                    sMMVideo.overlayFeature.contrast.Requested = value;
                    break;
                case "tbSaturation":
                case "tbSaturation_NP":
                    value = this.PositionToValue(3);
                    strValue = ((int)(value * 100)).ToString();

                    if (adForm != null)
                        adForm.SaturationText = strValue;
                    if (npForm != null)
                        npForm.SaturationText = strValue;

                    sMMVideo.overlayFeature.saturation.Requested = value;
                    break;
                case "tbHue":
                case "tbHue_NP":
                    value = this.PositionToValue(4);

                    sMMVideo.overlayFeature.hue.Requested = value;
                    // The "F" format uses the culture's default number of decimals, so 1.5 usually
                    // shows as "1.50".
                    strValue = value.ToString("F");

                    if (adForm != null)
                        adForm.HueText = strValue;
                    if (npForm != null)
                        npForm.HueText = strValue;
                    break;
                default:
                    break;
            }
            isTrackbarEventEnabled = true;
        }
        internal bool TrackbarEventEnabled
        {
            set { isTrackbarEventEnabled = value; }
        }
        /// <summary>
        /// Tags compared with the model's Source. srcAdjustments selects adForm in GetValue,
        /// srcOTMSettings selects otmForm in ButtonController, and any other source falls back to
        /// npForm.
        /// </summary>
        internal static string srcAdjustments = "Adjustments";
        internal static string srcAdjustmentsAdv = "SrcAdjustmentsAdv";
        internal static string srcNoPreview = "NoPreview";
        internal static string srcOTMSettings = "OTMSettings";
        internal static string srcDIAdvSettings = "SrcDIAdv";
    }
}
