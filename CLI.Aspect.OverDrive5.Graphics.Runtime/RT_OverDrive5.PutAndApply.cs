/*
 * Copies a client's overclocking request into this aspect's own state and then applies it. DoPut
 * copies each requested value that differs. DoApply runs privateApply while holding the LockCCAA
 * monitor. privateApply first pushes per-GPU driver values (clocks, voltages, fan speed, power
 * control) through SetToDriver, which restores client state and cancels on the first failure. It
 * then handles non-driver requests: the overclock switch, polling rate, auto-tune abort or resume,
 * and one-shot tests. Any driver write or pending non-driver request ends in DoRefresh.
 */
using VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Private;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using System;
using System.Threading;
using VELVIVEX.CLI.Aspect.BrateVan.Platform.Shared;
namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Runtime
{
	sealed internal partial class RT_OverDrive5 : RT_GraphicsAspect
	{
		#region Protected
        /// <summary>
        /// Walks every GPU and every performance level, copying each requested clock, voltage, fan,
        /// auto-tune, test, load and power value from the client into S_ only where the two differ,
        /// then does the same for the global settings. While an auto-tune test runs, a put is
        /// dropped unless AutoTunePut_ is set or the client requests an abort or resume, so only
        /// those requests reach S_ during a test.
        /// </summary>
        protected override void DoPut(SCCAA clientSAspect_)
        {
			SOverDrive5 clientS = clientSAspect_ as SOverDrive5;
			if (isAutoTuneTesting_ && !AutoTunePut_ && !clientS.AutoTuneAbort.Want.Requested && !clientS.AutoTuneResume.Want.Requested)
			{
				return;
			}

            if (clientS != null)
			{
				for (Int32 i = 0; i < NumberOfGPUs_; i++)
				{
					for (Int32 j = 0; j < PerformanceLevels_[i]; j++)
					{
						if (S_.GetCoreClockTarget(i).GetWant(j).Requested != clientS.GetCoreClockTarget(i).GetWant(j).Requested)
						{
							S_.GetCoreClockTarget(i).GetWant(j).Requested = clientS.GetCoreClockTarget(i).GetWant(j).Requested;
						}

						// When all memory clocks of this GPU are the same and GDDR5, every level j
						// takes the client's top-level memory value. With 3 levels, levels 0, 1
						// and 2 all get the client's level 2 value. Each copy happens only while
						// S_'s top level still differs from the client's.
						if (GPUAllMemoryClockSameAndIsGDDR5[i] == false)
						{
							if (S_.GetMemoryClockTarget(i).GetWant(j).Requested != clientS.GetMemoryClockTarget(i).GetWant(j).Requested)
							{
								S_.GetMemoryClockTarget(i).GetWant(j).Requested = clientS.GetMemoryClockTarget(i).GetWant(j).Requested;
							}
						}
						else
						{
							if (S_.GetMemoryClockTarget(i).GetWant(PerformanceLevels_[i] - 1).Requested != clientS.GetMemoryClockTarget(i).GetWant(PerformanceLevels_[i] - 1).Requested)
							{
								S_.GetMemoryClockTarget(i).GetWant(j).Requested = clientS.GetMemoryClockTarget(i).GetWant(PerformanceLevels_[i] - 1).Requested;
							}
						}

						if (S_.GetCoreVoltageTarget(i).GetWant(j).Requested != clientS.GetCoreVoltageTarget(i).GetWant(j).Requested)
						{
							S_.GetCoreVoltageTarget(i).GetWant(j).Requested = clientS.GetCoreVoltageTarget(i).GetWant(j).Requested;
						}
					}

					if (S_.GetFanSpeedPercentTarget(i).Want.Requested != clientS.GetFanSpeedPercentTarget(i).Want.Requested)
					{
						S_.GetFanSpeedPercentTarget(i).Want.Requested = clientS.GetFanSpeedPercentTarget(i).Want.Requested;
					}

					if (S_.GetFanSpeedRPMTarget(i).Want.Requested != clientS.GetFanSpeedRPMTarget(i).Want.Requested)
					{
						S_.GetFanSpeedRPMTarget(i).Want.Requested = clientS.GetFanSpeedRPMTarget(i).Want.Requested;
					}

					if (S_.GetFanSpeedProtocol(i).Want.Requested != clientS.GetFanSpeedProtocol(i).Want.Requested)
					{
						S_.GetFanSpeedProtocol(i).Want.Requested = clientS.GetFanSpeedProtocol(i).Want.Requested;
					}

					if (S_.GetFanSpeedAlgorithm(i).Want.Requested != clientS.GetFanSpeedAlgorithm(i).Want.Requested)
					{
						S_.GetFanSpeedAlgorithm(i).Want.Requested = clientS.GetFanSpeedAlgorithm(i).Want.Requested;
					}
					if (S_.GetAutoTuneRequest(i).Want.Requested != clientS.GetAutoTuneRequest(i).Want.Requested)
					{
						S_.GetAutoTuneRequest(i).Want.Requested = clientS.GetAutoTuneRequest(i).Want.Requested;
					}

					if (S_.GetLoadFactor(i).Want.Requested != clientS.GetLoadFactor(i).Want.Requested)
					{
						S_.GetLoadFactor(i).Want.Requested = clientS.GetLoadFactor(i).Want.Requested;
					}

					if (S_.GetTestOnceRequest(i).Want.Requested != clientS.GetTestOnceRequest(i).Want.Requested)
					{
						S_.GetTestOnceRequest(i).Want.Requested = clientS.GetTestOnceRequest(i).Want.Requested;
					}

					if (S_.GetTestOnceResults(i).Want.Requested != clientS.GetTestOnceResults(i).Want.Requested)
					{
						S_.GetTestOnceResults(i).Want.Requested = clientS.GetTestOnceResults(i).Want.Requested;
					}

					if (S_.GetPowerControlTarget(i).Want.Requested != clientS.GetPowerControlTarget(i).Want.Requested)
					{
						S_.GetPowerControlTarget(i).Want.Requested = clientS.GetPowerControlTarget(i).Want.Requested;
					}
				}

				if (S_.Unlocked.Want.Requested != clientS.Unlocked.Want.Requested)
				{
					S_.Unlocked.Want.Requested = clientS.Unlocked.Want.Requested;
				}

				// The client's overclock switch is read once because it is both stored in S_ and
				// forwarded below.
				bool clientO = clientS.OverclockEnabled.Want.Requested;

				if (S_.OverclockEnabled.Want.Requested != clientO)
				{
					S_.OverclockEnabled.Want.Requested = clientO;

					// A change of the overclock switch is mirrored into the BrateVan aspect of
					// platform adapter 0, but only when that caste and aspect exist and its
					// control page is shown. ForSynchronization is set before the aspect is put.
					ICaste PlatformCaste = IComponent.GetSCaste("Platform").ICaste;

					if (PlatformCaste != null)
					{
						SAspect aSAspect = PlatformCaste.GetSAdapter(0).IAdapter.GetSAspect("BrateVan");
						if (aSAspect != null)
						{
							SBrateVan aSBrateVan = aSAspect as SBrateVan;
							if (aSBrateVan != null && SBrateVan.ShowControlPage)
							{
								aSBrateVan.BrateVanEnableGOD.Control.Requested = clientO;
								aSBrateVan.ForSynchronization = true;
								aSBrateVan.IAspect.Put(aSBrateVan);

							}
						}
					}
				}

				if (S_.PollingRate.Want.Requested != clientS.PollingRate.Want.Requested)
				{
					S_.PollingRate.Want.Requested = clientS.PollingRate.Want.Requested;
				}


				if (S_.AutoTuneAbort.Want.Requested != clientS.AutoTuneAbort.Want.Requested)
				{
					S_.AutoTuneAbort.Want.Requested = clientS.AutoTuneAbort.Want.Requested;
				}

				if (S_.AutoTuneResume.Want.Requested != clientS.AutoTuneResume.Want.Requested)
				{
					S_.AutoTuneResume.Want.Requested = clientS.AutoTuneResume.Want.Requested;
				}

				if (S_.LoadFactor.Want.Requested != clientS.LoadFactor.Want.Requested)
				{
					S_.LoadFactor.Want.Requested = clientS.LoadFactor.Want.Requested;
				}

				if (S_.AutoTuneResult.Want.Requested != clientS.AutoTuneResult.Want.Requested)
				{
					S_.AutoTuneResult.Want.Requested = clientS.AutoTuneResult.Want.Requested;
				}
			}
            else
            {
                // Runs when the cast at the top yields null and the early-return check has passed.
                LogMessages.ReportNullArgumentAndThrowException("SAspect is not SOverDrive5");
            }
		}

        /// <summary>
        /// Holds the LockCCAA monitor for the whole apply. bLockTaken makes Exit run only if Enter
        /// actually took the lock.
        /// </summary>
        protected override void DoApply()
        {
			bool bLockTaken = false;
			try
			{
				Monitor.Enter(LockCCAA, ref bLockTaken);
				privateApply(false);
			}
			finally
			{
				if (bLockTaken)
				{
					Monitor.Exit(LockCCAA);
				}
			}
        }

        private void privateApply(bool forceApply)
        {
            Boolean dataChanged = false;
            Boolean reDetect = false;

			// Outside an auto-tune run the progress value is forced back to zero, so no stale
			// progress remains after a run ends.
			if (!isAutoTuneTesting_)
			{
				if (AutoTuneProgressC_.Value.Value != 0)
				{
					AutoTuneProgressC_.SetValue(0);
				}
			}

            // A change of Unlocked alone also triggers a driver write, because SetToDriver treats
            // an unapplied Unlocked as needing new performance data for every GPU.
            if (forceApply || AnyRequestedDriverValueUnapplied() || S_.Unlocked.UnApplied())
            {
                reDetect = SetToDriver(forceApply);
            }

            // Unlocked is applied only after the driver write. This keeps UnlockedC_ at its old
            // value during SetToDriver, so PerformanceDataCNotEqualsR still sees the mismatch.
            ApplyUnlocked();

            if (AnyRequestedNonDriverValueUnapplied())
            {
                if (S_.OverclockEnabled.UnApplied())
                {
                    // The new switch value is also persisted under the Runtime, graphics caste and
                    // aspect path with the OverclockEnabled key, as the string form of
                    // OverclockEnabledC_.
                    OverclockEnabledC_.SetValue(S_.OverclockEnabled.Want.Requested);

					string[] userSettingString;

					string[] newuserSettingString = new string[3]
					{
						"Runtime",
						SGraphicsCaste.CasteName,
						SOverDrive5.AspectName
					};

					userSettingString = newuserSettingString;

					Settings.WriteSetting(userSettingString, OverclockEnabled, this.OverclockEnabledC_.ToString());
                }
                if (S_.PollingRate.Want.Requested != S_.PollingRate.Want.Current)
                {
                    PollingRateC_.SetValue(S_.PollingRate.Want.Requested);
                    // Polling, while a listener keeps it running, is restarted so the new rate takes effect.
                    if (RefreshTimer_ != null) { StopPolling(); StartPolling(); }
                }

				// Abort takes precedence over resume, and both take precedence over new tests.
				// Abort also clears every GPU's auto-tune request and ResumeNeed_, so the same
				// requests do not start another run on the next apply.
				if (S_.AutoTuneAbort.Want.Requested)
				{
					DoAutoTuneAbort();
					SetAutotuneResumeAvailable(false);
					S_.AutoTuneAbort.Want.Requested = false;
					for (Int32 gpuIndex = 0; gpuIndex < NumberOfGPUs_; gpuIndex++)
					{
						S_.GetAutoTuneRequest(gpuIndex).Want.Requested = false;
					}

					ResumeNeed_ = false;
				}
				else if (S_.AutoTuneResume.Want.Requested)
				{
					DoAutoTuneResume();
					ResumeNeed_ = false;
					SetAutotuneResumeAvailable(false);
				}
				else
				{
					// Only the first GPU with a pending request starts anything. For each GPU a
					// test-once request is checked before an auto-tune request, and neither starts
					// while a manual or auto-tune test is running. Auto-tune also waits while
					// ResumeNeed_ is set.
					for (Int32 gpuIndex = 0; gpuIndex < NumberOfGPUs_; gpuIndex++)
					{
						if (S_.GetTestOnceRequest(gpuIndex).Want.Requested && !isManualTesting_ && !isAutoTuneTesting_)
						{
							SaveCurrentToClient();
							TestOnceListC_[gpuIndex].SetValue(S_.GetTestOnceRequest(gpuIndex).Want.Requested);
							TestResultListC_[gpuIndex].SetValue(S_.GetTestOnceResults(gpuIndex).Want.Requested);
							DoTestOnce();
							break;
						}
						else if (S_.GetAutoTuneRequest(gpuIndex).Want.Requested && !isAutoTuneTesting_ && !isManualTesting_ && !ResumeNeed_)
						{
                            AbortFlag_ = false;
							// An auto-tune run takes the request flags of all GPUs at once, not
							// just those of the GPU that triggered it.
							for (Int32 gpuIndex2 = 0; gpuIndex2 < NumberOfGPUs_; gpuIndex2++)
							{
								AutoTuneListC_[gpuIndex2].SetValue(S_.GetAutoTuneRequest(gpuIndex2).Want.Requested);
							}
							DoAutoTuneTest();
							break;
						}
					}
				}

                // Set whenever any non-driver value was pending, even LoadFactor, which no branch
                // above handles, so a refresh follows.
                dataChanged = true;
            }

            if ((forceApply || reDetect || dataChanged))
            {
                DoRefresh();
            }
        }

		private void ApplyUnlocked()
		{
			if (S_.Unlocked.Want.UnApplied())
			{
				UnlockedC_.SetValue(S_.Unlocked.Want.Requested);
			}
		}

        /// <summary>
        /// Writes performance data, then fan speed if supported, then power control if supported,
        /// one GPU at a time. The first non-zero result stops the loop and logs the GPU index and
        /// return code. It then restores client state from current values and cancels. Because the
        /// loop breaks on failure, result is 0 at the start of each GPU, and true is returned only
        /// when no write failed.
        /// </summary>
        private bool SetToDriver(Boolean forceApply)
        {
            Int32 result = 0;
            Boolean reDetect = false;

            for (Int32 i = 0; i < NumberOfGPUs_; i++)
            {
                if (forceApply || PerformanceDataCNotEqualsR(i) || S_.Unlocked.UnApplied())
                {
                    result = SetPerformanceData(i);
                }

                if (result != 0)
                {
                    LogMessages.LogError("Set OD5 performance data fail. GPU Index=" + i.ToString() + " return code=" + result.ToString());
                    break;
                }

                if (FSPTListUsability_[i].Value.Value.Supported)
                {
                    if (forceApply || FanSpeedDataCNotEqualsR(i))
                    {
                        // Protocol PERCENT selects the percentage setter; every other protocol
                        // uses the RPM setter.
                        if (S_.GetFanSpeedProtocol(i).Want.Requested == Protocol.PERCENT)
                        {
                            result = SetPercentFanSpeed(i, GetOneAdapterIndexOfTheGPU(i));
                            if (result != 0)
                            {
								LogMessages.LogError("Set OD5 fan speed percentage fail. GPU Index=" + i.ToString() + " return code=" + result.ToString());
                                break;
                            }
                        }
                        else
                        {
                            result = SetRPMFanSpeed(i, GetOneAdapterIndexOfTheGPU(i));
                            if (result != 0)
                            {
                                LogMessages.LogError("Set OD5 fan speed RPM fail. GPU Index=" + i.ToString() + " return code=" + result.ToString());
                                break;
                            }
                        }
                    }
                }

                if (PCListUsability_[i].Value.Value.Supported)
                {
                    if (forceApply || PowerControlDataCNotEqualsR(i))
                    {
                        // The return value of this call is not stored in result, so it cannot stop
                        // the loop or cause the restore and cancel below.
                        SetPowerControl(i, GetOneAdapterIndexOfTheGPU(i));
                    }
                }
            }

            if (result == 0)
            {
                reDetect = true;
            }
            else
            {
                RestoreClientToCurrent();
                DoCancel();
            }

            return reDetect;
        }

        /// <summary>
        /// Returns true as soon as one GPU has unapplied performance, fan or power data, and later
        /// GPUs are not checked. With zero GPUs it returns false.
        /// </summary>
        private Boolean AnyRequestedDriverValueUnapplied()
        {
            bool result = false;

            for (Int32 i = 0; i < NumberOfGPUs_; i++)
            {
                result = PerformanceDataCNotEqualsR(i) || FanSpeedDataCNotEqualsR(i) || PowerControlDataCNotEqualsR(i);

                if (result)
                {
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Global flags are checked first. The per-GPU auto-tune and test flags are scanned only if
        /// none of them is pending, and the scan stops at the first GPU with one.
        /// </summary>
        private Boolean AnyRequestedNonDriverValueUnapplied()
        {
            bool result = false;

            result = S_.OverclockEnabled.Want.UnApplied() || 
                     S_.PollingRate.UnApplied() || 
                     S_.LoadFactor.UnApplied() ||
					 S_.AutoTuneAbort.Want.UnApplied() ||
					 S_.AutoTuneResume.Want.UnApplied();
            if (!result)
            {
                for (Int32 i = 0; i < NumberOfGPUs_; i++)
                {
                    result = S_.GetAutoTuneRequest(i).Want.UnApplied() ||
                        S_.GetTestOnceRequest(i).Want.UnApplied() ||
                        S_.GetTestOnceResults(i).Want.UnApplied();

                    if (result)
                    {
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Here result means the applied and requested state match, and the method returns its
        /// negation. A mismatch of the applied overclock switch or unlock state always counts as a
        /// difference. With overclocking requested, any unapplied core clock, memory clock or
        /// voltage target counts. With it off, any of those targets away from its default counts;
        /// for example, overclock off and a core clock not at default returns true.
        /// </summary>
        private Boolean PerformanceDataCNotEqualsR(Int32 GPUIndexInput)
        {
            Boolean result = true;

            Value_bool overclockEnable = this.OverclockEnabledC_.Value;

            if (overclockEnable.Value != S_.OverclockEnabled.Want.Requested || UnlockedC_.Value.Value != S_.Unlocked.Want.Requested)
            {
                result = false;
            }
            else if (S_.OverclockEnabled.Want.Requested)
            {
                if (S_.GetCoreClockTarget(GPUIndexInput).UnApplied() ||
                    S_.GetMemoryClockTarget(GPUIndexInput).UnApplied() ||
                    S_.GetCoreVoltageTarget(GPUIndexInput).UnApplied())
                {
                    result = false;
                }
            }
            else
            {
                if (!S_.GetCoreClockTarget(GPUIndexInput).AtDefault() ||
                    !S_.GetMemoryClockTarget(GPUIndexInput).AtDefault() ||
                    !S_.GetCoreVoltageTarget(GPUIndexInput).AtDefault())
                {
                    result = false;
                }
            }

            return (!result);
        }
		
		#endregion
    }
}
