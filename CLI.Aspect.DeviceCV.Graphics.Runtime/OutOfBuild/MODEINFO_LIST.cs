/*
 * Holds a MODEINFO array whose length is fixed by the constructor.
 */
using VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Runtime
{
    class MODEINFO_LIST
    {
        public MODEINFO[] list;

        public MODEINFO_LIST(int size)
        {
            // Slots start at their default value; a negative size throws.
            list = new MODEINFO[size];
        }
    }
}
