/*
 * Defines the data carried by dashboard events: old and new selections of a surface or a display,
 * a surface move with its old, new and recommended OS locations, the display that had a mouse
 * action, and empty markers that only signal that an activity, surface growing, grid picking,
 * first-grid picking or arranging has finished. Each payload is filled once through its
 * constructor and offers only getters, so handlers can read what the sender passed but cannot
 * change it.
 */
using System;
using System.Drawing;

namespace VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared
{
    public class SurfaceSelectionChangedEventArgs : EventArgs
    {
        #region Properties

        private Surface NewSelection_;
        private Surface OldSelection_;

        public Surface NewSelection { get { return NewSelection_; } }
        public Surface OldSelection { get { return OldSelection_; } }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// The previous selection comes first and the new one second, the reverse of the property
        /// order. Both are stored as given, with no checks.
        /// </summary>
        public SurfaceSelectionChangedEventArgs(Surface oldSelection, Surface newSelection)
        {
            OldSelection_ = oldSelection;
            NewSelection_ = newSelection;
        }

        #endregion Constructors
    }

    public class SurfaceMovedEventArgs : EventArgs
    {
        #region Properties

        private Point OldLocation_;
        private Point NewLocation_;
        private Surface Surface_;
        /// <summary>
        /// Held apart from NewLocation_, so one event can report both where the surface was moved
        /// and the suggested OS placement.
        /// </summary>
        private Point RecommendedOsLlocation_;
        
        public Point RecommendedOsLlocation { get { return RecommendedOsLlocation_; } }
        public Surface Surface { get { return Surface_; } }
        public Point OldLocation { get { return OldLocation_; } }
        public Point NewLocation { get { return NewLocation_; } }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Point is a value type, so the three points are copied in, and later changes to the
        /// caller's variables do not reach handlers. Nothing here ties the recommended location to
        /// the new location.
        /// </summary>
        public SurfaceMovedEventArgs(Surface surface, Point oldLocation, Point newLocation, Point recommendedOsLocation)
        {
            OldLocation_ = oldLocation;
            NewLocation_ = newLocation;
            Surface_ = surface;
            RecommendedOsLlocation_ = recommendedOsLocation;
        }

        #endregion Constructors
    }

    /// <summary>
    /// Holds no data: the event itself is the signal, so handlers learn only that the activity has
    /// ended.
    /// </summary>
    public class ActivityFinishedEventArgs : EventArgs
    {
        #region Constructors

        public ActivityFinishedEventArgs() { }

        #endregion Constructors
    }

    public class SurfaceGrowingFinishedEventArgs : EventArgs
    {
        #region Constructors

        public SurfaceGrowingFinishedEventArgs() { }

        #endregion Constructors
    }

    /// <summary>
    /// Like the other finished markers, this holds no state and differs only by type.
    /// </summary>
    public class PickingGridsFinishedEventArgs : EventArgs
    {
        #region Constructors

        public PickingGridsFinishedEventArgs() { }

        #endregion Constructors
    }

    public class PickingFirstGridEventArgs : EventArgs
    {
        #region Constructors

        public PickingFirstGridEventArgs() { }

        #endregion Constructors
    }

    public class ArrangingFinishedEventArgs : EventArgs
    {
        #region Constructors

        public ArrangingFinishedEventArgs() { }

        #endregion Constructors
    }

    public class DisplaySelectionChangedEventArgs : EventArgs
    {
        #region Properties

        private Display NewSelection_;
        private Display OldSelection_;

        public Display NewSelection { get { return NewSelection_; } }
        public Display OldSelection { get { return OldSelection_; } }

        #endregion Properties

        #region Constructors
        
        /// <summary>
        /// As with surface selection, the previous display is passed first and the new one second.
        /// </summary>
        public DisplaySelectionChangedEventArgs(Display oldSelection, Display newSelection)
        {
            OldSelection_ = oldSelection;
            NewSelection_ = newSelection;
        }

        #endregion Constructors
    }

    public class DisplayWithMouseActionEventArgs : EventArgs
    {
        #region Properties

        private Display DisplayWithMouseAction_;
        public Display DisplayWithMouseAction { get { return DisplayWithMouseAction_; } }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Stores the display as given, with no checks.
        /// </summary>
        public DisplayWithMouseActionEventArgs(Display displayWithMouseAction)
        {
            DisplayWithMouseAction_ = displayWithMouseAction;
        }

        #endregion Constructors
    }
}
