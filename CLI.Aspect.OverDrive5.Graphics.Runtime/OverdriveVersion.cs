namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Runtime
{
	/// <summary>
	/// Enumerates overdrive version levels
	/// </summary>
	internal enum OverdriveVersion
	{
		/// <summary>
		/// Handles overdrive 5 devices.
		/// 
		/// </summary>
		Overdrive5,

		/// <summary>
		/// Newer tuning interface generation; Overdrive5 covers the older one.
		/// </summary>
		Overdrive6,

		// The names the runtime's caps read gives them.
		V5 = Overdrive5,
		Other = Overdrive6
	}
}
