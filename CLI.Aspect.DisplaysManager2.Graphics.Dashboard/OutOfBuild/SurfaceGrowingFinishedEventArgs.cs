/*
 * Empty event data: raising it signals only that surface growing finished, nothing more.
 */
using System;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    class SurfaceGrowingFinishedEventArgs : EventArgs
    {
        
        public SurfaceGrowingFinishedEventArgs()
            : base()
        {

        }

    }
}
