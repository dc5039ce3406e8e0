// PowerPlay state of the simulated card (see Device.cs): the driver runs the card at one of a few performance
// levels, chosen per power source (plugged in, battery above a threshold, battery below it), and may lower
// colour depth, refresh rate and (VariBright) backlight brightness to save power. The ADL stand-in
// (ADL.PowerPlay.cs) reads and sets it; what is set is kept in Settings under "PowerPlay\".
namespace SimulatedDevice
{
    using System;

    /// <summary>The PowerPlay generations a driver may offer; each has its own page.</summary>
    public enum PowerPlayGeneration
    {
        None,
        PowerPlay3,
        PowerPlay4,
        Dppe,
    }

    public static partial class Device
    {
        /// <summary>
        /// The PowerPlay generation of the card's driver: DPPE, or the one the environment variable SIMULATED_POWERPLAY
        /// names (3, 4, DPPE or none), so that each generation's page can be tried.
        /// </summary>
        public static PowerPlayGeneration PowerPlay = ParsePowerPlay(Environment.GetEnvironmentVariable("SIMULATED_POWERPLAY"));

        /// <summary>
        /// Whether the PowerXpress platform (Device.PowerXpress) also runs the dynamic scheme, in which it then starts:
        /// when the environment variable SIMULATED_POWERXPRESS is "dynamic".
        /// </summary>
        public static bool PowerXpressDynamic = "dynamic".Equals(Environment.GetEnvironmentVariable("SIMULATED_POWERXPRESS"), StringComparison.OrdinalIgnoreCase);

        /// <summary>The card's performance levels, the lowest power first.</summary>
        public const int PowerPlayLevels = 3;

        /// <summary>The VariBright levels, from the best picture (0) to the longest battery life.</summary>
        public const int VariBrightLevels = 5;

        private static PowerPlayGeneration ParsePowerPlay(string name)
        {
            switch ((name ?? string.Empty).Trim().ToUpperInvariant())
            {
                case "3": return PowerPlayGeneration.PowerPlay3;
                case "4": return PowerPlayGeneration.PowerPlay4;
                case "NONE": return PowerPlayGeneration.None;
                default: return PowerPlayGeneration.Dppe;
            }
        }
    }
}
