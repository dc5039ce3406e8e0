/*
 * Lists the seven product categories a system may report, numbered zero through six.
 */
namespace VELVIVEX.CLI.Aspect.Welcome.Graphics.Shared
{
    public enum ProductType : int
    {
        FireGL = 0,
        FireMV = 1,
        Integrated = 2,
        Mobile = 3,
        XGP = 4,
        Radeon = 5,
        RadeonPremium = 6,
    }
}
