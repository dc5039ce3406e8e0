using System;
using System.Collections.Generic;
using VELVIVEX.CLI.Aspect.OverDrive3.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.OverDrive3.Graphics.Runtime
{
    /// <summary>
    /// Runtime side of OverDrive3: the core and memory clocks of the card's highest performance level (the
    /// driver's Overdrive 5 levels, in 10 kHz; from the card's own clock up), the clocks it runs now, its
    /// temperature, and two switches kept as driver settings: OverDrive for 3D applications only (Enable3D) and
    /// at logon (EnableLogon). The clocks take a request other than the card's own only after the user accepted
    /// the warning (Unlock keeps its time, per user, as the clocks' user agreement). Clocks applied can be restored (Revert) until they are kept; a test apply
    /// (Apply(true, ...)) tries them on the loaded card, and GetTestResult tells whether the card held them.
    /// </summary>
    public sealed class RT_OverDrive3 : RT_GraphicsAspect, IAspect_OverDrive3
    {
        private static readonly object MyAspectLock = new object();
        private static readonly string[] UserSettingsPath = { "Runtime", "Graphics", SOverDrive3.AspectName };
        private const string UserAgreementName = "UserAgreement";

        private readonly IDEMPMOverdrive5Settings_0703 Overdrive;
        private readonly IDEMDriverSettings_0601 DriverSettings;
        private readonly Secured<bool, Value_bool> Enable3D_C, Enable3D_D, EnableLogon_C, EnableLogon_D, AutoClockConfig, Accelerated3D;
        private readonly Secured<int, Value_int> Temperature_C, CoreClock_C, CoreClock_D, CoreClock_Actual, CoreClock_Min, CoreClock_Max, CoreClock_Step;
        private readonly Secured<int, Value_int> MemoryClock_C, MemoryClock_D, MemoryClock_Actual, MemoryClock_Min, MemoryClock_Max, MemoryClock_Step;
        private readonly Secured<string, Value_string> CoreClock_Agreement, MemoryClock_Agreement;
        private readonly Secured<Usability, Value_Usability>[] Usabilities = new Secured<Usability, Value_Usability>[7];
        private readonly SOverDrive3 S;
        /// <summary>The settings before the clocks applied last, while they can be restored.</summary>
        private PREOD3SETTINGS Previous;
        private bool TestPassed;
        /// <summary>The highest level as written last.</summary>
        private ODPerformanceLevel Written;

        private RT_OverDrive3(HAdapter adapter, IGraphicsCaste iGraphicsCaste, IGraphicsAdapter iGraphicsAdapter, bool nullDriver,
            IDEMPMOverdrive5Settings_0703 overdrive, IDEMDriverSettings_0601 driverSettings)
            : base(SOverDrive3.AspectName, adapter, MyAspectLock, SGraphicsCaste.CasteName, iGraphicsCaste, iGraphicsAdapter, true, false)
        {
            NullDriver = nullDriver;
            Overdrive = overdrive;
            DriverSettings = driverSettings;
            lock (LockCCAA)
            {
                S = new SOverDrive3(this, out Usability, out HasChanges, out HasUpdated, ProfileControlling_, nullDriver,
                    out Enable3D_C, out Enable3D_D, out EnableLogon_C, out EnableLogon_D, out Temperature_C,
                    out CoreClock_C, out CoreClock_D, out CoreClock_Actual, out CoreClock_Min, out CoreClock_Max, out CoreClock_Step, out CoreClock_Agreement,
                    out MemoryClock_C, out MemoryClock_D, out MemoryClock_Actual, out MemoryClock_Min, out MemoryClock_Max, out MemoryClock_Step, out MemoryClock_Agreement,
                    out AutoClockConfig, out Accelerated3D,
                    out Usabilities[0], out Usabilities[1], out Usabilities[2], out Usabilities[3], out Usabilities[4], out Usabilities[5], out Usabilities[6]);
                Usability usability = new Usability(true);
                Usability.SetValue(usability);
                foreach (Secured<Usability, Value_Usability> feature in Usabilities)
                {
                    feature.SetValue(usability);
                }
                AutoClockConfig.SetValue(true);
                Accelerated3D.SetValue(true);
                Enable3D_D.SetValue(false);
                EnableLogon_D.SetValue(false);
            }
        }

        /// <summary>
        /// One OverDrive3 aspect on an adapter whose driver offers it, or on any adapter that the user setting
        /// NullDriver runs without the driver.
        /// </summary>
        public static CheckType Check(HAdapter adapter, string aspectFilter, List<HAspect> hAspectCreateList, List<HAspect> hAspectDestroyList)
        {
            IGraphicsAdapter iGraphicsAdapter;
            IGraphicsCaste iGraphicsCaste;
            bool nullDriver;
            if (!Belongs(adapter, SOverDrive3.AspectName, out iGraphicsAdapter, out iGraphicsCaste, out nullDriver))
            {
                return CheckType.CheckType_Unknown;
            }
            RT_OverDrive3 aspect = new RT_OverDrive3(adapter, iGraphicsCaste, iGraphicsAdapter, nullDriver,
                nullDriver ? null : G.GetIDEMI(typeof(IDEMPMOverdrive5Settings_0703).ToString()) as IDEMPMOverdrive5Settings_0703,
                nullDriver ? null : G.GetIDEMI(typeof(IDEMDriverSettings_0601).ToString()) as IDEMDriverSettings_0601);
            return Place(adapter, aspect);
        }

        public static void Cleanup()
        {
        }

        #region IAspect_OverDrive3

        /// <summary>
        /// Applies the requested clocks and switches; a test keeps no settings to restore and tells, through
        /// GetTestResult, whether the card still runs the clocks afterwards. Returns whether the driver took them.
        /// </summary>
        public bool Apply(bool isTest_, bool noRevert_)
        {
            bool applied;
            lock (LockCCAA)
            {
                applied = Write(!isTest_ && !noRevert_);
                DoRefresh();
                TestPassed = applied && S.CoreClock.Control.Current == Written.CoreClock && S.MemoryClock.Control.Current == Written.MemoryClock;
            }
            ChangeAndNotify();
            return applied;
        }

        public bool GetTestResult()
        {
            lock (LockCCAA) { return TestPassed; }
        }

        /// <summary>The user accepted the warning at that time: the clocks take requests from now on (a change the page follows).</summary>
        public void Unlock(DateTime dateTime_)
        {
            lock (LockCCAA)
            {
                Settings.WriteSetting(UserSettingsPath, UserAgreementName, dateTime_.ToString());
                DoRefresh();
                HasChanges.Dirty = true;
            }
            ChangeAndNotify();
        }

        #endregion

        /// <summary>Reads the highest level and the level in use, the ranges, the temperature and the switches.</summary>
        protected override void DoRefresh()
        {
            string agreement = Settings.ReadSetting(UserSettingsPath, UserAgreementName) ?? DateTime.MinValue.ToString();
            CoreClock_Agreement.SetValue(agreement);
            MemoryClock_Agreement.SetValue(agreement);
            if (!NullDriver)
            {
                int index = Adapter.SAdapter.Index, activity = 0, voltage, temperature = 0, offset = 0;
                string udid = Adapter.SAdapter.UDID;
                ODParameters parameters = new ODParameters();
                List<ODPerformanceLevel> defaults, current;
                ODPerformanceLevel inUse;
                bool activityReported = false;
                // the temperature first: a card that hangs at its clocks is recovered to its defaults then
                if (0 == Overdrive.GetOD5TemperatureAndOffset(index, udid, ref temperature, ref offset)
                    && 0 == Overdrive.GetOD5ParameterInfo(index, udid, ref parameters, out defaults, out current, ref activityReported)
                    && 0 == Overdrive.GetOD5Activity(index, udid, out inUse, out activity, out voltage))
                {
                    Set(CoreClock_Min, CoreClock_Max, CoreClock_Step, defaults[defaults.Count - 1].CoreClock, parameters.CoreClockRange);
                    Set(MemoryClock_Min, MemoryClock_Max, MemoryClock_Step, defaults[defaults.Count - 1].MemoryClock, parameters.MemoryClockRange);
                    CoreClock_C.SetValue(current[current.Count - 1].CoreClock);
                    CoreClock_D.SetValue(defaults[defaults.Count - 1].CoreClock);
                    MemoryClock_C.SetValue(current[current.Count - 1].MemoryClock);
                    MemoryClock_D.SetValue(defaults[defaults.Count - 1].MemoryClock);
                    CoreClock_Actual.SetValue(inUse.CoreClock);
                    MemoryClock_Actual.SetValue(inUse.MemoryClock);
                    Temperature_C.SetValue(temperature);
                }
                else
                {
                    LogMessages.LogError("OverDrive3: the card's clocks could not be read");
                }
                Enable3D_C.SetValue(Read(S.Enable3D.InstanceName));
                EnableLogon_C.SetValue(Read(S.EnableLogon.InstanceName));
            }
            DoCancel();
        }

        /// <summary>OverDrive raises a clock from the card's own (its default) up to the top of its range.</summary>
        private static void Set(Secured<int, Value_int> min, Secured<int, Value_int> max, Secured<int, Value_int> step, int stock, ODParameterRange range)
        {
            min.SetValue(stock);
            max.SetValue(range.Max);
            step.SetValue(range.Step);
        }

        private bool Read(string name)
        {
            int value = 0;
            return 0 == DriverSettings.Get(Adapter.SAdapter.Index, name, ref value) && 0 != value;
        }

        /// <summary>
        /// Writes the requested clocks into the highest level (its voltage as it is) and the switches; with
        /// keepPrevious the settings before are kept, so that they can be restored.
        /// </summary>
        private bool Write(bool keepPrevious)
        {
            if (NullDriver)
            {
                return true;
            }
            if (keepPrevious && (S.CoreClock.Control.UnApplied() || S.MemoryClock.Control.UnApplied()))
            {
                Previous = new PREOD3SETTINGS
                {
                    preCoreClock = S.CoreClock.Control.Current, preMaxCoreClock = S.CoreClock.Control.MaxLimit,
                    preMemoryClock = S.MemoryClock.Control.Current, preMaxMemoryClock = S.MemoryClock.Control.MaxLimit,
                    preEnabled3D = S.Enable3D.Control.Current, preEnabledLogon = S.EnableLogon.Control.Current,
                };
            }
            return WriteClocks(S.CoreClock.Control.Requested, S.MemoryClock.Control.Requested)
                & 0 == DriverSettings.Set(Adapter.SAdapter.Index, S.Enable3D.InstanceName, S.Enable3D.Control.Requested ? 1 : 0)
                & 0 == DriverSettings.Set(Adapter.SAdapter.Index, S.EnableLogon.InstanceName, S.EnableLogon.Control.Requested ? 1 : 0);
        }

        private bool WriteClocks(int coreClock, int memoryClock)
        {
            int index = Adapter.SAdapter.Index;
            string udid = Adapter.SAdapter.UDID;
            ODParameters parameters = new ODParameters();
            List<ODPerformanceLevel> defaults, levels;
            bool activityReported = false;
            if (0 != Overdrive.GetOD5ParameterInfo(index, udid, ref parameters, out defaults, out levels, ref activityReported))
            {
                return false;
            }
            // the driver takes clocks on the steps of its ranges
            ODPerformanceLevel highest = levels[levels.Count - 1];
            highest.CoreClock = OnStep(coreClock, parameters.CoreClockRange);
            highest.MemoryClock = OnStep(memoryClock, parameters.MemoryClockRange);
            levels[levels.Count - 1] = Written = highest;
            int result = Overdrive.SetOD5PerformanceLevels(index, udid, levels);
            if (0 != result)
            {
                LogMessages.LogError("OverDrive3: the driver refused the clocks " + coreClock + " and " + memoryClock + ": " + result);
            }
            return 0 == result;
        }

        private static int OnStep(int clock, ODParameterRange range)
        {
            return range.Step > 0 ? range.Min + (clock - range.Min) / range.Step * range.Step : clock;
        }

        #region Overridables

        protected override void DoApply()
        {
            Write(true);
            DoRefresh();
        }

        protected override void DoCancel()
        {
            if (S.Enable3D.Control.UnApplied()) { S.Enable3D.Control.Requested = S.Enable3D.Control.Current; }
            if (S.EnableLogon.Control.UnApplied()) { S.EnableLogon.Control.Requested = S.EnableLogon.Control.Current; }
            if (S.CoreClock.Control.UnApplied()) { S.CoreClock.Control.Requested = S.CoreClock.Control.Current; }
            if (S.MemoryClock.Control.UnApplied()) { S.MemoryClock.Control.Requested = S.MemoryClock.Control.Current; }
        }

        protected override void DoFactory()
        {
            DoCancel();
            S.Enable3D.Control.Requested = S.Enable3D.Control.Default;
            S.EnableLogon.Control.Requested = S.EnableLogon.Control.Default;
            S.CoreClock.Control.Requested = S.CoreClock.Control.Default;
            S.MemoryClock.Control.Requested = S.MemoryClock.Control.Default;
            if (MadeChanges)
            {
                DoApply();
            }
        }

        protected override void DoPut(SCCAA sCCAA)
        {
            SOverDrive3 client = sCCAA as SOverDrive3;
            if (client == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("sCCAA as SOverDrive3");
            }
            S.Enable3D.Control.Requested = client.Enable3D.Control.Requested;
            S.EnableLogon.Control.Requested = client.EnableLogon.Control.Requested;
            S.CoreClock.Control.Requested = client.CoreClock.Control.Requested;
            S.MemoryClock.Control.Requested = client.MemoryClock.Control.Requested;
        }

        protected override bool DoIsRestoreAvailable()
        {
            return Previous != null;
        }

        /// <summary>Puts back the clocks and switches that were set before the clocks applied last.</summary>
        protected override void DoRevert()
        {
            if (Previous != null)
            {
                S.CoreClock.Control.Requested = Previous.preCoreClock;
                S.MemoryClock.Control.Requested = Previous.preMemoryClock;
                S.Enable3D.Control.Requested = Previous.preEnabled3D;
                S.EnableLogon.Control.Requested = Previous.preEnabledLogon;
                Previous = null;
                Write(false);
                DoRefresh();
            }
        }

        protected override bool DoRestore()
        {
            bool available = Previous != null;
            DoRevert();
            return available;
        }

        protected override void DoKeep()
        {
            Previous = null;
        }

        protected override SCCAA DoGet()
        {
            return new SOverDrive3(S);
        }

        protected override void DoPreNotify()
        {
            S.NoteChange();
            SAspect = DoGet() as SAspect;
        }

        protected override void DoDestroy()
        {
        }

        #endregion
    }
}
