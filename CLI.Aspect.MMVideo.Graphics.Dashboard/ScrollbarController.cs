/*
 * Turns scroll-bar movements on the graphics dashboard into requested settings in an SMMVideo
 * structure. Init runs first with a source name and copies control ranges from
 * CurrentModel.SharedAspect into the MinVal and MaxVal fields. handleEvent then picks a setting by
 * the scroll bar's Name and turns the new position into a requested value, using those bounds,
 * along with an enable flag for the integer controls. Positions run opposite to the settings, so
 * each conversion either negates the position or mirrors it against a maximum.
 */
using System;
using System.Windows.Forms;
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;


namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard
{
    /// <summary>
    /// Event handler for scrollbar controller
    /// </summary>
   internal class ScrollbarController : Controller
    {
       /// <summary>
       /// Saturation and contrast have only maxima. Init sets them from overlayFeature, and
       /// otherwise they keep their initial 0.
       /// </summary>
       internal float MaxValSaturation;
       internal float MaxValContrast;
       /// <summary>
       /// Bounds for the remaining controls start at 1 and 100. Init replaces them only when the
       /// matching feature object exists, so a missing feature keeps the defaults. Static gamma
       /// uses float bounds and the others use int.
       /// </summary>
       internal float MinValStaticGamma = 1;
       internal float MaxValStaticGamma = 100;
       internal int MinValDIAdvEdge = 1;
       internal int MaxValDIAdvEdge = 100;
       internal int MinValDIAdvDenoise = 1;
       internal int MaxValDIAdvDenoise = 100;
       internal int MinValDIAdvMosquitoNoise = 1;
       internal int MaxValDIAdvMosquitoNoise = 100;
       internal int MinValDIAdvDeblocking = 1;
       internal int MaxValDIAdvDeblocking = 100;
       internal int MinValFleshTone = 1;
       internal int MaxValFleshTone = 100;
       internal int MinValVibrance = 1;
       internal int MaxValVibrance = 100;
        
        /// <summary>
        /// ScrollbarController constructor
        /// </summary>
        /// <param name="_model">The model object</param>
       internal ScrollbarController(ref Model _model)
        {
            // The model is stored for Init to read its shared aspect later.
            CurrentModel = _model;
        }   

        /// <summary>
        /// Query required info from Model
        /// </summary>
        /// <param name="sourceName">Event source name</param>
        internal void Init(string sourceName)
        {
            // Without a model or a shared aspect, every bound keeps whatever value it already
            // holds.
            if (null == CurrentModel) { return; }
            if (null == CurrentModel.SharedAspect) { return; }

            // Each recognised source refreshes only the bounds of the controls on its own page,
            // and any other name refreshes all of them.
            if (sourceName.Equals(TrackbarController.srcAdjustments))
            {
                if (null != CurrentModel.SharedAspect.overlayFeature)
                {
                    // Only the maxima are read, because handleEvent mirrors saturation and
                    // contrast against the maximum alone.
                    MaxValSaturation = CurrentModel.SharedAspect.overlayFeature.saturation.Max;
                    MaxValContrast = CurrentModel.SharedAspect.overlayFeature.contrast.Max;
                }
            }          
            
            else if (sourceName.Equals(TrackbarController.srcDIAdvSettings))
            {
                if (null != CurrentModel.SharedAspect.edgeEnhanceFeature)
                {
                    MinValDIAdvEdge = CurrentModel.SharedAspect.edgeEnhanceFeature.edgeEnhanceCtrl.Min;
                    MaxValDIAdvEdge = CurrentModel.SharedAspect.edgeEnhanceFeature.edgeEnhanceCtrl.Max;
                }

                if (null != CurrentModel.SharedAspect.denoiseFeature)
                {
                    MinValDIAdvDenoise = CurrentModel.SharedAspect.denoiseFeature.denoiseCtrl.Min;
                    MaxValDIAdvDenoise = CurrentModel.SharedAspect.denoiseFeature.denoiseCtrl.Max;
                }
            }

            else if (sourceName.Equals(TrackbarController.srcAdjustmentsAdv))
            {
                if (null != CurrentModel.SharedAspect.fleshToneFeature)
                {
                    MinValFleshTone = CurrentModel.SharedAspect.fleshToneFeature.fleshToneCtrl.Min;
                    MaxValFleshTone = CurrentModel.SharedAspect.fleshToneFeature.fleshToneCtrl.Max;
                }

                if (null != CurrentModel.SharedAspect.colorVibranceFeature)
                {
                    MinValVibrance = CurrentModel.SharedAspect.colorVibranceFeature.colorVibranceCtrl.Min;
                    MaxValVibrance = CurrentModel.SharedAspect.colorVibranceFeature.colorVibranceCtrl.Max;
                }

                if (null != CurrentModel.SharedAspect.staticGammaFeature)
                {
                    MinValStaticGamma = CurrentModel.SharedAspect.staticGammaFeature.staticGammaCtrl.Min;
                    MaxValStaticGamma = CurrentModel.SharedAspect.staticGammaFeature.staticGammaCtrl.Max;
                }
            }

            else
            {
                // The fallback branch copies every range, including mosquito noise and deblocking,
                // which none of the named sources read.
                if (null != CurrentModel.SharedAspect.overlayFeature)
                {
                    MaxValSaturation = CurrentModel.SharedAspect.overlayFeature.saturation.Max;
                    MaxValContrast = CurrentModel.SharedAspect.overlayFeature.contrast.Max;
                }

                if (null != CurrentModel.SharedAspect.edgeEnhanceFeature)
                {
                    MinValDIAdvEdge = CurrentModel.SharedAspect.edgeEnhanceFeature.edgeEnhanceCtrl.Min;
                    MaxValDIAdvEdge = CurrentModel.SharedAspect.edgeEnhanceFeature.edgeEnhanceCtrl.Max;
                }

                if (null != CurrentModel.SharedAspect.denoiseFeature)
                {
                    MinValDIAdvDenoise = CurrentModel.SharedAspect.denoiseFeature.denoiseCtrl.Min;
                    MaxValDIAdvDenoise = CurrentModel.SharedAspect.denoiseFeature.denoiseCtrl.Max;
                }

                if (null != CurrentModel.SharedAspect.mosquitoNoiseRemovalFeature)
                {
                    MinValDIAdvMosquitoNoise = CurrentModel.SharedAspect.mosquitoNoiseRemovalFeature.mosquitoNoiseRemovalCtrl.Min;
                    MaxValDIAdvMosquitoNoise = CurrentModel.SharedAspect.mosquitoNoiseRemovalFeature.mosquitoNoiseRemovalCtrl.Max;
                }

                if (null != CurrentModel.SharedAspect.deblockingFeature)
                {
                    MinValDIAdvDeblocking = CurrentModel.SharedAspect.deblockingFeature.deblockingCtrl.Min;
                    MaxValDIAdvDeblocking = CurrentModel.SharedAspect.deblockingFeature.deblockingCtrl.Max;
                }

                if (null != CurrentModel.SharedAspect.fleshToneFeature)
                {
                    MinValFleshTone = CurrentModel.SharedAspect.fleshToneFeature.fleshToneCtrl.Min;
                    MaxValFleshTone = CurrentModel.SharedAspect.fleshToneFeature.fleshToneCtrl.Max;
                }

                if (null != CurrentModel.SharedAspect.colorVibranceFeature)
                {
                    MinValVibrance = CurrentModel.SharedAspect.colorVibranceFeature.colorVibranceCtrl.Min;
                    MaxValVibrance = CurrentModel.SharedAspect.colorVibranceFeature.colorVibranceCtrl.Max;
                }

                if (null != CurrentModel.SharedAspect.staticGammaFeature)
                {
                    MinValStaticGamma = CurrentModel.SharedAspect.staticGammaFeature.staticGammaCtrl.Min;
                    MaxValStaticGamma = CurrentModel.SharedAspect.staticGammaFeature.staticGammaCtrl.Max;
                }
            }
    
        }

        /// <summary>
        /// Event handling implementation for scrollbar
        /// </summary>
        internal override void handleEvent(object sender, EventArgs i_event,
            ref SMMVideo sMMVideo)
        {
            // The Requested fields set below are written into the caller's sMMVideo. NewValue,
            // taken from the ScrollEventArgs, is the position the bar is moving to.
            float val = 0, toset = 0;

            ScrollBar sb = sender as ScrollBar;
            val = ((ScrollEventArgs)i_event).NewValue;

            // An event that leaves the position unchanged writes nothing.
            if (sb.Value == val)
            {
                return;
            }

            // isTrackbarEventEnabled stays false while the requests are written and is set back to
            // true after the switch.
            isTrackbarEventEnabled = false;

            // Bars are matched by control name. Most settings have a plain name and an _NP
            // variant, but mosquito noise and deblocking exist only as _NP. A name that matches
            // nothing changes no setting.
            switch (sb.Name)
            {
                case "sbBrightness":
                case "sbBrightness_NP":
                    // Brightness requests the negated position: position 20 becomes -20, and
                    // position -15 becomes 15.
                    sMMVideo.overlayFeature.brightness.Requested = (float)(((float)val) * -1);
                    break;

                case "sbContrast":
                case "sbContrast_NP":
                    // Contrast mirrors the position against the maximum scaled by 100. With
                    // MaxValContrast 2 and position 50, the request is (200 - 50) / 100 = 1.5.
                    toset = (float)((MaxValContrast * 100 - val) / 100);
                    sMMVideo.overlayFeature.contrast.Requested =(float)toset;
                    break;

                case "sbSaturation":
                case "sbSaturation_NP":
                    toset = (float)((MaxValSaturation * 100 - val) / 100);
                    sMMVideo.overlayFeature.saturation.Requested = (float)toset;
                    break;

                case "sbHue":
                case "sbHue_NP":
                    sMMVideo.overlayFeature.hue.Requested = (float)(((float)val) * -1);
                    break;

                case "sbEdgeEnhance":
                case "sbEdgeEnhance_NP":
                    // The position is mirrored against the maximum: with MaxValDIAdvEdge 100 and
                    // position 30, the request is 70. The enable flag is true while the result
                    // lies from MinVal - 1 up to MaxVal. With a minimum of 1, a result of 0 still
                    // enables the control and -1 disables it.
                    toset = MaxValDIAdvEdge - ((float)val);
                    sMMVideo.edgeEnhanceFeature.edgeEnhanceCtrl.Requested = (int)toset;
                    if (toset < (MinValDIAdvEdge - 1) || toset > MaxValDIAdvEdge)
                    {
                        sMMVideo.edgeEnhanceFeature.enableEdgeEnhanceCtrl.Requested = false;
                    }
                    else
                    {
                        sMMVideo.edgeEnhanceFeature.enableEdgeEnhanceCtrl.Requested = true;
                    }
                    break;

                case "sbDenoise":
                case "sbDenoise_NP":
                    // Denoise uses the same mirroring and the same enable window as edge
                    // enhancement, with its own bounds.
                    toset = MaxValDIAdvDenoise - ((float)val);
                    sMMVideo.denoiseFeature.denoiseCtrl.Requested = (int)toset;
                    if (toset < (MinValDIAdvDenoise - 1) || toset > MaxValDIAdvDenoise)
                    {
                        sMMVideo.denoiseFeature.enableDenoiseCtrl.Requested = false;
                    }
                    else
                    {
                        sMMVideo.denoiseFeature.enableDenoiseCtrl.Requested = true;
                    }
                    break;

                case "sbMosquitoNoise_NP":
                    // Mosquito noise follows the same pattern: mirror against the maximum, then
                    // enable within MinVal - 1 to MaxVal.
                    toset =  MaxValDIAdvMosquitoNoise - ((float)val);
                    sMMVideo.mosquitoNoiseRemovalFeature.mosquitoNoiseRemovalCtrl.Requested = (int)toset;
                    if (toset < (MinValDIAdvMosquitoNoise - 1) || toset > MaxValDIAdvMosquitoNoise)
                    {
                        sMMVideo.mosquitoNoiseRemovalFeature.enableMosquitoNoiseRemovalCtrl.Requested = false;
                    }
                    else
                    {
                        sMMVideo.mosquitoNoiseRemovalFeature.enableMosquitoNoiseRemovalCtrl.Requested = true;
                    }    
                    break;

                case "sbDeblocking_NP":
                    toset = MaxValDIAdvDeblocking - ((float)val);
                    sMMVideo.deblockingFeature.deblockingCtrl.Requested = (int)toset;
                    if (toset < (MinValDIAdvDeblocking - 1) || toset > MaxValDIAdvDeblocking)
                    {
                        sMMVideo.deblockingFeature.enableDeblockingCtrl.Requested = false;
                    }
                    else
                    {
                        sMMVideo.deblockingFeature.enableDeblockingCtrl.Requested = true;
                    }                        
                    break;

                case "sbFleshTone":
                case "sbFleshTone_NP":
                    // Flesh tone and, below, vibrance apply the same mirror and enable window as
                    // the other integer controls.
                    toset =MaxValFleshTone - ((float)val);
                    sMMVideo.fleshToneFeature.fleshToneCtrl.Requested = (int)toset;
                    if (toset < (MinValFleshTone - 1) || toset > MaxValFleshTone)
                    {
                        sMMVideo.fleshToneFeature.enableFleshToneCtrl.Requested = false;
                    }
                    else
                    {
                        sMMVideo.fleshToneFeature.enableFleshToneCtrl.Requested = true;
                    }
                    break;

                case "sbVibrance":
                case "sbVibrance_NP":
                    toset = MaxValVibrance - ((float)val);
                    sMMVideo.colorVibranceFeature.colorVibranceCtrl.Requested = (int)toset;
                    if (toset < (MinValVibrance - 1) || toset > MaxValVibrance)
                    {
                        sMMVideo.colorVibranceFeature.enableColorVibranceCtrl.Requested = false;
                    }
                    else
                    {
                        sMMVideo.colorVibranceFeature.enableColorVibranceCtrl.Requested = true;
                    }                        
                    break;

                case "sbStaticGamma":
                case "sbStaticGamma_NP":
                   
                    // A position within one Step of the top snaps to the maximum. With Step 2,
                    // maximum 100 and position 99, 99 + 2 > 100, so val becomes 100.
                    if ((val + sMMVideo.staticGammaFeature.staticGammaCtrl.Step) > MaxValStaticGamma)
                    {
                        val = MaxValStaticGamma;
                    }

                    // Gamma mirrors across the whole range as Max - val + Min. With the defaults 1
                    // and 100, position 100 requests 1 and position 40 requests 61. The (int) cast
                    // below truncates any fraction.
                    toset = MaxValStaticGamma - val + MinValStaticGamma;
                    sMMVideo.staticGammaFeature.staticGammaCtrl.Requested = (int)toset;
                    // Unlike the other integer controls, the enable window here runs exactly from
                    // Min to Max.
                    if (toset < MinValStaticGamma || toset > MaxValStaticGamma)
                    {
                        sMMVideo.staticGammaFeature.enableStaticGammaCtrl.Requested = false;
                    }
                    else
                    {
                        sMMVideo.staticGammaFeature.enableStaticGammaCtrl.Requested = true;
                    }
                    break;
            }
            isTrackbarEventEnabled = true;

            return;
        }
    }  
}
