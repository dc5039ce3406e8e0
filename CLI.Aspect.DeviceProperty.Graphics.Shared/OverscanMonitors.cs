using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared
{
    /// <summary>
    /// The values are implicit (0, 1, 2), so reordering the members changes any stored number.
    /// </summary>
    public enum MODESTATE
    {
        NONE,
        NEW,
        SAVED
    }

    public enum MODESCANTYPE
    {
        PROGRESSIVE = 0,

        /// <summary>
        /// The value 1 is skipped, so a cast from 1 gives a value that is not a named member.
        /// </summary>
        INTERLACED = 2,

    }

    /// <summary>
    /// https://msdn.microsoft.com/en-us/library/windows/hardware/jj674710(v=vs.85).aspx
    /// There are five major timing standards each with multiple videomodeflags 
    /// {CVT, GTF, DMT, UserDef, DriverDef}
    /// </summary>
    public enum TIMINGSTANDARD
    {
        /// <summary>
        /// Each standard is a distinct bit, so values can be tested with a bitwise AND. The enum
        /// has no [Flags] attribute, though.
        /// </summary>
        CVT = 0x1,
        GTF = 0x2,
        DMT = 0x4,
        CUSTOM = 0x8,
        DRIVERDEFAULT = 0x10,
        CVTRB = 0x20
    }

    /// <summary>
    /// Values are explicit, so adding a member needs a new number rather than a change in position.
    /// </summary>
    public enum ACTIONTYPE
    {
        NONE = 0,
        DEFAULT = 1,
        NEW = 2,
        EDIT = 3,
        RECALCULATE = 4,
        DELETE = 5,
        VERIFY = 6,
        APPLY = 7,
        SAVE = 8,
        IGNORE = 9,
    }
}
