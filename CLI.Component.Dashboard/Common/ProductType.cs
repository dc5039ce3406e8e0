/*
 * Enumerates six product type values, FireGL through Radeon, numbered from 0.
 */
namespace VELVIVEX.CLI.Component.Common
{
    internal enum ProductType
    {
        FireGL,
        FireMV,
        Integrated,
        Mobile,
        XGP,
        Radeon,
    }
}
