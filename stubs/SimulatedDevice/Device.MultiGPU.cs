// Stand-in state for the graphics hardware of a multi-GPU (CrossFire) set and of a workstation card with a
// GLSync (frame lock / genlock) module. Both are off unless switched on, so that the one simulated adapter stays
// what the other parts see: the environment setting SIMULATED_GPUS=2..4 (or Device.GPUs, set before
// the Runtime starts) adds the set's other GPUs as adapters 1..n-1, which have no displays of their own (with
// SIMULATED_ALI=1, Device.ALI, the set is an ALI one, whose driver offers ALI CrossFire instead); and
// SIMULATED_WORKSTATION=1 (Device.Workstation) makes adapter 0 a workstation card with a sync module. What the program sets through ADL
// or DEM is kept in Device.Settings under "MultiGPU\" and "GLSync\" and read back.
namespace SimulatedDevice
{
    using System;
    using System.Collections.Generic;

    public static partial class Device
    {
        public static int GPUs = Math.Max(1, Math.Min(4, Switch("SIMULATED_GPUS", 1)));
        public static bool ALI = 1 == Switch("SIMULATED_ALI", 0);
        public static bool Workstation = 1 == Switch("SIMULATED_WORKSTATION", 0);
        /// <summary>How many displays each slave GPU of the set can drive itself (local display).</summary>
        public const int LocalDisplaysPerSlave = 2;
        /// <summary>The GLSync module's ports: two RJ45 ports to other modules and a BNC house-sync input.</summary>
        public const int GLSyncPorts = 3;
        public const int GLSyncLEDs = 2;

        private static int Switch(string name, int fallback)
        {
            int value;
            return int.TryParse(System.Environment.GetEnvironmentVariable(name), out value) ? value : fallback;
        }

        /// <summary>Whether the adapter index is one of the set's GPUs (0 is the one with the displays).</summary>
        public static bool IsGPU(int adapterIndex)
        {
            return 0 <= adapterIndex && adapterIndex < GPUs;
        }

        /// <summary>The slave GPUs the master can work with: every other GPU of the set.</summary>
        public static List<int> PossibleSlaves()
        {
            List<int> slaves = new List<int>();
            for (int i = 1; i < GPUs; i++)
            {
                slaves.Add(i);
            }
            return slaves;
        }

        /// <summary>The slave GPUs CrossFire works with now; none while it is off.</summary>
        public static List<int> CrossFireSlaves
        {
            get { return new List<int>(Get(Settings, "MultiGPU\\Slaves", new List<int>())); }
        }

        /// <summary>Switches CrossFire on with the given slaves (or off with none); every slave must be a GPU of the set.</summary>
        public static bool SetCrossFire(List<int> slaves)
        {
            if (slaves.Exists(slave => !PossibleSlaves().Contains(slave)))
            {
                return false;
            }
            Set(Settings, "MultiGPU\\Slaves", new List<int>(slaves));
            return true;
        }
    }
}
