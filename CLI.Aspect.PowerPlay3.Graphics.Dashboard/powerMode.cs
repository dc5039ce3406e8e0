namespace VELVIVEX.CLI.Aspect.PowerPlay3.Graphics.Dashboard
{
	/// <summary>
	/// Enumerates the power display modes.
	/// </summary>
	enum powerMode
	{
		/// <summary>
		/// Starts at 1, so default(powerMode) 0 matches no named mode.
		/// </summary>
		powerPlugIn = 1,
		/// <summary>
		/// Implicitly 2 and 3; reordering members changes values.
		/// </summary>
		powerHighBattery,
		powerLowBattery
	}
}
