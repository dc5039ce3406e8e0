namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
{
    using System;
    using VELVIVEX.CLI.Foundation;
    using VELVIVEX.LOG.Foundation;

    /// <summary>
    /// Video De-interlacing Method
    /// </summary>
    public enum DEINTERLACINGMETHOD
    {
        /// <summary>
        /// Values start at zero and rise by one, except the last member, which sits outside that
        /// range at -1.
        /// </summary>
        METHOD_WEAVE = 0x0,   // Default
        METHOD_BOB = 0x1,     // Bob
        METHOD_MEDIAN = 0x2,  // Median
        METHOD_ADAPTIVE = 0x3,       // Adaptive
        METHOD_MOTIONADAPTIVE = 0x4, // MotionAdaptive
        METHOD_VECTORADAPTIVE = 0x5, // VectorAdaptive
        /// <summary>
        /// The only negative member, so a check of value &gt;= 0 separates a concrete method from
        /// this one.
        /// </summary>
        METHOD_AUTODETECT = -1      // Unknown/Not supported
    }

    /// <summary>
    /// Video CAPS for De-interlacing
    /// </summary>
    [System.Flags]
    public enum VIDEOCAPS_DEINTERLACE
    {
        /// <summary>
        /// Zero is no bit in a flags enum, so HasFlag on this member is always true and it cannot
        /// be tested as a capability.
        /// </summary>
        MMCAPS_DEINT_WEAVE = 0x0,
        MMCAPS_DEINT_BOB = 0x0001,
        /// <summary>
        /// The flag values skip 0x0002, so a new capability needs its own distinct power of two and
        /// must not reuse one already taken.
        /// </summary>
        MMCAPS_DEINT_ADAPTIVE = 0x0004,
        MMCAPS_DEINT_MOTIONADAPTIVE = 0x0008,
        MMCAPS_DEINT_VECTOR = 0x0010,
        MMCAPS_PULLDOWN = 0x0020,
     }
}
