/*
 * Declares a serializable aspect type whose state is a flat set of public feature fields, each
 * field typed by the kind of value it carries (immutable, writeable, range, steps, list or
 * result). Because the class is marked [Serializable], binary serialization includes every field,
 * so each feature type held here must itself be serializable.
 */
using System;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Shared {
	[Serializable]
	public sealed partial class SOverDrive5 : SAspect {
		/// <summary>
		/// Readonly, so it can be assigned only while an instance is being constructed and stays
		/// fixed afterwards.
		/// </summary>
		public readonly Int32 Index;

		public readonly IntegerImmutableFeature NumberOfGPUs;

		public readonly UnlockedFeature Unlocked;
		public readonly TimeUnlockedFeature TimeUnlocked;
		/// <summary>
		/// Unlike its neighbours this field is not readonly, so any code holding the object can
		/// replace the whole feature object after construction.
		/// </summary>
		public OverclockEnabledFeature OverclockEnabled;

		public readonly IntegerImmutableFeature AutoTuneProgress;
		public readonly BooleanWriteableFeature AutoTuneAbort;
		public readonly BooleanWriteableFeature AutoTuneResume;
		public readonly ResultFeature AutoTuneResult;

		public readonly IntegerWriteableFeature PollingRate;
		public readonly IntegerImmutableFeature PerformanceLevel;
		public readonly BooleanWriteableFeature AutoTuneRequest;

		public readonly BooleanWriteableFeature TestOnceRequest;
		public readonly ResultFeature TestOnceResults;
		public readonly IntegerImmutableFeature Temperature;
		public readonly IntegerImmutableFeature Activity;

		public readonly IntegerImmutableFeature Primary;
		public readonly BooleanImmutableListFeature Master;
		public readonly BooleanImmutableListFeature Slave;

		/// <summary>
		/// Each measured quantity below pairs a range-typed Actual field with a steps-typed Target
		/// field, so reading and setting one quantity go through different feature types.
		/// </summary>
		public readonly IntegerRangeFeature CoreClockActual;
		public readonly IntegerListStepsFeature CoreClockTarget;
		public readonly IntegerRangeFeature MemoryClockActual;
		public readonly IntegerListStepsFeature MemoryClockTarget;
		public readonly IntegerRangeFeature CoreVoltageActual;
		public readonly IntegerListStepsFeature CoreVoltageTarget;
		public readonly IntegerRangeFeature MemoryVoltageActual;
		public readonly IntegerListStepsFeature MemoryVoltageTarget;
		public readonly FanSpeedProtocolFeature FanSpeedProtocol;
		public readonly FanSpeedAlgorithmFeature FanSpeedAlgorithm;
		public readonly IntegerStepsFeature PowerControl;
		public readonly IntegerRangeFeature FanSpeedRPMActual;
		public readonly IntegerStepsFeature FanSpeedRPMTarget;
		public readonly IntegerRangeFeature FanSpeedPercentActual;
		public readonly IntegerStepsFeature FanSpeedPercentTarget;

		public readonly IntegerWriteableFeature LoadFactor;

		/// <summary>
		/// The support flags are immutable booleans, while the fields grouped after each one are
		/// integer steps features.
		/// </summary>
		public readonly BooleanImmutableFeature AutoTuneSupportFeature;
		public readonly AutoOverclockEnabledFeature AutoOverclockEnabled;

		public readonly BooleanImmutableFeature HeatMapSupportFeature;
		public readonly IntegerStepsFeature TargetTemperature;
		public readonly IntegerStepsFeature MaxFanSpeed;
	}
}
