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
        METHOD_AUTODETECT = -1,      // Unknown/Not supported

        // The names the runtime and the pages use for the same methods.
        AUTO = METHOD_AUTODETECT,
        Auto = METHOD_AUTODETECT,
        AUTODETECT = METHOD_AUTODETECT,
        WEAVE = METHOD_WEAVE,
        BOB = METHOD_BOB,
        Deinterlacing = METHOD_BOB,
        BLEND = METHOD_MEDIAN,
        MedianFiltering = METHOD_MEDIAN,
        ADAPTIVE = METHOD_ADAPTIVE,
        MOTION_ADAPTIVE = METHOD_MOTIONADAPTIVE,
        VECTOR_ADAPTIVE = METHOD_VECTORADAPTIVE,
        VIDEOREPEAT = METHOD_VECTORADAPTIVE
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

        // The names the runtime and the pages use for the same bits.
        None = MMCAPS_DEINT_WEAVE,
        WEAVE = MMCAPS_DEINT_WEAVE,
        VC_DEINTERLACE_WEAVE = MMCAPS_DEINT_WEAVE,
        VIDEOCAPS_DEINTERLACE_WEAVE = MMCAPS_DEINT_WEAVE,
        BOB = MMCAPS_DEINT_BOB,
        VIDEOCAPS_DEINTERLACE_BOB = MMCAPS_DEINT_BOB,
        // The median (blend) method, in the bit between bob and adaptive.
        BLEND = 0x0002,
        ADAPTIVE = MMCAPS_DEINT_ADAPTIVE,
        VC_DEINTERLACE_ADAPTIVE = MMCAPS_DEINT_ADAPTIVE,
        VIDEOCAPS_DEINTERLACE_SPATIAL = MMCAPS_DEINT_ADAPTIVE,
        MOTION_ADAPTIVE = MMCAPS_DEINT_MOTIONADAPTIVE,
        VC_DEINTERLACE_MOTION_ADAPTIVE = MMCAPS_DEINT_MOTIONADAPTIVE,
        VIDEOCAPS_DEINTERLACE_TEMPORAL = MMCAPS_DEINT_MOTIONADAPTIVE,
        VECTOR_ADAPTIVE = MMCAPS_DEINT_VECTOR,
        VC_DEINTERLACE_VECTOR_ADAPTIVE = MMCAPS_DEINT_VECTOR,
        VIDEOREPEAT = MMCAPS_DEINT_VECTOR,
        // The highest method number (DEINTERLACINGMETHOD.METHOD_VECTORADAPTIVE), and every capability bit,
        // which no method number reaches.
        VIDEO_DEINTERLACE_Over = 0x0005,
        VIDEO_DEINTERLACE_MASK = 0x003F
    }

    /// <summary>
    /// The five methods a driver that lists none is taken to have.
    /// </summary>
    public enum VIDEOCAPS_SUBINTERLACEMETHOD
    {
        VIDEOCAPS_SUBINTERLACEMETHOD_FALLBACK = DEINTERLACINGMETHOD.METHOD_WEAVE,
        VIDEOCAPS_SUBINTERLACEMETHOD_BOBDGA = DEINTERLACINGMETHOD.METHOD_BOB,
        VIDEOCAPS_SUBINTERLACEMETHOD_BLENDED = DEINTERLACINGMETHOD.METHOD_MEDIAN,
        VIDEOCAPS_SUBINTERLACEMETHOD_ADAPTIVE = DEINTERLACINGMETHOD.METHOD_ADAPTIVE,
        VIDEOCAPS_SUBINTERLACEMETHOD_MOTIONADAPTIVE = DEINTERLACINGMETHOD.METHOD_MOTIONADAPTIVE
    }
}
