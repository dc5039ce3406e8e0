/*
 * Runs the auto-tune phases that change the requested core voltage, core clock and memory clock at
 * the highest performance level of the current GPU. Each step fetches the settings with Get, edits
 * a value through GetWant, copies it into the matching Requested* field and writes it back with
 * OD5Put. The voltage phases step the request down by the feature's step size. They stop when the
 * request reaches the default, when SendTestCommand gives a particular result, or when AbortFlag_
 * is set. State is shared through CurrentGPUIndex_, HighestPerformanceLevel_, CurrentPhase_,
 * AbortFlag_ and AutoTuneError_.
 */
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
        #region GPA Enums

        /// <summary>
        /// Phase values that the methods below store in CurrentPhase_ as each one begins.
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
        /// Mode handed to StartTestEngine. Both voltage phases here pass MultiTest.
        /// </summary>
        private enum TestMode
        {
            MultiTest,
            TestOnce,
        }
        #endregion

        #region Testing stages support functions

        /// <summary>
        /// Resets voltage, core clock and memory clock to their defaults. A feature that is not
        /// accessible or not available is skipped and keeps its previous Requested* value. All
        /// three edits go out in one OD5Put, and SaveLKG runs only after that write.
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
                    want.Requested = want.Default;
                    RequestedCoreVoltage_ = want.Requested;
                }
            }

            IntegerListStepsFeature sclk = o5.GetCoreClockTarget(CurrentGPUIndex_);
            if (sclk.Usability.Accessible != Privilege.NotAccessible)
            {
                if (sclk.Usability.Available)
                {
                    IntegerStepsProperty want = sclk.GetWant(HighestPerformanceLevel_);
                    want.Requested = want.Default;
                    RequestedCoreClock_ = want.Requested;
                }
            }

            IntegerListStepsFeature mclk = o5.GetMemoryClockTarget(CurrentGPUIndex_);
            if (mclk.Usability.Accessible != Privilege.NotAccessible)
            {
                if (mclk.Usability.Available)
                {
                    IntegerStepsProperty want = mclk.GetWant(HighestPerformanceLevel_);
                    want.Requested = want.Default;
                    RequestedMemoryClock_ = want.Requested;
                }
            }
            OD5Put(o5);

            SaveLKG();
        }

        /// <summary>
        /// Raises the voltage request to the reported maximum. While the test result is
        /// fail_result_out_of_graphics_memory, it steps the request down toward the default.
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
                    // With a zero step, the loop below would retest the same value without moving,
                    // so the phase returns before any test command is sent.
                    if (vddc.Step.Current == 0)
                    {
                        return;
                    }

                    Result result = SendTestCommand(true);
                    StartTestEngine(TestMode.MultiTest, CurrentGPUIndex_);

                    IntegerStepsProperty want = vddc.GetWant(HighestPerformanceLevel_);
                    want.Requested = s.GetCoreVoltageTarget(CurrentGPUIndex_).GetMaxList(HighestPerformanceLevel_).Current;

                    bool defaultChecked = false;
                    // If the maximum is not above the default, the default is used and the loop is
                    // skipped. For example, a maximum of 1100 with a default of 1150 becomes 1150,
                    // logs an error and sets defaultChecked.
                    if (want.Requested <= want.Default)
                    {
                        want.Requested = want.Default;
                        defaultChecked = true;
                        if (want.Requested < want.Default)
                        {
                            LogMessages.LogError("Max is less than default");
                        }
                    }

                    RequestedCoreVoltage_ = want.Requested;
                    OD5Put(s);

                    result = SendTestCommand(false);
                    // Worked case with max 1200, step 25 and default 1150: a failing 1200 gives
                    // 1175, and a failing 1175 gives 1150. At 1150 defaultChecked is set, one last
                    // test runs, and the loop ends. The settings are fetched again on each pass.
                    while ((result == Result.fail_result_out_of_graphics_memory) && !AbortFlag_ && !defaultChecked)
                    {
                        s = Get() as SOverDrive5;
                        vddc = s.GetCoreVoltageTarget(CurrentGPUIndex_);
                        want = vddc.GetWant(HighestPerformanceLevel_);
                        want.Requested -= vddc.Step.Current;

                        if (want.Requested <= want.Default)
                        {
                            want.Requested = want.Default;
                            defaultChecked = true;
                        }

                        RequestedCoreVoltage_ = want.Requested;
                        OD5Put(s);
                        result = SendTestCommand(false);
                    }
                    // Runs however the loop ended: success, abort or reaching the default.
                    ApplyandWait();
                }
            }
        }

        /// <summary>
        /// Lowers the voltage one step at a time from the current request and calls SaveLKG after
        /// each passing test. Unlike SetCoreVoltageToMax, it checks only Available, not Accessible.
        /// </summary>
        private void DoCoreVoltage()
        {
            CurrentPhase_ = AutoTunePhase.TestingCoreVoltage;
            Result autoTuneStatusCoreVoltageTest = Result.noerror;

            SOverDrive5 s = Get() as SOverDrive5;
            IntegerListStepsFeature vddc = s.GetCoreVoltageTarget(CurrentGPUIndex_);
            if (vddc.Usability.Available)
            {
                if (vddc.Step.Current == 0)
                {
                    return;
                }

                Result result = SendTestCommand(true);
                StartTestEngine(TestMode.MultiTest, CurrentGPUIndex_);

                IntegerStepsProperty want = vddc.GetWant(HighestPerformanceLevel_);
                autoTuneStatusCoreVoltageTest = Result.noerror;
                bool defaultChecked = false;

                // A request already at or below the default skips the loop, so no value is changed
                // or tested.
                if (want.Requested <= want.Default)
                {
                    defaultChecked = true;
                }

                while (autoTuneStatusCoreVoltageTest != Result.fail_result_out_of_graphics_memory && !AbortFlag_ && !defaultChecked)
                {
                    // Worked case with requested 1200, step 25 and default 1150: 1175 passes and
                    // is saved. The next step reaches 1150, which sets defaultChecked and is
                    // tested once more.
                    want.Requested -= vddc.Step.Current;

                    if (want.Requested <= want.Default)
                    {
                        want.Requested = want.Default;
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
                        // On a failing result, the request goes back up one step to the last tried
                        // value and AutoTuneError_ is set.
                        want.Requested += vddc.Step.Current;    // This level didn't work, get the one before
                        RequestedCoreVoltage_ = want.Requested;
                        OD5Put(s);

                        ApplyandWait();
                        AutoTuneError_ = true;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the voltage to savedValue_ plus one step, with no clamp against the default or the
        /// maximum. For example, 1150 with step 25 becomes 1175.
        /// </summary>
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
