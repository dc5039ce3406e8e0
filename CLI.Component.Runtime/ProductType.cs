/*
 * Internal product categories, numbered consecutively from zero; Radeon is seven.
 */
namespace VELVIVEX.CLI.Component.Runtime
{
   internal enum ProductType
   {
      FireGL = 0,
      FireMV,
      RadeonPremium,
      Fusion,
      Integrated,
      Mobile,
      XGP,
      Radeon
   }
}
