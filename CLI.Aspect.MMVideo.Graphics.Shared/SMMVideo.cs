/*
 * Builds the shared multimedia video aspect: an SAspect that holds nineteen fixed video features
 * plus any number of extra Video_Feature entries, and hands each feature's Secured values back to
 * the caller through out parameters. There are three constructors. The full one creates fresh
 * features wired to the hasChanges and hasUpdated trackers from the base constructor. The cousin
 * one rebuilds features from another SMMVideo, and the copy constructor duplicates an existing
 * instance. Each constructor adds the fixed features in one order and then appends the extras, so
 * Features holds the fixed ones at indices 0 to 18 with the extras after them. The lookup methods
 * find extras in videoFeatureList by key or by InstanceName, and the constants give hotkey names,
 * display mode values and the bit layout of feature property words.
 */
using System;
using System.Collections.Generic;
using VELVIVEX.CLI.Foundation;
using LOG = VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
{
    /**
     * <summary> A class for sharing Multimedia video across the board. </summary>
     */
    [Serializable]
    public sealed class SMMVideo : SAspect
    {
        /// <summary>
        /// Each out parameter here is passed straight on as an out argument to one feature
        /// constructor, so whatever that feature assigns is exactly what the caller receives, and
        /// the caller ends up holding the Secured handles for every setting. The base call runs
        /// before the body and yields usability, hasChanges and hasUpdated, which is why the body
        /// can pass hasChanges and hasUpdated on to every feature. The aspect name is AspectName_
        /// followed by gpuLinkedName; for example "MMVideo" plus "_GPU1" gives "MMVideo_GPU1".
        /// </summary>
        public SMMVideo(IAspect iAspect_, out Secured<Usability, Value_Usability> usability, ProfileControllingOptions profileOptions, bool nulldriver, string previewName_,
                        string nameSuffix_, bool systemLonghorn_, bool sameOnAllAsStandard_,
                        out Secured<int, Value_int> mainSetCurrent, out Secured<int, Value_int> mainSetDefault, out Secured<Usability, Value_Usability> mainSetUsability_,
                        out Secured<float, Value_float> brightnessCurrent, out Secured<float, Value_float> brightnessDefault, out Secured<float, Value_float> brightnessMinValue,
                        out Secured<float, Value_float> brightnessMaxValue, out Secured<float, Value_float> brightnessStepValue, out Secured<bool, Value_bool> brightnessAdjustableValue,
                        out Secured<float, Value_float> contrastCurrent, out Secured<float, Value_float> contrastDefault, out Secured<float, Value_float> contrastMinValue,
                        out Secured<float, Value_float> contrastMaxValue, out Secured<float, Value_float> contrastStepValue, out Secured<bool, Value_bool> contrastAdjustableValue,
                        out Secured<float, Value_float> saturationCurrent, out Secured<float, Value_float> saturationDefault, out Secured<float, Value_float> saturationMinValue,
                        out Secured<float, Value_float> saturationMaxValue, out Secured<float, Value_float> saturationStepValue, out Secured<bool, Value_bool> saturationAdjustableValue,
                        out Secured<float, Value_float> hueCurrent, out Secured<float, Value_float> hueDefault, out Secured<float, Value_float> hueMinValue, out Secured<float, Value_float> hueMaxValue,
                        out Secured<float, Value_float> hueStepValue, out Secured<bool, Value_bool> hueAdjustableValue, out Secured<bool, Value_bool> appDecideCurrent, out Secured<bool, Value_bool> appDecideDefault,
                        out Secured<Usability, Value_Usability> overlayUsability_,
                        out Secured<int, Value_int> displayModeCurrent, out Secured<int, Value_int> displayModeDefault, out Secured<int, Value_int> theaterSettings_C_, out Secured<int, Value_int> theaterSettings_D_, out Secured<OverlayDisplay, Value_OverlayDisplay> displayMngrMode_C_, out Secured<Usability, Value_Usability> theaterUsability_,
                        out Secured<int, Value_int> deinterlacingCurrent, out Secured<int, Value_int> deinterlacingDefault, out Secured<bool, Value_bool> enableDeinterlacingCurrent, out Secured<bool, Value_bool> enableDeinterlacingDefault, out Secured<VIDEOCAPS_DEINTERLACE, Value_DeinterlaceCaps> deinterlaceCapsCurrent, out Secured<Usability, Value_Usability> deinterlacingUsability_,
                        out Secured<bool, Value_bool> videoAccelerationCurrent, out Secured<bool, Value_bool> videoAccelerationDefault, out Secured<Usability, Value_Usability> accelerationUsability_,
                        out Secured<bool, Value_bool> videoPlaybackCurrent, out Secured<bool, Value_bool> videoPlaybackDefault, out Secured<Usability, Value_Usability> playbackUsability_,
                        out Secured<bool, Value_bool> pullDownCurrent, out Secured<bool, Value_bool> pullDownDefault, out Secured<Usability, Value_Usability> pullDownUsability_,
                        out Secured<bool, Value_bool> dynamicContrastCurrent, out Secured<bool, Value_bool> dynamicContrastDefault, out Secured<Usability, Value_Usability> dynamicContrastUsability_,
                        out Secured<int, Value_int> edgeEnhanceCurrent, out Secured<int, Value_int> edgeEnhanceDefault, out Secured<int, Value_int> edgeEnhanceMinValue, out Secured<int, Value_int> edgeEnhanceMaxValue, out Secured<int, Value_int> edgeEnhanceStep,
                        out Secured<bool, Value_bool> edgeEnhanceAdjustableValue, out Secured<bool, Value_bool> enableEdgeEnhanceCurrent, out Secured<bool, Value_bool> enableEdgeEnhanceDefault, out Secured<Usability, Value_Usability> edgeEnhanceUsability_,
                        out Secured<int, Value_int> denoiseCurrent, out Secured<int, Value_int> denoiseDefault, out Secured<int, Value_int> denoiseMinValue, out Secured<int, Value_int> denoiseMaxValue, out Secured<int, Value_int> denoiseStep,
                        out Secured<bool, Value_bool> denoiseAdjustableValue, out Secured<bool, Value_bool> enableDenoiseCurrent, out Secured<bool, Value_bool> enableDenoiseDefault, out Secured<Usability, Value_Usability> denoiseUsability_,
                        out Secured<int, Value_int> fleshToneCurrent, out Secured<int, Value_int> fleshToneDefault, out Secured<int, Value_int> fleshToneMinValue, out Secured<int, Value_int> fleshToneMaxValue, out Secured<int, Value_int> fleshToneStep,
                        out Secured<bool, Value_bool> fleshToneAdjustableValue, out Secured<bool, Value_bool> enableFleshToneCurrent, out Secured<bool, Value_bool> enableFleshToneDefault, out Secured<Usability, Value_Usability> fleshToneUsability_,
                        out Secured<int, Value_int> colorVibranceCurrent, out Secured<int, Value_int> colorVibranceDefault, out Secured<int, Value_int> colorVibranceMinValue, out Secured<int, Value_int> colorVibranceMaxValue, out Secured<int, Value_int> colorVibranceStep,
                        out Secured<bool, Value_bool> colorVibranceAdjustableValue, out Secured<bool, Value_bool> enableColorVibranceCurrent, out Secured<bool, Value_bool> enableColorVibranceDefault, out Secured<Usability, Value_Usability> colorVibranceUsability_,
                        out Secured<float, Value_float> staticGammaCurrent, out Secured<float, Value_float> staticGammaDefault, out Secured<float, Value_float> staticGammaMinValue, out Secured<float, Value_float> staticGammaMaxValue, out Secured<float, Value_float> staticGammaStep,
                        out Secured<bool, Value_bool> staticGammaAdjustableValue, out Secured<bool, Value_bool> isGammaOrStaticGammaValue, out Secured<bool, Value_bool> enableStaticGammaCurrent, out Secured<bool, Value_bool> enableStaticGammaDefault, out Secured<Usability, Value_Usability> staticGammaUsability_,
                        out Secured<int, Value_int> dynamicRangeCurrent, out Secured<int, Value_int> dynamicRangeDefault,
                        out Secured<bool, Value_bool> enableDynamicRangeCurrent, out Secured<bool, Value_bool> enableDynamicRangeDefault, out Secured<Usability, Value_Usability> dynamicRangeUsability_,
                        out Secured<int, Value_int> demoModeCurrent, out Secured<int, Value_int> demoModeDefault, out Secured<bool, Value_bool> enableDemoModeCurrent, out Secured<bool, Value_bool> enableDemoModeDefault,
                        out Secured<VIDEOCAPS_GENERIC, Value_DemoModeCaps> demoModeSCaps, out Secured<VIDEOCAPS_GENERIC, Value_DemoModeCaps> demoModeACaps, out Secured<Usability, Value_Usability> demoModeUsability_,
                        out Secured<bool, Value_bool> blueStretchCurrent, out Secured<bool, Value_bool> blueStretchDefault, out Secured<Usability, Value_Usability> blueStretchUsability_,
                        out Secured<int, Value_int> mosquitoNoiseRemovalCurrent, out Secured<int, Value_int> mosquitoNoiseRemovalDefault, out Secured<int, Value_int> mosquitoNoiseRemovalMinValue, out Secured<int, Value_int> mosquitoNoiseRemovalMaxValue, out Secured<int, Value_int> mosquitoNoiseRemovalStep,
                        out Secured<bool, Value_bool> mosquitoNoiseRemovalAdjustableValue, out Secured<bool, Value_bool> enableMosquitoNoiseRemovalCurrent, out Secured<bool, Value_bool> enableMosquitoNoiseRemovalDefault, out Secured<Usability, Value_Usability> mosquitoNoiseRemovalUsability_,
                        out Secured<int, Value_int> deblockingCurrent, out Secured<int, Value_int> deblockingDefault, out Secured<int, Value_int> deblockingMinValue, out Secured<int, Value_int> deblockingMaxValue, out Secured<int, Value_int> deblockingStep,
                        out Secured<bool, Value_bool> deblockingAdjustableValue, out Secured<bool, Value_bool> enableDeblockingCurrent, out Secured<bool, Value_bool> enableDeblockingDefault, out Secured<Usability, Value_Usability> deblockingUsability_,
                        out Secured<bool, Value_bool> internetVideoCurrent, out Secured<bool, Value_bool> internetVideoDefault, out Secured<Usability, Value_Usability> internetVideoUsability_,
                        out Dictionary<int, Secured<FeatureCaps, Value_FeatureCaps>> featureCapsCurrent,
                        out Dictionary<int, Secured<FeatureValues, Value_FeatureValues>> featureValuesCurrent, out Dictionary<int, Secured<FeatureValues, Value_FeatureValues>> featureValuesDefault,
                        int NumOfFeatures,
                        List<string> SupportedFeatures,
                        out Dictionary<int, Secured<Usability, Value_Usability>> videoFeatureUsability_,
                        out Tracking hasChanges, out Tracking hasUpdated, bool isNoPreviewAvailable, string gpuLinkedName, bool isAC4PowerPlayEvent_)
            : base(AspectName_ + gpuLinkedName, iAspect_, out usability, out hasChanges, out hasUpdated, profileOptions, nulldriver)
        {
            // The this. prefix is required because the parameter has the same name as the field;
            // without it the parameter would be assigned to itself and the readonly field would
            // stay null.
            this.previewName_ = previewName_;
            // The suffix argument is stored under the field nameModifier, and the cousin and copy
            // constructors read it back from that field rather than from an argument.
            nameModifier = nameSuffix_;
            sameOnAllAsStandard = sameOnAllAsStandard_;
            // The cousin constructor branches on this flag when it decides whether to rebuild the
            // first three features from cousin, so the value stored here matters when this
            // instance later serves as a cousin.
            systemLonghorn = systemLonghorn_;

            // isBatteryPowerSrouce parameter is actually passed as isAC4PowerPlayEvent param
            this.isBatteryPowerSource = !isAC4PowerPlayEvent_;
            
            // Every fixed feature is given the same hasChanges and hasUpdated that the base
            // constructor produced. Features are created here in the order of the out parameters,
            // which is not the order they take in Features.
            mainSetFeature = new SMMMainSetFeature(out mainSetCurrent, out mainSetDefault, out mainSetUsability_, hasChanges, hasUpdated);
            // The overlay feature fills the four colour controls (brightness, contrast, saturation
            // and hue), each as float current, default, minimum, maximum and step plus a bool
            // adjustable flag. It also fills the two appDecide bools and one usability value,
            // twenty-seven out values in all.
            overlayFeature = new SMMOverlayFeature(out brightnessCurrent, out brightnessDefault, out brightnessMinValue, out brightnessMaxValue, out brightnessStepValue, out brightnessAdjustableValue,
                                                    out contrastCurrent, out contrastDefault, out contrastMinValue, out contrastMaxValue, out contrastStepValue, out contrastAdjustableValue,
                                                    out saturationCurrent, out saturationDefault, out saturationMinValue, out saturationMaxValue, out saturationStepValue, out saturationAdjustableValue,
                                                    out hueCurrent, out hueDefault, out hueMinValue, out hueMaxValue, out hueStepValue, out hueAdjustableValue,
                                                    out appDecideCurrent, out appDecideDefault, out overlayUsability_, hasChanges, hasUpdated);
            // The theater mode feature fills six values: two display mode ints, the two
            // theaterSettings ints, the OverlayDisplay value displayMngrMode_C_ and its usability.
            theaterFeature = new SMMTheaterModeFeature(out displayModeCurrent, out displayModeDefault, out theaterSettings_C_, out theaterSettings_D_, out displayMngrMode_C_, out theaterUsability_, hasChanges, hasUpdated);
            // Acceleration, playback, blue stretch, internet video, pulldown and dynamic contrast
            // follow the simplest pattern: a bool current value, a bool default value and a
            // usability.
            accelerationFeature = new SWMVideoAccelerationFeature(out videoAccelerationCurrent, out videoAccelerationDefault, out accelerationUsability_, hasChanges, hasUpdated);
            videoPlaybackFeature = new SOverridePAFeature(out videoPlaybackCurrent, out videoPlaybackDefault, out playbackUsability_, hasChanges, hasUpdated);
            blueStretchFeature = new SBlueStretchFeature(out blueStretchCurrent, out blueStretchDefault, out blueStretchUsability_, hasChanges, hasUpdated);
            // The range features (flesh tone, edge enhance, denoise, colour vibrance, mosquito
            // noise removal and deblocking) share one argument order: current and default level,
            // current and default enable flag, minimum, maximum, step, adjustable flag, then
            // usability. This differs from this constructor's parameter list, which puts minimum,
            // maximum and step before the enable flags. Match the out arguments by name when
            // editing.
            fleshToneFeature = new SMMFleshToneFeature(out fleshToneCurrent, out fleshToneDefault, out enableFleshToneCurrent, out enableFleshToneDefault, out fleshToneMinValue, out fleshToneMaxValue, out fleshToneStep, out fleshToneAdjustableValue, out fleshToneUsability_, hasChanges, hasUpdated);
            // Static gamma follows the range pattern with float levels and one extra bool,
            // isGammaOrStaticGammaValue, handed out just before usability.
            staticGammaFeature = new SMMStaticGammaFeature(out staticGammaCurrent, out staticGammaDefault, out enableStaticGammaCurrent, out enableStaticGammaDefault, out staticGammaMinValue, out staticGammaMaxValue, out staticGammaStep, out staticGammaAdjustableValue, out isGammaOrStaticGammaValue, out staticGammaUsability_, hasChanges, hasUpdated);
            dynamicRangeFeature = new SMMDynamicRangeFeature(out dynamicRangeCurrent, out dynamicRangeDefault, out enableDynamicRangeCurrent, out enableDynamicRangeDefault, out dynamicRangeUsability_, hasChanges, hasUpdated);
            // Demo mode has no minimum, maximum or step; it fills int current and default, bool
            // enable flags, and two VIDEOCAPS_GENERIC capability values, demoModeSCaps and
            // demoModeACaps.
            demoModeFeature = new SMMDemoModeFeature(out demoModeCurrent, out demoModeDefault, out enableDemoModeCurrent, out enableDemoModeDefault, out demoModeSCaps, out demoModeACaps, out demoModeUsability_, hasChanges, hasUpdated);
            internetVideoFeature = new SMMInternetVideoFeature(out internetVideoCurrent, out internetVideoDefault, out internetVideoUsability_, hasChanges, hasUpdated);
            pulldownFeature = new SPulldownFeature(out pullDownCurrent, out pullDownDefault, out pullDownUsability_, hasChanges, hasUpdated);
            dynamicContrastFeature = new SDynamicContrastFeature(out dynamicContrastCurrent, out dynamicContrastDefault, out dynamicContrastUsability_, hasChanges, hasUpdated);
            // Deinterlacing fills int current and default, bool enable flags and one
            // VIDEOCAPS_DEINTERLACE capability value instead of a numeric range.
            deinterlacingFeature = new SMMDeinterlacingFeature(out deinterlacingCurrent, out deinterlacingDefault, out enableDeinterlacingCurrent, out enableDeinterlacingDefault, out deinterlaceCapsCurrent, out deinterlacingUsability_, hasChanges, hasUpdated);
            edgeEnhanceFeature = new SMMEdgeEnhanceFeature(out edgeEnhanceCurrent, out edgeEnhanceDefault, out enableEdgeEnhanceCurrent, out enableEdgeEnhanceDefault, out edgeEnhanceMinValue, out edgeEnhanceMaxValue, out edgeEnhanceStep, out edgeEnhanceAdjustableValue, out edgeEnhanceUsability_, hasChanges, hasUpdated);
            denoiseFeature = new SMMDenoiseFeature(out denoiseCurrent, out denoiseDefault, out enableDenoiseCurrent, out enableDenoiseDefault, out denoiseMinValue, out denoiseMaxValue, out denoiseStep, out denoiseAdjustableValue, out denoiseUsability_, hasChanges, hasUpdated);
            colorVibranceFeature = new SMMColorVibranceFeature(out colorVibranceCurrent, out colorVibranceDefault, out enableColorVibranceCurrent, out enableColorVibranceDefault, out colorVibranceMinValue, out colorVibranceMaxValue, out colorVibranceStep, out colorVibranceAdjustableValue, out colorVibranceUsability_, hasChanges, hasUpdated);
            mosquitoNoiseRemovalFeature = new SMMMosquitoNoiseRemovalFeature(out mosquitoNoiseRemovalCurrent, out mosquitoNoiseRemovalDefault, out enableMosquitoNoiseRemovalCurrent, out enableMosquitoNoiseRemovalDefault, out mosquitoNoiseRemovalMinValue, out mosquitoNoiseRemovalMaxValue, out mosquitoNoiseRemovalStep, out mosquitoNoiseRemovalAdjustableValue, out mosquitoNoiseRemovalUsability_, hasChanges, hasUpdated);
            deblockingFeature = new SMMDeblockingFeature(out deblockingCurrent, out deblockingDefault, out enableDeblockingCurrent, out enableDeblockingDefault, out deblockingMinValue, out deblockingMaxValue, out deblockingStep, out deblockingAdjustableValue, out deblockingUsability_, hasChanges, hasUpdated);

            // The features are gathered in a list and converted once at the end, so Features is
            // assigned whole, with a length of 19 plus the number of extras.
            List<Feature> tempFeatures = new List<Feature>();
            //Video Direct Standard Controls
            tempFeatures.Add(mainSetFeature);
            // The Add order sets each feature's index in Features: main set 0, overlay 1, theater
            // 2, acceleration 3, playback 4, blue stretch 5, flesh tone 6, static gamma 7, dynamic
            // range 8 and demo mode 9.
            tempFeatures.Add(overlayFeature);
            tempFeatures.Add(theaterFeature);
            tempFeatures.Add(accelerationFeature);
            tempFeatures.Add(videoPlaybackFeature);
            tempFeatures.Add(blueStretchFeature);
            tempFeatures.Add(fleshToneFeature);
            tempFeatures.Add(staticGammaFeature);
            tempFeatures.Add(dynamicRangeFeature);
            tempFeatures.Add(demoModeFeature);
            //Theater Mode

            tempFeatures.Add(internetVideoFeature);
            // Continuing the count, internet video is 10, pulldown 11, dynamic contrast 12,
            // deinterlacing 13, edge enhance 14, denoise 15, colour vibrance 16, mosquito noise
            // removal 17 and deblocking 18. Inserting or removing a fixed feature shifts every
            // later index, including the 19 + key slot of each extra. The cousin and copy
            // constructors add in the same order and must be changed the same way.
            tempFeatures.Add(pulldownFeature);
            tempFeatures.Add(dynamicContrastFeature);
            tempFeatures.Add(deinterlacingFeature);
            tempFeatures.Add(edgeEnhanceFeature);
            tempFeatures.Add(denoiseFeature);
            tempFeatures.Add(colorVibranceFeature);
            tempFeatures.Add(mosquitoNoiseRemovalFeature);
            tempFeatures.Add(deblockingFeature);

            // The four output dictionaries are created before any check because C# requires every
            // out parameter to be assigned before the constructor returns. With no extras, the
            // caller gets them empty rather than null.
            featureCapsCurrent = new Dictionary<int, Secured<FeatureCaps, Value_FeatureCaps>>();
            featureValuesCurrent = new Dictionary<int, Secured<FeatureValues, Value_FeatureValues>>();
            featureValuesDefault = new Dictionary<int, Secured<FeatureValues, Value_FeatureValues>>();
            videoFeatureUsability_ = new Dictionary<int, Secured<Usability, Value_Usability>>();

            // A null list and an empty list both leave the extra features out. Only the nineteen
            // standard features are registered.
            if (SupportedFeatures != null)
            {
                // The null test is one level up, so the Count test is reached only for a real
                // list, and SupportedFeatures[i] below is reached only when the list has at least
                // one name.
                if (SupportedFeatures.Count != 0)
                {
                    // The loop runs NumOfFeatures times, not SupportedFeatures.Count times. If
                    // NumOfFeatures is larger than Count, SupportedFeatures[i] throws
                    // ArgumentOutOfRangeException. If it is smaller, the trailing names are not
                    // registered, and zero or a negative value registers none. For example, five
                    // names with NumOfFeatures 3 register keys 0, 1 and 2 only.
                    for (int i = 0; i < NumOfFeatures; i++)
                    {
                        // Each extra is built from its name and the shared trackers and hands back
                        // four Secured values. The videoFeatureList initializer runs before the
                        // constructor body, so the dictionary is empty here and the indexer adds
                        // key i rather than replacing an entry.
                        videoFeatureList[i] = new Video_Feature(SupportedFeatures[i], hasChanges, hasUpdated, out Secured<VELVIVEX.CLI.Foundation.Usability, VELVIVEX.CLI.Foundation.Value_Usability> out_feature_usability, out Secured<FeatureCaps, Value_FeatureCaps> out_feature_currentCaps, out Secured<FeatureValues, Value_FeatureValues> out_feature_currentValues, out Secured<FeatureValues, Value_FeatureValues> out_feature_defaultValues);
                        // The four output dictionaries use the same key i as videoFeatureList. A
                        // caller can therefore find a feature's caps, current values, default
                        // values and usability by the key GetVideoFeatureID returns.
                        featureCapsCurrent[i] = out_feature_currentCaps;
                        featureValuesCurrent[i] = out_feature_currentValues;
                        featureValuesDefault[i] = out_feature_defaultValues;
                        videoFeatureUsability_[i] = out_feature_usability;
                        // Extra features go after the nineteen fixed ones, so the feature under key
                        // i sits at Features[19 + i]. For example, key 2 is at Features[21].
                        tempFeatures.Add(videoFeatureList[i]);
                    }
                }
            }

            // Features is set only after every fixed and extra feature is in the list, so its
            // layout is complete when it is assigned.
            Features = tempFeatures.ToArray();
            // The this. prefix is needed because the parameter shadows the readonly field of the
            // same name.
            this.isNoPreviewAvailable = isNoPreviewAvailable;
            
        }

        /**
        * <summary> Constructor containing MMOverlay Feature and MMTheatre Mode Feature and MMVideoAcceleratoin Feature</summary>
        *
        ** <param name="iAspect_"> A copy to the IAspect object. </param>
        ** <param name="usability"> The usability of the overall mmvideo aspect. </param>
        ** <param name="profileOptions"> The profile control options choosed by the user. </param>
        ** <param name="nulldriver"> If the driver is null or not. </param>
        ** <param name="mainSetCurrent"> The current main set value. </param>
        ** <param name="mainSetDefault"> The default main set value. </param>
        ** <param name="mainSetUsability_"> The usability of the current MainSet Feature of MMVideo Aspect. </param>
        ** <param name="brightnessCurrent"> The current brigthness value. </param>
        ** <param name="brightnessDefault"> The default brigthness value. </param>
        ** <param name="brightnessMinValue"> The minimum brigthness value. </param>
        ** <param name="brightnessMaxValue"> The maximum brigthness value. </param>
        ** <param name="brightnessStepValue"> The brigthness step value. </param>
        ** <param name="brightnessAdjustableValue"> Flag indicating whether brightness control is to be enabled. </param>
        ** <param name="contrastCurrent"> The current contrast value. </param>
        ** <param name="contrastDefault"> The default contrast value. </param>
        ** <param name="contrastMinValue"> The minimum contrast value. </param>
        ** <param name="contrastMaxValue"> The maximum contrast value. </param>
        ** <param name="contrastStepValue"> The contrast step value. </param>
        ** <param name="contrastAdjustableValue"> Flag indicating whether contrast control is to be enabled. </param>
        ** <param name="saturationCurrent"> The current saturation value. </param>
        ** <param name="saturationDefault"> The default saturation value. </param>
        ** <param name="saturationMinValue"> The minimum saturation value. </param>
        ** <param name="saturationMaxValue"> The maximum saturation value. </param>
        ** <param name="saturationStepValue"> The saturation step value. </param>
        ** <param name="saturationAdjustableValue"> Flag indicating whether saturation control is to be enabled. </param>
        ** <param name="hueCurrent"> The current hue value. </param>
        ** <param name="hueDefault"> The default hue value. </param>
        ** <param name="hueMinValue"> The minimum hue value. </param>
        ** <param name="hueMaxValue"> The maximum hue value. </param>
        ** <param name="hueStepValue"> The hue step value. </param>
        ** <param name="hueAdjustableValue"> Flag indicating whether hue control is to be enabled. </param>
        ** <param name="appDecideCurrent"> The current app decide value. </param>
        ** <param name="appDecideDefault"> The default app decide value. </param>
        ** <param name="overlayUsability_"> The usability of the current overlay Feature of MMVideo Aspect. </param>
        ** <param name="displayModeCurrent"> The current display mode settings. </param>
        ** <param name="displayModeDefault"> The default display mode settings. </param>
        ** <param name="theaterSettings_C_"> The current theater mode Advanced settings. </param>
        ** <param name="theaterSettings_D_"> The default theater mode Advanced settings. </param>
        ** <param name="displayMngrMode_C_"> The current overlay mode (MMD, No MMD, Premium). </param>
        ** <param name="theaterUsability_"> The usability of the current theater mode Feature of MMVideo Aspect. </param>
        ** <param name="videoAccelerationCurrent"> The current video acceleration mode settings. </param>
        ** <param name="videoAccelerationDefault"> The default video acceleration mode settings. </param>
        ** <param name="accelerationUsability_"> The usability of the current video acceleration mode Feature of MMVideo Aspect. </param>
        ** <param name="hasChanges"> A copy to the tracking value. </param>
        ** <param name="hasUpdated"> A copy to the updated value. </param> 
        **/
        public SMMVideo(IAspect iAspect_, out Secured<Usability, Value_Usability> usability, ProfileControllingOptions profileOptions, bool nulldriver, string previewName_,
                        string nameSuffix_, bool systemLonghorn_, bool sameOnAllAsStandard_,
                        out Secured<int, Value_int> mainSetCurrent, out Secured<int, Value_int> mainSetDefault, out Secured<Usability, Value_Usability> mainSetUsability_,
                        out Secured<float, Value_float> brightnessCurrent, out Secured<float, Value_float> brightnessDefault, out Secured<float, Value_float> brightnessMinValue,
                        out Secured<float, Value_float> brightnessMaxValue, out Secured<float, Value_float> brightnessStepValue, out Secured<bool, Value_bool> brightnessAdjustableValue,
                        out Secured<float, Value_float> contrastCurrent, out Secured<float, Value_float> contrastDefault, out Secured<float, Value_float> contrastMinValue,
                        out Secured<float, Value_float> contrastMaxValue, out Secured<float, Value_float> contrastStepValue, out Secured<bool, Value_bool> contrastAdjustableValue,
                        out Secured<float, Value_float> saturationCurrent, out Secured<float, Value_float> saturationDefault, out Secured<float, Value_float> saturationMinValue,
                        out Secured<float, Value_float> saturationMaxValue, out Secured<float, Value_float> saturationStepValue, out Secured<bool, Value_bool> saturationAdjustableValue,
                        out Secured<float, Value_float> hueCurrent, out Secured<float, Value_float> hueDefault, out Secured<float, Value_float> hueMinValue, out Secured<float, Value_float> hueMaxValue,
                        out Secured<float, Value_float> hueStepValue, out Secured<bool, Value_bool> hueAdjustableValue, out Secured<bool, Value_bool> appDecideCurrent, out Secured<bool, Value_bool> appDecideDefault,
                        out Secured<Usability, Value_Usability> overlayUsability_,
                        out Secured<int, Value_int> displayModeCurrent, out Secured<int, Value_int> displayModeDefault, out Secured<int, Value_int> theaterSettings_C_, out Secured<int, Value_int> theaterSettings_D_, out Secured<OverlayDisplay, Value_OverlayDisplay> displayMngrMode_C_, out Secured<Usability, Value_Usability> theaterUsability_,
                        out Secured<int, Value_int> deinterlacingCurrent, out Secured<int, Value_int> deinterlacingDefault, out Secured<bool, Value_bool> enableDeinterlacingCurrent, out Secured<bool, Value_bool> enableDeinterlacingDefault, out Secured<VIDEOCAPS_DEINTERLACE, Value_DeinterlaceCaps> deinterlaceCapsCurrent, out Secured<Usability, Value_Usability> deinterlacingUsability_,
                        out Secured<bool, Value_bool> videoAccelerationCurrent, out Secured<bool, Value_bool> videoAccelerationDefault, out Secured<Usability, Value_Usability> accelerationUsability_,
                        out Secured<bool, Value_bool> videoPlaybackCurrent, out Secured<bool, Value_bool> videoPlaybackDefault, out Secured<Usability, Value_Usability> playbackUsability_,
                        out Secured<bool, Value_bool> pullDownCurrent, out Secured<bool, Value_bool> pullDownDefault, out Secured<Usability, Value_Usability> pullDownUsability_,
                        out Secured<bool, Value_bool> dynamicContrastCurrent, out Secured<bool, Value_bool> dynamicContrastDefault, out Secured<Usability, Value_Usability> dynamicContrastUsability_,
                        out Secured<int, Value_int> edgeEnhanceCurrent, out Secured<int, Value_int> edgeEnhanceDefault, out Secured<int, Value_int> edgeEnhanceMinValue, out Secured<int, Value_int> edgeEnhanceMaxValue, out Secured<int, Value_int> edgeEnhanceStep,
                        out Secured<bool, Value_bool> edgeEnhanceAdjustableValue, out Secured<bool, Value_bool> enableEdgeEnhanceCurrent, out Secured<bool, Value_bool> enableEdgeEnhanceDefault, out Secured<Usability, Value_Usability> edgeEnhanceUsability_,
                        out Secured<int, Value_int> denoiseCurrent, out Secured<int, Value_int> denoiseDefault, out Secured<int, Value_int> denoiseMinValue, out Secured<int, Value_int> denoiseMaxValue, out Secured<int, Value_int> denoiseStep,
                        out Secured<bool, Value_bool> denoiseAdjustableValue, out Secured<bool, Value_bool> enableDenoiseCurrent, out Secured<bool, Value_bool> enableDenoiseDefault, out Secured<Usability, Value_Usability> denoiseUsability_,
                        out Secured<int, Value_int> fleshToneCurrent, out Secured<int, Value_int> fleshToneDefault, out Secured<int, Value_int> fleshToneMinValue, out Secured<int, Value_int> fleshToneMaxValue, out Secured<int, Value_int> fleshToneStep,
                        out Secured<bool, Value_bool> fleshToneAdjustableValue, out Secured<bool, Value_bool> enableFleshToneCurrent, out Secured<bool, Value_bool> enableFleshToneDefault, out Secured<Usability, Value_Usability> fleshToneUsability_,
                        out Secured<int, Value_int> colorVibranceCurrent, out Secured<int, Value_int> colorVibranceDefault, out Secured<int, Value_int> colorVibranceMinValue, out Secured<int, Value_int> colorVibranceMaxValue, out Secured<int, Value_int> colorVibranceStep,
                        out Secured<bool, Value_bool> colorVibranceAdjustableValue, out Secured<bool, Value_bool> enableColorVibranceCurrent, out Secured<bool, Value_bool> enableColorVibranceDefault, out Secured<Usability, Value_Usability> colorVibranceUsability_,
                        out Secured<float, Value_float> staticGammaCurrent, out Secured<float, Value_float> staticGammaDefault, out Secured<float, Value_float> staticGammaMinValue, out Secured<float, Value_float> staticGammaMaxValue, out Secured<float, Value_float> staticGammaStep,
                        out Secured<bool, Value_bool> staticGammaAdjustableValue, out Secured<bool, Value_bool> isGammaOrStaticGammaValue, out Secured<bool, Value_bool> enableStaticGammaCurrent, out Secured<bool, Value_bool> enableStaticGammaDefault, out Secured<Usability, Value_Usability> staticGammaUsability_,
                        out Secured<int, Value_int> dynamicRangeCurrent, out Secured<int, Value_int> dynamicRangeDefault,
                        out Secured<bool, Value_bool> enableDynamicRangeCurrent, out Secured<bool, Value_bool> enableDynamicRangeDefault, out Secured<Usability, Value_Usability> dynamicRangeUsability_,
                        out Secured<int, Value_int> demoModeCurrent, out Secured<int, Value_int> demoModeDefault, out Secured<bool, Value_bool> enableDemoModeCurrent, out Secured<bool, Value_bool> enableDemoModeDefault,
                        out Secured<VIDEOCAPS_GENERIC, Value_DemoModeCaps> demoModeSCaps, out Secured<VIDEOCAPS_GENERIC, Value_DemoModeCaps> demoModeACaps, out Secured<Usability, Value_Usability> demoModeUsability_,
                        out Secured<bool, Value_bool> blueStretchCurrent, out Secured<bool, Value_bool> blueStretchDefault, out Secured<Usability, Value_Usability> blueStretchUsability_,
                        out Secured<int, Value_int> mosquitoNoiseRemovalCurrent, out Secured<int, Value_int> mosquitoNoiseRemovalDefault, out Secured<int, Value_int> mosquitoNoiseRemovalMinValue, out Secured<int, Value_int> mosquitoNoiseRemovalMaxValue, out Secured<int, Value_int> mosquitoNoiseRemovalStep,
                        out Secured<bool, Value_bool> mosquitoNoiseRemovalAdjustableValue, out Secured<bool, Value_bool> enableMosquitoNoiseRemovalCurrent, out Secured<bool, Value_bool> enableMosquitoNoiseRemovalDefault, out Secured<Usability, Value_Usability> mosquitoNoiseRemovalUsability_,
                        out Secured<int, Value_int> deblockingCurrent, out Secured<int, Value_int> deblockingDefault, out Secured<int, Value_int> deblockingMinValue, out Secured<int, Value_int> deblockingMaxValue, out Secured<int, Value_int> deblockingStep,
                        out Secured<bool, Value_bool> deblockingAdjustableValue, out Secured<bool, Value_bool> enableDeblockingCurrent, out Secured<bool, Value_bool> enableDeblockingDefault, out Secured<Usability, Value_Usability> deblockingUsability_,
                        out Secured<bool, Value_bool> internetVideoCurrent, out Secured<bool, Value_bool> internetVideoDefault, out Secured<Usability, Value_Usability> internetVideoUsability_,
                        out Dictionary<int, Secured<FeatureCaps, Value_FeatureCaps>> featureCapsCurrent,
                        out Dictionary<int, Secured<FeatureValues, Value_FeatureValues>> featureValuesCurrent, out Dictionary<int, Secured<FeatureValues, Value_FeatureValues>> featureValuesDefault,
                        out Dictionary<int, Secured<Usability, Value_Usability>> videoFeatureUsability_,
                        out Tracking hasChanges, out Tracking hasUpdated, bool isNoPreviewAvailable, string gpuLinkedName, bool isAC4PowerPlayEvent_, SMMVideo cousin)
            : base(AspectName_ + gpuLinkedName, iAspect_, out usability, out hasChanges, out hasUpdated, profileOptions, cousin)
        {
            // Preview name, suffix and the two flags are taken from cousin's fields, and the base
            // call receives cousin in place of a null-driver flag. cousin must therefore not be
            // null, and these values mirror whatever cousin was built with.
            this.previewName_ = cousin.previewName_;
            nameModifier = cousin.nameModifier;
            sameOnAllAsStandard = cousin.sameOnAllAsStandard;
            systemLonghorn = cousin.systemLonghorn;
            // The battery flag is the one value here taken from this call rather than from cousin,
            // so it follows the current power event: isAC4PowerPlayEvent_ true gives false, and
            // false gives true.
            isBatteryPowerSource = !isAC4PowerPlayEvent_;
            
            // systemLonghorn was just copied from cousin, so this branch follows cousin's flag,
            // and the assignment above must stay before the test. When true, the main set, overlay
            // and theater features are rebuilt from cousin's matching features. When false, they
            // are created fresh and tied to this aspect's hasChanges and hasUpdated without
            // reference to cousin's features.
            if (systemLonghorn)
            {
                // In this branch the feature constructors take cousin's feature instead of the
                // trackers, so these three receive no hasChanges or hasUpdated argument.
                mainSetFeature = new SMMMainSetFeature(out mainSetCurrent, out mainSetDefault, out mainSetUsability_, cousin.mainSetFeature);
                overlayFeature = new SMMOverlayFeature(out brightnessCurrent, out brightnessDefault, out brightnessMinValue, out brightnessMaxValue, out brightnessStepValue, out brightnessAdjustableValue,
                                                       out contrastCurrent, out contrastDefault, out contrastMinValue, out contrastMaxValue, out contrastStepValue, out contrastAdjustableValue,
                                                       out saturationCurrent, out saturationDefault, out saturationMinValue, out saturationMaxValue, out saturationStepValue, out saturationAdjustableValue,
                                                       out hueCurrent, out hueDefault, out hueMinValue, out hueMaxValue, out hueStepValue, out hueAdjustableValue,
                                                       out appDecideCurrent, out appDecideDefault, out overlayUsability_, cousin.overlayFeature);
                theaterFeature = new SMMTheaterModeFeature(out displayModeCurrent, out displayModeDefault, out theaterSettings_C_, out theaterSettings_D_, out displayMngrMode_C_, out theaterUsability_, cousin.theaterFeature);
            }
            else
            {
                // These calls match the first constructor exactly, so on this path the three
                // features start as they would for a brand-new aspect.
                mainSetFeature = new SMMMainSetFeature(out mainSetCurrent, out mainSetDefault, out mainSetUsability_, hasChanges, hasUpdated);
                overlayFeature = new SMMOverlayFeature(out brightnessCurrent, out brightnessDefault, out brightnessMinValue, out brightnessMaxValue, out brightnessStepValue, out brightnessAdjustableValue,
                                                         out contrastCurrent, out contrastDefault, out contrastMinValue, out contrastMaxValue, out contrastStepValue, out contrastAdjustableValue,
                                                         out saturationCurrent, out saturationDefault, out saturationMinValue, out saturationMaxValue, out saturationStepValue, out saturationAdjustableValue,
                                                         out hueCurrent, out hueDefault, out hueMinValue, out hueMaxValue, out hueStepValue, out hueAdjustableValue,
                                                         out appDecideCurrent, out appDecideDefault, out overlayUsability_, hasChanges, hasUpdated);
                theaterFeature = new SMMTheaterModeFeature(out displayModeCurrent, out displayModeDefault, out theaterSettings_C_, out theaterSettings_D_, out displayMngrMode_C_, out theaterUsability_, hasChanges, hasUpdated);
            }
            // The remaining sixteen fixed features are rebuilt from cousin's matching feature
            // whatever systemLonghorn holds, and none of them is passed hasChanges or hasUpdated.
            accelerationFeature = new SWMVideoAccelerationFeature(out videoAccelerationCurrent, out videoAccelerationDefault, out accelerationUsability_, cousin.accelerationFeature);
            videoPlaybackFeature = new SOverridePAFeature(out videoPlaybackCurrent, out videoPlaybackDefault, out playbackUsability_, cousin.videoPlaybackFeature);
            blueStretchFeature = new SBlueStretchFeature(out blueStretchCurrent, out blueStretchDefault, out blueStretchUsability_, cousin.blueStretchFeature);
            fleshToneFeature = new SMMFleshToneFeature(out fleshToneCurrent, out fleshToneDefault, out enableFleshToneCurrent, out enableFleshToneDefault, out fleshToneMinValue, out fleshToneMaxValue, out fleshToneStep, out fleshToneAdjustableValue, out fleshToneUsability_, cousin.fleshToneFeature);
            staticGammaFeature = new SMMStaticGammaFeature(out staticGammaCurrent, out staticGammaDefault, out enableStaticGammaCurrent, out enableStaticGammaDefault, out staticGammaMinValue, out staticGammaMaxValue, out staticGammaStep, out staticGammaAdjustableValue, out isGammaOrStaticGammaValue, out staticGammaUsability_, cousin.staticGammaFeature);
            dynamicRangeFeature = new SMMDynamicRangeFeature(out dynamicRangeCurrent, out dynamicRangeDefault, out enableDynamicRangeCurrent, out enableDynamicRangeDefault, out dynamicRangeUsability_, cousin.dynamicRangeFeature);
            demoModeFeature = new SMMDemoModeFeature(out demoModeCurrent, out demoModeDefault, out enableDemoModeCurrent, out enableDemoModeDefault, out demoModeSCaps, out demoModeACaps, out demoModeUsability_, cousin.demoModeFeature);
            internetVideoFeature = new SMMInternetVideoFeature(out internetVideoCurrent, out internetVideoDefault, out internetVideoUsability_, cousin.internetVideoFeature);
            pulldownFeature = new SPulldownFeature(out pullDownCurrent, out pullDownDefault, out pullDownUsability_, cousin.pulldownFeature);
            dynamicContrastFeature = new SDynamicContrastFeature(out dynamicContrastCurrent, out dynamicContrastDefault, out dynamicContrastUsability_, cousin.dynamicContrastFeature);
            deinterlacingFeature = new SMMDeinterlacingFeature(out deinterlacingCurrent, out deinterlacingDefault, out enableDeinterlacingCurrent, out enableDeinterlacingDefault, out deinterlaceCapsCurrent, out deinterlacingUsability_, cousin.deinterlacingFeature);
            edgeEnhanceFeature = new SMMEdgeEnhanceFeature(out edgeEnhanceCurrent, out edgeEnhanceDefault, out enableEdgeEnhanceCurrent, out enableEdgeEnhanceDefault, out edgeEnhanceMinValue, out edgeEnhanceMaxValue, out edgeEnhanceStep, out edgeEnhanceAdjustableValue, out edgeEnhanceUsability_, cousin.edgeEnhanceFeature);
            denoiseFeature = new SMMDenoiseFeature(out denoiseCurrent, out denoiseDefault, out enableDenoiseCurrent, out enableDenoiseDefault, out denoiseMinValue, out denoiseMaxValue, out denoiseStep, out denoiseAdjustableValue, out denoiseUsability_, cousin.denoiseFeature);
            colorVibranceFeature = new SMMColorVibranceFeature(out colorVibranceCurrent, out colorVibranceDefault, out enableColorVibranceCurrent, out enableColorVibranceDefault, out colorVibranceMinValue, out colorVibranceMaxValue, out colorVibranceStep, out colorVibranceAdjustableValue, out colorVibranceUsability_, cousin.colorVibranceFeature);
            mosquitoNoiseRemovalFeature = new SMMMosquitoNoiseRemovalFeature(out mosquitoNoiseRemovalCurrent, out mosquitoNoiseRemovalDefault, out enableMosquitoNoiseRemovalCurrent, out enableMosquitoNoiseRemovalDefault, out mosquitoNoiseRemovalMinValue, out mosquitoNoiseRemovalMaxValue, out mosquitoNoiseRemovalStep, out mosquitoNoiseRemovalAdjustableValue, out mosquitoNoiseRemovalUsability_, cousin.mosquitoNoiseRemovalFeature);
            deblockingFeature = new SMMDeblockingFeature(out deblockingCurrent, out deblockingDefault, out enableDeblockingCurrent, out enableDeblockingDefault, out deblockingMinValue, out deblockingMaxValue, out deblockingStep, out deblockingAdjustableValue, out deblockingUsability_, cousin.deblockingFeature);

            // The Add order matches the first constructor, so each fixed feature has the same
            // Features index whichever constructor built the aspect.
            List<Feature> tempFeatures = new List<Feature>();
            //Video Direct Standart Controls
            tempFeatures.Add(mainSetFeature);
            tempFeatures.Add(overlayFeature);
            tempFeatures.Add(theaterFeature);
            tempFeatures.Add(accelerationFeature);
            tempFeatures.Add(videoPlaybackFeature);
            tempFeatures.Add(blueStretchFeature);
            tempFeatures.Add(fleshToneFeature);
            tempFeatures.Add(staticGammaFeature);
            tempFeatures.Add(dynamicRangeFeature);
            tempFeatures.Add(demoModeFeature);
            //Theater Mode
            tempFeatures.Add(internetVideoFeature);
            tempFeatures.Add(pulldownFeature);
            tempFeatures.Add(dynamicContrastFeature);
            tempFeatures.Add(deinterlacingFeature);
            tempFeatures.Add(edgeEnhanceFeature);
            tempFeatures.Add(denoiseFeature);
            tempFeatures.Add(colorVibranceFeature);
            tempFeatures.Add(mosquitoNoiseRemovalFeature);
            tempFeatures.Add(deblockingFeature);

            //Features
            featureCapsCurrent = new Dictionary<int, Secured<FeatureCaps, Value_FeatureCaps>>();
            featureValuesCurrent = new Dictionary<int, Secured<FeatureValues, Value_FeatureValues>>();
            featureValuesDefault = new Dictionary<int, Secured<FeatureValues, Value_FeatureValues>>();
            // All four dictionaries are assigned before the loop, again to satisfy the out rule,
            // so they reach the caller empty when cousin has no extras.
            videoFeatureUsability_ = new Dictionary<int, Secured<Usability, Value_Usability>>();

            // The extras come from cousin's list, not from a name list. This aspect gets as many
            // extras as cousin has, under the same keys 0 to Count - 1, and the feature at key i
            // lands at Features[19 + i].
            for (int i = 0; i < cousin.videoFeatureList.Count; i++)
            {
                // Each extra is rebuilt from cousin's entry at the same key, and its four Secured
                // values are stored under that key, matching the layout the first constructor
                // produces.
                videoFeatureList[i] = new Video_Feature(out Secured<VELVIVEX.CLI.Foundation.Usability, VELVIVEX.CLI.Foundation.Value_Usability> out_feature_usability, out Secured<FeatureCaps, Value_FeatureCaps> out_feature_currentCaps, out Secured<FeatureValues, Value_FeatureValues> out_feature_currentValues, out Secured<FeatureValues, Value_FeatureValues> out_feature_defaultValues, cousin.videoFeatureList[i]);
                featureCapsCurrent[i] = out_feature_currentCaps;
                featureValuesCurrent[i] = out_feature_currentValues;
                featureValuesDefault[i] = out_feature_defaultValues;
                videoFeatureUsability_[i] = out_feature_usability;
                tempFeatures.Add(videoFeatureList[i]);
            }

            // As in the first constructor, Features is assigned once, after the fixed and extra
            // features are all listed.
            Features = tempFeatures.ToArray();

            // The preview flag is copied from cousin, so this aspect behaves as cousin does on
            // machines where the flag was set.
            this.isNoPreviewAvailable = cousin.isNoPreviewAvailable;

        }

        /**
        * <summary>Copy Constructor, containing MMOverlay Feature and MMTheatre Mode Feature and MMVideoAcceleratoin Feature.</summary>
        *
        * <param name="old"> The old. </param>
        **/
        public SMMVideo(SMMVideo old)
            : base(old)
        {
            // The copy keeps every stored field of old except isFromAFM, which no constructor here
            // sets, so a copy starts with isFromAFM false.
            previewName_ = old.previewName_;
            nameModifier = old.nameModifier;
            sameOnAllAsStandard = old.sameOnAllAsStandard;
            systemLonghorn = old.systemLonghorn;
            // There is no power-event argument here, so the battery flag is copied from old rather
            // than recomputed as in the other two constructors.
            isBatteryPowerSource = old.isBatteryPowerSource;
            
            // Each fixed feature is rebuilt from old's matching feature with its single-argument
            // constructor. No out values are produced, so whoever creates a copy gets no Secured
            // handles from it.
            mainSetFeature = new SMMMainSetFeature(old.mainSetFeature);
            overlayFeature = new SMMOverlayFeature(old.overlayFeature);
            theaterFeature = new SMMTheaterModeFeature(old.theaterFeature);
            accelerationFeature = new SWMVideoAccelerationFeature(old.accelerationFeature);
            videoPlaybackFeature = new SOverridePAFeature(old.videoPlaybackFeature);
            blueStretchFeature = new SBlueStretchFeature(old.blueStretchFeature);
            fleshToneFeature = new SMMFleshToneFeature(old.fleshToneFeature);
            staticGammaFeature = new SMMStaticGammaFeature(old.staticGammaFeature);
            dynamicRangeFeature = new SMMDynamicRangeFeature(old.dynamicRangeFeature);
            demoModeFeature = new SMMDemoModeFeature(old.demoModeFeature);
            internetVideoFeature = new SMMInternetVideoFeature(old.internetVideoFeature);
            pulldownFeature = new SPulldownFeature(old.pulldownFeature);
            dynamicContrastFeature = new SDynamicContrastFeature(old.dynamicContrastFeature);
            deinterlacingFeature = new SMMDeinterlacingFeature(old.deinterlacingFeature);
            edgeEnhanceFeature = new SMMEdgeEnhanceFeature(old.edgeEnhanceFeature);
            denoiseFeature = new SMMDenoiseFeature(old.denoiseFeature);
            colorVibranceFeature = new SMMColorVibranceFeature(old.colorVibranceFeature);
            mosquitoNoiseRemovalFeature = new SMMMosquitoNoiseRemovalFeature(old.mosquitoNoiseRemovalFeature);
            deblockingFeature = new SMMDeblockingFeature(old.deblockingFeature);

            // The same Add order again, so a copy has the same Features layout as old: fixed
            // features at 0 to 18 and extras after them.
            List<Feature> tempFeatures = new List<Feature>();
            //Video Direct Standart Controls
            tempFeatures.Add(mainSetFeature);
            tempFeatures.Add(overlayFeature);
            tempFeatures.Add(theaterFeature);
            tempFeatures.Add(accelerationFeature);
            tempFeatures.Add(videoPlaybackFeature);
            tempFeatures.Add(blueStretchFeature);
            tempFeatures.Add(fleshToneFeature);
            tempFeatures.Add(staticGammaFeature);
            tempFeatures.Add(dynamicRangeFeature);
            tempFeatures.Add(demoModeFeature);
            //Theater Mode
            tempFeatures.Add(internetVideoFeature);
            tempFeatures.Add(pulldownFeature);
            tempFeatures.Add(dynamicContrastFeature);
            tempFeatures.Add(deinterlacingFeature);
            tempFeatures.Add(edgeEnhanceFeature);
            tempFeatures.Add(denoiseFeature);
            tempFeatures.Add(colorVibranceFeature);
            tempFeatures.Add(mosquitoNoiseRemovalFeature);
            tempFeatures.Add(deblockingFeature);

            //Features
            for (int i = 0; i < old.videoFeatureList.Count; i++)
            {
                // The copy keeps old's keys, so key i still maps to Features[19 + i].
                videoFeatureList[i] = new Video_Feature(old.videoFeatureList[i]);
                tempFeatures.Add(videoFeatureList[i]);
            }

            // Features is assigned after the extras loop, so its length equals 19 plus old's extra
            // count.
            Features = tempFeatures.ToArray();

            // The preview flag is copied last, as in the other constructors; its position does not
            // affect any earlier step.
            isNoPreviewAvailable = old.isNoPreviewAvailable;

        }

        #region Navigation
        /// <summary>
        /// Gets video feature with the given id
        /// </summary>
        /// <param name="featureID">ID of the video feature</param>
        /// <returns>video feature</returns>
        public Video_Feature GetVideoFeature(int featureID)
        {
            // videoFeatureList is a public field without readonly, so it can be replaced with null
            // from outside. In that case, as for an absent key, the method returns null instead of
            // throwing.
            if (videoFeatureList != null)
            {
                // ContainsKey guards the indexer, which would throw KeyNotFoundException for a
                // missing key. For example, with extras under keys 0 to 2, a featureID of 3 or -1
                // gives null.
                if (videoFeatureList.ContainsKey(featureID))
                {
                    return videoFeatureList[featureID];
                }
            }

            // Null is the single not-found result, so callers must check for it before using the
            // feature.
            return null;
        }

        /// <summary>
        /// Gets video feature with the given InstanceName.
        /// </summary>
        /// <param name="featureName">InstanceName of the video feature.</param>
        /// <returns>Returns video feature</returns>
        public Video_Feature GetVideoFeature(string featureName)
        {
            // The same null guard as the integer lookup: with no dictionary the method returns
            // null rather than throwing.
            if (videoFeatureList != null)
            {
                // The scan walks keys 0 to Count - 1 in order and returns the first entry whose
                // InstanceName matches, so with duplicate names the lowest key wins. For example,
                // with names "A", "B", "B" at keys 0 to 2, looking up "B" returns the entry at key
                // 1.
                for (int i = 0; i < videoFeatureList.Count; i++)
                {
                    // string.Equals compares ordinally and is case-sensitive, so "Denoise" does
                    // not match "denoise". Two nulls compare equal, so a null featureName matches
                    // an entry whose InstanceName is null.
                    if (string.Equals(videoFeatureList[i].InstanceName, featureName) == true)
                    {
                        return videoFeatureList[i];
                    }
                }
            }

            // Null means no entry had a matching name, including the case of an empty dictionary,
            // where the loop body never runs.
            return null;
        }

        /// <summary>
        /// Gets video feature with the given InstanceName.
        /// </summary>
        /// <param name="featureName">InstanceName of the video feature.</param>
        /// <returns>Returns ID of the video Feature</returns>
        public int GetVideoFeatureID(string featureName)
        {
            // This scan is the same as in the name lookup, so for the same list and name it
            // returns the key of the entry GetVideoFeature(string) would return.
            if (videoFeatureList != null)
            {
                for (int i = 0; i < videoFeatureList.Count; i++)
                {
                    if (string.Equals(videoFeatureList[i].InstanceName, featureName) == true)
                    {
                        // The loop index is the dictionary key, since keys run from 0 without
                        // gaps. It can be used with GetVideoFeature(int), with the four
                        // per-feature dictionaries from the constructors, and as Features[19 + i].
                        return i;
                    }
                }
            }

            // -1 signals no match and is not a key any constructor here creates, because their
            // keys start at 0; test for it before indexing.
            return -1;
        }
        #endregion
        #region Declarations

        /// <summary>
        /// The constructors build the aspect name from this field. Because it is static, it is
        /// already set when the constructor initializer runs. AspectName below holds the same text
        /// as a const, which is copied into callers when they compile, while this field is read at
        /// run time, so changing one without the other lets the two disagree.
        /// </summary>
        static public readonly string AspectName_ = "MMVideo";

        #endregion

        /* Different hotkeys for every feature */
        public const string hkDecOverlayBrightness = "Decrease Overlay Brightness";
        /// <summary>
        /// These strings name hotkey actions, mostly as decrease and increase pairs for overlay
        /// brightness, contrast, gamma, saturation and hue, plus an "Overlay Default" entry. As
        /// consts their text is compiled into any code that uses them, so changing a value needs
        /// those callers rebuilt too.
        /// </summary>
        public const string hkIncOverlayBrightness = "Increase Overlay Brightness";
        public const string hkIncOverlayContrast = "Increase Overlay Contrast";
        public const string hkDecOverlayContrast = "Decrease Overlay Contrast";
        public const string hkDecOverlayGamma = "Decrease Overlay Gamma";
        public const string hkIncOverlayGamma = "Increase Overlay Gamma";
        public const string hkDecOverlaySaturation = "Decrease Overlay Saturation";
        public const string hkIncOverlaySaturation = "Increase Overlay Saturation";
        public const string hkDecOverlayHue = "Decrease Overlay Hue";
        public const string hkIncOverlayHue = "Increase Overlay Hue";
        public const string hkOverlayDefault = "Overlay Default";
        /// <summary>
        /// Two more on/off pairs follow: full screen enhanced video and demo mode. Any string match
        /// against them is exact, so case and spacing matter.
        /// </summary>
        public const string hkFSEnhancedVideoOff = "Full screen Enhanced Video Off";
        public const string hkFSEnhancedVideoOn = "Full screen Enhanced Video On";
        public const string hkDemoModeOff = "Demo mode off";
        public const string hkDemoModeOn = "Demo mode on";


        /// <summary>
        /// This const holds the same text as AspectName_, but the constructors build the base
        /// aspect name from AspectName_, not from this.
        /// </summary>
        public const string AspectName = "MMVideo";

        /* Display mode switch */
        public const int TheaterMode_MatchSource = 1;
        /// <summary>
        /// The two display mode values, 1 and 2, are plain numbers, not bit flags, so compare them
        /// with equality rather than masking.
        /// </summary>
        public const int TheaterMode_FullScreen = 2;


        /* Usage: (Capability & Properties & ProperyType) == Property_Type for bool type properties with values */
        /* Capabiliy & Properties & ProperyType for bool type properties without values */
        public const int FEATURE_NAME_LENGTH = 16;
        /// <summary>
        /// The property constants from SUPPORTED to ISDISPLAY each occupy one bit, 0x01 through
        /// 0x40, so they combine with |. For example, SUPPORTED | STANDARD | TOGGLE is 0x01 + 0x08
        /// + 0x10 = 0x19, and masking 0x19 with FEATURE_PROPERTIES_TOGGLE gives 0x10, which is
        /// non-zero.
        /// </summary>
        public const int FEATURE_PROPERTIES_SUPPORTED = 0x00000001;
        public const int FEATURE_PROPERTIES_STATE = 0x00000002;
        public const int FEATURE_PROPERTIES_ADVANCED = 0x00000004;
        public const int FEATURE_PROPERTIES_STANDARD = 0x00000008;
        public const int FEATURE_PROPERTIES_TOGGLE = 0x00000010;
        public const int FEATURE_PROPERTIES_OVERRIDE = 0x00000020;
        /// <summary>
        /// ISDISPLAY is 0x40, the highest single-bit property. The next bits, 0x80 and 0x100, form
        /// the adjustment field below, so a new single-bit property cannot reuse them.
        /// </summary>
        public const int FEATURE_PROPERTIES_ISDISPLAY = 0x00000040;

        /* Used to specify the control type of a feature if the feture has a toggle property */
        public const int FEATURE_CONTROL_TYPE_CHECKBOX = 0x00000000;
        /// <summary>
        /// Control types are values, not flags. CHECKBOX is 0, so ANDing any word with it always
        /// gives 0 and cannot detect it; compare the control type with == instead.
        /// </summary>
        public const int FEATURE_CONTROL_TYPE_RBUTTON = 0x00000001;

        /* Used to specify the adjustment type of a feture */
        /* Usage: (Capability & Properties & AdjustMask) == IntRange for Int range values used by features and values below vice versa*/
        public const int FEATURE_PROPERTIES_ADJUSTMASK = 0x00000180;
        /// <summary>
        /// ADJUSTMASK 0x180 covers bits 0x80 and 0x100, a two-bit field whose three non-zero values
        /// are INT_RANGE 0x080, FLOAT_RANGE 0x100 and ENUM 0x180. Mask first, then compare: a word
        /// 0x189 masks to 0x180, which is ENUM, while 0x089 masks to 0x080, which is INT_RANGE. A
        /// masked result of 0 matches none of the three.
        /// </summary>
        public const int FEATURE_PROPERTIES_INT_RANGE = 0x00000080;
        public const int FEATURE_PROPERTIES_FLOAT_RANGE = 0x00000100;
        /// <summary>
        /// ENUM has the same value as the mask itself, so testing (x &amp; ENUM) != 0 is also true
        /// for INT_RANGE and FLOAT_RANGE; only equality after masking identifies ENUM.
        /// </summary>
        public const int FEATURE_PROPERTIES_ENUM = 0x00000180;

        /// <summary>
        /// Adjustment types are the consecutive values 0 to 3, not flags, so compare them with ==.
        /// SLIDER is 0 and cannot be found by masking.
        /// </summary>
        public const int FEATURE_ADJUSTMENT_TYPE_SLIDER = 0x00000000;
        public const int FEATURE_ADJUSTMENT_TYPE_SPINBOX = 0x00000001;
        public const int FEATURE_ADJUSTMENT_TYPE_SLIDER_SBOX = 0x00000002;
        public const int FEATURE_ADJUSTMENT_TYPE_TEXT = 0x00000003;

        #region Feature Variables
        /// <summary>
        /// The nineteen fixed features are readonly and assigned in every constructor, and Features
        /// holds these same features, so mainSetFeature is Features[0] and deblockingFeature is
        /// Features[18]. The order of these declarations is not the Features order, which comes
        /// from the Add calls.
        /// </summary>
        public readonly SMMMainSetFeature mainSetFeature;
        public readonly SMMOverlayFeature overlayFeature;
        public readonly SMMTheaterModeFeature theaterFeature;
        public readonly SWMVideoAccelerationFeature accelerationFeature;
        /// <summary>
        /// Flesh tone through demo mode are declared before blue stretch and playback, yet in
        /// Features playback is 4 and blue stretch 5, ahead of flesh tone at 6.
        /// </summary>
        public readonly SMMFleshToneFeature fleshToneFeature;
        public readonly SMMStaticGammaFeature staticGammaFeature;
        public readonly SMMDynamicRangeFeature dynamicRangeFeature;
        public readonly SMMDemoModeFeature demoModeFeature;
        public readonly SBlueStretchFeature blueStretchFeature;
        public readonly SOverridePAFeature videoPlaybackFeature;
        public readonly SMMInternetVideoFeature internetVideoFeature;
        public readonly SPulldownFeature pulldownFeature;
        public readonly SDynamicContrastFeature dynamicContrastFeature;
        public readonly SMMDeinterlacingFeature deinterlacingFeature;
        public readonly SMMEdgeEnhanceFeature edgeEnhanceFeature;
        public readonly SMMDenoiseFeature denoiseFeature;
        public readonly SMMColorVibranceFeature colorVibranceFeature;
        public readonly SMMMosquitoNoiseRemovalFeature mosquitoNoiseRemovalFeature;
        public readonly SMMDeblockingFeature deblockingFeature;
        
        /// <summary>
        /// Keys must stay contiguous from 0. The name lookups, the cousin constructor and the copy
        /// constructor all index this dictionary from 0 to Count - 1. A key also gives the
        /// feature's slot in Features as 19 + key.
        /// </summary>
        public Dictionary<int, Video_Feature> videoFeatureList = new Dictionary<int, Video_Feature>();
        #endregion

        /// <summary>
        /// The flag is readonly and set near the end of each constructor: from the argument in the
        /// first, from cousin in the second and from old in the copy.
        /// </summary>
        public readonly bool isNoPreviewAvailable;       //In System run time, Realvideo crashes if 'Def_MMOverlay_Pixelformat' value is written in the registry. To avoid this
        //this variable is set to True on affected machines.

        public readonly string previewName_;
        public readonly string nameModifier;    //Stores whether the aspect is Standard/Primary/Secondary.
        /// <summary>
        /// The flag is stored from the argument in the first constructor and carried over unchanged
        /// by the cousin and copy constructors.
        /// </summary>
        public readonly bool sameOnAllAsStandard;
        /// <summary>
        /// In the cousin constructor this flag decides whether the main set, overlay and theater
        /// features are rebuilt from cousin or created fresh.
        /// </summary>
        public readonly bool systemLonghorn;
        /// <summary>
        /// It is not readonly, so it can change after construction. Each constructor sets it,
        /// either as the negation of isAC4PowerPlayEvent_ or as old's value.
        /// </summary>
        public bool isBatteryPowerSource;       // Added to check whether the current PowerPlay Event is on battery or not.
        /// <summary>
        /// No constructor here assigns it, so it stays false until set from outside, and a copy
        /// does not carry it over.
        /// </summary>
        public bool isFromAFM; // Added to check whether init has been called from AFM
    }
}
