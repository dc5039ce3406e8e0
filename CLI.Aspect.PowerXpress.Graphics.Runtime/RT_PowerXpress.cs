/*
 * Keeps the runtime state of switchable graphics in the fixed scheme for one adapter and carries
 * out its requests. Check decides whether the adapter gets this aspect, the dynamic-scheme aspect
 * or none. The constructor builds the shared state S, whose Secured value holders come back as
 * this class's fields. DoRefresh, DoApply, DoCancel and DoFactory move values between the driver,
 * the user settings and those holders. After setup, a power broadcast binding calls
 * PowerStatusChanged, which may switch the GPU through TransitGPU, and DoDestroy releases that
 * binding.
 */
using System;
using System.Collections.Generic;
using VELVIVEX.AEM.Plugin.WinMessages.Shared;
using VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Runtime
{
    /// <summary>
    /// Runtime side of the PowerXpress aspect on an adapter of a switchable-graphics platform: its switching
    /// scheme and the GPU that shows the desktop, as the driver library reports them (ADL_PowerXpress_*).
    /// Apply writes a requested scheme; TransitGPU switches the desktop to the other GPU. The GPU for each power source
    /// and whether to switch to it automatically are the user's settings (PowerXpress, under the program's settings):
    /// when the system broadcasts a change of power source, the aspect switches to that source's GPU if asked to.
    /// </summary>
    public sealed class RT_PowerXpress : RT_GraphicsAspect, IPowerXpressAspect
    {
        /// <summary>
        /// One lock object shared by every instance of this class, handed to the base constructor.
        /// </summary>
        private static readonly object MyAspectLock = new object();

        private readonly Secured<PXScheme, Value_PXScheme> PXScheme_Current;
        private readonly Secured<PXScheme, Value_PXScheme> PXScheme_Default;
        private readonly Secured<Usability, Value_Usability> UsabilityPXScheme;
        private readonly Secured<bool, Value_bool> AutoSwitchingDC_Current, AutoSwitchingDC_Default, AutoSwitchingAC_Current, AutoSwitchingAC_Default;
        private readonly Secured<Usability, Value_Usability> UsabilityAutoSwitching;
        private readonly Secured<GpuAssignment, Value_GpuAssignment> GpuAssignmentDC_Current, GpuAssignmentDC_Default, GpuAssignmentAC_Current, GpuAssignmentAC_Default;
        private readonly Secured<GpuAssignment, Value_GpuAssignment> GpuStatus_Current;
        private readonly Secured<Usability, Value_Usability> UsabilityGPUAssignment;

        /// <summary>
        /// The aspect's state as clients see it; its current and default values are the Secured
        /// fields above.
        /// </summary>
        private readonly SPowerXpress_Fixed S;
        /// <summary>
        /// Set by Check once the aspect is ready and released in DoDestroy; null before that and
        /// after destroy.
        /// </summary>
        private PowerBroadcastBinding PowerBroadcast_;

        /// <summary>
        /// Settings key path for the four switching settings that DoRefresh reads and DoApply
        /// writes.
        /// </summary>
        private static readonly string[] SettingsPath = { SPowerXpress.AspectName };

        private RT_PowerXpress(HAdapter adapter, IGraphicsCaste iGraphicsCaste, IGraphicsAdapter iGraphicsAdapter, bool nullDriver, bool supportsDynamicScheme)
            : base(SPowerXpress.AspectName, adapter, MyAspectLock, SGraphicsCaste.CasteName, iGraphicsCaste, iGraphicsAdapter, true, true)
        {
            lock (LockCCAA)
            {
                NullDriver = nullDriver;
                Secured<bool, Value_bool> dynamicScheme = new Secured<bool, Value_bool>();
                dynamicScheme.SetValue(supportsDynamicScheme);
                // The out parameters hand back the value holders S was built with, and this class
                // sets S's current and default values only through them.
                S = new SPowerXpress_Fixed(this, dynamicScheme, out Usability, out HasChanges, out HasUpdated, ProfileControlling_, NullDriver,
                    out PXScheme_Current, out PXScheme_Default, out UsabilityPXScheme,
                    out AutoSwitchingDC_Current, out AutoSwitchingDC_Default, out AutoSwitchingAC_Current, out AutoSwitchingAC_Default,
                    out GpuAssignmentDC_Current, out GpuAssignmentDC_Default, out GpuAssignmentAC_Current, out GpuAssignmentAC_Default, out UsabilityAutoSwitching,
                    out GpuStatus_Current, out UsabilityGPUAssignment);
                // Every part is usable. These starting values hold until DoRefresh reads the
                // driver and the settings; without the driver, the GPU status stays Discrete until
                // TransitGPU sets it.
                Usability supported = new Usability(true);
                Usability.SetValue(supported);
                UsabilityPXScheme.SetValue(supported);
                UsabilityGPUAssignment.SetValue(supported);
                UsabilityAutoSwitching.SetValue(supported);
                PXScheme_Current.SetValue(PXScheme.Fixed);
                PXScheme_Default.SetValue(PXScheme.Fixed);
                GpuStatus_Current.SetValue(GpuAssignment.Discrete);
                // These are the values used when no setting is stored: no automatic switching, the
                // power saving GPU on battery and the high performance GPU on mains.
                AutoSwitchingDC_Default.SetValue(false);
                AutoSwitchingAC_Default.SetValue(false);
                GpuAssignmentDC_Default.SetValue(GpuAssignment.Power_Saving);
                GpuAssignmentAC_Default.SetValue(GpuAssignment.High_Performance);
            }
        }

        /// <summary>
        /// One PowerXpress aspect on an adapter whose driver reports a PowerXpress platform (RT_PowerXpressDynamic where
        /// it runs the dynamic scheme), or on any adapter that the user setting NullDriver\&lt;caste&gt;\PowerXpress runs
        /// without the driver.
        /// </summary>
        public static CheckType Check(HAdapter adapter, string aspectFilter, List<HAspect> hAspectCreateList, List<HAspect> hAspectDestroyList)
        {
            IGraphicsAdapter iGraphicsAdapter = adapter as IGraphicsAdapter;
            if (iGraphicsAdapter == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("adapter as IGraphicsAdapter");
            }
            IGraphicsCaste iGraphicsCaste = adapter.Caste as IGraphicsCaste;
            if (iGraphicsCaste == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("caste as IGraphicsCaste");
            }
            bool nullDriver = CheckForNullDriver(adapter, SPowerXpress.AspectName);
            // All three stay 0 when the driver function is missing, because the && then skips the
            // call.
            int range = 0, current = 0, defaultScheme = 0;
            bool powerXpress = ADL.ADL.ADL_PowerXpress_Scheme_Get != null
                && ADL.ADL.ADL_OK == ADL.ADL.ADL_PowerXpress_Scheme_Get(adapter.SAdapter.Index, ref range, ref current, ref defaultScheme);
            // With no driver report and no NullDriver setting, the adapter gets no PowerXpress
            // aspect.
            if (!powerXpress && !nullDriver)
            {
                return CheckType.CheckType_Unknown;
            }
            // Only a real driver already running the dynamic scheme gets the dynamic aspect. With
            // NullDriver set, the fixed aspect is used whatever the driver reports.
            if (powerXpress && !nullDriver && ADL.ADL.ADL_PX_SCHEME_DYNAMIC == current)
            {
                RT_PowerXpressDynamic dynamicAspect = new RT_PowerXpressDynamic(adapter, iGraphicsCaste, iGraphicsAdapter);
                adapter.AspectList.Add(dynamicAspect);
                dynamicAspect.Start();
                return CheckType.CheckType_Success;
            }
            // The dynamic scheme counts as offered when the driver's range has its dynamic bit
            // set. Without a driver report, range is 0 and the platform counts as fixed only.
            RT_PowerXpress aspect = new RT_PowerXpress(adapter, iGraphicsCaste, iGraphicsAdapter, nullDriver, 0 != (range & ADL.ADL.ADL_PX_SCHEMEMASK_DYNAMIC));
            adapter.AspectList.Add(aspect);
            // The order matters. Clearing both dirty flags makes the first read the starting
            // state, and DoPreNotify then publishes it as SAspect. The power broadcast is bound
            // only after that, so PowerStatusChanged never runs before the settings have been
            // read.
            aspect.DoRefresh();
            aspect.HasChanges.Dirty = false;
            aspect.HasUpdated.Dirty = false;
            aspect.DoPreNotify();
            aspect.PowerBroadcast_ = PowerBroadcastBinding.ForStatusChange(aspect.PowerStatusChanged);
            return CheckType.CheckType_Success;
        }

        /// <summary>
        /// On a change of power source, switches to the GPU of the new source when the user asked for that.
        /// </summary>
        private void PowerStatusChanged()
        {
            // When Windows cannot report the power status, nothing is switched.
            Kernel32API.SYSTEM_POWER_STATUS status = new Kernel32API.SYSTEM_POWER_STATUS();
            if (!Kernel32API.GetSystemPowerStatus(ref status))
            {
                return;
            }
            GpuAssignment target = GpuAssignment.None;
            lock (LockCCAA)
            {
                // ACLineStatus is 0 on battery and 1 on mains; any other value leaves target at
                // None. For example, unplugging with DC auto switching on and the DC GPU set to
                // Integrated, while the status is Discrete, gives target Integrated and calls
                // TransitGPU.
                if (0 == status.ACLineStatus && S.AutoSwitchingFeature.AutoSwitchingToDCModeGPUOnDCControl.Current)
                {
                    target = S.GPUAssignmentFeature.AssignedGPUOnDC.Current;
                }
                else if (1 == status.ACLineStatus && S.AutoSwitchingFeature.AutoSwitchingToACModeGPUOnACControl.Current)
                {
                    target = S.GPUAssignmentFeature.AssignedGPUOnAC.Current;
                }
            }
            // TransitGPU is called outside the lock and takes it itself. A target equal to the
            // current GPU status causes no switch.
            if (GpuAssignment.None != target && target != GpuStatus_Current.Value.Value)
            {
                TransitGPU(target);
            }
        }

        /// <summary>
        /// Reads a stored setting. A missing or unparsable value yields the fallback, which callers
        /// pass as the default.
        /// </summary>
        private static bool SettingOr(string name, bool fallback)
        {
            bool value;
            return bool.TryParse(Settings.ReadSetting(SettingsPath, name), out value) ? value : fallback;
        }

        private static GpuAssignment SettingOr(string name, GpuAssignment fallback)
        {
            GpuAssignment value;
            // A missing setting is parsed as an empty string rather than null, and whatever fails
            // to parse yields the fallback.
            return Value_GpuAssignment.TryParse(Settings.ReadSetting(SettingsPath, name) ?? string.Empty, out value) ? value : fallback;
        }

        public static void Cleanup()
        {
        }

        #region IPowerXpressAspect

        /// <summary>
        /// Switches the desktop to the discrete or the integrated GPU and reads the state back; any other
        /// target, or a switch the driver refuses, throws.
        /// </summary>
        public void TransitGPU(GpuAssignment target)
        {
            // The check comes before any driver call, so a refused target leaves the driver
            // untouched.
            if (GpuAssignment.Discrete != target && GpuAssignment.Integrated != target)
            {
                LogMessages.ReportErrorAndThrowException("TransitGPU: no single GPU in " + target);
            }
            if (!NullDriver)
            {
                int operationResult = 0;
                int status;
                lock (LockCCAA)
                {
                    // Only the driver call runs under the lock. A driver failure throws here and
                    // skips the Refresh below.
                    status = ADL.ADL.ADL_PowerXpress_ActiveGPU_Set(Adapter.SAdapter.Index, ToADLGpu(target), ref operationResult);
                }
                if (ADL.ADL.ADL_OK != status)
                {
                    LogMessages.ReportErrorAndThrowException("ADL_PowerXpress_ActiveGPU_Set " + target + " failed: " + status);
                }
            }
            else
            {
                // Without the driver, the switch is only recorded in GpuStatus_Current, which
                // DoRefresh leaves alone in that mode.
                lock (LockCCAA) { GpuStatus_Current.SetValue(target); }
            }
            Refresh();
        }

        #endregion

        internal static int ToADLGpu(GpuAssignment gpu)
        {
            // Every value except Integrated maps to the discrete GPU; TransitGPU passes only
            // Discrete or Integrated.
            return GpuAssignment.Integrated == gpu ? ADL.ADL.ADL_DL_POWERXPRESS_GPU_INTEGRATED : ADL.ADL.ADL_DL_POWERXPRESS_GPU_DISCRETE;
        }

        internal static GpuAssignment FromADLGpu(int gpu)
        {
            // A driver value that is neither GPU becomes None.
            return ADL.ADL.ADL_DL_POWERXPRESS_GPU_INTEGRATED == gpu ? GpuAssignment.Integrated
                : ADL.ADL.ADL_DL_POWERXPRESS_GPU_DISCRETE == gpu ? GpuAssignment.Discrete : GpuAssignment.None;
        }

        internal static PXScheme FromADLScheme(int scheme)
        {
            // A driver value that is neither scheme becomes None.
            return ADL.ADL.ADL_PX_SCHEME_FIXED == scheme ? PXScheme.Fixed : ADL.ADL.ADL_PX_SCHEME_DYNAMIC == scheme ? PXScheme.Dynamic : PXScheme.None;
        }

        #region Overridables

        /// <summary>
        /// Reads the scheme and the active GPU from the driver (without it, they stay as they were), and the switching
        /// settings.
        /// </summary>
        protected override void DoRefresh()
        {
            // Settings are read first and fall back to the defaults, so a removed setting returns
            // to its default on the next refresh.
            AutoSwitchingDC_Current.SetValue(SettingOr("AutoSwitchingDC", AutoSwitchingDC_Default.Value.Value));
            AutoSwitchingAC_Current.SetValue(SettingOr("AutoSwitchingAC", AutoSwitchingAC_Default.Value.Value));
            GpuAssignmentDC_Current.SetValue(SettingOr("GpuAssignmentDC", GpuAssignmentDC_Default.Value.Value));
            GpuAssignmentAC_Current.SetValue(SettingOr("GpuAssignmentAC", GpuAssignmentAC_Default.Value.Value));
            if (!NullDriver)
            {
                int index = Adapter.SAdapter.Index;
                int range = 0, current = 0, defaultScheme = 0, gpu = 0;
                // Each driver value is taken only when its call returns ADL_OK; on failure, the
                // previous value stays.
                if (ADL.ADL.ADL_OK == ADL.ADL.ADL_PowerXpress_Scheme_Get(index, ref range, ref current, ref defaultScheme))
                {
                    PXScheme_Current.SetValue(FromADLScheme(current));
                    PXScheme_Default.SetValue(FromADLScheme(defaultScheme));
                }
                if (ADL.ADL.ADL_OK == ADL.ADL.ADL_PowerXpress_ActiveGPU_Get(index, ref gpu))
                {
                    GpuStatus_Current.SetValue(FromADLGpu(gpu));
                }
            }
            // DoCancel then sets every request to the value just read, so no change is left
            // pending.
            DoCancel();
        }

        /// <summary>
        /// Writes a changed scheme and the switching settings, then reads the state back.
        /// </summary>
        protected override void DoApply()
        {
            AutoSwitching_Feature autoSwitching = S.AutoSwitchingFeature;
            GPUAssignment_Feature assignment = S.GPUAssignmentFeature;
            // All four settings are written together, from the requests, when either feature has a
            // pending change.
            if (autoSwitching.UnApplied() || assignment.UnApplied())
            {
                Settings.WriteSetting(SettingsPath, "AutoSwitchingDC", autoSwitching.AutoSwitchingToDCModeGPUOnDCControl.Requested.ToString());
                Settings.WriteSetting(SettingsPath, "AutoSwitchingAC", autoSwitching.AutoSwitchingToACModeGPUOnACControl.Requested.ToString());
                Settings.WriteSetting(SettingsPath, "GpuAssignmentDC", assignment.AssignedGPUOnDC.Requested.ToString());
                Settings.WriteSetting(SettingsPath, "GpuAssignmentAC", assignment.AssignedGPUOnAC.Requested.ToString());
            }
            if (S.PXSchemeFeature.PXScheme.UnApplied())
            {
                PXScheme requested = S.PXSchemeFeature.PXScheme.Requested;
                // Without the driver, the scheme change is only recorded. With the driver, a
                // refused write is logged, not thrown, and the DoRefresh below reads back the
                // scheme the driver kept, which drops the request.
                if (NullDriver)
                {
                    PXScheme_Current.SetValue(requested);
                }
                else if (ADL.ADL.ADL_OK != ADL.ADL.ADL_PowerXpress_Scheme_Set(Adapter.SAdapter.Index, PXScheme.Dynamic == requested ? ADL.ADL.ADL_PX_SCHEME_DYNAMIC : ADL.ADL.ADL_PX_SCHEME_FIXED))
                {
                    LogMessages.LogError("ADL_PowerXpress_Scheme_Set " + requested + " failed");
                }
            }
            // The refresh reads back the written settings and the driver state and ends with
            // DoCancel, so the requests match the new values.
            DoRefresh();
        }

        protected override void DoCancel()
        {
            // Each request goes back to its current value, which drops all pending changes.
            if (S.PXSchemeFeature.PXScheme.UnApplied()) { S.PXSchemeFeature.PXScheme.Requested = S.PXSchemeFeature.PXScheme.Current; }
            S.AutoSwitchingFeature.AutoSwitchingToDCModeGPUOnDCControl.Requested = S.AutoSwitchingFeature.AutoSwitchingToDCModeGPUOnDCControl.Current;
            S.AutoSwitchingFeature.AutoSwitchingToACModeGPUOnACControl.Requested = S.AutoSwitchingFeature.AutoSwitchingToACModeGPUOnACControl.Current;
            S.GPUAssignmentFeature.AssignedGPUOnDC.Requested = S.GPUAssignmentFeature.AssignedGPUOnDC.Current;
            S.GPUAssignmentFeature.AssignedGPUOnAC.Requested = S.GPUAssignmentFeature.AssignedGPUOnAC.Current;
        }

        protected override void DoFactory()
        {
            // DoCancel first drops pending requests, so only the defaults set below count toward
            // MadeChanges. When no default differs from the current value, nothing is applied.
            DoCancel();
            S.PXSchemeFeature.PXScheme.Requested = S.PXSchemeFeature.PXScheme.Default;
            S.AutoSwitchingFeature.AutoSwitchingToDCModeGPUOnDCControl.Requested = S.AutoSwitchingFeature.AutoSwitchingToDCModeGPUOnDCControl.Default;
            S.AutoSwitchingFeature.AutoSwitchingToACModeGPUOnACControl.Requested = S.AutoSwitchingFeature.AutoSwitchingToACModeGPUOnACControl.Default;
            S.GPUAssignmentFeature.AssignedGPUOnDC.Requested = S.GPUAssignmentFeature.AssignedGPUOnDC.Default;
            S.GPUAssignmentFeature.AssignedGPUOnAC.Requested = S.GPUAssignmentFeature.AssignedGPUOnAC.Default;
            if (MadeChanges)
            {
                DoApply();
            }
        }

        /// <summary>
        /// Takes the client's requested scheme, and the requested switching settings of a fixed-scheme client.
        /// </summary>
        protected override void DoPut(SCCAA sCCAA)
        {
            // A value that is not an SPowerXpress throws before anything is taken.
            SPowerXpress sClient = sCCAA as SPowerXpress;
            if (sClient == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("sCCAA as SPowerXpress");
            }
            S.PXSchemeFeature.PXScheme.Requested = sClient.PXSchemeFeature.PXScheme.Requested;
            SPowerXpress_Fixed sFixed = sClient as SPowerXpress_Fixed;
            if (sFixed != null)
            {
                S.AutoSwitchingFeature.AutoSwitchingToDCModeGPUOnDCControl.Requested = sFixed.AutoSwitchingFeature.AutoSwitchingToDCModeGPUOnDCControl.Requested;
                S.AutoSwitchingFeature.AutoSwitchingToACModeGPUOnACControl.Requested = sFixed.AutoSwitchingFeature.AutoSwitchingToACModeGPUOnACControl.Requested;
                S.GPUAssignmentFeature.AssignedGPUOnDC.Requested = sFixed.GPUAssignmentFeature.AssignedGPUOnDC.Requested;
                S.GPUAssignmentFeature.AssignedGPUOnAC.Requested = sFixed.GPUAssignmentFeature.AssignedGPUOnAC.Requested;
            }
        }

        protected override SCCAA DoGet()
        {
            // Clients receive a new SPowerXpress_Fixed built from S.
            return new SPowerXpress_Fixed(S);
        }

        protected override void DoPreNotify()
        {
            S.NoteChange();
            SAspect = DoGet() as SPowerXpress_Fixed;
        }

        protected override void DoDestroy()
        {
            // Releasing the binding and clearing the field makes a second DoDestroy do nothing.
            if (PowerBroadcast_ != null)
            {
                PowerBroadcast_.Dispose();
                PowerBroadcast_ = null;
            }
        }

        #endregion
    }
}
