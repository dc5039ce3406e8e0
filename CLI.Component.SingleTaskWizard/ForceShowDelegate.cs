namespace VELVIVEX.CLI.Component.SingleTaskWizard
{
    /// <summary>
    /// Arguments arrive untyped, so each handler must agree on their order and types.
    /// </summary>
    public delegate void ForceShowDelegate(object[] args);
    internal enum BrandingType
    {
        /// <summary>
        /// Designates that no branding is automatically to be displayed, but picked by some other means.
        /// Currently only used when acting as plugin.
        /// </summary>
        NoBranding = 0,
        /// <summary>
        /// FireGL Show
        /// </summary>
        FireGL,
        /// <summary>
        /// FireMV Show
        /// </summary>
        FireMV,
        /// <summary>
        /// Integrated Show
        /// </summary>
        Integrated,
        /// <summary>
        /// Mobility Show
        /// </summary>
        Mobile,
        /// <summary>
        /// CustomerBranding has no explicit value, so it follows Mobile; inserting or reordering
        /// members shifts every later value, which matters if these numbers are stored.
        /// </summary>
        CustomerBranding,
    }
}
