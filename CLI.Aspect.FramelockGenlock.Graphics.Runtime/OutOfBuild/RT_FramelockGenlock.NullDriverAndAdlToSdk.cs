/*
 * Answers ADL workstation framelock/genlock queries from stored settings and fixed values rather
 * than from hardware. It also converts port, signal, LED and scan-rate values between the ADL
 * enums and this aspect's SDK enums. The DisplayGLSyncMode Get and Set pair build the same
 * per-GPU, per-display settings path, so whatever Set stores is what a later Get reads back.
 * Module info and supported topology return their records in unmanaged CoTaskMem buffers, which
 * the caller owns and must free with Marshal.FreeCoTaskMem. Every simulated call returns 0. Most
 * converters return true after a match and otherwise hand the bad value to
 * LogMessages.ReportNullArgumentAndThrowException.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using VELVIVEX.ADL;
using VELVIVEX.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Private;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.FramelockGenlock.Graphics.Shared;

using AEM.Plugin.GD.Shared;

namespace VELVIVEX.CLI.Aspect.FramelockGenlock.Graphics.Runtime
{
    //---------------------------------------------------------------
    // Null Driver specific for ADL instruction
    //---------------------------------------------------------------
    internal sealed partial class RT_FramelockGenlock : RT_GraphicsAspect
    {
        /// <summary>
        /// Reads back the sync mode for one GPU/display pair from settings. Each of the three
        /// fields is parsed on its own, so a missing or unparsable entry resets only that field.
        /// ControlVector and StatusVector fall back to their enum defaults, and the connector index
        /// falls back to -1.
        /// </summary>
        private static int NullDrv_ADL_Workstation_DisplayGLSyncMode_Get
        (
            int gpuIndex,
            int displayIndexADL,
            ref ADLGlSyncMode adlGLSyncMode
        )
        {
            // The last two path parts give each GPU/display pair its own settings location, for
            // example "GPU 0" / "Display 2". The Set method builds an identical array, and the two
            // must stay in step or Get will not find what Set wrote.
            string[] filenames = new string[] { "Runtime", SGraphicsCaste.CasteName, SFramelockGenlock.AspectName, "ADLGlSyncMode", String.Format("GPU {0}", gpuIndex), String.Format("Display {0}", displayIndexADL) };

            // Enum.Parse accepts the name text that ToString wrote in the Set method. A number
            // string is accepted too, so an undefined value also round-trips.
            try { adlGLSyncMode.ControlVector = (GLSYNC_MODECNTL)Enum.Parse(typeof(GLSYNC_MODECNTL), Settings.ReadSetting(filenames, "ControlVector")); }
            catch { adlGLSyncMode.ControlVector = default(GLSYNC_MODECNTL); }

            try { adlGLSyncMode.StatusVector = (GLSYNC_MODECNTL_STATUS)Enum.Parse(typeof(GLSYNC_MODECNTL_STATUS), Settings.ReadSetting(filenames, "StatusVector")); }
            catch { adlGLSyncMode.StatusVector = default(GLSYNC_MODECNTL_STATUS); }

            // On a parse failure the connector index becomes -1, the same value the topology
            // method uses for displays that are not attached to a connector.
            try { adlGLSyncMode.GLSyncConnectorIndex = Int32.Parse(Settings.ReadSetting(filenames, "GLSyncConnectorIndex")); }
            catch { adlGLSyncMode.GLSyncConnectorIndex = -1; }

            return 0;
        }

        /// <summary>
        /// Stores a sync mode for one GPU/display pair so that the matching Get can return it
        /// later. StatusVector is not taken from the caller but derived from ControlVector.
        /// </summary>
        private static int NullDrv_ADL_Workstation_DisplayGLSyncMode_Set
        (
            int gpuIndex,
            int displayIndexADL,
            ADLGlSyncMode adlGLSyncMode
        )
        {
            string[] filenames = new string[] { "Runtime", SGraphicsCaste.CasteName, SFramelockGenlock.AspectName, "ADLGlSyncMode", String.Format("GPU {0}", gpuIndex), String.Format("Display {0}", displayIndexADL) };

            Settings.WriteSetting(filenames, "ControlVector", adlGLSyncMode.ControlVector.ToString());

            // Any non-default ControlVector stores the status as GENLOCK, and the default
            // ControlVector stores the default status. For example, after writing a non-default
            // ControlVector, the next Get reports StatusVector ADL_GLSYNC_MODECNTL_STATUS_GENLOCK,
            // whatever status was passed in.
            Settings.WriteSetting(filenames, "StatusVector", (adlGLSyncMode.ControlVector == default(GLSYNC_MODECNTL) ? default(GLSYNC_MODECNTL_STATUS) : GLSYNC_MODECNTL_STATUS.ADL_GLSYNC_MODECNTL_STATUS_GENLOCK).ToString());
            
            Settings.WriteSetting(filenames, "GLSyncConnectorIndex", adlGLSyncMode.GLSyncConnectorIndex.ToString());
            return 0;
        }

        /// <summary>
        /// Reports which module, if any, sits on a GPU's connector. The answer depends on a stored
        /// module count that defaults to 1 when the setting is missing or not a number.
        /// </summary>
        private static int NullDrv_ADL_Workstation_GLSyncModuleDetect_Get
        (
            int gpuIndex,
            int glsConnectorIdx,
            ref ADLGLSyncModuleID moduleInfo
        )
        {
            int nofGLSModules = 1;
            try { nofGLSModules = Int32.Parse(Settings.ReadSetting(RegPrefixNoModules, "NumberOfGLSModules")); }
            catch { nofGLSModules = 1; }

            // With a count of zero, no module is reported on any GPU or connector.
            if (0 == nofGLSModules)
            {
                moduleInfo.ModuleID = 0x0000;
                moduleInfo.GlSyncGPUPort = -1;
            }
            else if (1 == nofGLSModules)
            {
                // With one module, only connector 0 of GPUs with index below 4 reports a module.
                // Any other GPU or connector gets ModuleID 0 and port -1.
                if (gpuIndex < 4 && 0 == glsConnectorIdx)
                {
                    moduleInfo.ModuleID = 0x05D4;
                    moduleInfo.GlSyncGPUPort = gpuIndex;
                }
                else
                {
                    moduleInfo.ModuleID = 0x0000;
                    moduleInfo.GlSyncGPUPort = -1;
                }
            }
            else
            {
                // With two or more modules, connectors 0 and 1 of GPUs below index 4 report
                // different module IDs. For example, a count of 2, gpuIndex 1 and connector 1
                // gives ModuleID 0x074B and GlSyncGPUPort 1. Other connector indexes on these GPUs
                // leave moduleInfo as the caller passed it in.
                if (gpuIndex < 4)
                {
                    if (0 == glsConnectorIdx)
                    {
                        moduleInfo.ModuleID = 0x05D4;
                        moduleInfo.GlSyncGPUPort = gpuIndex;
                    }
                    else if (1 == glsConnectorIdx)
                    {
                        moduleInfo.ModuleID = 0x074B;
                        moduleInfo.GlSyncGPUPort = gpuIndex;
                    }
                }
                else
                {
                    moduleInfo.ModuleID = 0x0000;
                    moduleInfo.GlSyncGPUPort = -1;
                }
            }

            return 0;
        }

        /// <summary>
        /// Returns fixed capabilities: 4 GPU ports, 3 ports, a maximum sync delay of 127 and a
        /// maximum sample rate of 10. It also marshals a port-capabilities array into a newly
        /// allocated unmanaged buffer that the caller must free.
        /// </summary>
        private static int NullDrv_ADL_Workstation_GLSyncModuleInfo_Get
        (
            ref int noOfGLSGPUPorts,
            ref int nofGLSPorts,
            ref int maxSyncDelay,
            ref int maxSampleRate,
            out IntPtr glsPortsCapsBuffer
        )
        {
            noOfGLSGPUPorts = 4;
            nofGLSPorts = 3;
            maxSyncDelay = 127;
            maxSampleRate = 10;

            ADLGLSyncPortCapsArray adlCaps = new ADLGLSyncPortCapsArray();

            // The array has 8 entries, but only the first three are filled. Entries 3 to 7 keep
            // zeroed fields, and the three filled entries match nofGLSPorts.
            adlCaps.ADLGLSyncPortsCaps = new ADLGLSyncPortCaps[8];
            adlCaps.ADLGLSyncPortsCaps[0].PortType = GLSYNC_PORT.ADL_GLSYNC_PORT_BNC;
            adlCaps.ADLGLSyncPortsCaps[0].NumOfLEDs = 1;

            adlCaps.ADLGLSyncPortsCaps[1].PortType = GLSYNC_PORT.ADL_GLSYNC_PORT_RJ45PORT1;
            adlCaps.ADLGLSyncPortsCaps[1].NumOfLEDs = 2;

            adlCaps.ADLGLSyncPortsCaps[2].PortType = GLSYNC_PORT.ADL_GLSYNC_PORT_RJ45PORT2;
            adlCaps.ADLGLSyncPortsCaps[2].NumOfLEDs = 2;

            // The buffer size comes from the marshaled layout of ADLGLSyncPortCapsArray rather
            // than from a count of the entries filled.
            int cbSize = Marshal.SizeOf(adlCaps);
            glsPortsCapsBuffer = Marshal.AllocCoTaskMem(cbSize);
            // The last argument is false because the memory was just allocated and holds no
            // earlier structure that would need releasing.
            Marshal.StructureToPtr(adlCaps, glsPortsCapsBuffer, false);

            return 0;
        }
 
        /// <summary>
        /// Lists the displays that can still join a sync topology. A display qualifies when it is
        /// not already in inputTopology and its DisplayStatus is true. Each such display is added
        /// to gLCapableDisplays and written as an unsynced ADLGlSyncMode2 record into a new
        /// unmanaged buffer.
        /// </summary>
        private static int NullDrv_ADL_Workstation_GLSyncSupportedTopology_Get
        (
            int adapterIndex,
            int numInputDisplays,
            ReadOnlyCollection<DisplayInfo> displayInfoList,
            List<ADLGlSyncMode2> inputTopology,
            ref int gLCapableDisplays,
            ref IntPtr glOutDisplaysBuffer
        )
        {
 
            // The found flag is shared across the outer loop, so it must be cleared again after
            // each display (see below).
            bool found = false;
            List<ADLGlSyncMode2> capableDisplays = new List<ADLGlSyncMode2>();

            // Example: displayInfoList holds displays 0, 1 and 2, all with DisplayStatus true, and
            // inputTopology holds display 1. Displays 0 and 2 are then added, gLCapableDisplays
            // grows by 2, and the buffer holds two records.
            for (int j = 0; j < displayInfoList.Count; j++)
            {
                for (int i = 0; i < inputTopology.Count; i++)
                {
                    if (inputTopology[i].DisplayIndex == displayInfoList[j].DisplayIndex)
                    {
                        found = true;
                        break;
                    }
                }

                // Displays whose DisplayStatus is false are skipped, even when they are not in the
                // topology.
                if (!found && displayInfoList[j].DisplayStatus)
                {
                    // The count is added to the value the caller passed in rather than reset here,
                    // so it equals the number of records only if it started at zero.
                    gLCapableDisplays = gLCapableDisplays + 1;
                    ADLGlSyncMode2 readTopology = new ADLGlSyncMode2();
                    // New entries start with empty control and status vectors and connector -1,
                    // the same unattached state the Get method falls back to.
                    readTopology.ControlVector = 0;
                    readTopology.StatusVector = 0;
                    readTopology.DisplayIndex = displayInfoList[j].DisplayIndex;
                    readTopology.GLSyncConnectorIndex = -1;

                    capableDisplays.Add(readTopology);                    
                }
                // Without this reset, one matched display would make every later display look
                // already present, and none of them would be added.
                found = false;
            }

            int cbSize = 0;

            // When no display qualifies, nothing is allocated and glOutDisplaysBuffer keeps
            // whatever value the caller passed in.
            if(capableDisplays.Count > 0)
            {
                cbSize = Marshal.SizeOf(typeof(ADLGlSyncMode2)) * capableDisplays.Count;
                glOutDisplaysBuffer = Marshal.AllocCoTaskMem(cbSize);
            }
            
            for (int i = 0; i < capableDisplays.Count; ++i)
            {                
                // The records are packed back to back, with record i at byte offset i times the
                // marshaled size of ADLGlSyncMode2. ToInt64 keeps the pointer arithmetic correct
                // for 64-bit addresses.
                Marshal.StructureToPtr(capableDisplays[i], new IntPtr(glOutDisplaysBuffer.ToInt64() + i * Marshal.SizeOf(capableDisplays[i])), false);
            }

            return 0;
        }

        #region Error checks and Type mapping between SDK and ADL

        //---------------------------------------------------------------
        // Null Driver helper methods
        //---------------------------------------------------------------

        private static bool ADLToSDK_PortType(GLSYNC_PORT portTypeADL, ref PortType portTypeSDK)
        {
            // Despite its name, this flag becomes true only when a case matched, and it is
            // returned as the success result. The same pattern holds for every converter below.
            bool error = false;
            switch (portTypeADL)
            {
                case GLSYNC_PORT.ADL_GLSYNC_PORT_BNC: portTypeSDK = PortType.BNC; error = true; break;
                case GLSYNC_PORT.ADL_GLSYNC_PORT_RJ45PORT1: portTypeSDK = PortType.RJ45_1; error = true; break;
                case GLSYNC_PORT.ADL_GLSYNC_PORT_RJ45PORT2: portTypeSDK = PortType.RJ45_2; error = true; break;
            }

            if (!error)
            {
                // Reached only for a port type outside BNC and the two RJ45 ports. The method
                // returns false only if this reporting call comes back.
                LogMessages.ReportNullArgumentAndThrowException("Invalid Port Type: " + portTypeADL.ToString());
            }            

            return error;
        }

        /// <summary>
        /// Inverse of the mapping above. The same three port types are accepted in the other
        /// direction.
        /// </summary>
        private static bool SDKToADL_PortType(PortType portTypeSDK, ref GLSYNC_PORT portTypeADL)
        {
            bool error = false;            
            switch (portTypeSDK)
            {
                case PortType.BNC: portTypeADL = GLSYNC_PORT.ADL_GLSYNC_PORT_BNC; error = true; break;
                case PortType.RJ45_1: portTypeADL = GLSYNC_PORT.ADL_GLSYNC_PORT_RJ45PORT1; error = true; break;
                case PortType.RJ45_2: portTypeADL = GLSYNC_PORT.ADL_GLSYNC_PORT_RJ45PORT2; error = true; break;                
            }
            
            if (!error)
            {
                LogMessages.ReportNullArgumentAndThrowException("Invalid Port Type: " + portTypeSDK.ToString());
            }
            
            return error;
        }

        /// <summary>
        /// Maps all five ADL port states one to one onto the SDK states, including Unknown and
        /// Disable.
        /// </summary>
        private static bool ADLToSDK_PortState(GLSYNC_PORTSTATE portStateADL, ref PortState portStateSDK)
        {
            bool error = false;
            switch (portStateADL)
            {
                case GLSYNC_PORTSTATE.ADL_GLSYNC_PORT_INPUT: portStateSDK = PortState.Input; error = true; break;
                case GLSYNC_PORTSTATE.ADL_GLSYNC_PORT_BISTATE: portStateSDK = PortState.Bidirectional; error = true; break;
                case GLSYNC_PORTSTATE.ADL_GLSYNC_PORT_OUTPUT: portStateSDK = PortState.Output; error = true; break;
                case GLSYNC_PORTSTATE.ADL_GLSYNC_PORT_UNKNOWN: portStateSDK = PortState.Unknown; error = true; break;
                case GLSYNC_PORTSTATE.ADL_GLSYNC_PORT_DISABLE: portStateSDK = PortState.Disable; error = true; break;
            }

            if (!error)
            {
                LogMessages.ReportNullArgumentAndThrowException("Invalid Port State: " + portStateADL.ToString());
            }            

            return error;
        }

        /// <summary>
        /// Mirror of ADLToSDK_PortState. An SDK state and its ADL counterpart map back and forth
        /// without loss.
        /// </summary>
        private static bool SDKToADL_PortState(PortState portStateSDK, ref GLSYNC_PORTSTATE portStateADL)
        {
            bool error = false;
            switch (portStateSDK)
            {
                case PortState.Input: portStateADL = GLSYNC_PORTSTATE.ADL_GLSYNC_PORT_INPUT; error = true; break;
                case PortState.Bidirectional: portStateADL = GLSYNC_PORTSTATE.ADL_GLSYNC_PORT_BISTATE; error = true; break;
                case PortState.Output: portStateADL = GLSYNC_PORTSTATE.ADL_GLSYNC_PORT_OUTPUT; error = true; break;
                case PortState.Unknown: portStateADL = GLSYNC_PORTSTATE.ADL_GLSYNC_PORT_UNKNOWN; error = true; break;
                case PortState.Disable: portStateADL = GLSYNC_PORTSTATE.ADL_GLSYNC_PORT_DISABLE; error = true; break;
            }

            if (!error)
            {
                LogMessages.ReportNullArgumentAndThrowException("Invalid Port State: " + portStateSDK.ToString());
            }

            return error;
        }

        /// <summary>
        /// Only Input and Output exist as port controls. Every other PortControl value is reported
        /// as invalid.
        /// </summary>
        private static bool SDKToADL_PortControl(PortControl portControlSDK, ref GLSYNC_PORTCNTL portControlADL)
        {
            bool error = false;
            switch (portControlSDK)
            {
                case PortControl.Input: portControlADL = GLSYNC_PORTCNTL.ADL_GLSYNC_PORTCNTL_INPUT; error = true; break;                
                case PortControl.Output: portControlADL = GLSYNC_PORTCNTL.ADL_GLSYNC_PORTCNTL_OUTPUT; error = true; break;                
            }

            if (!error)
            {
                LogMessages.ReportNullArgumentAndThrowException("Invalid Port Control: " + portControlSDK.ToString());
            }

            return error;
        }

        /// <summary>
        /// ADL encodes a signal source as one int. The values 256 to 260 name fixed sources, and
        /// any value from 0 up to but not including numGLSGPUPorts names a GPU port.
        /// </summary>
        private static bool ADLToSDK_SignalSource(int signalSourceADL, int numGLSGPUPorts, ref SignalSource signalSourceSDK)
        {
            bool error = false;
            switch (signalSourceADL)
            {
                case 256: signalSourceSDK = SignalSource.Internal; error = true; break;
                case 257: signalSourceSDK = SignalSource.RJ45_1; error = true; break;
                case 258: signalSourceSDK = SignalSource.RJ45_2; error = true; break;
                case 259: signalSourceSDK = SignalSource.BNC; error = true; break;
                case 260: signalSourceSDK = SignalSource.NotDefined; error = true; break;
                default:
                    // Example: with numGLSGPUPorts 4, as the null driver's module info reports, a
                    // value of 2 maps to GLSPort while 4 or -1 is rejected. The port index itself
                    // is not carried into the SDK value, so a caller that needs it must keep
                    // signalSourceADL.
                    if (signalSourceADL >= 0 && signalSourceADL < numGLSGPUPorts)
                    {
                        signalSourceSDK = SignalSource.GLSPort;
                        error = true;
                    }
                    break;
            }

            if (!error)
            {
                LogMessages.ReportNullArgumentAndThrowException("Invalid Signal Source: " + signalSourceADL.ToString());
            }

            return error;
        }

        /// <summary>
        /// Inverse of ADLToSDK_SignalSource. For GLSPort, the ADL value is glsGPUPortIndexOfTS
        /// itself, and it is not range-checked here.
        /// </summary>
        private static bool SDKToADL_SignalSource(SignalSource signalSourceSDK, int glsGPUPortIndexOfTS, ref int signalSourceADL)
        {
            bool error = false;

            switch (signalSourceSDK)
            {
                case SignalSource.Internal: signalSourceADL = 256; error = true; break;
                case SignalSource.RJ45_1: signalSourceADL = 257; error = true; break;
                case SignalSource.RJ45_2: signalSourceADL = 258; error = true; break;
                case SignalSource.BNC: signalSourceADL = 259; error = true; break;
                case SignalSource.NotDefined: signalSourceADL = 260; error = true; break;
                case SignalSource.GLSPort: signalSourceADL = glsGPUPortIndexOfTS; error = true; break;
            }

            if (!error)
            {
                LogMessages.ReportNullArgumentAndThrowException("Invalid Signal Source: " + signalSourceSDK.ToString());
            }

            return error;
        }

        /// <summary>
        /// One-to-one mapping from ADL signal types onto SDK signal types, with Unknown included as
        /// a valid result.
        /// </summary>
        private static bool ADLToSDK_SignalType(GLSYNC_SIGNALTYPE signalTypeADL, ref SignalType signalTypeSDK)
        {
            bool error = false;
            switch (signalTypeADL)
            {
                case GLSYNC_SIGNALTYPE.ADL_GLSYNC_SIGNAL_HDTV_720P_50Hz: signalTypeSDK = SignalType.HDTV_720P_50Hz; error = true; break;
                case GLSYNC_SIGNALTYPE.ADL_GLSYNC_SIGNAL_HDTV_1080P_50Hz: signalTypeSDK = SignalType.HDTV_1080P_50Hz; error = true; break;
                case GLSYNC_SIGNALTYPE.ADL_GLSYNC_SIGNAL_HDTV_1080P_60Hz: signalTypeSDK = SignalType.HDTV_1080P_60Hz; error = true; break;
                case GLSYNC_SIGNALTYPE.ADL_GLSYNC_SIGNAL_HDTV_1080I_50Hz: signalTypeSDK = SignalType.HDTV_1080I_50Hz; error = true; break;
                case GLSYNC_SIGNALTYPE.ADL_GLSYNC_SIGNAL_HDTV_1080I_60Hz: signalTypeSDK = SignalType.HDTV_1080I_60Hz; error = true; break;
                case GLSYNC_SIGNALTYPE.ADL_GLSYNC_SIGNAL_STSC: signalTypeSDK = SignalType.STSC; error = true; break;
                case GLSYNC_SIGNALTYPE.ADL_GLSYNC_SIGNAL_SDPALSECAM_50Hz: signalTypeSDK = SignalType.SDPALSECAM_50Hz; error = true; break;
                case GLSYNC_SIGNALTYPE.ADL_GLSYNC_SIGNAL_SDPALSECAM_60Hz: signalTypeSDK = SignalType.SDPALSECAM_60Hz; error = true; break;
                case GLSYNC_SIGNALTYPE.ADL_GLSYNC_SIGNAL_TTL: signalTypeSDK = SignalType.TTL; error = true; break;
                case GLSYNC_SIGNALTYPE.ADL_GLSYNC_SIGNAL_SELECT_VIDEO: signalTypeSDK = SignalType.Select_Video; error = true; break;
                case GLSYNC_SIGNALTYPE.ADL_GLSYNC_SIGNAL_UNKNOWN: signalTypeSDK = SignalType.Unknown; error = true; break;
            }

            if (!error)
            {
                LogMessages.ReportNullArgumentAndThrowException("Invalid : " + signalTypeADL.ToString());
            }

            return error;
        }

        /// <summary>
        /// Derives a signal type from a display mode's resolution and mode flag. It starts from
        /// Select_Video and lets later matching blocks overwrite earlier ones. It always returns
        /// true, so there is no error path.
        /// </summary>
        private static bool ModeControlToSDK_SignalType(int xRes, int yRes, int ModeFlag, ref SignalType signalTypeSDK)
        {
            SignalType type = SignalType.Select_Video;

            if (VALID_BASE_MODE_WIDTH_720 == xRes && VALID_BASE_MODE_HEIGHT_720 == yRes ||
                VALID_OPTIMIZED_MODE_WIDTH_720 == xRes && VALID_OPTIMIZED_MODE_HEIGHT_720 == yRes)
            {
                // A 720-line mode becomes HDTV_720P_50Hz only when ModeFlag is 0. Any other flag
                // leaves the type as Select_Video.
                if (0x00 == ModeFlag)
                {
                    type = SignalType.HDTV_720P_50Hz;
                }
            }

            // Example: the base 1080 resolution with ModeFlag 0x02 gives HDTV_1080I_50Hz, and any
            // other flag gives HDTV_1080P_50Hz. The optimized width is matched together with a
            // literal height of 1000.
            if (VALID_BASE_MODE_WIDTH_1080 == xRes && VALID_BASE_MODE_HEIGHT_1080 == yRes ||
                VALID_OPTIMIZED_MODE_WIDTH_1080 == xRes && 1000 == yRes)
            {
                type = (0x02 == ModeFlag) ? SignalType.HDTV_1080I_50Hz : SignalType.HDTV_1080P_50Hz;
            }

            // For the 576-line mode, ModeFlag 0x02 gives SDPALSECAM_50Hz, and every other flag
            // gives SDPALSECAM_60Hz.
            if (VALID_BASE_MODE_WIDTH_576 == xRes && VALID_BASE_MODE_HEIGHT_576 == yRes)
            {
                type = (0x02 == ModeFlag) ? SignalType.SDPALSECAM_50Hz : SignalType.SDPALSECAM_60Hz;
            }

            signalTypeSDK = type;

            return true;

        }

        /// <summary>
        /// Maps ADL LED colors to the SDK LEDColor type from the ACE namespace. That type is
        /// written with its full name on every line.
        /// </summary>
        private static bool ADLToSDK_LEDColor(GLSYNC_LEDCOLOR ledColorADL, ref ACE.CLI.Aspect.FramelockGenlock.Graphics.Shared.LEDColor ledColorSDK)
        {
            bool error = false;
            switch (ledColorADL)
            {
                case GLSYNC_LEDCOLOR.ADL_GLSYNC_LEDCOLOR_BLACK: ledColorSDK = ACE.CLI.Aspect.FramelockGenlock.Graphics.Shared.LEDColor.Black; error = true; break;
                case GLSYNC_LEDCOLOR.ADL_GLSYNC_LEDCOLOR_GREEN: ledColorSDK = ACE.CLI.Aspect.FramelockGenlock.Graphics.Shared.LEDColor.Green; error = true; break;
                case GLSYNC_LEDCOLOR.ADL_GLSYNC_LEDCOLOR_ORANGE: ledColorSDK = ACE.CLI.Aspect.FramelockGenlock.Graphics.Shared.LEDColor.Orange; error = true; break;
                case GLSYNC_LEDCOLOR.ADL_GLSYNC_LEDCOLOR_FLASH_GREEN_ONCE: ledColorSDK = ACE.CLI.Aspect.FramelockGenlock.Graphics.Shared.LEDColor.Flash_Green_Once; error = true; break;
                case GLSYNC_LEDCOLOR.ADL_GLSYNC_LEDCOLOR_FLASH_ORANGE_ONCE: ledColorSDK = ACE.CLI.Aspect.FramelockGenlock.Graphics.Shared.LEDColor.Flash_Orange_Once; error = true; break;
                case GLSYNC_LEDCOLOR.ADL_GLSYNC_LEDCOLOR_UNKNOWN: ledColorSDK = ACE.CLI.Aspect.FramelockGenlock.Graphics.Shared.LEDColor.Unknown; error = true; break;
            }

            if (!error)
            {
                LogMessages.ReportNullArgumentAndThrowException("Invalid : " + ledColorADL.ToString());
            }

            return error;
        }

        /// <summary>
        /// One-to-one mapping of the sixteen ADL scan-rate coefficients onto their SDK counterparts
        /// of the same ratio, for example 16x9 to Coef_16x9.
        /// </summary>
        private static bool ADLToSDK_ScanRateCoef(GLSYNC_SCANRATECOEFF scanRateCoefADL, ref ScanRateCoef scanRateCoefSDK)
        {
            bool error = false;
            switch (scanRateCoefADL)
            {
                case GLSYNC_SCANRATECOEFF.ADL_GLSYNC_SCANRATECOEFF_1x1: scanRateCoefSDK = ScanRateCoef.Coef_1x1; error = true; break;
                case GLSYNC_SCANRATECOEFF.ADL_GLSYNC_SCANRATECOEFF_5x4: scanRateCoefSDK = ScanRateCoef.Coef_5x4; error = true; break;
                case GLSYNC_SCANRATECOEFF.ADL_GLSYNC_SCANRATECOEFF_4x3: scanRateCoefSDK = ScanRateCoef.Coef_4x3; error = true; break;
                case GLSYNC_SCANRATECOEFF.ADL_GLSYNC_SCANRATECOEFF_18x13: scanRateCoefSDK = ScanRateCoef.Coef_18x13; error = true; break;
                case GLSYNC_SCANRATECOEFF.ADL_GLSYNC_SCANRATECOEFF_15x11: scanRateCoefSDK = ScanRateCoef.Coef_15x11; error = true; break;
                case GLSYNC_SCANRATECOEFF.ADL_GLSYNC_SCANRATECOEFF_16x11: scanRateCoefSDK = ScanRateCoef.Coef_16x11; error = true; break;
                case GLSYNC_SCANRATECOEFF.ADL_GLSYNC_SCANRATECOEFF_14x11: scanRateCoefSDK = ScanRateCoef.Coef_14x11; error = true; break;
                case GLSYNC_SCANRATECOEFF.ADL_GLSYNC_SCANRATECOEFF_3x2: scanRateCoefSDK = ScanRateCoef.Coef_3x2; error = true; break;
                case GLSYNC_SCANRATECOEFF.ADL_GLSYNC_SCANRATECOEFF_8x5: scanRateCoefSDK = ScanRateCoef.Coef_8x5; error = true; break;
                case GLSYNC_SCANRATECOEFF.ADL_GLSYNC_SCANRATECOEFF_5x3: scanRateCoefSDK = ScanRateCoef.Coef_5x3; error = true; break;
                case GLSYNC_SCANRATECOEFF.ADL_GLSYNC_SCANRATECOEFF_9x5: scanRateCoefSDK = ScanRateCoef.Coef_9x5; error = true; break;
                case GLSYNC_SCANRATECOEFF.ADL_GLSYNC_SCANRATECOEFF_16x9: scanRateCoefSDK = ScanRateCoef.Coef_16x9; error = true; break;
                case GLSYNC_SCANRATECOEFF.ADL_GLSYNC_SCANRATECOEFF_64x27: scanRateCoefSDK = ScanRateCoef.Coef_64x27; error = true; break;
                case GLSYNC_SCANRATECOEFF.ADL_GLSYNC_SCANRATECOEFF_21x10: scanRateCoefSDK = ScanRateCoef.Coef_21x10; error = true; break;
                case GLSYNC_SCANRATECOEFF.ADL_GLSYNC_SCANRATECOEFF_25x12: scanRateCoefSDK = ScanRateCoef.Coef_25x12; error = true; break;
                case GLSYNC_SCANRATECOEFF.ADL_GLSYNC_SCANRATECOEFF_32x9: scanRateCoefSDK = ScanRateCoef.Coef_32x9; error = true; break;
            }

            if (!error)
            {
                // Any coefficient outside the sixteen listed cases is reported together with its
                // ADL name or number.
                LogMessages.ReportNullArgumentAndThrowException("Invalid Scan Rate Coefficient: " + scanRateCoefADL.ToString());
            }

            return error;
        }

        #endregion
    }
}
