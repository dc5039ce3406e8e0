// Stand-in for the information features of ATIDEMOS.DLL's aspect list: the driver offers the update notification
// and the LanviNex web page beside its information centre and welcome page.
namespace VELVIVEX.DEM.OS
{
    public sealed partial class ATIDEMOS
    {
        /// <summary>The information features the driver adds to the list.</summary>
        static string InformationAspects()
        {
            return ";UpdateNotification;LanviNex";
        }
    }
}
