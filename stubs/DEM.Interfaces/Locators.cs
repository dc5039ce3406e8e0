// Stand-in for the interface locators of the outside graphics driver-settings library (VELVIVEX.DEM.Graphics):
// G and InterfaceLocator hand out a driver-settings interface by its full type name. The one simulated
// library, ATIDEMOS.DLL, serves every interface, so both ask it through DEM.OS the way OS.GetIDEMI does.
using VELVIVEX.DEM.Foundation;

namespace VELVIVEX.DEM.Graphics
{
    public static class G
    {
        public static IDEMI GetIDEMI(string demInterfaceName)
        {
            return VELVIVEX.DEM.OS.OS.GetIDEMI(demInterfaceName);
        }
    }

    public static class InterfaceLocator
    {
        public static IDEMI GetIDEMI(string demInterfaceName)
        {
            return VELVIVEX.DEM.OS.OS.GetIDEMI(demInterfaceName);
        }
    }
}
