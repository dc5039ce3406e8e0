/*
 * Holds a fixed-length MODEINFO array whose length the constructor sets.
 */
using VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Runtime
{
    internal class MODEINFO_LIST
    {
        public MODEINFO[] list;

        public MODEINFO_LIST(int size)
        {
            // Elements start at their default values, and a negative size throws.
            list = new MODEINFO[size];
        }
    }
}
