/*
 * Picks the logo link and branding mode for the current set of graphics adapters. The static
 * constructor runs once: it reads the Branding package to fix the branding mode and creates a
 * single LogoForm, whose hidden label texts act as product-specific links. GetProductLogo starts
 * from the default link, asks GetProductType to classify the adapters, and swaps in the FireGL or
 * FireMV label text for those two types. A customer brand URL, when branding is on and the lookup
 * yields one, replaces whatever link was chosen.
 */
using System;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;

using SGraphicsAdapter       = VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter;
using PackageInfo = VELVIVEX.LOG.Foundation.Private.PackageInfo;

namespace VELVIVEX.CLI.Component.Common
{
    internal enum BrandingType
    {
        NoBranding    = 0,
        CustomerBranding,
    }

    internal enum ProductType
    {
        FireGL        =0,
        FireMV,
        Integrated,
        Mobile,
        XGP,
        Radeon,
    }

    public struct ProductLogo
    {
        internal BrandingType BrandingType;

        internal string LogoLink;
    }

    [Serializable]
    internal static class ProductImage
    {
        private static readonly    string          PRIRETIA_DOT_COM        = "http://www.vendor.example";
        private static readonly    string          BRANDING_PACKAGE   = "Branding";

        /// <summary>
        /// Set once by the static constructor: CustomerBranding when the Branding package has a
        /// non-null, non-empty Location, otherwise NoBranding.
        /// </summary>
        private static readonly    BrandingType    BrandingType;

        /// <summary>
        /// Created once so that GetProductLogo can read the Text of its link labels.
        /// </summary>
        private static readonly    LogoForm        LogoForm;

        static ProductImage()
        {
            PackageInfo packageInfo = VELVIVEX.LOG.Foundation.Private.Settings.ReadPackage(BRANDING_PACKAGE);

            if ((packageInfo.Location != null) && (!packageInfo.Location.Equals(string.Empty)))
            {
                BrandingType = BrandingType.CustomerBranding;
            } else {
                BrandingType = BrandingType.NoBranding;
            }

            LogoForm       = new LogoForm();
        }

        internal static ProductLogo GetProductLogo(SAdapter[] sGAdapters)
        {
            ProductLogo           logo       = new ProductLogo();
            logo.BrandingType                = BrandingType;

            logo.LogoLink                    = PRIRETIA_DOT_COM;

            ProductType productType          = GetProductType(sGAdapters);

            string strCustomerURL;

            // Only FireGL and FireMV change the link; XGP, Radeon and the other types keep the
            // default set above.
            switch(productType)
            {
                case ProductType.FireGL: 
                {
                    logo.LogoLink = LogoForm.fireGLURL.Text;
                    break;
                }

                case ProductType.FireMV:
                {
                    logo.LogoLink = LogoForm.fireMVURL.Text;
                    break;
                }
            }

            // The customer URL takes precedence over any product link, but only when branding is
            // on, the "strBrandURL" lookup succeeds, and the value is non-null.
            if ((BrandingType.CustomerBranding == logo.BrandingType) && 
                (Brandings.TryGetString(out strCustomerURL, "strBrandURL")) &&
                (strCustomerURL != null))
            {
                logo.LogoLink          = strCustomerURL;
            }

            return logo;
        }

        /// <summary>
        /// Classifies by the first adapter that is both Active and PRIRETIASpecific, testing XGP,
        /// then FireGL, then FireMV; an adapter that is both a workstation and FireMV gives FireGL.
        /// A null or empty array, or no such adapter, leaves Radeon.
        /// </summary>
        private static ProductType GetProductType(SAdapter[] sGAdapters)
        {
            ProductType retVal = ProductType.Radeon;

            if (sGAdapters != null && sGAdapters.Length > 0)
            {
                for (int index = 0; index < sGAdapters.Length; index++)
                {
                    SGraphicsAdapter           gAdapter   = sGAdapters[index] as SGraphicsAdapter;

                    if ((gAdapter.Active) &&
                        (gAdapter.PRIRETIASpecific))
                    {
                        if ((gAdapter.DisplaysManagerInfo.CrossDisplay.Active) &&
                            (gAdapter.DisplaysManagerInfo.CrossDisplay.VisibleToPRIRETIA))
                        {
                            retVal = ProductType.XGP;

                            break;
                        } else if (gAdapter.IsWorkstation)
                        {
                            retVal = ProductType.FireGL;

                            break;
                        } else if (gAdapter.IsFireMV)
                        {
                            retVal = ProductType.FireMV;

                            break;
                        }

                        // Stops at the first qualifying adapter even when no flag matched, so
                        // later adapters are never checked and the result stays Radeon.
                        break;
                    }
                }
            }

            return retVal;
        }
    }
}
