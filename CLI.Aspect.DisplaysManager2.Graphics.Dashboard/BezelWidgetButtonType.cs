using System;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    /// <summary>
    /// Types of buttons a Bezel Calibration can have
    /// </summary>
    [FlagsAttribute]
    public enum BezelWidgetButtonType
    {
        /// <summary>
        /// Each button has its own bit, so a dialog's buttons combine with |: Up | Down | Finish =
        /// 0x1 | 0x2 | 0x40 = 0x43. None (0) means no buttons. HasFlag(None) is always true, so
        /// test a button with (value &amp; X) != 0.
        /// </summary>
        None = 0x0,
        /// <summary>
        /// Move button up/change window above
        /// </summary>
        Up = 0x1 << 0,
        /// <summary>
        /// Move button down/change window below
        /// </summary>
        Down = 0x1 << 1,
        /// <summary>
        /// Move button left/change window left
        /// </summary>
        Left = 0x1 << 2,
        /// <summary>
        /// Move button right/change window right
        /// </summary>
        Right = 0x1 << 3,
        /// <summary>
        /// Previous corner in the calibration button
        /// </summary>
        Prev = 0x1 << 4,
        /// <summary>
        /// Next corner in the calibration button
        /// </summary>
        Next = 0x1 << 5,
        /// <summary>
        /// Save changes
        /// </summary>
        Finish = 0x1 << 6,
        /// <summary>
        ///  Dont save changes
        /// </summary>
        Cancel = 0x1 << 7,
        /// <summary>
        /// Open help
        /// </summary>
        Help = 0x1 << 8       
    }
}
