/*
 * Event data for one Surface move, carrying the surface, its old and new locations and a
 * recommended OS location. The constructor sets all four values, and the properties only read
 * them, so a handler sees a fixed record of the move. Point is a struct, so each location is held
 * by value.
 */
using System;

using System.Drawing;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    public class SurfaceMovedEventArgs : EventArgs
    {
        #region Data members

        /// <summary>
        /// Each new Point() starts at (0,0), but the class's one constructor overwrites all four
        /// fields, so these defaults are never seen.
        /// </summary>
        Point OldLocation_ = new Point();
        Point NewLocation_ = new Point();
        Surface Surface_;
        Point RecommendedOsLlocation_ = new Point();
        #endregion Data members


        #region Properties

        /// <summary>
        /// recommended OS location for surface according to the surface's current final position
        /// </summary>
        public Point RecommendedOsLlocation
        {
            get { return RecommendedOsLlocation_; }
        }

        public Surface Surface
        {
            get { return Surface_; }
        }

        public Point OldLocation
        {
            get { return OldLocation_; }
        }

        public Point NewLocation
        {
            get { return NewLocation_; }
        }
        #endregion Properties


        #region Constructors

        public SurfaceMovedEventArgs(Surface surface, Point oldLocation, Point newLocation, Point recommendedOsLocation)
            : base()
        {
            OldLocation_ = oldLocation;
            NewLocation_ = newLocation;
            Surface_ = surface;
            RecommendedOsLlocation_ = recommendedOsLocation;

        }
        #endregion Constructors

    }
}
