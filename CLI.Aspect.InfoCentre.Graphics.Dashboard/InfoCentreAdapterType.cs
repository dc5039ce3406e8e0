namespace VELVIVEX.CLI.Aspect.InfoCentre.Graphics.Dashboard
{
    /// <summary>
    /// InfoCentre Adapter Type enum definition
    /// </summary>
    internal enum InfoCentreAdapterType
    {
        /// <summary>
        /// NotPresent is 0, which is the default for an unset field of this type.
        /// </summary>
        NotPresent,
        Disabled,
        Enabled,
        Linked,
        Primary
    }
}
