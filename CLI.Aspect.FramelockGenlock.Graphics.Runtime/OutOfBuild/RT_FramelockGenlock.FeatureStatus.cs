/*
 * Holds state shared by every RT_FramelockGenlock instance and the routine that updates one
 * feature's Supported or Available flag. FeatureUseObject_ keeps one entry per feature, and its
 * shape depends on the feature kind: a single secured usability value, a dictionary keyed by port,
 * or nested dictionaries keyed by GPU and then by connector or display. SetFeatureStatus casts the
 * entry to that shape, looks up the graphics adapter for it, changes one flag and writes the value
 * back. FeatureUseObject_ starts as null and must be filled before SetFeatureStatus runs.
 */
using System.Collections.Generic;
using System.Threading;
using System.Timers;

using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.FramelockGenlock.Graphics.Shared;

using B = VELVIVEX.CLI.Aspect.FramelockGenlock.Graphics.Shared.P.Base;
using S = VELVIVEX.CLI.Aspect.FramelockGenlock.Graphics.Shared.P.Settings;
using E = VELVIVEX.CLI.Aspect.FramelockGenlock.Graphics.Shared.P.Extended;
using PS = VELVIVEX.CLI.Aspect.FramelockGenlock.Graphics.Shared.P.Support;

using PD = VELVIVEX.CLI.Aspect.FramelockGenlock.Graphics.Shared.P.Driver;

using LF = VELVIVEX.LOG.Foundation.LogMessages;

#pragma warning disable 219

namespace VELVIVEX.CLI.Aspect.FramelockGenlock.Graphics.Runtime
{
    internal sealed partial class RT_FramelockGenlock
        : RT_GraphicsAspect
    {
        private enum PropertyField
        {
            Current = 0,
            Requested = 1,
            Client = 2,
            Default = 3,
        };

        private enum UseField
        {
            Supported = 0,
            Available = 1,
        };

        private static int NoOfInstances = 0;

        private static object MyAspectLock_ = new object();

        /// <summary>
        ///  Default: 0
        ///  Specifies the number of GLS GPUs connected to the Framelock Master, including the master itself.
        /// </summary>
        private static int NumberOfGLSGPUPorts_ = 0;

        private static Dictionary<int, Dictionary<int, int>> ADLGLSConnectorSignalSourceListList_ = null;

        private static List<RT_FramelockGenlock> rtInstances = new List<RT_FramelockGenlock>();

        /// <summary>
        /// The one instance of NotifyGraphicsCaste, so AEMGraphics can notify applications that stuff has changed.
        /// </summary>
        private static NotifyGraphicsCaste NotifyGCasteValueUpdated = null;

        /// <summary>
        /// Static handle to "Graphics" caste.
        /// </summary>
        private static SGraphicsCaste MySGCaste = null;

        /// <summary>
        /// The thirteen feature names are in the same order as the FlGlFeatureID values, so
        /// position n holds the name of feature n; for example, position 0 is NumberOfGLSModules.
        /// </summary>
        private static string[] FeatureNames_=
        {

            SFramelockGenlock.FName_NumberOfGLSModules,
            SFramelockGenlock.FName_GLSParticipantsCaps,
            SFramelockGenlock.FName_GLSPortsInfo,
            SFramelockGenlock.FName_GLSPortsControl,
            SFramelockGenlock.FName_GLSConnectionInfo,
            SFramelockGenlock.FName_SyncDelay,
            SFramelockGenlock.FName_SampleRate,
            SFramelockGenlock.FName_SyncToField1,
            SFramelockGenlock.FName_TriggerEdge,
            SFramelockGenlock.FName_ScanRateCoef,
            SFramelockGenlock.FName_DisplayInfo,
            SFramelockGenlock.FName_GLSConnector,
            SFramelockGenlock.FName_GLParticipantType,
        };


        private enum FlGlFeatureID
        {
            NumberOfGLSModules = 0,
            GLSParticipantsCaps,
            GLSPortsInfoList,
            GLSPortsControlList,
            GLSConnectionInfosListList,
            SyncDelayListList,
            SampleRateListList,
            SyncToField1ListList,
            TriggerEdgeListList,
            ScanRateCoefListList,
            DisplayInfoListList,
            GLSConnectorListList,
            GLParticipantTypeListList,
        };

        /// <summary>
        /// Tells SetFeatureStatus how to cast a FeatureUseObject_ entry. PerAspect is one value,
        /// PerGLSPort is keyed by indexLevel1, and the two per-GPU kinds are keyed by indexLevel1
        /// and then indexLevel2.
        /// </summary>
        private enum FlGlFeatureKind
        {
            PerAspect = 0,
            PerGLSPort,
            PerGPUPerGLSConnector,
            PerGPUPerDisplay
        };


        /// <summary>
        /// Typed as object because its entries have different shapes, so each cast in
        /// SetFeatureStatus must match the kind the caller passes.
        /// </summary>
        private static object[] FeatureUseObject_ = null;

        private static NEWAEM.Foundation.PrivateAction PrivateGDAction_ = null;
        private static NEWAEM.Foundation.PrivateEvent PrivateGDEvent_ = null;

        private static System.Timers.Timer LostConnectionEventTimer = null;
        private static object LostConnectionEventTimerLock = new object();

        /// <summary>
        /// featureName is used only for the adapter's support check and the error text. The entry
        /// is found from featureKind, featureUseObjectIndex and the two index levels, so a name and
        /// an index that point to different features are not caught here.
        /// </summary>
        private void SetFeatureStatus(string featureName, FlGlFeatureKind featureKind, int featureUseObjectIndex, int indexLevel1, int indexLevel2, UseField useField, bool useFieldValue)
        {
            Foundation.Secured<Foundation.Usability, Foundation.Value_Usability> featureUse = null;
            IGraphicsAdapter adl = null;

            //
            // check featureKind to determine what type of featureUse and graphics adapter to use
            // the featureUse is located via the found FeatureUseObject
            // so now update Supported, Available according to useField and useFieldValue input
            //
            switch (featureKind)
            {
                case FlGlFeatureKind.PerAspect:
                    featureUse = (Foundation.Secured<Foundation.Usability, Foundation.Value_Usability>)FeatureUseObject_[featureUseObjectIndex];
                    adl = this.IGraphicsAdapter;
                    break;
                case FlGlFeatureKind.PerGLSPort:
                    // indexLevel1 is the port key here, and indexLevel2 is ignored. A port missing
                    // from the dictionary makes the indexer throw KeyNotFoundException before the
                    // null check below.
                    featureUse = ((Dictionary<int, Foundation.Secured<Foundation.Usability, Foundation.Value_Usability>>)FeatureUseObject_[featureUseObjectIndex])[indexLevel1];
                    adl = this.IGraphicsAdapter;
                    break;
                case FlGlFeatureKind.PerGPUPerGLSConnector:
                    featureUse = ((Dictionary<int, Dictionary<int, Foundation.Secured<Foundation.Usability, Foundation.Value_Usability>>>)FeatureUseObject_[featureUseObjectIndex])[indexLevel1][indexLevel2];
                    // For the per-GPU kinds, indexLevel1 selects both the outer dictionary entry
                    // and the GPU whose adapter is used, and indexLevel2 selects the connector or
                    // display inside it.
                    adl = this.FindGPUIGraphicsAdapter(indexLevel1);
                    break;
                case FlGlFeatureKind.PerGPUPerDisplay:
                    featureUse = ((Dictionary<int, Dictionary<int, Foundation.Secured<Foundation.Usability, Foundation.Value_Usability>>>)FeatureUseObject_[featureUseObjectIndex])[indexLevel1][indexLevel2];
                    adl = this.FindGPUIGraphicsAdapter(indexLevel1);
                    break;
                // An unmatched kind leaves featureUse and adl null, so it always ends in the null
                // report below.
                default:
                    break;
            }

            if ((featureUse == null) || (adl == null))
            {
                // Also reached when FindGPUIGraphicsAdapter returns null for the GPU index, even
                // though the usability entry itself was found.
                LF.ReportNullArgumentAndThrowException("Could not find feature: " + featureName);
            }

            Foundation.Usability featureUsage = featureUse.Value.Value;
            switch (useField)
            {
                // Example: with useFieldValue true, Supported becomes true only if
                // adl.Supported(featureName) returns true for this adapter. Otherwise it is stored
                // as false.
                case UseField.Supported:
                    // can't turn on feature flag if not ADL-supported... so AND it
                    featureUsage.Supported = (adl.Supported(featureName) ? useFieldValue : false);
                    break;

                // Available is stored exactly as given, with no adapter check, so it can be true
                // while Supported is false.
                case UseField.Available:
                    featureUsage.Available = useFieldValue;
                    break;

                default:
                    break;
            }
            // Only the local featureUsage was changed, so SetValue is the step that stores the
            // change. It also runs when useField matched no case, which rewrites the unchanged
            // value.
            featureUse.SetValue(featureUsage);
        }


        /// <summary>
        /// "Prefixes" used for Logging: "Runtime" + "Graphics" + "FramelockGenlock".
        /// </summary>
        private static readonly string[] RegPrefixNoModules =
                {
                    "Runtime",
                    SGraphicsCaste.CasteName,
                    SFramelockGenlock.AspectName,
                };

    }

}
#pragma warning restore 219
