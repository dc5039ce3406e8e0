namespace VELVIVEX.CLI.Foundation
{
    using VELVIVEX.LOG.Foundation;
    using System;

    /// <summary>
    /// Bit flags; UserLogon | Named gives 0x5, and None sets no bit.
    /// </summary>
    [Flags]
    public enum ProfileControllingOptions
    {
        None = 0x0
        , UserLogon = 0x1
        , Named = 0x4
        , PlatformFeature1 = UserLogon | Named
        , PlatformFeature2 = UserLogon | Named
    }
}
