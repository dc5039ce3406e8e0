// PowerPlay state of the simulated card (see Device.cs): the driver runs the card at one of a few performance
// levels, chosen per power source (plugged in, battery above a threshold, battery below it), and may lower
// colour depth, refresh rate and (VariBright) backlight brightness to save power. The ADL stand-in
// (ADL.PowerPlay.cs) reads and sets it; what is set is kept in Settings under "PowerPlay\".
namespace SimulatedDevice
{
    public static partial class Device
    {
        /// <summary>Whether the card's driver offers PowerPlay.</summary>
        public static bool PowerPlay = true;

        /// <summary>The card's performance levels, the lowest power first.</summary>
        public const int PowerPlayLevels = 3;

        /// <summary>The VariBright levels, from the best picture (0) to the longest battery life.</summary>
        public const int VariBrightLevels = 5;
    }
}
