/*
 * Defines enums for the bezel UI: arrow directions, forward and back order, two flag sets of
 * buttons, and calibration pattern styles.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace VELVIVEX.CLI.Foundation.Client.BezelUI
{
    public enum Direction
    {
        None, 
        Left, 
        Right,
        Above,
        Below
    };

    public enum Order
    {
        Forward,
        Back
    };

    /// <summary>
    /// Each button is its own bit, so a set is built with bitwise OR; for example, Prev | Next |
    /// Cancel is 16 + 32 + 128 = 176.
    /// </summary>
    [Flags]
    public enum BezelWidgetButtonType
    {
        None = 0,
        Up = 1,
        Down = 2,
        Left = 4,
        Right = 8,
        Prev = 16,
        Next = 32,
        Finish = 64,
        Cancel = 128,
        Help = 256
    };

    /// <summary>
    /// The values match BezelWidgetButtonType one for one, so a cast between the two keeps the same
    /// set of buttons.
    /// </summary>
    [Flags]
    public enum WPFBezelWidgetButtonType
    {
        None = 0,
        Up = 1,
        Down = 2,
        Left = 4,
        Right = 8,
        Prev = 16,
        Next = 32,
        Finish = 64,
        Cancel = 128,
        Help = 256
    };

    public enum BezelCalibrationPatternStyle
    {
        None,
        Triangle,
        Overlap
    };

} // end namespace VELVIVEX.CLI.Foundation.Client.BezelUI
