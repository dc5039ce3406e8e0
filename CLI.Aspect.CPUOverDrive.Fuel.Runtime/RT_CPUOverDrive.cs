/*
 * Keeps CPU OverDrive in step with an ICPUOverDrive1 engine and runs its auto-clock. Check places
 * the aspect, then binds power status changes to Refresh. The constructor builds the state under
 * the lock, marks all eleven usabilities usable, and reads the engine's clocks, voltages and test
 * time once. DoRefresh copies the engine's live values, mapping the auto-clock state to a result.
 * DoApply writes unapplied engine requests and stores the switches' other values locally.
 * StartAutoTune adds a one-second timer that Poll stops once the engine is no longer running, and
 * Destroy disposes the binding and the timer.
 */
using System.Collections.Generic;
using System.Threading;
using VELVIVEX.AEM.Plugin.WinMessages.Shared;
using VELVIVEX.CLI.Aspect.CPUOverDrive.Fuel.Shared;
using VELVIVEX.CLI.Caste.Fuel.Runtime;
using VELVIVEX.CLI.Caste.Fuel.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Fuel;

namespace VELVIVEX.CLI.Aspect.CPUOverDrive.Fuel.Runtime
{
    /// <summary>
    /// Runtime side of CPU OverDrive: whether the CPU runs OverDrive's clock (off by default) and which of the clocks the
    /// Fuel engine offers (with their voltages), whether the platform has switched OverDrive off (the BrateVan switch
    /// sets that and whether the switch may be used), the clock, multiplier and voltage the CPU runs at now (read again
    /// on a power broadcast, as the power source bounds the CPU's P-states), and the engine's auto-clock: started and
    /// aborted through ICPUOverDrive, its progress and result read each second while it runs. The warning switch and
    /// the switches' usability are kept here.
    /// </summary>
    public sealed class RT_CPUOverDrive : RT_FuelAspect, ICPUOverDrive
    {
        private static readonly object MyAspectLock = new object();
        private readonly ICPUOverDrive1 Engine_;
        private readonly SCPUOverDrive S;
        /// <summary>
        /// The _C fields are the current-value handles this class writes.
        /// </summary>
        private readonly Secured<bool, Value_bool> CODControl_C, CODIsEnabled_C, Warning_C, WarningIsEnabled_C;
        private readonly Secured<int, Value_int> Progress_C, TestDuration_C, Count_C;
        private readonly Secured<bool, Value_bool> Request_C, Abort_C, DisableOD_C;
        private readonly Secured<Result, Value_result> Result_C;
        private readonly Secured<double, Value_double> Clock_C, Multiplier_C, Voltage_C, TargetClockIndex_C;
        private readonly Secured<List<double>, Value_doubleList> Clocks_C, Voltages_C;
        private PowerBroadcastBinding PowerBroadcast_;
        private Timer AutoClockPoll_;

        private RT_CPUOverDrive(HAdapter adapter, ICPUOverDrive1 engine)
            : base(SCPUOverDrive.AspectName, adapter, MyAspectLock, SFuelCaste.CasteName)
        {
            Engine_ = engine;
            ProfileControlling_ = ProfileControllingOptions.Default;
            // One usability handle per feature group, filled in the order the state constructor
            // takes them.
            Secured<Usability, Value_Usability>[] usabilities = new Secured<Usability, Value_Usability>[11];
            Secured<bool, Value_bool> codControl_D, codIsEnabled_D, warning_D, warningIsEnabled_D, request_D, abort_D, resume_C, resume_D, disableOD_D;
            Secured<Result, Value_result> result_D;
            Secured<double, Value_double> targetClockIndex_D;
            lock (LockCCAA)
            {
                S = new SCPUOverDrive(this, out Usability, out HasChanges, out HasUpdated, ProfileControlling_, NullDriver,
                    out usabilities[0], out CODControl_C, out codControl_D, out CODIsEnabled_C, out codIsEnabled_D,
                    out usabilities[1], out Warning_C, out warning_D, out WarningIsEnabled_C, out warningIsEnabled_D,
                    out usabilities[2], out Progress_C, out usabilities[3], out TestDuration_C,
                    out usabilities[4], out Request_C, out request_D, out usabilities[5], out Abort_C, out abort_D,
                    out usabilities[6], out resume_C, out resume_D, out usabilities[7], out Result_C, out result_D,
                    out usabilities[8], out Clock_C, out Multiplier_C, out Voltage_C,
                    out usabilities[9], out Clocks_C, out Voltages_C, out Count_C, out TargetClockIndex_C, out targetClockIndex_D,
                    out usabilities[10], out DisableOD_C, out disableOD_D);
                Usability.SetValue(new Usability(true));
                foreach (Secured<Usability, Value_Usability> usability in usabilities)
                {
                    usability.SetValue(new Usability(true));
                }
                // Current and default are both true, so the switches are usable until a client
                // puts false.
                CODIsEnabled_C.SetValue(true);
                codIsEnabled_D.SetValue(true);
                result_D.SetValue(Result.tsNotAvailable);
                // Clocks and voltages are copied once here and never re-read by DoRefresh.
                Clocks_C.SetValue(new List<double>(engine.Clocks));
                Voltages_C.SetValue(new List<double>(engine.Voltages));
                // Count mirrors the clock list length, so an engine offering 4 clocks gives 4.
                Count_C.SetValue(engine.Clocks.Length);
                TestDuration_C.SetValue(engine.TestSeconds);
            }
        }

        /// <summary>
        /// One CPU OverDrive aspect on an adapter whose Fuel engine offers it.
        /// </summary>
        public static CheckType Check(HAdapter adapter, string aspectFilter, List<HAspect> hAspectCreateList, List<HAspect> hAspectDestroyList)
        {
            ICPUOverDrive1 engine = Engine<ICPUOverDrive1>(adapter);
            if (engine == null)
            {
                // Nothing is placed and no binding is made.
                return CheckType.CheckType_Unknown;
            }
            RT_CPUOverDrive aspect = new RT_CPUOverDrive(adapter, engine);
            // Place's result is not used; Success is returned once an engine exists.
            Place(adapter, aspect);
            // Bound after Place, so a power status change refreshes the placed aspect.
            aspect.PowerBroadcast_ = PowerBroadcastBinding.ForStatusChange(aspect.Refresh);
            return CheckType.CheckType_Success;
        }

        public static void Cleanup()
        {
        }

        public override void Destroy()
        {
            lock (LockCCAA)
            {
                // Both are nulled after disposal, so a second Destroy does nothing.
                if (PowerBroadcast_ != null) { PowerBroadcast_.Dispose(); PowerBroadcast_ = null; }
                StopPolling();
            }
        }

        protected override SAspect State
        {
            get { return S; }
        }

        #region ICPUOverDrive

        /// <summary>
        /// Starts the engine's auto-clock and reads its progress each second until it ends.
        /// </summary>
        public bool StartAutoTune()
        {
            // The engine starts first. The timer fires 1000 ms later and then every 1000 ms, and a
            // second start while polling creates no second timer.
            Engine_.StartAutoClock();
            lock (LockCCAA)
            {
                if (AutoClockPoll_ == null) { AutoClockPoll_ = new Timer(Poll, null, 1000, 1000); }
            }
            // An immediate refresh shows the running state without waiting for the first tick.
            Refresh();
            return true;
        }

        public bool AbortAutoTune()
        {
            // The timer is not stopped here; the next Poll sees a state other than Running and
            // stops it.
            Engine_.AbortAutoClock();
            Refresh();
            return true;
        }

        /// <summary>
        /// Runs on a thread-pool thread from System.Threading.Timer.
        /// </summary>
        private void Poll(object state)
        {
            // The timer is stopped first, and one more Refresh still reads the final Finished or
            // Aborted result.
            if (AutoClockState.Running != Engine_.AutoClock)
            {
                // Taken under the lock because StartAutoTune and Destroy touch the same field.
                lock (LockCCAA) { StopPolling(); }
            }
            Refresh();
        }

        private void StopPolling()
        {
            if (AutoClockPoll_ != null) { AutoClockPoll_.Dispose(); AutoClockPoll_ = null; }
        }

        #endregion

        protected override void DoRefresh()
        {
            CODControl_C.SetValue(Engine_.Enabled);
            TargetClockIndex_C.SetValue(Engine_.TargetIndex);
            DisableOD_C.SetValue(Engine_.Disabled);
            Clock_C.SetValue(Engine_.Clock);
            Multiplier_C.SetValue(Engine_.Multiplier);
            Voltage_C.SetValue(Engine_.Voltage);
            // Read once so that Request, Abort and Result agree with each other.
            AutoClockState autoClock = Engine_.AutoClock;
            Progress_C.SetValue(Engine_.AutoClockProgress);
            Request_C.SetValue(AutoClockState.Running == autoClock);
            Abort_C.SetValue(AutoClockState.Aborted == autoClock);
            // Running maps to tsRunning, Finished to tsFinish, Aborted to tsAbort, and anything
            // else to tsNotAvailable.
            Result_C.SetValue(AutoClockState.Running == autoClock ? Result.tsRunning : AutoClockState.Finished == autoClock ? Result.tsFinish
                : AutoClockState.Aborted == autoClock ? Result.tsAbort : Result.tsNotAvailable);
            DoCancel();
        }

        protected override void DoCancel()
        {
            base.DoCancel();
            // The IsEnabled requests have no engine behind them, so cancelling resets them to
            // their current values here.
            S.EnableCOD.IsEnabled.Requested = S.EnableCOD.IsEnabled.Current;
            S.EnableODWarning.IsEnabled.Requested = S.EnableODWarning.IsEnabled.Current;
        }

        /// <summary>
        /// Also takes whether the switches may be used, which a client (the BrateVan switch) sets.
        /// </summary>
        protected override void DoPut(SCCAA clientSAspect)
        {
            base.DoPut(clientSAspect);
            SCPUOverDrive client = (SCPUOverDrive)clientSAspect;
            // The client's requested IsEnabled values for both switches are copied after the base
            // put.
            S.EnableCOD.IsEnabled.Requested = client.EnableCOD.IsEnabled.Requested;
            S.EnableODWarning.IsEnabled.Requested = client.EnableODWarning.IsEnabled.Requested;
        }

        protected override void DoApply()
        {
            // DisableOD is written before Enabled and the target index.
            if (S.DisableOD.UnApplied()) { Engine_.Disabled = S.DisableOD.Want.Requested; }
            if (S.EnableCOD.Control.UnApplied()) { Engine_.Enabled = S.EnableCOD.Control.Requested; }
            // The index is held as a double, and the int cast truncates, so 2.7 becomes 2.
            if (S.OverdriveSettings.TargetClockIndex.UnApplied()) { Engine_.TargetIndex = (int)S.OverdriveSettings.TargetClockIndex.Requested; }
            // These three values never reach the engine; the request becomes the current value
            // directly.
            CODIsEnabled_C.SetValue(S.EnableCOD.IsEnabled.Requested);
            Warning_C.SetValue(S.EnableODWarning.Control.Requested);
            WarningIsEnabled_C.SetValue(S.EnableODWarning.IsEnabled.Requested);
            // DoRefresh ends with DoCancel, so the IsEnabled requests match the current values
            // just set.
            DoRefresh();
        }

        protected override SCCAA DoGet()
        {
            return new SCPUOverDrive(S);
        }
    }
}
