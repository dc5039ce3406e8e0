namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Shared
{
    //
    // Summary:
    //     Definition for television scan types.
    public enum TVSCANTYPE
    {
        NotSupported = -1, //!< television scan type not supported.
        /// <summary>
        /// Values after NotSupported count up from zero: Underscan 0, Overscan 1, Middlescan 2.
        /// </summary>
        Underscan, //!< Underscan television scan type.
        Overscan, //!< Overscan television scan type.
        Middlescan //!< Middlescan television scan type.
    };
}
