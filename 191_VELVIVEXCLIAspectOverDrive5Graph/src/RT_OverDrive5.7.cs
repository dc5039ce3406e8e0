using System.Collections.Generic;
using System.Threading;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.ADL.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Shared;
using VELVIVEX.CLI.Aspect.BrateVan.Platform.Shared;
using VELVIVEX.AEM.Plugin.GD.Shared;
using VELVIVEX.AEM.Plugin.WinMessages.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared;

namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Runtime
{
    internal sealed partial class RT_OverDrive5 : RT_GraphicsAspect
    {
        #region Data accessor methods
        /// <summary>
        /// The range and both level lists are always filled with the same fixed values; only the
        /// return code, OK when NullDriver is set and -1 otherwise, tells the caller whether to use
        /// them.
        /// </summary>
        private int GetOD5ParameterInfo(int demAdapterIndex, string adapterUDID, ref ODParameters ODRange, out List<ODPerformanceLevel> ODCurrentPerformanceLevel, out List<ODPerformanceLevel> ODDefaultPerformanceLevel, ref bool activeReportSupported)
        {
            ODParameters range = new ODParameters();
            range.CoreClockRange.Min = 10000;
            range.CoreClockRange.Max = 99999;
            range.CoreClockRange.Step = 500;
            range.MemoryClockRange.Min = 10000;
            range.MemoryClockRange.Max = 99999;
            range.MemoryClockRange.Step = 500;
            range.CoreVoltageRange.Min = 1000;
            range.CoreVoltageRange.Max = 5000;
            range.CoreVoltageRange.Step = 100;
            // Current and default lists hold the same three levels, so any comparison between them
            // finds no change.
            List<ODPerformanceLevel> ODCurrent = new List<ODPerformanceLevel>();
            ODPerformanceLevel level = new ODPerformanceLevel();
            level.CoreClock = 15000;
            level.MemoryClock = 15000;
            level.CoreVoltage = 1200;
            ODCurrent.Add(level);
            level.CoreClock = 30000;
            level.MemoryClock = 30000;
            level.CoreVoltage = 1200;
            ODCurrent.Add(level);
            level.CoreClock = 40000;
            level.MemoryClock = 40000;
            level.CoreVoltage = 1200;
            ODCurrent.Add(level);
            List<ODPerformanceLevel> ODDefault = new List<ODPerformanceLevel>();
            level.CoreClock = 15000;
            level.MemoryClock = 15000;
            level.CoreVoltage = 1200;
            ODDefault.Add(level);
            level.CoreClock = 30000;
            level.MemoryClock = 30000;
            level.CoreVoltage = 1200;
            ODDefault.Add(level);
            level.CoreClock = 40000;
            level.MemoryClock = 40000;
            level.CoreVoltage = 1200;
            ODDefault.Add(level);

            ODRange = range;
            ODCurrentPerformanceLevel = ODCurrent;
            ODDefaultPerformanceLevel = ODDefault;
            activeReportSupported = true;

            // The out values are written before this check, so they hold data even when -1 is
            // returned.
            return NullDriver ? ADL.ADL_OK : -1;
        }

        private int GetOD5Activity(int demAdapterIndex, string adapterUDID, ref ODPerformanceLevel dynamicPeformanceData, ref int currentActivityPercent, ref int currentPerformanceLevel)
        {
            dynamicPeformanceData.CoreClock = 13000;
            dynamicPeformanceData.MemoryClock = 23000;
            dynamicPeformanceData.CoreVoltage = 1200;
            currentActivityPercent = 20;
            currentPerformanceLevel = 1;

            return NullDriver ? ADL.ADL_OK : -1;
        }

        private int GetOD5TemperatureAndOffset(int demAdapterIndex, string adapterUDID, ref int temperature, ref int temperatureOffset)
        {
            temperature = 50000;
            temperatureOffset = 0;

            return NullDriver ? ADL.ADL_OK : -1;
        }
        #endregion Data accessor methods

        #region Fan data accessor methods
        /// <summary>
        /// Always returns a single fan entry with read and write support.
        /// </summary>
        private int GetFanSpeedInfo(int demAdapterIndex, string adapterUDID, out List<FanSpeedInfo> FanSpeedInfoData)
        {
            FanSpeedInfoData = new List<FanSpeedInfo>();
            FanSpeedInfo info = new FanSpeedInfo();
            info.CurrentSpeed = 50;
            info.DefaultSpeed = 50;
            info.MaxSpeed = 100;
            info.MinSpeed = 0;
            info.ReadSupport = true;
            info.SpeedControlMode = 0;
            info.speedType = 0;
            info.WriteSupport = true;
            FanSpeedInfoData.Add(info);

            return NullDriver ? ADL.ADL_OK : -1;
        }

        /// <summary>
        /// Unlike the other readers this always returns OK, whether or not NullDriver is set.
        /// </summary>
        private int GetMultiVPUInfo(int demAdapterIndex, ref MultiVPUInfoStruct multiVPUInfo)
        {
            multiVPUInfo.CurrentSlaveIndex = 2;
            multiVPUInfo.Supported = true;
            multiVPUInfo.CurrentStatus = true;
            return ADL.ADL_OK;
        }
        #endregion Fan data accessor methods

        #region Policy change methods
        /// <summary>
        /// Nothing is written; only the return code depends on NullDriver.
        /// </summary>
        private int SetOD5PerformanceLevels(int demAdapterIndex, string adapterUDID, List<ODPerformanceLevel> performanceLevel)
        {
            return NullDriver ? ADL.ADL_OK : -1;
        }

        private int SetFanSpeed(int demAdapterIndex, string adapterUDID, int speedType, int speedValue)
        {
            return NullDriver ? ADL.ADL_OK : -1;
        }
        #endregion Policy changing methods

        #region XTRE methods
        // Function to get event Counter
        private int GetOD5CountOfEvent(int demAdapterIndex, string adapterUDID, int eventcounterType, ref int eventCount)
        {
            // Always reports zero events and OK.
            eventCount = 0;
            return ADL.ADL_OK;
        }
        #endregion XTRE methods

        #region SW Checker (Too Hot)
        /// <summary>
        /// Always returns OK and changes nothing.
        /// </summary>
        private int SetPMFeatureSettings(int demAdapterIndex, string adapterUDID, int featureID, bool featureEnabled)
        {
            return ADL.ADL_OK;
        }
        #endregion SW Checker (Too Hot)

        #region GPA Enums

        /// <summary>
        /// The resume switch compares these values with the saved phase as integers, so reordering
        /// or inserting members changes what a stored phase means.
        /// </summary>
        private enum AutoTunePhase
        {
            Starting,
            SettingToDefault,
            SettingCoreVoltageToMax,
            TestingCoreClock,
            TestingMemoryClock,
            TestingCoreVoltage,
            Exiting,
        }

        /// <summary>
        /// MultiTest is used while stepping through the tuning phases, TestOnce for a single manual
        /// test.
        /// </summary>
        private enum TestMode
        {
            MultiTest,
            TestOnce,
        }
        #endregion

        #region AutoTune / AutoTest / Stress
        private void DoAutoTuneTest()
        {
            autoTuneTestThread_ = new Thread(new ThreadStart(DoAutoTuneTestThread));
            autoTuneTestThread_.Start();
        }

        private void DoAutoTuneResume()
        {
            Thread autoTuneResumeThread_ = new Thread(new ThreadStart(DoAutoTuneResumeThread));
            autoTuneResumeThread_.Start();
        }

        private void DoAutoTuneAbort()
        {
            // The flag is set before the test engine is killed so the phase checks in the running
            // pass stop at the next step.
            AbortFlag_ = true;
            ForceToKillTestEngineer();
            DeleteLKGKey();
            isAutoTuneTesting_ = false;
            AutoTuneError_ = false;
        }

        /// <summary>
        /// A background thread, so it does not keep the process alive on exit.
        /// </summary>
        private void DoTestOnce()
        {
            Thread autoTestThread_ = new Thread(new ThreadStart(DoTestOnceThread));
            autoTestThread_.IsBackground = true;
            autoTestThread_.Start();
        }

        private void DoTestOnceAbort()
        {
            ForceToKillTestEngineer();
        }

        private void DoAutoTuneTestThread()
        {
            // Guards against starting a second pass while one is running; the flag is cleared only
            // when the pass finishes.
            if (!isAutoTuneTesting_)
            {
                isAutoTuneTesting_ = true;
                // The semaphore starts with no count, so a wait on it blocks until something
                // releases it; each pass gets a new one.
                ComponentApplySemaphore_ = new Semaphore(0, int.MaxValue);
                ForceToKillTestEngineer();
                SOverDrive5 d = Get() as SOverDrive5;
                CurrentSelectedToBeTestedIndex_ = 0;
                NumberOfSelectedGPUs_ = 0;
                SelectedGPUList_ = new List<int>();
                SelectedGPUMVPUTypeList_ = new List<int>();
                SelectedGPUMasterList_ = new List<int>();
                SelectedGPUMasterNumberSlaveList_ = new List<int>();

                // The first loop only records the selected GPUs and their master and slave data;
                // testing happens in the second loop.
                for (int i = 0; i < NumberOfGPUs_; i++)
                {
                    if (d.GetAutoTuneRequest(i).Want.Requested)
                    {
                        NumberOfSelectedGPUs_++;
                        SelectedGPUList_.Add(i);
                        SelectedGPUMVPUTypeList_.Add(GetGPUMVPUType(d, i));
                        SelectedGPUMasterList_.Add(d.GetMasterGPU(i));
                        if (d.GetMasterGPU(i) >= 0)
                            SelectedGPUMasterNumberSlaveList_.Add(d.GetSlaveGPUs(d.GetMasterGPU(i)).Length);
                        else SelectedGPUMasterNumberSlaveList_.Add(0);
                    }
                }

                for (int i = 0; (i < NumberOfGPUs_) && !AbortFlag_; i++)
                {
                    CurrentGPUIndex_ = i;
                    if (d.GetAutoTuneRequest(i).Want.Requested)
                    {
                        // Only the level at Current - 1 is tuned; with Current 3 that is level 2.
                        HighestPerformanceLevel_ = d.GetPerformanceLevel(CurrentGPUIndex_).Value.Current - 1;
                        AutoTuneTestOneGPU();

                        CurrentSelectedToBeTestedIndex_++;
                    }
                }

                isAutoTuneTesting_ = false;
            }
        }

        /// <summary>
        /// Returns 1 for the master, 0 when the index is listed among the slaves and -1 otherwise,
        /// including non-MVPU cards.
        /// </summary>
        private int GetGPUMVPUType(SOverDrive5 s, int GPUIndexInput)
        {
            int GPUMVPUType = -1;
            if (s.GetMasterGPU(GPUIndexInput) >= 0) // MVPU case
            {
                if (GPUIndexInput == s.GetMasterGPU(GPUIndexInput))
                    GPUMVPUType = 1;
                else
                {
                    int[] SlaveList = s.GetSlaveGPUs(GPUIndexInput);
                    foreach (int ii in SlaveList)
                    {
                        if (GPUIndexInput == ii)
                        {
                            GPUMVPUType = 0;
                            break;
                        }
                    }
                }
            }
            return GPUMVPUType;
        }
        private void AutoTuneTestOneGPU()
        {
            SetOverdriverTestFlag(CurrentGPUIndex_, true);
            CurrentPhase_ = AutoTunePhase.Starting;
            if (!AbortFlag_)
                SetDefaultState();
            if (!AbortFlag_)
                SetCoreVoltageToMax();
            if (!AbortFlag_)
                DoSCLK();
            if (!AbortFlag_)
                DoMCLK();
            if (!AbortFlag_)
                DoCoreVoltage();
            // These steps run even after an abort, so every pass ends with the end-of-test
            // command, the saved state removed and both done flags cleared.
            SendTestCommand(true);
            CurrentPhase_ = AutoTunePhase.Exiting;
            DeleteLKGKey();
            SCLKDone_ = false;
            MCLKDone_ = false;

            if (!AbortFlag_)
            {
                // Progress counts finished GPUs, so the first selected GPU reports 1.
                AutoTuneProgressC_.SetValue(CurrentSelectedToBeTestedIndex_ + 1);
                if (AutoTuneError_)
                    AutoTuneError_ = false;
            }
            HasChanges.Dirty = true;
            SetOverdriverTestFlag(CurrentGPUIndex_, false);
        }

        /// <summary>
        /// Saved values are written only to features that are available; nothing is applied when no
        /// saved record exists.
        /// </summary>
        private void UpdateCurrentSettingsWithLKG()
        {
            SOverDrive5 s = Get() as SOverDrive5;
            if (LKGSettings_.Exists)
            {
                IntegerListStepsFeature sclk = s.GetCoreClockTarget(CurrentGPUIndex_);
                if (sclk.Usability.Available)
                {
                    RequestedCoreClock_ = LKGSettings_.CoreClock;
                    sclk.GetWant(HighestPerformanceLevel_).Requested = RequestedCoreClock_;
                }

                IntegerListStepsFeature mclk = s.GetMemoryClockTarget(CurrentGPUIndex_);
                if (mclk.Usability.Available)
                {
                    RequestedMemoryClock_ = LKGSettings_.MemoryClock;
                    mclk.GetWant(HighestPerformanceLevel_).Requested = RequestedMemoryClock_;
                }

                IntegerListStepsFeature vddc = s.GetCoreVoltageTarget(CurrentGPUIndex_);
                if (vddc.Usability.Available)
                {
                    RequestedCoreVoltage_ = LKGSettings_.CoreVoltage;
                    vddc.GetWant(HighestPerformanceLevel_).Requested = RequestedCoreVoltage_;
                }

                OD5Put(s);
                ApplyandWait();
            }
        }

        private void DoAutoTuneResumeThread()
        {
            resumeStarted_ = true;

            if (LKGSettings_.Exists)
            {
                SetOverdriverTestFlag(CurrentGPUIndex_, true);
                // Initiate autotune thread
                ComponentApplySemaphore_ = new Semaphore(0, int.MaxValue);
                bool changed = false;
                isAutoTuneTesting_ = true;
                AbortFlag_ = false;
                CurrentGPUIndex_ = LKGSettings_.CurrentGPU;

                ForceToKillTestEngineer();
                SOverDrive5 d = Get() as SOverDrive5;
                // Recomputed here because a resume does not pass through DoAutoTuneTestThread.
                HighestPerformanceLevel_ = d.GetPerformanceLevel(CurrentGPUIndex_).Value.Current - 1;
                UpdateCurrentSettingsWithLKG();

                // Each case falls through with goto, so resuming from a saved phase runs that
                // phase and every later one in the same order as AutoTuneTestOneGPU.
                switch (LKGSettings_.CurrentPhase)
                {
                    case (int)AutoTunePhase.Starting:
                        if (!AbortFlag_)
                        {
                            SetDefaultState();
                            changed = true;
                        }
                        goto case (int)AutoTunePhase.SettingToDefault;

                    case (int)AutoTunePhase.SettingToDefault:
                        if (!AbortFlag_)
                        {
                            SetCoreVoltageToMax();
                            changed = true;
                        }
                        goto case (int)AutoTunePhase.SettingCoreVoltageToMax;

                    case (int)AutoTunePhase.SettingCoreVoltageToMax:
                        if (!AbortFlag_)
                        {
                            DoSCLK();
                            changed = true;
                        }
                        goto case (int)AutoTunePhase.TestingCoreClock;

                    case (int)AutoTunePhase.TestingCoreClock:
                        if (!AbortFlag_)
                        {
                            // changed is still false only when the resume begins in this phase;
                            // then the saved core clock goes through DecrementCoreClock before
                            // DoSCLK runs again.
                            if (changed == false)
                                DecrementCoreClock(LKGSettings_.CoreClock);
                            DoSCLK();
                            changed = true;
                        }
                        goto case (int)AutoTunePhase.TestingMemoryClock;

                    case (int)AutoTunePhase.TestingMemoryClock:
                        if (!AbortFlag_)
                        {
                            if (changed == false)
                                DecrementMemoryClock(LKGSettings_.MemoryClock);
                            DoMCLK();
                        }
                        goto case (int)AutoTunePhase.TestingCoreVoltage;

                    case (int)AutoTunePhase.TestingCoreVoltage:
                        // Resuming in the voltage phase only applies one step above the saved
                        // voltage and does not rerun the decrease loop; saved 1300 with step 100
                        // gives 1400.
                        if (!AbortFlag_)
                            IncrementCoreVoltage(LKGSettings_.CoreVoltage);
                        goto case (int)AutoTunePhase.Exiting;

                    // This case has no abort check, so the end-of-test command is sent even after
                    // an abort.
                    case (int)AutoTunePhase.Exiting:
                        SendTestCommand(true);
                        SCLKDone_ = false;
                        MCLKDone_ = false;
                        break;
                }
                if (!AbortFlag_)
                {
                    AutoTuneProgressC_.SetValue(CurrentSelectedToBeTestedIndex_ + 1);
                    if (AutoTuneError_)
                        AutoTuneError_ = false;
                }
                CurrentSelectedToBeTestedIndex_++;

                // After the resumed GPU, the remaining GPUs after it are tuned in order until an
                // abort.
                if (LKGSettings_.CurrentGPU < NumberOfGPUs_ - 1)
                {
                    for (int i = LKGSettings_.CurrentGPU + 1; (i < NumberOfGPUs_) && !AbortFlag_; i++)
                    {
                        CurrentGPUIndex_ = i;
                        AutoTuneTestOneGPU();
                        CurrentSelectedToBeTestedIndex_++;
                    }
                }

                isAutoTuneTesting_ = false;
                ForceToKillTestEngineer();
                SetOverdriverTestFlag(CurrentGPUIndex_, false);
            }
            else
                LKGSettings_.Exists = false;
        }

        private void DoTestOnceThread()
        {
            isManualTesting_ = true;
            SetOverdriverTestFlag(CurrentGPUIndex_, true);
            SOverDrive5 d = Get() as SOverDrive5;
            int manualTuningIndex = 0;
            AutoTuneTimer_ = new Timer(new TimerCallback(TimerEventTestOnce));
            // The timer fires first after 60 seconds and then every 60 seconds until it is
            // disposed below.
            AutoTuneTimer_.Change(60 * 1000, 60 * 1000);
            ForceToKillTestEngineer();
            ComponentApplySemaphore_ = new Semaphore(0, int.MaxValue);

            // The first GPU with a test-once request is used; if none asks, GPU 0 is tested.
            for (int gpuIndex = 0; gpuIndex < NumberOfGPUs_; gpuIndex++)
            {
                if (d.GetTestOnceRequest(gpuIndex).Want.Requested)
                {
                    manualTuningIndex = gpuIndex;
                    break;
                }
            }
            Result manualTuningResult = StartTestEngine(TestMode.TestOnce, manualTuningIndex);
            d.GetTestOnceResults(manualTuningIndex).Want.Requested = manualTuningResult;
            if (AutoTuneTimer_ != null)
                AutoTuneTimer_.Dispose();

            Put(d);

            ApplyandWait();
            isManualTesting_ = false;
            SetOverdriverTestFlag(CurrentGPUIndex_, false);
        }
        #endregion

        #region Testing stages support functions

        /// <summary>
        /// All three targets are set back to their defaults before any test, and the result is
        /// saved so a failure from here can resume.
        /// </summary>
        private void SetDefaultState()
        {
            CurrentPhase_ = AutoTunePhase.SettingToDefault;
            SOverDrive5 o5 = Get() as SOverDrive5;

            IntegerListStepsFeature vddc = o5.GetCoreVoltageTarget(CurrentGPUIndex_);
            if (vddc.Usability.Accessible != Privilege.NotAccessible)
            {
                if (vddc.Usability.Available)
                {
                    IntegerStepsProperty want = vddc.GetWant(HighestPerformanceLevel_);
                    want.Requested = (int)want.Default;
                    RequestedCoreVoltage_ = want.Requested;
                }
            }

            IntegerListStepsFeature sclk = o5.GetCoreClockTarget(CurrentGPUIndex_);
            if (sclk.Usability.Accessible != Privilege.NotAccessible)
            {
                if (sclk.Usability.Available)
                {
                    IntegerStepsProperty want = sclk.GetWant(HighestPerformanceLevel_);
                    want.Requested = (int)want.Default;
                    RequestedCoreClock_ = want.Requested;
                }
            }

            IntegerListStepsFeature mclk = o5.GetMemoryClockTarget(CurrentGPUIndex_);
            if (mclk.Usability.Accessible != Privilege.NotAccessible)
            {
                if (mclk.Usability.Available)
                {
                    IntegerStepsProperty want = mclk.GetWant(HighestPerformanceLevel_);
                    want.Requested = (int)want.Default;
                    RequestedMemoryClock_ = want.Requested;
                }
            }
            OD5Put(o5);

            SaveLKG();
        }

        /// <summary>
        /// Voltage is raised before the clock phases so clocks are stepped at the highest voltage
        /// that works; DoCoreVoltage lowers it afterwards.
        /// </summary>
        private void SetCoreVoltageToMax()
        {
            CurrentPhase_ = AutoTunePhase.SettingCoreVoltageToMax;

            // Set on max voltage
            SOverDrive5 s = Get() as SOverDrive5;
            IntegerListStepsFeature vddc = s.GetCoreVoltageTarget(CurrentGPUIndex_);
            if (vddc.Usability.Accessible != Privilege.NotAccessible)
            {
                if (vddc.Usability.Available)
                {
                    // With a zero step the lowering loop below could never reach the default, so
                    // the voltage is left as it is.
                    if (vddc.Step.Current == 0)
                    {
                        return;
                    }

                    Result result = SendTestCommand(true);
                    StartTestEngine(TestMode.MultiTest, CurrentGPUIndex_);

                    IntegerStepsProperty want = vddc.GetWant(HighestPerformanceLevel_);
                    want.Requested = s.GetCoreVoltageTarget(CurrentGPUIndex_).GetMaxList(HighestPerformanceLevel_).Current;

                    bool defaultChecked = false;
                    // If the maximum is not above the default, the default is used and the
                    // lowering loop is skipped; a maximum below the default is also logged.
                    if (want.Requested <= want.Default)
                    {
                        want.Requested = (int)want.Default;
                        defaultChecked = true;
                        if (want.Requested < want.Default)
                        {
                            LogMessages.LogError("Max is less than default");
                        }
                    }

                    RequestedCoreVoltage_ = want.Requested;
                    OD5Put(s);

                    result = SendTestCommand(false);
                    // Only an out-of-graphics-memory result lowers the voltage by a step; settings
                    // are read again each pass. Example: max 1500, default 1200, step 100 tries
                    // 1500, 1400, 1300, then 1200 once and stops.
                    while ((result == Result.fail_result_out_of_graphics_memory) && !AbortFlag_ && !defaultChecked)
                    {
                        s = Get() as SOverDrive5;
                        vddc = s.GetCoreVoltageTarget(CurrentGPUIndex_);
                        want = vddc.GetWant(HighestPerformanceLevel_);
                        want.Requested -= vddc.Step.Current;

                        // Clamping to the default also sets defaultChecked, so the default is
                        // tested at most once.
                        if (want.Requested <= want.Default)
                        {
                            want.Requested = (int)want.Default;
                            defaultChecked = true;
                        }

                        RequestedCoreVoltage_ = want.Requested;
                        OD5Put(s);
                        result = SendTestCommand(false);
                    }
                    ApplyandWait();
                }
            }
        }

        /// <summary>
        /// Lowers the voltage one step at a time and saves each level that passes as the last known
        /// good.
        /// </summary>
        private void DoCoreVoltage()
        {
            CurrentPhase_ = AutoTunePhase.TestingCoreVoltage;
            Result autoTuneStatusCoreVoltageTest = Result.noerror;

            SOverDrive5 s = Get() as SOverDrive5;
            IntegerListStepsFeature vddc = s.GetCoreVoltageTarget(CurrentGPUIndex_);
            if (vddc.Usability.Available)
            {
                // A zero step would leave the requested voltage unchanged on every pass, so the
                // decrease loop could never reach the default.
                if (vddc.Step.Current == 0)
                {
                    return;
                }

                Result result = SendTestCommand(true);
                StartTestEngine(TestMode.MultiTest, CurrentGPUIndex_);

                IntegerStepsProperty want = vddc.GetWant(HighestPerformanceLevel_);
                autoTuneStatusCoreVoltageTest = Result.noerror;
                bool defaultChecked = false;

                if (want.Requested <= want.Default)
                {
                    defaultChecked = true;
                }

                // The loop ends only when a test returns fail_result_out_of_graphics_memory, the
                // abort flag is set, or the default voltage has been tried. Example: start 1500,
                // default 1200, step 100; 1400 passes and is saved, 1300 fails, so 1400 is applied
                // again.
                while (autoTuneStatusCoreVoltageTest != Result.fail_result_out_of_graphics_memory && !AbortFlag_ && !defaultChecked)
                {
                    want.Requested -= vddc.Step.Current;

                    if (want.Requested <= want.Default)
                    {
                        want.Requested = (int)want.Default;
                        defaultChecked = true;
                    }

                    RequestedCoreVoltage_ = want.Requested;
                    OD5Put(s);

                    autoTuneStatusCoreVoltageTest = SendTestCommand(false);
                    if (autoTuneStatusCoreVoltageTest == Result.noerror)
                    {
                        SaveLKG();
                    }
                    else
                    {
                        // The failed step is undone so the last voltage that passed stays applied.
                        want.Requested += vddc.Step.Current;    // This level didn't work, get the one before
                        RequestedCoreVoltage_ = want.Requested;
                        OD5Put(s);

                        ApplyandWait();
                        AutoTuneError_ = true;
                    }
                }
            }
        }

        private void IncrementCoreVoltage(int savedValue_)
        {
            SOverDrive5 s = Get() as SOverDrive5;
            IntegerListStepsFeature vddc = s.GetCoreVoltageTarget(CurrentGPUIndex_);
            if (vddc.Usability.Available)
            {
                IntegerStepsProperty want = vddc.GetWant(HighestPerformanceLevel_);
                want.Requested = savedValue_ + vddc.Step.Current;
                RequestedCoreVoltage_ = want.Requested;
                OD5Put(s);
                ApplyandWait();
            }
        }

        #endregion
    }
}
