/*
 * Counts of power states; each member's value equals the count it names, starting at 2.
 */
namespace VELVIVEX.CLI.Aspect.PowerPlay3.Graphics.Dashboard
{
	internal enum POWERSTATES
	{
		TWO_POWER_STATES = 2,
		THREE_POWER_STATES,
		FOUR_POWER_STATES,
		FIVE_POWER_STATES
	}
}
