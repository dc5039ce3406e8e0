/*
 * Holds the Graphics caste's shared state and connects it to the runtime that fills it in. The
 * main constructor lets the base create the change and update trackers, then builds each feature
 * on them. Every feature and every private Secured value hands its writable side back through an
 * out parameter, so the caller does the writing while this object only reads. The copy constructor
 * rebuilds every feature and Secured value for clients but shares the component. Both constructors
 * end by collecting the features into Features, which must happen after every feature field is
 * set.
 */
using System;
using System.Collections.Generic;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    /// <summary>
    /// The state of the Graphics caste that every adapter shares: display options, the platform
    /// and its PowerXpress and CrossFire set-up, and the display mappings possible across the
    /// adapters.
    /// </summary>
    [Serializable]
    public sealed class SGraphicsCaste : SCaste
    {
        /// <summary>
        /// Set in the static constructor, which runs before the first instance is built, so it
        /// already has its value when the instance constructor passes it to the base.
        /// </summary>
        public static readonly string CasteName;

        // Names of the caste's aspects and settings, as the manifest and the settings use them.
        public const string DisplaysManager_Name = "DisplaysManager";
        public const string DisplaysOptions_Name = "DisplaysOptions";
        public const string InfoCentre_Name = "InfoCentre";
        public const string SurfacesManager_Name = "SurfacesManager";
        public const string PowerXpress_Name = "PowerXpress";
        public const string CrossDisplay_Name = "CrossDisplay";
        public const string ALICrossFire_Name = "ALICrossFire";
        public const string integratedLCD_Name = "integratedLCD";
        public const string HideDisplaysManagerDetectDisplays_Name = "HideDisplaysManagerDetectDisplays";

        /// <summary>
        /// The copy constructor shares this by reference, so a copy and its source point at the
        /// same component.
        /// </summary>
        public readonly IComponent IComponent;
        /// <summary>
        /// Contributes several features at once: its own Features list opens the caste's Features
        /// array.
        /// </summary>
        public readonly DisplaysOptionsInfo DisplaysOptionsInfo;
        public readonly Platform_Feature Platform;
        public readonly AllPossibleMapping_Feature AllPossibleMapping;
        public readonly NewSLSMapIndexInfoIndex_Feature NewSLSMapIndexInfoIndex;
        /// <summary>The display groups (SLS maps) each GPU's displays can form.</summary>
        public readonly AllPossibleSLSMaps_Feature AllPossibleSLSMaps;
        public readonly PXLinkInfo_Feature PXLinkInfo;
        /// <summary>
        /// The audio output devices of the displays (HDMI audio) and the one that plays by default.
        /// </summary>
        public readonly Audio_Feature Audio;

        /// <summary>
        /// PXMode_, PXPlatform_, ALIMode_ and UsabilityDisplaysOptions_ are the very objects the
        /// main constructor returns through out parameters, so what the caller writes there is what
        /// the properties below read; none of these five values is a feature or appears in
        /// Features.
        /// </summary>
        private readonly Secured<PowerXpressMode, Value_PowerXpressMode> PXMode_;
        private readonly Secured<PowerXpressPlatform, Value_PXPlatform> PXPlatform_;
        private readonly Secured<ALICrossFireMode, Value_ALICrossFireMode> ALIMode_;
        private readonly Secured<Usability, Value_Usability> UsabilityDisplaysOptions_;
        private readonly Secured<Usability, Value_Usability> UsabilityReverseModeList_;

        /// <summary>
        /// Each property unwraps twice: the Secured field holds a Value_ wrapper, and that
        /// wrapper's Value is the plain value returned.
        /// </summary>
        public PowerXpressMode PXMode { get { return this.PXMode_.Value.Value; } }
        public PowerXpressPlatform PXPlatfom { get { return this.PXPlatform_.Value.Value; } }
        public ALICrossFireMode ALIMode { get { return this.ALIMode_.Value.Value; } }
        public Usability UsabilityDisplaysOptions { get { return this.UsabilityDisplaysOptions_.Value.Value; } }
        public Usability UsabilityReverseModeList { get { return this.UsabilityReverseModeList_.Value.Value; } }

        /// <summary>
        /// Builds the caste's state with new features and hands out the values the runtime writes.
        /// </summary>
        public SGraphicsCaste(ICaste iCaste, IComponent iComponent, out Tracking hasChanges, out Tracking hasUpdated,
            ProfileControllingOptions profileOptions, bool nulldriver, out Secured<Usability, Value_Usability> usability,
            out Secured<PanningMode, Value_PanningMode> panningMode_Current, out Secured<PanningMode, Value_PanningMode> panningMode_Default,
            out Secured<DisplayDetection, Value_DisplayDetection> displayDetection_Current, out Secured<DisplayDetection, Value_DisplayDetection> displayDetection_Default,
            out Secured<Usability, Value_Usability> usabilityPanningMode, out Secured<Usability, Value_Usability> usabilityDisplayDetection,
            out Secured<Usability, Value_Usability> usabilityPlatform, out Secured<Platform, Value_Platform> platform_Current,
            out Secured<Usability, Value_Usability> usabilityAllPossibleMapping,
            out Secured<List<PossibleMappingInfoComb>, Value_PossibleMappingData> possibleMappingDataAddOne_Current,
            out Secured<List<PossibleMappingInfoComb>, Value_PossibleMappingData> possibleMappingDataMinusOne_Current,
            out Secured<List<PossibleMappingInfoComb>, Value_PossibleMappingData> possibleMappingDataReplaceOne_Current,
            out Secured<List<PossibleMappingInfoComb>, Value_PossibleMappingData> possibleMappingDataMinusOneAddOne_Current,
            out Secured<List<PossibleMappingInfoComb>, Value_PossibleMappingData> possibleMappingDataReMapping_Current,
            out Secured<Usability, Value_Usability> usabilityNewSLSMapIndexInfoIndex,
            out Secured<NewSLSMapIndexInfo, Value_NewSLSMapIndexInfo> newSLSMapIndexInfo_Current,
            out Secured<Usability, Value_Usability> usabilityPXLinkInfo,
            out Secured<PowerXpressLinkMethods, Value_PowerXpressLinkMethods> pxLinkMethod_Current,
            out Secured<BDFAdapter, Value_BDFAdapter> pxIntegratedGPU_Current,
            out Secured<BDFAdapter, Value_BDFAdapter> pxDiscreteGPU_Current,
            out Secured<PowerXpressMode, Value_PowerXpressMode> pxMode,
            out Secured<PowerXpressPlatform, Value_PXPlatform> pxPlatform,
            out Secured<ALICrossFireMode, Value_ALICrossFireMode> aliMode,
            out Secured<Usability, Value_Usability> usabilityDisplaysOptions,
            out Secured<Usability, Value_Usability> usabilityAudio,
            out Secured<AudioDeviceInfoList, Value_AudioDeviceInfoList> audioDevices_Current,
            out Secured<AudioDeviceInfo, Value_AudioDeviceInfo> defaultAudioDevice_Current, out Secured<AudioDeviceInfo, Value_AudioDeviceInfo> defaultAudioDevice_Default,
            out Secured<AudioDeviceInfo, Value_AudioDeviceInfo> defaultCommunicationDevice_Current, out Secured<AudioDeviceInfo, Value_AudioDeviceInfo> defaultCommunicationDevice_Default,
            out Secured<bool, Value_bool> audioMessage_Current, out Secured<bool, Value_bool> audioMessage_Default,
            out Secured<Usability, Value_Usability> usabilityAllPossibleSLSMaps, out Secured<List<PossibleSLSMapInfoComb>, Value_PossibleSLSMapsData> possibleSLSMaps_Current,
            out Secured<List<PossibleGridInfo>, Value_PossibleGridsPatternData> possibleGridsPattern_Current)
            : base(CasteName, iCaste, out hasChanges, out hasUpdated, profileOptions, nulldriver, out usability)
        {
            this.IComponent = iComponent;
            // The trackers exist only once the base has run.
            this.DisplaysOptionsInfo = new DisplaysOptionsInfo(hasChanges, hasUpdated, out panningMode_Current, out panningMode_Default,
                out displayDetection_Current, out displayDetection_Default, out usabilityPanningMode, out usabilityDisplayDetection);
            // Platform and the features after it receive only hasUpdated and hand out only current
            // values, whereas DisplaysOptionsInfo and Audio also take hasChanges and hand out
            // defaults beside their current values.
            this.Platform = new Platform_Feature(hasUpdated, out usabilityPlatform, out platform_Current);
            this.AllPossibleMapping = new AllPossibleMapping_Feature(hasUpdated, out usabilityAllPossibleMapping,
                out possibleMappingDataAddOne_Current, out possibleMappingDataMinusOne_Current, out possibleMappingDataReplaceOne_Current,
                out possibleMappingDataMinusOneAddOne_Current, out possibleMappingDataReMapping_Current);
            this.NewSLSMapIndexInfoIndex = new NewSLSMapIndexInfoIndex_Feature(hasUpdated, out usabilityNewSLSMapIndexInfoIndex, out newSLSMapIndexInfo_Current);
            // Hands out two current values at once, the possible SLS maps and the possible grid
            // patterns, both tracked by hasUpdated alone.
            this.AllPossibleSLSMaps = new AllPossibleSLSMaps_Feature(hasUpdated, out usabilityAllPossibleSLSMaps, out possibleSLSMaps_Current, out possibleGridsPattern_Current);
            this.PXLinkInfo = new PXLinkInfo_Feature(hasUpdated, out usabilityPXLinkInfo, out pxLinkMethod_Current, out pxIntegratedGPU_Current, out pxDiscreteGPU_Current);
            // Three current and default pairs come out of Audio: the default device, the default
            // communication device and the message flag, while the device list has only a current
            // value.
            this.Audio = new Audio_Feature(hasChanges, hasUpdated, out usabilityAudio, out audioDevices_Current, out defaultAudioDevice_Current, out defaultAudioDevice_Default,
                out defaultCommunicationDevice_Current, out defaultCommunicationDevice_Default, out audioMessage_Current, out audioMessage_Default);

            // The chained assignment stores one Secured instance privately and also returns it
            // through the out parameter, so the caller's writes show up through PXMode; the next
            // three lines work the same way.
            this.PXMode_ = pxMode = new Secured<PowerXpressMode, Value_PowerXpressMode>(hasUpdated);
            this.PXPlatform_ = pxPlatform = new Secured<PowerXpressPlatform, Value_PXPlatform>(hasUpdated);
            this.ALIMode_ = aliMode = new Secured<ALICrossFireMode, Value_ALICrossFireMode>(hasUpdated);
            this.UsabilityDisplaysOptions_ = usabilityDisplaysOptions = new Secured<Usability, Value_Usability>(hasUpdated);
            this.UsabilityReverseModeList_ = new Secured<Usability, Value_Usability>(hasUpdated);

            // Must come last: CasteFeatures reads every feature field, and calling it earlier
            // would put null entries in the array.
            this.Features = this.CasteFeatures();
        }

        /// <summary>
        /// A copy of the caste's state for the clients: every feature copied, the component shared.
        /// </summary>
        public SGraphicsCaste(SGraphicsCaste old)
            : base(old)
        {
            // The component is shared, while every feature and Secured value below is built anew
            // through its own copy constructor.
            this.IComponent = old.IComponent;
            this.DisplaysOptionsInfo = new DisplaysOptionsInfo(old.DisplaysOptionsInfo);
            this.Platform = new Platform_Feature(old.Platform);
            this.AllPossibleMapping = new AllPossibleMapping_Feature(old.AllPossibleMapping);
            this.NewSLSMapIndexInfoIndex = new NewSLSMapIndexInfoIndex_Feature(old.NewSLSMapIndexInfoIndex);
            this.AllPossibleSLSMaps = new AllPossibleSLSMaps_Feature(old.AllPossibleSLSMaps);
            this.PXLinkInfo = new PXLinkInfo_Feature(old.PXLinkInfo);
            this.Audio = new Audio_Feature(old.Audio);

            this.PXMode_ = new Secured<PowerXpressMode, Value_PowerXpressMode>(old.PXMode_);
            this.PXPlatform_ = new Secured<PowerXpressPlatform, Value_PXPlatform>(old.PXPlatform_);
            this.ALIMode_ = new Secured<ALICrossFireMode, Value_ALICrossFireMode>(old.ALIMode_);
            this.UsabilityDisplaysOptions_ = new Secured<Usability, Value_Usability>(old.UsabilityDisplaysOptions_);
            this.UsabilityReverseModeList_ = new Secured<Usability, Value_Usability>(old.UsabilityReverseModeList_);

            // Rebuilt here rather than taken from the source, so the array lists this instance's
            // copies and not the source's features.
            this.Features = this.CasteFeatures();
        }

        static SGraphicsCaste()
        {
            CasteName = "Graphics";
        }

        private Feature[] CasteFeatures()
        {
            // Starting from DisplaysOptionsInfo.Features puts its features into the array one by
            // one instead of adding DisplaysOptionsInfo as a single entry. The order is fixed:
            // display options first, then Platform, AllPossibleMapping, NewSLSMapIndexInfoIndex,
            // AllPossibleSLSMaps, PXLinkInfo and Audio.
            List<Feature> features = new List<Feature>(this.DisplaysOptionsInfo.Features);
            features.Add(this.Platform);
            features.Add(this.AllPossibleMapping);
            features.Add(this.NewSLSMapIndexInfoIndex);
            features.Add(this.AllPossibleSLSMaps);
            features.Add(this.PXLinkInfo);
            features.Add(this.Audio);
            return features.ToArray();
        }
    }
}
