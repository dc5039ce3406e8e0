/*
 * Gives the overdrive graphics aspect two ways of backing out pending setting changes. DoCancel
 * rolls every setting that has an unapplied request back to its current value and marks the aspect
 * as changed. DoFactory first calls DoCancel, then requests the default value for each accessible
 * setting that is not already at its default, and ends by calling DoApply. Both walk the same
 * shared settings object S_ in the same order: the per-GPU settings for each of NumberOfGPUs_
 * GPUs, then the aspect-wide settings. Both also touch the UnlockedC_ component as well as the
 * Unlocked setting's request.
 */
namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Runtime
{
    //------------------------------------------------------------
	//=============================================================
	//	RT_OverDrive5
	//=============================================================
	//------------------------------------------------------------

	using Caste = VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
    using CASIC = VELVIVEX.CLI.Caste.Graphics.Shared;
    using COMWL = VELVIVEX.CLI.Component.Runtime.Shared.Private;
    using CONWL = VELVIVEX.CLI.Component.Runtime.Shared;
    using ACECL = VELVIVEX.CLI.Foundation;

    using SOD5 = VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Shared;

    sealed internal partial class RT_OverDrive5 : Caste.RT_GraphicsAspect
    {
        //----------------------------------------------------
        //----------------------------------------------------
        override protected void DoCancel()
        {
            // Records whether this call is the one that raised UnlockedC_, so that the end of the
            // method lowers it only in that case and leaves it raised if it was already raised on
            // entry.
            bool unlock		  = false;
            if (!UnlockedC_.Value.Value)
            {
                unlock	      = true;
                UnlockedC_.SetValue(true);
            }

            // Runs with UnlockedC_ set to true. If NumberOfGPUs_ is zero, this loop is skipped and
            // only the aspect-wide settings below are reverted.
            for (int iter = 0; iter < NumberOfGPUs_; iter++)
            {
                // Clock and voltage targets keep one want per performance level. When the target
                // reports unapplied changes, every level from 0 up to PerformanceLevels_[iter] has
                // its request copied back from its current value. For example, with 3 levels,
                // wants 0, 1 and 2 are all reverted, including any that were never edited.
                if (S_.GetCoreClockTarget(iter).UnApplied())
                    for (int perf = 0; perf < PerformanceLevels_[iter]; perf++)
                        S_.GetCoreClockTarget(iter).GetWant(perf).Requested               = S_.GetCoreClockTarget(iter).GetWant(perf).Current;
                if (S_.GetMemoryClockTarget(iter).UnApplied())
                    for (int perf = 0; perf < PerformanceLevels_[iter]; perf++)
                        S_.GetMemoryClockTarget(iter).GetWant(perf).Requested             = S_.GetMemoryClockTarget(iter).GetWant(perf).Current;
                if (S_.GetCoreVoltageTarget(iter).UnApplied())
                    for (int perf = 0; perf < PerformanceLevels_[iter]; perf++)
                        S_.GetCoreVoltageTarget(iter).GetWant(perf).Requested             = S_.GetCoreVoltageTarget(iter).GetWant(perf).Current;
                if (S_.GetMemoryVoltageTarget(iter).UnApplied())
                    for (int perf = 0; perf < PerformanceLevels_[iter]; perf++)
                        S_.GetMemoryVoltageTarget(iter).GetWant(perf).Requested           = S_.GetMemoryVoltageTarget(iter).GetWant(perf).Current;

                // Fan settings keep a single want. A setting that is not unapplied keeps its
                // request as it is.
                if (S_.GetFanSpeedPercentTarget(iter).UnApplied())
                    S_.GetFanSpeedPercentTarget(iter).Want.Requested                      = S_.GetFanSpeedPercentTarget(iter).Want.Current;
                if (S_.GetFanSpeedRPMTarget(iter).UnApplied())
                    S_.GetFanSpeedRPMTarget(iter).Want.Requested                          = S_.GetFanSpeedRPMTarget(iter).Want.Current;
                if (S_.GetFanSpeedProtocol(iter).UnApplied())
                    S_.GetFanSpeedProtocol(iter).Want.Requested                           = S_.GetFanSpeedProtocol(iter).Want.Current;
                if (S_.GetFanSpeedAlgorithm(iter).UnApplied())
                    S_.GetFanSpeedAlgorithm(iter).Want.Requested                          = S_.GetFanSpeedAlgorithm(iter).Want.Current;

                // The test-once request and result settings are reverted in the same way, so a
                // pending test request that was not applied is dropped.
                if (S_.GetTestOnceRequest(iter).UnApplied())
                    S_.GetTestOnceRequest(iter).Want.Requested                            = S_.GetTestOnceRequest(iter).Want.Current;
                if (S_.GetTestOnceResults(iter).UnApplied())
                    S_.GetTestOnceResults(iter).Want.Requested                            = S_.GetTestOnceResults(iter).Want.Current;

                if (S_.GetAutoTuneRequest(iter).UnApplied())
                    S_.GetAutoTuneRequest(iter).Want.Requested                            = S_.GetAutoTuneRequest(iter).Want.Current;
                // For load factor, power control, target temperature and max fan speed, the
                // unapplied check is made on the want itself rather than on the setting. The other
                // settings here make the check on the setting.
                if (S_.GetLoadFactor(iter).Want.UnApplied())
                    S_.GetLoadFactor(iter).Want.Requested                                 = S_.GetLoadFactor(iter).Want.Current;

                if (S_.GetPowerControlTarget(iter).Want.UnApplied())
                    S_.GetPowerControlTarget(iter).Want.Requested                         = S_.GetPowerControlTarget(iter).Want.Current;
                if (S_.GetAutoOverclockEnabled(iter).UnApplied())
                    S_.GetAutoOverclockEnabled(iter).Want.Requested                       = S_.GetAutoOverclockEnabled(iter).Want.Current;
                if (S_.GetTargetTemperature(iter).Want.UnApplied())
                    S_.GetTargetTemperature(iter).Want.Requested                          = S_.GetTargetTemperature(iter).Want.Current;
                if (S_.GetMaxFanSpeedTarget(iter).Want.UnApplied())
                    S_.GetMaxFanSpeedTarget(iter).Want.Requested                          = S_.GetMaxFanSpeedTarget(iter).Want.Current;
            }

            // The aspect-wide auto-tune, polling-rate settings are reverted once, after every GPU
            // has been handled, and still while UnlockedC_ is raised.
            if (S_.AutoTuneAbort.Want.UnApplied())
                S_.AutoTuneAbort.Want.Requested                                           = S_.AutoTuneAbort.Want.Current;
            if (S_.AutoTuneResume.Want.UnApplied())
                S_.AutoTuneResume.Want.Requested                                          = S_.AutoTuneResume.Want.Current;
            if (S_.AutoTuneResult.Want.UnApplied())
                S_.AutoTuneResult.Want.Requested                                          = S_.AutoTuneResult.Want.Current;
            if (S_.PollingRate.Want.UnApplied())
                S_.PollingRate.Want.Requested                                             = S_.PollingRate.Want.Current;

            // Lowers UnlockedC_ again only if this method raised it, which restores the state it
            // had on entry.
            if (unlock)
                UnlockedC_.SetValue(false);

            // Unlocked and OverclockEnabled are reverted only after UnlockedC_ has been restored,
            // so they are the last requests this method changes.
            if (S_.Unlocked.Want.UnApplied())
                S_.Unlocked.Want.Requested                                                = S_.Unlocked.Want.Current;

            if (S_.OverclockEnabled.Want.UnApplied())
                S_.OverclockEnabled.Want.Requested                                        = S_.OverclockEnabled.Want.Current;

            // The aspect is flagged as dirty on every call, even when no setting had an unapplied
            // request.
            HasChanges.Dirty															  = true;

            return;
        }
        //----------------------------------------------------
        //----------------------------------------------------
        override protected void DoFactory()
        {
            // Factory reset is refused while an auto-tune or manual test is running. In that case
            // nothing is cancelled, reset or applied.
            if (isAutoTuneTesting_ || isManualTesting_)
                return;

            // Dropping pending edits first means every request starts from its current value. The
            // loops below then override only the settings that are accessible and not at their
            // default.
            DoCancel();

			// Unlocked is reset before any per-GPU setting is touched, and UnlockedC_ is set to
			// the same default. The component therefore matches the default before the remaining
			// requests are made and applied.
			if (S_.Unlocked.Usability.Accessible != ACECL.Privilege.None && !S_.Unlocked.Want.AtDefault())
			{
				S_.Unlocked.Want.Requested												  = S_.Unlocked.Want.Default;
				UnlockedC_.SetValue(S_.Unlocked.Want.Default);
			}

            // Every setting below is reset only when the caller has some privilege on it (anything
            // other than Privilege.None) and it is not already at its default.
            for (int iter = 0; iter < NumberOfGPUs_; iter++)
            {
                // For clock and voltage targets, the at-default check is made once for the whole
                // target. Accessibility is rechecked inside the loop for each level. If the target
                // is not at default, each of its PerformanceLevels_[iter] wants requests its own
                // default.
                if (!S_.GetCoreClockTarget(iter).AtDefault())
                {
                    for (int perf = 0; perf < PerformanceLevels_[iter]; perf++)
                        if (S_.GetCoreClockTarget(iter).Usability.Accessible != ACECL.Privilege.None)
                            S_.GetCoreClockTarget(iter).GetWant(perf).Requested               = S_.GetCoreClockTarget(iter).GetWant(perf).Default;
                }
                if (!S_.GetMemoryClockTarget(iter).AtDefault())
                {
                    for (int perf = 0; perf < PerformanceLevels_[iter]; perf++)
                        if (S_.GetMemoryClockTarget(iter).Usability.Accessible != ACECL.Privilege.None)
                            S_.GetMemoryClockTarget(iter).GetWant(perf).Requested             = S_.GetMemoryClockTarget(iter).GetWant(perf).Default;
                }
                if (!S_.GetCoreVoltageTarget(iter).AtDefault())
                {
                    for (int perf = 0; perf < PerformanceLevels_[iter]; perf++)
                        if (S_.GetCoreVoltageTarget(iter).Usability.Accessible != ACECL.Privilege.None)
                            S_.GetCoreVoltageTarget(iter).GetWant(perf).Requested             = S_.GetCoreVoltageTarget(iter).GetWant(perf).Default;
                }
                if (!S_.GetMemoryVoltageTarget(iter).AtDefault())
                {
                    for (int perf = 0; perf < PerformanceLevels_[iter]; perf++)
                        if (S_.GetMemoryVoltageTarget(iter).Usability.Accessible != ACECL.Privilege.None)
                            S_.GetMemoryVoltageTarget(iter).GetWant(perf).Requested           = S_.GetMemoryVoltageTarget(iter).GetWant(perf).Default;
                }

                // Fan, test, auto-tune and power settings test accessibility and at-default
                // together. Each of them then requests its single default value.
                if (S_.GetFanSpeedPercentTarget(iter).Usability.Accessible != ACECL.Privilege.None && !S_.GetFanSpeedPercentTarget(iter).AtDefault())
                        S_.GetFanSpeedPercentTarget(iter).Want.Requested                      = S_.GetFanSpeedPercentTarget(iter).Want.Default;
                if (S_.GetFanSpeedRPMTarget(iter).Usability.Accessible != ACECL.Privilege.None && !S_.GetFanSpeedRPMTarget(iter).AtDefault())
                        S_.GetFanSpeedRPMTarget(iter).Want.Requested                          = S_.GetFanSpeedRPMTarget(iter).Want.Default;
                if (S_.GetFanSpeedProtocol(iter).Usability.Accessible != ACECL.Privilege.None && !S_.GetFanSpeedProtocol(iter).AtDefault())
                        S_.GetFanSpeedProtocol(iter).Want.Requested                           = S_.GetFanSpeedProtocol(iter).Want.Default;
                if (S_.GetFanSpeedAlgorithm(iter).Usability.Accessible != ACECL.Privilege.None && !S_.GetFanSpeedAlgorithm(iter).AtDefault())
                        S_.GetFanSpeedAlgorithm(iter).Want.Requested                          = S_.GetFanSpeedAlgorithm(iter).Want.Default;

                if (S_.GetTestOnceRequest(iter).Usability.Accessible != ACECL.Privilege.None && !S_.GetTestOnceRequest(iter).AtDefault())
                        S_.GetTestOnceRequest(iter).Want.Requested                            = S_.GetTestOnceRequest(iter).Want.Default;
                if (S_.GetTestOnceResults(iter).Usability.Accessible != ACECL.Privilege.None && !S_.GetTestOnceResults(iter).AtDefault())
                        S_.GetTestOnceResults(iter).Want.Requested                            = S_.GetTestOnceResults(iter).Want.Default;

                if (S_.GetAutoTuneRequest(iter).Usability.Accessible != ACECL.Privilege.None && !S_.GetAutoTuneRequest(iter).AtDefault())
                        S_.GetAutoTuneRequest(iter).Want.Requested                            = S_.GetAutoTuneRequest(iter).Want.Default;
                // Load factor and auto-overclock take their default from the aspect-wide
                // S_.LoadFactor and S_.AutoOverclockEnabled settings, not from the per-GPU setting
                // that is checked.
                if (S_.GetLoadFactor(iter).Usability.Accessible != ACECL.Privilege.None && !S_.GetLoadFactor(iter).Want.AtDefault())
                        S_.GetLoadFactor(iter).Want.Requested                                 = S_.LoadFactor.Want.Default;

                if (S_.GetPowerControlTarget(iter).Usability.Accessible != ACECL.Privilege.None && !S_.GetPowerControlTarget(iter).Want.AtDefault())
                        S_.GetPowerControlTarget(iter).Want.Requested                         = S_.GetPowerControlTarget(iter).Want.Default;
                if (S_.GetAutoOverclockEnabled(iter).Usability.Accessible != ACECL.Privilege.None && !S_.GetAutoOverclockEnabled(iter).AtDefault())
                        S_.GetAutoOverclockEnabled(iter).Want.Requested                       = S_.AutoOverclockEnabled.Want.Default;
                if (S_.GetTargetTemperature(iter).Usability.Accessible != ACECL.Privilege.None && !S_.GetTargetTemperature(iter).Want.AtDefault())
                        S_.GetTargetTemperature(iter).Want.Requested                          = S_.GetTargetTemperature(iter).Want.Default;
                if (S_.GetMaxFanSpeedTarget(iter).Usability.Accessible != ACECL.Privilege.None && !S_.GetMaxFanSpeedTarget(iter).Want.AtDefault())
                        S_.GetMaxFanSpeedTarget(iter).Want.Requested                          = S_.GetMaxFanSpeedTarget(iter).Want.Default;
            }

            // OverclockEnabled is reset after all GPUs have been handled and before the remaining
            // aspect-wide settings.
            if (S_.OverclockEnabled.Usability.Accessible != ACECL.Privilege.None && !S_.OverclockEnabled.Want.AtDefault())
                S_.OverclockEnabled.Want.Requested                                        = S_.OverclockEnabled.Want.Default;

			// Auto-tune abort, resume, result and polling rate are reset last, under the same rule
			// as the per-GPU settings.
			if (S_.AutoTuneAbort.Usability.Accessible != ACECL.Privilege.None && !S_.AutoTuneAbort.Want.AtDefault())
                S_.AutoTuneAbort.Want.Requested                                           = S_.AutoTuneAbort.Want.Default;
            if (S_.AutoTuneResume.Usability.Accessible != ACECL.Privilege.None && !S_.AutoTuneResume.Want.AtDefault())
                S_.AutoTuneResume.Want.Requested                                          = S_.AutoTuneResume.Want.Default;
            if (S_.AutoTuneResult.Usability.Accessible != ACECL.Privilege.None && !S_.AutoTuneResult.Want.AtDefault())
                S_.AutoTuneResult.Want.Requested                                          = S_.AutoTuneResult.Want.Default;
            if (S_.PollingRate.Usability.Accessible != ACECL.Privilege.None && !S_.PollingRate.Want.AtDefault())
                S_.PollingRate.Want.Requested                                             = S_.PollingRate.Want.Default;

            // Unlike DoCancel, which only marks changes, factory reset ends by handing all the
            // default requests to DoApply within the same call.
            DoApply();
        }
    }
}
