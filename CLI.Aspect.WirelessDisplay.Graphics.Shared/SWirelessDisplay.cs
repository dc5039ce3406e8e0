/*
 * Builds the wireless-display aspect out of two kinds of feature. Five features cover the whole
 * aspect: a GPU count, a maximum display count, a radio-button state, an adapter state and a
 * generic action control. Then, for each display index from 0 to the maximum minus one, it builds
 * an info feature, a user-action control, an RT action control and a pairing control. Three
 * constructors create an instance from raw counts, from an existing cousin instance, or as a copy
 * of an older instance, and each fills Features in the same order. The first two hand back every
 * feature's Secured value handles through out parameters: the aspect-wide ones directly, and the
 * per-display ones in dictionaries keyed by display index. The per-display features are reached
 * through getters that check the index against the current maximum-display value.
 */
using System;
using System.Collections.Generic;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.WirelessDisplay.Graphics.Shared
{
    /// <summary>
    /// Marked serializable, so the private per-display dictionaries below are serialized along with
    /// the public feature fields when the aspect is serialized.
    /// </summary>
    [Serializable]
    public sealed class SWirelessDisplay : SAspect
    {
        /// <summary>
        /// Passed as the aspect name to the base constructor by both constructors that build a new
        /// aspect; the copy constructor takes its base state from the old instance instead.
        /// </summary>
        public static readonly string AspectName = "WirelessDisplay";

        /// <summary>
        /// Used as the feature name when the first constructor builds the GPU count feature; the
        /// cousin and copy constructors pass no name and build the feature from the existing one
        /// instead.
        /// </summary>
        public static readonly string FName_NumberOfGPUsSupportingWD = "NumberOfGPUsSupportingWD";
        /// <summary>
        /// Used as the feature name of the maximum display count feature in the first constructor
        /// only.
        /// </summary>
        public static readonly string FName_MaxNoOfWDisplays = "MaxNoOfWDisplays";

        /// <summary>
        /// Base name for the per-display info features; each instance gets an underscore and its
        /// index appended, so display 2's info feature is named "WirelessDisplayInfo_2".
        /// </summary>
        public static readonly string FName_WirelessDisplayInfo = "WirelessDisplayInfo";
        /// <summary>
        /// Base name for the per-display user-action controls, indexed in the same way as the info
        /// features.
        /// </summary>
        public static readonly string FName_WirelessDisplayUserAction = "WirelessDisplayUserAction";
        /// <summary>
        /// Base name for the per-display RT action controls, also suffixed with "_" and the display
        /// index.
        /// </summary>
        public static readonly string FName_WirelessDisplayRTAction = "WirelessDisplayRTAction";

        /// <summary>
        /// Name of the single aspect-wide radio-button state feature; both creating constructors
        /// pass it unchanged.
        /// </summary>
        public static readonly string FName_RadioButtonState = "RadioButtonState";

        /// <summary>
        /// Name of the single aspect-wide adapter state feature, passed by both creating
        /// constructors.
        /// </summary>
        public static readonly string FName_AdapterState = "AdapterState";

        /// <summary>
        /// Name of the single aspect-wide generic action control, passed by both creating
        /// constructors.
        /// </summary>
        public static readonly string FName_GenericAction = "GenericAction";

        /// <summary>
        /// Base name for the per-display pairing controls, suffixed with "_" and the index like the
        /// other per-display names.
        /// </summary>
        public static readonly string FName_WirelessDisplayPairing = "WirelessDisplayPairing";

        /// <summary>
        /// Holds the GPU count; the creating constructors store 0 here whenever the given or cousin
        /// count is not positive.
        /// </summary>
        public readonly IntegerImmutableFeature NumberOfGPUsSupportingWD;
        /// <summary>
        /// Holds the display count. It sets how many per-display features are built, and OutOfRange
        /// checks indexes against it. The cousin and copy constructors read its Current value to
        /// size their loops.
        /// </summary>
        public readonly IntegerImmutableFeature MaxNumOfWDs;
        public readonly RadioButtonStateFeature RadioButtonState;
        public readonly AdapterStateFeature AdapterState;
        public readonly GenericActionControlFeature WDGenericAction;

        /// <summary>
        /// Info features keyed by display index 0 to MaxNumOfWDs minus 1. They are filled only in
        /// the constructors and read only through GetWirelessDisplaysInfoFeature, which checks the
        /// index first.
        /// </summary>
        private Dictionary<int, WirelessDisplayInfoFeature> WirelessDisplaysInfoDic =
            new Dictionary<int, WirelessDisplayInfoFeature>();

        /// <summary>
        /// User-action controls keyed by display index, filled in the same loop pass as the info
        /// features.
        /// </summary>
        private Dictionary<int, WDUserActionControlFeature> WDUserActionControlDic =
            new Dictionary<int, WDUserActionControlFeature>();

        /// <summary>
        /// RT action controls keyed by display index, filled in the same loop pass as the other
        /// per-display features.
        /// </summary>
        private Dictionary<int, WDRTActionControlFeature> WDRTActionControlDic =
            new Dictionary<int, WDRTActionControlFeature>();

        /// <summary>
        /// Pairing controls keyed by display index, the last feature built in each loop pass.
        /// </summary>
        private Dictionary<int, PairingControlFeature> WDPairingControlDic =
            new Dictionary<int, PairingControlFeature>();

        /// <summary>
        /// Builds a fresh aspect from counts. nulldriver and profileOptions go only to the base
        /// constructor. numberOfGPUs feeds the GPU count feature, and maxNumberOfWDs sets how many
        /// sets of per-display features are made. Every out handle the caller gets back is the one
        /// exposed by the matching feature.
        /// </summary>
        public SWirelessDisplay
            (IAspect iAspect, out Secured<Usability, Value_Usability> usabilityAspect,
            out Tracking hasChanges, out Tracking hasUpdated, ProfileControllingOptions profileOptions,
            bool nulldriver, int numberOfGPUs, int maxNumberOfWDs,
            out Secured<Usability, Value_Usability> RadioButtonStateUsability,
            out Secured<int, Value_int> RadioButtonCurrentState,
            out Secured<Usability, Value_Usability> AdapterStateUsability,
            out Secured<int, Value_int> AdapterCurrentState,
            out Secured<Usability, Value_Usability> WDGenericActionUsability,
            out Secured<GenericAction, Value_GenericAction> WDCurrentGenericAction,
            out Secured<GenericAction, Value_GenericAction> WDDefaultGenericAction,
            out Secured<bool, Value_bool> WDCurrentScanState,
            out Secured<bool, Value_bool> WDCurrentScanAvailable,
            out Secured<int, Value_int> WDGenericActionStatus,
            out Dictionary<int, Secured<Usability, Value_Usability>> WDsInfoUsabilityDic,
            out Dictionary<int, Secured<BDF, Value_BDF>> WDsCurrentBDFDic,
            out Dictionary<int, Secured<BDF, Value_BDF>> WDsDefaultBDFDic,
            out Dictionary<int, Secured<string, Value_string>> WDsCurrentFriendlyNameDic,
            out Dictionary<int, Secured<string, Value_string>> WDsDefaultFriendlyNameDic,
            out Dictionary<int, Secured<WDInfoStruct, Value_WDInfo>> WDsInfoCurrentDic,
            out Dictionary<int, Secured<WDStatusStruct, Value_WDStatus>> WDsStatusCurrentDic,
            out Dictionary<int, Secured<Usability, Value_Usability>> WDsUserActionUsabilityDic,
            out Dictionary<int, Secured<WDUserAction, Value_WDUserAction>> WDsCurrentUserActionDic,
            out Dictionary<int, Secured<WDUserAction, Value_WDUserAction>> WDsDefaultUserActionDic,
            out Dictionary<int, Secured<int, Value_int>> WDsConnectUserActionStatusDic,
            out Dictionary<int, Secured<int, Value_int>> WDsDisconnectUserActionStatusDic,
            out Dictionary<int, Secured<Usability, Value_Usability>> WDsRTActionUsabilityDic,
            out Dictionary<int, Secured<WDRTAction, Value_WDRTAction>> WDsCurrentRTActionDic,
            out Dictionary<int, Secured<int, Value_int>> WDsCurrentRTActionStatusDic,
            out Dictionary<int, Secured<Usability, Value_Usability>> WDsPairingUsabilityDic,
            out Dictionary<int, Secured<PairingCapability, Value_PairingCapability>> WDsCurrentPairingDic,
            out Dictionary<int, Secured<string, Value_string>> WDsCurrentPinNumberDic,
            out Dictionary<int, Secured<string, Value_string>> WDsDefaultPinNumberDic,
            out Dictionary<int, Secured<bool, Value_bool>> WDsCurrentPushedButtonDic,
            out Dictionary<int, Secured<bool, Value_bool>> WDsDefaultPushedButtonDic,
            out Dictionary<int, Secured<int, Value_int>> WDsCurrentPairingStatusDic)
            : base
                (AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, nulldriver)
        {
            // A count of zero or less makes this false, and the value set below becomes 0. For
            // example, -2 is stored as 0 and 3 is stored as 3.
            bool GPUimplements = numberOfGPUs > 0;

            // Collects features in creation order: five aspect-wide ones, then four per display.
            // With maxNumberOfWDs 2, the Features array ends up with 13 entries.
            List<Feature> features = new List<Feature>();
            // The two immutable count features are given this separate Tracking object, while the
            // other features receive hasChanges and hasUpdated from the base.
            Tracking temp = new Tracking();

            // These handles are assigned again through the out parameters of the feature
            // constructors below, so the caller ends up holding each feature's own handles.
            RadioButtonStateUsability = new Secured<Usability, Value_Usability>();
            RadioButtonCurrentState = new Secured<int, Value_int>();

            AdapterStateUsability = new Secured<Usability, Value_Usability>();
            AdapterCurrentState = new Secured<int, Value_int>();

            WDGenericActionUsability = new Secured<Usability, Value_Usability>();
            WDCurrentGenericAction = new Secured<GenericAction, Value_GenericAction>();
            WDDefaultGenericAction = new Secured<GenericAction, Value_GenericAction>();

            WDCurrentScanState = new Secured<bool, Value_bool>();
            WDCurrentScanAvailable = new Secured<bool, Value_bool>();
            WDGenericActionStatus = new Secured<int, Value_int>();

            // The output dictionaries start empty and gain one entry per display index in the
            // loop. With maxNumberOfWDs of 0 or less, they stay empty.
            WDsInfoUsabilityDic = new Dictionary<int, Secured<VELVIVEX.CLI.Foundation.Usability, VELVIVEX.CLI.Foundation.Value_Usability>>();
            WDsCurrentBDFDic = new Dictionary<int, Secured<VELVIVEX.CLI.Caste.Graphics.Shared.BDF, VELVIVEX.CLI.Caste.Graphics.Shared.Value_BDF>>();
            WDsDefaultBDFDic = new Dictionary<int, Secured<VELVIVEX.CLI.Caste.Graphics.Shared.BDF, VELVIVEX.CLI.Caste.Graphics.Shared.Value_BDF>>();
            WDsCurrentFriendlyNameDic = new Dictionary<int, Secured<string, Value_string>>();
            WDsDefaultFriendlyNameDic = new Dictionary<int, Secured<string, Value_string>>();

            WDsInfoCurrentDic = new Dictionary<int, Secured<WDInfoStruct, Value_WDInfo>>();
            WDsStatusCurrentDic = new Dictionary<int, Secured<WDStatusStruct, Value_WDStatus>>();

            WDsUserActionUsabilityDic = new Dictionary<int, Secured<Usability, Value_Usability>>();
            WDsCurrentUserActionDic = new Dictionary<int, Secured<WDUserAction, Value_WDUserAction>>();
            WDsDefaultUserActionDic = new Dictionary<int, Secured<WDUserAction, Value_WDUserAction>>();
            WDsConnectUserActionStatusDic = new Dictionary<int, Secured<int, Value_int>>();
            WDsDisconnectUserActionStatusDic = new Dictionary<int, Secured<int, Value_int>>();

            WDsRTActionUsabilityDic = new Dictionary<int, Secured<Usability, Value_Usability>>();
            WDsCurrentRTActionDic = new Dictionary<int, Secured<WDRTAction, Value_WDRTAction>>();
            WDsCurrentRTActionStatusDic = new Dictionary<int, Secured<int, Value_int>>();

            WDsPairingUsabilityDic = new Dictionary<int, Secured<Usability, Value_Usability>>();
            WDsCurrentPairingDic = new Dictionary<int, Secured<PairingCapability, Value_PairingCapability>>();
            WDsCurrentPinNumberDic = new Dictionary<int, Secured<string, Value_string>>();
            WDsDefaultPinNumberDic = new Dictionary<int, Secured<string, Value_string>>();
            WDsCurrentPushedButtonDic = new Dictionary<int, Secured<bool, Value_bool>>();
            WDsDefaultPushedButtonDic = new Dictionary<int, Secured<bool, Value_bool>>();
            WDsCurrentPairingStatusDic = new Dictionary<int, Secured<int, Value_int>>();

            Secured<Usability, Value_Usability> usabilityGPUs;
            Secured<int, Value_int> valueGPUs;

            NumberOfGPUsSupportingWD = new IntegerImmutableFeature(temp, out usabilityGPUs, out valueGPUs,
                                           FName_NumberOfGPUsSupportingWD, null);
            features.Add(NumberOfGPUsSupportingWD);

            // The value is set through the handle the feature returned, after the feature is
            // built, and the feature is then marked usable unconditionally.
            valueGPUs.SetValue(GPUimplements ? numberOfGPUs : 0);
            usabilityGPUs.SetValue(new Usability(true));

            Secured<Usability, Value_Usability> usabilityMaxWDs;
            Secured<int, Value_int> valueMaxWDs;

            MaxNumOfWDs = new IntegerImmutableFeature(temp, out usabilityMaxWDs, out valueMaxWDs,
                                                      FName_MaxNoOfWDisplays, null);
            features.Add(MaxNumOfWDs);

            // maxNumberOfWDs is stored as given, with no clamping like the GPU count. A negative
            // value is kept here but makes the loop below run zero times.
            valueMaxWDs.SetValue(maxNumberOfWDs);
            usabilityMaxWDs.SetValue(new Usability(true));

            // The radio-button and adapter state features receive only hasUpdated, while the
            // generic action control at the next step takes both hasChanges and hasUpdated.
            RadioButtonState = new RadioButtonStateFeature(hasUpdated, out RadioButtonStateUsability,
                                                           out RadioButtonCurrentState, FName_RadioButtonState);
            features.Add(RadioButtonState);

            AdapterState = new AdapterStateFeature(hasUpdated, out AdapterStateUsability,
                                                           out AdapterCurrentState, FName_AdapterState);
            features.Add(AdapterState);

            // Returns six handles through its out parameters: usability, current and default
            // action, scan state, scan availability and status. Each is passed straight through to
            // the caller.
            WDGenericAction = new GenericActionControlFeature(hasChanges, hasUpdated, out WDGenericActionUsability,
                out WDCurrentGenericAction, out WDDefaultGenericAction, out WDCurrentScanState, out WDCurrentScanAvailable,
                out WDGenericActionStatus, FName_GenericAction);
            features.Add(WDGenericAction);

            // One pass per display index. Each pass builds the four per-display features in a
            // fixed order, adds them to the list, and copies their out handles into the caller's
            // dictionaries under the same key i.
            for (int i = 0; i < maxNumberOfWDs; i++)
            {
                Secured<Usability, Value_Usability> usabilityWDInfo;

                Secured<BDF, Value_BDF> tempBDF1;
                Secured<BDF, Value_BDF> tempBDF2;

                Secured<string, Value_string> tempFriendlyName1;
                Secured<string, Value_string> tempFriendlyName2;

                Secured<WDInfoStruct, Value_WDInfo> tempWDInfo;
                Secured<WDStatusStruct, Value_WDStatus> tempWDStatus;

                // The first BDF and friendly-name handles go into the Current dictionaries and the
                // second ones into the Default dictionaries, matching the order in which the
                // feature constructor yields them.
                WirelessDisplaysInfoDic[i] = new WirelessDisplayInfoFeature(hasChanges, hasUpdated,
                    out  usabilityWDInfo, out tempBDF1, out tempBDF2, out tempFriendlyName1, out tempFriendlyName2,
                    out tempWDInfo, out tempWDStatus, FName_WirelessDisplayInfo + "_" + i.ToString());
                features.Add(WirelessDisplaysInfoDic[i]);

                // Each dictionary below receives exactly one entry per pass, so all per-display
                // output dictionaries end up with the same keys as WirelessDisplaysInfoDic.
                WDsInfoUsabilityDic[i] = usabilityWDInfo;

                WDsCurrentBDFDic[i] = tempBDF1;
                WDsDefaultBDFDic[i] = tempBDF2;
                WDsCurrentFriendlyNameDic[i] = tempFriendlyName1;
                WDsDefaultFriendlyNameDic[i] = tempFriendlyName2;

                WDsInfoCurrentDic[i] = tempWDInfo;
                WDsStatusCurrentDic[i] = tempWDStatus;

                Secured<Usability, Value_Usability> usabilityWDRTAction;

                Secured<WDUserAction, Value_WDUserAction> CurrentUserAction;
                Secured<WDUserAction, Value_WDUserAction> DefaultUserAction;

                Secured<int, Value_int> UserActionConnectStatus;
                Secured<int, Value_int> UserActionDisconnectStatus;

                // Yields usability, current and default action, and separate connect and
                // disconnect status handles, stored under index i in the five user-action
                // dictionaries.
                WDUserActionControlDic[i] = new WDUserActionControlFeature(hasChanges, hasUpdated,
                    out usabilityWDRTAction, out CurrentUserAction, out DefaultUserAction,
                    out UserActionConnectStatus, out UserActionDisconnectStatus, FName_WirelessDisplayUserAction + "_" + i.ToString());
                features.Add(WDUserActionControlDic[i]);

                WDsUserActionUsabilityDic[i] = usabilityWDRTAction;
                WDsCurrentUserActionDic[i] = CurrentUserAction;
                WDsDefaultUserActionDic[i] = DefaultUserAction;
                WDsConnectUserActionStatusDic[i] = UserActionConnectStatus;
                WDsDisconnectUserActionStatusDic[i] = UserActionDisconnectStatus;

                Secured<Usability, Value_Usability> usabilityRTAction;

                Secured<WDRTAction, Value_WDRTAction> CurrentRTAction;
                Secured<int, Value_int> RTActionRefreshStatus;

                // Like the radio-button and adapter features, this control receives only
                // hasUpdated, not hasChanges.
                WDRTActionControlDic[i] = new WDRTActionControlFeature(hasUpdated,
                    out usabilityRTAction, out CurrentRTAction, out RTActionRefreshStatus, FName_WirelessDisplayRTAction + "_" + i.ToString());
                features.Add(WDRTActionControlDic[i]);

                WDsRTActionUsabilityDic[i] = usabilityRTAction;
                WDsCurrentRTActionDic[i] = CurrentRTAction;
                WDsCurrentRTActionStatusDic[i] = RTActionRefreshStatus;

                Secured<Usability, Value_Usability> usabilityPairing;

                Secured<PairingCapability, Value_PairingCapability> CurrentWPairing;
                Secured<string, Value_string> CurrentWDPin;
                Secured<string, Value_string> DefaultWDPin;
                Secured<bool, Value_bool> CurrentWDPushedButton;
                Secured<bool, Value_bool> DefaultWDPushedButton;
                Secured<int, Value_int> PairingRefreshStatus;

                // Yields seven handles: usability, pairing capability, current and default PIN,
                // current and default pushed-button flag, and status. Each is stored under index
                // i.
                WDPairingControlDic[i] = new PairingControlFeature(hasChanges, hasUpdated,
                    out usabilityPairing, out CurrentWPairing, out CurrentWDPin, out DefaultWDPin,
                    out CurrentWDPushedButton, out DefaultWDPushedButton, out PairingRefreshStatus, FName_WirelessDisplayPairing + "_" + i.ToString());
                features.Add(WDPairingControlDic[i]);

                WDsPairingUsabilityDic[i] = usabilityPairing;
                WDsCurrentPairingDic[i] = CurrentWPairing;
                WDsCurrentPinNumberDic[i] = CurrentWDPin;
                WDsDefaultPinNumberDic[i] = DefaultWDPin;
                WDsCurrentPushedButtonDic[i] = CurrentWDPushedButton;
                WDsDefaultPushedButtonDic[i] = DefaultWDPushedButton;
                WDsCurrentPairingStatusDic[i] = PairingRefreshStatus;
            }

            // Features is assigned only once every feature exists, so the array keeps the order
            // the features were added in.
            Features = features.ToArray();
        }

        /// <summary>
        /// Builds an aspect patterned on an existing cousin. The base receives the cousin, both
        /// counts come from the cousin's current feature values, and each feature is built from the
        /// cousin's matching feature. As in the first constructor, the out handles are those of the
        /// new features.
        /// </summary>
        public SWirelessDisplay
            (IAspect iAspect, out Secured<Usability, Value_Usability> usabilityAspect,
            out Tracking hasChanges, out Tracking hasUpdated, ProfileControllingOptions profileOptions,
            out Secured<Usability, Value_Usability> RadioButtonStateUsability,
            out Secured<int, Value_int> RadioButtonCurrentState,
            out Secured<Usability, Value_Usability> AdapterStateUsability,
            out Secured<int, Value_int> AdapterCurrentState,
            out Secured<Usability, Value_Usability> WDGenericActionUsability,
            out Secured<GenericAction, Value_GenericAction> WDCurrentGenericAction,
            out Secured<GenericAction, Value_GenericAction> WDDefaultGenericAction,
            out Secured<bool, Value_bool> WDCurrentScanState,
            out Secured<bool, Value_bool> WDCurrentScanAvailable,
            out Secured<int, Value_int> WDGenericActionStatus,
            out Dictionary<int, Secured<Usability, Value_Usability>> WDsInfoUsabilityDic,
            out Dictionary<int, Secured<VELVIVEX.CLI.Caste.Graphics.Shared.BDF, VELVIVEX.CLI.Caste.Graphics.Shared.Value_BDF>> WDsCurrenBDFDic,
            out Dictionary<int, Secured<VELVIVEX.CLI.Caste.Graphics.Shared.BDF, VELVIVEX.CLI.Caste.Graphics.Shared.Value_BDF>> WDsDefaultBDFDic,
            out Dictionary<int, Secured<string, Value_string>> WDsCurrentFriendlyNameDic,
            out Dictionary<int, Secured<string, Value_string>> WDsDefaultFriendlyNameDic,
            out Dictionary<int, Secured<WDInfoStruct, Value_WDInfo>> WDsInfoCurrentDic,
            out Dictionary<int, Secured<WDStatusStruct, Value_WDStatus>> WDsStatusCurrentDic,
            out Dictionary<int, Secured<Usability, Value_Usability>> WDsUserActionUsabilityDic,
            out Dictionary<int, Secured<WDUserAction, Value_WDUserAction>> WDsCurrentUserActionDic,
            out Dictionary<int, Secured<WDUserAction, Value_WDUserAction>> WDsDefaultUserActionDic,
            out Dictionary<int, Secured<int, Value_int>> WDsConnectUserActionStatusDic,
            out Dictionary<int, Secured<int, Value_int>> WDsDisconnectUserActionStatusDic,
            out Dictionary<int, Secured<Usability, Value_Usability>> WDsRTActionUsabilityDic,
            out Dictionary<int, Secured<WDRTAction, Value_WDRTAction>> WDsCurrentRTActionDic,
            out Dictionary<int, Secured<int, Value_int>> WDsCurrentRTActionStatusDic,
            out Dictionary<int, Secured<Usability, Value_Usability>> WDsPairingUsabilityDic,
            out Dictionary<int, Secured<PairingCapability, Value_PairingCapability>> WDsCurrentPairingDic,
            out Dictionary<int, Secured<string, Value_string>> WDsCurrentPinNumberDic,
            out Dictionary<int, Secured<string, Value_string>> WDsDefaultPinNumberDic,
            out Dictionary<int, Secured<bool, Value_bool>> WDsCurrentPushedButtonDic,
            out Dictionary<int, Secured<bool, Value_bool>> WDsDefaultPushedButtonDic,
            out Dictionary<int, Secured<int, Value_int>> WDsCurrentPairingStatusDic,
            SWirelessDisplay cousin)
            : base
                (AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, cousin)
        {
            // The counts are read from the cousin before anything else. The loop below indexes the
            // cousin's dictionaries from 0 up to this count, so they must hold each key, or the
            // Dictionary indexer throws KeyNotFoundException.
            int numberOfGPUs = cousin.NumberOfGPUsSupportingWD.Value.Current;
            int maxNumberOfWDs = cousin.MaxNumOfWDs.Value.Current;

            // The same rule as the first constructor applies: a cousin GPU count of zero or less
            // is stored as 0 in the new feature.
            bool GPUimplements = numberOfGPUs > 0;

            // No separate Tracking is created here; the count features are built from the cousin's
            // features with no tracker argument.
            List<Feature> features = new List<Feature>();

            // As in the first constructor, these handles are assigned again by the out parameters
            // of the feature constructors below.
            RadioButtonStateUsability = new Secured<Usability, Value_Usability>();
            RadioButtonCurrentState = new Secured<int, Value_int>();

            AdapterStateUsability = new Secured<Usability, Value_Usability>();
            AdapterCurrentState = new Secured<int, Value_int>();

            WDGenericActionUsability = new Secured<Usability, Value_Usability>();
            WDCurrentGenericAction = new Secured<GenericAction, Value_GenericAction>();
            WDDefaultGenericAction = new Secured<GenericAction, Value_GenericAction>();

            WDCurrentScanState = new Secured<bool, Value_bool>();
            WDCurrentScanAvailable = new Secured<bool, Value_bool>();
            WDGenericActionStatus = new Secured<int, Value_int>();
            
            // The output dictionaries start empty and receive one entry per display index in the
            // loop that follows.
            WDsInfoUsabilityDic = new Dictionary<int, Secured<VELVIVEX.CLI.Foundation.Usability, VELVIVEX.CLI.Foundation.Value_Usability>>();
            WDsCurrenBDFDic = new Dictionary<int, Secured<VELVIVEX.CLI.Caste.Graphics.Shared.BDF, VELVIVEX.CLI.Caste.Graphics.Shared.Value_BDF>>();
            WDsDefaultBDFDic = new Dictionary<int, Secured<VELVIVEX.CLI.Caste.Graphics.Shared.BDF, VELVIVEX.CLI.Caste.Graphics.Shared.Value_BDF>>();
            WDsCurrentFriendlyNameDic = new Dictionary<int, Secured<string, Value_string>>();
            WDsDefaultFriendlyNameDic = new Dictionary<int, Secured<string, Value_string>>();

            WDsInfoCurrentDic = new Dictionary<int, Secured<WDInfoStruct, Value_WDInfo>>();
            WDsStatusCurrentDic = new Dictionary<int, Secured<WDStatusStruct, Value_WDStatus>>();

            WDsUserActionUsabilityDic = new Dictionary<int, Secured<Usability, Value_Usability>>();
            WDsCurrentUserActionDic = new Dictionary<int, Secured<WDUserAction, Value_WDUserAction>>();
            WDsDefaultUserActionDic = new Dictionary<int, Secured<WDUserAction, Value_WDUserAction>>();
            WDsConnectUserActionStatusDic = new Dictionary<int, Secured<int, Value_int>>();
            WDsDisconnectUserActionStatusDic = new Dictionary<int, Secured<int, Value_int>>();

            WDsUserActionUsabilityDic = new Dictionary<int, Secured<Usability, Value_Usability>>();
            WDsCurrentUserActionDic = new Dictionary<int, Secured<WDUserAction, Value_WDUserAction>>();
            WDsDefaultUserActionDic = new Dictionary<int, Secured<WDUserAction, Value_WDUserAction>>();
            WDsConnectUserActionStatusDic = new Dictionary<int, Secured<int, Value_int>>();
            WDsDisconnectUserActionStatusDic = new Dictionary<int, Secured<int, Value_int>>();

            WDsRTActionUsabilityDic = new Dictionary<int, Secured<Usability, Value_Usability>>();
            WDsCurrentRTActionDic = new Dictionary<int, Secured<WDRTAction, Value_WDRTAction>>();
            WDsCurrentRTActionStatusDic = new Dictionary<int, Secured<int, Value_int>>();

            WDsPairingUsabilityDic = new Dictionary<int, Secured<Usability, Value_Usability>>();
            WDsCurrentPairingDic = new Dictionary<int, Secured<PairingCapability, Value_PairingCapability>>();
            WDsCurrentPinNumberDic = new Dictionary<int, Secured<string, Value_string>>();
            WDsDefaultPinNumberDic = new Dictionary<int, Secured<string, Value_string>>();
            WDsCurrentPushedButtonDic = new Dictionary<int, Secured<bool, Value_bool>>();
            WDsDefaultPushedButtonDic = new Dictionary<int, Secured<bool, Value_bool>>();
            WDsCurrentPairingStatusDic = new Dictionary<int, Secured<int, Value_int>>();

            Secured<Usability, Value_Usability> usabilityGPUs;
            Secured<int, Value_int> valueGPUs;

            // No name is passed; the new count feature is built from the cousin's, and its value
            // is then set explicitly through the returned handle.
            NumberOfGPUsSupportingWD = new IntegerImmutableFeature(cousin.NumberOfGPUsSupportingWD, out usabilityGPUs,
                                           out valueGPUs);
            features.Add(NumberOfGPUsSupportingWD);

            // Re-stores the count read from the cousin, so the new feature holds that value
            // regardless of what the feature constructor copied.
            valueGPUs.SetValue(GPUimplements ? numberOfGPUs : 0);
            usabilityGPUs.SetValue(new Usability(true));

            Secured<Usability, Value_Usability> usabilityMaxWDs;
            Secured<int, Value_int> valueMaxWDs;

            // Built from the cousin's maximum display count feature, with the value stored again
            // through the returned handle just below.
            MaxNumOfWDs = new IntegerImmutableFeature(cousin.MaxNumOfWDs, out usabilityMaxWDs, out valueMaxWDs);
            features.Add(MaxNumOfWDs);

            valueMaxWDs.SetValue(maxNumberOfWDs);
            usabilityMaxWDs.SetValue(new Usability(true));

            // Built from the cousin's matching features, while the feature names are still passed
            // explicitly from the constants.
            RadioButtonState = new RadioButtonStateFeature(cousin.RadioButtonState,
                out RadioButtonStateUsability, out RadioButtonCurrentState, FName_RadioButtonState);
            features.Add(RadioButtonState);

            AdapterState = new AdapterStateFeature(cousin.AdapterState,
                out AdapterStateUsability, out AdapterCurrentState, FName_AdapterState);
            features.Add(AdapterState);

            // Built from the cousin's generic action control and yields the same six handles as in
            // the first constructor.
            WDGenericAction = new GenericActionControlFeature(cousin.WDGenericAction, out WDGenericActionUsability,
                out WDCurrentGenericAction, out WDDefaultGenericAction, out WDCurrentScanState, out WDCurrentScanAvailable,
                out WDGenericActionStatus, FName_GenericAction);
            features.Add(WDGenericAction);

            // The loop bound is the cousin's maximum display count, so the new aspect gets exactly
            // as many per-display features as the cousin reports.
            for (int i = 0; i < maxNumberOfWDs; i++)
            {
                Secured<Usability, Value_Usability> usabilityWDInfo;

                Secured<BDF, Value_BDF> tempBDF1;
                Secured<BDF, Value_BDF> tempBDF2;

                Secured<string, Value_string> tempFriendlyName1;
                Secured<string, Value_string> tempFriendlyName2;

                Secured<WDInfoStruct, Value_WDInfo> tempWDInfo;
                Secured<WDStatusStruct, Value_WDStatus> tempWDStatus;

                // Each per-display feature is built from the cousin feature with the same index,
                // and the name is recomputed with the same "_" and index suffix.
                WirelessDisplaysInfoDic[i] = new WirelessDisplayInfoFeature(cousin.WirelessDisplaysInfoDic[i],
                    out usabilityWDInfo, out tempBDF1, out tempBDF2, out tempFriendlyName1, out tempFriendlyName2,
                    out tempWDInfo, out tempWDStatus, FName_WirelessDisplayInfo + "_" + i.ToString());
                features.Add(WirelessDisplaysInfoDic[i]);

                WDsInfoUsabilityDic[i] = usabilityWDInfo;

                WDsCurrenBDFDic[i] = tempBDF1;
                WDsDefaultBDFDic[i] = tempBDF2;
                WDsCurrentFriendlyNameDic[i] = tempFriendlyName1;
                WDsDefaultFriendlyNameDic[i] = tempFriendlyName2;

                WDsInfoCurrentDic[i] = tempWDInfo;
                WDsStatusCurrentDic[i] = tempWDStatus;

                Secured<Usability, Value_Usability> usabilityWDUserActions;

                Secured<WDUserAction, Value_WDUserAction> CurrentUserAction;
                Secured<WDUserAction, Value_WDUserAction> DefaultUserAction;

                Secured<int, Value_int> UserActionConnectStatus;
                Secured<int, Value_int> UserActionDisconnectStatus;


                // Built from the cousin's user-action control at index i; its five handles go into
                // the same-keyed output dictionaries.
                WDUserActionControlDic[i] = new WDUserActionControlFeature(cousin.WDUserActionControlDic[i],
                    out usabilityWDUserActions, out CurrentUserAction, out DefaultUserAction,
                    out UserActionConnectStatus, out UserActionDisconnectStatus, FName_WirelessDisplayUserAction + "_" + i.ToString());
                features.Add(WDUserActionControlDic[i]);

                WDsUserActionUsabilityDic[i] = usabilityWDUserActions;
                WDsCurrentUserActionDic[i] = CurrentUserAction;
                WDsDefaultUserActionDic[i] = DefaultUserAction;
                WDsConnectUserActionStatusDic[i] = UserActionConnectStatus;
                WDsDisconnectUserActionStatusDic[i] = UserActionDisconnectStatus;

                Secured<Usability, Value_Usability> usabilityRTAction;

                Secured<WDRTAction, Value_WDRTAction> CurrentRTAction;
                Secured<int, Value_int> RTActionRefreshStatus;

                // Built from the cousin's RT action control at index i.
                WDRTActionControlDic[i] = new WDRTActionControlFeature(cousin.WDRTActionControlDic[i],
                    out usabilityRTAction, out CurrentRTAction, out RTActionRefreshStatus, FName_WirelessDisplayRTAction + "_" + i.ToString());
                features.Add(WDRTActionControlDic[i]);

                WDsRTActionUsabilityDic[i] = usabilityRTAction;
                WDsCurrentRTActionDic[i] = CurrentRTAction;
                WDsCurrentRTActionStatusDic[i] = RTActionRefreshStatus;

                Secured<Usability, Value_Usability> usabilityPairing;

                Secured<PairingCapability, Value_PairingCapability> CurrentWPairing;
                Secured<string, Value_string> CurrentWDPin;
                Secured<string, Value_string> DefaultWDPin;
                Secured<bool, Value_bool> CurrentWDPushedButton;
                Secured<bool, Value_bool> DefaultWDPushedButton;
                Secured<int, Value_int> PairingRefreshStatus;

                // Built from the cousin's pairing control at index i; its seven handles are stored
                // under i.
                WDPairingControlDic[i] = new PairingControlFeature(cousin.WDPairingControlDic[i],
                    out usabilityPairing, out CurrentWPairing, out CurrentWDPin, out DefaultWDPin,
                    out CurrentWDPushedButton, out DefaultWDPushedButton, out PairingRefreshStatus, FName_WirelessDisplayPairing + "_" + i.ToString());
                features.Add(WDPairingControlDic[i]);

                WDsPairingUsabilityDic[i] = usabilityPairing;
                WDsCurrentPairingDic[i] = CurrentWPairing;
                WDsCurrentPinNumberDic[i] = CurrentWDPin;
                WDsDefaultPinNumberDic[i] = DefaultWDPin;
                WDsCurrentPushedButtonDic[i] = CurrentWDPushedButton;
                WDsDefaultPushedButtonDic[i] = DefaultWDPushedButton;
                WDsCurrentPairingStatusDic[i] = PairingRefreshStatus;
            }

            // Features has the same layout as in the first constructor: five aspect-wide features,
            // then four per display.
            Features = features.ToArray();
        }

        /// <summary>
        /// Copies an older instance feature by feature through each feature's own copy constructor.
        /// No handles are returned and no values are set explicitly here.
        /// </summary>
        public SWirelessDisplay(SWirelessDisplay old) : base((SAspect)old)
        {
            List<Feature> features = new List<Feature>();

            // The loop count comes from the old instance, whose dictionaries must hold keys 0 to
            // this count minus 1 for the lookups below.
            int maxNumberOfWDs = old.MaxNumOfWDs.Value.Current;

            // The aspect-wide features are copied first, in the same order as in the other
            // constructors, so positions in Features match across all three.
            NumberOfGPUsSupportingWD = new IntegerImmutableFeature(old.NumberOfGPUsSupportingWD);
            features.Add(NumberOfGPUsSupportingWD);

            MaxNumOfWDs = new IntegerImmutableFeature(old.MaxNumOfWDs);
            features.Add(MaxNumOfWDs);

            RadioButtonState = new RadioButtonStateFeature(old.RadioButtonState);
            features.Add(RadioButtonState);

            AdapterState = new AdapterStateFeature(old.AdapterState);
            features.Add(AdapterState);

            WDGenericAction = new GenericActionControlFeature(old.WDGenericAction);
            features.Add(WDGenericAction);

            // Rebuilds each display's four features in the same order as the creating
            // constructors, storing each copy under the old key.
            for (int i = 0; i < maxNumberOfWDs; i++)
            {
                WirelessDisplaysInfoDic[i] = new WirelessDisplayInfoFeature(old.WirelessDisplaysInfoDic[i]);
                features.Add(WirelessDisplaysInfoDic[i]);

                WDUserActionControlDic[i] = new WDUserActionControlFeature(old.WDUserActionControlDic[i]);
                features.Add(WDUserActionControlDic[i]);

                WDRTActionControlDic[i] = new WDRTActionControlFeature(old.WDRTActionControlDic[i]);
                features.Add(WDRTActionControlDic[i]);

                WDPairingControlDic[i] = new PairingControlFeature(old.WDPairingControlDic[i]);
                features.Add(WDPairingControlDic[i]);
            }

            // Replaces the Features array with the copies, in the same layout of five aspect-wide
            // features followed by four per display.
            Features = features.ToArray();
        }

        /// <summary>
        /// Returns the info feature for display WDNumber after OutOfRange has checked it. Valid
        /// numbers run from 0 up to MaxNumOfWDs' current value minus 1.
        /// </summary>
        public WirelessDisplayInfoFeature GetWirelessDisplaysInfoFeature(int WDNumber)
        {
            // With a maximum of 4, a WDNumber of 3 passes the check, while 4 or -1 are reported
            // through LogMessages with the text built by OutOfRangeString.
            if (OutOfRange(WDNumber))
            {
               LogMessages.ReportNullArgumentAndThrowException(OutOfRangeString(WDNumber));
            }

            return WirelessDisplaysInfoDic[WDNumber];
        }

        /// <summary>
        /// Same index check as the info getter, then returns the user-action control stored under
        /// WDNumber.
        /// </summary>
        public WDUserActionControlFeature GetWirelessDisplaysUserActionControlFeature(int WDNumber)
        {
            if (OutOfRange(WDNumber))
            {
                LogMessages.ReportNullArgumentAndThrowException(OutOfRangeString(WDNumber));
            }

            return WDUserActionControlDic[WDNumber];
        }

        /// <summary>
        /// Same index check, then returns the RT action control stored under WDNumber.
        /// </summary>
        public WDRTActionControlFeature GetWirelessDisplaysRTActionControlFeature(int WDNumber)
        {
            if (OutOfRange(WDNumber))
            {
                LogMessages.ReportNullArgumentAndThrowException(OutOfRangeString(WDNumber));
            }

            return WDRTActionControlDic[WDNumber];
        }


        /// <summary>
        /// Same index check, then returns the pairing control stored under WDNumber.
        /// </summary>
        public PairingControlFeature GetWirelessDisplaysPairingControlFeature(int WDNumber)
        {
            if (OutOfRange(WDNumber))
            {
                LogMessages.ReportNullArgumentAndThrowException(OutOfRangeString(WDNumber));
            }

            return WDPairingControlDic[WDNumber];
        }

        /// <summary>
        /// True when WDNumber is negative or not below the current maximum; for a maximum of 3,
        /// only 0, 1 and 2 return false. The bound is read from MaxNumOfWDs on each call, not from
        /// the dictionaries.
        /// </summary>
        private bool OutOfRange(int WDNumber)
        {
            return ((WDNumber < 0) || !(WDNumber < MaxNumOfWDs.Value.Current));
        }

        /// <summary>
        /// Builds the message used by the getters; a WDNumber of 5 with a maximum of 4 gives "Index
        /// 'i' [5] out of range [4]".
        /// </summary>
        private string OutOfRangeString(int WDNumber)
        {
            return string.Concat("Index 'i' [", WDNumber, "] out of range [", MaxNumOfWDs.Value.Current , "]");
        }
    }
}
