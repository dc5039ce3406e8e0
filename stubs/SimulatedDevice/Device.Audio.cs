// Stand-in for the card's HDMI audio: whether its digital flat panel is an HDMI display that carries the card's audio
// (the display library's base audio support), switched on by the environment variable SIMULATED_HDMI_AUDIO=1.
using System;

namespace SimulatedDevice
{
    public static partial class Device
    {
        public static bool HdmiAudio = "1" == Environment.GetEnvironmentVariable("SIMULATED_HDMI_AUDIO");
    }
}
