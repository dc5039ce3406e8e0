/*
 * Pairs a branding choice with a logo link string for a product.
 */
namespace VELVIVEX.CLI.Component.Common
{
    public struct ProductLogo
    {
        internal BrandingType BrandingType;
        internal string LogoLink;
    }
}
