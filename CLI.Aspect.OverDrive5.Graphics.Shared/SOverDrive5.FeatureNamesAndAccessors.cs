/*
 * Copies an overdrive aspect that keeps one set of features per GPU, and hands out those per-GPU
 * features by index after a range check. The copy constructor reads the GPU count from the old
 * instance and copies the features shared by all GPUs. It then copies each GPU's entry in every
 * per-GPU list, points the single-valued fields at the entries of the GPU numbered Index, and
 * gathers everything into Features. GetMasterGPU and GetSlaveGPUs read per-GPU flag lists to
 * resolve groups of GPUs. A nested writeable property holds the auto-overclock flag and validates
 * it through Value_bool.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Shared
{
	public sealed partial class SOverDrive5: SAspect
	{
		#region ADLInterop, Control, & ASIC AspectData Names & Keys
		/// <summary>
		/// Fixed strings naming the aspect and each feature it exposes; being static readonly, each
		/// is one value shared by all instances.
		/// </summary>
		public static readonly string AspectName = "Overdrive5";
		public static readonly string FeatureName_NumberOfGPUs = "NumberOfGPUs";
		public static readonly string FeatureName_Unlocked = "Unlocked";
		public static readonly string FeatureName_TimeUnlocked = "TimeUnlocked";
		public static readonly string FeatureName_OverclockEnabled = "OverclockEnabled";
		public static readonly string FeatureName_LoadFactor = "LoadFactor";
		public static readonly string FeatureName_PerformanceLevel = "PerformanceLevel";
		public static readonly string FeatureName_AutoTuneRequest = "AutoTuneRequest";
		public static readonly string FeatureName_AutoTuneProgress = "AutoTuneProgress";
		public static readonly string FeatureName_AutoTuneAbort = "AutoTuneAbort";
		public static readonly string FeatureName_AutoTuneResume = "AutoTuneResume";
		public static readonly string FeatureName_AutoTuneResult = "AutoTuneResult";
		public static readonly string FeatureName_TestOnceRequest = "TestOnceRequest";
		public static readonly string FeatureName_TestOnceResults = "TestOnceResults";
		public static readonly string FeatureName_PollingRate = "PollingRate";
		public static readonly string FeatureName_Temperature = "Temperature";
		public static readonly string FeatureName_Activity = "Activity";
		public static readonly string FeatureName_Primary = "Primary";
		public static readonly string FeatureName_MasterGPU = "MasterGPU";
		public static readonly string FeatureName_SlaveGPU = "SlaveGPU";
		public static readonly string FeatureName_CoreClockActual = "CoreClockActual";
		public static readonly string FeatureName_PowerControl = "PowerControl";
		public static readonly string FeatureName_CoreClockTarget = "CoreClockTarget";
		public static readonly string FeatureName_MemoryClockActual = "MemoryClockActual";
		public static readonly string FeatureName_MemoryClockTarget = "MemoryClockTarget";
		public static readonly string FeatureName_CoreVoltageActual = "CoreVoltageActual";
		public static readonly string FeatureName_CoreVoltageTarget = "CoreVoltageTarget";
		public static readonly string FeatureName_MemoryVoltageActual = "MemoryVoltageActual";
		public static readonly string FeatureName_MemoryVoltageTarget = "MemoryVoltageTarget";
		public static readonly string FeatureName_FanSpeedProtocol = "FanSpeedProtocol";
		public static readonly string FeatureName_FanSpeedAlgorithm = "FanSpeedAlgorithm";
		public static readonly string FeatureName_FanSpeedRPMActual = "FanSpeedRPMActual";
		public static readonly string FeatureName_FanSpeedRPMTarget = "FanSpeedRPMTarget";
		public static readonly string FeatureName_FanSpeedPercentActual = "FanSpeedPercentActual";
		public static readonly string FeatureName_FanSpeedPercentTarget = "FanSpeedPercentTarget";
		public static readonly string FeatureName_AutoTuneSupport = "AutoTuneSupport";
		public static readonly string FeatureName_AutoOverclockEnabled = "AutoOverclockEnabled";
		public static readonly string FeatureName_HeatMapSupport = "HeatMapSupport";
		public static readonly string FeatureName_TargetTemperature = "TargetTemperature";
		public static readonly string FeatureName_MaxFanSpeed = "MaxFanSpeed";
		#endregion
		/// <summary>
		/// Builds a copy from old one feature at a time, making each new feature through its own
		/// type's copy constructor; the resulting Features array lists them in the order they are
		/// added below.
		/// </summary>
		public SOverDrive5(SOverDrive5 old): base(old)
		{
			// Index is set first because the loop below compares each GPU number with it to choose
			// which entries become the single-GPU fields.
			Index = old.Index;
			// The GPU count comes from the old instance and fixes how many entries of each per-GPU
			// list are copied, so old must hold at least that many entries in every list.
			var numGPUs = old.NumberOfGPUs.Value.Current;

		    var gpuCountPositive = numGPUs > 0;

			var features = new System.Collections.Generic.List<Feature>();
			// The GPU count is copied whatever its value, so even a copy with no GPUs has a
			// Features array of one entry.
			NumberOfGPUs = new IntegerImmutableFeature(old.NumberOfGPUs);
			features.Add(NumberOfGPUs);

			// With a count of zero or less, neither the shared features nor any per-GPU entry is
			// assigned here, and Features ends up holding NumberOfGPUs alone.
			if (gpuCountPositive)
			{
				// Features shared by all GPUs; these nine are added once, ahead of any per-GPU
				// entry.
				Unlocked = new UnlockedFeature(old.Unlocked);
				features.Add(Unlocked);
				TimeUnlocked = new TimeUnlockedFeature(old.TimeUnlocked);
				features.Add(TimeUnlocked);
				OverclockEnabled = new OverclockEnabledFeature(old.OverclockEnabled);
				features.Add(OverclockEnabled);				
				AutoTuneProgress = new IntegerImmutableFeature(old.AutoTuneProgress);
				features.Add(AutoTuneProgress);
				AutoTuneAbort = new BooleanWriteableFeature(old.AutoTuneAbort);
				features.Add(AutoTuneAbort);				
				AutoTuneResume = new BooleanWriteableFeature(old.AutoTuneResume);
				features.Add(AutoTuneResume);				
				AutoTuneResult = new ResultFeature(old.AutoTuneResult);
				features.Add(AutoTuneResult);
				AutoTuneSupportFeature = new BooleanImmutableFeature(old.AutoTuneSupportFeature);
				features.Add(AutoTuneSupportFeature);				
				PollingRate = new IntegerWriteableFeature(old.PollingRate);
				features.Add(PollingRate);				
				
				// Entries are stored by index rather than appended, so every per-GPU list on this
				// instance must already have room for numGPUs entries. Each pass adds 29 features,
				// so for two GPUs Features ends with 1 + 9 + 2 × 29 = 68 entries.
				for (int i = 0; i < numGPUs; i++)
				{
					LoadFactorList[i] = new IntegerWriteableFeature(old.LoadFactorList[i]);
					features.Add(LoadFactorList[i]);
					// Only the pass where i equals Index fills a single-GPU field; if Index lies
					// outside 0 to numGPUs - 1, none of these fields is assigned in this
					// constructor.
					if (i == Index)
					{
						LoadFactor = LoadFactorList[i];
					}					
					
					PerformanceLevelList[i] = new IntegerImmutableFeature(old.PerformanceLevelList[i]);
					features.Add(PerformanceLevelList[i]);
					if (i == Index)
					{
						PerformanceLevel = PerformanceLevelList[i];
					}					
					
					AutoTuneRequestList[i] = new BooleanWriteableFeature(old.AutoTuneRequestList[i]);
					features.Add(AutoTuneRequestList[i]);
					if (i == Index)
					{
						AutoTuneRequest = AutoTuneRequestList[i];
					}				
					
					TestOnceRequestList[i] = new BooleanWriteableFeature(old.TestOnceRequestList[i]);
					features.Add(TestOnceRequestList[i]);
					if (i == Index)
					{
						TestOnceRequest = TestOnceRequestList[i];
					}				
					
					TestOnceResultsList[i] = new ResultFeature(old.TestOnceResultsList[i]);
					features.Add(TestOnceResultsList[i]);
					if (i == Index)
					{
						TestOnceResults = TestOnceResultsList[i];
					}
					
					TemperatureList[i] = new IntegerImmutableFeature(old.TemperatureList[i]);
					features.Add(TemperatureList[i]);
					if (i == Index)
					{
						Temperature = TemperatureList[i];
					}
					
					ActivityList[i] = new IntegerImmutableFeature(old.ActivityList[i]);
					features.Add(ActivityList[i]);
					if (i == Index)
					{
						Activity = ActivityList[i];
					}
					
					PrimaryControllerList[i] = new IntegerImmutableFeature(old.PrimaryControllerList[i]);
					features.Add(PrimaryControllerList[i]);
					if (i == Index)
					{
						Primary = PrimaryControllerList[i];
					}

					// Each GPU's master entry is a list of flags, one per GPU, that GetMasterGPU
					// scans; the slave entry below is scanned the same way by GetSlaveGPUs.
					MasterGPUList[i] = new BooleanImmutableListFeature(old.MasterGPUList[i]);
					features.Add(MasterGPUList[i]);
					if (i == Index)
					{
						Master = MasterGPUList[i];
					}
					
					SlaveGPUList[i] = new BooleanImmutableListFeature(old.SlaveGPUList[i]);
					features.Add(SlaveGPUList[i]);
					if (i == Index)
					{
						Slave = SlaveGPUList[i];
					}										

					CoreClockActualList[i] = new IntegerRangeFeature(old.CoreClockActualList[i]);
					features.Add(CoreClockActualList[i]);
					if (i == Index)
					{
						CoreClockActual = CoreClockActualList[i];
					}

					CoreClockTargetList[i] = new IntegerListStepsFeature(old.CoreClockTargetList[i]);
					features.Add(CoreClockTargetList[i]);
					if (i == Index)
					{
						CoreClockTarget = CoreClockTargetList[i];
					}
					
					PowerControlTargetList[i] = new IntegerStepsFeature(old.PowerControlTargetList[i]);
					features.Add(PowerControlTargetList[i]);
					if (i == Index)
					{
						PowerControl = PowerControlTargetList[i];
					}
					
					MemoryClockActualList[i] = new IntegerRangeFeature(old.MemoryClockActualList[i]);
					features.Add(MemoryClockActualList[i]);
					if (i == Index)
					{
						MemoryClockActual = MemoryClockActualList[i];
					}

					MemoryClockTargetList[i] = new IntegerListStepsFeature(old.MemoryClockTargetList[i]);
					features.Add(MemoryClockTargetList[i]);
					if (i == Index)
					{
						MemoryClockTarget = MemoryClockTargetList[i];
					}					
					
					CoreVoltageActualList[i] = new IntegerRangeFeature(old.CoreVoltageActualList[i]);
					features.Add(CoreVoltageActualList[i]);
					if (i == Index)
					{
						CoreVoltageActual = CoreVoltageActualList[i];
					}

					CoreVoltageTargetList[i] = new IntegerListStepsFeature(old.CoreVoltageTargetList[i]);
					features.Add(CoreVoltageTargetList[i]);
					if (i == Index)
					{
						CoreVoltageTarget = CoreVoltageTargetList[i];
					}
					
					MemoryVoltageActualList[i] = new IntegerRangeFeature(old.MemoryVoltageActualList[i]);
					features.Add(MemoryVoltageActualList[i]);
					if (i == Index)
					{
						MemoryVoltageActual = MemoryVoltageActualList[i];
					}

					MemoryVoltageTargetList[i] = new IntegerListStepsFeature(old.MemoryVoltageTargetList[i]);
					features.Add(MemoryVoltageTargetList[i]);
					if (i == Index)
					{
						MemoryVoltageTarget = MemoryVoltageTargetList[i];
					}					
					
					FanSpeedProtocolList[i] = new FanSpeedProtocolFeature(old.FanSpeedProtocolList[i]);
					features.Add(FanSpeedProtocolList[i]);
					if (i == Index)
					{
						FanSpeedProtocol = FanSpeedProtocolList[i];
					}
					
					FanSpeedAlgorithmList[i] = new FanSpeedAlgorithmFeature(old.FanSpeedAlgorithmList[i]);
					features.Add(FanSpeedAlgorithmList[i]);
					if (i == Index)
					{
						FanSpeedAlgorithm = FanSpeedAlgorithmList[i];
					}

					FanSpeedRPMActualList[i] = new IntegerRangeFeature(old.FanSpeedRPMActualList[i]);
					features.Add(FanSpeedRPMActualList[i]);
					if (i == Index)
					{
						FanSpeedRPMActual = FanSpeedRPMActualList[i];
					}

					FanSpeedRPMTargetList[i] = new IntegerStepsFeature(old.FanSpeedRPMTargetList[i]);
					features.Add(FanSpeedRPMTargetList[i]);
					if (i == Index)
					{
						FanSpeedRPMTarget = FanSpeedRPMTargetList[i];
					}
					
					FanSpeedPercentActualList[i] = new IntegerRangeFeature(old.FanSpeedPercentActualList[i]);
					features.Add(FanSpeedPercentActualList[i]);
					if (i == Index)
					{
						FanSpeedPercentActual = FanSpeedPercentActualList[i];
					}

					FanSpeedPercentTargetList[i] = new IntegerStepsFeature(old.FanSpeedPercentTargetList[i]);
					features.Add(FanSpeedPercentTargetList[i]);
					if (i == Index)
					{
						FanSpeedPercentTarget = FanSpeedPercentTargetList[i];
					}

					AutoOverclockEnabledList[i] = new AutoOverclockEnabledFeature(old.AutoOverclockEnabledList[i]);
					features.Add(AutoOverclockEnabledList[i]);
					if (i == Index)
					{
						AutoOverclockEnabled = AutoOverclockEnabledList[i];
					}

					HeatMapSupportList[i] = new BooleanImmutableFeature(old.HeatMapSupportList[i]);
					features.Add(HeatMapSupportList[i]);
					if (i == Index)
					{
						HeatMapSupportFeature = HeatMapSupportList[i];
					}

					TargetTemperatureList[i] = new IntegerStepsFeature(old.TargetTemperatureList[i]);
					features.Add(TargetTemperatureList[i]);
					if (i == Index)
					{
						TargetTemperature = TargetTemperatureList[i];
					}
                    
					MaxFanSpeedTargetList[i] = new IntegerStepsFeature(old.MaxFanSpeedTargetList[i]);
					features.Add(MaxFanSpeedTargetList[i]);
					if (i == Index)
					{
						MaxFanSpeed = MaxFanSpeedTargetList[i];
					}
				}
			}

			// Features keeps the order of the adds: the count, the shared features, then all 29
			// features of GPU 0, then all of GPU 1, and so on.
			Features = features.ToArray();
		}

		/// <summary>
		/// Every accessor below follows this pattern: an index outside 0 to NumberOfGPUs - 1 is
		/// handed to LogMessages with a message from OutOfRangeString, and otherwise that GPU's
		/// entry in the list is returned. The bound is read from NumberOfGPUs at each call.
		/// </summary>
		public IntegerWriteableFeature GetLoadFactor(int gpu)
		{
			if (OutOfRange(gpu))
			{
				LogMessages.ReportNullArgumentAndThrowException(OutOfRangeString(gpu));
			}
			return LoadFactorList[gpu];
		}

		public IntegerImmutableFeature GetPerformanceLevel(int gpu)
		{
			if (OutOfRange(gpu))
			{
				LogMessages.ReportNullArgumentAndThrowException(OutOfRangeString(gpu));
			}
			return PerformanceLevelList[gpu];
		}

		public BooleanWriteableFeature GetAutoTuneRequest(int gpu)
		{
			if (OutOfRange(gpu))
			{
				LogMessages.ReportNullArgumentAndThrowException(OutOfRangeString(gpu));
			}
			return AutoTuneRequestList[gpu];
		}

		public BooleanWriteableFeature GetTestOnceRequest(int gpu)
		{
			if (OutOfRange(gpu))
			{
				LogMessages.ReportNullArgumentAndThrowException(OutOfRangeString(gpu));
			}
			return TestOnceRequestList[gpu];
		}

        public ResultFeature GetTestOnceResults(int gpu)
		{
			if (OutOfRange(gpu))
			{
				LogMessages.ReportNullArgumentAndThrowException(OutOfRangeString(gpu));
			}
			return TestOnceResultsList[gpu];
		}

		public IntegerImmutableFeature GetTemperature(int gpu)
		{
			if (OutOfRange(gpu))
			{
				LogMessages.ReportNullArgumentAndThrowException(OutOfRangeString(gpu));
			}
			return TemperatureList[gpu];
		}

		public IntegerImmutableFeature GetActivityLevel(int gpu)
		{
			if (OutOfRange(gpu))
			{
				LogMessages.ReportNullArgumentAndThrowException(OutOfRangeString(gpu));
			}
			return ActivityList[gpu];
		}

		public IntegerImmutableFeature GetPrimaryController(int gpu)
		{
			if (OutOfRange(gpu))
			{
				LogMessages.ReportNullArgumentAndThrowException(OutOfRangeString(gpu));
			}
			return PrimaryControllerList[gpu];
		}

		/// <summary>
		/// Returns the number of the first GPU whose flag is set in gpu's master list, or -1 when
		/// no flag is set. For example, with three GPUs and gpu 2's list reading false, true,
		/// false, the result is 1.
		/// </summary>
		public int GetMasterGPU(int gpu)
		{
			if (OutOfRange(gpu))
			{
				LogMessages.ReportNullArgumentAndThrowException(OutOfRangeString(gpu));
			}
			// The scan covers only the first NumberOfGPUs flags of the list.
			var numGpus = NumberOfGPUs.Value.Current;
			for (int i = 0; i < numGpus; i++)
			{
				if (MasterGPUList[gpu].GetValue(i).Current)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Returns the flag list itself, for callers that need every flag rather than only the
		/// first set one that GetMasterGPU reports.
		/// </summary>
		public BooleanImmutableListFeature GetMasterGPUFeature(int gpu)
		{
			if (OutOfRange(gpu))
			{
				LogMessages.ReportNullArgumentAndThrowException(OutOfRangeString(gpu));
			}
			return MasterGPUList[gpu];
		}

		/// <summary>
		/// Lists the GPUs flagged as slaves in a group. A GPU that is itself a slave is first
		/// mapped to its master, so each member of the group gets the master's list. For example,
		/// if GPU 1 is a slave whose master list points at GPU 0, and GPU 0's slave list reads
		/// false, true, true, asking about GPU 1 uses index 0 and returns 1 and 2.
		/// </summary>
		public int[] GetSlaveGPUs(int gpu)
		{
			if (OutOfRange(gpu))
			{
				LogMessages.ReportNullArgumentAndThrowException(OutOfRangeString(gpu));
			}
			var slaves = new System.Collections.Generic.List<int>();
			
			var index = gpu;
			//If the gpu we are querying is a slave
			//	set the index to point to the master
			var isSlave = SlaveGPUList[gpu].GetValue(gpu).Current;
			if (isSlave)
			{
				index = GetMasterGPU(gpu);
			}
			
			var numGpus = NumberOfGPUs.Value.Current;
			// Each flag set in the chosen slave list adds that GPU's number, so the result comes
			// out in ascending order.
			for (int i = 0; i < numGpus; i++)
			{
				if (SlaveGPUList[index].GetValue(i).Current)
				{
					slaves.Add(i);
				}
			}
			var count = slaves.Count;
			// No flag set gives an empty array rather than null.
			if( 0 >= count)
			{
				return new int[]{};
			}
			return slaves.ToArray();
		}

		/// <summary>
		/// Returns gpu's raw slave flags, without the mapping to the master that GetSlaveGPUs
		/// applies.
		/// </summary>
		public BooleanImmutableListFeature GetSlaveGPUFeature(int gpu)
		{
			if (OutOfRange(gpu))
			{
				LogMessages.ReportNullArgumentAndThrowException(OutOfRangeString(gpu));
			}
			return SlaveGPUList[gpu];
		}

		public IntegerRangeFeature GetCoreClockActual(int gpu)
		{
			if (OutOfRange(gpu))
			{
				LogMessages.ReportNullArgumentAndThrowException(OutOfRangeString(gpu));
			}
			return CoreClockActualList[gpu];
		}

		public IntegerListStepsFeature GetCoreClockTarget(int gpu)
		{
			if (OutOfRange(gpu))
			{
				LogMessages.ReportNullArgumentAndThrowException(OutOfRangeString(gpu));
			}
			return CoreClockTargetList[gpu];
		}

		public IntegerStepsFeature GetPowerControlTarget(int gpu)
		{
			if (OutOfRange(gpu))
			{
				LogMessages.ReportNullArgumentAndThrowException(OutOfRangeString(gpu));
			}
			return PowerControlTargetList[gpu];
		}

		public IntegerRangeFeature GetMemoryClockActual(int gpu)
		{
			if (OutOfRange(gpu))
			{
				LogMessages.ReportNullArgumentAndThrowException(OutOfRangeString(gpu));
			}
			return MemoryClockActualList[gpu];
		}

		public IntegerListStepsFeature GetMemoryClockTarget(int gpu)
		{
			if (OutOfRange(gpu))
			{
				LogMessages.ReportNullArgumentAndThrowException(OutOfRangeString(gpu));
			}
			return MemoryClockTargetList[gpu];
		}

		public IntegerRangeFeature GetCoreVoltageActual(int gpu)
		{
			if (OutOfRange(gpu))
			{
				LogMessages.ReportNullArgumentAndThrowException(OutOfRangeString(gpu));
			}
			return CoreVoltageActualList[gpu];
		}

		public IntegerListStepsFeature GetCoreVoltageTarget(int gpu)
		{
			if (OutOfRange(gpu))
			{
				LogMessages.ReportNullArgumentAndThrowException(OutOfRangeString(gpu));
			}
			return CoreVoltageTargetList[gpu];
		}

		public IntegerRangeFeature GetMemoryVoltageActual(int gpu)
		{
			if (OutOfRange(gpu))
			{
				LogMessages.ReportNullArgumentAndThrowException(OutOfRangeString(gpu));
			}
			return MemoryVoltageActualList[gpu];
		}

		public IntegerListStepsFeature GetMemoryVoltageTarget(int gpu)
		{
			if (OutOfRange(gpu))
			{
				LogMessages.ReportNullArgumentAndThrowException(OutOfRangeString(gpu));
			}
			return MemoryVoltageTargetList[gpu];
		}

		public FanSpeedProtocolFeature GetFanSpeedProtocol(int gpu)
		{
			if (OutOfRange(gpu))
			{
				LogMessages.ReportNullArgumentAndThrowException(OutOfRangeString(gpu));
			}
			return FanSpeedProtocolList[gpu];
		}

		public FanSpeedAlgorithmFeature GetFanSpeedAlgorithm(int gpu)
		{
			if (OutOfRange(gpu))
			{
				LogMessages.ReportNullArgumentAndThrowException(OutOfRangeString(gpu));
			}
			return FanSpeedAlgorithmList[gpu];
		}

		public IntegerRangeFeature GetFanSpeedRPMActual(int gpu)
		{
			if (OutOfRange(gpu))
			{
				LogMessages.ReportNullArgumentAndThrowException(OutOfRangeString(gpu));
			}
			return FanSpeedRPMActualList[gpu];
		}

		public IntegerStepsFeature GetFanSpeedRPMTarget(int gpu)
		{
			if (OutOfRange(gpu))
			{
				LogMessages.ReportNullArgumentAndThrowException(OutOfRangeString(gpu));
			}
			return FanSpeedRPMTargetList[gpu];
		}

		public IntegerRangeFeature GetFanSpeedPercentActual(int gpu)
		{
			if (OutOfRange(gpu))
			{
				LogMessages.ReportNullArgumentAndThrowException(OutOfRangeString(gpu));
			}
			return FanSpeedPercentActualList[gpu];
		}

		public IntegerStepsFeature GetFanSpeedPercentTarget(int gpu)
		{
			if (OutOfRange(gpu))
			{
				LogMessages.ReportNullArgumentAndThrowException(OutOfRangeString(gpu));
			}
			return FanSpeedPercentTargetList[gpu];
		}
        
		public AutoOverclockEnabledFeature GetAutoOverclockEnabled(int gpu)
		{
			if (OutOfRange(gpu))
			{
				LogMessages.ReportNullArgumentAndThrowException(OutOfRangeString(gpu));
			}
			return AutoOverclockEnabledList[gpu];
		}

		public BooleanImmutableFeature GetHeatMapSupportability(int gpu)
		{
			if (OutOfRange(gpu))
			{
				LogMessages.ReportNullArgumentAndThrowException(OutOfRangeString(gpu));
			}
			return HeatMapSupportList[gpu];
		}

		public IntegerStepsFeature GetTargetTemperature(int gpu)
		{
			if (OutOfRange(gpu))
			{
				LogMessages.ReportNullArgumentAndThrowException(OutOfRangeString(gpu));
			}
			return TargetTemperatureList[gpu];
		}

		public IntegerStepsFeature GetMaxFanSpeedTarget(int gpu)
		{
			if (OutOfRange(gpu))
			{
				LogMessages.ReportNullArgumentAndThrowException(OutOfRangeString(gpu));
			}
			return MaxFanSpeedTargetList[gpu];
		}

		/// <summary>
		/// True for a negative index or one at or beyond the count; with two GPUs, 0 and 1 pass
		/// while -1 and 2 fail, and with a count of zero every index fails.
		/// </summary>
		private bool OutOfRange(int gpu)
		{
			return (gpu < 0) || gpu >= NumberOfGPUs.Value.Current;
		}

		/// <summary>
		/// Builds the message for a bad index; for index 3 with two GPUs it reads Index 'i' [3] out
		/// of range [2].
		/// </summary>
		private string OutOfRangeString(int gpu)
		{
			return "Index 'i' [" + gpu + "] " + "out of range [" + NumberOfGPUs.Value.Current + "]";
		}

		#region Named Features
		#region SFeature_AutoOverclockEnabled
		/// <summary>
		/// Writeable boolean property registered under the name in MyName; each constructor only
		/// forwards to the Writeable base, and the class itself adds just the value check in
		/// Validate.
		/// </summary>
		[Serializable]
		public sealed class AutoOverclockEnabledProperty : Writeable<bool, Value_bool>
		{
			public static readonly string MyName = "AutoOverclockEnabledProperty";

			/// <summary>
			/// Creates a property tied to the given change and update trackers, handing back the
			/// base's current and default values through the out parameters.
			/// </summary>
			internal AutoOverclockEnabledProperty(Tracking hasChanges, Tracking hasUpdated, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
				: base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
			{
			}

			/// <summary>
			/// Builds from a related instance of the same type, likewise passing back the base's
			/// current and default values through the out parameters.
			/// </summary>
			internal AutoOverclockEnabledProperty(AutoOverclockEnabledProperty cousin, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
				: base(cousin, out currentValue, out defaultValue)
			{
			}

			internal AutoOverclockEnabledProperty(AutoOverclockEnabledProperty old)
				: base(old)
			{
			}

			/// <summary>
			/// A value is accepted exactly when Value_bool.TryValidate accepts it.
			/// </summary>
			protected override bool Validate(bool value) { return Value_bool.TryValidate(value); }
		}
		#endregion
		#endregion
	}
}
