/*
 * Declares product and branding kinds as enums whose first members are explicitly zero.
 */
using System.Resources;

// Using Localization
using VELVIVEX.LOCALIZATION.Foundation;

namespace VELVIVEX.CLI.Component.Dashboard
{
    enum ProductType
    {
        FireGL = 0,
        FireMV,
        Integrated,
        Mobile,
        Radeon
    };

    enum BrandingType
    {
        NoBranding = 0,
        CustomerBranding
    };
}
