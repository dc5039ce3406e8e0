namespace VELVIVEX.CLI.Component.Wizard
{
    internal enum BrandingType
    {
        NoBranding = 0,     // must start at 0 and make sure to be successive value
        FireGL,
        FireMV,
        Integrated,
        Mobile,
        /// <summary>
        /// Append new kinds after this one so earlier values keep their numbers.
        /// </summary>
        CustomerBranding,
    }
}
