/*
 * Translates framelock/genlock settings between the SDK-side Shared enums and the ADL driver
 * enums, and builds the usability records (supported, accessible, available) for every feature of
 * the aspect. The static converters each fill a ref output and return true on success. When no
 * case matches, they pass a message to a logging helper that reports and throws, so a false return
 * is reached only if that helper returns. Usabilities are kept in FeatureUseObject_, an array
 * whose slots are grouped by scope: per aspect, per GLS port, per GPU and GLS connector, and per
 * GPU and display. InitializeFeaturesUsabilities has to build those slots before the Set*Feature*
 * helpers or AddPerGPUPerDisplayUsabilities touch them.
 */
namespace VELVIVEX.CLI.Aspect.FramelockGenlock.Graphics.Runtime
{
    using System;
    using System.Collections.Generic;
    using Shared = VELVIVEX.CLI.Aspect.FramelockGenlock.Graphics.Shared;

    /// <summary>Internal class for Runtime implementation of the Framelock/Genlock Aspect.</summary>
    sealed partial class RT_FramelockGenlock : Caste.Graphics.Runtime.Shared.Private.RT_GraphicsAspect
    {
        #region methods

        /// <summary>
        /// Maps each of the sixteen SDK coefficients to the ADL coefficient with the same number,
        /// e.g. SEVEN to GLSYNC_SCANRATECOEFF_7. Any other value leaves scanRateCoefADL as the
        /// caller passed it and goes to the report-and-throw path.
        /// </summary>
        static bool SDKToADL_ScanRateCoef(Shared.ScanRateCoef scanRateCoefSDK, ref ADL.GLSYNC_SCANRATECOEFF scanRateCoefADL)
        {
            bool conversionWasDone = false;

            switch (scanRateCoefSDK)
            {
                case Shared.ScanRateCoef.ONE:
                    scanRateCoefADL = ADL.GLSYNC_SCANRATECOEFF.GLSYNC_SCANRATECOEFF_1;
                    conversionWasDone = true;
                    break;
                case Shared.ScanRateCoef.TWO:
                    scanRateCoefADL = ADL.GLSYNC_SCANRATECOEFF.GLSYNC_SCANRATECOEFF_2;
                    conversionWasDone = true;
                    break;
                case Shared.ScanRateCoef.THREE:
                    scanRateCoefADL = ADL.GLSYNC_SCANRATECOEFF.GLSYNC_SCANRATECOEFF_3;
                    conversionWasDone = true;
                    break;
                case Shared.ScanRateCoef.FOUR:
                    scanRateCoefADL = ADL.GLSYNC_SCANRATECOEFF.GLSYNC_SCANRATECOEFF_4;
                    conversionWasDone = true;
                    break;
                case Shared.ScanRateCoef.FIVE:
                    scanRateCoefADL = ADL.GLSYNC_SCANRATECOEFF.GLSYNC_SCANRATECOEFF_5;
                    conversionWasDone = true;
                    break;
                case Shared.ScanRateCoef.SIX:
                    scanRateCoefADL = ADL.GLSYNC_SCANRATECOEFF.GLSYNC_SCANRATECOEFF_6;
                    conversionWasDone = true;
                    break;
                case Shared.ScanRateCoef.SEVEN:
                    scanRateCoefADL = ADL.GLSYNC_SCANRATECOEFF.GLSYNC_SCANRATECOEFF_7;
                    conversionWasDone = true;
                    break;
                case Shared.ScanRateCoef.EIGHT:
                    scanRateCoefADL = ADL.GLSYNC_SCANRATECOEFF.GLSYNC_SCANRATECOEFF_8;
                    conversionWasDone = true;
                    break;
                case Shared.ScanRateCoef.NINE:
                    scanRateCoefADL = ADL.GLSYNC_SCANRATECOEFF.GLSYNC_SCANRATECOEFF_9;
                    conversionWasDone = true;
                    break;
                case Shared.ScanRateCoef.TEN:
                    scanRateCoefADL = ADL.GLSYNC_SCANRATECOEFF.GLSYNC_SCANRATECOEFF_10;
                    conversionWasDone = true;
                    break;
                case Shared.ScanRateCoef.ELEVEN:
                    scanRateCoefADL = ADL.GLSYNC_SCANRATECOEFF.GLSYNC_SCANRATECOEFF_11;
                    conversionWasDone = true;
                    break;
                case Shared.ScanRateCoef.TWELVE:
                    scanRateCoefADL = ADL.GLSYNC_SCANRATECOEFF.GLSYNC_SCANRATECOEFF_12;
                    conversionWasDone = true;
                    break;
                case Shared.ScanRateCoef.THIRTEEN:
                    scanRateCoefADL = ADL.GLSYNC_SCANRATECOEFF.GLSYNC_SCANRATECOEFF_13;
                    conversionWasDone = true;
                    break;
                case Shared.ScanRateCoef.FOURTEEN:
                    scanRateCoefADL = ADL.GLSYNC_SCANRATECOEFF.GLSYNC_SCANRATECOEFF_14;
                    conversionWasDone = true;
                    break;
                case Shared.ScanRateCoef.FIFTEEN:
                    scanRateCoefADL = ADL.GLSYNC_SCANRATECOEFF.GLSYNC_SCANRATECOEFF_15;
                    conversionWasDone = true;
                    break;
                case Shared.ScanRateCoef.SIXTEEN:
                    scanRateCoefADL = ADL.GLSYNC_SCANRATECOEFF.GLSYNC_SCANRATECOEFF_16;
                    conversionWasDone = true;
                    break;
            };

            if (!conversionWasDone)
            {
                LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("Invalid Scan Rate Coefficient: " + scanRateCoefSDK.ToString());
            }
            return conversionWasDone;
        }

        /// <summary>
        /// Only GLSYNC_SYNCFIELD_TO_F1 yields true; every other ADL value, not just TO_F2, yields
        /// false. The method cannot fail and always returns true.
        /// </summary>
        static bool ADLToSDK_SyncToField1(ADL.GLSYNC_SYNCFIELD syncToField1ADL, ref bool syncToField1SDK)
        {
            syncToField1SDK = syncToField1ADL.Equals(ADL.GLSYNC_SYNCFIELD.GLSYNC_SYNCFIELD_TO_F1);
            return true;
        }

        /// <summary>
        /// Inverse of ADLToSDK_SyncToField1: true selects field 1 and false selects field 2. There
        /// is no third outcome, so the result is always true.
        /// </summary>
        static bool SDKToADL_SyncToField1(bool syncToField1SDK, ref ADL.GLSYNC_SYNCFIELD syncToField1ADL)
        {
            syncToField1ADL = syncToField1SDK ? ADL.GLSYNC_SYNCFIELD.GLSYNC_SYNCFIELD_TO_F1 : ADL.GLSYNC_SYNCFIELD.GLSYNC_SYNCFIELD_TO_F2;
            return true;
        }

        /// <summary>
        /// Maps the four ADL trigger edges (none, rising, falling, both) one to one onto the
        /// Shared.TriggerEdge values of the same name. An unlisted ADL value leaves the output
        /// unchanged and is reported through the throwing helper.
        /// </summary>
        static bool ADLToSDK_TriggerEdge(ADL.GLSYNC_TRIGGEREDGE triggerEdgeADL, ref Shared.TriggerEdge triggerEdgeSDK)
        {
            bool conversionWasDone = false;
            switch (triggerEdgeADL)
            {
                case ADL.GLSYNC_TRIGGEREDGE.GLSYNC_TRIGGEREDGE_NONE:
                    triggerEdgeSDK = Shared.TriggerEdge.NONE;
                    conversionWasDone = true;
                    break;
                case ADL.GLSYNC_TRIGGEREDGE.GLSYNC_TRIGGEREDGE_RISING:
                    triggerEdgeSDK = Shared.TriggerEdge.RISING;
                    conversionWasDone = true;
                    break;
                case ADL.GLSYNC_TRIGGEREDGE.GLSYNC_TRIGGEREDGE_FALLING:
                    triggerEdgeSDK = Shared.TriggerEdge.FALLING;
                    conversionWasDone = true;
                    break;
                case ADL.GLSYNC_TRIGGEREDGE.GLSYNC_TRIGGEREDGE_BOTH:
                    triggerEdgeSDK = Shared.TriggerEdge.BOTH;
                    conversionWasDone = true;
                    break;
            };
            
            if (!conversionWasDone)
            {
                LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("Invalid Trigger Edge: " + triggerEdgeADL.ToString());
            }

            return conversionWasDone;
        }

        /// <summary>
        /// Exact reverse of ADLToSDK_TriggerEdge, so a value converted one way and back comes out
        /// unchanged. Unknown SDK values follow the same report-and-throw path.
        /// </summary>
        static bool SDKToADL_TriggerEdge(Shared.TriggerEdge triggerEdgeSDK, ref ADL.GLSYNC_TRIGGEREDGE triggerEdgeADL)
        {
            bool conversionWasDone = false;
            switch (triggerEdgeSDK)
            {
                case Shared.TriggerEdge.NONE:
                    triggerEdgeADL = ADL.GLSYNC_TRIGGEREDGE.GLSYNC_TRIGGEREDGE_NONE;
                    conversionWasDone = true;
                    break;
                case Shared.TriggerEdge.RISING:
                    triggerEdgeADL = ADL.GLSYNC_TRIGGEREDGE.GLSYNC_TRIGGEREDGE_RISING;
                    conversionWasDone = true;
                    break;
                case Shared.TriggerEdge.FALLING:
                    triggerEdgeADL = ADL.GLSYNC_TRIGGEREDGE.GLSYNC_TRIGGEREDGE_FALLING;
                    conversionWasDone = true;
                    break;
                case Shared.TriggerEdge.BOTH:
                    triggerEdgeADL = ADL.GLSYNC_TRIGGEREDGE.GLSYNC_TRIGGEREDGE_BOTH;
                    conversionWasDone = true;
                    break;
            };

            if (!conversionWasDone)
            {
                LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("Invalid Trigger Edge: " + triggerEdgeSDK.ToString());
            }

            return conversionWasDone;
        }

        /// <summary>
        /// Derives a port's participant role from where its signal comes from. No source means the
        /// port runs independently, an internal source makes it the timing server, and an external
        /// source makes it a timing client. Only these three roles are produced, so the daisy-chain
        /// and independent-timing roles never come out of this method.
        /// </summary>
        static bool SDK_SignalSource_To_SDK_GLParticipantType(Shared.SignalSource signalSourceSDK, ref Shared.GLParticipantType glParticipantTypeSDK)
        {
            bool conversionWasDone = false;
            switch (signalSourceSDK)
            {
                case Shared.SignalSource.NONE:
                    glParticipantTypeSDK = Shared.GLParticipantType.INDEPENDENT;
                    conversionWasDone = true;
                    break;
                case Shared.SignalSource.INTERNAL:
                    glParticipantTypeSDK = Shared.GLParticipantType.TIMING_SERVER;
                    conversionWasDone = true;
                    break;
                case Shared.SignalSource.EXTERNAL:
                    glParticipantTypeSDK = Shared.GLParticipantType.TIMING_CLIENT;
                    conversionWasDone = true;
                    break;
            };

            if (!conversionWasDone)
            {
                LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("Invalid Signal Source for GLS Port control: " + signalSourceSDK.ToString());
            }

            return conversionWasDone;
        }

        /// <summary>
        /// Reverse of the signal-source-to-role mapping for GLS port control, with one difference:
        /// for a timing server the ADL signal source is not an enum constant but the GPU port index
        /// itself. That index must lie in [0, numGLSGPUPorts). For example, with 4 ports an index
        /// of 2 gives a signal source of 2, while -1 or 4 leaves signalSourceADL untouched and
        /// falls through to the error report.
        /// </summary>
        static bool SDK_PortParticipantType_To_ADL_SignalSource(Shared.GLParticipantType participantTypeSDK, int glsGPUPortIndexOfTS, int numGLSGPUPorts, ref int signalSourceADL)
        {
            bool conversionWasDone = false;
            switch (participantTypeSDK)
            {
                case Shared.GLParticipantType.INDEPENDENT:
                    signalSourceADL = (int) ADL.GLSYNC_PORT_SIGNAL_SOURCE.SIGNALSOURCE_NONE;
                    conversionWasDone = true;
                    break;
                case Shared.GLParticipantType.TIMING_CLIENT:
                    signalSourceADL = (int) ADL.GLSYNC_PORT_SIGNAL_SOURCE.SIGNALSOURCE_EXTSYNC;
                    conversionWasDone = true;
                    break;
                case Shared.GLParticipantType.TIMING_SERVER:
                    // This range check keeps a raw index out of the signal source unless it names
                    // a real port. The DAISY_CHAIN and INDEPENDENT_TIMING roles have no case here
                    // and end in the invalid-type report.
                    if ((glsGPUPortIndexOfTS >= 0) && (glsGPUPortIndexOfTS < numGLSGPUPorts))
                    {
                        signalSourceADL = glsGPUPortIndexOfTS;
                        conversionWasDone = true;
                    }
                    break;

            }
            if (!conversionWasDone)
            {
                string exceptionMsgStr = "Invalid Participant Type for GLS Port control: " + participantTypeSDK.ToString();
                // A timing-server failure can only come from the index range check, so the message
                // names the bad index instead of the role.
                if (Shared.GLParticipantType.TIMING_SERVER == participantTypeSDK)
                {
                    exceptionMsgStr = "Invalid GPU port index for the Timing Server: " + glsGPUPortIndexOfTS.ToString();
                }
                LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException(exceptionMsgStr);
            }

            return conversionWasDone;
        }

        /// <summary>
        /// Rebuilds a display's SDK role from the ADL mode control and signal source. The checks
        /// are separate ifs, not an else chain, so a later match overwrites an earlier one. Inside
        /// the TIMING block the tSExistsonSameGPU override beats the signal-source result, and the
        /// final combined-flag test runs last of all.
        /// </summary>
        static bool ADL_ModeControl_And_SignalSource_To_SDK_ParticipantType(ADL.GLSYNC_MODECNTL dispModeControlADL, int signalSourceADL, int numGLSGPUPorts, Shared.GLParticipantType tSExistsonSameGPU, ref Shared.GLParticipantType participantTypeSDK)
        {
            bool conversionWasDone = false;
            // UNBIND means the display takes no part in sync.
            if (ADL.GLSYNC_MODECNTL.UNBIND == dispModeControlADL)
            {
                participantTypeSDK = Shared.GLParticipantType.INDEPENDENT;
                conversionWasDone = true;
            }
            if (ADL.GLSYNC_MODECNTL.TIMING == dispModeControlADL)
            {
                // Under TIMING the signal source picks the role. EXTSYNC, EXTSYNC2 and EXTSYNC3
                // are tested first, so those constants are never read as port indices.
                if ((int)ADL.GLSYNC_PORT_SIGNAL_SOURCE.SIGNALSOURCE_EXTSYNC == signalSourceADL)
                {
                    participantTypeSDK = Shared.GLParticipantType.TIMING_CLIENT;
                    conversionWasDone = true;
                }
                else if ((int)ADL.GLSYNC_PORT_SIGNAL_SOURCE.SIGNALSOURCE_EXTSYNC2 == signalSourceADL)
                {
                    participantTypeSDK = Shared.GLParticipantType.DAISY_CHAIN_TIMING_CLIENT;
                    conversionWasDone = true;
                }
                else if ((int)ADL.GLSYNC_PORT_SIGNAL_SOURCE.SIGNALSOURCE_EXTSYNC3 == signalSourceADL)
                {
                    participantTypeSDK = Shared.GLParticipantType.DAISY_CHAIN_TIMING_SERVER_TIMING_CLIENT;
                    conversionWasDone = true;
                }
                else if (((uint)0 <= (uint)signalSourceADL) && ((uint)signalSourceADL < numGLSGPUPorts))
                {
                    participantTypeSDK = Shared.GLParticipantType.TIMING_SERVER;
                    conversionWasDone = true;
                }

                // When the caller reports a non-INDEPENDENT role on the same GPU, the display
                // becomes TIMING_SERVER whatever the signal source said. An unmatched source then
                // no longer counts as a failure.
                if (Shared.GLParticipantType.INDEPENDENT != tSExistsonSameGPU)
                {
                    participantTypeSDK = Shared.GLParticipantType.TIMING_SERVER;
                    conversionWasDone = true;
                }
            }
            // TIMINGSERVER on its own marks an independent timing server.
            if (ADL.GLSYNC_MODECNTL.TIMINGSERVER == dispModeControlADL)
            {
                participantTypeSDK = Shared.GLParticipantType.INDEPENDENT_TIMING_SERVER;
                conversionWasDone = true;
            }
            // These are bit tests rather than equality: every bit of both TIMING and TIMINGSERVER
            // must be present in the mode, together with an EXTSYNC source.
            // SDK_DisplayParticipantType_To_ADL_ModeControl writes the two flags OR-ed for
            // INDEPENDENT_TIMING_CLIENT, so reading that value back yields the same role. Because
            // this check comes last, it overrides whatever the blocks above chose.
            if (((((int) dispModeControlADL & (int)ADL.GLSYNC_MODECNTL.TIMING) == (int)ADL.GLSYNC_MODECNTL.TIMING)
                && (((int)dispModeControlADL & (int)ADL.GLSYNC_MODECNTL.TIMINGSERVER) == (int)ADL.GLSYNC_MODECNTL.TIMINGSERVER))
                && ((int)ADL.GLSYNC_PORT_SIGNAL_SOURCE.SIGNALSOURCE_EXTSYNC == signalSourceADL))
            {
                participantTypeSDK = Shared.GLParticipantType.INDEPENDENT_TIMING_CLIENT;
                conversionWasDone = true;
            }

            // Reached when the mode matches none of the cases, or when TIMING comes with an
            // unrecognised source and no other role on the same GPU.
            if (!conversionWasDone)
            {
                LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("Invalid combination (display Mode Control ; signal source): (" 
                    + dispModeControlADL.ToString() + " ; " + signalSourceADL.ToString() + ")");
            }

            return conversionWasDone;
        }

        /// <summary>
        /// Picks the ADL mode control for a display role. Every networked role (server, client and
        /// both daisy-chain roles) shares the single TIMING mode; the signal source from
        /// SDK_DisplayParticipantType_To_ADL_SignalSource is what tells them apart. Unlike the
        /// other converters, an unlisted role just returns false, with modeControlADL unchanged and
        /// nothing reported.
        /// </summary>
        static bool SDK_DisplayParticipantType_To_ADL_ModeControl(Shared.GLParticipantType participantTypeSDK, ref ADL.GLSYNC_MODECNTL modeControlADL)
        {
            bool conversionWasDone = false;
            switch (participantTypeSDK)
            {
                case Shared.GLParticipantType.INDEPENDENT:
                    modeControlADL = ADL.GLSYNC_MODECNTL.UNBIND;
                    conversionWasDone = true;
                    break;
                case Shared.GLParticipantType.INDEPENDENT_TIMING_SERVER:
                    modeControlADL = ADL.GLSYNC_MODECNTL.TIMINGSERVER;
                    conversionWasDone = true;
                    break;
                case Shared.GLParticipantType.INDEPENDENT_TIMING_CLIENT:
                    modeControlADL = ADL.GLSYNC_MODECNTL.TIMINGSERVER | ADL.GLSYNC_MODECNTL.TIMING;
                    conversionWasDone = true;
                    break;
                case Shared.GLParticipantType.TIMING_SERVER:
                case Shared.GLParticipantType.TIMING_CLIENT:
                case Shared.GLParticipantType.DAISY_CHAIN_TIMING_CLIENT:
                case Shared.GLParticipantType.DAISY_CHAIN_TIMING_SERVER_TIMING_CLIENT:
                    modeControlADL = ADL.GLSYNC_MODECNTL.TIMING;
                    conversionWasDone = true;
                    break;

            }
            return conversionWasDone;
        }

        /// <summary>
        /// Companion of the mode-control converter: gives the ADL signal source a display needs for
        /// its role. Clients use the EXTSYNC family, with one constant per client kind. A timing
        /// server's source depends on what already runs on the timing server's GPU port, passed in
        /// as tcExistsOnGpuPortOfTs. INDEPENDENT and INDEPENDENT_TIMING_SERVER have no case and are
        /// reported as invalid.
        /// </summary>
        static bool SDK_DisplayParticipantType_To_ADL_SignalSource(Shared.GLParticipantType participantTypeSDK, int glsGPUPortIndexOfTS, int numGLSGPUPorts, Shared.GLParticipantType tcExistsOnGpuPortOfTs, ref int signalSourceADL)
        {
            bool conversionWasDone = false;
            switch (participantTypeSDK)
            {
                // An independent timing client and a plain timing client share EXTSYNC; only their
                // mode control differs.
                case Shared.GLParticipantType.INDEPENDENT_TIMING_CLIENT:
                case Shared.GLParticipantType.TIMING_CLIENT:
                    signalSourceADL = (int) ADL.GLSYNC_PORT_SIGNAL_SOURCE.SIGNALSOURCE_EXTSYNC;
                    conversionWasDone = true;
                    break;
                case Shared.GLParticipantType.DAISY_CHAIN_TIMING_CLIENT:
                    signalSourceADL = (int) ADL.GLSYNC_PORT_SIGNAL_SOURCE.SIGNALSOURCE_EXTSYNC2;
                    conversionWasDone = true;
                    break;
                case Shared.GLParticipantType.DAISY_CHAIN_TIMING_SERVER_TIMING_CLIENT:
                    signalSourceADL = (int) ADL.GLSYNC_PORT_SIGNAL_SOURCE.SIGNALSOURCE_EXTSYNC3;
                    conversionWasDone = true;
                    break;
                // If an independent timing client already sits on the server's port, the server
                // takes EXTSYNC too. If an independent timing server is there, or the index lies
                // outside [0, numGLSGPUPorts), signalSourceADL stays as the caller passed it.
                // Otherwise the server's own port index becomes the source, e.g. index 1 of 2
                // ports gives 1. All three paths count as success.
                case Shared.GLParticipantType.TIMING_SERVER:
                    LOG.Foundation.LogMessages.LogError("TS Exists: " + tcExistsOnGpuPortOfTs.ToString());
                    if (Shared.GLParticipantType.INDEPENDENT_TIMING_CLIENT == tcExistsOnGpuPortOfTs)
                    {
                        signalSourceADL = (int)ADL.GLSYNC_PORT_SIGNAL_SOURCE.SIGNALSOURCE_EXTSYNC;
                    }
                    else if (Shared.GLParticipantType.INDEPENDENT_TIMING_SERVER != tcExistsOnGpuPortOfTs)
                    {
                        if ((0 <= glsGPUPortIndexOfTS) && (glsGPUPortIndexOfTS < numGLSGPUPorts))
                        {
                            signalSourceADL = glsGPUPortIndexOfTS;
                        }
                    }
                    conversionWasDone = true;
                    break;

            }
            if (!conversionWasDone)
            {
                LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("Invalid Participant Type for this display: " + participantTypeSDK.ToString());
            }

            return conversionWasDone;
        }

        /// <summary>
        /// Bit test on the status flags, so other bits set alongside IS_SYNCED do not matter. The
        /// result is true only when every bit of IS_SYNCED is present, and the method never fails.
        /// </summary>
        static bool ADL_ModeStatus_To_SDK_IsSynced(ADL.GLSYNC_MODECNTL_STATUS modeStatusADL, ref bool isSyncedSDK)
        {
            isSyncedSDK = (((int) modeStatusADL & (int)ADL.GLSYNC_MODECNTL_STATUS.IS_SYNCED) == (int)ADL.GLSYNC_MODECNTL_STATUS.IS_SYNCED);
            return(true);
        }

        /// <summary>
        /// Same bit test as ADL_ModeStatus_To_SDK_IsSynced, applied to NEED_MODE_CHANGE; one status
        /// value can make both true.
        /// </summary>
        static bool ADL_ModeStatus_To_SDK_NeedModeSwitch(ADL.GLSYNC_MODECNTL_STATUS modeStatusADL, ref bool needModeSwitch)
        {
            needModeSwitch = (((int) modeStatusADL & (int)ADL.GLSYNC_MODECNTL_STATUS.NEED_MODE_CHANGE) == (int)ADL.GLSYNC_MODECNTL_STATUS.NEED_MODE_CHANGE);
            return(true);
        }

        /// <summary>
        /// Builds the table of usability holders. A repeat call finds FeatureUseObject_ already set
        /// and ends in the report-and-throw helper unless the field has been reset.
        /// </summary>
        void InitializeFeaturesUsabilities()
        {
            if (FeatureUseObject_ != null)
            {
                LOG.Foundation.LogMessages.ReportNullObjectAndThrowException("Usabilities object is already instantiated");
            }

            // Slot order is the index contract for everything below: slots 0–1 are per aspect, 2–3
            // per GLS port, 4–9 per GPU per GLS connector, and 10–12 per GPU per display. The
            // Initialize methods read FeatureNames_ with the same index, and GetFeatureKind groups
            // feature IDs into the same four ranges. Inserting or reordering an entry therefore
            // means shifting FeatureNames_, the enum and the hard-coded start indices together.
            FeatureUseObject_ = new object[]
            {
                NumberOfGLSModulesU_,
                GLSParticipantsCapsU_,
                GLSPortsInfoListU_,
                GLSPortsControlListU_,
                GLSConnectionInfosListListU_,
                SyncDelayListListU_,
                SampleRateListListU_,
                SyncToField1ListListU_,
                TriggerEdgeListListU_,
                ScanRateCoefListListU_,
                DisplayInfoListListU_,
                GLSConnectorListListU_,
                GLParticipantTypeListListU_
            };

            // These fill values into holders that already sit in the slots, so they must run after
            // the array exists. Their order among themselves does not matter, since each one
            // touches only its own slot range.
            InitializePerAspectUsabilities();
            InitializePerGLSPortUsabilities();
            InitializePerGPUPerGLSConnectorUsabilities();
            InitializePerGPUPerDisplayUsabilities();
        }

        /// <summary>
        /// Covers slots 0 and 1. Support is asked of the aspect's adapter, and accessibility of the
        /// same adapter through IAdapter. Availability starts equal to support; the Set*Available
        /// helpers later pass changes on to SetFeatureStatus.
        /// </summary>
        void InitializePerAspectUsabilities()
        {
            for (int featureIndex = 0; featureIndex < 2; featureIndex++)
            {
                CLI.Foundation.Usability usability = new CLI.Foundation.Usability(true);
                usability.Supported = IGraphicsAdapter.Supported(FeatureNames_[featureIndex]);
                usability.Accessible = ((CLI.Foundation.IAdapter)IGraphicsAdapter).Accessible(Shared.SFramelockGenlock.AspectName, FeatureNames_[featureIndex]);
                usability.Available = usability.Supported;
                ((CLI.Foundation.Secured<CLI.Foundation.Usability, CLI.Foundation.Value_Usability>)FeatureUseObject_[featureIndex]).SetValue(usability);
            }
        }

        /// <summary>
        /// Covers slots 2 and 3 for every GLS port. Each slot holds a dictionary keyed by port
        /// index, whose entries must already exist for 0 to NumberOfGLSPorts_ - 1; a missing key
        /// makes the Dictionary indexer throw KeyNotFoundException. One adapter answers for every
        /// port, so all ports get identical flags here.
        /// </summary>
        void InitializePerGLSPortUsabilities()
        {
            int firstFeatureIndex = 2;
            for (int glsPortIndex = 0; glsPortIndex < NumberOfGLSPorts_; glsPortIndex++)
            {
                for (int featureIndex = firstFeatureIndex; featureIndex < firstFeatureIndex + 2; featureIndex++)
                {
                    CLI.Foundation.Usability usability = new CLI.Foundation.Usability(true);
                    usability.Supported = IGraphicsAdapter.Supported(FeatureNames_[featureIndex]);
                    usability.Accessible = ((CLI.Foundation.IAdapter)IGraphicsAdapter).Accessible(Shared.SFramelockGenlock.AspectName, FeatureNames_[featureIndex]);
                    usability.Available = usability.Supported;
                    ((Dictionary<int, CLI.Foundation.Secured<CLI.Foundation.Usability, CLI.Foundation.Value_Usability>>)FeatureUseObject_[featureIndex])[glsPortIndex].SetValue(usability);
                }
            }
        }

        /// <summary>
        /// Covers slots 4 to 9, nested by GPU and then by GLS connector. Unlike the per-port case,
        /// support and access come from each GPU's own adapter found by FindGPUIGraphicsAdapter, so
        /// one GPU may support a feature another lacks. For example, 2 GPUs with 1 and 2 connectors
        /// set 3 × 6 = 18 holders.
        /// </summary>
        void InitializePerGPUPerGLSConnectorUsabilities()
        {
            int firstFeatureIndex = 4;
            for (int gpuIndex = 0; gpuIndex < NumberOfGPUs_; gpuIndex++)
            {
                Caste.Graphics.Shared.IGraphicsAdapter gpuAdapter = FindGPUIGraphicsAdapter(gpuIndex);
                for (int connectorIndex = 0; connectorIndex < NumberOfGLSyncConnectors_[gpuIndex]; connectorIndex++)
                {
                    for (int featureIndex = firstFeatureIndex; featureIndex < firstFeatureIndex + 6; featureIndex++)
                    {
                        CLI.Foundation.Usability usability = new CLI.Foundation.Usability(true);
                        usability.Supported = gpuAdapter.Supported(FeatureNames_[featureIndex]);
                        usability.Accessible = ((CLI.Foundation.IAdapter)gpuAdapter).Accessible(Shared.SFramelockGenlock.AspectName, FeatureNames_[featureIndex]);
                        usability.Available = usability.Supported;
                        ((Dictionary<int, Dictionary<int, CLI.Foundation.Secured<CLI.Foundation.Usability, CLI.Foundation.Value_Usability>>>)FeatureUseObject_[featureIndex])[gpuIndex][connectorIndex].SetValue(usability);
                    }
                }
            }
        }

        /// <summary>
        /// Covers slots 10 to 12 per GPU and display. The display count is read again from S_ on
        /// every loop test, and each index it yields must already have a holder in the nested
        /// dictionaries.
        /// </summary>
        void InitializePerGPUPerDisplayUsabilities()
        {
            int firstFeatureIndex = 10;
            for (int gpuIndex = 0; gpuIndex < NumberOfGPUs_; gpuIndex++)
            {
                Caste.Graphics.Shared.IGraphicsAdapter gpuAdapter = FindGPUIGraphicsAdapter(gpuIndex);
                for (int displayIndex = 0; displayIndex < ((CLI.Foundation.Immutable<int, CLI.Foundation.Value_int>)S_.GetNoOfDisplays(gpuIndex).Value).Current; displayIndex++)
                {
                    for (int featureIndex = firstFeatureIndex; featureIndex < firstFeatureIndex + 3; featureIndex++)
                    {
                        CLI.Foundation.Usability usability = new CLI.Foundation.Usability(true);
                        usability.Supported = gpuAdapter.Supported(FeatureNames_[featureIndex]);
                        usability.Accessible = ((CLI.Foundation.IAdapter)gpuAdapter).Accessible(Shared.SFramelockGenlock.AspectName, FeatureNames_[featureIndex]);
                        usability.Available = usability.Supported;
                        ((Dictionary<int, Dictionary<int, CLI.Foundation.Secured<CLI.Foundation.Usability, CLI.Foundation.Value_Usability>>>)FeatureUseObject_[featureIndex])[gpuIndex][displayIndex].SetValue(usability);
                    }
                }
            }
        }

        /// <summary>
        /// Sets usabilities for displays added after initialisation. newDisplays maps a GPU index
        /// to the number of displays added, and GPUs absent from the map are skipped. New displays
        /// are taken to occupy the highest indices: with 5 displays now reported and 2 new, indices
        /// 3 and 4 are filled. Holders for those indices must already be in the dictionaries.
        /// </summary>
        void AddPerGPUPerDisplayUsabilities(Dictionary<int, int> newDisplays)
        {
            int firstFeatureIndex = 10;
            for (int gpuIndex = 0; gpuIndex < NumberOfGPUs_; gpuIndex++)
            {
                Caste.Graphics.Shared.IGraphicsAdapter gpuAdapter = FindGPUIGraphicsAdapter(gpuIndex);
                int numberOfNewDisplays;
                if (newDisplays.TryGetValue(gpuIndex, out numberOfNewDisplays))
                {
                    for (int newDisplayIndex = 0; newDisplayIndex < numberOfNewDisplays; newDisplayIndex++)
                    {
                        // Lists the per-display holders in slot order 10–12. featureIndex -
                        // firstFeatureIndex therefore picks DisplayInfo, GLSConnector and then
                        // GLParticipantType, while FeatureNames_ is still read at the absolute
                        // index.
                        object[] perDisplayFeatures = new object[] { DisplayInfoListListU_, GLSConnectorListListU_, GLParticipantTypeListListU_ };
                        int displayIndex = ((CLI.Foundation.Immutable<int, CLI.Foundation.Value_int>)S_.GetNoOfDisplays(gpuIndex).Value).Current - numberOfNewDisplays + newDisplayIndex;
                        for (int featureIndex = firstFeatureIndex; featureIndex < firstFeatureIndex + 3; featureIndex++)
                        {
                            CLI.Foundation.Usability usability = new CLI.Foundation.Usability(true);
                            usability.Supported = gpuAdapter.Supported(FeatureNames_[featureIndex]);
                            usability.Accessible = ((CLI.Foundation.IAdapter)gpuAdapter).Accessible(Shared.SFramelockGenlock.AspectName, FeatureNames_[featureIndex]);
                            usability.Available = usability.Supported;
                            ((Dictionary<int, Dictionary<int, CLI.Foundation.Secured<CLI.Foundation.Usability, CLI.Foundation.Value_Usability>>>)perDisplayFeatures[featureIndex - firstFeatureIndex])[gpuIndex][displayIndex].SetValue(usability);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Per-aspect features have no port, GPU or display, so both indices are passed as -1. A
        /// feature of another kind is reported and throws before SetFeatureStatus is reached.
        /// </summary>
        void SetFeatureSupported(FlGlFeatureID featureID, bool supported)
        {
            FlGlFeatureKind featureKind = GetFeatureKind(featureID);
            if (FlGlFeatureKind.PerAspect != featureKind)
            {
                LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("Not a per-aspect feature: " + featureID.ToString());
            }
            SetFeatureStatus(FeatureNames_[(int)featureID], featureKind, (int)featureID, -1, -1, UseField.Supported, supported);
        }

        /// <summary>
        /// Same guard as SetFeatureSupported, but updates the Available field, which the
        /// initialisers first set equal to Supported.
        /// </summary>
        void SetFeatureAvailable(FlGlFeatureID featureID, bool available)
        {
            FlGlFeatureKind featureKind = GetFeatureKind(featureID);
            if (FlGlFeatureKind.PerAspect != featureKind)
            {
                LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("Not a Per-Aspect feature: " + featureID.ToString());
            }
            SetFeatureStatus(FeatureNames_[(int)featureID], featureKind, (int)featureID, -1, -1, UseField.Available, available);
        }

        /// <summary>
        /// For per-GLS-port features, index is the port index and the inner index is -1.
        /// </summary>
        void SetDicFeatureSupported(FlGlFeatureID featureID, int index, bool supported)
        {
            FlGlFeatureKind featureKind = GetFeatureKind(featureID);
            if (FlGlFeatureKind.PerGLSPort != featureKind)
            {
                LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("Not a Per-GLS Connector feature: " + featureID.ToString());
            }
            SetFeatureStatus(FeatureNames_[(int)featureID], featureKind, (int)featureID, index, -1, UseField.Supported, supported);
        }

        /// <summary>
        /// Available counterpart of SetDicFeatureSupported, with the same port-index rule.
        /// </summary>
        void SetDicFeatureAvailable(FlGlFeatureID featureID, int index, bool available)
        {
            FlGlFeatureKind featureKind = GetFeatureKind(featureID);
            if (FlGlFeatureKind.PerGLSPort != featureKind)
            {
                LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("Not a Per-GLS Connector feature: " + featureID.ToString());
            }
            SetFeatureStatus(FeatureNames_[(int)featureID], featureKind, (int)featureID, index, -1, UseField.Available, available);
        }

        /// <summary>
        /// Accepts both nested kinds. indexOuter is the GPU index, and indexInner is the GLS
        /// connector or display index depending on the feature's kind, which is passed along with
        /// them.
        /// </summary>
        void SetDicDicFeatureSupported(FlGlFeatureID featureID, int indexOuter, int indexInner, bool supported)
        {
            FlGlFeatureKind featureKind = GetFeatureKind(featureID);
            if ((FlGlFeatureKind.PerGPUPerDisplay != featureKind) && (FlGlFeatureKind.PerGPUPerGLSConnector != featureKind))
            {
                LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("Not a Per-GPU/Per-GLS Connector or Per-GPU/Per-Display feature: " + featureID.ToString());
            }
            SetFeatureStatus(FeatureNames_[(int)featureID], featureKind, (int)featureID, indexOuter, indexInner, UseField.Supported, supported);
        }

        /// <summary>
        /// Available counterpart of SetDicDicFeatureSupported, with the same two-kind guard.
        /// </summary>
        void SetDicDicFeatureAvailable(FlGlFeatureID featureID, int indexOuter, int indexInner, bool available)
        {
            FlGlFeatureKind featureKind = GetFeatureKind(featureID);
            if ((FlGlFeatureKind.PerGPUPerDisplay != featureKind) && (FlGlFeatureKind.PerGPUPerGLSConnector != featureKind))
            {
                LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("Not a Per-GPU/Per-GLS Connector or Per-GPU/Per-Display feature: " + featureID.ToString());
            }
            SetFeatureStatus(FeatureNames_[(int)featureID], featureKind, (int)featureID, indexOuter, indexInner, UseField.Available, available);
        }

        /// <summary>
        /// Maps a feature ID to its scope; the groups mirror the slot ranges of FeatureUseObject_.
        /// The initial PerAspect value is what an unknown ID returns only if the throwing report
        /// comes back.
        /// </summary>
        static FlGlFeatureKind GetFeatureKind(FlGlFeatureID featureID)
        {
            FlGlFeatureKind featureKind = FlGlFeatureKind.PerAspect;
            switch (featureID)
            {
                case FlGlFeatureID.NumberOfGLSModules:
                case FlGlFeatureID.GLSParticipantsCaps:
                    featureKind = FlGlFeatureKind.PerAspect;
                    break;
                case FlGlFeatureID.GLSPortsInfoList:
                case FlGlFeatureID.GLSPortsControlList:
                    featureKind = FlGlFeatureKind.PerGLSPort;
                    break;
                case FlGlFeatureID.GLSConnectionInfosListList:
                case FlGlFeatureID.SyncDelayListList:
                case FlGlFeatureID.SampleRateListList:
                case FlGlFeatureID.SyncToField1ListList:
                case FlGlFeatureID.TriggerEdgeListList:
                case FlGlFeatureID.ScanRateCoefListList:
                    featureKind = FlGlFeatureKind.PerGPUPerGLSConnector;
                    break;
                case FlGlFeatureID.DisplayInfoListList:
                case FlGlFeatureID.GLSConnectorListList:
                case FlGlFeatureID.GLParticipantTypeListList:
                    featureKind = FlGlFeatureKind.PerGPUPerDisplay;
                    break;
                default:
                    LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("Unknonw FlGlFeatureID: " + featureID.ToString());
                    break;
            }
            return featureKind;
        }

        #endregion methods
    }
}
