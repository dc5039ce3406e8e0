/*
 * Event data naming the Display a mouse action concerns; the constructor stores it once and the
 * property only reads it back.
 */
using System;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    internal class DisplayWithMouseActionEventArgs : EventArgs
    {
        Display DisplayWithMouseAction_;
        public Display DisplayWithMouseAction { get { return DisplayWithMouseAction_; } }

        public DisplayWithMouseActionEventArgs(Display displayWithMouseAction)
        {
            DisplayWithMouseAction_ = displayWithMouseAction;
        }
    }
}
