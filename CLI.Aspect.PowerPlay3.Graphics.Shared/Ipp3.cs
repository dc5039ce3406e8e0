/*
 * Shared declarations for an aspect interface queried by adapter index, plus numeric enums for
 * modes, power-state choices and feature options.
 */
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.PowerPlay3.Graphics.Shared
{
	public enum ppModes
	{
		DCHigh = 0x00000002,
		ACDCHigh = 0x00000003,
		DCHighDCLow = 0x00000006,
		/// <summary>
		/// 7 is the bitwise OR of the other values (2|3|6), so it sets every bit they use.
		/// </summary>
		Everything = 0x00000007
	};

	public interface IPowerPlay3Aspect : IAspect
	{
		/// <summary>
		/// Results return through the three ref arguments as well as the bool.
		/// </summary>
		bool GetPowerStateSettings(int demAdapterIndex_, ref int noOfPowerState_, ref bool powerPlayPgaeRemoved_, ref bool powerPlayPageDisabled_);

		bool CheckEventPowerMode( int demAdapterIndex_ );
		
		bool SetDefaults();
		void RequestRefresh();
	}

	public enum TwoPowerStates
	{
		twoHighestPerformance = 1,
		twoHighestBatteryLife = 2
	};

	public enum ThreePowerStates
	{
		threeHighestPerformance = 1,
		threeHighestBatteryLife = 2,
		threeBalanced = 4
	};

	public enum FourPowerStates
	{
		/// <summary>
		/// Each number keeps the same name across the state enums.
		/// </summary>
		fourHighestPerformance = 1,
		fourHighestBatteryLife = 2,
		fourHighBatteryLife = 3,
		fourHighPerformance =5
	};

	public enum FivePowerStates
	{
		fiveHighestPerformance = 1,
		fiveHighestBatteryLife = 2,
		fiveHighBatteryLife = 3,
		fiveBalanced = 4,
		fiveHighPerformance =5
	};


	public enum FeatureOptions
	{
		AUTO_COLOR_DEPTH_REDUCTION = 0,
		REFRESH_RATE_REDUCTION = 1,
		VARI_BRIGHT = 2
	};
}
