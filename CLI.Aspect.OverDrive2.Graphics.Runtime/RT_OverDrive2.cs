/*
 * Runtime side of OverDrive2 for one adapter: it builds the shared SOverDrive2 state, keeps the
 * Secured values that state hands out, and fills them from the driver. Check creates the aspect
 * and places it. DoRefresh reads the temperature, clocks and limits and the stored switch. DoApply
 * writes a changed switch and then refreshes. DoCancel, DoFactory, DoPut and DoGet move the
 * requested switch between the client copy, the current value and the default. With NullDriver
 * set, no driver interface is fetched and only the fixed values set at construction are reported.
 */
using System.Collections.Generic;
using VELVIVEX.CLI.Aspect.OverDrive2.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.OverDrive2.Graphics.Runtime
{
    /// <summary>
    /// Runtime side of OverDrive2: the OverDrive switch, kept as the driver setting OverDrive2, and what the card
    /// reports through the driver's Overdrive 5 calls: its core temperature, and as a Barts part the core and
    /// memory clocks it runs (10 kHz) with the limits of their ranges.
    /// </summary>
    public sealed class RT_OverDrive2 : RT_GraphicsAspect
    {
        /// <summary>
        /// Driver setting name, read in DoRefresh and written in DoApply, with 1 for on and 0 for
        /// off.
        /// </summary>
        private const string SwitchName = "OverDrive2";
        /// <summary>
        /// Static, so every OverDrive2 aspect passes the same lock object to its base.
        /// </summary>
        private static readonly object MyAspectLock = new object();

        private readonly IDEMPMOverdrive5Settings_0703 Overdrive;
        private readonly IDEMDriverSettings_0601 DriverSettings;
        private readonly Secured<Usability, Value_Usability> OverDriveUsability, TemperatureUsability, AsicUsability;
        private readonly Secured<bool, Value_bool> OverDrive_C, OverDrive_D;
        private readonly Secured<int, Value_int> Temperature, CoreClock, CoreClockMin, CoreClockMax, MemoryClock, MemoryClockMin, MemoryClockMax;
        private readonly Secured<ASICTYPE, Value_ASICTYPE> AsicType;
        private readonly SOverDrive2 S;

        /// <summary>
        /// Private: aspects come only from Check, which supplies the driver interfaces, or null for
        /// both when running without the driver.
        /// </summary>
        private RT_OverDrive2(HAdapter adapter, IGraphicsCaste iGraphicsCaste, IGraphicsAdapter iGraphicsAdapter, bool nullDriver,
            IDEMPMOverdrive5Settings_0703 overdrive, IDEMDriverSettings_0601 driverSettings)
            : base(SOverDrive2.AspectName, adapter, MyAspectLock, SGraphicsCaste.CasteName, iGraphicsCaste, iGraphicsAdapter, true, false)
        {
            NullDriver = nullDriver;
            Overdrive = overdrive;
            DriverSettings = driverSettings;
            // The state and its Secured values are built and first set while LockCCAA is held.
            lock (LockCCAA)
            {
                S = new SOverDrive2(this, out Usability, out HasChanges, out HasUpdated, ProfileControlling_, nullDriver,
                    out OverDriveUsability, out OverDrive_C, out OverDrive_D, out TemperatureUsability, out Temperature,
                    out AsicUsability, out AsicType, out CoreClock, out CoreClockMin, out CoreClockMax, out MemoryClock, out MemoryClockMin, out MemoryClockMax);
                // One Usability object marks the aspect and all three features as usable.
                Usability usability = new Usability(true);
                Usability.SetValue(usability);
                OverDriveUsability.SetValue(usability);
                TemperatureUsability.SetValue(usability);
                AsicUsability.SetValue(usability);
                // The default switch is off, so DoFactory requests off.
                OverDrive_D.SetValue(false);
                // The processor kind is fixed to ASICTYPE.Barts here, and DoRefresh never changes
                // it.
                AsicType.SetValue(ASICTYPE.Barts);
            }
        }

        /// <summary>
        /// One OverDrive2 aspect on an adapter whose driver offers it, or on any adapter that the user setting
        /// NullDriver runs without the driver.
        /// </summary>
        public static CheckType Check(HAdapter adapter, string aspectFilter, List<HAspect> hAspectCreateList, List<HAspect> hAspectDestroyList)
        {
            IGraphicsAdapter iGraphicsAdapter;
            IGraphicsCaste iGraphicsCaste;
            bool nullDriver;
            // Any adapter the aspect doesn't belong to gets CheckType_Unknown and no aspect.
            if (!Belongs(adapter, SOverDrive2.AspectName, out iGraphicsAdapter, out iGraphicsCaste, out nullDriver))
            {
                return CheckType.CheckType_Unknown;
            }
            // With nullDriver both interfaces are null; otherwise each comes from G.GetIDEMI by
            // its type name, and the as cast gives null if the object found is of another type.
            RT_OverDrive2 aspect = new RT_OverDrive2(adapter, iGraphicsCaste, iGraphicsAdapter, nullDriver,
                nullDriver ? null : G.GetIDEMI(typeof(IDEMPMOverdrive5Settings_0703).ToString()) as IDEMPMOverdrive5Settings_0703,
                nullDriver ? null : G.GetIDEMI(typeof(IDEMDriverSettings_0601).ToString()) as IDEMDriverSettings_0601);
            // Place returns the check result for the new aspect.
            return Place(adapter, aspect);
        }

        public static void Cleanup()
        {
        }

        #region Overridables

        protected override void DoRefresh()
        {
            if (!NullDriver)
            {
                // activity and voltage are filled only by GetOD5Activity; temperature, offset and
                // enabled start at 0 because they are passed by ref.
                int index = Adapter.SAdapter.Index, activity, voltage, temperature = 0, offset = 0, enabled = 0;
                string udid = Adapter.SAdapter.UDID;
                ODParameters parameters = new ODParameters();
                List<ODPerformanceLevel> defaults, current;
                ODPerformanceLevel inUse;
                bool activityReported = false;
                // The three calls run in order and && stops at the first nonzero result, skipping
                // the rest; nothing is set unless all three return 0, so on failure the old
                // figures stay.
                if (0 == Overdrive.GetOD5TemperatureAndOffset(index, udid, ref temperature, ref offset)
                    && 0 == Overdrive.GetOD5ParameterInfo(index, udid, ref parameters, out defaults, out current, ref activityReported)
                    && 0 == Overdrive.GetOD5Activity(index, udid, out inUse, out activity, out voltage))
                {
                    Temperature.SetValue(temperature);
                    // The running clocks come from the performance level in use; the limits come
                    // from the parameter ranges.
                    CoreClock.SetValue(inUse.CoreClock);
                    CoreClockMin.SetValue(parameters.CoreClockRange.Min);
                    CoreClockMax.SetValue(parameters.CoreClockRange.Max);
                    MemoryClock.SetValue(inUse.MemoryClock);
                    MemoryClockMin.SetValue(parameters.MemoryClockRange.Min);
                    MemoryClockMax.SetValue(parameters.MemoryClockRange.Max);
                }
                else
                {
                    LogMessages.LogError("OverDrive2: the card's clocks could not be read");
                }
                // The switch reads on only when Get returns 0 and enabled is nonzero, so a failed
                // read reports off.
                OverDrive_C.SetValue(0 == DriverSettings.Get(index, SwitchName, ref enabled) && 0 != enabled);
            }
            // Any unapplied request is dropped, in NullDriver mode too, so after a refresh the
            // requested switch equals the current one.
            DoCancel();
        }

        protected override void DoApply()
        {
            // Set is called only for a changed switch with a driver present; && keeps the null
            // DriverSettings of NullDriver mode from being used.
            if (S.OverDrive.Control.UnApplied() && !NullDriver
                && 0 != DriverSettings.Set(Adapter.SAdapter.Index, SwitchName, S.OverDrive.Control.Requested ? 1 : 0))
            {
                LogMessages.LogError("OverDrive2: the driver refused the switch");
            }
            // The refresh reads the switch back, and DoCancel inside it resets the request, so a
            // refused switch falls back to what the driver holds.
            DoRefresh();
        }

        protected override void DoCancel()
        {
            // Brings the request back to the current value only when the two differ.
            if (S.OverDrive.Control.UnApplied()) { S.OverDrive.Control.Requested = S.OverDrive.Control.Current; }
        }

        protected override void DoFactory()
        {
            DoCancel();
            // After the cancel, the request becomes the default, which the constructor set to off.
            S.OverDrive.Control.Requested = S.OverDrive.Control.Default;
            // DoApply, and the refresh inside it, run only when MadeChanges holds.
            if (MadeChanges)
            {
                DoApply();
            }
        }

        protected override void DoPut(SCCAA sCCAA)
        {
            SOverDrive2 client = sCCAA as SOverDrive2;
            // A missing or wrongly typed state ends in ReportNullArgumentAndThrowException.
            if (client == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("sCCAA as SOverDrive2");
            }
            // Only the requested switch is taken from the client; the reported figures in its copy
            // are ignored.
            S.OverDrive.Control.Requested = client.OverDrive.Control.Requested;
        }

        protected override SCCAA DoGet()
        {
            // The client gets a copy built by the copy constructor, never the runtime's own state.
            return new SOverDrive2(S);
        }

        protected override void DoPreNotify()
        {
            // NoteChange runs before the copy is taken, so SAspect holds the state as it is after
            // the note.
            S.NoteChange();
            SAspect = DoGet() as SAspect;
        }

        protected override void DoDestroy()
        {
        }

        #endregion
    }
}
