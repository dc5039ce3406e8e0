/*
 * Lists the two branding choices: no branding, or customer branding.
 */
namespace VELVIVEX.CLI.Component.Common
{
    internal enum BrandingType
    {
        NoBranding,
        CustomerBranding
    }
}
